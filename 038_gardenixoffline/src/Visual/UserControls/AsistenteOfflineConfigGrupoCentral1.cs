/*
 * A wizard page for the central site's group settings: the document series, whether articles can
 * be assigned to each branch, whether deletions of maintenance data and of documents are sent to
 * branches, how many communication logs to keep, and a grid of companies that are not sent to
 * branches. The scalar settings are bound to properties of _negocioOffline in _Binding. The grid
 * is bound straight to the shared list offlineEmpExcluBizRule.Instance.source, so rows added,
 * edited or deleted here change that list. The constructor calls InitializeComponent before
 * ConfigurarGrid because ConfigurarGrid works on the controls the designer creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    /// UserControl AsistenteOfflineConfigGrupoCentral1
    /// </summary>
    public partial class AsistenteOfflineConfigGrupoCentral1 : AsistenteOfflineBasePage
    {
        public IOfflineUnitOfWork _offlineUnitOfWork { get; internal set; }

        /// <summary>
        /// Lookup and maintenance buttons for the Empresa table; ConfigurarGrid attaches them to
        /// the grid's company column.
        /// </summary>
        private btBrowser _btBrowEmpresa = new btBrowser();
        private btMante _btManteEmpresa = new btMante();
        /// <summary>
        /// Holds the company code a cell had when editing began, so CellEndEdit can put it back if
        /// the new code turns out to be a duplicate.
        /// </summary>
        private string _cOldValue = "";

        #region Constructores
        /// <summary>
        /// constructor por defecto
        /// </summary>
        public AsistenteOfflineConfigGrupoCentral1()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // Fills the combo and the grid before any handlers are attached.
            ConfigurarGrid();
            SuscripcionEventos();
        }
        #endregion

        #region Métodos CargarValoresPaginaEnNegocio, InicializarValidadores, Finalizar y Actualizar.

        /// <summary>
        /// enlazamos los controles con la propiedad de negocio
        /// </summary>
        public override void _Binding()
        {
            // Se pone el autosize aquí porque en el diseño no es posible porque la propiedad se resetea al crear los binding
            mantegrid_empresasexcluidas._Grid.Columns[mantegrid_empresasexcluidas._Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // Each call ties a control property to a named business property, for example
            // txtSerieCentral._Codigo to Serie_Central.
            BindearControlPropiedad(txtSerieCentral, _negocioOffline, "_Codigo", "Serie_Central");
            BindearControlPropiedad(chEnviarArticulos, _negocioOffline, "Checked", "ArticuloSucursal");
            BindearControlPropiedad(chEliminarMantes, _negocioOffline, "Checked", "EliminarMantesSucursal");
            BindearControlPropiedad(chEliminarDocs, _negocioOffline, "Checked", "EliminarDocsSucursal");
            // SelectedValue comes from the combo's ValueMember, so Ultimo_Log receives the
            // UltimoLog enum value and not its description text.
            BindearControlPropiedad(ewcmbUltimoLog, _negocioOffline, "SelectedValue", "Ultimo_Log");
        }

        private void SuscripcionEventos()
        {
            // These handlers call WriteValue, so each change of checked state reaches the bound
            // property at once rather than when the binding would otherwise update.
            chEnviarArticulos.CheckedChanged += Evento_chEnviarArticulos_CheckedChanged;
            chEliminarMantes.CheckedChanged += chEliminarMantes_CheckedChanged;
            chEliminarDocs.CheckedChanged += chEliminarDocs_CheckedChanged;
        }
        #endregion

        #region Métodos
        private void ConfigurarGrid()
        {
            // Maps each UltimoLog member's description to the member itself; Dictionary.Add throws
            // if two members share a description.
            Dictionary<string, gardenix.offline.Negocio.Clases.AsistenteOfflineBizRule.UltimoLog> labelValueDict = new Dictionary<string, gardenix.offline.Negocio.Clases.AsistenteOfflineBizRule.UltimoLog>();
            foreach (gardenix.offline.Negocio.Clases.AsistenteOfflineBizRule.UltimoLog ultimoLog in Enum.GetValues(typeof(gardenix.offline.Negocio.Clases.AsistenteOfflineBizRule.UltimoLog)))
            {
                labelValueDict.Add(ultimoLog.__GetDescription(), ultimoLog);
            }
            ewcmbUltimoLog.DisplayMember = "Key";
            ewcmbUltimoLog.ValueMember = "Value";
            // ToList yields KeyValuePair items: the combo shows Key (the description) and returns
            // Value (the enum).
            ewcmbUltimoLog.DataSource = labelValueDict.ToList();

            mantegrid_empresasexcluidas._MostrarBrowMante = true;
            // The grid's built-in adding and deleting are off; rows are added and removed through
            // the Row_New and Row_Delete handlers below.
            mantegrid_empresasexcluidas._Grid.AllowUserToAddRows = false;
            mantegrid_empresasexcluidas._Grid.AllowUserToDeleteRows = false;
            mantegrid_empresasexcluidas._Grid.AutoGenerateColumns = false;
            // Removes any existing columns so the grid holds only the two defined here, with the
            // company code at index 0, which the edit handlers rely on.
            mantegrid_empresasexcluidas._Grid.Columns.Clear();
            // MaxInputLength limits a typed company code to two characters.
            Mantegrid.ewDataGridViewTextBoxColumn col_empresa = new Mantegrid.ewDataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(EmpexcluDto.Empresa),
                Name = nameof(EmpexcluDto.Empresa),
                HeaderText = "Código",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                MaxInputLength = 2,
                ReadOnly = false,
                Width = 70,
                ToolTipText = "Código de la empresa"
            };
            col_empresa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            mantegrid_empresasexcluidas._Grid.Columns.Add(col_empresa);
            // The name column is read-only and takes the remaining width.
            Mantegrid.ewDataGridViewTextBoxColumn col_nombre = new Mantegrid.ewDataGridViewTextBoxColumn
            {
                DataPropertyName = nameof(EmpexcluDto.Nombre),
                Name = nameof(EmpexcluDto.Nombre),
                HeaderText = "Nombre",
                ValueType = typeof(string),
                Visible = true,
                _NoParar = false,
                ReadOnly = true,
                MaxInputLength = 50,
                Width = 100,
                ToolTipText = "Nombre",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            mantegrid_empresasexcluidas._Grid.Columns.Add(col_nombre);

            // The lookup searches table Empresa in database GESTION, lists Codigo and Nombre, and
            // returns Codigo.
            _btBrowEmpresa._Campos = "Codigo,Nombre";
            _btBrowEmpresa._Campo_Predet = "Codigo";
            _btBrowEmpresa._Clave = "Codigo";
            _btBrowEmpresa._DataBase = "GESTION";
            _btBrowEmpresa._Tabla = "Empresa";
            _btBrowEmpresa._Titulo = "Buscar Empresa";
            _btBrowEmpresa._Titulos_Campos = "Código,Nombre";
            _btBrowEmpresa.NombreMantenimiento = "Empresa";
            _btBrowEmpresa.Width = 25;

            _btManteEmpresa._NombreManteNet = "Empresa";
            _btManteEmpresa.Width = 25;

            mantegrid_empresasexcluidas._TeclaF4("Empresa", _btBrowEmpresa);
            mantegrid_empresasexcluidas._TeclaF5("Empresa", _btManteEmpresa);
            

            // The edit handler casts this DataSource to BindingList<EmpexcluDto>, so the shared
            // source must be of that type.
            mantegrid_empresasexcluidas._Grid.DataSource = offlineEmpExcluBizRule.Instance.source;
            mantegrid_empresasexcluidas._DataSource_Row_Delete_Event +=
                new Mantegrid._DataSource_Row_Delete_Event_Handler(Evento_oGridEmpresas__DataSource_Row_Delete_Event);
            mantegrid_empresasexcluidas._DataSource_Row_New_Event +=
                new Mantegrid._DataSource_Row_New_Event_Handler(Evento_oGridEmpresas__DataSource_Row_New_Event);
            mantegrid_empresasexcluidas._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            mantegrid_empresasexcluidas._Grid.CellEndEdit += _Grid_CellEndEdit;
        }

        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Acts only on the code column, and only when the current row's code is not blank.
            if (e.ColumnIndex == 0
                && !string.IsNullOrWhiteSpace(Convert.ToString(mantegrid_empresasexcluidas._Grid.CurrentRow.Cells[0].Value)))
            {
                DataGridViewRow tcGridRowAct = mantegrid_empresasexcluidas._Grid.Rows[e.RowIndex];
                EmpexcluDto loEmpresa = (EmpexcluDto)tcGridRowAct.DataBoundItem;
                var oEmpexcluSource = (BindingList<EmpexcluDto>)mantegrid_empresasexcluidas._Grid.DataSource;
                // Codes are compared after Trim, so "01" and "01 " count as the same. The edited
                // row always matches itself once, so a count above 1 means another row already has
                // that code.
                if (oEmpexcluSource.Count > 1 && oEmpexcluSource.Where(lin => lin.Empresa.Trim() == loEmpresa.Empresa.Trim()).Count() > 1)
                {
                    FUNCTIONS._MessageBox($"Ya se ha añadido la empresa {loEmpresa.Empresa.Trim()} como empresa que no se enviará a las sucursales.",
                        "Envío empresas a sucursales", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand, null);
                    // Puts back the code captured in CellBeginEdit, so the list never keeps two
                    // rows with the same company.
                    mantegrid_empresasexcluidas._Grid.CurrentRow.Cells[0].Value = _cOldValue;
                }
            }
        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Saves the code before the edit starts; only column 0 is tracked, matching the
                // check in CellEndEdit.
                _cOldValue = (string)mantegrid_empresasexcluidas._Grid[e.ColumnIndex, e.RowIndex].Value;
            }
        }

        #endregion

        #region Eventos ewCheckBox
        private void Evento_chEnviarArticulos_CheckedChanged(object sender, EventArgs e)
        {
            // WriteValue runs only when a binding exists, so a change made before _Binding has run
            // is not pushed to the business object.
            if (chEnviarArticulos.DataBindings.Count > 0)
            {
                chEnviarArticulos.DataBindings[0].WriteValue();
            }
        }

        private void chEliminarMantes_CheckedChanged(object sender, EventArgs e)
        {
            if (chEliminarMantes.DataBindings.Count > 0)
            {
                chEliminarMantes.DataBindings[0].WriteValue();
            }
        }

        private void chEliminarDocs_CheckedChanged(object sender, EventArgs e)
        {
            if (chEliminarDocs.DataBindings.Count > 0)
            {
                chEliminarDocs.DataBindings[0].WriteValue();
            }
        }
        #endregion

        #region Eventos del grid
        private void Evento_oGridEmpresas__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // Adds a blank row only when the list is empty or has no row with an empty code, so at
            // most one unfilled row is pending. For example, with ["01", ""] nothing is added;
            // with ["01"] a blank row is appended.
            if (offlineEmpExcluBizRule.Instance.source.Count == 0 
                || offlineEmpExcluBizRule.Instance.source.Where(x => String.IsNullOrEmpty(x.Empresa)).Count() == 0)
            {
                EmpexcluDto empExclu = new EmpexcluDto();
                offlineEmpExcluBizRule.Instance.source.Add(empExclu);
            }
        }

        private void Evento_oGridEmpresas__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // Passes the grid row's index to _Delete, which depends on the grid's row order
            // matching the order of the bound list.
            offlineEmpExcluBizRule.Instance._Delete(trRowDelete.Index);
        }
        #endregion
    }
}
