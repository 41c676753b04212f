// Stand-in for the maker's Enterprise.Common.LiteContainer: a small container of lazily made single instances.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Enterprise.Common.LiteContainer
{
    public sealed class LiteIocContainer : IDisposable
    {
        private readonly Dictionary<Type, Lazy<object>> _instances = new Dictionary<Type, Lazy<object>>();

        public void Register<T>(Func<T> provider)
        {
            _instances[typeof(T)] = new Lazy<object>(() => provider());
        }

        public T Resolve<T>()
        {
            return (T) _instances[typeof(T)].Value;
        }

        public void Dispose()
        {
            foreach (var instance in _instances.Values.Where(instance => instance.IsValueCreated))
            {
                (instance.Value as IDisposable)?.Dispose();
            }
        }
    }

    public sealed class StrictLiteContainer : IDisposable
    {
        private readonly LiteIocContainer _container;
        private bool _isRegistrationComplete;

        public StrictLiteContainer(LiteIocContainer container)
        {
            _container = container;
        }

        public void Register<T>(Func<T> provider)
        {
            if (_isRegistrationComplete)
            {
                throw new InvalidOperationException("Providers registration is complete.");
            }
            _container.Register(provider);
        }

        public T Resolve<T>()
        {
            if (!_isRegistrationComplete)
            {
                throw new InvalidOperationException("Providers registration is not complete.");
            }
            return _container.Resolve<T>();
        }

        public void OnProvidersRegistrationIsComplete()
        {
            _isRegistrationComplete = true;
        }

        public void Dispose()
        {
            _container.Dispose();
        }
    }
}

namespace Enterprise.Common.LiteContainer.EagerInitialization
{
    public sealed class EagerObjectsInitializer
    {
        public EagerObjectsInitializer(StrictLiteContainer container)
        {
        }
    }
}
