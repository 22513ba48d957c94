/*
 * Loads, for one company, the history of its prorrata configuration changes up to today and shows
 * it in a read-only grid. The constructor runs the designer setup, then Constructor, then picks
 * the company code and percentage mask and runs a SQL query that fills _dtHistorico. OnLoad, which
 * runs later, builds the grid columns and binds them to that table. Binding works because each
 * column's Name equals an alias in the query, so query aliases and column names must be changed
 * together.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.db;
using brinoria.@global;
using brinoria.empresa;

namespace brinoria.formul.Forms
{
    public partial class frmHistoPrcProrrata : FormDialog
    {
        #region Variables Globales
        /// <summary>
        /// Filled once by the constructor's query and bound as the grid's DataSource. In design
        /// mode it stays empty and has no columns.
        /// </summary>
        private System.Data.DataTable _dtHistorico = new System.Data.DataTable();
        /// <summary>
        /// Company code used in the query's empresa filter. It stays empty in design mode.
        /// </summary>
        private String _cEmpresa = "";
        /// <summary>
        /// Percentage mask that Configurar_Grid turns into the display format of the percentage
        /// column.
        /// </summary>
        private String _cMascaraPrc = "";
        #endregion Variables Globales     

        #region Constructor
        public frmHistoPrcProrrata(Empresa toEmpresa)
        {
            InitializeComponent();

            // Constructor sets the screen options and default company values. The block below may
            // replace those defaults, so it must run after this call.
            Constructor();

            if (!DesignMode)
            {
                // A null Empresa or a blank code falls back to the session globals wc_empresa and
                // wc_tpc, which are the same values Constructor already set.
                if (toEmpresa is null || string.IsNullOrWhiteSpace(toEmpresa._Codigo))
                {
                    _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    _cMascaraPrc = Convert.ToString(EW_GLOBAL._GetVariable("wc_tpc"));
                }
                else
                {
                    _cEmpresa = toEmpresa._Codigo;
                    _cMascaraPrc = toEmpresa._PicPorcent;
                }

                // Only the date part of the current time is passed to the query. The fecha<=
                // filter therefore compares against today's date, not the current moment.
                var dtpActual = DateTime.Now;

                // Placeholders {0} to {3} are computed columns, {4} is the company literal, {5} is
                // the table and {6} is the date limit. Style 103 in CONVERT renders dd/mm/yyyy,
                // and LEFT keeps its 10 characters. When a flag is not 1, the dependent columns
                // come back as space strings or a zero percentage. For example, a row with
                // aplprorrat=0 shows no activation date, no régimen and 0. Rows are ordered newest
                // first.
                const string SENTENCIA = "select ejercicio, fecha, hora, aplprorrat, bajprorrat, " +
                                           "{0} as finprorrat, " +
                                           "{1} as ffiprorrat, " +
                                           "{2} as tipprorrat, " +
                                           "{3} as prcprorrat " +
                                           "from {5} where empresa={4} and fecha<={6} order by ejercicio desc, fecha desc, hora desc";

                // Each DB.SQLIif call receives a condition and two alternative expressions. The
                // type column nests two calls: aplprorrat=1 with tipprorrat=1 yields 'General',
                // aplprorrat=1 with any other tipprorrat yields 'Especial', and aplprorrat not 1
                // yields blanks.
                string cSentencia = String.Format(SENTENCIA,
                                                  DB.SQLIif("aplprorrat=1", "LEFT(CONVERT(VARCHAR, finprorrat, 103), 10)", "'          '"),
                                                  DB.SQLIif("bajprorrat=1", "LEFT(CONVERT(VARCHAR, ffiprorrat, 103), 10)", "'          '"),
                                                  DB.SQLIif("aplprorrat=1", DB.SQLIif("tipprorrat=1", "'General'", "'Especial'"), "'        '"),
                                                  DB.SQLIif("aplprorrat=1", "prcprorrat", " 000000.0000"),
                                                  DB.SQLString(_cEmpresa),
                                                  DB.SQLDatabase("comunes", "histprtprc"),
                                                  DB.SQLString(dtpActual.Date));

                // The result replaces the table through the ref argument. The grid binds to it
                // later, in OnLoad.
                DB.SQLExec(cSentencia, ref _dtHistorico);
            }
        }

        /// <summary>
        /// Shared setup that runs right after InitializeComponent and before the company values are
        /// chosen.
        /// </summary>
        private void Constructor()
        {
            if (!DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;

                // Screen identifier passed to the FormDialog base.
                _Pantalla = "HISTCFGPRT";

                // The cancel button is hidden, and the accept button moves to the cancel button's
                // horizontal position.
                btDocCancelar1.Visible = false;
                btDocAceptar1.Left = btDocCancelar1.Left;

                // These default values are overwritten by the constructor when it receives an
                // Empresa with a non-blank code.
                _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                _cMascaraPrc = Convert.ToString(EW_GLOBAL._GetVariable("wc_tpc"));
            }
        }
        #endregion Constructor

        #region Métodos 

        /// <summary>
        /// The base OnLoad runs first, then the columns are built. By this point the constructor
        /// has already filled _dtHistorico and set _cMascaraPrc.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Configurar_Grid();
        }

        #endregion Métodos

        #region Control Grid
        /// <summary>
        /// Builds nine read-only columns by hand, binds the grid to _dtHistorico, and maps every
        /// column to the field with the same name.
        /// </summary>
        private void Configurar_Grid()
        {
            brinoria.ewbase.ewMascara oMascaraGridPrt = new brinoria.ewbase.ewMascara(_cMascaraPrc);

            // This must be false before DataSource is set at the end of this method. Otherwise
            // binding would add a column for every query field beside the ones defined here.
            ewgridHistorico.AutoGenerateColumns = false;
            ewgridHistorico.AllowUserToOrderColumns = false;
            ewgridHistorico.AllowUserToResizeColumns = false;
            ewgridHistorico.AllowUserToResizeRows = false;
            ewgridHistorico.AllowUserToAddRows = false;

            //Ejercicio
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oEjercicio = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            oEjercicio.Name = "Ejercicio";
            oEjercicio.HeaderText = "Ejercicio";
            oEjercicio.ValueType = Type.GetType("System.String");
            oEjercicio.Width = 90;
            oEjercicio.ReadOnly = true;
            oEjercicio.Visible = true;
            oEjercicio._NoParar = false;
            oEjercicio.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oEjercicio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oEjercicio);

            //Fecha
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oFecha = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            oFecha.Name = "Fecha";
            oFecha.HeaderText = "Fecha cambio";
            oFecha.ValueType = Type.GetType("System.DateTime");
            oFecha.Width = 115;
            oFecha.ReadOnly = true;
            oFecha.Visible = true;
            oFecha._NoParar = false;
            oFecha.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oFecha);

            //Hora de cambio
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oHora = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            oHora.Name = "Hora";
            oHora.HeaderText = "Hora cambio";
            oHora.ValueType = Type.GetType("System.String");
            oHora.Width = 115;
            oHora.ReadOnly = true;
            oHora.Visible = true;
            oHora._NoParar = false;
            oHora.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oHora.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oHora);

            //Aplicar prorrata
            objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn oAplicarPrt = new objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            // This name matches the query field aplprorrat, which the binding loop uses to feed
            // the check box.
            oAplicarPrt.Name = "aplprorrat";
            oAplicarPrt.HeaderText = "Aplicar prorrata";
            oAplicarPrt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oAplicarPrt.ValueType = Type.GetType("System.Boolean");
            oAplicarPrt.Width = 100;
            oAplicarPrt.Visible = true;
            oAplicarPrt._NoParar = false;
            oAplicarPrt.ReadOnly = true;
            oAplicarPrt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oAplicarPrt);

            //Fecha activación
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oFechaAct = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            // The query already delivers finprorrat as formatted text, or as spaces when prorrata
            // is not applied, so the column holds strings.
            oFechaAct.Name = "finprorrat";
            oFechaAct.HeaderText = "Fecha activación";
            oFechaAct.ValueType = Type.GetType("System.String");
            oFechaAct.Width = 125;
            oFechaAct.ReadOnly = true;
            oFechaAct.Visible = true;
            oFechaAct._NoParar = false;
            oFechaAct.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oFechaAct.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oFechaAct);

            //Baja prorrata
            objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn oBajarPrt = new objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            oBajarPrt.Name = "bajprorrat";
            oBajarPrt.HeaderText = "Baja";
            oBajarPrt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oBajarPrt.ValueType = Type.GetType("System.Boolean");
            oBajarPrt.Width = 100;
            oBajarPrt.Visible = true;
            oBajarPrt._NoParar = false;
            oBajarPrt.ReadOnly = true;
            oBajarPrt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oBajarPrt);

            //Fecha baja
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oFechaBaja = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            // ffiprorrat is likewise preformatted text, or blank when bajprorrat is not 1.
            oFechaBaja.Name = "ffiprorrat";
            oFechaBaja.HeaderText = "Fecha baja";
            oFechaBaja.ValueType = Type.GetType("System.String");
            oFechaBaja.Width = 125;
            oFechaBaja.ReadOnly = true;
            oFechaBaja.Visible = true;
            oFechaBaja._NoParar = false;
            oFechaBaja.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oFechaBaja.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oFechaBaja);

            //Tipo prorrata
            objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn oTipoPrt = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            oTipoPrt.Name = "tipprorrat";
            oTipoPrt.HeaderText = "Régimen";
            oTipoPrt.ValueType = Type.GetType("System.DateTime");
            oTipoPrt.Width = 95;
            oTipoPrt.ReadOnly = true;
            oTipoPrt.Visible = true;
            oTipoPrt._NoParar = false;
            oTipoPrt.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oTipoPrt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewgridHistorico.Columns.Add(oTipoPrt);

            //Porcentaje prorrata
            objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn oPrcProrrata = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            // Shows the percentage with 4 decimal places, formatted through the mask built from
            // _cMascaraPrc. Fill mode makes this column take whatever width the fixed-width
            // columns leave.
            oPrcProrrata.Name = "prcprorrat";
            oPrcProrrata.HeaderText = "% Prorrata";
            oPrcProrrata.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            oPrcProrrata.Width = 97;
            oPrcProrrata.Visible = true;
            oPrcProrrata.ReadOnly = true;
            oPrcProrrata._NoParar = false;
            oPrcProrrata.ValueType = Type.GetType("System.Decimal");
            oPrcProrrata.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            oPrcProrrata.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oPrcProrrata.DefaultCellStyle.Format = oMascaraGridPrt._Mascara_Net;
            oPrcProrrata.DecimalPlaces = 4;
            oPrcProrrata.Maximum = 100;
            oPrcProrrata.Minimum = 0;
            oPrcProrrata.Increment = 1;
            oPrcProrrata.ThousandsSeparator = false;
            oPrcProrrata.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridHistorico.Columns.Add(oPrcProrrata);

            // DataSource is assigned only after all columns exist, so the grid creates no extra
            // columns.
            ewgridHistorico.DataSource = _dtHistorico;

            // Gives each column a DataPropertyName equal to its Name, which ties it to the
            // same-named query field. Renaming a column here or an alias in the query breaks that
            // link.
            foreach (DataGridViewColumn column in ewgridHistorico.Columns)
            {
                column.DataPropertyName = column.Name;
            }
        }
        #endregion Control Grid

        /// <summary>
        /// Sets DialogResult to OK rather than Cancel.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }
    }
}
