/*
 * Part of the serial-number entry dialog. It decides whether the entry is read-only from the
 * line's date against the current fiscal period and from whether a purchase line counts as carried
 * over. It also hides the check-digit options, limits the label range boxes to the number of
 * codes, and stops the user from closing while the entered serials do not match the wanted units.
 * These methods share _LinVenDetSeries, _ReadOnly and lblFueraEjercicio.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.docventatpv;
using brinoria.interficies;

namespace brinoria.serie.Forms
{
    public partial class frmGesSerie : FormDialog
    {
        /// <summary>
        /// Returns false for a null document. Otherwise the check is handed to DocsCompraUtils.
        /// </summary>
        private bool EsFacturaCompraAutoFactura(dynamic documento)
        {
            if (documento == null)
                return false;
            brinoria.docscompra.DocsCompraUtils oDocsCompraUtils = new brinoria.docscompra.DocsCompraUtils();
            return oDocsCompraUtils.EsFacturaCompraAutoFactura((dynamic)documento);
        }

        private bool EvaluarReadOnly()
        {
            bool lFueraEjercicio = false;
            bool lFueraInventarioUnico = false;
            if ((_LinVenDetSeries != null) && (_LinVenDetSeries._Lineas != null))
            {
                //Determinar si la fecha de la línea está fuera del ejercicio actual
                dynamic fFecha = _LinVenDetSeries._Lineas._Fecha;
                // The period bounds are unboxed from global variables, so those variables must
                // hold DateTime values or the cast throws.
                DateTime FechaIni = (DateTime)brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini");
                DateTime fechaFin = (DateTime)brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin");
                // The comparison is dynamic and strict, so a date exactly on either bound counts
                // as inside the period.
                if ((fFecha < FechaIni) || (fFecha > fechaFin))
                {
                    lFueraEjercicio = true;
                }

                //Para validar si la linea de documento del detalle es de compra, consultar si ha sido traspasado al ejercicio siguiente
                if (_oLinVenDetSeries._Lineas is brinoria.interficies.IDocCompraLin)
                {                    
                    //Siempre que sea compra revisar si ha sido traspasado al ejercicio siguiente.
                    lFueraInventarioUnico = (bool)_LinVenDetSeries._Lineas.DocCompra._Cabecera._TraspasadoEjercicio;

                    // An order purchase line counts as out of the single inventory even when its
                    // document has not been carried over.
                    if ((!(lFueraInventarioUnico))&&(_oLinVenDetSeries._Lineas is brinoria.docscompra.ewDocCompraLinPEDIDO)) lFueraInventarioUnico = true;
                }
            }
            // A read-only dialog stays read-only, except for a carried-over purchase line with at
            // least one blank code, which becomes editable so the missing codes can be entered.
            if (_ReadOnly)
            {
                this.lblFueraEjercicio.Visible = false;
                if (lFueraInventarioUnico)
                {
                    if (_LinVenDetSeries._lisCodigos.Any(s => string.IsNullOrWhiteSpace(s._Codigo)))
                    {
                        this.lblFueraEjercicio.Visible = false;
                        return false;
                    }
                }
                return _ReadOnly;
            }
            else
            {
                if (lFueraInventarioUnico)
                {
                    this.lblFueraEjercicio.Visible = false;
                }
                else
                {
                    this.lblFueraEjercicio.Visible = lFueraEjercicio;
                }
                // For example, a sale line dated before the period start gives true and shows the
                // label. For a carried-over purchase line, the date is ignored and only _ReadOnly
                // decides.
                return _ReadOnly || (lFueraEjercicio && !lFueraInventarioUnico);
            }
        }
        
        private void Determinar_Opciones_Disponibles()
        {
            // Both containers shrink by the hidden panel's height so no empty gap is left where it
            // was.
            if (_lNoCalculaDigitoControl)
            {
                _oPanelCalcularCheck.Visible = !_lNoCalculaDigitoControl;
                ewPanelTituloOpciones.Height -= _oPanelCalcularCheck.Height;
                _oPanelOpciones.Height -= _oPanelCalcularCheck.Height;
            }
        }

        /// <summary>
        /// Sets both numeric boxes to whole numbers from 1 to the label count and preselects the
        /// full range. With 5 labels the range is 1 to 5. With no labels both boxes are limited
        /// to 0.
        /// </summary>
        private void Preparar_Rango_Etiquetas()
        {
            int nEtiquetas = _LinVenDetSeries._lisCodigos.Count();
            _oewnudInicial.DecimalPlaces = _oewnudFinal.DecimalPlaces = 0;
            // Math.Min gives 0 when there are no codes, which keeps Minimum from exceeding
            // Maximum.
            _oewnudInicial.Minimum = _oewnudFinal.Minimum = Math.Min(decimal.One, nEtiquetas);
            _oewnudInicial.Maximum = _oewnudFinal.Maximum = nEtiquetas;

            // The values are set after the limits because a NumericUpDown rejects a Value outside
            // Minimum and Maximum.
            _oewnudInicial.Value = _oewnudInicial.Minimum;
            _oewnudFinal.Value = nEtiquetas;
        }

        private void Evento_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user are checked. Closes started by code pass through
            // unchecked.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (_ReadOnly) return;
                string sError = "";
                // The || stops early, so the surplus check runs only when no shortage is found.
                // The message is then rebuilt whatever those checks wrote.
                if (Comprobar_FaltanSeries(ref sError) || Comprobar_TengoDemasiadasSeries(ref sError))
                {
                    // Cancelling keeps the dialog open so the user can correct the serials.
                    e.Cancel = true;
                    // Only codes that are not empty count as entered serials.
                    int nEtiquetasReales = _LinVenDetSeries._lisCodigos.Count(ele => !string.IsNullOrEmpty(ele._Codigo));
                    sError = "No se puede cerrar el formulario de entrada de series porqué las unidades del articulo son diferentes a las series entradas. " + System.Environment.NewLine + System.Environment.NewLine +
                                 "Series del artículo: " + nEtiquetasReales.ToString() + System.Environment.NewLine +
                                 "Unidades artículo: " + _nUnidadesDeseadas.ToString();
                    _MessageBox(sError, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }
    }
}
