// Stand-in for the SOLVENO agent that loads the connector: it prints what the connector reports to it.
using System;
using Enterprise.Solveno.Integration.Events;

namespace Enterprise.Solveno.Integration
{
    public sealed class SolvenoAgent : IInformationRefresher, ISolvenoEventsNotifier
    {
        public void NotifyAboutApplicationChanges()
        {
            Console.Out.WriteLine("SOLVENO agent: application changes reported");
        }
    }
}
