/*
 * Describes an interception policy as one call handler type plus matching rule types, and on
 * AddPolicy registers them in a Unity container and joins them in a named policy. The constructor
 * checks the types up front, throwing for a handler that is not an ICallHandler or any rule that
 * is not an IMatchingRule. Container is exposed so AddInterceptor can check ownership.
 */
using System;
using Unity;
using Unity.Injection;
using Microsoft.Practices.Unity.InterceptionExtension;

namespace CallaBex.SII.Domain.Services.UnityLocator.Interceptors
{
    public abstract class BaseInterceptor
    {
        private readonly IUnityContainer _container;
        private readonly InjectionParameter[] _contructorParams;
        private readonly string _policyName;

        private readonly Type _typeHandler;
        private readonly Type[] _typeRules;

        public BaseInterceptor(IUnityContainer container, Type typeHandler, Type[] typeRules,
                               params InjectionParameter[] contructorParams)
        {
            if (!typeof (ICallHandler).IsAssignableFrom(typeHandler))
                throw new Exception(string.Format("Type '{0}' is not assignable 'ICallHandler'", typeHandler.Name));

            foreach (var typeRule in typeRules)
            {
                if (!typeof (IMatchingRule).IsAssignableFrom(typeRule))
                    throw new Exception(string.Format("Type '{0}' is not assignable 'IMatchingRule'",
                                                      typeRule.Name));
            }

            _typeHandler = typeHandler;
            _typeRules = typeRules;
            _container = container;
            // The policy is named after the concrete subclass, e.g. "TraceInterceptor".
            _policyName = GetType().Name;
            _contructorParams = contructorParams;
        }

        public IUnityContainer Container
        {
            get { return _container; }
        }

        public virtual void AddPolicy()
        {
            foreach (Type typeRule in _typeRules)
            {
                // Rules and the handler are registered under their own type names, which is how
                // the policy below refers to them.
                _container.RegisterType(typeof (IMatchingRule), typeRule, typeRule.Name);
            }

            // Only an explicit null takes this branch; omitting the params arguments gives an
            // empty array, which goes to the else branch.
            if (_contructorParams == null)
            {
                _container.RegisterType(typeof (ICallHandler), _typeHandler, _typeHandler.Name);
            }
            else
            {
                _container.RegisterType(typeof (ICallHandler), _typeHandler, _typeHandler.Name,
                                       new InjectionConstructor(_contructorParams));
            }

            // Relies on the Interception extension already being on the container;
            // UnityLocator.InitContainer adds it before calling AddInterceptor.
            PolicyDefinition policyDef = _container.Configure<Interception>().AddPolicy(_policyName);
            policyDef.AddCallHandler(_typeHandler.Name);

            foreach (Type typeRule in _typeRules)
                policyDef.AddMatchingRule(typeRule.Name);
        }
    }
}
