/*
 * Two ABP modules with no configuration of their own.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Iot.Subside;

public class SubsideDomainModule : AbpModule
{
}

public class SubsideApplicationContractsModule : AbpModule
{
}
