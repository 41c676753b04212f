/*
 * Polls the Renvilia client for a snapshot of component statuses on each gathering pass. Whenever
 * that snapshot differs from the one kept from the previous pass, it asks the information
 * refresher to announce application changes. The stored snapshot is the only state carried from
 * one pass to the next.
 */
using Enterprise.Common.Logging;
using Enterprise.Common.Logging.Reactive;
using Enterprise.Common.Threading;
using Enterprise.Solveno.Integration;
using Enterprise.Solveno.Integration.Events;
using Enterprise.Solveno.Integration.Interfaces;
using Renvilia.Solveno.Integration.Interfaces;
using System;

namespace Renvilia.Solveno.Integration
{
    /// <summary>
    /// Daemon that provides information about SOLVENO application.
    /// Can refresh information.
    /// </summary>
    public sealed class RenviliaInformationRequestDaemon : InformationRequestDaemon
    {
        /// <summary>
        /// Holds the snapshot from the previous pass. It stays null until the first pass, so the
        /// first comparison is made against null.
        /// </summary>
        private RenviliaComponentsStatusInfo _previousComponentsStatusInfo;
        private readonly IRenviliaSolvenoClient _renviliaSolvenoClient;

        public RenviliaInformationRequestDaemon(
            IDelayedJobExecuter delayedJobExecuter,
            IInformationRefresher informationRefresher,
            ISolvenoEventsNotifier eventNotifier,
            TimeSpan pollPeriod,
            IRenviliaSolvenoClient solvenoClient,
            IReactiveEventPublisher<SolvenoEventType> solvenoEventsPublisher,
            IReactiveEventPublisher<SolvenoApplicationInformationRequestEvents> solvenoApplicationInfoRequestEventsPublisher,
            IComponentLogger logger)
            : base(delayedJobExecuter, informationRefresher, eventNotifier, pollPeriod, solvenoClient, solvenoEventsPublisher,
                solvenoApplicationInfoRequestEventsPublisher, logger)
        {
            // The base constructor receives this same client object. This field keeps it typed as
            // the Renvilia interface so that GetComponentsStatusInfo can be called on it.
            _renviliaSolvenoClient = solvenoClient;
        }

        protected override void GatherProductSpecificInformation()
        {
            var componentsStatusInfo = _renviliaSolvenoClient.GetComponentsStatusInfo();

            if (!componentsStatusInfo.Equals(_previousComponentsStatusInfo))
            {
                InformationRefresher.NotifyAboutApplicationChanges();
            }
            // The snapshot is saved on every pass, whether or not it changed. The next pass is
            // therefore compared with the latest snapshot, not with the last one that caused a
            // notification.
            _previousComponentsStatusInfo = componentsStatusInfo;
        }
    }
}
