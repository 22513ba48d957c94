/*
 * A button that, on click, lets _Click_Before subscribers cancel, then creates a TarjetasFideliza
 * object and calls _Show(false) on it. Before that call it either warns that the connection
 * failed, when _ofideliza is null, or passes on the host's _Documento if one is set. _Click_After
 * is raised last with the final flag. _DocLinea and _GridArt are only stored in this class, never
 * read.
 */
namespace gardenix.fideliza.Visual.Objetos
{
    public class btTarjetasFideliza : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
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
        /// <summary>
        /// Handlers get the flag by reference and set it to false to cancel. With several
        /// subscribers they run in turn on the same variable, so the last write wins.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_After_Handler _Click_After;
        public delegate void _Click_After_Handler(bool tlOk);

        public btTarjetasFideliza()
        {
            InitializeComponent();
        }

        public void btTarjetasFideliza_Click(object sender, System.EventArgs e)
        {
            bool lok = true;

            // An event with no subscribers is null, so each raise is guarded.
            if (_Click_Before != null)
                _Click_Before(ref lok);

            if (lok)
            {
                Negocio.Clases.TarjetasFideliza oform = new Negocio.Clases.TarjetasFideliza();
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
                    // The document is handed over only when the connection object exists and the
                    // host has set one.
                    if (_Documento != null) oform._Documento = _Documento;
                }
                oform._Show(false);
            }

            // This is raised even after a cancel, and then it receives false.
            if (_Click_After != null)
                _Click_After(lok);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Image = Properties.Resources.loyalty_card;
            this.Text = "Tarjetas fidelización";
            this.Click += new System.EventHandler(this.btTarjetasFideliza_Click);

            this.ResumeLayout(false);
        }
    }
}
