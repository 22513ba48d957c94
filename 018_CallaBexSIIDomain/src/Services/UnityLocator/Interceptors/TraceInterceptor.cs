/*
 * Ties TraceCallHandler to the given matching rules, injecting the ISiiConfig as the handler's
 * constructor argument so the container builds it with this configuration.
 */
using System;
using Unity;
using Unity.Injection;
using CallaBex.SII.Domain.Services.UnityLocator.Handlers;
using CallaBex.SII.Interfaces;

namespace CallaBex.SII.Domain.Services.UnityLocator.Interceptors
{
    public class TraceInterceptor : BaseInterceptor
    {
        private readonly ISiiConfig _configUnion;

        public TraceInterceptor(IUnityContainer container, Type[] typeRule, ISiiConfig configUnion)
            :base(container, typeof(TraceCallHandler), typeRule, new InjectionParameter(typeof(ISiiConfig), configUnion))
        {
            _configUnion = configUnion;
        }
    }
}
