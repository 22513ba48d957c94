/*
 * Plain payload holders, each built from the object that raised a page change or action plus the
 * data describing it. Five of them pair a kind string (_TipoCambio or _TipoAccion) with an untyped
 * _Valores object, while CambioTipoEmpresa carries only a company-type string. Constructors copy
 * their arguments into public settable properties without checks, so null or empty values pass
 * through as given, and receivers cast _Sender and _Valores themselves.
 */
namespace brinoria.empresa.Forms
{
    #region Pagina web Opciones Nuevas
    public class CambiosPgOpciones
    {
        #region PROPIEDADES
        public object _Sender { get; set; }
        public string _TipoCambio { get; set; }
        /// <summary>
        /// Typed object: nothing here records or checks the runtime type, so a receiver must cast
        /// it to whatever the sender stored.
        /// </summary>
        public object _Valores { get; set; }
        #endregion
        public CambiosPgOpciones(object sender, string tcTipoCambio, object toValores)
        {
            _Sender = sender;
            _TipoCambio = tcTipoCambio;
            _Valores = toValores;
        }

    }
    #endregion
    #region PAGINA WEB CAMBIO DE TIPO DE EMPRESA
    /// <summary>
    /// Has no _Valores: only the sender and the company-type string travel with this notice.
    /// </summary>
    public class CambioTipoEmpresa
    {
        #region PROPIEDADES
        public object _Sender { get; set; }
        public string _TipoEmpresa { get; set; }

        #endregion
        public CambioTipoEmpresa(object sender, string tcTipoEmpresa)
        {
            _Sender = sender;
            _TipoEmpresa = tcTipoEmpresa;

        }

    }
    #endregion
    #region Pagina web Documentos Generales
    public class CambiosPgDocumentosGeneral
    {
        #region PROPIEDADES
        public object _Sender { get; set; }
        public string _TipoCambio { get; set; }
        public object _Valores { get; set; }
        #endregion
        public CambiosPgDocumentosGeneral(object sender, string tcTipoCambio, object toValores)
        {
            _Sender = sender;
            _TipoCambio = tcTipoCambio;
            _Valores = toValores;
        }

    }
    #endregion
    #region Pagina web Documentos de Compras
    public class CambiosPgDocumentosCompras
    {
        #region PROPIEDADES
        public object _Sender { get; set; }
        public string _TipoCambio { get; set; }
        public object _Valores { get; set; }
        #endregion
        public CambiosPgDocumentosCompras(object sender, string tcTipoCambio, object toValores)
        {
            _Sender = sender;
            _TipoCambio = tcTipoCambio;
            _Valores = toValores;
        }

    }
    #endregion
    #region Pagina web Addon TPV
    public class CambiosPgAddonTpv
    {
        #region PROPIEDADES
        public object _Sender { get; set; }
        public string _TipoCambio { get; set; }
        public object _Valores { get; set; }
        #endregion
        public CambiosPgAddonTpv(object sender, string tcTipoCambio, object toValores)
        {
            _Sender = sender;
            _TipoCambio = tcTipoCambio;
            _Valores = toValores;
        }

    }
    #endregion
    #region Pagina web Realizar Accion En Pagina
    /// <summary>
    /// Same shape as the Cambios holders, but the string is exposed as an action kind through
    /// _TipoAccion instead of a change kind.
    /// </summary>
    public class RealizarAccionEnPagina
    {
        #region PROPIEDADES
        public object _Sender { get; set; }
        public string _TipoAccion { get; set; }
        public object _Valores { get; set; }
        #endregion
        public RealizarAccionEnPagina(object sender, string tcTipoAccion, object toValores)
        {
            _Sender = sender;
            _TipoAccion = tcTipoAccion;
            _Valores = toValores;
        }

    }
    #endregion

}
