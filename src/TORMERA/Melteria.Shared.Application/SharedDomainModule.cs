/*
 * An ABP module with no configuration of its own.
 */
using Volo.Abp.Modularity;

namespace Melteria.Shared;

public class sharedDomainModule : AbpModule;
