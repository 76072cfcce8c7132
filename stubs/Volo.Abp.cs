// Stand-in for the ABP packages not served here; X-Permissions stands in for sign-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public TKey Id { get; protected set; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
    {
        Task<IQueryable<TEntity>> WithDetailsAsync();
        Task<List<TEntity>> GetListAsync();
        Task<TEntity> GetAsync(TKey id);
        /// <summary>
        /// ABP's IRepository has no SaveAsync taking an EntityState; it offers InsertAsync,
        /// UpdateAsync and DeleteAsync instead.
        /// </summary>
        Task<TEntity> SaveAsync(TEntity entity, EntityState state);
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public abstract class EfCoreRepository<TDbContext, TEntity, TKey>(TDbContext dbContext) : IRepository<TEntity, TKey>, ITransientDependency
        where TDbContext : DbContext where TEntity : class
    {
        /// <summary>
        /// Returns the bare set without includes, whereas ABP applies any default details
        /// configured for the entity.
        /// </summary>
        public Task<IQueryable<TEntity>> WithDetailsAsync() => Task.FromResult(dbContext.Set<TEntity>().AsQueryable());

        public Task<List<TEntity>> GetListAsync() => dbContext.Set<TEntity>().ToListAsync();

        /// <summary>
        /// A missing id throws KeyNotFoundException here, whereas ABP's repository throws
        /// EntityNotFoundException.
        /// </summary>
        public async Task<TEntity> GetAsync(TKey id) => await dbContext.Set<TEntity>().FindAsync(id) ?? throw new KeyNotFoundException();

        public async Task<TEntity> SaveAsync(TEntity entity, EntityState state)
        {
            dbContext.Entry(entity).State = state;
            await dbContext.SaveChangesAsync();
            return entity;
        }
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperModule : AbpModule
    {
        public override void OnApplicationInitialization(ApplicationInitializationContext context) => context.ServiceProvider.GetRequiredService<IMapper>();
    }

    public class AbpAutoMapperOptions
    {
        public List<(Assembly Assembly, bool Validate)> Maps { get; } = new();

        public void AddMaps<TModule>(bool validate = false) => Maps.Add((typeof(TModule).Assembly, validate));
    }

    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) => services.AddSingleton(provider =>
        {
            var maps = provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Maps;
            var configuration = new MapperConfiguration(c => c.AddMaps(maps.Select(m => m.Assembly)));
            if (maps.Any(m => m.Validate)) configuration.AssertConfigurationIsValid();
            return configuration.CreateMapper();
        });
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule { }
}

namespace Volo.Abp.Application.Dtos
{
    public class EntityDto<TKey>
    {
        public TKey Id { get; set; }
    }

    public class PagedResultRequestDto
    {
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
    }

    public class ListResultDto<T>(IReadOnlyList<T> items)
    {
        public IReadOnlyList<T> Items { get; set; } = items;
    }

    public class PagedResultDto<T>(long totalCount, IReadOnlyList<T> items) : ListResultDto<T>(items)
    {
        public long TotalCount { get; set; } = totalCount;
    }
}

namespace Volo.Abp.Application.Services
{
    /// <summary>
    /// Services here are MVC controllers routed by class and action name, so the AppService suffix
    /// stays in the path; ABP's ApplicationService is not a controller, and its auto API
    /// controllers drop that suffix.
    /// </summary>
    [Route("api/app/[controller]/[action]")]
    public abstract class ApplicationService : ControllerBase
    {
        protected Type LocalizationResource { get; set; }
        protected Type ObjectMapperContext { get; set; }

        protected IMapper ObjectMapper => HttpContext.RequestServices.GetRequiredService<IMapper>();

        /// <summary>
        /// Permissions come from the comma-separated X-Permissions header and a miss throws
        /// UnauthorizedAccessException, whereas ABP checks through its authorization service and
        /// throws AbpAuthorizationException.
        /// </summary>
        protected Task CheckPolicyAsync(string name) => Request.Headers["X-Permissions"].ToString().Split(',').Contains(name) ? Task.CompletedTask : throw new UnauthorizedAccessException();
    }

    public abstract class ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(IRepository<TEntity, TKey> repository) : ApplicationService
        where TEntity : Entity<TKey> where TGetListInput : PagedResultRequestDto
    {
        protected IRepository<TEntity, TKey> Repository { get; } = repository;

        protected virtual string GetPolicyName { get; set; }
        protected virtual string GetListPolicyName { get; set; }

        [HttpGet("{id}")]
        public virtual async Task<TEntityDto> GetAsync(TKey id)
        {
            await CheckPolicyAsync(GetPolicyName);
            return ObjectMapper.Map<TEntityDto>(await Repository.GetAsync(id));
        }

        [HttpGet]
        public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            await CheckGetListPolicyAsync();
            var query = await CreateFilteredQueryAsync(input);
            var items = await MapToGetListOutputDtosAsync(await query.OrderBy(e => e.Id).Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync());
            return new PagedResultDto<TEntityDto>(await query.CountAsync(), items);
        }

        protected virtual Task CheckGetListPolicyAsync() => CheckPolicyAsync(GetListPolicyName);

        protected virtual Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input) => Repository.WithDetailsAsync();

        protected virtual Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities) => Task.FromResult(ObjectMapper.Map<List<TEntityDto>>(entities));
    }

    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
        : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(repository)
        where TEntity : Entity<TKey> where TGetListInput : PagedResultRequestDto
    {
        protected virtual string CreatePolicyName { get; set; }
        protected virtual string UpdatePolicyName { get; set; }
        protected virtual string DeletePolicyName { get; set; }

        [HttpPost]
        public virtual async Task<TEntityDto> CreateAsync([FromBody] TCreateInput input)
        {
            await CheckPolicyAsync(CreatePolicyName);
            return ObjectMapper.Map<TEntityDto>(await Repository.SaveAsync(ObjectMapper.Map<TEntity>(input), EntityState.Added));
        }

        [HttpPut("{id}")]
        public virtual async Task<TEntityDto> UpdateAsync(TKey id, [FromBody] TUpdateInput input)
        {
            await CheckPolicyAsync(UpdatePolicyName);
            return ObjectMapper.Map<TEntityDto>(await Repository.SaveAsync(ObjectMapper.Map(input, await Repository.GetAsync(id)), EntityState.Modified));
        }

        [HttpDelete("{id}")]
        public virtual async Task DeleteAsync(TKey id)
        {
            await CheckPolicyAsync(DeletePolicyName);
            await Repository.SaveAsync(await Repository.GetAsync(id), EntityState.Deleted);
        }
    }
}
