/*
 * Builds the fixed catalogue of product-specific problems the application can report. Each problem
 * pairs a localized description from the resource provider with a constant Guid and a security
 * state, either Vulnerable or WorkWithRestrictions. The constructor creates every fixed problem
 * once, so repeated reads return the same instances. The antispam-bases-outdated problem is
 * different: it is rebuilt on each call because its text carries an hour count.
 * GetProductSpecificPossibleApplicationProblems lists every problem this class can produce.
 */
using Enterprise.Common.Localizing;
using Enterprise.Solveno.Integration.HsdpStatuses;
using System;
using System.Collections.Generic;
using Resources.Strings.SolvenoConnector;

namespace Renvilia.Solveno.Integration
{
    public sealed class RenviliaSolvenoApplicationProblemsProvider : SolvenoApplicationProblemsProviderBase
    {
        public RenviliaSolvenoApplicationProblemsProvider(IResourceProvider resourceProvider) : base(resourceProvider)
        {
            // ResourceProvider is read from the base class here, so it must already be set by the
            // base constructor. Each problem's Guid is a fixed literal, so a problem keeps the
            // same identity whatever language its description is in.
            AntispamDisabled = new ApplicationProblemWithSecurityState(new ApplicationProblem(
                ResourceProvider.GetString_SOLVENO_AsDisabled(),
                new Guid("a0b7559e-e0e7-4f63-b530-6988289032d6")), ProblemSecurityState.Vulnerable);

            AntispamWorkWithError = new ApplicationProblemWithSecurityState(new ApplicationProblem(
                ResourceProvider.GetString_SOLVENO_AsWorkWithError(),
                new Guid("965c6ec4-501e-4a41-94ce-7ff7a5ae6c28")), ProblemSecurityState.WorkWithRestrictions);

            AntivirusOnHubDisabled = new ApplicationProblemWithSecurityState(new ApplicationProblem(
                ResourceProvider.GetString_SOLVENO_AvOnHubDisabled(),
                new Guid("e9f68bc5-553a-473e-b828-bfaa79ac047e")), ProblemSecurityState.Vulnerable);

            AntivirusOnMailboxDisabled = new ApplicationProblemWithSecurityState(new ApplicationProblem(
                ResourceProvider.GetString_SOLVENO_AvOnMailboxDisabled(),
                new Guid("b3244920-7cd4-40f8-a513-0c27d217a81e")), ProblemSecurityState.Vulnerable);

            AntivirusWorkWithError = new ApplicationProblemWithSecurityState(new ApplicationProblem(
                ResourceProvider.GetString_SOLVENO_AvWithError(),
                new Guid("5e778c15-3a03-43c8-9c29-102069887c42")), ProblemSecurityState.WorkWithRestrictions);

            LastUpdateAntispamFailure = new ApplicationProblemWithSecurityState(new ApplicationProblem(
                ResourceProvider.GetString_SOLVENO_LastUpdateAntispamFailure(),
                new Guid("65606ef6-a35d-45ae-bb83-06ca9b6a8dd5")), ProblemSecurityState.WorkWithRestrictions);

            SqlUnable = new ApplicationProblemWithSecurityState(new ApplicationProblem(
                ResourceProvider.GetString_SOLVENO_SqlUnable(),
                new Guid("78f0d884-7432-49c3-802c-e36c0e2629bd")), ProblemSecurityState.Vulnerable);

            TicketUpdateFailed = new ApplicationProblemWithSecurityState(
                new ApplicationProblem(ResourceProvider.GetString_SOLVENO_TicketUpdateFailed(), new Guid("08de0f0b-5ac5-4344-89f3-aec7dd06f448")),
                ProblemSecurityState.Vulnerable);

            TicketExpiration = new ApplicationProblemWithSecurityState(
                new ApplicationProblem(ResourceProvider.GetString_SOLVENO_TicketExpiration(), new Guid("3d2e19a6-59d9-4288-b9f5-5f1e0fb399fa")),
                ProblemSecurityState.WorkWithRestrictions);
        }

        public ApplicationProblemWithSecurityState AntispamDisabled { get; }

        public ApplicationProblemWithSecurityState AntivirusOnHubDisabled { get; }

        public ApplicationProblemWithSecurityState AntivirusOnMailboxDisabled { get; }

        public ApplicationProblemWithSecurityState AntivirusWorkWithError { get; }

        public ApplicationProblemWithSecurityState AntispamWorkWithError { get; }

        public ApplicationProblemWithSecurityState LastUpdateAntispamFailure { get; }

        public ApplicationProblemWithSecurityState SqlUnable { get; }

        public ApplicationProblemWithSecurityState TicketUpdateFailed { get; }

        public ApplicationProblemWithSecurityState TicketExpiration { get; }

        /// <summary>
        /// Builds a new instance on each call, with the hour count written into the text. For
        /// example, 48 passes "48" to the resource string. The Guid is the same for every hour
        /// value, so all of these instances share one identity.
        /// </summary>
        public ApplicationProblemWithSecurityState GetAntispamBasesOutdated(int hours)
        {
            return GetAntispamBasesOutdated(ResourceProvider.GetString_SOLVENO_AsBasesOutdated(hours.ToString()));
        }

        /// <summary>
        /// Yields ten problems lazily, in this order. Because this is an iterator, each enumeration
        /// calls the resource provider again for the outdated-bases entry, which uses the plugin
        /// wording instead of an hour count.
        /// </summary>
        protected override IEnumerable<ApplicationProblem> GetProductSpecificPossibleApplicationProblems()
        {
            yield return AntispamDisabled.Problem;
            yield return AntispamWorkWithError.Problem;
            yield return AntivirusOnHubDisabled.Problem;
            yield return AntivirusOnMailboxDisabled.Problem;
            yield return AntivirusWorkWithError.Problem;
            yield return LastUpdateAntispamFailure.Problem;
            yield return GetAntispamBasesOutdated(ResourceProvider.GetString_SOLVENO_AsBasesOutdatedForPlugin()).Problem;
            yield return TicketUpdateFailed.Problem;
            yield return TicketExpiration.Problem;
            yield return SqlUnable.Problem;
        }

        /// <summary>
        /// Both the public overload and the listing go through this method. As a result, every
        /// antispam-bases-outdated problem carries the same Guid and the Vulnerable state, whatever
        /// its description says.
        /// </summary>
        private static ApplicationProblemWithSecurityState GetAntispamBasesOutdated(string description)
        {
            var applicationProblem = new ApplicationProblem(description, new Guid("af543cce-4d29-49cf-ad4e-38190ec0613b"));
            return new ApplicationProblemWithSecurityState(applicationProblem, ProblemSecurityState.Vulnerable);
        }
    }
}
