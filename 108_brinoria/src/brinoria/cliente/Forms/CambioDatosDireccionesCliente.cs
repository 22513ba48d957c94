/*
 * Holds a sender object and a Cliente.Direcciones value, assigned by the constructor without
 * validation and still writable through public setters.
 */
namespace brinoria.cliente.Forms
{
    public class CambioDatosDireccionesCliente
    {
        public object _Sender { get; set; }
        public Cliente.Direcciones _Direcciones { get; set; }
        public CambioDatosDireccionesCliente(object sender, Cliente.Direcciones toDirecciones)
        {
            _Sender = sender;
            _Direcciones = toDirecciones;
        }
    }
}
