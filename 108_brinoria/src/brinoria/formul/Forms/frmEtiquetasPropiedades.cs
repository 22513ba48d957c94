/*
 * A dialog that edits one label format held in an IEtiquetasPropiedades object, which the caller
 * assigns to _Etiqueta before showing the form. When shown, a blank name selects new-format mode
 * (editable name box, design button hidden); otherwise the name is shown read-only. It then loads
 * the printer and the two yes/no choices. Accept writes these back and calls _Save; the design
 * button runs accept and then _Design.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmEtiquetasPropiedades : FormDialog
    {
        public IEtiquetasPropiedades _Etiqueta
        {
            get { return _oEtiqueta; }
            set { _oEtiqueta = value; }
        }

        private IEtiquetasPropiedades _oEtiqueta = null;

        public frmEtiquetasPropiedades()
        {
            this.InitializeComponent();

            this._Pantalla = "PROP_FOR";
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.btnDisenyEtiqueta.Image = brinoria.images.Properties.Resources.envio_etiquetas.ToBitmap();
        }

        private void frmEtiquetasPropiedades_Shown(object sender, EventArgs e)
        {
            // _Etiqueta and its _Nombre must be non-null here; because of Trim, a whitespace-only
            // name also counts as a new format.
            if (string.IsNullOrEmpty(_Etiqueta._Nombre.Trim()))
                etiquetaNueva();
            else
                etiquetaExistente();

            this.cbImpresoras.Printer = _Etiqueta._Impresora;
            this.rbImpEtiquetasSi.Checked = _Etiqueta._ImpresoraEtiqueta;
            this.rbImpEtiquetasNo.Checked = !_Etiqueta._ImpresoraEtiqueta;
            this.rbPredetSi.Checked = _Etiqueta._Predeterminada;
            this.rbPredetNo.Checked = !_Etiqueta._Predeterminada;
        }

        private void etiquetaExistente()
        {
            this.lblFormato.Visible = true;
            this.txtEtiqueta.Visible = false;
            this.btnDisenyEtiqueta.Visible = true;
            this.lblFormato.Text = _Etiqueta._Nombre;
        }

        private void etiquetaNueva()
        {
            this.lblFormato.Visible = false;
            this.txtEtiqueta.Visible = true;
            this.btnDisenyEtiqueta.Visible = false;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // txtEtiqueta is visible only in new-format mode, so only new formats get a name from
            // this dialog.
            if (txtEtiqueta.Visible)
            {
                if (string.IsNullOrWhiteSpace(txtEtiqueta.Text))
                {
                    this._MessageBox("Debe especificar un nombre para la etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Resetting DialogResult to None keeps the dialog open so the user can correct
                    // the name.
                    DialogResult = DialogResult.None;
                    return;
                }

                // The name is assigned before _Comprobar so that the check sees the name just
                // typed.
                _Etiqueta._Nombre = txtEtiqueta.Text;

                if (!this._Etiqueta._Comprobar())
                {
                    this._MessageBox("Ya existe una etiqueta con el mismo nombre", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            this._Etiqueta._Impresora = this.cbImpresoras.Printer;
            this._Etiqueta._ImpresoraEtiqueta = this.rbImpEtiquetasSi.Checked;
            this._Etiqueta._Predeterminada = this.rbPredetSi.Checked;
            this._Etiqueta._Save();
        }

        /// <summary>
        /// This button is visible only for existing formats, where lblFormato holds the name, so
        /// the text check normally passes.
        /// </summary>
        private void btnDisenyEtiqueta_Click(object sender, EventArgs e)
        {
            // Accept runs first so the printer settings are saved before the designer opens.
            btDocAceptar1.PerformClick();

            if (!string.IsNullOrWhiteSpace(txtEtiqueta.Text) || !string.IsNullOrWhiteSpace(lblFormato.Text))
            {
                _Etiqueta._Design();
            }
        }
    }
}
