/*
 * Adds AddInterceptor to Unity containers: it activates the interceptor's policy only when the
 * interceptor was built for this same container instance, and throws a plain Exception otherwise.
 */
using System;
using Unity;
using CallaBex.SII.Domain.Services.UnityLocator.Interceptors;

namespace CallaBex.SII.Domain.Services.UnityLocator.Extensions
{
    public static class UnityLocatorExtensions
    {
       public static void AddInterceptor(this IUnityContainer container, BaseInterceptor interceptor)
        {
            if (container == interceptor.Container)
            {
                interceptor.AddPolicy();
            }
            else
            {
                
                throw new Exception("Inteceptor not belong container");
            }
        }
        
    }
}
