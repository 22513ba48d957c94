// Stand-in for Unity's interception extension: the contracts of the interception pipeline (see
// Interception.cs).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Practices.Unity.InterceptionExtension
{
    public interface IMatchingRule
    {
        bool Matches(MethodBase member);
    }

    public delegate IMethodReturn InvokeHandlerDelegate(IMethodInvocation input, GetNextHandlerDelegate getNext);

    public delegate InvokeHandlerDelegate GetNextHandlerDelegate();

    public interface ICallHandler
    {
        IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        int Order { get; set; }
    }

    public interface IParameterCollection
    {
        int Count { get; }
        object this[int index] { get; }
        object this[string parameterName] { get; }
        string ParameterName(int index);
        ParameterInfo GetParameterInfo(string parameterName);
    }

    public interface IMethodInvocation
    {
        MethodBase MethodBase { get; }
        object Target { get; }
        IParameterCollection Arguments { get; }
    }

    public interface IMethodReturn
    {
        object ReturnValue { get; }
        Exception Exception { get; }
        IParameterCollection Outputs { get; }
    }

    public interface IInstanceInterceptor
    {
        object CreateProxy(Type type, object target, IEnumerable<InjectionPolicy> policies);
    }
}
