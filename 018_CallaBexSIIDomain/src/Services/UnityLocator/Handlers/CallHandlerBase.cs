/*
 * Abstract base for interception call handlers that keeps a settable Order value and leaves Invoke
 * to each subclass.
 */
using Microsoft.Practices.Unity.InterceptionExtension;

namespace CallaBex.SII.Domain.Services.UnityLocator.Handlers
{
    public abstract class CallHandlerBase : ICallHandler
    {
        #region ICallHandler Members

        public int Order { get; set; }

        public abstract IMethodReturn Invoke(IMethodInvocation input, GetNextHandlerDelegate getNext);

        #endregion
    }
}
