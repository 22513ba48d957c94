/*
 * Defines plain payload classes, each pairing the object that raised a change with the supplier
 * data involved, such as bank details, addresses, contacts, a social-media field or a generic page
 * action. Every constructor only copies its arguments into public settable properties, with no
 * validation. Null values pass through unchanged, and any holder of an instance can later
 * overwrite a property.
 */
using System;

namespace brinoria.docscompra.Forms
{
    public class CambioDatosBancoPredetProveedor
    {
        public object _Sender { get; set; }
        public Proveedor.DatosBancarios.DatoBancario _BancodPredet { get; set; }

        public CambioDatosBancoPredetProveedor(object sender, Proveedor.DatosBancarios.DatoBancario tcBancoPredet)
        {
            _Sender = sender;
            _BancodPredet = tcBancoPredet;
        }
    }

    public class CambioDatosBancosProveedor
    {
        public object _Sender { get; set; }
        /// <summary>
        /// Holds the whole bank-details collection, unlike the class above, which carries a single
        /// default entry.
        /// </summary>
        public Proveedor.DatosBancarios _Bancos { get; set; }

        public CambioDatosBancosProveedor(object sender, Proveedor.DatosBancarios tcBancos)
        {
            _Sender = sender;
            _Bancos = tcBancos;
        }
    }

    public class CambioDatosDireccionesProveedor
    {
        public object _Sender { get; set; }
        public Proveedor.Direcciones _Direcciones { get; set; }

        public CambioDatosDireccionesProveedor(object sender, Proveedor.Direcciones toDirecciones)
        {
            _Sender = sender;
            _Direcciones = toDirecciones;
        }
    }

    public class CambioDatosContactosProveedor
    {
        public object _Sender { get; set; }
        public Proveedor.ContacTelefs _ContacTelefs { get; set; }

        public CambioDatosContactosProveedor(object sender, Proveedor.ContacTelefs toContacTelefs)
        {
            _Sender = sender;
            _ContacTelefs = toContacTelefs;
        }
    }

    public class CambioDatosSocialMediaProveedor
    {
        public object _Sender { get; set; }
        public CampoActualizar _CampoActualizar { get; set; }
        public string _ValorCampo { get; set; }
        public string _ValorCampo2 { get; set; }

        /// <summary>
        /// tcValorCampo2 defaults to an empty string, so a caller passing one value leaves
        /// _ValorCampo2 empty rather than null.
        /// </summary>
        public CambioDatosSocialMediaProveedor(object sender, CampoActualizar teCampoActualizar, string tcValorCampo, string tcValorCampo2 = "")
        {
            _Sender = sender;
            _CampoActualizar = teCampoActualizar;
            _ValorCampo = tcValorCampo;
            _ValorCampo2 = tcValorCampo2;
        }

        /// <summary>
        /// Tells the receiver which field _ValorCampo and _ValorCampo2 apply to.
        /// </summary>
        public enum CampoActualizar
        {
            FaceBook, Twitter
        }
    }

    public class CambioModoBusquedaProveedor
    {
        public object _Sender { get; set; }

        /// <summary>
        /// Only the sender is carried, so the message itself is the whole signal.
        /// </summary>
        public CambioModoBusquedaProveedor(object sender)
        {
            _Sender = sender;
        }
    }

    public class RealizarAccionEnPagina
    {
        public object _Sender { get; set; }
        public string _TipoAccion { get; set; }
        /// <summary>
        /// _Valores is typed as object, so a receiver must cast it to the type that matches
        /// _TipoAccion, which is an unchecked free-form string.
        /// </summary>
        public object _Valores { get; set; }
        public RealizarAccionEnPagina(object sender, string tcTipoAccion, Object toValores)
        {
            _Sender = sender;
            _TipoAccion = tcTipoAccion;
            _Valores = toValores;
        }
    }
}
