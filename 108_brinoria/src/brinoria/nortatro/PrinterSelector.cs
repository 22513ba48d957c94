using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace brinoria.nortatro
{
    public partial class PrinterSelector : UserControl
    {
        #region - Propiedades Públicas -
        /// <summary>
        /// Muestra el botón de configuración de las impresoras
        /// </summary>
        public bool ShowButtonConfigurations
        {
            // Hidden by default in the constructor, so the configuration button only appears when
            // a caller sets this to true.
            get { return this.btPrintersConfiguration.Visible; }
            set { this.btPrintersConfiguration.Visible = value; }
        }

        /// <summary>
        /// Devuelve la impresora seleccionada o compara con las existentes para hacer el set de la seleccionada
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Printer
        {
            // Convert.ToString turns a missing selection into an empty string, so callers get ""
            // rather than null when nothing is selected.
            get { return Convert.ToString(this.ewcbImpresoras.SelectedItem); }
            set { this._SetPrinter(value); }
        }

        /// <summary>
        /// Devuelve el número de impresoras cargadas
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public int PrintersCount => this.ewcbImpresoras.Items.Count;
        #endregion



        #region - Constructor -  
        /// <summary>
        /// The printer list is filled in the Load event, not here, so PrintersCount is zero and
        /// Printer cannot be set until the control has loaded.
        /// </summary>
        public PrinterSelector()
        {
            InitializeComponent();

            ShowButtonConfigurations = false;
        }
        #endregion



        #region - Métodos Privados -  
        /// <summary>
        /// Establece el foco en la impresora indicada. Devuelve false si no la localiza
        /// </summary>
        /// <param name="tcPrinter"></param>
        private bool _SetPrinter(string tcPrinter)
        {
            // Tracks the position by hand because the items are enumerated as strings; the index
            // must match the combo's item order.
            int lnItem = 0;
            bool llEncontrada = false;

            foreach (string lcImpresora in this.ewcbImpresoras.Items)
            {
                // Names are compared ignoring case and surrounding spaces, so " HP LaserJet"
                // matches "hp laserjet". A null tcPrinter throws here once the list has items.
                var lnPrinter = lcImpresora.ToLower().Trim();
                var lcPrinter = tcPrinter.ToLower().Trim();

                if (lnPrinter == lcPrinter)
                {
                    this.ewcbImpresoras.SelectedIndex = lnItem;
                    llEncontrada = true;
                    // Stops at the first match, so when two installed names differ only by case or
                    // spaces the earlier one wins.
                    break;
                }

                lnItem++;
            }

            // When nothing matches, the current selection is left unchanged.
            return llEncontrada;
        }
        #endregion



        #region - Métodos Públicos -
        /// <summary>
        /// Recibe una lista de impresoras, pasada por parámetros, para cargar en el combobox como seleccionada por defecto, según este orden
        /// </summary>
        /// <param name="loPrinters"></param>
        [System.ComponentModel.Browsable(false)]
        public void SetDefautPrinter(System.Collections.Generic.List<string> loPrinters)
        {
            // Names are tried in list order and the first one that is installed becomes the
            // selection; later names are ignored. An empty list leaves the preselected default in
            // place.
            foreach (string lcPrinter in loPrinters)
            {
                if (this._SetPrinter(lcPrinter))
                    break;
            }
        }
        #endregion



        #region - Eventos -
        private void PrinterSelector_Load(object sender, EventArgs e)
        {
            // Skipped in the designer so that printers are not enumerated at design time.
            if (this.DesignMode) return;

            try
            {
                int lnItem = 0;

                // A new PrinterSettings starts on the system default printer, and that is the one
                // preselected.
                var loPrinterSetting = new PrinterSettings();
                string cPrinter = loPrinterSetting.PrinterName;

                // Items are appended without clearing, so a second Load would add every printer
                // again.
                foreach (string lcImpresora in PrinterSettings.InstalledPrinters)
                {
                    this.ewcbImpresoras.Items.Add(lcImpresora);

                    var lnPrinter = lcImpresora.ToLower().Trim();
                    var lcPrinter = cPrinter.ToLower().Trim();

                    // Uses the same trimmed, case-insensitive comparison as _SetPrinter.
                    if (lnPrinter == lcPrinter)
                        this.ewcbImpresoras.SelectedIndex = lnItem;

                    lnItem++;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and not rethrown, so the control stays usable with
                // whatever printers were added before the error.
                db.DB.Registrar_Error(ex);
            }
        }
        #endregion
    }
}
