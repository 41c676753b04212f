/*
 * Answers the SOLVENO agent's requests for this connector: the inherited SolvenoClient methods
 * cover application properties and problems, and this class adds the status of components and four
 * statistics reports. Each method reads one provider from the parameters object given at
 * construction. For statistics it passes the provider's result through the matching serializer, so
 * those reports come back as text. The class caches nothing and keeps no state beyond that
 * parameters object.
 */
using Enterprise.Solveno.Integration;
using Renvilia.Solveno.Integration.Interfaces;

namespace Renvilia.Solveno.Integration
{
    public sealed class RenviliaSolvenoClient : SolvenoClient, IRenviliaSolvenoClient
    {
        private readonly RenviliaSolvenoClientParameters _parameters;

        public RenviliaSolvenoClient(RenviliaSolvenoClientParameters parameters) : base(parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Component status goes back as an object, unlike the four statistics methods below, which
        /// return serialized text.
        /// </summary>
        public RenviliaComponentsStatusInfo GetComponentsStatusInfo()
        {
            return _parameters.SolvenoComponentsStatusProvider.GetComponentsStatusInfo();
        }

        public string GetAntivirusStatistics()
        {
            return _parameters.AntivirusStatisticSerializer.Serialize(_parameters.ConnectorAntivirusStatisticsProvider.GetStatistics());
        }

        public string GetAntivirusDetailedStatistics()
        {
            return _parameters.AntivirusDetailedStatisticSerializer.Serialize(
                _parameters.ConnectorAntivirusDetailedStatisticsProvider.GetStatistics());
        }

        public string GetAntispamStatistics()
        {
            return _parameters.AntispamStatisticSerializer.Serialize(_parameters.ConnectorAntispamStatisticsProvider.GetStatistics());
        }

        public string GetAntispamDetailedStatistics()
        {
            return _parameters.AntispamDetailedStatisticSerializer.Serialize(
                _parameters.ConnectorAntispamDetailedStatisticsProvider.GetStatistics());
        }
    }
}
