/*
 * Abstract base that sets the module's localization resource and object-mapper context for
 * services derived from it.
 */
using Zalvotia.Iot.Subside.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Iot.Subside;

/* Inherit your application services from this class.
 */
public abstract class SubsideAppService : ApplicationService
{
    protected SubsideAppService()
    {
        LocalizationResource = typeof(SubsideResource);
        ObjectMapperContext = typeof(SubsideApplicationModule);
    }
}
