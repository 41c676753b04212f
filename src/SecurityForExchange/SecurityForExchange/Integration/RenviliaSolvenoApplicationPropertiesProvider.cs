/*
 * Supplies the base properties provider with a single update status, chosen between the antivirus
 * and antispam update statuses stored in configuration. Which components are installed is read
 * from deployment information once, in the constructor. GetUpdateStatus then uses those two flags
 * on every call to decide which status counts.
 */
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Updates;
using Enterprise.Common;
using Enterprise.Common.Core;
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Solveno.Integration;
using Enterprise.Solveno.Integration.SolvenoApplicationProperties;
using Enterprise.Solveno.Integration.Events;

namespace Renvilia.Solveno.Integration
{
    /// <summary>
    /// Implementation of SolvenoApplicationPropertiesProvider base class
    /// </summary>
    public class RenviliaSolvenoApplicationPropertiesProvider : SolvenoApplicationPropertiesProvider
    {
        /// <summary>
        /// These flags are fixed at construction. If a component is installed or removed later, the
        /// change is not seen until a new instance is created.
        /// </summary>
        private readonly bool _isAntivirusInstalled;
        private readonly bool _isAntispamInstalled;

        public RenviliaSolvenoApplicationPropertiesProvider(string productId, string productName,
            IConfigurationManager configurationManager,
            IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents> solvenoEventPublisher, ICurrentTimeProvider currentTimeProvider)
            : base(productId, productName, configurationManager, solvenoEventPublisher, currentTimeProvider)
        {
            _isAntivirusInstalled = ConfigurationManager.Load<IRenviliaDeploymentInformation>()
                .IsComponentInstalled("Antivirus");

            _isAntispamInstalled = ConfigurationManager.Load<IRenviliaDeploymentInformation>()
                .IsComponentInstalled("Antispam");
        }

        /// <summary>
        /// Retrieves information about basic application update status (basic bases loading time).
        /// </summary>
        /// <returns>Update status</returns>
        protected override IUpdateStatus GetUpdateStatus()
        {
            // Both subsets are loaded before the installed checks, so each call loads both even
            // when one of them is thrown away.
            IUpdateStatus antivirusStatus = ConfigurationManager.Load<IAntivirusUpdateStatusSubset>();
            IUpdateStatus antispamStatus = ConfigurationManager.Load<IAntispamUpdateStatusSubset>();
            // If neither component is installed, this branch is taken and the antispam status is
            // returned.
            if (!_isAntivirusInstalled)
            {
                return antispamStatus;
            }
            if (!_isAntispamInstalled)
            {
                return antivirusStatus;
            }
            // With both components installed, the older status wins. For example, antivirus issued
            // at 10:00 and antispam at 12:00 returns antivirus. If the dates are equal, antispam
            // is returned.
            return antivirusStatus.IssueDate < antispamStatus.IssueDate
                ? antivirusStatus
                : antispamStatus;
        }
    }
}
