using log4net;
using Microsoft.VisualBasic.PowerPacks;
using Newtonsoft.Json;
using CallaBex.ERP.SEPA;
using CallaBex.S50.WebView;
using brinoria.docsven.Clases;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.@global;
using brinoria.objetos;
using CallaBex.ERP.SignXAdES;
using CallaBex.FaceB2B;
using CallaBex.S50.CloudId;
using CallaBex.SII;
using Sage.O365Management;
using Sage.Zip;
using System;
using System.Data;
using System.Windows.Forms;
using Unity;

namespace brinoria.docsven
{
    public partial class frmImpAlb: brinoria.formul.Forms.FormPrintDialog
    {

        #region VARIABLES

        #region CONTROLES
        private bool _VistaPrevia { get;  set; }
        private bool _RecargarDoc { get;  set; }
        #endregion
        #endregion

        #region METODOS AUXILIARES

        /// <summary>
        /// Print type 2 sorts by the invoice print fields; every other value uses the document's
        /// own print fields.
        /// </summary>
        private void _CargarOrdenTipoImpresion(int tnTipoImpresion)
        {
            cmbOrdenar.DisplayMember = "_Nombre";
            // Cleared so the combo returns whole items rather than a member value.
            cmbOrdenar.ValueMember = null;

            switch (tnTipoImpresion)
            {
                case 2:
                    cmbOrdenar.DataSource = this._oDocPrintFra._CamposOrdenacion;
                    break;
                default:
                    cmbOrdenar.DataSource = this._Documento._DocPrint._CamposOrdenacion;
                    break;
            }
        }
        /// <summary>
        /// Fills every option from the stored defaults; posting, e-invoice and follow-up action
        /// depend on document type and how the dialog was opened.
        /// </summary>
        private void _Opciones_Defecto()
        {
            this.chValorado.Checked = this._lValorarAlbaran;
            this.chDesglosarIva.Checked = this._lValorarAlbaran;

            if (this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                // Only a dialog opened for posting turns posting on and off printing; any other
                // entry point prints and leaves posting, collections and forecasts off.
                if ((this._Documento._DocPrint as DocPrintVentaFRA)._OpenFrom == DocPrintVentaFRA.OpenFrom.Contabilizar)
                {
                    this.chContabilizarFactura.Checked = true;
                    chFacturaElectronicaDoc._Activado = (EW_GLOBAL._Empresa._EFactura ? this._Documento._Cabecera._oCliente._ImprimirFacturaElectronica : false);
                    this.chImprimirFactura.Checked = false;
                    this.chContabilizarCobro.Checked = this._lContabilizarCobro;
                    this.chPresentaPrevis.Checked = this._lPresentarPrevisiones;
                }
                else
                {
                    this.chContabilizarFactura.Checked = false;
                    chFacturaElectronicaDoc._Activado=false;
                    this.ewComboActionAfter.SelectedValue = TipoAccion.Imprimir;
                    //este checkbox siempre es valido hasta contabilizar por lotes. Si se contabiliza albaranes por Series o seleccionados si
                    //lo miraremos
                    this.chContabilizarCobro.Checked = false;
                    this.chPresentaPrevis.Checked = false;
                    this.chImprimirFactura.Checked = true;
                }
            }
            else
            {
                // The first commit's line (ImprimirYCobrar when invoices are printed, else Imprimir)
                // comes from a version with a print-and-collect action; in this one printing is
                // Imprimir either way, and collecting is the chContabilizarCobro box below.
                this.ewComboActionAfter.SelectedValue = TipoAccion.Imprimir;
                this.chContabilizarFactura.Checked = this._llContabilizarFactura;
                // Outside invoices, e-invoice is offered only when the company uses it, the
                // customer prints e-invoices and invoices are being posted; all three must hold.
                chFacturaElectronicaDoc._Activado = EW_GLOBAL._Empresa._EFactura && this._Documento._Cabecera._oCliente._ImprimirFacturaElectronica && this._llContabilizarFactura;
                this.chContabilizarCobro.Checked = this._lContabilizarCobro;
                // Payment forecasts stay off unless invoice posting is checked, so batch runs that
                // skip posting never present them.
                this.chPresentaPrevis.Checked = this._lPresentarPrevisiones && this.chContabilizarFactura.Checked==true;//Al contabilizar por lotes, si no quieren que contabilice las facturas, estra opcion no tiene que verse activa
                this.chImprimirFactura.Checked = this._lImprimirFactura;
            }
            // A corrective invoice is recognised only by its number starting with "R" after
            // trimming; an empty or blank number leaves the flag off.
            this.chRectificativa.Checked =( !string.IsNullOrWhiteSpace(_cFactura)) && this._cFactura.Trim().StartsWith("R"); //La factura siempre empieza por R. Este número de registro siempre lo guarda en la tabla de documentos, por lo que no hace falta recuperar el tipo de factura de la factura totalmente contabilizada
            this.chImprimirCabecera.Checked = this._lImprimirCabecera;
            this.chImprimirAgrupado.Checked = this._lFacturacionAgrupada || this._lFacturacionAgrupadaFamilia;
            this.chVencimPorOperacion.Checked = this._lVencimFechaOper;
            // Family grouping picks row 1 unless _lTorbetro is set; otherwise _lTorbetro selects row 1 and
            // the rest default to row 2.
            if (this._lFacturacionAgrupadaFamilia && !this._lTorbetro)
            {
                this.cmbImprimirAgrupado.SelectedIndex = 1;
            }
            else
                this.cmbImprimirAgrupado.SelectedIndex = this._lTorbetro ? 1 : 2;
            this.cmbImprimirAgrupado.Enabled = this.chImprimirAgrupado.Checked;

            // Reads the first column of the selected grouping row; SelectedIndex must be set
            // first, or the cast and indexing fail.
            int _iAgrupacion = System.Convert.ToInt32(((DataRowView)this.cmbImprimirAgrupado.Items[this.cmbImprimirAgrupado.SelectedIndex])[0]);

            // Series and lot printing are enabled unless grouped printing uses grouping 2; nothing
            // here disables them otherwise.
            if (!this.chImprimirAgrupado.Checked || _iAgrupacion != 2)
            {
                this.chImprimirSeriesFac.Enabled = true;
                this.chImprimirLotesFac.Enabled = true;
            }

            // An invoice that already exists and is posted cannot have its collection posted again
            // from this dialog.
            if (!string.IsNullOrWhiteSpace(_cFactura) && this._bContabilizada)
            {
                this.chContabilizarCobro.Enabled = false;
            }

            //Opciones iniciales
            this.chImprimirFactura_CheckedChanged(this, new EventArgs());
        }

        #endregion METODOS AUXILIARES



    }
}
