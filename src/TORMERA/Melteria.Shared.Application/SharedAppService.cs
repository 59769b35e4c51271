/*
 * Abstract application-service base whose constructor sets localization to sharedResource and
 * object mapping to sharedApplicationModule for subclasses.
 */
using Melteria.Shared.Localization;
using Volo.Abp.Application.Services;

namespace Melteria.Shared;

public abstract class sharedAppService : ApplicationService
{
    protected sharedAppService()
    {
        LocalizationResource = typeof(sharedResource);
        ObjectMapperContext = typeof(sharedApplicationModule);
    }
}
