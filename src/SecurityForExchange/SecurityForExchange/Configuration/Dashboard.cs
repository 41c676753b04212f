/*
 * Plain data types for the dashboard summary: licensing state, the state of each deployed
 * component and the update status of each database, loaded through the configuration manager.
 */
using System;
using System.Collections.Generic;
using Enterprise.Eka.Interfaces.Licensing;

namespace Configuration.SecurityForExchange.Dashboard
{
    public class DashboardBriefData
    {
        public LicensingDetails BaseLicensingDetails { get; set; }

        public DeploymentDetails DeploymentDetails { get; set; }

        /// <summary>
        /// Not initialised here, so the list stays null unless the loader sets it.
        /// </summary>
        public List<DatabaseUpdateStatus> DatabaseUpdateStatuses { get; set; }
    }

    public class LicensingDetails
    {
        public bool LicenseIsFullyFunctional { get; set; }

        public InvalidityReason LicenseStatus { get; set; }

        public DateTime? LicenseExpirationDate { get; set; }

        public bool WillLicenseExpireSoon { get; set; }

        public LicenseOperationStatusCode LastTicketRefreshCode { get; set; }

        public bool WillTicketExpireSoon { get; set; }
    }

    public class DeploymentDetails
    {
        public ProductComponentDetails SqlServer { get; set; }

        public ProductComponentDetails MailboxAntivirus { get; set; }

        public ProductComponentDetails TransportAntivirus { get; set; }

        public ProductComponentDetails Antispam { get; set; }
    }

    public class ProductComponentDetails
    {
        public ProductComponentState State { get; set; }
    }

    public class DatabaseUpdateStatus
    {
        public DatabaseType Type { get; set; }

        public bool IsConsistent { get; set; }

        public int? LastUpdateResultCode { get; set; }

        /// <summary>
        /// Derived rather than stored: it is true only when the code equals 0, so a null code and
        /// any nonzero code both give false. For example, 0 gives true, 5 gives false and null
        /// gives false.
        /// </summary>
        public bool LastUpdateSucceeded => LastUpdateResultCode == 0;

        public bool IsDatabaseExpired { get; set; }

        public TimeSpan ExpiryPeriod { get; set; }
    }
}
