/*
 * Opens a TarjetasRegalo form tied to one line of the current document. It first honours the
 * _Click_Before veto, then requires a non-null _ofideliza and a non-empty _Documento. The line
 * comes either from a one-shot _DocLinea value or from the grid's current row. The form is shown
 * with _Forzar set, and each failed check shows a message box instead. _Click_After always gets
 * the veto flag, and those failures do not change it.
 */
namespace gardenix.fideliza.Visual.Objetos
{
    public class btTarjetasRegalo : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private dynamic _oDocLinea;
        private dynamic _oDocumento;

        private brinoria.docsven.UserControls.gridArtDocVenta _oGridArt;

        public dynamic _DocLinea
        {
            get => this._oDocLinea;
            set => this._oDocLinea = value;
        }
        public dynamic _Documento
        {
            get => this._oDocumento;
            set => this._oDocumento = value;
        }
        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt
        {
            get => this._oGridArt;
            set => this._oGridArt = value;
        }

        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlOk);

        public btTarjetasRegalo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This handler is private and runs only through the Click subscription made in
        /// InitializeComponent.
        /// </summary>
        private void btTarjetasRegalo_Click(object sender, System.EventArgs e)
        {
            bool lok = true;

            if (_Click_Before != null)
                _Click_Before(ref lok);

            if (lok)
            {
                Negocio.Clases.TarjetasRegalo oform = new Negocio.Clases.TarjetasRegalo();
                if (oform._ofideliza == null)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se ha podido establecer la conexión.",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                        System.Windows.Forms.DialogResult.OK);
                }
                else
                {
                    // && short-circuits, so _Documento_Vacio is called only on a non-null
                    // document.
                    if (_Documento != null && !_Documento._Documento_Vacio())
                    {
                        dynamic oDocLinea = null;
                        if (_oDocLinea != null) // Habilitar solo tarjetas del artículo correspondiente.
                        {
                            // A preset line is used once: clearing the field makes the next click
                            // fall back to the grid row.
                            oDocLinea = _oDocLinea;
                            _oDocLinea = null;
                        }
                        else
                        {
                            // This assumes _GridArt is set, a row is current and grid rows line up
                            // with _Lineas. For example, current row 2 selects _Lineas[2].
                            oDocLinea = _oDocumento._Lineas[_oGridArt._Grid.CurrentRow.Index];
                        }

                        // Both properties are set before _Show so the form has them when it opens.
                        oform._Forzar = true;
                        oform._DocLinea = oDocLinea;
                        oform._Show();
                    }
                    else
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("El documento está vacío.",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1,
                        System.Windows.Forms.DialogResult.OK);
                    }
                }
            }

            // This runs whether or not the form was shown.
            if (_Click_After != null)
                _Click_After(lok);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Image = Properties.Resources.gift_card;
            this.Text = "Tarjetas regalo";
            this.Click += new System.EventHandler(this.btTarjetasRegalo_Click);

            this.ResumeLayout(false);
        }
    }
}
