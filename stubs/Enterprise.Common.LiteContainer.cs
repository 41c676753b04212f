// Stand-in for the maker's Enterprise.Common.LiteContainer: a small container of lazily made single instances.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Enterprise.Common.LiteContainer
{
    public sealed class LiteIocContainer : IDisposable
    {
        private readonly Dictionary<Type, Func<object>> _providers = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        public void Register<T>(Func<T> provider)
        {
            _providers[typeof(T)] = () => provider();
        }

        public T Resolve<T>()
        {
            if (!_instances.TryGetValue(typeof(T), out var instance))
            {
                instance = _providers[typeof(T)]();
                _instances[typeof(T)] = instance;
            }
            return (T) instance;
        }

        public void Dispose()
        {
            foreach (var disposable in _instances.Values.OfType<IDisposable>())
            {
                disposable.Dispose();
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
