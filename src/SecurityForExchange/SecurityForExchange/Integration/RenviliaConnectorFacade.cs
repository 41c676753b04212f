/*
 * Builds one dependency container at construction, lets a common container and the Renvilia
 * SOLVENO container register their providers into it with a shared eager initializer, then closes
 * registration and resolves the information request daemon. The base facade reaches the container
 * and daemon through the two overridden properties, callers get the client from SolvenoClient, and
 * disposing the facade disposes the underlying container.
 */
using Common.Containers;
using Configuration.SecurityForExchange;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.LiteContainer.EagerInitialization;
using Enterprise.Common.Threading;
using Enterprise.Solveno.Integration;
using Enterprise.Solveno.Integration.Events;
using Renvilia.Solveno.Integration.Interfaces;
using Resources.Strings.SolvenoConnector;
using System;

namespace Renvilia.Solveno.Integration
{
    /// <summary>
    /// Main interface for initializing connector.
    /// </summary>
    public class RenviliaConnectorFacade : ConnectorFacadeBase, IDisposable
    {
        private readonly RenviliaSolvenoContainer _solvenoContainer;
        private readonly RenviliaInformationRequestDaemon _renviliaInformationRequestDaemon;
        private readonly StrictLiteContainer _strictLiteContainer;

        public RenviliaConnectorFacade()
        {
            _strictLiteContainer = new StrictLiteContainer(new LiteIocContainer());

            // One initializer instance is handed to both containers below.
            var eagerObjectsInitializer = new EagerObjectsInitializer(_strictLiteContainer);
            var commonContainer = new CommonContainer(_strictLiteContainer, eagerObjectsInitializer, true);
            _solvenoContainer = new RenviliaSolvenoContainer(_strictLiteContainer, commonContainer, eagerObjectsInitializer);
            // Marked complete only after both containers have registered their providers, and
            // before the daemon is resolved on the next line.
            _strictLiteContainer.OnProvidersRegistrationIsComplete();
            _renviliaInformationRequestDaemon = _solvenoContainer.InformationRequestDaemon();
        }

        /// <summary>
        /// Client for interacting with SOLVENO.
        /// </summary>
        public IRenviliaSolvenoClient SolvenoClient => _solvenoContainer.SolvenoClient();

        /// <summary>
        /// Free up all used resources.
        /// </summary>
        public void Dispose()
        {
            // Only the container is disposed here.
            _strictLiteContainer.Dispose();
        }

        protected override SolvenoContainerBase SolvenoContainer => _solvenoContainer;

        protected override InformationRequestDaemon InformationRequestDaemon => _renviliaInformationRequestDaemon;
    }
}
