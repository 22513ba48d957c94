/*
 * Shows an Intrastat statistics table for sales (export) or purchases (import) in a grid and
 * writes it out through FicheroIntrastat. The rows come either from a CSV the user picks or from a
 * DataTable handed in by the caller. In generator mode the caller supplies the rows, the path is
 * prefilled with a timestamped name and Generate is enabled at once. Otherwise the user picks a
 * CSV, which CargarFichero checks against the 13- or 15-column layout expected for the fiscal
 * year, and may unlock some columns with Edit before generating. ConfigurarGrid builds the columns
 * once, and RenombrarColumnas maps CSV positions onto the names they bind to. The shared dtResult,
 * the year string lcEjerDB and the form type feed all of these, so a change of year or type must
 * be followed by ConfigurarGrid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.db;
using System.IO;
using brinoria.@global;
using brinoria.functions;
using static brinoria.@global.EW_GLOBAL;
using brinoria.objetos.UserControls;
using brinoria.docscompra.Forms;
using brinoria.docsven.Forms;

namespace brinoria.contabilidad.Forms
{
    public partial class frmListImportExport : FormSalir
    {
        /// <summary>
        /// Export or import. It chooses header texts, which partner and NIF columns show, and the
        /// default file prefix. After construction it is changed only by the radio buttons, and
        /// only outside generator mode.
        /// </summary>
        public int _nTipoFormulario = FicheroIntrastat.TipoFichIntrastat.Exportacion;
        /// <summary>
        /// Generator mode: the rows come from the caller, the type and file controls are locked,
        /// and Generate is enabled on show.
        /// </summary>
        private bool _lGenerador = false;
        /// <summary>
        /// Together with _lGenerador, shows the per-document columns (series, number, date,
        /// partner) and the button that opens the source delivery note.
        /// </summary>
        private bool _lDesglosarLineas = false;
        /// <summary>
        /// Passed unchanged to FicheroIntrastat._GenerarFichero.
        /// </summary>
        private string _cCodEntregaDefecto = "";
        /// <summary>
        /// Path the file box falls back to when a chosen file is rejected or the type changes. It
        /// is set from _cRutaDefecto on show and on each file pick.
        /// </summary>
        private string cRutaIni = string.Empty;
        /// <summary>
        /// Default folder from the global setting, already trimmed. Shown adds a trailing
        /// backslash, or uses C:\ when the setting is empty.
        /// </summary>
        private string _cRutaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_rutaidep")).Trim();
        /// <summary>
        /// Rows bound to the grid. CargarFichero replaces this reference with a new parsed table,
        /// so anything holding the old reference still sees the old table.
        /// </summary>
        private DataTable dtResult;
        /// <summary>
        /// Set by CargarFichero when the loaded data should expose its 14th column as "nif"; read
        /// by RenombrarColumnas.
        /// </summary>
        private bool lbColumNIF = false;
        /// <summary>
        /// First fiscal year that expects the NIF layout. Years at or above it expect
        /// nColumResultNIF; earlier years expect nColumResult.
        /// </summary>
        private const int lcEjerCambio = 2022;
        /// <summary>
        /// Separate from _lGenerador. When false, CargarFichero resets lcEjerDB to the current
        /// database year before checking a file.
        /// </summary>
        private bool lbGenerador = false;
        /// <summary>
        /// Expected value of "CSV column count minus one" for files with NIF, i.e. 15 CSV columns.
        /// </summary>
        private const int nColumResultNIF = 14;
        /// <summary>
        /// Expected value of "CSV column count minus one" for files without NIF, i.e. 13 CSV
        /// columns.
        /// </summary>
        private const int nColumResult = 12;
        /// <summary>
        /// Supplies the min/max range for the Importe and Importe estadistico columns.
        /// </summary>
        ewMascara loMascaraImport = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
        /// <summary>
        /// Supplies the range for Unidades, plus the decimals and display format for both amount
        /// columns.
        /// </summary>
        ewMascara loMascaraUnidades = new ewMascara("999,999.99");
        /// <summary>
        /// Supplies decimals, format and range for Peso, and also decimals and format for Unidades.
        /// </summary>
        ewMascara loMascaraPeso = new ewMascara("999,999.999");
        /// <summary>
        /// Company code passed when a source document is opened.
        /// </summary>
        protected string lcEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Fiscal year as a string. It goes through Convert.ToDecimal wherever the grid or a file
        /// is set up, so it must hold a number at those points.
        /// </summary>
        private string lcEjerDB = DB.Ejercicio_EW;
        /// <summary>
        /// Split fiscal year flag. When set, CargarFichero accepts a file of either NIF layout
        /// instead of only the one matching the year.
        /// </summary>
        protected bool llEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
        /// <summary>
        /// Checks, reads partner data and writes the file. It is a public field, so the caller can
        /// reach the same instance.
        /// </summary>
        public FicheroIntrastat fichero = new FicheroIntrastat();

        #region "Constructor /Destructor."
        /// <summary>
        /// Keeps every field default: the year stays the current database year and the grid starts
        /// with an empty table.
        /// </summary>
        public frmListImportExport() : base()
        {
            InitializeComponent();
            _Pantalla = "PREFICHE";
        }

        /// <summary>
        /// Stores the mode, the rows and the year for Shown to use. A null tdtResult becomes an
        /// empty table on show. lbEjercici replaces the database year, so it must be numeric by the
        /// time ConfigurarGrid runs.
        /// </summary>
        public frmListImportExport(int tnTipo, bool tlGenerador = false, bool tlDesglosarLineas = false,
                                   string tlCodEntregaDefecto = "", DataTable tdtResult = null, string lbEjercici = "", bool bGenerador = false)
        {
            _nTipoFormulario = tnTipo;
            _lGenerador = tlGenerador;
            _lDesglosarLineas = tlDesglosarLineas;
            _cCodEntregaDefecto = tlCodEntregaDefecto;
            dtResult = tdtResult;

            // CargarFichero keeps this year only when bGenerador is true; otherwise it goes back
            // to DB.Ejercicio_EW on each load.
            lcEjerDB = lbEjercici;
            lbGenerador = bGenerador;

            InitializeComponent();
            _Pantalla = "PREFICHE";
        }
        #endregion "Constructor /Destructor."
        #region "Eventos Controles"
        /// <summary>
        /// Sets control states for the mode and fills the default path, adding a timestamped name
        /// in generator mode. It then builds the columns and binds dtResult. In per-document mode
        /// it asks FicheroIntrastat to complete the partner data.
        /// </summary>
        private void frmListImportExport_Shown(object sender, EventArgs e)
        {
            loMascaraUnidades._Mascara_VFP = loMascaraUnidades._Mascara_VFP;
            loMascaraPeso._Mascara_VFP = loMascaraPeso._Mascara_VFP;
            // In generator mode the type and the file are fixed by the caller, so the radio
            // buttons and the file picker are disabled.
            rbVentas.Enabled = !_lGenerador;
            rbCompras.Enabled = !_lGenerador;
            btnFichero.Enabled = !_lGenerador;
            txtFichero.Enabled = !_lGenerador;
            rbVentas.Checked = true;
            btnVerDocumento.Visible = _lGenerador && _lDesglosarLineas;
            // Edit is offered only outside generator mode. In generator mode the data is ready to
            // write, so Generate starts enabled.
            btnEditarFichero.Visible = !_lGenerador;
            btnGenerarFichero.Enabled = _lGenerador;

            if (btnVerDocumento.Visible)
            {
                // Moves the note label right so it clears the Ver documento button, which shares
                // the bottom-left corner.
                lblInfoAdicional.Left = 150;
            }
            // Example: a setting of D:\intra becomes D:\intra\, and an empty setting becomes C:\.
            if (string.IsNullOrEmpty(_cRutaDefecto.ToString().Trim()))
                _cRutaDefecto = "C:\\";
            else
            {
                if (_cRutaDefecto.Substring(_cRutaDefecto.Length - 1, 1) != @"\")
                    _cRutaDefecto += @"\";
            }

            txtFichero.Text = _cRutaDefecto;

            // Builds yyyyMMdd and HHmmss stamps by zero-padding each part; for example, month 3
            // becomes "03".
            string lcFechaActual = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string lcHoraActual = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            // Generator mode appends VENTAS_UE_ or COMPRAS_UE_, then the two stamps and .CSV, to
            // the default folder. Checking rbCompras here raises both radio handlers, which in
            // generator mode only rebuild and lock the grid.
            if (_lGenerador)
            {
                if (_nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion)
                {
                    rbVentas.Checked = true;
                    txtFichero.Text += "VENTAS_UE_" + lcFechaActual + "_" + lcHoraActual + ".CSV";
                }
                else
                {
                    rbCompras.Checked = true;
                    txtFichero.Text += "COMPRAS_UE_" + lcFechaActual + "_" + lcHoraActual + ".CSV";
                }
            }

            // Guarantees a table for the binding and for the Clear calls in CheckedVentasCompras
            // and CargarFichero.
            if (dtResult == null)
                dtResult = new DataTable();

            // ConfigurarGrid turns AutoGenerateColumns off and creates the columns, so it must run
            // before the table is bound.
            ConfigurarGrid();
            grdFichero.DataSource = dtResult;
            cRutaIni = _cRutaDefecto;
            // If the partner query succeeds, the partner column gets a combined header: index 3
            // (Cliente) for exports, index 4 (Proveedor) for imports. These indexes depend on the
            // column order in ConfigurarGrid.
            if (_lGenerador && _lDesglosarLineas)
            {
                if (_nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion)
                {
                    if (fichero._ConsultaClientesProveedores(dtResult))
                    {
                        grdFichero.Columns[3].HeaderText = "Cliente / Proveedor";
                    }
                }
                else
                {
                    if (fichero._ConsultaProveedoresClientes(dtResult))
                    {
                        grdFichero.Columns[4].HeaderText = "Proveedor / Cliente";
                    }
                }
            }
            ewprogressbar.Visible = false;
        }
        /// <summary>
        /// Lets the user pick a single CSV. The picker opens in the default folder whenever one is
        /// set.
        /// </summary>
        private void btnFichero_Click(object sender, EventArgs e)
        {

            // cargar los datos del fichero en la grid.

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Archivos de CSV (*.csv)|*.csv";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Multiselect = false;

            // Shown has already replaced a blank default path with C:\, so the configured folder
            // normally wins over the current directory.
            openFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
            if (!string.IsNullOrEmpty(_cRutaDefecto.ToString().Trim()))
                openFileDialog1.InitialDirectory = _cRutaDefecto;

            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cRutaIni = _cRutaDefecto;
                txtFichero.Text = openFileDialog1.FileName;
                        
                // If _ComprobarFichero rejects the file, the box shows the default folder again
                // and the grid is left as it was.
                if (!fichero._ComprobarFichero(txtFichero.Text))
                {
                    txtFichero.Text = cRutaIni;
                    return;
                }

                // The result is not used; CargarFichero shows its own message when the layout is
                // rejected.
                CargarFichero();
            }
        }
        /// <summary>
        /// Writes the table bound to the grid to the path in the box, showing progress while
        /// FicheroIntrastat runs synchronously on the UI thread.
        /// </summary>
        private void btnGenerarFichero_Click(object sender, EventArgs e)
        {
            lblInfoAdicional.Visible = false;
            ewprogressbar.Visible = true;
            // DoEvents lets the label and progress bar changes paint before the synchronous
            // generation blocks the form.
            Application.DoEvents();
            ewprogressbar.Visible = true;
            ewprogressbar.Minimum = 0;
            ewprogressbar.Step = 1;
            ewprogressbar.Value = 0;
            btnVerDocumento.Visible = false;
            // Reads the table actually bound to the grid, so edits committed from the grid are
            // written.
            DataTable lcDt = grdFichero.DataSource as DataTable;
            // Records use of the screen under INTRASTAT, with the direction, before writing.
            FUNCTIONS._EnviarDatosUsoPantalla("INTRASTAT", _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion ? "Exportacion" : "Importacion", "");

            fichero._GenerarFichero(lcDt, txtFichero.Text, _cCodEntregaDefecto, _nTipoFormulario, this.ewprogressbar, lcEjerDB);
            // Restores the document button under the same condition as Shown, and swaps the
            // progress bar back for the note.
            btnVerDocumento.Visible = _lGenerador && _lDesglosarLineas;
            ewprogressbar.Visible = false;
            lblInfoAdicional.Visible = true;

            Application.DoEvents();
        }
        /// <summary>
        /// Unlocks the editable columns and Generate only when there are rows. Otherwise
        /// FicheroIntrastat reports the error.
        /// </summary>
        private void btnEditarFichero_Click(object sender, EventArgs e)
        {
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                btnGenerarFichero.Enabled = true;
                GridReadOnly(false);
            }
            else
               fichero._MsjError();
        }
        /// <summary>
        /// Opens the delivery note behind the current row; the hidden tipo column picks a sales or
        /// purchase form.
        /// </summary>
        private void btnVerDocumento_Click(object sender, EventArgs e)
        {
            if (dtResult.Rows.Count>0 && grdFichero.CurrentRow != null)
            {
                DataGridViewRow lcFila = grdFichero.CurrentRow;
                // A blank tipo opens nothing.
                if(String.IsNullOrWhiteSpace(lcFila.Cells["tipo"].Value.ToString().Trim()))
                    return;

                string lcNumero = "";
                switch (lcFila.Cells["tipo"].Value.ToString().Trim()){
                    // Sales delivery notes are loaded by number and series, which sales rows carry
                    // as albaran and letra (their numero is company + number + series).
                    case FicheroIntrastat.TipoVenta:
                        DataRowView lcDatos = (DataRowView)lcFila.DataBoundItem;
                        lcNumero = lcDatos["albaran"].ToString();
                        string lcSerie = lcDatos["letra"].ToString();
                        frmDocVentaAlbaran lcForm1 = new frmDocVentaAlbaran();
                        lcForm1._Documento._Load(lcEmpresa, lcNumero, lcSerie);
                        lcForm1._ShowDialog();
                        break;
                    // Purchase notes load by number and partner code. The partner comes from the
                    // Cliente column for exports and from Proveedor for imports.
                    case FicheroIntrastat.TipoCompra:
                        lcNumero = lcFila.Cells["numero"].Value.ToString();
                        string lcProveedor;
                        lcProveedor = lcFila.Cells[_nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion ? "cliente" : "proveedor"].Value.ToString();
                        frmDocCompraAlbaran lcForm2 = new frmDocCompraAlbaran();
                        lcForm2._Documento._Load(lcEmpresa, lcNumero, lcProveedor);
                        lcForm2._ShowDialog();
                        break;
                    // Any other tipo value shows a "document not found" message.
                    default:
                        FUNCTIONS._MessageBox("Documento no encontrado.",
                                "Ficheros intracomunitarios", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        break;
                }
            }
        }
        /// <summary>
        /// Each handler passes its own type whether its button was checked or unchecked, so one
        /// switch runs CheckedVentasCompras for both buttons.
        /// </summary>
        private void rbVentas_CheckedChanged(object sender, EventArgs e)
        {
            CheckedVentasCompras(FicheroIntrastat.TipoFichIntrastat.Exportacion);
        }

        private void rbCompras_CheckedChanged(object sender, EventArgs e)
        {
            CheckedVentasCompras(FicheroIntrastat.TipoFichIntrastat.Importacion);
        }
        #endregion "Eventos Controles"
        #region "Funciones del Formulario"
        /// <summary>
        /// Outside generator mode, this takes the new type, puts the initial path back in the box,
        /// disables Generate and clears the rows. A file loaded for one type must therefore be
        /// reloaded for the other. In both modes the grid is retitled and locked.
        /// </summary>
        private void CheckedVentasCompras(int tnTipoFormulario)
        {
            if (!_lGenerador)
            {
                _nTipoFormulario = tnTipoFormulario;
                txtFichero.Text = cRutaIni;
            }

            ConfigurarGrid();

            GridReadOnly(true);
            if (!_lGenerador)
            {
                btnGenerarFichero.Enabled = false;
                dtResult.Clear();
            }
        }
        /// <summary>
        /// Toggles the Intrastat data columns that Edit unlocks, including the hidden Puerto and
        /// Regimen columns. Series, number, date, partners and type keep the read-only setting from
        /// ConfigurarGrid. The names here must match the Name values set there.
        /// </summary>
        private void GridReadOnly(bool lbReadOnly)
        {
            grdFichero.Columns["Destino o procedencia"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Provincia"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Condiciones de entrega"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Naturaleza transaccion"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Modo de transporte"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Puerto"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Cn8"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Pais origen"].ReadOnly = lbReadOnly;
            grdFichero.Columns["Regimen estadistico"].ReadOnly = lbReadOnly;

            ((DataGridViewNumericUpDownColumn)grdFichero.Columns["Peso"]).ReadOnly = lbReadOnly;
            ((DataGridViewNumericUpDownColumn)grdFichero.Columns["Unidades"]).ReadOnly = lbReadOnly;
            ((DataGridViewNumericUpDownColumn)grdFichero.Columns["Importe"]).ReadOnly = lbReadOnly;
            ((DataGridViewNumericUpDownColumn)grdFichero.Columns["Importe estadistico"]).ReadOnly = lbReadOnly;
            grdFichero.Columns["Nif"].ReadOnly = lbReadOnly;
        }
        /// <summary>
        /// Parses the CSV in the box into dtResult and checks its column count against the layout
        /// for the fiscal year. It pads or re-reads the two known mismatches, then rebinds the grid
        /// locked. On any other mismatch it shows a message and returns false.
        /// </summary>
        private bool CargarFichero()
        {
            // Cargar los datos en funcion de si estamos en generacion o en mantenimiento de fichero.
            if (!lbGenerador)
                lcEjerDB = DB.Ejercicio_EW;
            // Reset so one file's NIF state does not carry over to the next.
            lbColumNIF = false;
            // Clears the table still bound to the grid before replacing it. If the file is then
            // rejected, the grid shows no rows.
            dtResult.Clear();

            dtResult = FUNCTIONS.ConvertCSVtoDataTable(txtFichero.Text);
            bool lbVisualizar = true;
            // Column count minus one: a 13-column file gives 12 and a 15-column file gives 14,
            // matching nColumResult and nColumResultNIF.
            int lnColumns = Convert.ToInt16(dtResult.Columns.Count - 1);
            // Expected value for the year: 2022 or later expects 14, earlier years expect 12.
            int lnColumnEjer = Convert.ToDecimal(lcEjerDB) >= lcEjerCambio ? nColumResultNIF : nColumResult;

            // With a split year, a mismatch of exactly 12 against 14, either way round, is
            // accepted here. Any other count falls through to the check below.
            if (llEjercicioPartido)
            {
                if ((lnColumns == nColumResultNIF && lnColumnEjer == nColumResult) ||
                    (lnColumns == nColumResult && lnColumnEjer == nColumResultNIF))
                {
                    // File without NIF in a year that expects it: two empty columns are appended
                    // so the NIF naming applies. For example, year 2022 with 13 CSV columns ends
                    // with 15.
                    if (lnColumns == nColumResult && lnColumnEjer == nColumResultNIF)
                    {
                        lbVisualizar = false;
                        dtResult.Columns.Add("13");
                        dtResult.Columns.Add("14");
                    }
                    else
                    {
                        // File with NIF in a pre-2022 year: a year of 2021 is moved to 2022 so the
                        // Nif column shows and is named. For example, year "2021" with 15 CSV
                        // columns gives 14 against 12, lcEjerDB becomes "2022" and lbColumNIF is
                        // set. Year 2020 is left unchanged.
                        lbVisualizar = false;
                        if (Convert.ToDecimal(lcEjerDB) >= 2021)
                            lcEjerDB = Convert.ToString(lcEjerCambio);
                    }

                    // This holds for both split-year cases whenever the year is at least 2021, so
                    // padded and promoted files alike get their 14th column named nif.
                    if (Convert.ToDecimal(lcEjerDB) >= 2021)
                        lbColumNIF = true;
                }
            }
            else
            {
                // Without a split year, a NIF file in a pre-2022 year is accepted as is. Its 14th
                // column keeps its CSV name and the Nif column stays hidden.
                if (Convert.ToDecimal(lcEjerDB) < lcEjerCambio && lnColumns == nColumResultNIF && lnColumnEjer == nColumResult)
                {
                    lbVisualizar = false;
                }
                else if (Convert.ToDecimal(lcEjerDB) >= lcEjerCambio && lnColumns == nColumResult && lnColumnEjer == nColumResultNIF)
                {
                    // cargar las 12 dejar las dos ultimas vacias.
                    lbVisualizar = false;
                    if (lnColumns == nColumResult)
                    {
                        dtResult.Columns.Add("13");
                        dtResult.Columns.Add("14");
                        lbColumNIF = true;

                    }
                }
            }
            // si no es correcto y no hay la misma cantidad de columnas  que las que debe de tener. dar error y no visualizar nada
            if (lbVisualizar && lnColumns != lnColumnEjer)
            {
                FUNCTIONS._MessageBox("No es posible visualizar el fichero intrastat." + Environment.NewLine + "Revise su estructura.",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                return false;
            }
            // ConfigurarGrid runs after any year change above, so the Nif visibility follows the
            // updated lcEjerDB. Renaming before binding lets each grid column find its
            // DataPropertyName field.
            ConfigurarGrid();
            RenombrarColumnas();
            grdFichero.DataSource = dtResult;
            // A freshly loaded file starts locked; Edit unlocks it and enables Generate.
            btnGenerarFichero.Enabled = false;
            GridReadOnly(true);

            return true;
        }
        /// <summary>
        /// Names the first 13 CSV columns by position with the fields the grid binds to, so the CSV
        /// column order defines their meaning. The table must have at least 13 columns.
        /// </summary>
        private void RenombrarColumnas()
        {
            dtResult.Columns[0].ColumnName = "cod_intra";
            dtResult.Columns[1].ColumnName = "provincia";
            dtResult.Columns[2].ColumnName = "c_ent";
            dtResult.Columns[3].ColumnName = "transac";
            dtResult.Columns[4].ColumnName = "transporte";
            dtResult.Columns[5].ColumnName = "puerto";
            dtResult.Columns[6].ColumnName = "cn8";
            dtResult.Columns[7].ColumnName = "paisorigen";
            dtResult.Columns[8].ColumnName = "proc_es";
            dtResult.Columns[9].ColumnName = "peso_art";
            dtResult.Columns[10].ColumnName = "unidades";
            dtResult.Columns[11].ColumnName = "importe";
            dtResult.Columns[12].ColumnName = "val_es";

            // Si esta activo el flag de columnas Nif o el ejercicio en uso
            // es 2022 o posterior en exportacion, renombrar la columna nif
            if (lbColumNIF || (Convert.ToDecimal(lcEjerDB) >= lcEjerCambio && _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion))
            {
                if (dtResult.Columns.Count >= nColumResultNIF)
                    dtResult.Columns[13].ColumnName = "nif";
            }
        }
        /// <summary>
        /// Sets grid behaviour on every call. If no columns exist it builds the full set; otherwise
        /// it only updates the destination header and the Nif visibility for the current type and
        /// year.
        /// </summary>
        private void ConfigurarGrid()
        {   
            grdFichero.Refresh();
            // With this off, the bound DataTable does not add columns of its own beside the ones
            // built here.
            grdFichero.AutoGenerateColumns = false;
            grdFichero.RowHeadersVisible = false;
            grdFichero.AllowUserToAddRows = false;
            grdFichero.AllowUserToDeleteRows = false;
            grdFichero.BorderStyle = BorderStyle.Fixed3D;

            grdFichero.AllowUserToResizeRows = false;
            grdFichero.AllowUserToResizeColumns = true;
            grdFichero.AllowUserToOrderColumns = false;
            grdFichero.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // grdFichero
            grdFichero.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            grdFichero.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grdFichero.MultiSelect = true;
            grdFichero.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Only the header and Nif change on later calls. Series, number, date and partner
            // visibility stay as set at the first build.
            if (grdFichero.Columns.Count>0)
            {
                ((ewDataGridViewTextBoxColumn)grdFichero.Columns["Destino o procedencia"]).HeaderText = _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion ? "Destino" : "Procedencia" ;
                ((ewDataGridViewTextBoxColumn)grdFichero.Columns["Nif"]).Visible = Convert.ToDecimal(lcEjerDB) >= lcEjerCambio && _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion;
                return;
            }
            // Columns are added in a fixed order, and Shown relies on Cliente being index 3 and
            // Proveedor index 4.
            DataGridViewTextBoxColumn lcColumn1 = new ewDataGridViewTextBoxColumn();
            lcColumn1.Name = "Serie";
            lcColumn1.HeaderText = "Serie";
            lcColumn1.ValueType = typeof(System.String);
            lcColumn1.Width = 100;
            // Series shows only for sales, in per-document generator mode.
            lcColumn1.Visible = _lGenerador && _lDesglosarLineas && rbVentas.Checked;
            lcColumn1.ReadOnly = true;
            lcColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn1.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn1.DataPropertyName = "serie";
            grdFichero.Columns.Add(lcColumn1);

            DataGridViewTextBoxColumn lcColumn2 = new ewDataGridViewTextBoxColumn();
            lcColumn2.Name = "Numero";
            lcColumn2.HeaderText = "Número";
            lcColumn2.ValueType = typeof(System.String);
            lcColumn2.Width = 100;
            lcColumn2.Visible = _lGenerador && _lDesglosarLineas;
            lcColumn2.ReadOnly = true;
            lcColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn2.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn2.DataPropertyName = "numero";
            grdFichero.Columns.Add(lcColumn2);

            DataGridViewTextBoxColumn lcColumn3 = new ewDataGridViewTextBoxColumn();
            lcColumn3.Name = "Fecha";
            lcColumn3.HeaderText = "Fecha";
            lcColumn3.ValueType = typeof(System.String);
            lcColumn3.Width = 100;
            lcColumn3.DefaultCellStyle.Format = "dd/MM/yyyy";
            lcColumn3.Visible = _lGenerador && _lDesglosarLineas;
            lcColumn3.ReadOnly = true;
            lcColumn3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn3.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn3.DataPropertyName = "fecha";
            grdFichero.Columns.Add(lcColumn3);

            DataGridViewTextBoxColumn lcColumn4 = new ewDataGridViewTextBoxColumn();
            lcColumn4.Name = "Cliente";
            lcColumn4.HeaderText = "Cliente";
            lcColumn4.ValueType = typeof(System.String);
            lcColumn4.Width = 100;
            // Cliente shows for exports and Proveedor for imports, both only when per-document
            // lines are shown.
            lcColumn4.Visible = _lGenerador && _lDesglosarLineas && _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion;
            lcColumn4.ReadOnly = true;
            lcColumn4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcColumn4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn4.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn4.DataPropertyName = "cliente";
            grdFichero.Columns.Add(lcColumn4);

            DataGridViewTextBoxColumn lcColumn5 = new ewDataGridViewTextBoxColumn();
            lcColumn5.Name = "Proveedor";
            lcColumn5.HeaderText = "Proveedor";
            lcColumn5.ValueType = typeof(System.String);
            lcColumn5.Width = 100;
            lcColumn5.Visible = _lGenerador && _lDesglosarLineas && _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Importacion;
            lcColumn5.ReadOnly = true;
            lcColumn5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcColumn5.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn5.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn5.DataPropertyName = "proveedor";
            grdFichero.Columns.Add(lcColumn5);

            // MaxInputLength caps what can be typed in each code column; this one takes two
            // characters.
            DataGridViewTextBoxColumn lcColumn10 = new ewDataGridViewTextBoxColumn();
            lcColumn10.Name = "Destino o procedencia";
            lcColumn10.HeaderText = _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion ? "Destino" : "Procedencia";
            lcColumn10.ValueType = typeof(System.String);
            lcColumn10.Width = 60;
            lcColumn10.Visible = true;
            lcColumn10.ReadOnly = true; ;
            lcColumn10.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn10.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn10.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn10.DataPropertyName = "cod_intra";
            lcColumn10.MaxInputLength = 2;
            grdFichero.Columns.Add(lcColumn10);

            DataGridViewTextBoxColumn lcColumn11 = new ewDataGridViewTextBoxColumn();
            lcColumn11.Name = "Provincia";
            lcColumn11.HeaderText = "Provincia";
            lcColumn11.ValueType = typeof(System.String);
            lcColumn11.Width = 60;
            lcColumn11.Visible = true;
            lcColumn11.ReadOnly = true;
            lcColumn11.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn11.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn11.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn11.DataPropertyName = "provincia";
            lcColumn11.MaxInputLength = 2;
            grdFichero.Columns.Add(lcColumn11);

            DataGridViewTextBoxColumn lcColumn12 = new ewDataGridViewTextBoxColumn();
            lcColumn12.Name = "Condiciones de entrega";
            lcColumn12.HeaderText = "Condiciones de entrega";
            lcColumn12.ValueType = typeof(System.String);
            lcColumn12.Width = 60;
            lcColumn12.Visible = true;
            lcColumn12.ReadOnly = true;
            lcColumn12.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn12.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn12.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn12.DataPropertyName = "c_ent";
            lcColumn12.MaxInputLength = 3;
            grdFichero.Columns.Add(lcColumn12);

            DataGridViewTextBoxColumn lcColumn13 = new ewDataGridViewTextBoxColumn();
            lcColumn13.Name = "Naturaleza transaccion";
            lcColumn13.HeaderText = "Naturaleza transacción";
            lcColumn13.ValueType = typeof(System.String);
            lcColumn13.Width = 100;
            lcColumn13.Visible = true;
            lcColumn13.ReadOnly = true;
            lcColumn13.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn13.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn13.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn13.DataPropertyName = "transac";
            lcColumn13.MaxInputLength = 2;
            grdFichero.Columns.Add(lcColumn13);

            DataGridViewTextBoxColumn lcColumn15 = new ewDataGridViewTextBoxColumn();
            lcColumn15.Name = "Modo de transporte";
            lcColumn15.HeaderText = "Modo de transporte";
            lcColumn15.ValueType = typeof(System.String);
            lcColumn15.Width = 60;
            lcColumn15.Visible = true;
            lcColumn15.ReadOnly = true;
            lcColumn15.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn15.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn15.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn15.DataPropertyName = "transporte";
            lcColumn15.MaxInputLength = 1;
            grdFichero.Columns.Add(lcColumn15);

            DataGridViewTextBoxColumn lcColumn16 = new ewDataGridViewTextBoxColumn();
            lcColumn16.Name = "Puerto";
            lcColumn16.HeaderText = "Puerto";
            lcColumn16.ValueType = typeof(System.String);
            lcColumn16.Width = 60;
            // Puerto is hidden but still bound, so its values stay in the table that Generate
            // writes.
            lcColumn16.Visible = false;
            lcColumn16.ReadOnly = true;
            lcColumn16.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn16.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn16.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn16.DataPropertyName = "puerto";
            lcColumn16.MaxInputLength = 4;
            grdFichero.Columns.Add(lcColumn16);

            DataGridViewTextBoxColumn lcColumn17 = new ewDataGridViewTextBoxColumn();
            lcColumn17.Name = "Cn8";
            // The asterisk refers to the note in lblInfoAdicional; the 12-character limit fits the
            // N8 plus A4 form it describes.
            lcColumn17.HeaderText = "CN8 (*)";
            lcColumn17.ValueType = typeof(System.String);
            lcColumn17.Width = 100;
            lcColumn17.Visible = true;
            lcColumn17.ReadOnly = true;
            lcColumn17.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn17.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn17.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn17.DataPropertyName = "cn8";
            lcColumn17.MaxInputLength = 12;
            grdFichero.Columns.Add(lcColumn17);

            DataGridViewTextBoxColumn lcColumn18 = new ewDataGridViewTextBoxColumn();
            lcColumn18.Name = "Pais origen";
            lcColumn18.HeaderText = "País origen";
            lcColumn18.ValueType = typeof(System.String);
            lcColumn18.Width = 100;
            lcColumn18.Visible = true;
            lcColumn18.ReadOnly = true;
            lcColumn18.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn18.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn18.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn18.DataPropertyName = "paisorigen";
            lcColumn18.MaxInputLength = 2;
            grdFichero.Columns.Add(lcColumn18);

            DataGridViewTextBoxColumn lcColumn19 = new ewDataGridViewTextBoxColumn();
            lcColumn19.Name = "Regimen estadistico";
            lcColumn19.HeaderText = "Régimen estadístico";
            lcColumn19.ValueType = typeof(System.String);
            lcColumn19.Width = 100;
            lcColumn19.Visible = false;
            lcColumn19.ReadOnly = true;
            lcColumn19.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn19.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn19.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn19.DataPropertyName = "proc_es";
            lcColumn19.MaxInputLength = 1;
            grdFichero.Columns.Add(lcColumn19);

            // Numeric columns take decimals, display format and min/max from the masks, with no
            // thousands separator while editing.
            DataGridViewNumericUpDownColumn lcColumn20 = new DataGridViewNumericUpDownColumn();
            lcColumn20.Name = "Peso";
            lcColumn20.HeaderText = "Peso";
            lcColumn20.ValueType = typeof(System.Decimal);
            lcColumn20.Width = 90;
            lcColumn20.Visible = true;
            lcColumn20.ReadOnly = true;
            lcColumn20.DecimalPlaces = loMascaraPeso._Num_Decimales;
            lcColumn20.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
            lcColumn20.Maximum = loMascaraPeso._Rango_Max;
            lcColumn20.Minimum = loMascaraPeso._Rango_Min;
            lcColumn20.Increment = 1;
            lcColumn20.ThousandsSeparator = false;
            lcColumn20.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn20.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn20.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn20.DataPropertyName = "peso_art";
            grdFichero.Columns.Add(lcColumn20);

            DataGridViewNumericUpDownColumn lcColumn21 = new DataGridViewNumericUpDownColumn();
            lcColumn21.Name = "Unidades";
            lcColumn21.HeaderText = "Unidades";
            lcColumn21.ValueType = typeof(System.Decimal);
            lcColumn21.Width = 90;
            lcColumn21.Visible = true;
            lcColumn21.ReadOnly = true;
            // Unidades takes decimals and format from the weight mask and only its range from the
            // units mask.
            lcColumn21.DecimalPlaces = loMascaraPeso._Num_Decimales;
            lcColumn21.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
            lcColumn21.Maximum = loMascaraUnidades._Rango_Max;
            lcColumn21.Minimum = loMascaraUnidades._Rango_Min;
            lcColumn21.Increment = 1;
            lcColumn21.ThousandsSeparator = false;
            lcColumn21.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn21.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn21.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn21.DataPropertyName = "unidades";
            grdFichero.Columns.Add(lcColumn21);

            DataGridViewNumericUpDownColumn lcColumn22 = new DataGridViewNumericUpDownColumn();
            lcColumn22.Name = "Importe";
            lcColumn22.HeaderText = "Importe";
            lcColumn22.ValueType = typeof(System.Decimal);
            lcColumn22.Width = 90;
            lcColumn22.Visible = true;
            lcColumn22.ReadOnly = true;
            // Both amount columns take decimals and format from the units mask and their range
            // from the amount mask.
            lcColumn22.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            lcColumn22.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
            lcColumn22.Maximum = loMascaraImport._Rango_Max;
            lcColumn22.Minimum = loMascaraImport._Rango_Min;
            lcColumn22.Increment = 1;
            lcColumn22.ThousandsSeparator = false;
            lcColumn22.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn22.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn22.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn22.DataPropertyName = "importe";
            grdFichero.Columns.Add(lcColumn22);

            DataGridViewNumericUpDownColumn lcColumn23 = new DataGridViewNumericUpDownColumn();
            lcColumn23.Name = "Importe estadistico";
            lcColumn23.HeaderText = "Valor estadístico";
            lcColumn23.ValueType = typeof(System.Decimal);
            lcColumn23.Width = 90;
            lcColumn23.Visible = true;
            lcColumn23.ReadOnly = true;
            lcColumn23.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            lcColumn23.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
            lcColumn23.Maximum = loMascaraImport._Rango_Max;
            lcColumn23.Minimum = loMascaraImport._Rango_Min;
            lcColumn23.Increment = 1;
            lcColumn23.ThousandsSeparator = false;
            lcColumn23.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn23.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn23.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn23.DataPropertyName = "val_es";
            grdFichero.Columns.Add(lcColumn23);

            DataGridViewTextBoxColumn lcColumn24 = new ewDataGridViewTextBoxColumn();
            lcColumn24.Name = "Tipo";
            lcColumn24.HeaderText = "Tipo";
            lcColumn24.ValueType = typeof(System.String);
            lcColumn24.Width = 100;
            // Hidden; btnVerDocumento reads it to choose between the sales and purchase document
            // forms.
            lcColumn24.Visible = false;
            lcColumn24.ReadOnly = true;
            lcColumn24.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lcColumn24.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn24.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn24.DataPropertyName = "tipo";
            grdFichero.Columns.Add(lcColumn24);

            DataGridViewTextBoxColumn lcColumn25 = new ewDataGridViewTextBoxColumn();
            lcColumn25.Name = "Nif";
            lcColumn25.HeaderText = "NIF IVA cliente";
            lcColumn25.ValueType = typeof(System.String);
            lcColumn25.Width = 100;
            // Follows the same rule as the early-return branch: visible only for exports in 2022
            // or later. It binds to "nif", which RenombrarColumnas assigns for loaded files.
            lcColumn25.Visible = Convert.ToDecimal(lcEjerDB) >= lcEjerCambio && _nTipoFormulario == FicheroIntrastat.TipoFichIntrastat.Exportacion;
            lcColumn25.ReadOnly = true;
            lcColumn25.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            lcColumn25.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopLeft;
            lcColumn25.SortMode = DataGridViewColumnSortMode.Automatic;
            lcColumn25.DataPropertyName = "nif";
            grdFichero.Columns.Add(lcColumn25);

        }
        #endregion "Funciones del Formulario"
    }
}
