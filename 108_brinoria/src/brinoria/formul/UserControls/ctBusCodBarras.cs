namespace brinoria.formul.UserControls
{
    using System;
    using System.Windows.Forms;
    using brinoria.interficies;
    using brinoria.objetos;

    /// <summary>
    /// Written from its callers (FormBase.OpcionesUsuarioYAccesos.cs, the profile editor frmGestionPerfil and its
    /// EWPropiedades_Perfil_ctBusCodBarras, frmDocVentaTpv): the barcode entry of the touch till.
    /// A code box and a units box (placed by _PosicionUnidades); Enter adds a line to the document
    /// with that code (the line looks the code up as article or barcode) and those units. The
    /// profile's shortcut key calls _Focus().
    /// </summary>
    public class ctBusCodBarras : UserControl, IObjetoDocumento
    {
        private readonly ewtextbox txtCodBarras;
        private readonly txtUnidades txtUnidadesCodBarras;
        private Ubicacion _oPosicionUnidades = Ubicacion.Abajo;
        private dynamic _oDocumento;

        /// <summary>Set by the profile editor on touch profiles.</summary>
        public bool _Tactil = false;

        public ctBusCodBarras()
        {
            this.Name = "ctBusCodBarras";
            this.txtCodBarras = new ewtextbox { Name = "txtCodBarras" };
            this.txtUnidadesCodBarras = new txtUnidades { Name = "txtUnidadesCodBarras", Value = 1 };
            this.txtCodBarras.KeyDown += new KeyEventHandler(txtCodBarras_KeyDown);
            this.Controls.Add(this.txtCodBarras);
            this.Controls.Add(this.txtUnidadesCodBarras);
            this.Size = new System.Drawing.Size(200, 50);
            _Colocar();
        }

        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>Where the units box sits beside the code box.</summary>
        public Ubicacion _PosicionUnidades
        {
            get { return _oPosicionUnidades; }
            set
            {
                _oPosicionUnidades = value;
                _Colocar();
            }
        }

        public void _Focus()
        {
            this.txtCodBarras.Focus();
            this.txtCodBarras.SelectAll();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _Colocar();
        }

        private void _Colocar()
        {
            if (txtCodBarras == null || txtUnidadesCodBarras == null)
                return;

            bool llVertical = _oPosicionUnidades == Ubicacion.Arriba || _oPosicionUnidades == Ubicacion.Abajo;
            this.txtCodBarras.Dock = DockStyle.Fill;
            this.txtUnidadesCodBarras.Dock = _oPosicionUnidades == Ubicacion.Arriba ? DockStyle.Top
                : _oPosicionUnidades == Ubicacion.Abajo ? DockStyle.Bottom
                : _oPosicionUnidades == Ubicacion.Derecha ? DockStyle.Right : DockStyle.Left;
            if (!llVertical)
                this.txtUnidadesCodBarras.Width = Math.Max(60, this.Width / 3);
            // The docked box goes first so the code box fills what is left.
            this.txtCodBarras.SendToBack();
            this.txtUnidadesCodBarras.SendToBack();
            this.txtCodBarras.BringToFront();
        }

        private void txtCodBarras_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            e.Handled = true;
            e.SuppressKeyPress = true;

            string lcCodigo = txtCodBarras.Text.Trim();
            if (string.IsNullOrEmpty(lcCodigo) || _oDocumento == null || _oDocumento._Solo_Lectura)
                return;

            dynamic loLinea = _oDocumento._AddLinea(new brinoria.articulo.Articulo());
            loLinea._Articulo = lcCodigo;
            if (txtUnidadesCodBarras.Value != 0)
                loLinea._Unidades = txtUnidadesCodBarras.Value;

            txtCodBarras.Text = "";
            txtUnidadesCodBarras.Value = 1;
            _Focus();
        }
    }
}
