/*
 * Builds the connector facade in a using block, so it is disposed when input ends. It prints the
 * bases date, current and possible problems, the anti-spam state and four statistics strings from
 * the facade's client, then refreshes once for each line read from standard input.
 */
using System;
using Renvilia.Solveno.Integration;

// Does the SOLVENO agent's part: loads the connector, asks it about the product and refreshes for each line read.
using (var facade = new RenviliaConnectorFacade())
{
    var client = facade.SolvenoClient;
    Console.WriteLine($"Bases date: {client.GetApplicationProperties().BasesDate:yyyy-MM-dd HH:mm}");

    var problems = client.GetApplicationProblems();
    Console.WriteLine($"Application problems: {problems.Count}");
    foreach (var problem in problems)
    {
        Console.WriteLine($"  {problem.SecurityState}: {problem.Problem.Description}");
    }

    Console.WriteLine("Possible problems:");
    foreach (var problem in facade.GetPossibleApplicationProblems())
    {
        Console.WriteLine($"  {problem.Description}");
    }

    Console.WriteLine($"Anti-Spam: {client.GetComponentsStatusInfo().Antispam}");
    Console.WriteLine(client.GetAntivirusStatistics());
    Console.WriteLine(client.GetAntivirusDetailedStatistics());
    Console.WriteLine(client.GetAntispamStatistics());
    Console.WriteLine(client.GetAntispamDetailedStatistics());

    // ReadLine returns null at end of input, so the loop and the program end when stdin closes.
    while (Console.ReadLine() != null)
    {
        facade.RefreshInformation();
    }
}
