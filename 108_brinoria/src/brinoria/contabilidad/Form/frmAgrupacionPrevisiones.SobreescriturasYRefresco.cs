/*
 * This part of the prevision-grouping form attaches and detaches grid and document events,
 * overrides the form's load, show and close steps, and holds helpers that fit grids, labels and
 * buttons to the grouping's currency and state. Loading makes the form transparent and creates a
 * disabled timer. Showing then either closes the form when `_lEmpresaNormal` is false, or starts
 * the timer and hands further work to its Tick handler. Closing runs the abandon checks and then
 * `Save`, and cancels the close if either fails. The currency helpers compare
 * `_oAgrupacion._Divisa` with `_cMonedaEmpresa`: a blank or company currency uses `_Importe`, and
 * any other currency uses `_ImporteDiv`.
 */
#region Usings

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.interficies;
using brinoria.images;
using brinoria.images.Properties;

#endregion

namespace brinoria.contabilidad.Form
{
    #region frmAgrupacionPrevisiones

    public partial class frmAgrupacionPrevisiones : FormBaseDocumento
    {
        #region Eventos

        #region OnEvent_Constructor
        /// <summary>
        /// Detaches the document's PropertyChanged handler and the timer's Tick handler, each
        /// behind a null check.
        /// </summary>
        protected override void _CancelarEventos_Constructor_Base()
        {
            base._CancelarEventos_Constructor_Base();

            if (_oDocumento != null)
            {
                _oDocumento.PropertyChanged -= new PropertyChangedEventHandler(_oAgrupacion_PropertyChanged);
            }

            // The timer exists only after `OnLoad` has run outside design mode, so it can still be
            // null here.
            if (this._oTimerCargaPantalla != null)
            {
                this._oTimerCargaPantalla.Tick -= this.timerCargaPantalla_Tick;
            }
        }
        #endregion

        #region Mantegrid
        #region Suscripcion
        /// <summary>
        /// These four subscriptions must match the four removals in
        /// `_CancelarSubscripcionEventosMantegrid`. A handler added here and not removed there
        /// stays attached, and adding it twice makes it run twice.
        /// </summary>
        protected override void _SubscripcionEventosMantegrid()
        {
            this.mantegridLinies._Row_Delete_Before += mantegridLinies__Row_Delete_Before;
            this.mantegridLinies._Row_Delete_After += mantegridLinies__Row_Delete_After;
            this.mantegridLinies._Grid.Enter += mantegridLinies_Grid_Enter;
            this.mantegridLinies._Grid.CellEnter += mantegridLinies_Grid_CellEnter;
        }
        #endregion

        #region Cancelar_Suscripcion
        protected override void _CancelarSubscripcionEventosMantegrid()
        {
            this.mantegridLinies._Row_Delete_Before -= mantegridLinies__Row_Delete_Before;
            this.mantegridLinies._Row_Delete_After -= mantegridLinies__Row_Delete_After;
            this.mantegridLinies._Grid.Enter -= mantegridLinies_Grid_Enter;
            this.mantegridLinies._Grid.CellEnter -= mantegridLinies_Grid_CellEnter;
        }
        #endregion
        #endregion
        #endregion

        #region Sobreescritura

        /// <summary>
        /// The order is abandon checks, then a form lock, then `Save`, then the base close, then
        /// the unlock. A failure in either check cancels the close and leaves the form open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {

            if (!comprobacionesAbandonarDocumento())
            {
                e.Cancel = true;
                return;
            }

            // Locks the form while saving so the user cannot act on it mid-save.
            FUNCTIONS._BloquearFormulario(this, true);

            if (!Save())
            {
                e.Cancel = true;
                // Unlocks before returning, because the form stays open after a failed save and
                // must be usable again.
                FUNCTIONS._BloquearFormulario(this, false);
                return;
            }
            
            // The base call is reached only after both checks pass, so FormClosing subscribers are
            // never raised for a cancelled close.
            base.OnFormClosing(e);

            FUNCTIONS._BloquearFormulario(this, false);
        }

        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            
            if (!this.DesignMode)
            {
                // Opacity 0 keeps the form transparent while its content is prepared.
                this.Opacity = 0;
                this._oTimerCargaPantalla = new Timer();
                // The timer stays disabled until `OnShown`, so no Tick can arrive before the form
                // is shown.
                this._oTimerCargaPantalla.Enabled = false;

                // Reads `_oAgrupacion` and its currencies, so the grouping must already be set
                // when the form loads.
                ajustesVisualesDivisa();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!this.DesignMode && EW_GLOBAL._EsEjecutable)
            {
                
                // A company that is not normal, which the message calls consolidated, cannot use
                // this form.
                if (!_lEmpresaNormal)
                {
                    FUNCTIONS._MessageBox("No se puede acceder al formulario de agrupación de previsiones en una empresa consolidada.", "Agrupación de previsiones",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        
                    // Sets the Cancel result before closing. The return skips the timer setup, so
                    // no Tick handler is ever attached.
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // Enabling before setting the interval and the handler is harmless, because no
                // Tick can be processed until this method returns to the message loop. With a 1 ms
                // interval, the Tick follows soon after the form is shown.
                this._oTimerCargaPantalla.Enabled = true;
                this._oTimerCargaPantalla.Interval = 1;
                this._oTimerCargaPantalla.Tick += new EventHandler(this.timerCargaPantalla_Tick);
            }

        }
        #endregion

        #region Metodos Auxiliares

        /// <summary>
        /// Returns true for a null, empty or blank number; otherwise the first non-blank character
        /// must be an uppercase "A". For example, " A12" trims to "A12" and is valid, while "a12"
        /// and "B3" are not. The blank check guarantees the trimmed string is non-empty, so
        /// `Substring(0,1)` cannot fail.
        /// </summary>
        protected bool numeroAgrupacionValido(string tcNumero)
        {
            return string.IsNullOrWhiteSpace(tcNumero) || (tcNumero.Trim().Substring(0,1) == "A");
        }

        /// <summary>
        /// Picks the browse button that matches the grouping type, clicks it in code, and reads the
        /// chosen `_Codigo` before the `using` disposes the button. Any other type returns an empty
        /// string.
        /// </summary>
        protected string seleccionarAgrupacion()
        {
            string lcRet = "";

            switch (_oAgrupacion._TipoAgrupacionPrevisiones)
            {
                case TipoAgrupacionPrevisiones.Cobro:
                    using (btBrowAgrupPrevCobro loBtnClick_BrowseAgrupPrevCobro = new btBrowAgrupPrevCobro())
                    {
                        loBtnClick_BrowseAgrupPrevCobro.PerformClick();
                        lcRet = loBtnClick_BrowseAgrupPrevCobro._Codigo;
                    }
                    break;

                case TipoAgrupacionPrevisiones.Pago:
                    using (btBrowAgrupPrevPago loBtnClick_BrowseAgrupPrevPago = new btBrowAgrupPrevPago())
                    {
                        loBtnClick_BrowseAgrupPrevPago.PerformClick();
                        lcRet = loBtnClick_BrowseAgrupPrevPago._Codigo;
                    }
                    break;
            }

            return lcRet;
        }

        protected void ajustarGridPrevGen()
        {

            // The due date is editable and the order column is fixed.
            mtgPrevisionesGenerar._Grid.Columns["_Fecha_Vencim"].ReadOnly = false;
            mtgPrevisionesGenerar._Grid.Columns["_Orden"].ReadOnly = true;
            // For a currency that is set and differs from the company currency, only the currency
            // amount is editable; otherwise only the company amount is. `ajustesVisualesDivisa`
            // also sets these two ReadOnly flags, so the last call decides.
            if (!string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) && (_oAgrupacion._Divisa != _cMonedaEmpresa))
            {
                mtgPrevisionesGenerar._Grid.Columns["_Importe"].ReadOnly = true;
                mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"].ReadOnly = false;

            }
            else
            { 
                mtgPrevisionesGenerar._Grid.Columns["_Importe"].ReadOnly = false;
                mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"].ReadOnly = true;
            }

        }

        protected void setLabelImporte()
        {
            // Skips the refresh when the grouping has no code and its state is not the enum's zero
            // value.
            if (string.IsNullOrWhiteSpace(_oAgrupacion._Codigo) && (_oAgrupacion._EstadoAgrupacion != 0))
            {
                return;
            }

            string lcSimbolo = "";
            ewMascara loMascara = null;

            // The symbol falls back to the abbreviation when it is blank. The mask comes from the
            // grouping's own currency when one is set, and from the company currency otherwise.
            if (!string.IsNullOrWhiteSpace(_oAgrupacion._Divisa))
            {
                lcSimbolo = (!string.IsNullOrWhiteSpace(_oAgrupacion._oDivisa._Simbolo)) ?
                                                      _oAgrupacion._oDivisa._Simbolo : _oAgrupacion._oDivisa._Abrev;
                loMascara = _oAgrupacion._oDivisa._MascaraImporte;
            }
            else
            {
                lcSimbolo = (!string.IsNullOrWhiteSpace(_oAgrupacion._oDivisaEmpresa._Simbolo)) ?
                                                     _oAgrupacion._oDivisaEmpresa._Simbolo : _oAgrupacion._oDivisaEmpresa._Abrev;
                loMascara = _oAgrupacion._oDivisaEmpresa._MascaraImporte;
            }

            // Both exchange-rate labels show only for a foreign currency.
            ewlblCambio.Visible = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) && (_oAgrupacion._Divisa != _cMonedaEmpresa);
            ewlblCambio2.Visible = !string.IsNullOrWhiteSpace(_oAgrupacion._Divisa) && (_oAgrupacion._Divisa != _cMonedaEmpresa);
            // The rate is always formatted with the fixed mask "99999.999999", whatever the
            // currency.
            ewlblCambio2.Text = string.Format("{0}", _oAgrupacion._Cambio.ToString(new ewMascara("99999.999999")._Mascara_Net).Trim());
            // With a blank currency, or one equal to `_cMonedaEmpresa`, the label shows
            // `_TotalImporte`; any other currency shows `_TotalImporteDiv`. The text takes the
            // form "amount (symbol)".
            decimal ldcMonto = ((string.IsNullOrWhiteSpace(_oAgrupacion._Divisa)) || (_oAgrupacion._Divisa == _cMonedaEmpresa)) ? _oAgrupacion._TotalImporte : _oAgrupacion._TotalImporteDiv;
            ewLblImporteTotalAgrup.Text = string.Format("{0} ({1})", ldcMonto.ToString(loMascara._Mascara_Net).Trim(), lcSimbolo.Trim());

        }

        protected void ajustesVisualesDivisa()
        {

            // Uses the grouping's currency when set, otherwise the company currency, as the source
            // of mask, decimals, range and symbol.
            Divisa loDivisa;
            if (!string.IsNullOrWhiteSpace(_oAgrupacion._Divisa))
            {
                loDivisa = _oAgrupacion._oDivisa;
            }
            else
            {
                loDivisa = _oAgrupacion._oDivisaEmpresa;
            }

            string lcMascara = loDivisa._MascaraImporte._Mascara_Net;
            int lnDecimales = loDivisa._Decimales;
            decimal lnMaximo = loDivisa._MascaraImporte._Rango_Max;
            decimal lnMinimo = loDivisa._MascaraImporte._Rango_Min;
            string lcDenominacion = (!string.IsNullOrWhiteSpace(loDivisa._Simbolo)) ? loDivisa._Simbolo : loDivisa._Abrev;
            lcDenominacion = lcDenominacion.Trim();
          
            // For the company currency, the currency, rate and currency-amount columns are hidden,
            // and the company amount stays editable unless the grid itself is read-only.
            if (loDivisa._Codigo == _cMonedaEmpresa)
            {
                mantegridLinies._Grid.Columns["_Divisa"].Visible = false;
                mantegridLinies._Grid.Columns["_Cambio"].Visible = false;
                mantegridLinies._Grid.Columns["_ImporteDiv"].Visible = false;

                ewlblCambio.Visible = false;
                ewlblCambio2.Visible = false;

                mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"].Visible = false;
                mtgPrevisionesGenerar._Grid.Columns["_Importe"].ReadOnly = mtgPrevisionesGenerar._ReadOnly;
            }
            else
            {
                mantegridLinies._Grid.Columns["_Divisa"].Visible = true;
                mantegridLinies._Grid.Columns["_Cambio"].Visible = true;
                mantegridLinies._Grid.Columns["_ImporteDiv"].Visible = true;

                ewlblCambio.Visible = true;
                ewlblCambio2.Visible = true;

                // Both grids' `_ImporteDiv` columns take the currency's display format, decimal
                // places, min/max range and symbol header, so entered amounts follow that
                // currency.
                mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"].Visible = true;
                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_ImporteDiv"]).DefaultCellStyle.Format = lcMascara;
                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_ImporteDiv"]).DecimalPlaces = lnDecimales;
                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_ImporteDiv"]).Maximum = lnMaximo;
                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mantegridLinies._Grid.Columns["_ImporteDiv"]).Minimum = lnMinimo;
                mantegridLinies._Grid.Columns["_ImporteDiv"].HeaderText = "Importe (" + lcDenominacion + ")";


                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"]).DefaultCellStyle.Format = lcMascara;
                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"]).DecimalPlaces = lnDecimales;
                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"]).Maximum = lnMaximo;
                ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn)mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"]).Minimum = lnMinimo;
                mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"].HeaderText = "Importe (" + lcDenominacion + ")";

                // Swaps editing to the currency amount. It stays editable only when the grid is
                // not read-only.
                mtgPrevisionesGenerar._Grid.Columns["_Importe"].ReadOnly = true;
                mtgPrevisionesGenerar._Grid.Columns["_ImporteDiv"].ReadOnly = mtgPrevisionesGenerar._ReadOnly;
            }

            
        }

        /// <summary>
        /// The same button closes a new or edited grouping and reopens a shown one for editing;
        /// both keep Ctrl+C. Any other state leaves the button as it was.
        /// </summary>
        protected void refrescarTextoBotones()
        {
            if ((_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo) ||
                (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro))
            {
                btCerrarEditar.Text = "Cerrar";
                btCerrarEditar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_C;
                btCerrarEditar._Tooltip = "Cerrar agrupación (Ctrl+C)";
                btCerrarEditar.Image = Resources._24_blocked;
            }
            else if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.MostrandoRegistro)
            {
                btCerrarEditar.Text = "Editar";
                btCerrarEditar._Tooltip = "Editar agrupación (Ctrl+C)";
                btCerrarEditar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_C;
                btCerrarEditar.Image = Resources._24_unblocked;
            }
        }

        protected void refrescarSellos()
        {
            ewSelloCerrada.Enabled = true;
            // The closed seal shows only for a displayed grouping that has at least one line. It
            // is brought to the front so other controls do not cover it.
            ewSelloCerrada.Visible = ((_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.MostrandoRegistro)
                                      && (_oAgrupacion._NumeroLinias > 0));
            if (ewSelloCerrada.Visible)
            {
                ewSelloCerrada.BringToFront();
            }
        }

        protected void refrescarTotales()
        {

            // Skips the refresh while navigating over a grouping with no code.
            if ((string.IsNullOrWhiteSpace(_oAgrupacion._Codigo)) && (this._lNavegando == true))
            {
                return;
            }

            // Brings the title labels to the front before refreshing the total and prevision-count
            // labels.
            ewlblTitPrevisiones.BringToFront();
            ewlblTitDatosBancariosVencim.BringToFront();

            setLabelImporte();
            setLabelNumeroPrev();
        }

       /// <summary>
       /// Returns true when there is no document or the document is empty, so the close goes ahead
       /// without saving. Otherwise the result of `_Save` decides.
       /// </summary>
       protected bool Save()
        {
            bool lRet = true;

            if (Documento != null)
            {
                if (!Documento._Documento_Vacio())
                {
                    lRet = Documento._Save();
                }
            }

            return lRet;
        }

        #endregion
    }
    #endregion
}
