/*
 * Declares the product's extension of the SOLVENO client, which adds a component status method and
 * four statistics methods. It also declares a provider contract for component status and the value
 * that contract returns.
 */
using Configuration.SecurityForExchange;
using Enterprise.Solveno.Integration.Interfaces;

namespace Renvilia.Solveno.Integration.Interfaces
{
    public interface IRenviliaSolvenoClient : ISolvenoClient
    {
        RenviliaComponentsStatusInfo GetComponentsStatusInfo();

        string GetAntivirusStatistics();

        string GetAntivirusDetailedStatistics();

        string GetAntispamStatistics();

        string GetAntispamDetailedStatistics();
    }

    public interface IRenviliaSolvenoComponentsStatusProvider
    {
        RenviliaComponentsStatusInfo GetComponentsStatusInfo();
    }

    /// <summary>
    /// Immutable value: the constructor sets the three states once and they have only getters. A
    /// default instance has every state at Available, the enum's zero value.
    /// </summary>
    public struct RenviliaComponentsStatusInfo
    {
        public RenviliaComponentsStatusInfo(ProductComponentState mailboxAntivirus, ProductComponentState transportAntivirus,
            ProductComponentState antispam)
        {
            MailboxAntivirus = mailboxAntivirus;
            TransportAntivirus = transportAntivirus;
            Antispam = antispam;
        }

        public ProductComponentState MailboxAntivirus { get; }

        public ProductComponentState TransportAntivirus { get; }

        public ProductComponentState Antispam { get; }
    }
}
