/*
 * Provides create, read, update, delete and list operations on SubsideNode entities, with a
 * permission name for each operation. Its list query starts from the repository's WithDetailsAsync
 * query rather than the base one, so the details that repository includes come along, and is
 * narrowed by optional client, name and free-text filters.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Iot.Subside.Infos.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Iot.Subside.Infos;

public class SubsideNodeAppService : CrudAppService<SubsideNode, SubsideNodeDto, Guid, SubsideNodeGetListInput, CreateSubsideNodeDto, UpdateSubsideNodeDto>, ISubsideNodeAppService
{
    protected override string GetPolicyName { get; set; } = "Subside.SubsideNode";
    protected override string GetListPolicyName { get; set; } = "Subside.SubsideNode";
    protected override string CreatePolicyName { get; set; } = "Subside.SubsideNode.Create";
    protected override string UpdatePolicyName { get; set; } = "Subside.SubsideNode.Update";
    protected override string DeletePolicyName { get; set; } = "Subside.SubsideNode.Delete";

    private readonly ISubsideNodeRepository _repository;

    public SubsideNodeAppService(ISubsideNodeRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    protected override async Task<IQueryable<SubsideNode>> CreateFilteredQueryAsync(SubsideNodeGetListInput input)
    {
        // Filter matches a Name substring, or a node whose Code, turned into text, equals the
        // filter exactly; Code gets no substring match the way Name does.
        return (await _repository.WithDetailsAsync()).WhereIf(input.ClientId.HasValue, x => x.ClientId == input.ClientId).WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name)).WhereIf(!input.Filter.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Filter) || x.Code.ToString() == input.Filter);
    }
}
