/*
 * Bundles everything the Renvilia connector client needs. The shared providers are passed to the
 * base parameters. The Renvilia-specific ones are exposed as read-only properties set once in the
 * constructor: a components status provider, four connector statistics providers and four XML
 * serializers. The statistics providers cover brief and detailed statistics for both antivirus and
 * antispam. There is one serializer for each of those four statistics types, created through the
 * serializer provider during construction.
 */
using Common.Dashboard;
using Configuration.SecurityForExchange;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.XmlSerialization;
using Enterprise.Configuration;
using Enterprise.Configuration.Subsets.DeploymentInformation;
using Enterprise.Solveno.Integration;
using Enterprise.Solveno.Integration.Events;
using Enterprise.Solveno.Integration.HsdpStatuses;
using Enterprise.Solveno.Integration.SolvenoApplicationProperties;
using Enterprise.Solveno.Integration.Statistics;
using Renvilia.Solveno.Integration.Interfaces;
using Renvilia.Solveno.Integration.Interfaces.Statistics;

namespace Renvilia.Solveno.Integration
{
    public sealed class RenviliaSolvenoClientParameters : SolvenoClientParameters
    {
        /// <summary>
        /// Only the application properties, HSDP, license and events providers, plus the resource
        /// provider and the logger, reach the base. The components status provider, the statistics
        /// providers and the serializer provider are used only in this class. The serializer
        /// provider itself is not kept; only the four serializers it returns are.
        /// </summary>
        public RenviliaSolvenoClientParameters(ISolvenoApplicationPropertiesProvider solvenoApplicationPropertiesProvider,
            ISolvenoHsdpProvider solvenoHsdpProvider,
            ISolvenoLicenseProvider solvenoLicenseProvider,
            IRenviliaSolvenoComponentsStatusProvider solvenoComponentsStatusProvider,
            ISolvenoEventsProvider solvenoEventsProvider,
            ConnectorStatisticsProvider<RenviliaAntivirusStatistics> antivirusConnectorStatisticsProvider,
            ConnectorStatisticsProvider<RenviliaAntivirusDetailedStatistics> antivirusConnectorDetailedStatisticsProvider,
            ConnectorStatisticsProvider<RenviliaAntispamStatistics> antispamConnectorStatisticsProvider,
            ConnectorStatisticsProvider<RenviliaAntispamDetailedStatistics> antispamConnectorDetailedStatisticsProvider,
            IResourceProvider resourceProvider,
            IComponentLogger logger,
            IXmlSerializerProvider xmlSerializerProvider)
            :
                base(
                solvenoApplicationPropertiesProvider,
                solvenoHsdpProvider,
                solvenoLicenseProvider,
                solvenoEventsProvider,
                resourceProvider,
                logger)
        {
            SolvenoComponentsStatusProvider = solvenoComponentsStatusProvider;
            ConnectorAntivirusStatisticsProvider = antivirusConnectorStatisticsProvider;
            ConnectorAntivirusDetailedStatisticsProvider = antivirusConnectorDetailedStatisticsProvider;
            ConnectorAntispamStatisticsProvider = antispamConnectorStatisticsProvider;
            ConnectorAntispamDetailedStatisticsProvider = antispamConnectorDetailedStatisticsProvider;
            // Each serializer's type parameter matches the type of one statistics provider. This
            // lets the brief and detailed statistics of each component be written with the
            // serializer of the same type.
            AntivirusStatisticSerializer = xmlSerializerProvider.GetXmlSerializer<RenviliaAntivirusStatistics>();
            AntispamStatisticSerializer = xmlSerializerProvider.GetXmlSerializer<RenviliaAntispamStatistics>();
            AntivirusDetailedStatisticSerializer = xmlSerializerProvider.GetXmlSerializer<RenviliaAntivirusDetailedStatistics>();
            AntispamDetailedStatisticSerializer = xmlSerializerProvider.GetXmlSerializer<RenviliaAntispamDetailedStatistics>();
        }

        /// <summary>
        /// Provides information about SOLVENO product components statuses
        /// </summary>
        public IRenviliaSolvenoComponentsStatusProvider SolvenoComponentsStatusProvider { get; }

        /// <summary>
        /// Supplies brief antivirus statistics, whose type matches AntivirusStatisticSerializer.
        /// </summary>
        public ConnectorStatisticsProvider<RenviliaAntivirusStatistics> ConnectorAntivirusStatisticsProvider { get; }

        /// <summary>
        /// Supplies detailed antivirus statistics, whose type matches
        /// AntivirusDetailedStatisticSerializer.
        /// </summary>
        public ConnectorStatisticsProvider<RenviliaAntivirusDetailedStatistics> ConnectorAntivirusDetailedStatisticsProvider { get; }

        public ConnectorStatisticsProvider<RenviliaAntispamStatistics> ConnectorAntispamStatisticsProvider { get; }

        public ConnectorStatisticsProvider<RenviliaAntispamDetailedStatistics> ConnectorAntispamDetailedStatisticsProvider { get; }

        /// <summary>
        /// Created once in the constructor and shared by every caller of this parameters object, as
        /// are the other three serializers.
        /// </summary>
        public XmlSerializer<RenviliaAntivirusStatistics> AntivirusStatisticSerializer { get; }

        public XmlSerializer<RenviliaAntivirusDetailedStatistics> AntivirusDetailedStatisticSerializer { get; }

        public XmlSerializer<RenviliaAntispamStatistics> AntispamStatisticSerializer { get; }

        public XmlSerializer<RenviliaAntispamDetailedStatistics> AntispamDetailedStatisticSerializer { get; }
    }
}
