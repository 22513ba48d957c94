// Stand-in for Unity's interception extension (assembly Microsoft.Practices.Unity.Interception,
// namespace Microsoft.Practices.Unity.InterceptionExtension), which NuGet does not serve. It holds only
// what the SII domain (018) calls: named policies of matching rules and call handlers resolved from the
// container, and a transparent-proxy interceptor set per registration, wired into the real Unity
// container (NuGet package Unity) as a build strategy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Unity;
using Unity.Builder;
using Unity.Extension;
using Unity.Strategies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Container extension: keeps the interceptors set for (type, name) registrations and the
    /// policies; a resolved object of an intercepted registration is handed out wrapped.
    /// </summary>
    public class Interception : UnityContainerExtension
    {
        private readonly Dictionary<Tuple<Type, string>, IInstanceInterceptor> _interceptors =
            new Dictionary<Tuple<Type, string>, IInstanceInterceptor>();

        private readonly List<PolicyDefinition> _policies = new List<PolicyDefinition>();

        protected override void Initialize()
        {
            Context.Strategies.Add(new InterceptionStrategy(this), UnityBuildStage.PostInitialization);
        }

        public Interception SetInterceptorFor<T>(string name, IInstanceInterceptor interceptor)
        {
            _interceptors[Tuple.Create(typeof(T), name)] = interceptor;
            return this;
        }

        public PolicyDefinition AddPolicy(string policyName)
        {
            var policy = new PolicyDefinition(policyName);
            _policies.Add(policy);
            return policy;
        }

        internal object Intercept(Type type, string name, object target)
        {
            IInstanceInterceptor interceptor;
            if (target == null || !_interceptors.TryGetValue(Tuple.Create(type, name), out interceptor))
                return target;

            var policies = _policies.Select(p => new InjectionPolicy(
                                                     p.MatchingRuleNames.Select(n => Container.Resolve<IMatchingRule>(n)).ToArray(),
                                                     p.CallHandlerNames.Select(n => Container.Resolve<ICallHandler>(n)).ToArray()))
                                    .ToArray();
            return interceptor.CreateProxy(type, target, policies);
        }

        private sealed class InterceptionStrategy : BuilderStrategy
        {
            private readonly Interception _interception;

            public InterceptionStrategy(Interception interception)
            {
                _interception = interception;
            }

            public override void PostBuildUp(ref BuilderContext context)
            {
                context.Existing = _interception.Intercept(context.RegistrationType, context.Name, context.Existing);
            }
        }
    }

    /// <summary>
    /// A named policy: the names under which its matching rules and call handlers are registered.
    /// </summary>
    public class PolicyDefinition
    {
        internal readonly List<string> CallHandlerNames = new List<string>();
        internal readonly List<string> MatchingRuleNames = new List<string>();

        internal PolicyDefinition(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public PolicyDefinition AddCallHandler(string name)
        {
            CallHandlerNames.Add(name);
            return this;
        }

        public PolicyDefinition AddMatchingRule(string name)
        {
            MatchingRuleNames.Add(name);
            return this;
        }
    }

    /// <summary>
    /// A policy with its rules and handlers resolved: it applies to a method when every rule
    /// matches.
    /// </summary>
    public sealed class InjectionPolicy
    {
        private readonly ICallHandler[] _handlers;
        private readonly IMatchingRule[] _rules;

        public InjectionPolicy(IMatchingRule[] rules, ICallHandler[] handlers)
        {
            _rules = rules;
            _handlers = handlers;
        }

        public IEnumerable<ICallHandler> GetHandlersFor(MethodBase member)
        {
            return _rules.All(r => r.Matches(member)) ? _handlers : Enumerable.Empty<ICallHandler>();
        }
    }
}
