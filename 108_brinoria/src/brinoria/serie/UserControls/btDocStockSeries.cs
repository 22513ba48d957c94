/*
 * A btMante button that handles series for the current row of a Mantegrid on a FormDocumentStock.
 * A click through the base extended hook adopts the sending grid if none is set, raises the
 * cancellable _Click_Before and then runs Operaciones_Click. _DoClick runs Operaciones_Click
 * directly, without events. Operaciones_Click reads the row's bound line and checks that it uses
 * series and has units. On a read-only form it opens a LinVenDet<LinVenDetSeries> view of the
 * line. Otherwise it lets the line manage its units and saves the line when they changed.
 * Visibility follows the wl_series global variable or profile editing, as in btDocCompraSeries.
 */
using brinoria.botones;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.serie.Forms;
using velnetor;
using velnetor.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.serie.UserControls
{
    public class btDocStockSeries : btMante
    {
        public delegate void _Click_Before_Handler(ref bool tlOk);

        public delegate void _Click_After_Handler();

        private IDocumentoLineaExtensiones _oDocLinea;

        private Mantegrid _oMantegrid;

        public IDocumentoLineaExtensiones _DocLinea { get => _oDocLinea; set => _oDocLinea = value; }

        /// <summary>
        /// Assigning a grid sets Visible to true, so when that changes the value OnVisibleChanged
        /// reapplies the wl_series rule.
        /// </summary>
        public Mantegrid _Mantegrid { get => _oMantegrid; set { _oMantegrid = value; ValidarVisibilidad(); } }
        

        private void ValidarVisibilidad()
        {
            this.Visible = true;
        }

        /// <summary>
        /// Eventos
        /// </summary>
        public event _Click_Before_Handler _Click_Before;

        public event _Click_After_Handler _Click_After;

        public btDocStockSeries()
        {
            Image = brinoria.images.Properties.Resources.Series_32x32;
            _PropiedadesDeEstilos._AplicarEstilos = true;//Estilos EWeb cuando se aplican
            this._Click_BeforeExtended += new btMante._Click_BeforeExtended_Handler(this.btDocStockSeries__Click_BeforeExtended);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_series")) || global.EW_GLOBAL._EdicionPerfiles)
                {
                    _Tooltip = "Captura de series";

                    // The direct cast requires the containing form to be a FormDocumentStock; when
                    // the button has no form yet, loForm is null and the tooltip is skipped.
                    FormDocumentStock loForm = (FormDocumentStock)this.FindForm();
                    if (!string.IsNullOrWhiteSpace(_Tooltip) && loForm != null)
                    {
                        loForm.toolTipDoc.SetToolTip(this, _Tooltip);
                    }
                }
                else
                {
                    this.Visible = this.DesignMode;
                }

            }
        }

        void btDocStockSeries__Click_BeforeExtended(object sender, EventArgs e, ref bool tlOk)
        {
            // Adopts the sending grid only when none was assigned, because Operaciones_Click reads
            // _oMantegrid without a null check.
            if (this._Mantegrid == null && sender is Mantegrid)
            {
                this._Mantegrid = (Mantegrid)sender;
            }

            bool llOk = true;
            LanzarEventoClickBefore(ref llOk);

            if (llOk)
            {
                // Operaciones Click normales ( mirar método Operaciones_Click() )
                Operaciones_Click();
            }
            // Set to false on every path, whatever the handlers decided.
            tlOk = false;
        }


        private void LanzarEventoClickBefore(ref bool tlOk)
        {
            (_Click_Before)?.Invoke(ref tlOk);
        }

        private void LanzarEventoClickAfter()
        {
            (_Click_After)?.Invoke();
        }

        /// <summary>
        /// Raises no events and adopts no grid, so _Mantegrid must already be set.
        /// </summary>
        public void _DoClick()
        {
            Operaciones_Click();
        }

        private void Operaciones_Click()
        {
            // Nothing happens when the grid has no current row.
            if (_oMantegrid._Grid.CurrentRow != null)
            {
                // The row's bound object must implement IDocumentoLineaExtensiones; it replaces
                // any earlier _DocLinea.
                _DocLinea = (IDocumentoLineaExtensiones)_oMantegrid._Grid.CurrentRow.DataBoundItem;

                if (_DocLinea._UsaSeries)
                {

                    // Zero units are rejected except on inventory and initial-stock forms. Because
                    // of != true, an unknown form (null) also rejects zero; e.g. 0 units on
                    // frmStockIni passes, while 0 units with no form found shows the error.
                    if (this._DocLinea._Unidades == 0 && this.EsFormularioDeInventario() != true && this.EsFormularioDeStockInicial() != true)
                    {
                        ShowErrorMessage("Debes especificar las unidades.");
                    }
                    else
                    {
                        bool lbWlSolamenteSerie = false;
                        // Direct cast: the grid's form must be a FormDocumentStock or null, and
                        // null keeps the editable path.
                        FormDocumentStock form = (FormDocumentStock) _oMantegrid.FindForm();

                        if (form != null)
                        {
                            lbWlSolamenteSerie = form._ReadOnly;
                        }

                        // On a read-only form the line is only shown in a
                        // LinVenDet<LinVenDetSeries> window, and units are not managed or saved.
                        if (lbWlSolamenteSerie)
                        {
                            var loFormulario = new docventatpv.LinVenDet<LinVenDetSeries>() { _Lineas = _DocLinea };
                            
                            loFormulario._Load();
                            loFormulario._Show(true);
                        }
                        else
                        {
                            // Units are captured before the delegated management so that a save
                            // happens only when they changed; e.g. 3 before and 5 after saves,
                            // while 3 and 3 does not.
                            decimal lnUnidadesAntes = _DocLinea._Unidades;
                            string lcErrorTemp = string.Empty;
                            ((IDocStockLinea)_DocLinea).__Gestion_Delegada_Ext_Unidades(false, ref lcErrorTemp);

                            if (lnUnidadesAntes != _DocLinea._Unidades)
                            {
                                ((IDocStockLinea)_DocLinea)._Save();
                            }
                            // Invalidate(true) repaints the grid and its child controls so the row
                            // shows the current units.
                            _oMantegrid.Invalidate(true);
                        }
                    }

                }
                else
                {
                    ShowErrorMessage("Este artículo no trabaja con series.");
                }
            }
        }

        /// <summary>
        /// Checks the button's own form first and falls back to the grid's form; returns null when
        /// neither has a form.
        /// </summary>
        private bool? EsFormularioDeInventario()
        {
            if (this.FindForm() != null)
            {
                return this.FindForm() is frmStockInventario;
            }
            else if (this._oMantegrid != null && this._oMantegrid.FindForm() != null)
            {
                return this._oMantegrid.FindForm() is frmStockInventario;
            }
            return null;
        }

        /// <summary>
        /// Same lookup as EsFormularioDeInventario, tested against frmStockIni.
        /// </summary>
        private bool? EsFormularioDeStockInicial()
        {
            if (this.FindForm() != null)
            {
                return this.FindForm() is frmStockIni;
            }
            else if (this._oMantegrid != null && this._oMantegrid.FindForm() != null)
            {
                return this._oMantegrid.FindForm() is frmStockIni;
            }
            return null;
        }

        private void ShowErrorMessage(string tcMensajeError)
        {
            // Shows an OK-only message box with the hand icon.
            FUNCTIONS._MessageBox(tcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
        }
    }
}
