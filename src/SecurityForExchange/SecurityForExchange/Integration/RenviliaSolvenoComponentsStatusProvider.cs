/*
 * Maps the dashboard's deployment details onto the connector's component status value, copying the
 * mailbox antivirus, transport antivirus and anti-spam states.
 */
using Common.Dashboard;
using Renvilia.Solveno.Integration.Interfaces;

namespace Renvilia.Solveno.Integration
{
    public sealed class RenviliaSolvenoComponentsStatusProvider : IRenviliaSolvenoComponentsStatusProvider
    {
        private readonly IDashboardDataProvider _dashboardDataProvider;

        public RenviliaSolvenoComponentsStatusProvider(IDashboardDataProvider dashboardDataProvider)
        {
            _dashboardDataProvider = dashboardDataProvider;
        }

        public RenviliaComponentsStatusInfo GetComponentsStatusInfo()
        {
            // If DeploymentDetails or any of the three component objects is null, the dereference
            // throws NullReferenceException. The SqlServer state is not carried over.
            var deploymentDetails = _dashboardDataProvider.ProvideBriefData(false).DeploymentDetails;
            return new RenviliaComponentsStatusInfo(deploymentDetails.MailboxAntivirus.State, deploymentDetails.TransportAntivirus.State,
                deploymentDetails.Antispam.State);
        }
    }
}
