using System.Net.Security;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace CallaBex.FaceB2B
{
    /// <summary>
    /// Comportamiento del canal de Services: el servicio recibe los mensajes firmados con el
    /// certificado del usuario, no cifrados, así que el contrato se protege sólo con firma.
    /// </summary>
    public class FaceB2BCustomEndpointBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
            endpoint.Contract.ProtectionLevel = ProtectionLevel.Sign;
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }
}
