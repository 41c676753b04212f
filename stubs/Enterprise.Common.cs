// Stand-in for the maker's Enterprise.Common libraries: time, strings, logging, events, jobs and XML serialization.
using System;
using System.IO;
using System.Resources;
using System.Threading;

namespace Enterprise.Common.Core
{
    public interface ICurrentTimeProvider
    {
    }

    public sealed class CurrentTimeProvider : ICurrentTimeProvider
    {
    }
}

namespace Enterprise.Common.Localizing
{
    public interface IResourceProvider
    {
        string GetString(string name);
    }

    public sealed class ResourceProvider : IResourceProvider
    {
        private readonly ResourceManager _resourceManager;

        public ResourceProvider(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager;
        }

        public string GetString(string name)
        {
            return _resourceManager.GetString(name);
        }
    }
}

namespace Enterprise.Common.Logging
{
    public interface IComponentLogger
    {
        void Error(string message, Exception exception);
    }

    public sealed class ConsoleComponentLogger : IComponentLogger
    {
        public void Error(string message, Exception exception)
        {
            Console.Out.WriteLine($"{message}: {exception.Message}");
        }
    }
}

namespace Enterprise.Common.Logging.Reactive
{
    public interface IReactiveEventPublisher<T>
    {
    }

    public sealed class ReactiveEventPublisher<T> : IReactiveEventPublisher<T>
    {
    }
}

namespace Enterprise.Common.Threading
{
    public interface IDelayedJobExecuter
    {
        IDisposable ExecutePeriodically(Action job, TimeSpan period);
    }

    public sealed class DelayedJobExecuter : IDelayedJobExecuter
    {
        public IDisposable ExecutePeriodically(Action job, TimeSpan period)
        {
            return new Timer(_ => job(), null, period, period);
        }
    }
}

namespace Enterprise.Common.XmlSerialization
{
    public interface IXmlSerializerProvider
    {
        XmlSerializer<T> GetXmlSerializer<T>();
    }

    public sealed class XmlSerializerProvider : IXmlSerializerProvider
    {
        public XmlSerializer<T> GetXmlSerializer<T>()
        {
            return new XmlSerializer<T>();
        }
    }

    public sealed class XmlSerializer<T>
    {
        public string Serialize(T value)
        {
            using var writer = new StringWriter();
            new System.Xml.Serialization.XmlSerializer(typeof(T)).Serialize(writer, value);
            return writer.ToString();
        }
    }
}
