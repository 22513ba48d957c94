/*
 * Lists the terminals returned by ValidaFramework48._GetTerminalesNoCompatibles in a maintenance
 * grid and lets the user delete them. Outside the designer, the constructor builds the columns,
 * sets up the browser button and hooks the delete event, in that order. ConfigurarGrid finishes by
 * binding the grid to _tablaTerminales, which loads the table once and caches it. Deleting a row
 * runs a DELETE on FWORK in the ZALLAVIASYS database before the grid drops the row, matching it by
 * its Terminal cell. The nested Terminal and Clave classes are the row and key types given to the
 * ewManteTRel base.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using sage._50;
using Microsoft.Win32;
using brinoria.db;
using System.ComponentModel;
using System.Diagnostics;

namespace brinoria.objetos.UserControls
{
    public partial class gridTerminalNoCompatible : brinoria.ewbase.ewManteTRel<gridTerminalNoCompatible.Terminal, gridTerminalNoCompatible.Clave>
    {
        /// <summary>
        /// Cache behind _tablaTerminales. It is null until the first read, and nothing in this
        /// class clears it, so later reads return the same table without reloading.
        /// </summary>
        System.Data.DataTable dtTablaTerminales;


        /// <summary>
        /// Stores the text in titulo and also shows it on the title panel. ConfigurarGrid hides
        /// that panel at run time, so outside the designer the text stays hidden unless the panel
        /// is made visible again.
        /// </summary>
        public string _Titulo
        {
            get { return titulo; }
            set
            {
                titulo = value;
                this.ewPanelTituloTerminalNoCompatible._Titulo = value;
            }
        }

        /// <summary>
        /// Gives read-only access to the grid field. The designer code calls SuspendLayout, Name
        /// and ResumeLayout through this property, so it must return the same object the field
        /// holds once created.
        /// </summary>
        public brinoria.objetos.UserControls.Mantegrid _Mantegrid { get { return this.mtgTerminalNoCompatible; } }


        /// <summary>
        /// The getter returns this default until _Titulo is set, even though the designer writes a
        /// different title straight to the panel.
        /// </summary>
        private string titulo = "Propiedades";
        /// <summary>
        /// Text placed in the bottom info label when the grid is configured.
        /// </summary>
        private string _cMensajeOrdenadoresNoCompatibles = "";
        private brinoria.botones.btBrowser _btBrowTerminalNoCompatible = new brinoria.botones.btBrowser();
        private brinoria.botones.btMante _btManteTerminalNoCompatible = new brinoria.botones.btMante();


        /// <summary>
        /// Skipping setup at design time keeps the designer from loading the terminal table and
        /// touching the database. The process-name check covers a host named devenv where the usage
        /// mode does not report design time. ConfigurarGrid must follow InitializeComponent, which
        /// creates the controls it configures.
        /// </summary>
        public gridTerminalNoCompatible()
        {
            InitializeComponent();
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime && !(Process.GetCurrentProcess().ProcessName == "devenv"))
            {
                ConfigurarGrid();
                ConfigurarBrowMante();
                this.mtgTerminalNoCompatible._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(mtgTerminalNoCompatible_Row_Delete_Before);
            }
        }

        /// <summary>
        /// Runs before the grid drops the row. The terminal is deleted from FWORK in ZALLAVIASYS
        /// only while tlOk is still true, so a cancelled deletion leaves the database untouched.
        /// </summary>
        private void mtgTerminalNoCompatible_Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // The grid passes tlOk by reference, so when it is already false nothing is deleted.
            // This handler only reads tlOk and leaves it as it was.
            if (tlOk)
            {
                // Reads the key from the column named Terminal, trimmed. That column's Name, set
                // in ConfigurarGrid, must stay Terminal for this lookup to find the cell.
                String lcTerminal = tdgvRowDelete.Cells["Terminal"].Value.ToString().Trim();
                // Single quotes are doubled so the name stays inside one SQL string literal; for
                // example, a terminal PC'1 becomes 'PC''1'. The table reference comes from
                // DB.SQLDatabase, given the database and table names.
                DB.SQLExec(string.Format("DELETE FROM {0} WHERE TERMINAL = '{1}' ;", DB.SQLDatabase("ZALLAVIASYS", "FWORK"), lcTerminal.Replace("'", "''")));
            }
        }

        public System.Data.DataTable _tablaTerminales
        {
            get
            {
                // The first read loads from ValidaFramework48._GetTerminalesNoCompatibles. If that
                // call returns null, the next read tries again.
                if (dtTablaTerminales == null)
                    dtTablaTerminales = ValidaFramework48._GetTerminalesNoCompatibles();
                return dtTablaTerminales;
            }
        }


        /// <summary>
        /// Clears any designer columns and turns off auto-generation, so the grid shows only the
        /// eight columns added below, each bound by DataPropertyName. The add button and title
        /// panel are hidden, and every column is read-only.
        /// </summary>
        private void ConfigurarGrid()
        {            
            this.ewInfoOrdNOCom.Text = _cMensajeOrdenadoresNoCompatibles;
            this.mtgTerminalNoCompatible._Grid.Columns.Clear();
            this.mtgTerminalNoCompatible._Grid.AutoGenerateColumns = false;
            this.mtgTerminalNoCompatible._Grid.AllowUserToResizeRows = false;
            this.mtgTerminalNoCompatible._Grid.AllowUserToOrderColumns = false;
            this.mtgTerminalNoCompatible._Anadir_Visible = false;
            this.ewPanelTituloTerminalNoCompatible.Visible = false;
            #region Columnas

            // Date column bound to the Modified field, centred and not resizable. It is named
            // Fecha, while its data field keeps the name Modified.
            using (Mantegrid.CalendarColumn dataGridViewColumnFecha = new Mantegrid.CalendarColumn())
            {
                dataGridViewColumnFecha.Name = "Fecha";
                dataGridViewColumnFecha.HeaderText = "Fecha";
                dataGridViewColumnFecha.Visible = true;
                dataGridViewColumnFecha.DataPropertyName = "Modified";
                dataGridViewColumnFecha.Resizable = DataGridViewTriState.False;
                dataGridViewColumnFecha.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewColumnFecha.ReadOnly = true;
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnFecha);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn dataGridViewColumnTerminal = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dataGridViewColumnTerminal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                // This Name must stay Terminal, because the delete handler looks the cell up by
                // it.
                dataGridViewColumnTerminal.Name = "Terminal";
                dataGridViewColumnTerminal.DataPropertyName = "Terminal";
                dataGridViewColumnTerminal.HeaderText = "Terminal";
                dataGridViewColumnTerminal.ValueType = typeof(String);
                dataGridViewColumnTerminal.Width = 100;
                dataGridViewColumnTerminal.ToolTipText = "Terminal";
                dataGridViewColumnTerminal.Resizable = DataGridViewTriState.True;
                dataGridViewColumnTerminal.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewColumnTerminal.ReadOnly = true;
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnTerminal);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn dataGridViewColumnUltUsuario = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                // Sized to its header text instead of filling. Its header ends in a slash and the
                // next column's header is 'grupo', so the two headers read as one label.
                dataGridViewColumnUltUsuario.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
                dataGridViewColumnUltUsuario.Name = "UltUsuario";
                dataGridViewColumnUltUsuario.DataPropertyName = "UltUsuario";
                dataGridViewColumnUltUsuario.HeaderText = "Último acceso usuario/";
                dataGridViewColumnUltUsuario.ValueType = typeof(String);
                dataGridViewColumnUltUsuario.Width = 55;
                dataGridViewColumnUltUsuario.ToolTipText = "Último acceso usuario";
                dataGridViewColumnUltUsuario.Resizable = DataGridViewTriState.True;
                dataGridViewColumnUltUsuario.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewColumnUltUsuario.ReadOnly = true;
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnUltUsuario);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn dataGridViewColumnGrupo = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dataGridViewColumnGrupo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewColumnGrupo.Name = "UltGrupo";
                dataGridViewColumnGrupo.DataPropertyName = "UltGrupo";
                dataGridViewColumnGrupo.HeaderText = "grupo";
                dataGridViewColumnGrupo.ValueType = typeof(String);
                dataGridViewColumnGrupo.Width = 100;
                dataGridViewColumnGrupo.ToolTipText = "Último acceso grupo";
                dataGridViewColumnGrupo.Resizable = DataGridViewTriState.True;
                dataGridViewColumnGrupo.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewColumnGrupo.ReadOnly = true;
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnGrupo);
            }

            // This column and the next two show the EstFramework48, VerWindows and VerSage50
            // fields as read-only fill columns that cannot be sorted.
            using (Mantegrid.ewDataGridViewTextBoxColumn dataGridViewColumnEstFramework = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dataGridViewColumnEstFramework.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewColumnEstFramework.Name = "EstFramework48";
                dataGridViewColumnEstFramework.DataPropertyName = "EstFramework48";
                dataGridViewColumnEstFramework.HeaderText = "Estado de Framework 4.8";
                dataGridViewColumnEstFramework.ValueType = typeof(String);
                dataGridViewColumnEstFramework.Width = 100;
                dataGridViewColumnEstFramework.ToolTipText = "Estado de Framework 4.8";
                dataGridViewColumnEstFramework.Resizable = DataGridViewTriState.True;
                dataGridViewColumnEstFramework.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewColumnEstFramework.ReadOnly = true;
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnEstFramework);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn dataGridViewColumnVerWindows = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dataGridViewColumnVerWindows.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewColumnVerWindows.Name = "VerWindows";
                dataGridViewColumnVerWindows.DataPropertyName = "VerWindows";
                dataGridViewColumnVerWindows.HeaderText = "Versión Windows";
                dataGridViewColumnVerWindows.ValueType = typeof(String);
                dataGridViewColumnVerWindows.Width = 100;
                dataGridViewColumnVerWindows.ToolTipText = "Versión Windows";
                dataGridViewColumnVerWindows.Resizable = DataGridViewTriState.True;
                dataGridViewColumnVerWindows.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewColumnVerWindows.ReadOnly = true;
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnVerWindows);
            }

            using (Mantegrid.ewDataGridViewTextBoxColumn dataGridViewColumnVerSage = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                dataGridViewColumnVerSage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewColumnVerSage.Name = "VerSage50";
                dataGridViewColumnVerSage.DataPropertyName = "VerSage50";
                dataGridViewColumnVerSage.HeaderText = "Versión de Sage 50";
                dataGridViewColumnVerSage.ValueType = typeof(String);
                dataGridViewColumnVerSage.Width = 100;
                dataGridViewColumnVerSage.ToolTipText = "Versión de Sage 50";
                dataGridViewColumnVerSage.Resizable = DataGridViewTriState.True;
                dataGridViewColumnVerSage.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewColumnVerSage.ReadOnly = true;
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnVerSage);
            }

            // Text-and-image column whose _ListImages maps the descriptions of seven
            // ValidaFramework48.Action values to an icon, all the same error icon. Dictionary.Add
            // throws if two descriptions are equal, which would stop the grid from being
            // configured.
            using (Mantegrid.ewDataGridViewTextAndImageColumn dataGridViewColumnAccionEstado = new Mantegrid.ewDataGridViewTextAndImageColumn())
            {
                dataGridViewColumnAccionEstado.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewColumnAccionEstado.Name = "EstadoAccion";
                dataGridViewColumnAccionEstado.HeaderText = "Estado/Acción a realizar";
                dataGridViewColumnAccionEstado._ListImages = new Dictionary<string, System.Drawing.Image>();
                dataGridViewColumnAccionEstado._ListImages.Add(ValidaFramework48.Action.UnInstalled.__GetDescription(), brinoria.images.Properties.Resources.icon_error);
                dataGridViewColumnAccionEstado._ListImages.Add(ValidaFramework48.Action.PendingRestart.__GetDescription(), brinoria.images.Properties.Resources.icon_error);
                dataGridViewColumnAccionEstado._ListImages.Add(ValidaFramework48.Action.Installed.__GetDescription(), brinoria.images.Properties.Resources.icon_error);
                dataGridViewColumnAccionEstado._ListImages.Add(ValidaFramework48.Action.NoAdministrador.__GetDescription(), brinoria.images.Properties.Resources.icon_error);
                dataGridViewColumnAccionEstado._ListImages.Add(ValidaFramework48.Action.Error.__GetDescription(), brinoria.images.Properties.Resources.icon_error);
                dataGridViewColumnAccionEstado._ListImages.Add(ValidaFramework48.Action.NewPendingRestart.__GetDescription(), brinoria.images.Properties.Resources.icon_error);
                dataGridViewColumnAccionEstado._ListImages.Add(ValidaFramework48.Action.VersionSONoCompatible.__GetDescription(), brinoria.images.Properties.Resources.icon_error);
                dataGridViewColumnAccionEstado.Width = 110;
                dataGridViewColumnAccionEstado.Visible = true;
                dataGridViewColumnAccionEstado.ReadOnly = true;
                dataGridViewColumnAccionEstado.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewColumnAccionEstado.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewColumnAccionEstado.SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewColumnAccionEstado.DataPropertyName = "EstadoAccion";
                this.mtgTerminalNoCompatible._Grid.Columns.Add(dataGridViewColumnAccionEstado);
            }

            #endregion
            SubscripcionEventosMantegridTerminalNoCompatible();
            // Setting the data source reads _tablaTerminales, which loads the table on this first
            // call. The columns are added first so binding fills them by DataPropertyName.
            mtgTerminalNoCompatible._Grid.DataSource = _tablaTerminales;
        }

        /// <summary>
        /// The browser button points at FWORK in ZALLAVIASYS, keyed by TERMINAL, and shows the
        /// Modified and Terminal fields under the titles Fecha and Ordenador.
        /// </summary>
        private void ConfigurarBrowMante()
        {
            //Browser
            this._btBrowTerminalNoCompatible._Clave = "TERMINAL";
            // _Campos and _Titulos_Campos pair by position: Modified with Fecha and Terminal with
            // Ordenador. The key TERMINAL is the same column the delete handler matches on.
            this._btBrowTerminalNoCompatible._DataBase = "ZALLAVIASYS";
            this._btBrowTerminalNoCompatible._Tabla = "FWORK";
            this._btBrowTerminalNoCompatible._Campos = "Modified,Terminal";
            this._btBrowTerminalNoCompatible._Campo_Predet = "Nombre";
            this._btBrowTerminalNoCompatible._Titulo = "Listado de terminales no compatibles";
            this._btBrowTerminalNoCompatible._Titulos_Campos = "Fecha,Ordenador";
        }

        private void SubscripcionEventosMantegridTerminalNoCompatible()
        {
        }

        /// <summary>
        /// Row type for the ewManteTRel base, made of plain properties over private fields. Strings
        /// start empty rather than null, and numbers and dates start at their defaults.
        /// </summary>
        public class Terminal : brinoria.interficies.ILinTRel
        {
            private System.String _cTerminal = "";
            private System.String _cGuid_Id = "";
            private System.Int32 _nValor;
            private System.DateTime _dCreated;
            private System.DateTime _dModified;
            private System.String _cMessage = "";
            private System.Boolean _lManual;
            private System.String _cSOVersion = "";
            private System.String _cTermVersion = "";
            private Int32 _nSONumVersion;
            private object loParent;

            public Terminal()
            {

            }

            public System.String _Terminal
            {
                get { return _cTerminal; }
                set { _cTerminal = value; }
            }

            public System.Int32 _Valor
            {
                get { return _nValor; }
                set { _nValor = value; }
            }

            public System.String _Guid_Id
            {
                get { return _cGuid_Id; }
                set { _cGuid_Id = value; }
            }

            public System.DateTime _Created
            {
                get { return _dCreated; }
                set { _dCreated = value; }
            }

            public System.DateTime _Modified
            {
                get { return _dModified; }
                set { _dModified = value; }
            }

            public System.String _Message
            {
                get { return _cMessage; }
                set { _cMessage = value; }
            }

            public System.Boolean _Manual
            {
                get { return _lManual; }
                set { _lManual = value; }
            }

            public System.String _SOVersion
            {
                get { return _cSOVersion; }
                set { _cSOVersion = value; }
            }
            public System.String _TermVersion
            {
                get { return _cTermVersion; }
                set { _cTermVersion = value; }
            }
            public System.Int32 _SONumVersion
            {
                get { return _nSONumVersion; }
                set { _nSONumVersion = value; }
            }

            public bool Fila_Plena()
            {
                // A row counts as filled only when the terminal name has a non-blank character: ''
                // and '  ' give false, while 'PC1' gives true. No other field is checked.
                return !string.IsNullOrWhiteSpace(_cTerminal);
            }

            /// <summary>
            /// Holds any owner object, with no type or null check.
            /// </summary>
            public object _Parent
            {
                get { return this.loParent; }
                set
                {
                    this.loParent = value;
                }
            }
        }

        /// <summary>
        /// Key type for the base class, with a single key part for the terminal.
        /// </summary>
        public class Clave : brinoria.interficies.IClaves
        {
            public brinoria.ewbase.ClaveTRel _Terminal { get; set; }

            public Clave()
            {
                // Each key starts with its own ClaveTRel marked as a filter, so _Terminal is not
                // null right after construction.
                _Terminal = new brinoria.ewbase.ClaveTRel();
                _Terminal._EsFiltro = true;
            }
        }
    }
}
