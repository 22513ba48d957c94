/*
 * Wizard page that lists the branches a central group communicates with, in a grid bound to the
 * shared list held by EstadoComunicaBizRule.Instance. The constructor builds the designer controls
 * first and then ConfigurarGrid replaces the columns and wires the grid events, so grid settings
 * made there override the designer values. Only the code column is editable. A typed code is
 * looked up in the repository to fill the read-only columns and checked for duplicates, and it is
 * rolled back to the value saved at edit start when rejected. Adding, deleting or pressing F5 goes
 * through the SucursalesOff maintenance object, and each path that opens a form or deletes through
 * it ends in ReLoad, which rebuilds the shared list from the repository and rebinds the grid.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Visual.Forms;
using brinoria.botones;
using brinoria.formul.Forms;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineConfigGrupoCentral2 : AsistenteOfflineBasePage
    {
        #region Fields

        private ewlabel ewLabelTitulo;
        /// <summary>
        /// Grid whose data source is the shared branch list; the designer sets its
        /// browse/maintenance button off, but ConfigurarGrid turns it on afterward.
        /// </summary>
        private Mantegrid mantegrid_sucursales;
        private ewlabel ewLabelConf2;
        private ewlabel ewLabelConf;
        #endregion

        #region Properties
        public IOfflineUnitOfWork _offlineUnitOfWork { get; internal set; }
        public BindingList<SucursalesDto> _source = new BindingList<SucursalesDto>();
        #endregion

        #region Private fields
        /// <summary>
        /// Browse settings for the SUCURSALES table of the OFFLINE database, keyed and defaulted on
        /// Codigo and listing Codigo and Nombre.
        /// </summary>
        btBrowser _btBrowSucursales = new btBrowser();
        btMante _btManteSucursales = new btMante();
        /// <summary>
        /// Placeholder maintenance button handed to the grid's F5 binding; its click-before handler
        /// sets tlOk to false, cancelling its own action, while the branch form is opened by the F5
        /// before-click handler instead.
        /// </summary>
        btMante _btManteFicticio = new btMante();
        /// <summary>
        /// Code held by the code cell when editing started, written back when an edit ends blank or
        /// duplicated; it becomes null when editing a row whose code has no value yet.
        /// </summary>
        private string _cOldValue = "";
        #endregion

        #region Constructor
        /// <summary>
        /// Order matters: ConfigurarGrid uses the grid created in InitializeComponent and must run
        /// after it so its settings win over the designer's.
        /// </summary>
        public AsistenteOfflineConfigGrupoCentral2()
        {
            InitializeComponent();

            ConstructorPrivado();
        }
        #endregion

        #region Private methods

        private void ConstructorPrivado()
        {
            ConfigurarGrid();
        }

        /// <summary>
        /// Stretches whichever column is last, the last-received date column with the current
        /// layout, to fill the spare width; Nombre is also set to Fill, so the two share that
        /// space.
        /// </summary>
        public override void _Binding()
        {
            mantegrid_sucursales._Grid.Columns[mantegrid_sucursales._Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void ConfigurarGrid()
        {
            // Overrides the designer's false value, which works only because InitializeComponent
            // runs first in the constructor.
            mantegrid_sucursales._MostrarBrowMante = true;
            mantegrid_sucursales._Grid.AllowUserToAddRows = false;
            mantegrid_sucursales._Grid.AllowUserToDeleteRows = false;
            mantegrid_sucursales._Grid.AutoGenerateColumns = false;
            // Clearing first leaves exactly the seven columns added below, and with
            // AutoGenerateColumns off, binding the DTO list adds none of its own.
            mantegrid_sucursales._Grid.Columns.Clear();

            // The only editable column: up to four characters, and the key used by the duplicate
            // check, the repository lookup and the F5 binding.
            ewDataGridViewTextBoxColumn oCodigo = new ewDataGridViewTextBoxColumn();
            oCodigo.DataPropertyName = "CODIGO";
            oCodigo.Name = "Codigo";
            oCodigo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oCodigo.HeaderText = "Código";
            oCodigo.ValueType = typeof(string);
            oCodigo.Visible = true;
            oCodigo._NoParar = false;
            oCodigo.MaxInputLength = 4;
            oCodigo.ReadOnly = false;
            oCodigo.Width = 70;
            oCodigo.ToolTipText = "Código de la sucursal";

            mantegrid_sucursales._Grid.Columns.Add(oCodigo);

            ewDataGridViewTextBoxColumn oNombre = new ewDataGridViewTextBoxColumn();
            oNombre.DataPropertyName = "NOMBRE";
            oNombre.Name = "Nombre";
            oNombre.HeaderText = "Nombre";
            oNombre.ValueType = typeof(string);
            oNombre.Visible = true;
            oNombre._NoParar = false;
            oNombre.ReadOnly = true;
            oNombre.MaxInputLength = 50;
            oNombre.Width = 100;
            oNombre.ToolTipText = "Nombre de la sucursal";
            oNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            mantegrid_sucursales._Grid.Columns.Add(oNombre);

            ewDataGridViewCheckBoxColumn oActiva = new ewDataGridViewCheckBoxColumn();
            oActiva.DataPropertyName = "ACTIVA";
            oActiva.Name = "Activa";
            oActiva.HeaderText = "Activa";
            oActiva.ValueType = typeof(bool);
            oActiva.Visible = true;
            oActiva._NoParar = false;
            oActiva.ReadOnly = true;
            oActiva.Width = 100;
            oActiva.ToolTipText = "Sucursal seleccionada activa";
            oActiva.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            mantegrid_sucursales._Grid.Columns.Add(oActiva);

            ewDataGridViewCheckBoxColumn oConfigurada = new ewDataGridViewCheckBoxColumn();
            oConfigurada.DataPropertyName = "CONFIGURADA";
            oConfigurada.Name = "Configurada";
            oConfigurada.HeaderText = "Configurada";
            oConfigurada.ValueType = typeof(bool);
            oConfigurada.Visible = true;
            oConfigurada._NoParar = false;
            oConfigurada.ReadOnly = true;
            oConfigurada.Width = 100;
            oConfigurada.ToolTipText = "Sucursal configurada";
            oConfigurada.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            mantegrid_sucursales._Grid.Columns.Add(oConfigurada);

            // The three date columns show values as day/month/year and keep a fixed 100-pixel
            // width, since their auto-size mode is None.
            ewDataGridViewTextBoxColumn oCargaInicial = new ewDataGridViewTextBoxColumn();
            oCargaInicial.DataPropertyName = "Cargainicial";
            oCargaInicial.Name = "Cargainicial";
            oCargaInicial.HeaderText = "Envío carga inicial";
            oCargaInicial.ValueType = typeof(DateTime);
            oCargaInicial.DefaultCellStyle.Format = "dd/MM/yyyy";
            oCargaInicial.Width = 100;
            oCargaInicial.Visible = true;
            oCargaInicial.ReadOnly = true;
            oCargaInicial.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oCargaInicial.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oCargaInicial.SortMode = DataGridViewColumnSortMode.Automatic;
            oCargaInicial.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            mantegrid_sucursales._Grid.Columns.Add(oCargaInicial);

            ewDataGridViewTextBoxColumn oUltimoEnvio = new ewDataGridViewTextBoxColumn();
            oUltimoEnvio.DataPropertyName = "UltEnv";
            oUltimoEnvio.Name = "UltEnv";
            oUltimoEnvio.HeaderText = "Último envío";
            oUltimoEnvio.ValueType = typeof(DateTime);
            oUltimoEnvio.DefaultCellStyle.Format = "dd/MM/yyyy";
            oUltimoEnvio.Width = 100;
            oUltimoEnvio.Visible = true;
            oUltimoEnvio.ReadOnly = true;
            oUltimoEnvio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oUltimoEnvio.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oUltimoEnvio.SortMode = DataGridViewColumnSortMode.Automatic;
            oUltimoEnvio.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            mantegrid_sucursales._Grid.Columns.Add(oUltimoEnvio);

            ewDataGridViewTextBoxColumn oUltimaRecepcion = new ewDataGridViewTextBoxColumn();
            oUltimaRecepcion.DataPropertyName = "UltRec";
            oUltimaRecepcion.Name = "UltRec";
            oUltimaRecepcion.HeaderText = "Última recepción";
            oUltimaRecepcion.ValueType = typeof(DateTime);
            oUltimaRecepcion.DefaultCellStyle.Format = "dd/MM/yyyy";
            oUltimaRecepcion.Width = 100;
            oUltimaRecepcion.Visible = true;
            oUltimaRecepcion.ReadOnly = true;
            oUltimaRecepcion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oUltimaRecepcion.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oUltimaRecepcion.SortMode = DataGridViewColumnSortMode.Automatic;
            oUltimaRecepcion.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            mantegrid_sucursales._Grid.Columns.Add(oUltimaRecepcion);

            _btBrowSucursales._Campos = "Codigo,Nombre";
            _btBrowSucursales._Campo_Predet = "Codigo";
            _btBrowSucursales._Clave = "Codigo";
            _btBrowSucursales._DataBase = "OFFLINE";
            _btBrowSucursales._Tabla = "SUCURSALES";
            _btBrowSucursales._Titulo = "Buscar Sucursales";
            _btBrowSucursales._Titulos_Campos = "Código,Nombre";
            _btBrowSucursales.NombreMantenimiento = "SUCURSALES_OFFLINE";
            _btBrowSucursales.Width = 25;

            // F5 on the Codigo column raises _F5_BeforeClick, which opens the form for the current
            // row's branch, while the placeholder button's own click is cancelled.
            mantegrid_sucursales._F5_BeforeClick += new Mantegrid._F5_BeforeClick_Handler(Evento_mantegrid__F5_KeyPress);
            mantegrid_sucursales._TeclaF5("Codigo", _btManteFicticio);
            _btManteFicticio._Click_Before += new btMante._Click_Before_Handler(Evento_mantegrid__F5_BeforeClick);
            // Binds to the singleton's current list object; ReLoad replaces that object, so it
            // must rebind the grid each time.
            mantegrid_sucursales._Grid.DataSource = EstadoComunicaBizRule.Instance._source;

            // Removing before adding keeps a single subscription per event even if this method ran
            // again on the same grid.
            mantegrid_sucursales._DataSource_Row_Delete_Event -= new Mantegrid._DataSource_Row_Delete_Event_Handler(Evento_oGridSucursales__DataSource_Row_Delete_Event);
            mantegrid_sucursales._DataSource_Row_New_Event -= new Mantegrid._DataSource_Row_New_Event_Handler(Evento_oGridSucursales__DataSource_Row_New_Event);

            mantegrid_sucursales._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(Evento_oGridSucursales__DataSource_Row_Delete_Event);
            mantegrid_sucursales._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Evento_oGridSucursales__DataSource_Row_New_Event);

            // Edit pipeline for the code cell: CellBeginEdit saves the old value, CellValueChanged
            // looks the code up and fills the row, and CellEndEdit rejects blanks and duplicates.
            mantegrid_sucursales._Grid.CellValueChanged += _Grid_CellValueChanged;
            mantegrid_sucursales._Row_New_After += Mantegrid_sucursales__Row_New_After;
            mantegrid_sucursales._Row_Delete_Before += Mantegrid_sucursales__Row_Delete_Before;
            mantegrid_sucursales._Grid.CellBeginEdit += _Grid_CellBeginEdit;
            mantegrid_sucursales._Grid.CellEndEdit += _Grid_CellEndEdit;
        }

        /// <summary>
        /// Runs after the edited value has been committed, so the row's bound SucursalesDto already
        /// carries the new code when duplicates are counted.
        /// </summary>
        private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if(e.ColumnIndex == 0)
            {
                // A blank code is not kept: the else branch writes back the value saved at edit
                // start. This also covers a code that CellValueChanged has just cleared because
                // the repository did not know it.
                if (!string.IsNullOrWhiteSpace(Convert.ToString(mantegrid_sucursales._Grid.CurrentRow.Cells[0].Value)))
                {
                    DataGridViewRow _dr = mantegrid_sucursales._Grid.Rows[e.RowIndex];
                    SucursalesDto loSucursal = (SucursalesDto)_dr.DataBoundItem;

                    var _dt = (BindingList<SucursalesDto>)mantegrid_sucursales._Grid.DataSource;

                    // A single row cannot collide with another, so the scan is skipped.
                    if(_dt.Count > 1)
                    {
                        // Both sides are trimmed. With rows coded "12" and "12 " the count is 2,
                        // so the error is shown and the edited cell returns to its previous code.
                        if (_dt.Where(lin => lin.CODIGO.Trim() == loSucursal.CODIGO.Trim()).Count() > 1)
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("Ya se ha añadido la sucursal " + loSucursal.CODIGO.Trim() + ".", "Asistente. Sucursales", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            mantegrid_sucursales._Grid.CurrentRow.Cells[0].Value = _cOldValue;
                            return;
                        }
                    }
                }
                else
                {
                    mantegrid_sucursales._Grid.CurrentRow.Cells[0].Value = _cOldValue;
                }
            }
        }

        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                // Saved only for the code column, whose value is the one CellEndEdit may restore.
                _cOldValue = (string)mantegrid_sucursales._Grid[e.ColumnIndex, e.RowIndex].Value;
            }
        }

        private void Mantegrid_sucursales__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // Both row hooks only force a repaint of the grid control.
            mantegrid_sucursales.Invalidate();
        }
        private void Mantegrid_sucursales__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            mantegrid_sucursales.Invalidate();
        }

        /// <summary>
        /// Cancels the placeholder button's own click, leaving the work to the F5 before-click
        /// handler.
        /// </summary>
        private void Evento_mantegrid__F5_BeforeClick(ref bool tlOk)
        {
            tlOk = false;
        }

        private void Evento_mantegrid__F5_KeyPress(object sender, ref btMante toMante)
        {
            // F5 always opens the branch of the current row and never creates a new one.
            MostrarFormularioSucursales(false);
        }

        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Reads the grid's current cell rather than the event's indexes, so the check applies
            // to the cell that has focus when the value changes.
            DataGridViewCell cel = ((ewgrid)sender).CurrentCell;

            // ToUpper lets the name test match the column named Codigo. Blank values skip the
            // lookup, which also stops the handler recursing when it clears the cell below.
            if (cel.OwningColumn.Name.ToUpper() == "CODIGO" && !string.IsNullOrWhiteSpace(Convert.ToString(cel.Value)))
            {
                // A fresh unit of work is taken from the container and disposed when the lookup
                // ends.
                using (var _uow = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
                {
                    var loResult = new SucursalesDto();

                    loResult = _uow.SucursalesRepository.GetSucursalComunica(Convert.ToString(cel.Value));

                    // Setting the cell here raises CellValueChanged again, and that second call
                    // returns at once because the value is now blank.
                    if (loResult == null)
                    {
                        //Si no lo encuentro, vacío la celda
                        mantegrid_sucursales._Grid["CODIGO", cel.RowIndex].Value = "";
                        return;
                    }
                    else
                    {
                        // Copies the looked-up branch into the read-only columns of the same row,
                        // so the grid shows its name, flags and communication dates as soon as the
                        // code is accepted.
                        mantegrid_sucursales._Grid["NOMBRE", cel.RowIndex].Value = loResult.NOMBRE;
                        mantegrid_sucursales._Grid["ACTIVA", cel.RowIndex].Value = loResult.ACTIVA;
                        mantegrid_sucursales._Grid["CONFIGURADA", cel.RowIndex].Value = loResult.CONFIGURADA;
                        mantegrid_sucursales._Grid["CARGAINICIAL", cel.RowIndex].Value = loResult.CARGAINICIAL;
                        mantegrid_sucursales._Grid["ULTENV", cel.RowIndex].Value = loResult.ULTENV;
                        mantegrid_sucursales._Grid["ULTREC", cel.RowIndex].Value = loResult.ULTREC;
                    }
                }
            }
        }

        private void Mantegrid_sucursales__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
        {

        }

        //Lanzo el formulario de nueva sucursal
        private void Evento_oGridSucursales__DataSource_Row_New_Event(int tnInsertLinea)
        {
            //Solo se abre el formulario si no hay ya una sucursal con el código vacío
            if (EstadoComunicaBizRule.Instance._source.Count == 0 || EstadoComunicaBizRule.Instance._source.Where(x => String.IsNullOrEmpty(x.CODIGO)).Count() == 0)
            {
                // Opens the form in new-record mode; no grid row is built here, because ReLoad
                // rebuilds the list from the repository afterwards.
                MostrarFormularioSucursales(true);
            }
        }

        //Lanzo el formulario de borrar sucursal
        private void Evento_oGridSucursales__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            //Permito borrar CUALQUIER fila, incluso la que está vacía. Pongo que si el índice es <0 mande vacío, lo cual hace que no encuentre nada, para simular una fila vacía
            var loBorrar = new SucursalesOff(trRowDelete.Index >= 0 ? EstadoComunicaBizRule.Instance._source[trRowDelete.Index].CODIGO : "") { _MensajeDelete = false };

            // Deletion goes through the maintenance object for that code. The grid is then rebuilt
            // from the repository rather than removing the row locally.
            loBorrar._Delete();
            loBorrar._FormMante_Created += LoMante__FormMante_CreatedToDelete;
            loBorrar._FormMante_Created -= LoMante__FormMante_CreatedToDelete;

            ReLoad();
        }

        #region Sucursales

        private void LoMante__FormMante_CreatedToDelete(FormMante formMante)
        {
            formMante.Shown += FormMante_ShownToDelete;
        }

        private void FormMante_ShownToDelete(object sender, EventArgs e)
        {
            if (sender != null)
            { }
        }

        /// <summary>
        /// lbNew chooses between an empty maintenance object opened in new-record mode and one
        /// loaded with the code of the grid's current row.
        /// </summary>
        private void MostrarFormularioSucursales(bool lbNew)
        {
            string _codigo = "";

            if (!lbNew)
            {
                // The current row index is used as a position in the shared list, so grid rows
                // must follow the list order; a negative index gives an empty code.
                _codigo = mantegrid_sucursales._Grid.CurrentRow.Index >= 0 ? EstadoComunicaBizRule.Instance._source[mantegrid_sucursales._Grid.CurrentRow.Index].CODIGO : "";
            }

             var loMante = lbNew ? new SucursalesOff() : new SucursalesOff(_codigo);

            // Requests modal display and supplies frmSucursales as the form the maintenance object
            // shows.
            loMante._ForzarShowDialog = true;
            loMante._FormMante = new frmSucursales();

            if (lbNew)
            {
                // The created-form hook is attached only around this _Show call, so only a
                // new-record opening switches the form to Nuevo when it appears.
                loMante._FormMante_Created += LoMante__FormMante_Created;
            }

            loMante._Show();

            if (lbNew)
            {
                loMante._FormMante_Created -= LoMante__FormMante_Created;
            }

            // Refreshes after every opening, whether or not the form saved anything.
            ReLoad();
        }

        private void LoMante__FormMante_Created(FormMante formMante)
        {
            formMante.Shown += FormMante_Shown;
        }

        private void FormMante_Shown(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // Runs when the form is shown and puts it into new-record mode through Nuevo.
                if (sender is FormMante loForm)
                {
                    loForm.Nuevo();
                }
            }
        }

        /// <summary>
        /// Replaces the singleton's list with a new BindingList over GetSucursales. Code still
        /// holding the previous list object sees no update, which is why the grid is rebound to the
        /// new one.
        /// </summary>
        public void ReLoad()
        {
            using (var _uow = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                EstadoComunicaBizRule.Instance._source = new BindingList<SucursalesDto>(_uow.SucursalesRepository.GetSucursales());
            }


            mantegrid_sucursales._Grid.DataSource = EstadoComunicaBizRule.Instance._source;
        }

        #endregion
        #endregion

        #region Designer

        /// <summary>
        /// Designer layout: the large title label and the instruction label sit above a 702 by 378
        /// grid at (24, 94) on a white 742 by 479 surface.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new ewlabel();
            this.mantegrid_sucursales = new Mantegrid();
            this.ewLabelConf2 = new ewlabel();
            this.ewLabelConf = new ewlabel();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = LocalizacionOpcion.Si;
            this.ewLabelTitulo.Font = new Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // mantegrid_sucursales
            // 
            this.mantegrid_sucursales._Anadir_Location = new Point(0, 0);
            this.mantegrid_sucursales._Anadir_Text = "Añadir";
            this.mantegrid_sucursales._Anadir_Tooltip = "";
            this.mantegrid_sucursales._Borrar_Location = new Point(82, 221);
            this.mantegrid_sucursales._Borrar_Text = "Borrar";
            this.mantegrid_sucursales._Borrar_Tooltip = "";
            this.mantegrid_sucursales._CurrentCel = null;
            this.mantegrid_sucursales._Insertar_Text = "Insertar";
            this.mantegrid_sucursales._Insertar_Tooltip = "";
            this.mantegrid_sucursales._InsertarConIntro = true;
            this.mantegrid_sucursales._ManteTRel = null;
            this.mantegrid_sucursales._MostrarBrowMante = false;
            this.mantegrid_sucursales._PrintTitle = null;
            this.mantegrid_sucursales._ReadOnly = false;
            this.mantegrid_sucursales._RecuadroVisible = false;
            this.mantegrid_sucursales._Tactil = false;
            this.mantegrid_sucursales._Texto_Borrar_Registro = "¿Quiere borrar el registro actual?";
            this.mantegrid_sucursales.Location = new Point(24, 94);
            this.mantegrid_sucursales.Name = "mantegrid_sucursales";
            this.mantegrid_sucursales.Size = new Size(702, 378);
            this.mantegrid_sucursales.TabIndex = 4;
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = LocalizacionOpcion.Si;
            this.ewLabelConf2.Font = new Font("Segoe UI", 9.5F);
            this.ewLabelConf2.Location = new Point(28, 67);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new Size(739, 22);
            this.ewLabelConf2.TabIndex = 3;
            this.ewLabelConf2.Text = "Cree las sucursales con las cuales comunicará datos:";
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = LocalizacionOpcion.Si;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new Point(25, 25);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new Size(371, 32);
            this.ewLabelConf.TabIndex = 18;
            this.ewLabelConf.Text = "Configuración grupo - Sucursales";
            // 
            // AsistenteOfflineConfigGrupoCentral2
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.ewLabelConf);
            this.Controls.Add(this.mantegrid_sucursales);
            this.Controls.Add(this.ewLabelConf2);
            this.Name = "AsistenteOfflineConfigGrupoCentral2";
            this.Size = new Size(742, 479);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
