/*
 * Empty interfaces and classes give antivirus and antispam update status distinct types, while
 * every member comes from UpdateStatus and IUpdateStatus.
 */
using Enterprise.Configuration.Subsets.Updates;

namespace Configuration.SecurityForExchange.Updates
{
    public interface IAntivirusUpdateStatusSubset : IUpdateStatus
    {
    }

    public interface IAntispamUpdateStatusSubset : IUpdateStatus
    {
    }

    public class AntivirusUpdateStatusSubset : UpdateStatus, IAntivirusUpdateStatusSubset
    {
    }

    public class AntispamUpdateStatusSubset : UpdateStatus, IAntispamUpdateStatusSubset
    {
    }
}
