/*
 * Localized connector strings: a ResourceManager over this assembly, plus extension methods on
 * IResourceProvider that each fetch one resource key. CommonContainer wraps this ResourceManager
 * in the IResourceProvider it registers, so these extensions read these resources when called on
 * that provider.
 */
using System.Resources;
using Enterprise.Common.Localizing;

namespace Resources.Strings.SolvenoConnector
{
    public static class SolvenoConnectorStrings
    {
        /// <summary>
        /// The base name is the class's full name, so the embedded resources must be named
        /// Resources.Strings.SolvenoConnector.SolvenoConnectorStrings for lookups to find them.
        /// </summary>
        public static ResourceManager ResourceManager { get; } =
            new ResourceManager(typeof(SolvenoConnectorStrings).FullName, typeof(SolvenoConnectorStrings).Assembly);

        /// <summary>
        /// Each accessor passes a key identical to its own name after GetString_, so renaming a
        /// resource key means changing the literal here as well.
        /// </summary>
        public static string GetString_SOLVENO_AsDisabled(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_AsDisabled");

        public static string GetString_SOLVENO_AsWorkWithError(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_AsWorkWithError");

        public static string GetString_SOLVENO_AvOnHubDisabled(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_AvOnHubDisabled");

        public static string GetString_SOLVENO_AvOnMailboxDisabled(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_AvOnMailboxDisabled");

        public static string GetString_SOLVENO_AvWithError(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_AvWithError");

        public static string GetString_SOLVENO_LastUpdateAntispamFailure(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_LastUpdateAntispamFailure");

        public static string GetString_SOLVENO_SqlUnable(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_SqlUnable");

        public static string GetString_SOLVENO_TicketUpdateFailed(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_TicketUpdateFailed");

        public static string GetString_SOLVENO_TicketExpiration(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_TicketExpiration");

        public static string GetString_SOLVENO_AsBasesOutdatedForPlugin(this IResourceProvider resourceProvider) => resourceProvider.GetString("SOLVENO_AsBasesOutdatedForPlugin");

        /// <summary>
        /// The resource text is used as a composite format string, with hours as argument {0}. A
        /// placeholder index of 1 or higher in the resource text makes string.Format throw
        /// FormatException.
        /// </summary>
        public static string GetString_SOLVENO_AsBasesOutdated(this IResourceProvider resourceProvider, string hours)
        {
            return string.Format(resourceProvider.GetString("SOLVENO_AsBasesOutdated"), hours);
        }
    }
}
