/*
 * Loads a saved cash count (ArqueoTpv) into the form and sizes the amount boxes from the company
 * currency's mask. _loadArqueo keeps the record in _Arqueo and branches on _Listados: otherwise it
 * fixes the till and date and locks the type combo; in listings mode it collapses the filter row
 * and disables or hides the count, calculate and notes buttons. In both cases it copies the three
 * amounts as read-only, hides the grid behind the animated image and starts backgroundWorker.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;

using brinoria.txtbox.UserControls;

namespace brinoria.tpv.Forms
{
    public partial class frmArqueo : brinoria.formul.Forms.FormSalir
    {

        private void _loadArqueo(ArqueoTpv arqueo)
        {
            _Arqueo = arqueo;
            if (!_Listados)
            {
                this.txtCaja._Codigo = _Arqueo._Caja;
                this.txtCaja._ReadOnly = true;
                this.txtFecha.Value = _Arqueo._Fecha;

                this.txtFecha.Enabled = false;
                this.ewCmbTipoArqueo.Enabled = false;
            }
            else
            {
                ewtblPrincipal.SuspendLayout();
                // Row 0 holds ewPanelContainer, the filter panel, so a zero height hides it.
                ewtblPrincipal.RowStyles[0].Height = 0;
                ewtblPrincipal.ResumeLayout(false);


                this.btArqueoCaja.Enabled = false;
                this.btCalcular.Visible = false;
                this.btObservaciones.Visible = false;
            }

            this.txtImporteReposicion.Value = _Arqueo._ImporteRepEnCaja;
            this.txtImporteRetirado.Value = _Arqueo._ImporteRetirado;
            this.txtImporteTecleado.Value = _Arqueo._ImporteTecleado;

            this.txtImporteReposicion.ReadOnly = true;
            this.txtImporteRetirado.ReadOnly = true;
            this.txtImporteTecleado.ReadOnly = true;

            // The image covers the grid while the worker runs.
            this.gridCierreCaja.Visible = false;
            this.ewImagen.Visible = true;
            this.backgroundWorker.RunWorkerAsync();
        }

        private void _EstableceMascaras()
        {
            ewMascara mascara = new Divisa(EW_GLOBAL._Empresa._Moneda)._MascaraImporte;
            
            // Overrides the designer's fixed two decimals and range.
            this.txtImporteReposicion.DecimalPlaces = mascara._Num_Decimales;
            this.txtImporteReposicion.Maximum = mascara._Rango_Max;
            this.txtImporteReposicion.Minimum = mascara._Rango_Min;

            this.txtImporteRetirado.DecimalPlaces = mascara._Num_Decimales;
            this.txtImporteRetirado.Maximum = mascara._Rango_Max;
            this.txtImporteRetirado.Minimum = mascara._Rango_Min;

            // The keyed amount's mask is the currency mask prefixed with "9".
            ewMascara mtecleado = new ewMascara(String.Format("9{0}", mascara._Mascara_VFP));
            this.txtImporteTecleado.DecimalPlaces = mtecleado._Num_Decimales;
            this.txtImporteTecleado.Maximum = mtecleado._Rango_Max;
            this.txtImporteTecleado.Minimum = mtecleado._Rango_Min;
        }
    }
}
