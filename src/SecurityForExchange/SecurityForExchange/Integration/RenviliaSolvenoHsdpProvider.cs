/*
 * Turns one brief dashboard snapshot of the server into the list of health problems that the base
 * HSDP provider reports. Each problem is taken from RenviliaSolvenoApplicationProblemsProvider.
 * GetProblemsWithSecurityState fetches the snapshot straight away and then chains lazy iterators
 * for license, scanning modules, antivirus bases, antispam bases and SQL, so the output keeps that
 * order. The scanning module checks run only when the base license is fully functional. Each bases
 * check looks up the status entry for its own database type in the snapshot.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Dashboard;
using Configuration.SecurityForExchange;
using Configuration.SecurityForExchange.Dashboard;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Solveno.Integration;
using Enterprise.Solveno.Integration.Events;
using Enterprise.Solveno.Integration.HsdpStatuses;
using Enterprise.Configuration;

namespace Renvilia.Solveno.Integration
{
    public sealed class RenviliaSolvenoHsdpProvider : SolvenoHsdpProviderBase
    {
        private readonly RenviliaSolvenoApplicationProblemsProvider _applicationProblemsProvider;
        private readonly IDashboardDataProvider _dashboardDataProvider;

        public RenviliaSolvenoHsdpProvider(RenviliaSolvenoApplicationProblemsProvider applicationProblemsProvider, IDashboardDataProvider dashboardDataProvider,
            IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents> solvenoEventPublisher, IConfigurationManager configurationManager)
            : base(solvenoEventPublisher, configurationManager)
        {
            _applicationProblemsProvider = applicationProblemsProvider;
            _dashboardDataProvider = dashboardDataProvider;
        }

        protected override IEnumerable<ApplicationProblemWithSecurityState> GetProblemsWithSecurityState()
        {
            // The snapshot is taken when this method is called, not when the result is enumerated.
            // Enumerating the result twice re-runs the checks against the same snapshot.
            var serverStatusInfo = _dashboardDataProvider.ProvideBriefData(false);
            return GetBaseLicenseProblems(serverStatusInfo.BaseLicensingDetails)
                .Concat(GetScanningModulesProblems(serverStatusInfo))
                .Concat(GetAntivirusBasesProblems(serverStatusInfo))
                .Concat(GetAntispamBasesProblems(serverStatusInfo))
                .Concat(GetSqlProblems(serverStatusInfo));
        }

        private IEnumerable<ApplicationProblemWithSecurityState> GetSqlProblems(DashboardBriefData serverStatusInfo)
        {
            // Any state other than Available reports SqlUnable, not just one particular failure
            // state.
            if (serverStatusInfo.DeploymentDetails.SqlServer.State != ProductComponentState.Available)
            {
                yield return _applicationProblemsProvider.SqlUnable;
            }
        }

        private IEnumerable<ApplicationProblemWithSecurityState> GetAntivirusBasesProblems(DashboardBriefData serverStatusInfo)
        {
            // If the snapshot has no antivirus entry, no bases problem is reported.
            var databaseUpdateStatus = GetDatabaseUpdateStatus(serverStatusInfo, DatabaseType.Antivirus);
            if (databaseUpdateStatus == null)
            {
                yield break;
            }

            // An inconsistent database is reported as an update failure, and the later checks are
            // skipped.
            if (!databaseUpdateStatus.IsConsistent)
            {
                yield return _applicationProblemsProvider.LastUpdateAntivirusFailure;
                yield break;
            }

            // The three branches are exclusive, so at most one problem comes out. If no result
            // code is recorded, the bases are treated as outdated. The period is cast to whole
            // days and truncated, so 2.9 days gives 2.
            if (databaseUpdateStatus.LastUpdateResultCode == null)
            {
                yield return _applicationProblemsProvider.GetAntivirusBasesOutdated((int) databaseUpdateStatus.ExpiryPeriod.TotalDays);
            }
            else if (!databaseUpdateStatus.LastUpdateSucceeded)
            {
                yield return _applicationProblemsProvider.LastUpdateAntivirusFailure;
            }
            else if (databaseUpdateStatus.IsDatabaseExpired)
            {
                yield return _applicationProblemsProvider.GetAntivirusBasesOutdated((int) databaseUpdateStatus.ExpiryPeriod.TotalDays);
            }
        }

        private IEnumerable<ApplicationProblemWithSecurityState> GetAntispamBasesProblems(DashboardBriefData serverStatusInfo)
        {
            var databaseUpdateStatus = GetDatabaseUpdateStatus(serverStatusInfo, DatabaseType.Antispam);
            if (databaseUpdateStatus == null)
            {
                yield break;
            }

            if (!databaseUpdateStatus.IsConsistent)
            {
                yield return _applicationProblemsProvider.LastUpdateAntispamFailure;
                yield break;
            }

            if (databaseUpdateStatus.LastUpdateResultCode == null)
            {
                // Unlike the antivirus check, antispam gives the period in whole hours, truncated.
                // For example, 1.5 days gives 36.
                yield return _applicationProblemsProvider.GetAntispamBasesOutdated((int) databaseUpdateStatus.ExpiryPeriod.TotalHours);
            }
            else if (!databaseUpdateStatus.LastUpdateSucceeded)
            {
                yield return _applicationProblemsProvider.LastUpdateAntispamFailure;
            }
            else if (databaseUpdateStatus.IsDatabaseExpired)
            {
                yield return _applicationProblemsProvider.GetAntispamBasesOutdated((int) databaseUpdateStatus.ExpiryPeriod.TotalHours);
            }
        }

        /// <summary>
        /// SingleOrDefault returns null when the snapshot has no entry of this type. It throws
        /// InvalidOperationException when there is more than one.
        /// </summary>
        private static DatabaseUpdateStatus GetDatabaseUpdateStatus(DashboardBriefData serverStatusInfo, DatabaseType type)
        {
            return serverStatusInfo.DatabaseUpdateStatuses
                .SingleOrDefault(status => status.Type == type);
        }

        private IEnumerable<ApplicationProblemWithSecurityState> GetScanningModulesProblems(DashboardBriefData serverStatusInfo)
        {
            // If the license is not fully functional, the modules are not checked at all; only the
            // license problems are reported.
            if (!serverStatusInfo.BaseLicensingDetails.LicenseIsFullyFunctional)
            {
                yield break;
            }

            // These checks are independent, so several problems can come out together. For
            // example, mailbox antivirus Disabled plus transport antivirus WorkWithError yields
            // AntivirusOnMailboxDisabled and then AntivirusWorkWithError.
            if (serverStatusInfo.DeploymentDetails.MailboxAntivirus.State == ProductComponentState.Disabled)
            {
                yield return _applicationProblemsProvider.AntivirusOnMailboxDisabled;
            }

            if (serverStatusInfo.DeploymentDetails.TransportAntivirus.State == ProductComponentState.Disabled)
            {
                yield return _applicationProblemsProvider.AntivirusOnHubDisabled;
            }

            // One AntivirusWorkWithError covers both the mailbox and transport modules, even when
            // both are in error.
            if (serverStatusInfo.DeploymentDetails.MailboxAntivirus.State == ProductComponentState.WorkWithError
                || serverStatusInfo.DeploymentDetails.TransportAntivirus.State == ProductComponentState.WorkWithError)
            {
                yield return _applicationProblemsProvider.AntivirusWorkWithError;
            }

            if (serverStatusInfo.DeploymentDetails.Antispam.State == ProductComponentState.Disabled)
            {
                yield return _applicationProblemsProvider.AntispamDisabled;
            }

            if (serverStatusInfo.DeploymentDetails.Antispam.State == ProductComponentState.WorkWithError)
            {
                yield return _applicationProblemsProvider.AntispamWorkWithError;
            }
        }

        private IEnumerable<ApplicationProblemWithSecurityState> GetBaseLicenseProblems(LicensingDetails baseLicensingDetails)
        {
            // For a working license, the ticket warning and the license-expiry warning are
            // independent, so both can be yielded. The yield break that follows skips the
            // invalid-license switch.
            if (baseLicensingDetails.LicenseIsFullyFunctional)
            {
                if (baseLicensingDetails.LastTicketRefreshCode != LicenseOperationStatusCode.Ok)
                {
                    // A failed ticket refresh combined with an expired license status reports
                    // TicketExpiration. Otherwise the failure is reported only if the ticket will
                    // expire soon; if not, nothing is yielded.
                    if (baseLicensingDetails.LicenseStatus == InvalidityReason.ExpiredLicense)
                    {
                        yield return _applicationProblemsProvider.TicketExpiration;
                    }
                    else if (baseLicensingDetails.WillTicketExpireSoon)
                    {
                        yield return _applicationProblemsProvider.TicketUpdateFailed;
                    }
                }
                if (baseLicensingDetails.WillLicenseExpireSoon)
                {
                    // This relies on LicenseExpirationDate having a value whenever license expiry
                    // is near, since Value throws InvalidOperationException if it is empty.
                    yield return _applicationProblemsProvider.GetBaseLicenseWillExpireSoon(baseLicensingDetails.LicenseExpirationDate.Value);
                }
                yield break;
            }

            // A license that is not fully functional yields exactly one problem. That is
            // NoBaseLicense, the expired problem with its date, or BaseLicenseInvalid for any
            // other reason.
            switch (baseLicensingDetails.LicenseStatus)
            {
                case InvalidityReason.NoLicense:
                    yield return _applicationProblemsProvider.NoBaseLicense;
                    break;
                case InvalidityReason.ExpiredLicense:
                    yield return _applicationProblemsProvider.GetBaseLicenseExpired(baseLicensingDetails.LicenseExpirationDate.Value);
                    break;
                default:
                    yield return _applicationProblemsProvider.BaseLicenseInvalid;
                    break;
            }
        }
    }
}
