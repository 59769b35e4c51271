// Stands in for the ABP Framework (Volo.Abp.*): only what Melteria.Shared calls, and the host's part.
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Modularity
{
    public record ServiceConfigurationContext(IServiceCollection Services);

    public class DependsOnAttribute(params Type[] types) : Attribute
    {
        public Type[] Types => types;
    }

    public abstract class AbpModule
    {
        internal IServiceCollection Services = null!;

        public virtual void ConfigureServices(ServiceConfigurationContext context) { }

        protected void Configure<TOptions>(IConfiguration configuration) where TOptions : class => Services.Configure<TOptions>(configuration);

        protected void Configure<TOptions>(Action<TOptions> configure) where TOptions : class => Services.Configure(configure);
    }

    public static class ServiceCollectionConfigurationExtensions
    {
        public static IConfiguration GetConfiguration(this IServiceCollection services) =>
            (IConfiguration)services.Single(s => s.ServiceType == typeof(IConfiguration)).ImplementationInstance!;
    }
}

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule;
}

namespace Volo.Abp.Application.Services
{
    public abstract class ApplicationService
    {
        protected Type? LocalizationResource { get; set; }
        protected Type? ObjectMapperContext { get; set; }
    }
}

namespace Volo.Abp.DependencyInjection
{
    public interface ITransientDependency;
    public interface ISingletonDependency;

    public class ExposeServicesAttribute(params Type[] types) : Attribute
    {
        public Type[] Types => types;
    }
}

namespace Volo.Abp.Sms
{
    public interface ISmsSender
    {
        Task SendAsync(SmsMessage smsMessage);
    }

    public record SmsMessage(string PhoneNumber, string Text);
}

namespace Volo.Abp
{
    public static class AbpApplicationFactory
    {
        public static IServiceProvider Create<TModule>(string[] args) where TModule : AbpModule, new()
        {
            IServiceCollection services = new ServiceCollection();
            services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddJsonFile("appsettings.json").AddCommandLine(args).Build());
            var module = new TModule { Services = services };
            // Only TModule's ConfigureServices runs, and DependsOn is never read, whereas ABP
            // configures each dependent module first.
            module.ConfigureServices(new ServiceConfigurationContext(services));
            foreach (var type in typeof(TModule).Assembly.GetTypes().Where(t => !t.IsAbstract))
            {
                ServiceLifetime? lifetime = type.IsAssignableTo(typeof(ISingletonDependency)) ? ServiceLifetime.Singleton
                    : type.IsAssignableTo(typeof(ITransientDependency)) ? ServiceLifetime.Transient : null;
                if (lifetime == null) continue;
                foreach (var service in type.GetCustomAttribute<ExposeServicesAttribute>()?.Types ?? type.GetInterfaces())
                    services.Add(new ServiceDescriptor(service, type, lifetime.Value));
            }
            services.AddHttpClient();
            return services.BuildServiceProvider();
        }
    }
}
