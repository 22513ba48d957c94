/*
 * A WinForms user control that edits the CSV/Excel import settings of a template object held in
 * _PlantillaDatos, and builds that template's column lines from a sample file. Assigning
 * _PlantillaDatos runs _Binding, which fills the format combos, decodes the template's serialized
 * _FORMATO into a CSVConfig and copies its values into the controls. _Validar works the other way:
 * it checks the controls and writes them back into the config, its serialized form and the
 * template's type, mode and file fields. Picking a sample file first validates, then reads either
 * the Excel columns or the first CSV line, replaces the template's lines with one per column and
 * raises RefrescoGridGuia. BloquearControlesConfiguracion and the template's maintenance state
 * decide which controls can be edited.
 */
using gardenix.idatos.Negocio.Clases;
using gardenix.idatos.Negocio.Interficies;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public partial class configuracionCSV : UserControl
    {
        #region Variables
        // The other version's header-label template kind: this version's TipoPlantilla has none, so no
        // template takes it.
        private const int TipoPlantillaEtiquetasCabecera = -1;
        /// <summary>
        /// Holds the message from the last failed _Validar call; it is reset to empty at the start
        /// of each validation, so it stays empty after a success.
        /// </summary>
        public string _Error_Message = string.Empty;

        /// <summary>
        /// While true, ewcomboTipoPlantilla_SelectedIndexChanged returns at once, so filling a
        /// combo's DataSource does not write _TIPO or raise TipoGuia.
        /// </summary>
        private bool _bIsBinding = false;
        private Negocio.Mantes.plinter_c _oPlantillaDatos = null;
        public bool _formul = true;

        /// <summary>
        /// Working copy of the CSV settings: _Binding replaces it from the template's _FORMATO, and
        /// _Validar fills it from the controls before serializing it back.
        /// </summary>
        private CSVConfig _oCSVCfg = new CSVConfig();
        #endregion

        #region Propiedades
        /// <summary>
        /// The getter creates an empty template on first read, so callers never get null. Every
        /// assignment, even of the same object, rebinds all controls through _Binding.
        /// </summary>
        public Negocio.Mantes.plinter_c _PlantillaDatos
        {
            get
            {
                if (_oPlantillaDatos == null)
                {
                    _oPlantillaDatos = new Negocio.Mantes.plinter_c();
                }
                return _oPlantillaDatos;
            }
            set
            {
                _oPlantillaDatos = value;
                _Binding();
            }
        }
        #endregion

        /// <summary>
        /// prepararFormulario must run after InitializeComponent, because it fills combos that the
        /// designer code creates.
        /// </summary>
        public configuracionCSV()
        {
            InitializeComponent();

            this.btnInfo.Image = brinoria.images.Properties.Resources.info_16;

            // The "before" event can cancel a new selection when column mappings would be lost.
            // The "done" event rebuilds the template lines from the chosen file.
            this.txtSelFichero._Evento_Seleccion_Realizada += new ew.txtbox.UserControls.txtSelFichero.Delegar_Seleccion_Realizada(this.txtSelFichero__Evento_Seleccion_Realizada);
            this.txtSelFichero._Evento_Seleccion_Antes += new ew.txtbox.UserControls.txtSelFichero.Delegar_Seleccion_Antes(this.txtSelFichero__Evento_Seleccion_Antes);

            // GotFocus stores the current delimiter in Tag, and Validated compares against it, so
            // _Validar runs only when the delimiter really changed.
            this.ewtxtDelimitador.Validated += EwtxtDelimitador_Validated;
            this.ewtxtDelimitador.GotFocus += EwtxtDelimitador_GotFocus;
            prepararFormulario();
        }

        #region Delegados
        public delegate void EventoRefrescoGridGuiaHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised after the template's line list has been rebuilt or cleared, so the host can
        /// refresh its grid of columns.
        /// </summary>
        public event EventoRefrescoGridGuiaHandler RefrescoGridGuia;

        public delegate void EventoTipoGuiaHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised when the user picks a different template type, after _TIPO has already been
        /// updated.
        /// </summary>
        public event EventoTipoGuiaHandler TipoGuia;
        #endregion

        /// <summary>
        /// Public pass-through to BloquearControlesConfiguracion. Passing true enables the
        /// configuration controls, and false disables them.
        /// </summary>
        public void TipoPlantilla(bool lbBloqueo)
        {
            BloquearControlesConfiguracion(lbBloqueo);
        }

        /// <summary>
        /// Remembers the text as it was when focus arrived, for the comparison in
        /// EwtxtDelimitador_Validated.
        /// </summary>
        private void EwtxtDelimitador_GotFocus(object sender, EventArgs e)
        {
            this.ewtxtDelimitador.Tag = this.ewtxtDelimitador.Text;
        }

        private void EwtxtDelimitador_Validated(object sender, EventArgs e)
        {
            // Validation, which also writes the settings into the template, happens only on a real
            // change. Tag is then updated so that leaving the box again without edits does
            // nothing.
            if (this.ewtxtDelimitador.Tag.ToString() != this.ewtxtDelimitador.Text)
            {
                _Validar();
                this.ewtxtDelimitador.Tag = this.ewtxtDelimitador.Text;
            }
        }

        /// <summary>
        /// Fills the template-type combo with a subset of the TipoPlantilla enum, and the mode
        /// combo with every ModoPlantilla value, each as id/description rows.
        /// </summary>
        private void prepararFormulario()
        {
            DataTable _ComboTipoPlantilla = new DataTable();
            _ComboTipoPlantilla.Columns.Add("id", typeof(int));
            _ComboTipoPlantilla.Columns.Add("nombre", typeof(string));
            // When the global flag "wl_solofactu" is set, three accounting-related types are left
            // out. Otherwise the global _Solucion value decides: with 2 every type is listed, with
            // 1 only those three are listed, and with any other value the combo stays empty.
            bool _SoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
            foreach (TipoPlantilla em in Enum.GetValues(typeof(TipoPlantilla)))
            {
                if (_SoloFactu)
                {
                    switch (em)
                    {
                        case Negocio.Clases.TipoPlantilla.CuentasContablesSaldos:
                        case Negocio.Clases.TipoPlantilla.PartidasInventario:
                        case Negocio.Clases.TipoPlantilla.ContabilidadPresupuestaria:
                            continue;
                        default:
                            _ComboTipoPlantilla.Rows.Add((int)em, FUNCTIONS._GetEnumDescription(em));
                            break;
                    }
                }
                else
                {
                    if (EW_GLOBAL._Solucion == 2)
                    {
                        _ComboTipoPlantilla.Rows.Add((int)em, FUNCTIONS._GetEnumDescription(em));
                    }
                    if (EW_GLOBAL._Solucion == 1)
                    {
                        switch (em)
                        {
                            case Negocio.Clases.TipoPlantilla.CuentasContablesSaldos:
                            case Negocio.Clases.TipoPlantilla.PartidasInventario:
                            case Negocio.Clases.TipoPlantilla.ContabilidadPresupuestaria:
                                _ComboTipoPlantilla.Rows.Add((int)em, FUNCTIONS._GetEnumDescription(em));
                                break;
                            default:
                                continue;
                        }
                    }
                }
            }
            // Assigning DataSource selects the first row and raises SelectedIndexChanged. The flag
            // makes the handler ignore that event, so the template is not changed while the form
            // is being built.
            _bIsBinding = true;
            this.ewcomboTipoPlantilla.ValueMember = "id";
            this.ewcomboTipoPlantilla.DisplayMember = "nombre";
            this.ewcomboTipoPlantilla.DataSource = _ComboTipoPlantilla;
            _bIsBinding = false;

            DataTable _ComboModo = new DataTable();
            _ComboModo.Columns.Add("id", typeof(int));
            _ComboModo.Columns.Add("nombre", typeof(string));

            // Rows follow enum order. Because _MODO is later bound to SelectedIndex, the stored
            // mode is the row position, which matches the numeric value only if the enum values
            // run 0, 1, 2 and so on.
            foreach (ModoPlantilla em in Enum.GetValues(typeof(ModoPlantilla)))
            {
                _ComboModo.Rows.Add((int)em, FUNCTIONS._GetEnumDescription(em));
            }
            _bIsBinding = true;
            this.ewcomboModo.ValueMember = "id";
            this.ewcomboModo.DisplayMember = "nombre";
            this.ewcomboModo.DataSource = _ComboModo;
            _bIsBinding = false;

            this.txtSelFichero._ShowPath = false;
            // Confirmation text shown by the file selector before its file is cleared; the text
            // warns that the column mapping will be lost.
            this.txtSelFichero._PreguntaBorrar = "Si elimina el fichero de muestra perderá la información de columnas que tenga mapeadas en Mapeo / Columnas a importar. ¿Desea eliminar el fichero de muestra?";
        }

        /// <summary>
        /// Re-enables the type combo and the file selector. While an existing record is being
        /// edited and a sample file is already set, the selector is made read-only and disabled, so
        /// the sample cannot be swapped.
        /// </summary>
        public void _BloquearControles()
        {
            this.ewcomboTipoPlantilla.Enabled = true;
            this.txtSelFichero._ReadOnly = false;
            this.txtSelFichero.Enabled = true;
            if (_PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && !string.IsNullOrEmpty(this.txtSelFichero._Text))
            {
                this.txtSelFichero._ReadOnly = true;
                this.txtSelFichero.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the date and time format combos, then loads the template's settings into the
        /// controls, selects its type and rebinds the mode combo and the sample-file field to the
        /// template.
        /// </summary>
        public void _Binding()
        {
            this.txtSelFichero._ShowPath = false;
            DataTable _ComboFechaHoraFormato = new DataTable();
            _ComboFechaHoraFormato.Columns.Add("id", typeof(int));
            _ComboFechaHoraFormato.Columns.Add("nombre", typeof(string));

            foreach (FormatosFecha em in Enum.GetValues(typeof(FormatosFecha)))
            {
                _ComboFechaHoraFormato.Rows.Add((int)em, FUNCTIONS._GetEnumDescription(em));
            }
            this.ewcmbFechaFormato.DataSource = _ComboFechaHoraFormato;
            this.ewcmbFechaFormato.ValueMember = "id";
            this.ewcmbFechaFormato.DisplayMember = "nombre";

            DataTable _ComboHoraFormato = new DataTable();
            _ComboHoraFormato.Columns.Add("id", typeof(int));
            _ComboHoraFormato.Columns.Add("nombre", typeof(string));

            foreach (FormatosHora em in Enum.GetValues(typeof(FormatosHora)))
            {
                _ComboHoraFormato.Rows.Add((int)em, FUNCTIONS._GetEnumDescription(em));
            }
            this.ewcmbHoraFormato.DataSource = _ComboHoraFormato;
            this.ewcmbHoraFormato.ValueMember = "id";
            this.ewcmbHoraFormato.DisplayMember = "nombre";

            // A blank _FORMATO gives a fresh CSVConfig with its own defaults; any other value is
            // decoded by idatosConfig._DeserializeCSVConfig.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(_PlantillaDatos._FORMATO)))
                _oCSVCfg = idatosConfig._DeserializeCSVConfig(Convert.ToString(_PlantillaDatos._FORMATO));
            else
                _oCSVCfg = new CSVConfig();

            this.ewtxtDelimitador.Text = _oCSVCfg._DelimitadorCaracter;
            // Changing Checked raises ewchkTabulador_CheckedChanged, which rewrites the delimiter
            // box: it clears the box when checked and puts ";" in it when unchecked. The value set
            // on the line above is kept only if the check state does not change.
            this.ewchkTabulador.Checked = _oCSVCfg._DelimitadorTabulador;
            this.ewchkPrimeraFila.Checked = _oCSVCfg._PrimeraFilaDatos;
            // The stored formats are combo positions, not enum values. A stored number outside the
            // row range makes ComboBox throw on assignment, and reordering FormatosFecha or
            // FormatosHora changes what saved templates mean.
            this.ewcmbFechaFormato.SelectedIndex = _oCSVCfg._FormatoFechas;
            this.ewcmbHoraFormato.SelectedIndex = _oCSVCfg._FormatoHoras;

            this.ewtxtSeparadorDecimal.Text = _oCSVCfg._SeparadorDecimal;
            this.ewtxtSeparadorMiles.Text = _oCSVCfg._SeparadorMiles;
            this.ewtxtBooleanoFalse.Text = _oCSVCfg._BooleanoFalse;
            this.ewtxtBooleanoTrue.Text = _oCSVCfg._BooleanoTrue;


            // _bIsBinding is false here, so selecting the matching row raises the
            // SelectedIndexChanged handler. That handler writes the same _TIPO back, raises
            // TipoGuia and may enable the mode combo or lock the type combo.
            this.ewcomboTipoPlantilla.SelectedIndex = -1;
            foreach (DataRowView ob in this.ewcomboTipoPlantilla.Items)
            {
                if (_PlantillaDatos._TIPO == (int)ob["id"])
                {
                    this.ewcomboTipoPlantilla.SelectedItem = ob;
                    if (_PlantillaDatos._TIPO == TipoPlantillaEtiquetasCabecera)
                    {
                        this._PlantillaDatos._MODO = (int)ModoPlantilla.Importacion;
                        this.ewcomboModo.Enabled = false;
                    }
                }
            }
            // Earlier bindings are cleared first, because WinForms refuses a second binding to the
            // same property. This matters because _Binding runs on every template assignment.
            this.ewcomboModo.DataBindings.Clear();
            this.ewcomboModo.DataBindings.Add("SelectedIndex", _PlantillaDatos, "_MODO", true);

            var db_txtSelFichero = this.txtSelFichero.DataBindings["_SafeFileName"];
            this.txtSelFichero.DataBindings.Clear();
            // Two-way link between the selector's displayed file name and the template's _Muestra
            // field.
            this.txtSelFichero.DataBindings.Add("_SafeFileName", _PlantillaDatos, "_Muestra", true);
            // Outside the new-record and awaiting-code states, the mode combo is enabled and
            // first-row headers are forced on, whatever _PrimeraFilaDatos held.
            if (_PlantillaDatos._TIPO != TipoPlantillaEtiquetasCabecera && _PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                this.ewcomboModo.Enabled = true;
                this.ewchkPrimeraFila.Checked = true;
            }
        }

        /// <summary>
        /// Returns false with _Error_Message set on the first rule that fails. On success it also
        /// has a side effect: every control value, the type, mode and file names are copied into
        /// the template, and _FORMATO is re-serialized.
        /// </summary>
        public bool _Validar()
        {
            _Error_Message = string.Empty;

            // A delimiter is needed only when tab is not checked; the tab checkbox clears the text
            // box when it is checked.
            if (string.IsNullOrWhiteSpace(this.ewtxtDelimitador.Text) && !this.ewchkTabulador.Checked)
            {
                _Error_Message = "No se ha indicado ningún carácter delimitador.";
                return false;
            }

            // The decimal separator is required and the thousands separator is optional, but the
            // two may not match after trimming. For example, "," with "." passes, "," with ","
            // fails, "," with an empty box passes, and an empty decimal box fails whatever the
            // thousands box holds.
            if (!string.IsNullOrWhiteSpace(this.ewtxtSeparadorDecimal.Text) && !string.IsNullOrWhiteSpace(this.ewtxtSeparadorMiles.Text))
            {
                if (this.ewtxtSeparadorDecimal.Text.Trim() == this.ewtxtSeparadorMiles.Text.Trim())
                {
                    _Error_Message = "No se puede indicar el mismo carácter en el separador decimal y en el separador miles.";
                    return false;
                }
            }
            else if (string.IsNullOrWhiteSpace(this.ewtxtSeparadorDecimal.Text))
            {
                _Error_Message = "No se ha indicado ningún carácter en el separador decimal.";
                return false;
            }
            // Same pattern for the boolean values: SI is required and NO may be empty, but they
            // must differ once trimmed. For example, "S"/"N" passes and "S"/" S" fails.
            if (!string.IsNullOrWhiteSpace(this.ewtxtBooleanoFalse.Text) && !string.IsNullOrWhiteSpace(this.ewtxtBooleanoTrue.Text))
            {
                if (this.ewtxtBooleanoFalse.Text.Trim() == this.ewtxtBooleanoTrue.Text.Trim())
                {
                    _Error_Message = "No se puede indicar el mismo carácter en el valor SI y en el valor NO.";
                    return false;
                }
            }
            else if (string.IsNullOrWhiteSpace(this.ewtxtBooleanoTrue.Text))
            {
                _Error_Message = "No se ha indicado ningún carácter en el valor SI.";
                return false;
            }

            if (_oCSVCfg != null)
            {
                _oCSVCfg._DelimitadorCaracter = this.ewtxtDelimitador.Text;
                _oCSVCfg._DelimitadorTabulador = this.ewchkTabulador.Checked;
                _oCSVCfg._PrimeraFilaDatos = this.ewchkPrimeraFila.Checked;
                _oCSVCfg._FormatoFechas = this.ewcmbFechaFormato.SelectedIndex;
                _oCSVCfg._FormatoHoras = this.ewcmbHoraFormato.SelectedIndex;

                _oCSVCfg._SeparadorDecimal = this.ewtxtSeparadorDecimal.Text;
                _oCSVCfg._SeparadorMiles = this.ewtxtSeparadorMiles.Text;
                _oCSVCfg._BooleanoFalse = this.ewtxtBooleanoFalse.Text;
                _oCSVCfg._BooleanoTrue = this.ewtxtBooleanoTrue.Text;

                _PlantillaDatos._FORMATO = idatosConfig._SerializeCSVConfig(_oCSVCfg);
                // The type comes from the combo's value column (the enum number), while the mode
                // is stored as the row index, matching the SelectedIndex binding set in _Binding.
                _PlantillaDatos._TIPO = Convert.ToInt32(this.ewcomboTipoPlantilla.SelectedValue);
                _PlantillaDatos._MODO = this.ewcomboModo.SelectedIndex;
                _PlantillaDatos._Muestra = Path.GetFileName(this.txtSelFichero._FileName.Trim());
                _PlantillaDatos._FicheroOrigen = this.txtSelFichero._FileName.Trim();
            }
            return true;
        }

        /// <summary>
        /// Opens a modal information form on a help page. Its address is a base URL read from a
        /// global variable, with a fixed relative path appended.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            var lofrmInformativo = new frmInformativo(true);
            lofrmInformativo._Web = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/intercambio_generar_csv.html";
            lofrmInformativo.ShowDialog();
        }

        /// <summary>
        /// Tab and a typed delimiter are exclusive. Checking tab empties and disables the box, and
        /// unchecking it restores ";" as the default and enables it again.
        /// </summary>
        private void ewchkTabulador_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ewchkTabulador.Checked)
            {
                this.ewtxtDelimitador.Text = "";
                this.ewtxtDelimitador.Enabled = false;
            }
            else
            {
                this.ewtxtDelimitador.Text = ";";
                this.ewtxtDelimitador.Enabled = true;
            }
        }

        private void txtSelFichero_Load(object sender, EventArgs e)
        {
            
        }

        private void ewcomboTipoPlantilla_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the events raised while prepararFormulario assigns the DataSource.
            if (_bIsBinding)
                return;

            if (this.ewcomboTipoPlantilla.SelectedIndex != -1)
            {
                DataRowView erow = (DataRowView)this.ewcomboTipoPlantilla.Items[this.ewcomboTipoPlantilla.SelectedIndex];
                _PlantillaDatos._TIPO = (int)erow["id"];
                // TipoGuia fires after _TIPO changes, so handlers already see the new type.
                TipoGuia?.Invoke(this, null);
                if (_PlantillaDatos._TIPO == TipoPlantillaEtiquetasCabecera)
                {
                    this._PlantillaDatos._MODO = (int)ModoPlantilla.Importacion;
                    this.ewcomboModo.Enabled = false;
                }
                else
                {
                    // The mode combo and first-row headers are switched on only outside the
                    // new-record and awaiting-code states, the same rule _Binding applies.
                    if (_PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _PlantillaDatos._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
                    {
                        this.ewcomboModo.Enabled = true;
                        this.ewchkPrimeraFila.Checked = true;
                    }

                    // Once a record is being edited, or its code is awaited, the type can no
                    // longer be changed from this combo.
                    if(_PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
                    {
                        this.ewcomboTipoPlantilla.Enabled = false;
                    }
                }                
            }            
        }

        /// <summary>
        /// Runs after the file selector changes. A cleared selection drops existing lines. An
        /// existing file is validated first, then its columns become the template's lines, and the
        /// configuration controls end up disabled so they match the loaded columns.
        /// </summary>
        private void txtSelFichero__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (!this.DesignMode)
            {
                // Passing true enables the configuration controls. They are disabled again below
                // as soon as a file name is present.
                BloquearControlesConfiguracion(true);

                string strExcel = txtSelFichero._FileName;

                // Clearing the sample while editing a record that has lines removes those lines
                // and the file references, and tells the host to refresh its grid.
                if (_PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EditandoRegistro &&
                    string.IsNullOrWhiteSpace(strExcel) && _PlantillaDatos._Lineas != null && _PlantillaDatos._Lineas.Count > 0)
                {
                    _PlantillaDatos._Lineas.Clear();
                    _PlantillaDatos._Muestra = "";
                    _PlantillaDatos._FicheroOrigen = "";
                    RefrescoGridGuia?.Invoke(this, null);
                }

                if (!string.IsNullOrWhiteSpace(strExcel))
                {
                    BloquearControlesConfiguracion(false);
                }

                // A name with no existing file on disk skips loading entirely, and the controls
                // stay disabled from the step above.
                if (File.Exists(strExcel))
                {
                    // _Validar stores the current control values into the template, so the
                    // configuration read on the next line reflects what is on screen.
                    if (_Validar())
                    {
                        CSVConfig lCfgCSV = _PlantillaDatos._ObtenerConfiguracionCSV();

                        try
                        {
                            string lExtension = Path.GetExtension(strExcel).ToLower();
                            // The extension is lowercased before the check, so ".XLSX" also takes
                            // the Excel path. Any other extension is read as delimited text.
                            if (lExtension == ".xls" || lExtension == ".xlsx")
                            {
                                DataTable ldt = new DataTable();
                                CargarDatos._ImportExcel2DataTable(strExcel, ref ldt);
                                // The previous lines are replaced by a new list, with one line for
                                // each column of the imported table.
                                _PlantillaDatos._Lineas = new BindingList<ILineaPlinterD>();
                                string _sTitulo = String.Empty;
                                for (int lc = 0; lc < ldt.Columns.Count; lc++)
                                {
                                    Negocio.Clases.plinter_d _oLinea = new Negocio.Clases.plinter_d();
                                    _oLinea._Cabecera = (Negocio.Mantes.plinter_c)this._PlantillaDatos;
                                    _oLinea._Codigo = _PlantillaDatos._Codigo;
                                    // _MaxLinea is not reset when the list is replaced, so
                                    // numbering continues. For example, with _MaxLinea at 5, three
                                    // columns get line numbers 6, 7 and 8, and _MaxLinea ends at
                                    // 8.
                                    _oLinea._Linea = _PlantillaDatos._MaxLinea + 1;
                                    if (lCfgCSV._PrimeraFilaDatos)
                                        _oLinea._Titulo = ldt.Columns[lc].ColumnName.Trim();
                                    else
                                    {
                                        // Without a header row, the first column is titled "A" and
                                        // each later title is derived from the previous one by
                                        // FUNCTIONS._SumarCarRecursivo.
                                        _oLinea._Titulo = lc == 0 ? "A" : FUNCTIONS._SumarCarRecursivo(_sTitulo);
                                        _sTitulo = _oLinea._Titulo;
                                    }

                                    // New lines start unmapped: no target table or field and no
                                    // default value. A nonzero _IdCampo is what
                                    // txtSelFichero__Evento_Seleccion_Antes treats as a mapping.
                                    _oLinea._IdTabla = 0;
                                    _oLinea._IdCampo = 0;
                                    _oLinea._Auto = false;
                                    _oLinea._Detalle = false;
                                    _oLinea._ValDef = "";
                                    _oLinea._ValDefNombre = "";

                                    _PlantillaDatos._Lineas.Add(_oLinea);
                                    _PlantillaDatos._MaxLinea = _PlantillaDatos._MaxLinea + 1;
                                }

                            }
                            else if ((!string.IsNullOrEmpty(lCfgCSV._DelimitadorCaracter)) || (lCfgCSV._DelimitadorTabulador))
                            {
                                string strLine = string.Empty;
                                int numberOfColumns = 0;
                                char[] delimitadorCaracteres;

                                // Tab takes precedence over the typed character. Split treats each
                                // character of the delimiter string as a separate separator.
                                if (lCfgCSV._DelimitadorTabulador)
                                    delimitadorCaracteres = "\t".ToCharArray();
                                else
                                    delimitadorCaracteres = lCfgCSV._DelimitadorCaracter.ToCharArray();

                                StreamReader reader = new StreamReader(strExcel, Encoding.Default);

                                // Only the first line is read, and it fixes the column count. An
                                // empty file leaves the existing lines as they were. An empty
                                // first line splits into one column with an empty title.
                                if ((strLine = reader.ReadLine()) != null)
                                {
                                    // For example, "Nombre;Precio;Fecha" split on ";" gives three
                                    // lines titled Nombre, Precio and Fecha when the first row
                                    // holds headers, and A followed by two derived titles when it
                                    // does not.
                                    string[] splitData = strLine.Split(delimitadorCaracteres);
                                    numberOfColumns = splitData.Count();

                                    _PlantillaDatos._Lineas = new BindingList<ILineaPlinterD>();
                                    string _sTitulo = String.Empty;
                                    for (int lc = 0; lc < numberOfColumns; lc++)
                                    {
                                        Negocio.Clases.plinter_d _oLinea = new Negocio.Clases.plinter_d();
                                        _oLinea._Cabecera = _PlantillaDatos;
                                        _oLinea._Codigo = _PlantillaDatos._Codigo;
                                        _oLinea._Linea = _PlantillaDatos._MaxLinea + 1;
                                        if (lCfgCSV._PrimeraFilaDatos)
                                            _oLinea._Titulo = splitData[lc].ToString().Trim();
                                        else
                                        {
                                            _oLinea._Titulo = lc == 0 ? "A" : FUNCTIONS._SumarCarRecursivo(_sTitulo);
                                            _sTitulo = _oLinea._Titulo;
                                        }


                                        _oLinea._IdTabla = 0;
                                        _oLinea._IdCampo = 0;
                                        _oLinea._Auto = false;
                                        _oLinea._Detalle = false;
                                        _oLinea._ValDef = "";
                                        _oLinea._ValDefNombre = "";

                                        _PlantillaDatos._Lineas.Add(_oLinea);
                                        _PlantillaDatos._MaxLinea = _PlantillaDatos._MaxLinea + 1;
                                    }
                                }
                                reader.Close();

                            }
                            else
                            {
                                // Reached when the extension is not Excel and neither a delimiter
                                // character nor tab is configured. The grid refresh and the
                                // locking below still run.
                                FUNCTIONS._MessageBox("Se debe informar del caracter separador", "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            }
                            RefrescoGridGuia?.Invoke(this, null);
                            
                            BloquearControlesConfiguracion(false);
                        }
                        catch (IOException ex)
                        {
                            FUNCTIONS._MessageBox("Se ha producido el siguiente error al leer fichero: " + ex.Message, "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.txtSelFichero._FileName = "";
                        }
                        catch (ExcepcionCSV ex)
                        {
                            FUNCTIONS._MessageBox(ex.Message, "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.txtSelFichero._FileName = "";
                        }
                    }
                    else
                    {
                        // When validation fails, its message is shown and the selection is
                        // dropped, so nothing is loaded with invalid settings.
                        if (!string.IsNullOrEmpty(_Error_Message))
                        {
                            FUNCTIONS._MessageBox(_Error_Message, "Aviso configuración CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            this.txtSelFichero._FileName = "";
                        }

                    }
                }
            } 
        }

        /// <summary>
        /// Returning false cancels the new selection. That happens only when at least one current
        /// line has a target field and the user answers No. Every line is cast to plinter_d for the
        /// check.
        /// </summary>
        private bool txtSelFichero__Evento_Seleccion_Antes(object sender)
        {
            if (_PlantillaDatos._Lineas.Count > 0)
            {
                bool hayMapeados = false;
                foreach (ILineaPlinterD oLinea in _PlantillaDatos._Lineas)
                {
                    if (((Negocio.Clases.plinter_d)oLinea)._IdCampo != 0)
                    {
                        hayMapeados = true;
                        break;
                    }
                }
                if (hayMapeados && FUNCTIONS._MessageBox("Existe un fichero de muestra cuyas columnas han sido mapeadas en Mapeo / Columnas a importar," +
                    " alguna tiene valor en la columna: Campo destino. Si selecciona un nuevo fichero, se cargarán las columnas del nuevo fichero y perderá el mapeo contra los campos destino. ¿Desea" +
                    " cargar un nuevo fichero? ", "Sobreescribir fichero", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sets Enabled on every configuration control to the argument, so true unlocks and false
        /// locks. The type combo is the exception: it stays disabled while the record is being
        /// edited or its code is awaited, even when true is passed.
        /// </summary>
        private void BloquearControlesConfiguracion(bool lbBloqueo)
        {
            this.ewcomboTipoPlantilla.Enabled = lbBloqueo;
            if(_PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _PlantillaDatos._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                this.ewcomboTipoPlantilla.Enabled = false;
            }

            this.ewtxtDelimitador.Enabled = lbBloqueo;
            this.ewchkTabulador.Enabled = lbBloqueo;
            this.ewchkPrimeraFila.Enabled = lbBloqueo;

            this.ewcmbFechaFormato.Enabled = lbBloqueo;
            this.ewcmbHoraFormato.Enabled = lbBloqueo;
            this.ewtxtSeparadorDecimal.Enabled = lbBloqueo;
            this.ewtxtSeparadorMiles.Enabled = lbBloqueo;
            this.ewtxtBooleanoTrue.Enabled = lbBloqueo;
            this.ewtxtBooleanoFalse.Enabled = lbBloqueo;
        }
    }
}
