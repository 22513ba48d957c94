using brinoria.db;
using brinoria.serie;
using System;
using static gardenix.services.Negocio.Documentos.Services;

namespace gardenix.services.Negocio.Clases
{
    /// <summary>
    /// Clase de herencia de SERIES en Sage 200C.
    /// </summary>
    public partial class SerieServices : Serie
    {
        #region Métodos públicos

        /// <summary>
        /// Traspasa los números de serie registrados para una línea de materiales de servicio
        /// a la línea del albarán de venta.
        /// </summary>
        /// <param name="fromLinea">Línea de materiales de origen.</param>
        /// <param name="toLinea">Línea del albarán de destino.</param>
        public bool _Traspasar_Serie_AAlbarán(ServiceMateriales.Linia fromLinea, obveVanLinTPV_Services toLinea = null)
        {
            // The purchase update, serial-history update and VENSER insert are concatenated into
            // one SQL batch and run by a single DB.SQLExec call, so the result reflects the whole
            // batch.
            string sSQL = string.Empty;

            // With no destination line given, the line already held in _oDocLin is used as the
            // target.
            if (toLinea != null) {
                _oDocLin = toLinea;
            }

            sSQL += ObtenerQueryCompras(eOperacionesCompras.SERVICE_Traspaso_ToAlbaran);
            sSQL += ObtenerQueryHisserie(eOperacionesHisserie.SERVICE_Traspaso_ToAlbaran);
            sSQL += "INSERT INTO " + DB.SQLDatabase("GESTION", "VENSER") + "  (EMPRESA, ALBARAN,ARTICULO,LINEA,SERIE,VISTA,NUMERO,MODELO,LETRA,UBICA,LOTE,FECHALOG) Select EMPRESA,";

            // The delivery-note number is trimmed and left-padded to ten characters, so 123 is
            // stored as seven spaces followed by 123.
            sSQL += DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", ";
            sSQL += "ARTICULO,";

            sSQL += DB.SQLString(_oDocLin._Linea) + ", ";
            sSQL += "SERIE,VISTA,NUMERO,MODELO,";

            sSQL += DB.SQLString(_oDocLin._Letra.ToString().Trim()) + ", ";
            sSQL += "UBICA,LOTE,FECHALOG ";
            sSQL += " FROM ";
            sSQL += DB.SQLDatabase("SERVICES", "SERSER") + " SER ";
            sSQL += "WHERE ";
            // Only rows for the current serial number on the source line's number and letter are
            // copied.
            sSQL += " SER.SERIE = " + DB.SQLString(_Serie, 0, ' ', false) + " AND ";
            sSQL += " SER.ALBARAN = " + DB.SQLString(fromLinea._Numero) + " AND ";
            sSQL += " SER.LETRA = " + DB.SQLString(fromLinea._Letra);

            return DB.SQLExec(sSQL);
        }

        #endregion Métodos Públicos
    }
}
