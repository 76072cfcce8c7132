/*
 * Provides create, read, update, delete and list operations on SubsideClient entities through the
 * ABP CrudAppService base, which checks the permission name set for each operation before it runs.
 * List queries start from the base query and are narrowed by optional name, code and free-text
 * filters, while GetAllListAsync returns every client unpaged after the same list permission
 * check.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Iot.Subside.Infos.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Iot.Subside.Infos;

public class SubsideClientAppService : CrudAppService<SubsideClient, SubsideClientDto, Guid, SubsideClientGetListInput, CreateSubsideClientDto, UpdateSubsideClientDto>, ISubsideClientAppService
{
    protected override string GetPolicyName { get; set; } = "Subside.SubsideClient";
    protected override string GetListPolicyName { get; set; } = "Subside.SubsideClient";
    protected override string CreatePolicyName { get; set; } = "Subside.SubsideClient.Create";
    protected override string UpdatePolicyName { get; set; } = "Subside.SubsideClient.Update";
    protected override string DeletePolicyName { get; set; } = "Subside.SubsideClient.Delete";

    private readonly ISubsideClientRepository _repository;

    public SubsideClientAppService(ISubsideClientRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    protected override async Task<IQueryable<SubsideClient>> CreateFilteredQueryAsync(SubsideClientGetListInput input)
    {
        // Each WhereIf applies only when its input is non-blank, so blank Name, Code and Filter
        // leave the base query unfiltered; Filter matches a substring of either Name or Code.
        return (await base.CreateFilteredQueryAsync(input)).WhereIf(!input.Name.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Name)).WhereIf(!input.Code.IsNullOrWhiteSpace(), x => x.Code.Contains(input.Code)).WhereIf(!input.Filter.IsNullOrWhiteSpace(), x => x.Name.Contains(input.Filter) || x.Code.Contains(input.Filter));
    }

    public virtual async Task<ListResultDto<SubsideClientDto>> GetAllListAsync()
    {
        await CheckGetListPolicyAsync();

        // Loads the whole table with no filter, paging or sorting, so the result grows with the
        // number of clients.
        var items = await _repository.GetListAsync();
        return new ListResultDto<SubsideClientDto>(
            await MapToGetListOutputDtosAsync(items)
        );
    }
}
