using System;
using System.Linq;
using System.Data;
using brinoria.db;

/// <summary>
/// Espacio de nombre ew.serie
/// </summary>
namespace brinoria.serie
{
    /// <summary>
    /// Clase de la lógica de negocio de las series.
    /// </summary>
    public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {        
		#region Métodos
		#region Métodos Públicos

        /// <summary>
        /// Comprueba si la serie ya está registrada para el cliente de la línea del documento.
        /// </summary>
        /// <param name="toLinea">Línea del documento</param>
        /// <param name="tcSerie">Serie a comprobar</param>
        /// <returns>Boolean</returns>
        internal bool _TieneIgualCliente(brinoria.docsven.Docsven.IDocVentaLin toLinea, string tcSerie)
        {
            DataTable loDt = new DataTable();
            // The count query runs against the COMPRAS table of the COMUNES database; if SQLExec
            // fails the empty branch falls through and the method returns false, so a query
            // failure reads as "not registered".
            if (!DB.SQLExec("SELECT COUNT(EMPRESA) AS TOTAL from  " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE SERIE = " + DB.SQLString(tcSerie) + " AND CLIENTE = " + DB.SQLString(toLinea._Cliente), ref loDt)) { }

            else if (Convert.ToInt32(loDt.Rows[0]["TOTAL"]) > 0) { return true; }

            // Reached when the query fails or the count is zero.
            return false;
        }

        #endregion

        //********************************************************************************************************************

        #region Métodos Privados

        /// <summary>
        /// Devuelve la fecha de la línea del documento preparada para una consulta SQL.
        /// </summary>
        /// <returns>String</returns>
        private string FechaDocumento()
		{
			// "d" is the short date pattern of the current culture, so the text sent to SQL
			// depends on the machine's regional settings.
			return DB.SQLString(_oDocLin._Fecha.ToString("d"));
		}

        /// <summary>
        /// Decodificación del QR
        /// </summary>        
        /// <param name="tcSerie"></param>
        private void Obtener_Serie_QR(ref string tcSerie)
        {
            // Comprobación si contiene Codigo QR
            if (string.IsNullOrWhiteSpace(tcSerie)) { return; }

            ewbase.Clases.ArticuloJson loArticuloQR = new ewbase.Clases.ArticuloJson();
            // Si el QR no contiene la cadena Json correcta se sale
            if (!ewbase.Clases.QR._DeserializarJson(tcSerie, ref loArticuloQR)) { return; }

            // A QR whose Json has a blank serie leaves tcSerie unchanged, keeping the raw scanned
            // text.
            if (!string.IsNullOrEmpty(loArticuloQR.Serie.Trim()))
            {
                tcSerie = loArticuloQR.Serie.Trim();
                // Keeps the object's serie in step with the decoded value returned through the ref
                // parameter.
                _Serie = tcSerie;
            }
        }

        /// <summary>
        /// Comprueba si el artículo de la línea del documento es un montaje.
        /// </summary>
        /// <returns>Boolean</returns>
        private bool _LaLineaEsUnMontaje()
        {
            bool lbEsMontaje = false;

            // Short-circuit order matters: the line and its article are checked for null before
            // reading _EsMontaje.
            if (_oDocLin != null && _oDocLin._oArticulo != null && _oDocLin._oArticulo._EsMontaje)
            {
                lbEsMontaje = true;
            }

            return lbEsMontaje;
        }

        #endregion

        #endregion

        //********************************************************************************************************************

    }
}
