/*
 * Shows the account validation incidents of an import in a read-only grid, along with a footer
 * that details the selected incident and a label counting how many accounts will be imported.
 * Assigning _ImportaXDiario drives everything: it rebinds the grid to the import's incident list,
 * builds the columns on the first binding only, and recomputes the count label and
 * _TodosRegistrosErroneos. Moving the current cell fires CurrentCellChanged, which reads the bound
 * incident and fills the footer. Every numeric column takes its format and range from one amount
 * mask that is read when the control is constructed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Interficies;
using gardenix.imexasi.Negocio.Enums;
using brinoria.images.Properties;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using ewbase = brinoria.ewbase;
using global =  brinoria.global;

namespace gardenix.imexasi.Visual.UserControls
{
    public partial class AsistenteImportacionValidacionCuentas : UserControl
    {
        /// <summary>
        /// Amount mask resolved from the global mask lookup when the control is created;
        /// CrearColumnaNumeric copies its decimals, .NET format and min/max range into each numeric
        /// column.
        /// </summary>
        ewbase.ewMascara _oMascaraImporte = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// Wrapper around the import's incident list that serves as the grid's data source;
        /// ConfigurarGrid rebuilds it on every non-null assignment.
        /// </summary>
        BindingList<IncidenciaLineaCuenta> _oCuentas;
        ImportacionXDiario _oImportaXDiario;

        /// <summary>
        /// Trimmed label read from the global variables once per instance; it is spliced into the
        /// headers of the tax type and tax percentage columns.
        /// </summary>
        string _cIva = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_iva")).Trim();
        string _cTitulo = "";
        /// <summary>
        /// Definimos o devolvemos la importación por el diario.
        /// </summary>
        public ImportacionXDiario _ImportaXDiario
        {
            get
            {
                return _oImportaXDiario;
            }
            set
            {
                // Reconfiguration happens only when a different reference is assigned, so
                // assigning the same object again does not rebind the grid or recount, even if its
                // contents changed. Assigning null clears the grid's data source and the count
                // label.
                if(_oImportaXDiario != value)
                {
                    _oImportaXDiario = value;
                    ConfigurarGrid();
                    ConfigurarLabelRegistros();
                }
            }
        }

        /// <summary>
        /// Definimos o devolvemos el título del panel.
        /// </summary>
        public string _Titulo
        {
            get
            {
                return _cTitulo;
            }
            set
            {
                // The title is pushed to the title panel only when it actually changes.
                if(_cTitulo != value)
                {
                    _cTitulo = value;

                    ewPanelTituloIncidencias._Titulo = _cTitulo;
                }
            }
        }

        /// <summary>
        /// Set only by ConfigurarLabelRegistros, so it stays false until a non-null import is
        /// assigned, and it keeps its last value when null is assigned afterwards.
        /// </summary>
        private bool _lTodosRegistrosErroneos;
        public bool _TodosRegistrosErroneos
        {
            get
            {
                return _lTodosRegistrosErroneos;
            }
        }

        public AsistenteImportacionValidacionCuentas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Configuramos la etiqueta de registros para mostrar cuatos registros tenemos y cuantos se van a importar
        /// </summary>
        private void ConfigurarLabelRegistros()
        {
            int lnErrores = 0;
            int lnCount = 0;

            if (_oImportaXDiario == null)
            {
                lblRegistros.Text = "";
                return;
            }

            lnCount = _oImportaXDiario._Cuentas.Count();
            // Only incidents of type Error are subtracted from the importable total; each one
            // counts as one account. Aviso incidents do not reduce the count.
            lnErrores = _oImportaXDiario._Validacion._IncidenciasCuentas.Where(lin => lin._TipoIncidencia == TipoValidacion.Error).Count();

            // Uses <= so that an import with no accounts also counts as all-erroneous: 0 accounts
            // and 0 errors gives true. With 10 accounts and 3 errors the result is false, and the
            // label reads "Se importarán 7 cuentas de un total de 10".
            _lTodosRegistrosErroneos = lnCount <= lnErrores;

            // Automatic styling is switched off before the red or black colour is assigned, so the
            // colour set on the next line is the one applied.
            lblRegistros._PropiedadesDeEstilos._AplicarEstilos = false;
            lblRegistros.ForeColor = (_lTodosRegistrosErroneos) ? Color.Red : Color.Black;

            lblRegistros.Text = "S" + "e importarán " + (lnCount - lnErrores).ToString() + " " + "cuentas" + " de un total de " + lnCount.ToString();
        }

        /// <summary>
        /// Configuramos el pie de para mostrar el mensaje informativo.
        /// </summary>
        /// <param name="loIncid"></param>
        private void ConfigurarPie(IncidenciaLineaCuenta loIncid)
        {
            // The incident type's enum name, the account code and the account name go in the
            // footer label, and the full description goes in the read-only multiline box below it.
            lblIncidencia.Text = loIncid._TipoIncidencia.ToString().Trim() + " - " + "Cuenta: " + loIncid._Codigo + " - " + loIncid._Nombre;
            txtPie.Text = loIncid._Descripcion; //Mostramos la descripción de la incidencia en el panel de los mensajes.
        }

        /// <summary>
        /// Aqui pasamos la lista a bindinglist para enlazar el grid con los datos de la lista.
        /// Creamos la columna con imagen del resultado, y 
        /// creamos las columnas de texto y numéricas para el resto de las columnas.
        /// </summary>
        private void ConfigurarGrid()
        {
            // A null import only unbinds the data; any columns already created stay in the grid
            // for the next binding.
            if (_oImportaXDiario == null)
            {
                gridIncidencias.DataSource = null;
                return;
            }

            //Lo ponemos con nombres de propiedades de la clase.
            _oCuentas = new BindingList<IncidenciaLineaCuenta>(_oImportaXDiario._Validacion._IncidenciasCuentas);

            // Automatic column generation is turned off before the data source is set, so binding
            // does not add a column for every property and only the columns built below appear.
            gridIncidencias.AutoGenerateColumns = false;
            gridIncidencias.DataSource = _oCuentas;

            /// Como las columnas ya existen, no las creamos de nuevo
            if (gridIncidencias.Columns.Contains("_TipoIncidencia"))
                return;

            // Column filtering and the CurrentCellChanged handler are set up only on the first
            // build, because later calls return at the Contains check above; this keeps the
            // handler from being attached more than once.
            gridIncidencias._FiltrarPorColumna = true;

            gridIncidencias.CurrentCellChanged += new EventHandler(gridIncidencias_CurrentCellChanged);
        
            // Image column bound to _TipoIncidencia. Its image dictionary is keyed by the
            // TipoValidacion names Error and Aviso, matching the bound enum values.
            ewDataGridViewTextAndImageColumn oColTipoValidacion = new ewDataGridViewTextAndImageColumn();
            oColTipoValidacion.Name = "_TipoIncidencia";
            oColTipoValidacion.HeaderText = "Resultado";
            oColTipoValidacion._ListImages = new Dictionary<string, Image>();
            oColTipoValidacion._ListImages.Add(TipoValidacion.Error.ToString(), Resources.error_warning_red_16);
            oColTipoValidacion._ListImages.Add(TipoValidacion.Aviso.ToString(), Resources.warning_16);
            oColTipoValidacion.Width = 90;
            oColTipoValidacion.Visible = true;
            oColTipoValidacion.ReadOnly = true;
            oColTipoValidacion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oColTipoValidacion.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oColTipoValidacion.SortMode = DataGridViewColumnSortMode.Automatic;
            oColTipoValidacion.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            oColTipoValidacion.DataPropertyName = "_TipoIncidencia";
            gridIncidencias.Columns.Add(oColTipoValidacion);

            // Each text column uses the same string for its Name and its DataPropertyName. All of
            // them are created with fill off, visible and read-only.
            CrearColumnaText("_Codigo", "Código", "_Codigo", 100, false, true, true);
            CrearColumnaText("_Nombre", "Nombre", "_Nombre", 200, false, true, true);
            CrearColumnaText("_NombreLargo", "Nombre largo", "_NombreLargo", 140, false, true, true);
            CrearColumnaText("_NombreAmpliado", "Nombre ampliado", "_NombreAmpliado", 140, false, true, true);
            CrearColumnaText("_Divisa", "Divisa", "_Divisa", 60, false, true, true);
            CrearColumnaText("_IDNIF", "Id. Nif", "_IDNIF", 60, false, true, true);
            CrearColumnaText("_CIF", "CIF", "_CIF", 60, false, true, true);
            CrearColumnaText("_CIFNEW", "CIF Nuevo", "_CIFNEW", 60, false, true, true);
            CrearColumnaText("_Direccion", "Dirección", "_Direccion", 90, false, true, true);
            CrearColumnaText("_CPostal", "CP", "_CPostal", 60, false, true, true);
            CrearColumnaText("_Poblacion", "Población", "_Poblacion", 100, false, true, true);
            CrearColumnaText("_Provincia", "Provincia", "_Provincia", 100, false, true, true);
            CrearColumnaText("_Pais", "Pais", "_Pais", 80, false, true, true);
            CrearColumnaText("_Email", "Email", "_Email", 120, false, true, true);
            CrearColumnaText("_TipoIVA", "Tipo " + _cIva, "_TipoIVA", 80, false, true, true);
            // The percentage columns go through the numeric builder with visible and read-only
            // set, so they share the amount mask's decimals and range.
            CrearColumnaNumeric("_PorcenIVA", "% " + _cIva, "_PorcenIVA", 80, true, true);
            CrearColumnaNumeric("_PorcenRec", "% Rec.", "_PorcenRec", 80, true, true);
            CrearColumnaText("_ClaveIRPF", "Clave IRPF", "_ClaveIRPF", 90, false, true, true);
            CrearColumnaNumeric("_PorcenIRPF", "% IRPF", "_PorcenIRPF", 80, true, true);
            CrearColumnaText("_Plan1", "Plan 1", "_Plan1", 80, false, true, true);
            CrearColumnaText("_Plan2", "Plan 2", "_Plan2", 80, false, true, true);
        }

        /// <summary>
        /// Cuando cambia la celda actual enviamos la descripción de la incidencia para mostrarla en el panel de mensajes.
        /// </summary>
        private void gridIncidencias_CurrentCellChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid has no rows, for example after the data source has
            // been cleared.
            if (gridIncidencias.CurrentRow == null)
                return;

            // The cast relies on ConfigurarGrid binding every row to an IncidenciaLineaCuenta from
            // _oCuentas.
            IncidenciaLineaCuenta loIncid = (IncidenciaLineaCuenta)gridIncidencias.CurrentRow.DataBoundItem;

            ConfigurarPie(loIncid);
        }
        
        /// <summary>
        /// Creamos las columnas de texto
        /// </summary>
        /// <param name="tcName"></param>
        /// <param name="tcHeader"></param>
        /// <param name="tcDataProperty"></param>
        /// <param name="tnWidth"></param>
        private void CrearColumnaText(string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = false)
        {
            using (ewDataGridViewTextBoxColumn oColDefecto = new ewDataGridViewTextBoxColumn())
            {
                oColDefecto.Name = tcName;
                oColDefecto.HeaderText = tcHeader;
                oColDefecto.ValueType = typeof(string);
                oColDefecto.Width = tnWidth;
                oColDefecto.Visible = tlVisible;
                oColDefecto.ReadOnly = tlReadOnly;
                oColDefecto.DataPropertyName = tcDataProperty;
                // Only columns that ask for fill stretch to take up the remaining width; every
                // other column keeps the width it was given.
                if (tlFill) { oColDefecto.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; }
                gridIncidencias.Columns.Add(oColDefecto);
            }
        }

        /// <summary>
        /// Creamos las columnas de importe.
        /// </summary>
        /// <param name="tcName"></param>
        /// <param name="tcHeader"></param>
        /// <param name="tcDataProperty"></param>
        /// <param name="tnWidth"></param>
        private void CrearColumnaNumeric(string tcName, string tcHeader, string tcDataProperty, int tnWidth, bool tlVisible = true, bool tlReadOnly = false)
        {
            using (DataGridViewNumericUpDownColumn oColNum = new DataGridViewNumericUpDownColumn())
            {
                oColNum.Name = tcName;
                oColNum.HeaderText = tcHeader;
                oColNum.ValueType = typeof(decimal);
                oColNum.Width = tnWidth;
                oColNum.Visible = tlVisible;
                oColNum.ReadOnly = tlReadOnly;

                oColNum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                oColNum.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                oColNum.DataPropertyName = tcDataProperty;
                oColNum.SortMode = DataGridViewColumnSortMode.Automatic;
                oColNum.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                // All numeric columns, the percentage ones included, take the amount mask's
                // settings. For example, a mask with 2 decimals shows every percentage with two
                // decimal places and limits it to the mask's range.
                oColNum.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                oColNum.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                oColNum.Maximum = _oMascaraImporte._Rango_Max;
                oColNum.Minimum = _oMascaraImporte._Rango_Min;
                // Each click of the spinner steps the value by 1, and values are shown without a
                // thousands separator.
                oColNum.Increment = 1;//Cantidad que se incrementa en cada click el NumericUpDown
                oColNum.ThousandsSeparator = false;
                gridIncidencias.Columns.Add(oColNum);
            }
        }
    }
}
