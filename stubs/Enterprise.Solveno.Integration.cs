// Stand-in for the maker's Enterprise.Solveno.Integration: the client, container, facade and daemon that connectors derive from.
using System;
using System.Collections.Generic;
using Enterprise.Common.Localizing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Threading;
using Enterprise.Solveno.Integration.Events;
using Enterprise.Solveno.Integration.HsdpStatuses;
using Enterprise.Solveno.Integration.Interfaces;
using Enterprise.Solveno.Integration.SolvenoApplicationProperties;

namespace Enterprise.Solveno.Integration.Interfaces
{
    public interface ISolvenoClient
    {
        ApplicationProperties GetApplicationProperties();

        IList<ApplicationProblemWithSecurityState> GetApplicationProblems();
    }
}

namespace Enterprise.Solveno.Integration
{
    public interface IInformationRefresher
    {
        void NotifyAboutApplicationChanges();
    }

    public interface ISolvenoLicenseProvider
    {
    }

    public sealed class SolvenoLicenseProvider : ISolvenoLicenseProvider
    {
    }

    public class SolvenoClientParameters
    {
        public SolvenoClientParameters(ISolvenoApplicationPropertiesProvider solvenoApplicationPropertiesProvider,
            ISolvenoHsdpProvider solvenoHsdpProvider, ISolvenoLicenseProvider solvenoLicenseProvider,
            ISolvenoEventsProvider solvenoEventsProvider, IResourceProvider resourceProvider, IComponentLogger logger)
        {
            SolvenoApplicationPropertiesProvider = solvenoApplicationPropertiesProvider;
            SolvenoHsdpProvider = solvenoHsdpProvider;
        }

        public ISolvenoApplicationPropertiesProvider SolvenoApplicationPropertiesProvider { get; }

        public ISolvenoHsdpProvider SolvenoHsdpProvider { get; }
    }

    public abstract class SolvenoClient : ISolvenoClient
    {
        private readonly SolvenoClientParameters _parameters;

        protected SolvenoClient(SolvenoClientParameters parameters)
        {
            _parameters = parameters;
        }

        public ApplicationProperties GetApplicationProperties()
        {
            return _parameters.SolvenoApplicationPropertiesProvider.GetApplicationProperties();
        }

        public IList<ApplicationProblemWithSecurityState> GetApplicationProblems()
        {
            return _parameters.SolvenoHsdpProvider.GetApplicationProblems();
        }
    }

    public abstract class SolvenoContainerBase
    {
        protected SolvenoContainerBase(StrictLiteContainer container)
        {
            Container = container;
            Container.Register<IDelayedJobExecuter>(() => new DelayedJobExecuter());
            Container.Register<IInformationRefresher>(() => new SolvenoAgent());
            Container.Register<ISolvenoEventsNotifier>(() => new SolvenoAgent());
            Container.Register<IReactiveEventPublisher<SolvenoEventType>>(() => new ReactiveEventPublisher<SolvenoEventType>());
            Container.Register<IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents>>(
                () => new ReactiveEventPublisher<SolvenoApplicationInformationRequestEvents>());
            Container.Register<ISolvenoLicenseProvider>(() => new SolvenoLicenseProvider());
            Container.Register<ISolvenoEventsProvider>(() => new SolvenoEventsProvider());
        }

        protected StrictLiteContainer Container { get; }

        public abstract SolvenoApplicationProblemsProviderBase ApplicationProblemsProvider();
    }

    public abstract class ConnectorFacadeBase
    {
        protected abstract SolvenoContainerBase SolvenoContainer { get; }

        protected abstract InformationRequestDaemon InformationRequestDaemon { get; }

        public IEnumerable<ApplicationProblem> GetPossibleApplicationProblems()
        {
            return SolvenoContainer.ApplicationProblemsProvider().GetPossibleApplicationProblems();
        }

        public void RefreshInformation()
        {
            InformationRequestDaemon.RefreshInformation();
        }
    }

    public abstract class InformationRequestDaemon : IDisposable
    {
        private readonly IComponentLogger _logger;
        private readonly IDisposable _job;

        protected InformationRequestDaemon(IDelayedJobExecuter delayedJobExecuter, IInformationRefresher informationRefresher,
            ISolvenoEventsNotifier eventNotifier, TimeSpan pollPeriod, ISolvenoClient solvenoClient,
            IReactiveEventPublisher<SolvenoEventType> solvenoEventsPublisher,
            IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents> solvenoApplicationInfoRequestEventsPublisher, IComponentLogger logger)
        {
            InformationRefresher = informationRefresher;
            _logger = logger;
            _job = delayedJobExecuter.ExecutePeriodically(RefreshInformation, pollPeriod);
        }

        protected IInformationRefresher InformationRefresher { get; }

        public void RefreshInformation()
        {
            try
            {
                GatherProductSpecificInformation();
            }
            catch (Exception exception)
            {
                _logger.Error("Information about the application was not gathered", exception);
            }
        }

        public void Dispose()
        {
            _job.Dispose();
        }

        protected abstract void GatherProductSpecificInformation();
    }
}
