/*
 * Registers the product's SOLVENO objects on the container owned by SolvenoContainerBase: an
 * application problems provider, the product client and an information request daemon. The client
 * factory assembles every provider the client needs, mixing new instances with services from
 * CommonContainer and from Container. The daemon's factory calls SolvenoClient(), so resolving the
 * daemon also resolves the client.
 */
using System;
using Common.Containers;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Threading;
using Enterprise.Solveno.Integration;
using Enterprise.Solveno.Integration.Events;
using Enterprise.Solveno.Integration.HsdpStatuses;
using Enterprise.Solveno.Integration.Statistics;
using Renvilia.Solveno.Integration.Interfaces;
using Renvilia.Solveno.Integration.Interfaces.Statistics;

namespace Renvilia.Solveno.Integration
{
    public sealed class RenviliaSolvenoContainer : SolvenoContainerBase
    {
        /// <summary>
        /// ProductId and ProductName are passed only to the application properties provider.
        /// </summary>
        private const string ProductId = "SecurityForExchange";
        private const string ProductName = "Renvilia Security for Exchange";

        public RenviliaSolvenoContainer(StrictLiteContainer container, CommonContainer commonContainer,
            EagerObjectsInitializer eagerObjectsInitializer)
            : base(container)
        {
            // Registered under its concrete type, so both the HSDP provider in the client factory
            // and ApplicationProblemsProvider() resolve it by that type.
            Container.Register(() => new RenviliaSolvenoApplicationProblemsProvider(commonContainer.ResourceProvider()));

            Container.Register<IRenviliaSolvenoClient>(() =>
            {
                // A single configuration manager is fetched for each client construction. It is
                // shared by the properties provider, the HSDP provider and the four statistics
                // providers; the event publisher is shared by the first two.
                var configurationManager = commonContainer.ConfigurationManager();
                var solvenoEventPublisher = Container.Resolve<IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents>>();
                // The license and events providers are resolved from Container, so they must be
                // registered there before this client is first resolved.
                return new RenviliaSolvenoClient(new RenviliaSolvenoClientParameters(
                    new RenviliaSolvenoApplicationPropertiesProvider(ProductId, ProductName, configurationManager, solvenoEventPublisher,
                        commonContainer.CurrentTimeProvider()),
                    new RenviliaSolvenoHsdpProvider(Container.Resolve<RenviliaSolvenoApplicationProblemsProvider>(),
                        commonContainer.DashboardDataProvider(), solvenoEventPublisher, configurationManager),
                    Container.Resolve<ISolvenoLicenseProvider>(),
                    new RenviliaSolvenoComponentsStatusProvider(commonContainer.DashboardDataProvider()),
                    Container.Resolve<ISolvenoEventsProvider>(),
                    new ConnectorStatisticsProvider<RenviliaAntivirusStatistics>(configurationManager),
                    new ConnectorStatisticsProvider<RenviliaAntivirusDetailedStatistics>(configurationManager),
                    new ConnectorStatisticsProvider<RenviliaAntispamStatistics>(configurationManager),
                    new ConnectorStatisticsProvider<RenviliaAntispamDetailedStatistics>(configurationManager),
                    commonContainer.ResourceProvider(), commonContainer.Logger(), commonContainer.XmlSerializerProvider()));
            });

            // The daemon's job executer, refresher, notifier and both event publishers are
            // resolved from Container when the daemon is built. Its publisher of information
            // request events is the same type the client's providers receive.
            Container.Register(() => new RenviliaInformationRequestDaemon(Container.Resolve<IDelayedJobExecuter>(),
                Container.Resolve<IInformationRefresher>(), Container.Resolve<ISolvenoEventsNotifier>(), TimeSpan.FromMinutes(1),
                SolvenoClient(), Container.Resolve<IReactiveEventPublisher<SolvenoEventType>>(),
                Container.Resolve<IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents>>(), commonContainer.Logger()));
        }

        public IRenviliaSolvenoClient SolvenoClient() => Container.Resolve<IRenviliaSolvenoClient>();

        public RenviliaInformationRequestDaemon InformationRequestDaemon() => Container.Resolve<RenviliaInformationRequestDaemon>();

        /// <summary>
        /// Overrides the base accessor to return the product's own problems provider from its
        /// concrete-type registration.
        /// </summary>
        public override SolvenoApplicationProblemsProviderBase ApplicationProblemsProvider() =>
            Container.Resolve<RenviliaSolvenoApplicationProblemsProvider>();
    }
}
