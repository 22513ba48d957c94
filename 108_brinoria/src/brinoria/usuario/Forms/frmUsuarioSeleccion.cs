/*
 * Dialog for picking one user from a combo. Accept stores the trimmed code in _Usuario and Cancel
 * resets it to empty.
 */
using System;
using System.Windows.Forms;

namespace brinoria.usuario.Forms
{
    public partial class frmUsuarioSeleccion : brinoria.formul.Forms.FormDialog
    {
        public string _Usuario = "";
        /// <summary>
        /// Setting a non-blank description writes it to the box and shows the box. Setting a blank
        /// value later does not hide it again.
        /// </summary>
        public string _Descripcion { get { return _cDescripcion; } set { _cDescripcion = value; ewtextboxDescrip.Text = _cDescripcion; if (!string.IsNullOrWhiteSpace(_cDescripcion)) ewtextboxDescrip.Visible = true; } }
        private string _cDescripcion = "";

        public frmUsuarioSeleccion()
        {
            InitializeComponent();
            this.txtUsuarioSel._Valor_Vacio = true;
            this.txtUsuarioSel._PrimeraVez = true;
            this.txtUsuarioSel.LiteralValorVacio = "";
            // The browser lists only visible users with a non-empty name. SQLTrue supplies the
            // database's true literal.
            this.txtUsuarioSel._Browser_Condicion = "visible   = " + brinoria.db.DB.SQLTrue() + " and nombre <> ''";
            this.txtUsuarioSel._Refresh();
            this.txtUsuarioSel._Codigo = "";
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Usuario = this.txtUsuarioSel._Codigo.Trim();

        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            _Usuario = "";
        }
    }
}
