/*
 * Dialog for a label format's printer settings, used either to name a new format or to show an
 * existing one's name. On Shown it picks the mode by whether the label's name is blank, fills the
 * printer list from the installed printers, and loads the stored printer and two yes/no flags.
 * Accept checks the name of a new label, copies the choices back into the label and saves it
 * through the manager. Modify runs accept first and then opens the design step. _Etiqueta and
 * _LabelsManager are used without null checks, so both must be set before the form is shown or
 * clicked.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.formul.Forms
{
    public partial class frmEtiquetasPropiedadesBase : FormDialog
    {
        public ILabel _Etiqueta
        {
            get { return _oEtiqueta; }
            set { _oEtiqueta = value; }
        }

        public ILabelsManager _LabelsManager
        {
            get { return _oLabelsManager; }
            set { _oLabelsManager = value; }
        }

        public frmEtiquetasPropiedadesBase()
        {
            InitializeComponent();
            this._Pantalla = "PROP_FOR";
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            btnDisenyEtiqueta.Image = brinoria.images.Properties.Resources.envio_etiquetas.ToBitmap();
        }

        private void frmEtiquetasPropiedades_Shown(object sender, EventArgs e)
        {
            // The name is trimmed, so a name made only of spaces is treated as a new label; a null
            // name throws here.
            if (string.IsNullOrEmpty(_Etiqueta._Nombre.Trim()))
            {
                etiquetaNueva();
            }
            else
            {
                etiquetaExistente();
            }

            foreach (string impresora in PrinterSettings.InstalledPrinters)
            {
                cbImpresoras.Items.Add(impresora);
            }
            // If the stored printer is not among the installed ones, the list keeps no selection,
            // and accepting then saves an empty printer name.
            cbImpresoras.SelectedItem = _Etiqueta._Impresora;

            rbImpEtiquetasSi.Checked = _Etiqueta._ImpresoraEtiqueta;
            rbImpEtiquetasNo.Checked = !_Etiqueta._ImpresoraEtiqueta;

            rbPredetSi.Checked = _Etiqueta._Predeterminada;
            rbPredetNo.Checked = !_Etiqueta._Predeterminada;
        }

        private void etiquetaExistente()
        {
            lblFormato.Visible = true;
            txtEtiqueta.Visible = false;
            btnDisenyEtiqueta.Visible = true;

            lblFormato.Text = _Etiqueta._Nombre;
        }

        private void etiquetaNueva()
        {
            lblFormato.Visible = false;
            txtEtiqueta.Visible = true;
            btnDisenyEtiqueta.Visible = false;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (txtEtiqueta.Visible)
            {
                if (string.IsNullOrWhiteSpace(txtEtiqueta.Text))
                {
                    _MessageBox("Debe especificar un nombre para la etiqueta", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    // Resetting DialogResult to None keeps the modal dialog from closing, so the
                    // user can correct the name.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // The name is stored on the label before the duplicate check, so a rejected name
                // stays on the label object.
                this._Etiqueta._Nombre = txtEtiqueta.Text;
                if (_LabelsManager.ExistsLabel(txtEtiqueta.Text))
                {
                    _MessageBox("Ya existe una etiqueta con el mismo nombre", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            _Etiqueta._Impresora = cbImpresoras.SelectedItem != null ? cbImpresoras.SelectedItem.ToString() : "";
            _Etiqueta._ImpresoraEtiqueta = rbImpEtiquetasSi.Checked;
            _Etiqueta._Predeterminada = rbPredetSi.Checked;

            _LabelsManager._Save(_Etiqueta);
        }

        private void btnDisenyEtiqueta_Click(object sender, EventArgs e)
        {
            // Accept runs first so the label is saved before it is designed. Design is then
            // skipped when there is neither a typed name nor a shown name.
            btDocAceptar1.PerformClick();

            if (!string.IsNullOrWhiteSpace(txtEtiqueta.Text) || !string.IsNullOrWhiteSpace(lblFormato.Text))
            {
                _LabelsManager._Design(_Etiqueta);
            }
        }
    }
}
