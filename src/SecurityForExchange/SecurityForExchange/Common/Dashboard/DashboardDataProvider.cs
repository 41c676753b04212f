/*
 * Supplies dashboard brief data by loading it through the configuration manager given at
 * construction.
 */
using Configuration.SecurityForExchange.Dashboard;
using Enterprise.Configuration;

namespace Common.Dashboard
{
    public sealed class DashboardDataProvider : IDashboardDataProvider
    {
        private readonly IConfigurationManager _configurationManager;

        public DashboardDataProvider(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
        }

        /// <summary>
        /// Issues a Load&lt;DashboardBriefData&gt; call on every request; this class keeps no
        /// cached copy.
        /// </summary>
        public DashboardBriefData ProvideBriefData(bool forceRefresh)
        {
            return _configurationManager.Load<DashboardBriefData>();
        }
    }
}
