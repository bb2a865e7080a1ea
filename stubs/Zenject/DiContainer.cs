// Stand-in for Zenject (not here): DiContainer with instance/singleton bindings, Resolve and
// Inject (calls [Inject] fields, properties and methods with the bound instances).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Zenject
{
    public class DiContainer
    {
        private readonly Dictionary<Type, Func<object>> _bindings = new Dictionary<Type, Func<object>>();

        /// <summary>Asked for a type with no binding (the scene context answers with a scene component).</summary>
        internal Func<Type, object> Fallback;

        public DiContainer()
        {
            _bindings[typeof(DiContainer)] = () => this;
        }

        public ConcreteBinder<T> Bind<T>()
        {
            return new ConcreteBinder<T>(this);
        }

        public void BindInstance<T>(T instance)
        {
            Bind<T>().FromInstance(instance);
        }

        internal void Register(Type contract, Func<object> provider)
        {
            _bindings[contract] = provider;
        }

        public T Resolve<T>() { return (T)Resolve(typeof(T)); }

        public object Resolve(Type type)
        {
            Func<object> p;
            if (_bindings.TryGetValue(type, out p)) return p();
            object v = Fallback != null ? Fallback(type) : null;
            if (v != null) return v;
            throw new ZenjectException("Unable to resolve '" + type.FullName + "'.");
        }

        private bool TryResolve(Type type, out object value)
        {
            Func<object> p;
            if (_bindings.TryGetValue(type, out p)) { value = p(); return true; }
            value = Fallback != null ? Fallback(type) : null;
            return value != null;
        }

        /// <summary>Fills the [Inject] fields and properties of obj, then calls its [Inject] methods.</summary>
        public void Inject(object obj)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var chain = new List<Type>();
            for (var t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);

            foreach (var t in chain)
            {
                foreach (var f in t.GetFields(flags).Where(f => f.IsDefined(typeof(InjectAttribute), true)))
                    f.SetValue(obj, ValueFor(f.FieldType, f.GetCustomAttribute<InjectAttribute>(true).Optional, obj, f.Name));
                foreach (var p in t.GetProperties(flags).Where(p => p.IsDefined(typeof(InjectAttribute), true) && p.CanWrite))
                    p.SetValue(obj, ValueFor(p.PropertyType, p.GetCustomAttribute<InjectAttribute>(true).Optional, obj, p.Name));
            }
            foreach (var t in chain)
            {
                foreach (var m in t.GetMethods(flags).Where(m => m.IsDefined(typeof(InjectAttribute), true)))
                {
                    var args = m.GetParameters().Select(p => ValueFor(p.ParameterType,
                        p.IsOptional || (p.GetCustomAttribute<InjectAttribute>() != null && p.GetCustomAttribute<InjectAttribute>().Optional),
                        obj, m.Name + "(" + p.Name + ")")).ToArray();
                    try { m.Invoke(obj, args); }
                    catch (TargetInvocationException e) { throw e.InnerException ?? e; }
                }
            }
        }

        private object ValueFor(Type type, bool optional, object owner, string member)
        {
            object v;
            if (TryResolve(type, out v)) return v;
            if (optional) return type.IsValueType ? Activator.CreateInstance(type) : null;
            throw new ZenjectException("Unable to resolve '" + type.FullName + "' while injecting into '"
                + owner.GetType().FullName + "." + member + "'.");
        }
    }

    /// <summary>Bind&lt;T&gt;() (a single instance), optionally followed by FromInstance.</summary>
    public class ConcreteBinder<T>
    {
        private readonly DiContainer _container;
        private Type _concrete = typeof(T);
        private object _instance;
        private bool _hasInstance;
        private bool _single = true;

        internal ConcreteBinder(DiContainer container)
        {
            _container = container;
            Apply();
        }

        public ConcreteBinder<T> FromInstance(T instance)
        {
            _instance = instance;
            _hasInstance = true;
            Apply();
            return this;
        }

        private void Apply()
        {
            if (_hasInstance)
            {
                object inst = _instance;
                _container.Register(typeof(T), () => inst);
                return;
            }
            Type concrete = _concrete;
            bool single = _single;
            object cached = null;
            _container.Register(typeof(T), () =>
            {
                if (single && cached != null) return cached;
                // Only a parameterless constructor is used here, public or not. Real Zenject fills
                // constructor parameters from the container, whereas a bound type with no
                // parameterless constructor throws in this stub.
                var o = Activator.CreateInstance(concrete, true);
                _container.Inject(o);
                if (single) cached = o;
                return o;
            });
        }
    }
}
