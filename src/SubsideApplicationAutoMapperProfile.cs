/*
 * Declares AutoMapper maps from each Subside entity to its output DTO, and from its create and
 * update DTOs back to the entity.
 */
using Zalvotia.Iot.Subside.Infos;
using Zalvotia.Iot.Subside.Infos.Dtos;
using Zalvotia.Iot.Subside.Records;
using Zalvotia.Iot.Subside.Records.Dtos;
using AutoMapper;

namespace Zalvotia.Iot.Subside;

public class SubsideApplicationAutoMapperProfile : Profile
{
    public SubsideApplicationAutoMapperProfile()
    {
        CreateMap<SubsideClient, SubsideClientDto>();
        // MemberList.Source makes validation require that every DTO member maps onto the entity,
        // rather than that every entity member gets filled.
        CreateMap<CreateSubsideClientDto, SubsideClient>(MemberList.Source);
        CreateMap<UpdateSubsideClientDto, SubsideClient>(MemberList.Source);

        CreateMap<SubsideNode, SubsideNodeDto>();
        CreateMap<CreateSubsideNodeDto, SubsideNode>(MemberList.Source);
        CreateMap<UpdateSubsideNodeDto, SubsideNode>(MemberList.Source);

        CreateMap<SubsideRecord, SubsideRecordDto>();
        CreateMap<CreateSubsideRecordDto, SubsideRecord>(MemberList.Source);
        CreateMap<UpdateSubsideRecordDto, SubsideRecord>(MemberList.Source);
    }
}
