/*
 * Two plain carriers that bundle a sender object with a new send type, or with a template name,
 * recipient group and flag. Each constructor fills every property from its arguments, and the
 * public setters let values be replaced later.
 */
using CallaBex.S50.Comunicados.Negocio.Clases;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    #region //-- CLASE CAMBIO TIPO ENVIO - NOTIFICADOR
    public class CambioTipoEnvio
    {
        public object _Sender { get; set; }
        public TipoEnvioComunicados _TipoEnvio { get; set; }

        /// <summary>
        /// No checks are made, so a null sender is stored as given.
        /// </summary>
        public CambioTipoEnvio(object sender, TipoEnvioComunicados teTipoEnvio)
        {
            _Sender = sender;
            _TipoEnvio = teTipoEnvio;
        }
    }
    #endregion

    #region //-- CLASE CAMBIO PLANTILLA - NOTIFICADOR
    public class CambioPlantilla
    {
        public object _Sender { get; set; }
        public string _Plantilla { get; set; }
        public string _GrupoDest { get; set; }
        public bool _CambioTipoDestinatarios { get; set; }

        /// <summary>
        /// Strings and the flag are stored unchecked. Null or empty template and group values pass
        /// through, and nothing ties the flag to them.
        /// </summary>
        public CambioPlantilla(object sender, string tcPlantilla, string tcGrupoDest, bool tlCambioTipoDestinatarios)
        {
            _Sender = sender;
            _Plantilla = tcPlantilla;
            _GrupoDest = tcGrupoDest;
            _CambioTipoDestinatarios = tlCambioTipoDestinatarios;
        }
    }
    #endregion
}
