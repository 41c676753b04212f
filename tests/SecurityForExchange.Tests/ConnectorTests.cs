using System;
using System.IO;
using Common.Containers;
using Renvilia.Solveno.Integration;
using Xunit;

namespace SecurityForExchange.Tests
{
    public sealed class ConnectorTests : IDisposable
    {
        private readonly string _folder = Directory.CreateTempSubdirectory().FullName;

        public ConnectorTests()
        {
            foreach (var file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Configuration")))
            {
                File.Copy(file, Path.Combine(_folder, Path.GetFileName(file)));
            }
            Environment.SetEnvironmentVariable(CommonContainer.ConfigurationFolderVariable, _folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void StartsAndAnswersTheOlderBasesDate()
        {
            using (var facade = new RenviliaConnectorFacade())
            {
                Assert.Equal(new DateTime(2026, 12, 8, 3, 0, 0), facade.SolvenoClient.GetApplicationProperties().BasesDate);
            }
        }
    }
}
