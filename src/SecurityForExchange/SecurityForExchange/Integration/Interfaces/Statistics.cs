namespace Renvilia.Solveno.Integration.Interfaces.Statistics
{
    public class RenviliaAntivirusStatistics
    {
        public long ScannedObjects { get; set; }

        public long InfectedObjects { get; set; }
    }

    public class RenviliaAntivirusDetailedStatistics
    {
        public long DisinfectedObjects { get; set; }

        public long DeletedObjects { get; set; }
    }

    public class RenviliaAntispamStatistics
    {
        public long ProcessedMessages { get; set; }

        public long SpamMessages { get; set; }
    }

    public class RenviliaAntispamDetailedStatistics
    {
        public long ProbableSpamMessages { get; set; }

        public long BlockedMessages { get; set; }
    }
}
