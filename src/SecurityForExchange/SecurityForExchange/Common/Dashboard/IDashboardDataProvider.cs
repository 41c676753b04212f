/*
 * Contract for obtaining dashboard brief data; DashboardDataProvider implements it.
 */
using Configuration.SecurityForExchange.Dashboard;

namespace Common.Dashboard
{
    public interface IDashboardDataProvider
    {
        DashboardBriefData ProvideBriefData(bool forceRefresh);
    }
}
