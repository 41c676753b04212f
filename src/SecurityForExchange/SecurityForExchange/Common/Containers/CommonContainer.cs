/*
 * Wires the shared services into a StrictLiteContainer as factory lambdas and exposes one resolve
 * method per service. All registration happens in the constructor and the accessors only resolve,
 * so the constructor must run before any accessor is called. The dashboard provider's factory gets
 * its configuration manager through this same container, so it depends on that registration.
 */
using System;
using Common.Dashboard;
using Enterprise.Common.Core;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.XmlSerialization;
using Enterprise.Configuration;
using Resources.Strings.SolvenoConnector;

namespace Common.Containers
{
    public sealed class CommonContainer
    {
        public const string ConfigurationFolderVariable = "SECURITY_FOR_EXCHANGE_CONFIGURATION";

        private readonly StrictLiteContainer _container;

        public CommonContainer(StrictLiteContainer container, EagerObjectsInitializer eagerObjectsInitializer, bool isConnector)
        {
            _container = container;
            // The configuration folder comes from the SECURITY_FOR_EXCHANGE_CONFIGURATION
            // environment variable, read when the factory runs rather than when it is registered.
            _container.Register<IConfigurationManager>(
                () => new XmlConfigurationManager(Environment.GetEnvironmentVariable(ConfigurationFolderVariable)));
            _container.Register<IResourceProvider>(() => new ResourceProvider(SolvenoConnectorStrings.ResourceManager));
            _container.Register<IComponentLogger>(() => new ConsoleComponentLogger());
            _container.Register<IXmlSerializerProvider>(() => new XmlSerializerProvider());
            _container.Register<ICurrentTimeProvider>(() => new CurrentTimeProvider());
            // ConfigurationManager() is called inside the lambda, so the configuration manager is
            // resolved only when the dashboard provider itself is built.
            _container.Register<IDashboardDataProvider>(() => new DashboardDataProvider(ConfigurationManager()));
        }

        public IConfigurationManager ConfigurationManager() => _container.Resolve<IConfigurationManager>();

        public IResourceProvider ResourceProvider() => _container.Resolve<IResourceProvider>();

        public IComponentLogger Logger() => _container.Resolve<IComponentLogger>();

        public IXmlSerializerProvider XmlSerializerProvider() => _container.Resolve<IXmlSerializerProvider>();

        public ICurrentTimeProvider CurrentTimeProvider() => _container.Resolve<ICurrentTimeProvider>();

        public IDashboardDataProvider DashboardDataProvider() => _container.Resolve<IDashboardDataProvider>();
    }
}
