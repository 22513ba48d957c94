/*
 * Dialog that shows an account's code and name read-only and lets the user enter a CIF and name
 * pair for the invoice. The caller sets the four public properties before the form is shown.
 * OnShown then copies them into the text boxes and picks the panel titles from the code's first
 * three characters. On accept, the typed pair is written back to _CifVarios and _NombreVarios only
 * when both fields are filled or both are blank.
 */
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.Form
{
    public partial class frmCifNombre : brinoria.formul.Forms.FormDialog
    {
        [DefaultValue("")]
        public string _CodActual { get; set; }
        [DefaultValue("")]
        public string _NomActual { get; set; }
        [DefaultValue("")]
        public string _CifVarios { get; set; }
        [DefaultValue("")]
        public string _NombreVarios { get; set; }

        public frmCifNombre()
        {
            InitializeComponent();

            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this._MostrarGestionAccesos = false;
            if (!this.DesignMode)
            {
                // Applied only at run time. The CIF length comes from the global field-length
                // dictionary, while the name is fixed at 120 characters.
                ewtxtCifVarios.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_cif));
                ewtxtNomVarios.MaxLength = 120;
            }
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            var cifVarios = ewtxtCifVarios.Text;
            var nombreVarios = ewtxtNomVarios.Text;
            // Since && binds tighter than ||, this rejects exactly one blank field. For example,
            // CIF "B1" with a blank name is rejected, while two blank fields pass and store empty
            // strings.
            if (!String.IsNullOrWhiteSpace(cifVarios) && String.IsNullOrWhiteSpace(nombreVarios)
                || (String.IsNullOrWhiteSpace(cifVarios) && !String.IsNullOrWhiteSpace(nombreVarios)))
            {
                _MessageBox("Es necesario rellenar los dos campos CIF y Nombre o ninguno de ellos.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Resetting to None keeps the dialog open so the user can correct the fields.
                this.DialogResult = DialogResult.None;
                return;
            }

            this._CifVarios = cifVarios;
            this._NombreVarios = nombreVarios;
            this.DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {            
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            bool esCli = false;
            // _CodActual must be non-null and at least three characters long after trimming, or
            // Substring throws. A prefix found in _PrefijosClientes sets esPro and gives the
            // client titles.
            bool esPro = CONTABILIDAD._PrefijosClientes().AsEnumerable().Where(x => Convert.ToString(x["codigo"]) == _CodActual.Trim().Substring(0, 3)).Count() > 0;
            if (!esPro)
                esCli = CONTABILIDAD._PrefijosProveedores().AsEnumerable().Where(x => Convert.ToString(x["codigo"]) == _CodActual.Trim().Substring(0, 3)).Count() > 0;

            // If neither prefix list matches, the designer's supplier titles stay.
            if (esPro)
            {
                ewPanelTituloCliProActual._Titulo = "Datos cliente actual";
                ewPanelTituloDatosCliProVarios._Titulo = "Datos del cliente varios";
            }
            else if (esCli)
            {
                ewPanelTituloCliProActual._Titulo = "Datos proveedor actual";
                ewPanelTituloDatosCliProVarios._Titulo = "Datos del proveedor varios";
            }

            // The boxes are filled here rather than in the constructor, so values set on the
            // properties after construction still appear.
            this.ewtxtCodActual.Text = _CodActual;
            this.ewtxtNomActual.Text = _NomActual;
            this.ewtxtCifVarios.Text = _CifVarios;
            this.ewtxtNomVarios.Text = _NombreVarios;
        }
    }
}
