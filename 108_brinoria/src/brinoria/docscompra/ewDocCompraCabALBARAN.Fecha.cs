/*
 * Sets the purchase delivery note's date, keeping only its day, and when the day changes or no
 * prior value exists it may move the date out of a month flagged by _Control_Mes_Cerrado, saves
 * the header, and re-saves every line. For each line it updates the supplier reference and may
 * refresh the article's last purchase date. Afterwards, a change of year against the earlier
 * stored value triggers a cross-year check on the document.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;

using Microsoft.VisualBasic;

namespace brinoria.docscompra
{
    /// <summary>
    /// Representa los datos de un albarán de compra.
    /// Hereda todas las propiedades y atributos de un documento de compra.
    /// </summary>
    /// <remarks>La siguiente clase implementa la interface IMarcaFacturable</remarks>
    public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, IMarcaFacturable
    {
        #region Propiedades

        public override DateTime _Fecha
        {
            get { return base._Fecha; }
            set
            {
                // Captured before any assignment so the year comparison at the end sees the prior
                // value.
                object oFecha = _ewCampoFecha._OldVal;
                // The time part is dropped, e.g. 15/03/2024 14:30 becomes 15/03/2024 00:00.
                DateTime newVal = new DateTime(value.Year, value.Month, value.Day);
                if (Convert.ToDateTime(_ewCampoFecha._NewVal) != newVal || _ewCampoFecha._OldVal == null)
                {
                    // Previous date, kept to tell whether the article's last purchase date came
                    // from this document.
                    DateTime dtmDocFecha = Convert.ToDateTime(_ewCampoFecha._NewVal);
                    if (!_Control_Mes_Cerrado(newVal, true))
                    {
                        base._Fecha = newVal;
                    }
                    else
                    {
                        DateTime dtm = newVal;
                        // When the month check returns true, the date is adjusted by reference,
                        // using the old value or null.
                        this.Asignar_Mes_No_Cerrado(ref dtm,this._ewCampoFecha._OldVal == null ? null : Convert.ToDateTime(this._ewCampoFecha._OldVal));
                        base._Fecha = dtm;
                        _oDocumentoRef._Refrescar_Form();
                    }
                    _oDocumentoRef._Save_Capsalera(true);

                    if (_oDocumentoRef._Lineas.Count > 0)
                    {
                        foreach (ewDocCompraLinALBARAN oLinia in _oDocumentoRef._Lineas)
                        {
                            oLinia._Referpro_Documento_Update(_oProveedor, "", false, eBorrarDocumento.Nada, "", "");

                            // Refreshes only for articles with a code and either no last purchase
                            // date, a last date equal to the previous document date now moved
                            // earlier, or a header date later than it.
                            if (!string.IsNullOrWhiteSpace(oLinia._oArticulo._Codigo) && (oLinia._oArticulo._FechaUltimaCompra == null || (dtmDocFecha == oLinia._oArticulo._FechaUltimaCompra && _oDocumentoRef._Cabecera._Fecha < oLinia._oArticulo._FechaUltimaCompra) || _oDocumentoRef._Cabecera._Fecha > oLinia._oArticulo._FechaUltimaCompra))
                            {
                                oLinia._oArticulo._ActualizarUltimaFechaCompra();
                            }

                            oLinia._SaveLineas(false);
                        }

                        // Cleared once after all lines are processed.
                        _oDocumentoRef._eActRefProv = eReferenciaProveedor.Nada;
                    }
                }

                if (oFecha != null)
                {
                    // Runs only when the year itself differs, not merely the day.
                    if (Convert.ToDateTime(newVal) != Convert.ToDateTime(oFecha) && newVal.Year != Convert.ToDateTime(oFecha).Year) 
                    {                        
                        if (!(this is ewDocCompraCabFACTURA))
                            brinoria.functions.FUNCTIONS._ControlModiFechaDocTraspEjerAnter(this._oDocumentoRef, Convert.ToDateTime(oFecha), newVal);
                    }
                }

            }
        }

        #endregion
    }
}
