/*
 * Registers the application layer as an ABP module on top of the domain and contract modules, and
 * sets up AutoMapper with this assembly's profiles.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;

namespace Zalvotia.Iot.Subside;

[DependsOn(
    typeof(SubsideDomainModule),
    typeof(SubsideApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule)
)]
public class SubsideApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<SubsideApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate set to true, the maps in this assembly are checked when the
            // configuration is built, so an unmapped member fails there.
            options.AddMaps<SubsideApplicationModule>(validate: true);
        });
    }
}
