// Stand-in for the maker's Enterprise.Solveno.Integration providers: events, application problems, properties and statistics.
using System;
using System.Collections.Generic;
using System.Linq;
using Enterprise.Common.Core;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Solveno.Integration.Events;

namespace Enterprise.Solveno.Integration.Events
{
    public enum SolvenoEventType
    {
    }

    public enum SolvenoApplicationInformationRequestEvents
    {
    }

    public interface ISolvenoEventsNotifier
    {
    }

    public interface ISolvenoEventsProvider
    {
    }

    public sealed class SolvenoEventsProvider : ISolvenoEventsProvider
    {
    }
}

namespace Enterprise.Solveno.Integration.HsdpStatuses
{
    public enum ProblemSecurityState
    {
        WorkWithRestrictions,
        Vulnerable
    }

    public sealed class ApplicationProblem
    {
        public ApplicationProblem(string description, Guid id)
        {
            Description = description;
            Id = id;
        }

        public string Description { get; }

        public Guid Id { get; }
    }

    public sealed class ApplicationProblemWithSecurityState
    {
        public ApplicationProblemWithSecurityState(ApplicationProblem problem, ProblemSecurityState securityState)
        {
            Problem = problem;
            SecurityState = securityState;
        }

        public ApplicationProblem Problem { get; }

        public ProblemSecurityState SecurityState { get; }
    }

    public interface ISolvenoHsdpProvider
    {
        IList<ApplicationProblemWithSecurityState> GetApplicationProblems();
    }

    public abstract class SolvenoHsdpProviderBase : ISolvenoHsdpProvider
    {
        protected SolvenoHsdpProviderBase(IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents> solvenoEventPublisher,
            IConfigurationManager configurationManager)
        {
        }

        public IList<ApplicationProblemWithSecurityState> GetApplicationProblems()
        {
            return GetProblemsWithSecurityState().ToList();
        }

        protected abstract IEnumerable<ApplicationProblemWithSecurityState> GetProblemsWithSecurityState();
    }

    public abstract class SolvenoApplicationProblemsProviderBase
    {
        private const string AntivirusBasesOutdatedId = "7c3a5e9f-4b1d-4f2a-a6e8-0d9c8b7a6f44";
        private const string BaseLicenseWillExpireSoonId = "e2f4a6c8-9d1b-4e3f-8a5c-7b9d1f3e5a55";
        private const string BaseLicenseExpiredId = "9b8a7c6d-5e4f-4a3b-9c2d-1e0f9a8b7c66";

        protected SolvenoApplicationProblemsProviderBase(IResourceProvider resourceProvider)
        {
            ResourceProvider = resourceProvider;
            NoBaseLicense = Problem("No licence key is installed.", "5a1f07a4-0c58-4b5e-9a53-2f0e6c7d8e11");
            BaseLicenseInvalid = Problem("The licence key is invalid.", "c8d2e6b1-7f34-4a9d-8e21-6b5f3a9c0d22");
            LastUpdateAntivirusFailure = Problem("The last update of the anti-virus databases failed.",
                "1e9b4c7d-2a6f-4d3e-b8c5-9f0a1d2e3c33", ProblemSecurityState.WorkWithRestrictions);
        }

        protected IResourceProvider ResourceProvider { get; }

        public ApplicationProblemWithSecurityState NoBaseLicense { get; }

        public ApplicationProblemWithSecurityState BaseLicenseInvalid { get; }

        public ApplicationProblemWithSecurityState LastUpdateAntivirusFailure { get; }

        public ApplicationProblemWithSecurityState GetAntivirusBasesOutdated(int days)
        {
            return Problem($"The anti-virus databases are out of date by {days} days.", AntivirusBasesOutdatedId);
        }

        public ApplicationProblemWithSecurityState GetBaseLicenseWillExpireSoon(DateTime expirationDate)
        {
            return Problem($"The licence expires on {expirationDate:yyyy-MM-dd}.", BaseLicenseWillExpireSoonId);
        }

        public ApplicationProblemWithSecurityState GetBaseLicenseExpired(DateTime expirationDate)
        {
            return Problem($"The licence expired on {expirationDate:yyyy-MM-dd}.", BaseLicenseExpiredId);
        }

        public IEnumerable<ApplicationProblem> GetPossibleApplicationProblems()
        {
            return new[]
            {
                NoBaseLicense, BaseLicenseInvalid, LastUpdateAntivirusFailure,
                Problem("The anti-virus databases are out of date.", AntivirusBasesOutdatedId),
                Problem("The licence expires soon.", BaseLicenseWillExpireSoonId),
                Problem("The licence has expired.", BaseLicenseExpiredId)
            }.Select(problem => problem.Problem).Concat(GetProductSpecificPossibleApplicationProblems());
        }

        protected abstract IEnumerable<ApplicationProblem> GetProductSpecificPossibleApplicationProblems();

        private static ApplicationProblemWithSecurityState Problem(string description, string id,
            ProblemSecurityState securityState = ProblemSecurityState.Vulnerable)
        {
            return new ApplicationProblemWithSecurityState(new ApplicationProblem(description, new Guid(id)), securityState);
        }
    }
}

namespace Enterprise.Solveno.Integration.SolvenoApplicationProperties
{
    public sealed class ApplicationProperties
    {
        public ApplicationProperties(string productId, string productName, DateTime basesDate)
        {
            BasesDate = basesDate;
        }

        public DateTime BasesDate { get; }
    }

    public interface ISolvenoApplicationPropertiesProvider
    {
        ApplicationProperties GetApplicationProperties();
    }

    public abstract class SolvenoApplicationPropertiesProvider : ISolvenoApplicationPropertiesProvider
    {
        private readonly string _productId;
        private readonly string _productName;

        protected SolvenoApplicationPropertiesProvider(string productId, string productName, IConfigurationManager configurationManager,
            IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents> solvenoEventPublisher, ICurrentTimeProvider currentTimeProvider)
        {
            _productId = productId;
            _productName = productName;
            ConfigurationManager = configurationManager;
        }

        protected IConfigurationManager ConfigurationManager { get; }

        public ApplicationProperties GetApplicationProperties()
        {
            return new ApplicationProperties(_productId, _productName, GetUpdateStatus().IssueDate);
        }

        protected abstract IUpdateStatus GetUpdateStatus();
    }
}

namespace Enterprise.Solveno.Integration.Statistics
{
    public class ConnectorStatisticsProvider<T>
    {
        private readonly IConfigurationManager _configurationManager;

        public ConnectorStatisticsProvider(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
        }

        public T GetStatistics()
        {
            return _configurationManager.Load<T>();
        }
    }
}
