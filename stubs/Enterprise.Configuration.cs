// Stand-in for the maker's Enterprise.Configuration: the product's state read from one XML file per class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Enterprise.Configuration
{
    public interface IConfigurationManager
    {
        T Load<T>();
    }

    public sealed class XmlConfigurationManager : IConfigurationManager
    {
        private readonly string _folder;

        public XmlConfigurationManager(string folder)
        {
            _folder = folder;
        }

        public T Load<T>()
        {
            var type = typeof(T).IsInterface
                ? typeof(T).Assembly.GetType(typeof(T).Namespace + "." + typeof(T).Name.Substring(1), true)
                : typeof(T);
            using var stream = File.OpenRead(Path.Combine(_folder, type.Name + ".xml"));
            return (T) new XmlSerializer(type).Deserialize(stream);
        }
    }
}

namespace Enterprise.Configuration.Subsets.DeploymentInformation
{
    public interface IRenviliaDeploymentInformation
    {
        bool IsComponentInstalled(string componentName);
    }

    public class RenviliaDeploymentInformation : IRenviliaDeploymentInformation
    {
        public List<string> InstalledComponents { get; set; }

        public bool IsComponentInstalled(string componentName)
        {
            return InstalledComponents.Contains(componentName);
        }
    }
}

namespace Enterprise.Configuration.Subsets.Updates
{
    public interface IUpdateStatus
    {
        DateTime IssueDate { get; }
    }

    public class UpdateStatus : IUpdateStatus
    {
        public DateTime IssueDate { get; set; }
    }
}
