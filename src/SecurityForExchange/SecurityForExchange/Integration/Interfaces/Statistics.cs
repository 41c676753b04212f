/*
 * Single-counter types used as type arguments for ConnectorStatisticsProvider<T> in
 * RenviliaSolvenoContainer, one for each statistics method of the client.
 */
namespace Renvilia.Solveno.Integration.Interfaces.Statistics
{
    public class RenviliaAntivirusStatistics
    {
        public long InfectedObjects { get; set; }
    }

    public class RenviliaAntivirusDetailedStatistics
    {
        public long DeletedObjects { get; set; }
    }

    public class RenviliaAntispamStatistics
    {
        public long SpamMessages { get; set; }
    }

    public class RenviliaAntispamDetailedStatistics
    {
        public long BlockedMessages { get; set; }
    }
}
