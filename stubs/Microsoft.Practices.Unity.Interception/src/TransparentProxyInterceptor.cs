// Stand-in for Unity's interception extension: the transparent-proxy interceptor, built on the
// framework's RealProxy (see Interception.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    /// <summary>
    /// Wraps an object of an interface (or MarshalByRefObject) type in a transparent proxy; each
    /// call runs through the handlers of the policies that match the method, in Order, and ends in
    /// the target.
    /// </summary>
    public class TransparentProxyInterceptor : IInstanceInterceptor
    {
        public object CreateProxy(Type type, object target, IEnumerable<InjectionPolicy> policies)
        {
            if (!type.IsInterface && !typeof(MarshalByRefObject).IsAssignableFrom(type))
                throw new ArgumentException(string.Format("Type '{0}' cannot be intercepted by a transparent proxy.", type.Name));

            return new InterceptingRealProxy(type, target, policies.ToArray()).GetTransparentProxy();
        }

        private sealed class InterceptingRealProxy : RealProxy
        {
            private readonly InjectionPolicy[] _policies;
            private readonly object _target;

            public InterceptingRealProxy(Type type, object target, InjectionPolicy[] policies)
                : base(type)
            {
                _target = target;
                _policies = policies;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage) msg;
                var method = call.MethodBase;
                object[] args = call.Args;

                List<ICallHandler> handlers = _policies.SelectMany(p => p.GetHandlersFor(method))
                                                       .OrderBy(h => h.Order).ToList();

                InvokeHandlerDelegate target = (input, next) =>
                    {
                        try
                        {
                            object value = method.Invoke(_target, args);
                            return new MethodReturn(method, args, value, null);
                        }
                        catch (TargetInvocationException ex)
                        {
                            return new MethodReturn(method, args, null, ex.InnerException);
                        }
                    };

                int index = 0;
                GetNextHandlerDelegate getNext = null;
                getNext = () =>
                    {
                        ++index;
                        return index < handlers.Count ? handlers[index].Invoke : target;
                    };

                var invocation = new MethodInvocation(method, _target, args);
                IMethodReturn result = handlers.Count > 0
                                           ? handlers[0].Invoke(invocation, getNext)
                                           : target(invocation, getNext);

                if (result.Exception != null)
                    return new ReturnMessage(result.Exception, call);

                return new ReturnMessage(result.ReturnValue, args, args.Length, call.LogicalCallContext, call);
            }
        }

        private sealed class ParameterCollection : IParameterCollection
        {
            private readonly object[] _values;
            private readonly ParameterInfo[] _parameters;

            public ParameterCollection(ParameterInfo[] parameters, object[] values)
            {
                _parameters = parameters;
                _values = values;
            }

            public int Count
            {
                get { return _parameters.Length; }
            }

            public object this[int index]
            {
                get { return _values[index]; }
            }

            public object this[string parameterName]
            {
                get { return _values[IndexOf(parameterName)]; }
            }

            public string ParameterName(int index)
            {
                return _parameters[index].Name;
            }

            public ParameterInfo GetParameterInfo(string parameterName)
            {
                return _parameters[IndexOf(parameterName)];
            }

            private int IndexOf(string parameterName)
            {
                int index = Array.FindIndex(_parameters, p => p.Name == parameterName);
                if (index < 0)
                    throw new ArgumentException(string.Format("No parameter '{0}'.", parameterName));
                return index;
            }
        }

        private sealed class MethodInvocation : IMethodInvocation
        {
            public MethodInvocation(MethodBase method, object target, object[] args)
            {
                MethodBase = method;
                Target = target;
                Arguments = new ParameterCollection(method.GetParameters(), args);
            }

            public MethodBase MethodBase { get; private set; }
            public object Target { get; private set; }
            public IParameterCollection Arguments { get; private set; }
        }

        private sealed class MethodReturn : IMethodReturn
        {
            public MethodReturn(MethodBase method, object[] args, object returnValue, Exception exception)
            {
                ParameterInfo[] outputs = method.GetParameters().Where(p => p.ParameterType.IsByRef).ToArray();
                Outputs = new ParameterCollection(outputs, outputs.Select(p => args[p.Position]).ToArray());
                ReturnValue = returnValue;
                Exception = exception;
            }

            public object ReturnValue { get; private set; }
            public Exception Exception { get; private set; }
            public IParameterCollection Outputs { get; private set; }
        }
    }
}
