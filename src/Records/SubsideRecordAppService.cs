/*
 * Provides read-only get and list access to SubsideRecord entities, both guarded by the same
 * permission name. The list query comes from the repository's WithDetailsAsync, and each supplied
 * filter (node, record time and four value fields) narrows it by exact equality.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Iot.Subside.Infos;
using Zalvotia.Iot.Subside.Records.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Iot.Subside.Records;

public class SubsideRecordAppService : ReadOnlyAppService<SubsideRecord, SubsideRecordDto, Guid, SubsideRecordGetListInput>, ISubsideRecordAppService
{
    protected override string GetPolicyName { get; set; } = "Subside.SubsideRecord";
    protected override string GetListPolicyName { get; set; } = "Subside.SubsideRecord";

    private readonly ISubsideRecordRepository _repository;

    public SubsideRecordAppService(ISubsideRecordRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    protected override async Task<IQueryable<SubsideRecord>> CreateFilteredQueryAsync(SubsideRecordGetListInput input)
    {
        // Every supplied filter must match exactly, so a RecordTime filter only finds records
        // stamped at that same instant, not within a range.
        return (await _repository.WithDetailsAsync()).WhereIf(input.NodeId.HasValue, x => x.NodeId == input.NodeId).WhereIf(input.RecordTime.HasValue, x => x.RecordTime == input.RecordTime).WhereIf(input.BaseDefaultValue.HasValue, x => x.BaseDefaultValue == input.BaseDefaultValue).WhereIf(input.BaseValue.HasValue, x => x.BaseValue == input.BaseValue).WhereIf(input.DefaultValue.HasValue, x => x.DefaultValue == input.DefaultValue).WhereIf(input.Value.HasValue, x => x.Value == input.Value);
    }
}
