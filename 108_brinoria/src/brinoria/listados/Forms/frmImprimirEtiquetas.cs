/*
 * A dialog that hosts the ImpresionEtiquetas control to set label-printing options. The caller
 * assigns _ImprimirEtiquetas, which resets the print flags and hands the object to the control.
 * That assignment must come before the form is shown or accepted, because ConfigureOptions and the
 * Imprimir click both dereference it. On Shown the control loads. A valid Imprimir click copies
 * the chosen flags back into the object and sets OK, and the control's format-selection event also
 * sets OK.
 */
using System;
using System.Windows.Forms;

using brinoria.formul.Forms;
using brinoria.listados.Listados;

namespace brinoria.listados.Forms
{
    public partial class frmImprimirEtiquetas : FormDialog
    {
        private ImprimirEtiquetas _oImprimirEtiquetas;

        public frmImprimirEtiquetas():
            base()
        {
            this.InitializeComponent();

            if (!this.DesignMode)
            {
                _MostrarGestionAccesos = false;
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
                this.UserImpresionEtiquetas._SeleccionFormato_Refresh += new objetos.UserControls.ImpresionEtiquetas._SeleccionFormato_Handler(this.ImpresionEtiquetas__SeleccionFormato_Refresh);
            }
        }

        public ImprimirEtiquetas _ImprimirEtiquetas
        {
            get
            {
                return _oImprimirEtiquetas;
            }
            set
            {
                _oImprimirEtiquetas = value;
                // The defaults are applied before the object reaches the control, so the control
                // starts from them: amounts and barcodes on, VAT-included prices and stock off.
                this.ConfigureOptions();
                this.UserImpresionEtiquetas._ImprimirEtiquetas = value;
            }
        }

        private void ConfigureOptions()
        {
            this._oImprimirEtiquetas.ImprimirImportes = true;
            this._oImprimirEtiquetas.ImprimirBarras = true;
            this._oImprimirEtiquetas.ImprimirIVAIncluido = false;
            this._oImprimirEtiquetas.ImprimirStock = false;
        }

        private void frmReetiquetadoArticulos_Shown(object sender, EventArgs e)
        {
            this.UserImpresionEtiquetas._Load();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Resetting to None keeps the dialog open when _Valid fails, so only a valid form
            // closes with OK.
            this.DialogResult = DialogResult.None;
            if (this.UserImpresionEtiquetas._Valid())
            {
                this.DialogResult = DialogResult.OK;

                if (this._oImprimirEtiquetas.PresentarAsignacionSeleccionFormato)
                {
                    this._oImprimirEtiquetas.etiquetaSeleccionada = string.Empty;
                }

                // These four flags replace the defaults set in ConfigureOptions with what the user
                // chose in the control.
                this._oImprimirEtiquetas.ImprimirImportes = this.UserImpresionEtiquetas._ImprimirImportes;
                this._oImprimirEtiquetas.ImprimirBarras = this.UserImpresionEtiquetas._ImprimirBarras;
                this._oImprimirEtiquetas.ImprimirIVAIncluido = this.UserImpresionEtiquetas._ImprimirIVAIncluido;
                this._oImprimirEtiquetas.ImprimirStock = this.UserImpresionEtiquetas._ImprimirStock;
            }
        }

        private void ImpresionEtiquetas__SeleccionFormato_Refresh()
        {
            // Sets OK straight away, with no _Valid check and without copying the print flags
            // back.
            this.DialogResult = DialogResult.OK;
        }
    }
}
