/*
 * Shows and edits, in a grid, the list of company relations held by an EmpConnect object, in one
 * of two modes chosen at construction: a wizard mode with a selection checkbox, a status icon and
 * a combo of office companies, or a maintenance mode with a header, an office identifier and
 * Añadir/Borrar buttons. _Binding drives every reload: it fetches the EmpConnect (from
 * PORTALCLI._CfgPortalCli in maintenance mode), rebuilds the columns, binds _EmpresasRelacion and
 * fills the identifier. Grid and button handlers are detached while the grid is rebuilt and
 * attached again afterwards. In maintenance mode, _cCodigo remembers the group that was last
 * bound, so a rebind of the same group is skipped; actions that change the configuration clear it
 * and call GuardarMantenimiento to force a fresh load.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.portalcli.Negocio.Clases;
using gardenix.portalcli.Negocio.Enums;
using gardenix.portalcli.Visual.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.functions;
using brinoria.images.Properties;

#endregion

namespace gardenix.portalcli.Visual.UserControls
{
    public class UserEmpresas : UserControl, ITabMante
    {
        #region Atributos

        /// <summary>
        /// Source of the grid rows. In maintenance mode LoadEmpConnect takes it from
        /// PORTALCLI._CfgPortalCli the first time and then reuses it. In wizard mode it is only set
        /// through _EmpConnect, and until then RefreshData leaves the grid empty.
        /// </summary>
        private EmpConnect _oEmpConnect;
        public _ExtensionMante extensionMante;
        /// <summary>
        /// True for the parameterless constructor. It selects wizard or maintenance behaviour for
        /// column layout, header rows, event subscriptions, button locking and loading.
        /// </summary>
        private bool _lAsistente = true;
        /// <summary>
        /// Group code that was last bound in maintenance mode. _Binding returns early when
        /// _ewMante._Codigo equals it, so setting it to empty forces the next _Binding to reload.
        /// Because it starts empty, a first binding with an empty group code is also skipped.
        /// </summary>
        private string _cCodigo = string.Empty;
        #endregion

        #region Constructores

        /// <summary>
        /// Wizard mode with no _ewMante. _Binding runs at once; LoadEmpConnect does nothing in this
        /// mode and _oEmpConnect is still null, so the grid gets its columns but no rows and no
        /// combo column.
        /// </summary>
        public UserEmpresas()
        {
            this.InitializeComponent();
            this.ConstructorPrivado();
        }

        /// <summary>
        /// The mode, extension and maintenance host must be stored before ConstructorPrivado,
        /// because _Binding reads them. With tlAsistente false it dereferences _ewMante._Codigo, so
        /// toMante must not be null then.
        /// </summary>
        public UserEmpresas(_ExtensionMante _extensionMante, ewMante toMante, bool tlAsistente = true)
        {
            this.InitializeComponent();
            this._lAsistente = tlAsistente;
            this.extensionMante = _extensionMante;
            this._ewMante = toMante;
            this.ConstructorPrivado();
        }

        #endregion

        #region Propiedades

        /// <summary>Indica si la empres de trabajo es la actual.</summary>
        private bool _lActual => this._lAsistente || !this._lAsistente && !string.IsNullOrWhiteSpace(this._ewMante._Codigo) && this._ewMante._Codigo == PORTALCLI._GrupoEmpresaActual;

        /// <summary>Obtiene el grupo de empresa.</summary>
        private string _cGrupo => !this._lAsistente && this._ewMante != null ? this._ewMante._Codigo : "";

        /// <summary>
        /// Hidden from designer serialization, so the designer never writes a runtime EmpConnect
        /// into InitializeComponent. Assigning it does not refresh the grid; a later _Binding call
        /// does.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmpConnect _EmpConnect
        {
            get => this._oEmpConnect;
            set => this._oEmpConnect = value;
        }

        /// <summary>
        /// Maintenance host. Its _Codigo is the edited group code, its _Estado gates editing, and
        /// its _Error_Message receives save errors.
        /// </summary>
        public ewMante _ewMante { get; set; }
        #endregion

        #region Métodos

        private void ConstructorPrivado()
        {
            // Data loading is skipped while the control is shown in the designer.
            if (!DesignMode)
                _Binding();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // The handle exists only now, so row heights and images are adjusted here rather than
            // in the constructor.
            base.OnHandleCreated(e);

            //Si es asistente ocultar las filas de cabecera que solo se usan fuera del asistente.
            if (this._lAsistente)
            {
                // Rows 0 to 2 hold the header with the identifier, the title and the Añadir/Borrar
                // panel. Collapsing them to zero height leaves only the grid in wizard mode.
                this.ewtablelayoutpanelEmpresas.RowStyles[0].Height = 0;
                this.ewtablelayoutpanelEmpresas.RowStyles[1].Height = 0;
                this.ewtablelayoutpanelEmpresas.RowStyles[2].Height = 0;
            }
            else
            {
                // Icons are assigned only in maintenance mode, where the button row stays visible.
                this.btAnadir.Image = Resources.add_line_16;
                this.btBorrar.Image = Resources.anul_linea_16;
            }
            //Suscripción eventos
            SuscripcionEventos();
        }

        /// <summary>Binding del control. Carga la página del asistente de empresas.</summary>
        public void _Binding()
        {
            // Maintenance mode only: returning to the same group keeps the current grid and
            // selection. For example, with _cCodigo "01" and _Codigo "01" nothing is reloaded.
            if (!_lAsistente && _cCodigo == _ewMante._Codigo)
                return;
            //Cancelar suscripción eventos
            CancelarSuscripcionEventos();
            
            //Carga y configura el grid de empresas según el modo del asistente.            
            ConfigurarGrid();
            //Refrescar el grid de empresas, el control no soporta  databiding.
            RefreshData();
            //Suscripción eventos
            SuscripcionEventos();
            
            // The code is stored only after the full reload has finished, so an interrupted load
            // is retried on the next call.
            if (!_lAsistente)
                _cCodigo = _ewMante._Codigo;
        }

        /// <summary>Bloquer/desbloquejar controls</summary>
        /// <param name="tlReadOnly">si ens posem readonly o desbloquejem</param>
        public void _BloquearControles(bool tlReadOnly)
        {
            // The wizard has no editable header, so locking is ignored there.
            if (_lAsistente) return;
            // Connect is enabled only when the caller does not ask for read-only, the host is
            // editing a record, and the edited group is the current one (_lActual). For example,
            // editing a group other than PORTALCLI._GrupoEmpresaActual disables it.
            // BloquearControles then derives Añadir/Borrar from this state.
            var enabled = !tlReadOnly && _ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && _lActual;
            btConectar.Enabled = enabled;
            BloquearControles();
        }

        /// <summary> Guarda la configuración de la conexión con el portal del cliente. </summary>
        public bool _Save()
        {
            // Nothing to save counts as success, so the host's save continues. This also holds
            // when the edited group is not the current one.
            if (this._oEmpConnect == null) return true;
            if (!this._lActual) return true;
            
            // Clears any earlier message so a successful save does not leave a stale error on the
            // host.
            this._ewMante._Error_Message = string.Empty;
            var result =this._oEmpConnect._Save();
            if (!result)
            {
                // Passes the EmpConnect failure text to the host so it can report why saving
                // stopped.
                this._ewMante._Error_Message = this._oEmpConnect._Error_Message;
            }
            return result;
        }

        /// <summary>Bloquea y desbloquea controles según estado del usuario.</summary>
        private void BloquearControles()
        {
            //Compruebo que haya identificador de despacho.
            var hayIdentificador = this.btConectar.Enabled && !string.IsNullOrWhiteSpace(this.ewtextboxIdentificadorDespacho.Text);
            
            //Comprobamos si hay un registro del grid seleccionado.                       
            var empConnectRelacion = hayIdentificador ? this.DataBoundItemEmpConnectRelacion() : null;
            
            //Bloqueamos o desbloqueamos botones.
            this.btAnadir.Enabled = hayIdentificador;
            // Borrar also needs a bound relation in the current row. For example, with an
            // identifier but an empty grid, Añadir is enabled and Borrar is not. If Connect is
            // disabled, hayIdentificador is false and both buttons are disabled.
            this.btBorrar.Enabled = hayIdentificador && empConnectRelacion != null;
            this.ConfigurarBotonConectar();
        }

        /// <summary>
        /// Maintenance mode only. With an office identifier the same button becomes "Desasignar";
        /// without one it becomes "Asignar". Its look also depends on whether it is enabled, which
        /// _BloquearControles has already decided.
        /// </summary>
        private void ConfigurarBotonConectar()
        {
            if (this._lAsistente) return;
            if (this._oEmpConnect != null && !string.IsNullOrWhiteSpace(this._oEmpConnect._IdDespacho))
            {
                if (this.btConectar.Enabled)
                {
                    //Establecemos los estilos para el borde
                    var _validation_cmp_border = Color.FromArgb(205, 56, 75);
                    // Base styles are switched off so the manual red flat look below is the one
                    // shown. When the button is disabled, the else branch turns them back on.
                    this.btConectar._PropiedadesDeEstilos._AplicarEstilos = false;
                    this.btConectar.BackColor = _validation_cmp_border;
                    this.btConectar.ForeColor = Color.White;
                    this.btConectar.FlatStyle = FlatStyle.Flat;
                    this.btConectar.FlatAppearance.BorderColor = _validation_cmp_border;
                    this.btConectar.FlatAppearance.BorderSize = 1;
                    this.btConectar.TextAlign = ContentAlignment.MiddleCenter;
                }
                else
                {
                    //Carga los estilos de la clase base para recargar el aspecto del botón cuando deja de estar habilitado.
                    this.btConectar._PropiedadesDeEstilos._AplicarEstilos = true;
                }
                // The label follows only the presence of the identifier, whether the button is
                // enabled or not.
                this.btConectar.Text = @"Desasignar";
            }
            else
            {
                this.btConectar._PropiedadesDeEstilos._AplicarEstilos = true;
                this.btConectar.Text = @"Asignar";
                if (this.btConectar.Enabled)
                {
                    // The named accept style is loaded only while Asignar can be clicked; a
                    // disabled button keeps the base style.
                    this.btConectar._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btDocAceptar");
                }
                
            }
        }

        #region Subscripción eventos

        /// <summary> Suscribe los eventos de los controles. </summary>
        private void SuscripcionEventos()
        {
            //Antes de suscribir eventos me aseguro de no estar suscrito.
            CancelarSuscripcionEventos();
            
            // Button and RowEnter handlers are attached in both modes. VisibleChanged and the
            // dirty-cell handler are attached only in wizard mode, matching the guards inside
            // those handlers.
            this.btConectar.Click += this.btConectar_Click;
            this.btAnadir.Click += this.BtAnadir_Click;
            this.btBorrar.Click += this.BtBorrar_Click;
            if (this._lAsistente)
                this.VisibleChanged += this.UserEmpresas_VisibleChanged;
            this.ewgridEmpresas.RowEnter += this.EwgridEmpresas_RowEnter;
            if (this._lAsistente)
                this.ewgridEmpresas.CurrentCellDirtyStateChanged += this.EwgridEmpresas_CurrentCellDirtyStateChanged;
        }

        /// <summary> Cancela la suscripción a los eventos de los controles. </summary>
        private void CancelarSuscripcionEventos()
        {
            // Removing a delegate that is not attached does nothing, so this can run before any
            // subscription and any number of times.
            this.btConectar.Click -= this.btConectar_Click;
            this.btAnadir.Click -= this.BtAnadir_Click;
            this.btBorrar.Click -= this.BtBorrar_Click;           
            if (this._lAsistente)
                this.VisibleChanged -= this.UserEmpresas_VisibleChanged;
            this.ewgridEmpresas.RowEnter -= this.EwgridEmpresas_RowEnter;
            if (this._lAsistente)
                this.ewgridEmpresas.CurrentCellDirtyStateChanged -= this.EwgridEmpresas_CurrentCellDirtyStateChanged;
        }

        private void UserEmpresas_VisibleChanged(object sender, EventArgs e)
        {
            // Only a visible, live wizard page refreshes the icons. The Conexion column has no
            // DataPropertyName, so its images and tooltips exist only as values set by code.
            if (!this.Visible || this.Disposing || this.IsDisposed || !this._lAsistente)
                return;
             RefrescarImagenesTooltips();
        }

        /// <summary>Se ejecuta cada vez que te mueves  a una fila del grid.</summary>
        private void EwgridEmpresas_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only maintenance editing recomputes the buttons, so that Borrar follows whether the
            // newly entered row has a bound relation.
            if (this._lAsistente || this._ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
                return;
            //Refrescar si están disponibles los botones.
            this.BloquearControles();
        }

        /// <summary> Se ejecuta cada vez que cambia una celda del grid.</summary>
        private void EwgridEmpresas_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Only the selection checkbox and the office-company combo are handled; edits in other
            // columns are ignored.
            var columnName = this.ewgridEmpresas.Columns[this.ewgridEmpresas.CurrentCell.ColumnIndex].Name;
            if (columnName != "sel" && columnName != "emp_desp") return;
            var empConnectRelacion = this.DataBoundItemEmpConnectRelacion();
            if (this.ewgridEmpresas.IsCurrentCellDirty)
            {
                // Commits the checkbox or combo value to the bound EmpConnectRelacion at once,
                // instead of when the cell is left, so _Mensaje and the icon reflect the new value
                // immediately.
                this.ewgridEmpresas.CommitEdit(DataGridViewDataErrorContexts.Commit);
                if (!string.IsNullOrWhiteSpace(empConnectRelacion._Mensaje))
                {
                    FUNCTIONS._MessageBox(empConnectRelacion._Mensaje, "Selección de empresas",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // After a warning, sel is reset to false, except when the change came from
                    // emp_desp and the relation marks that combo as read-only.
                    if (columnName != "emp_desp" || !empConnectRelacion._EmpDespReadOnly)
                        this.ewgridEmpresas["sel", this.ewgridEmpresas.CurrentCell.RowIndex].Value = false;
                    // Moving to the read-only Conexion cell of the same row takes focus out of the
                    // edited cell.
                    this.ewgridEmpresas.CurrentCell = this.ewgridEmpresas["Conexion", this.ewgridEmpresas.CurrentCell.RowIndex];
                }
                // Only the edited row's icon and tooltip are recomputed, from its hidden
                // _ImagenConexion and _TipoRelacionEmpresa values.
                ResfrescarImagenToolTip(this.ewgridEmpresas.CurrentCell.OwningRow);
            }           
        }

        /// <summary>Se ejecuta al hacer click en el botón conectar.</summary>
        private void btConectar_Click(object sender, EventArgs e)
        {
            //Si no hay identificador de despacho conecta con el portal del cliente y lo recoge.
            if (string.IsNullOrWhiteSpace(this.ewtextboxIdentificadorDespacho.Text))
            {
                // No identifier yet, so the wizard is opened from its start.
                this.ShowAsistente();
            }
            else
            {
                // The dialog defaults to No. The group named is PORTALCLI._GrupoEmpresaActual,
                // which matches the edited group because the button is enabled only when _lActual
                // holds.
                if (FUNCTIONS._MessageBox(@"Si desasignas identificador perderás la conexión con el Portal del cliente " +
                                          @"con Sage Despachos, se eliminará la configuración." + Environment.NewLine +
                                          Environment.NewLine + @"¿Estás seguro que deseas continuar y eliminar configuración en el grupo de empresa " +
                                          PORTALCLI._GrupoEmpresaActual + "?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true,
                        "Mantenimiento de grupos de empresas") ==
                    DialogResult.Yes)
                {
                    // The reload, unlock and desktop refresh happen only when the configuration
                    // delete succeeds. Clearing _cCodigo makes _Binding reload instead of
                    // returning early.
                    if (PORTALCLI._CfgPortalCli._Delete())
                    {
                        this._cCodigo = string.Empty;
                        this.GuardarMantenimiento();
                        PORTALCLI._RefreshDesktop();
                    }
                }
            }
        }

        /// <summary> Evento click botón borrar de la relación seleccionada en el grid de empresas.</summary>
        private void BtBorrar_Click(object sender, EventArgs e)
        {
            // Without a bound current row, or after a No answer, nothing changes.
            var empConnectRelacion = this.DataBoundItemEmpConnectRelacion();
            if (empConnectRelacion == null) return;
            if (FUNCTIONS._MessageBox(@"¿Seguro que desea borrar la línea seleccionada?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, 
                    true, "Mantenimiento  de grupos de empresas") == DialogResult.No) return;
            // The relation is unselected before it is handed to EmpConnect for deletion.
            empConnectRelacion._Sel = false;
            // Handlers are detached and the data source removed while the list shrinks, so
            // RowEnter does not run against a row that is being removed. The list itself is then
            // bound again directly.
            this.CancelarSuscripcionEventos();
            this.ewgridEmpresas.DataSource = null;
            this._oEmpConnect._Delete(empConnectRelacion);
            this._oEmpConnect._EmpresasRelacion.Remove(empConnectRelacion);
            this.ewgridEmpresas.DataSource = this._oEmpConnect._EmpresasRelacion;
            this.SuscripcionEventos();
        }

        /// <summary> Obtiene la relación de empresas seleccionada en el grid </summary>
        private EmpConnectRelacion DataBoundItemEmpConnectRelacion() 
        {
            // Returns null when there is no current row or cell. Otherwise it casts the row's
            // bound object, which relies on the grid being bound to EmpConnectRelacion items.
            EmpConnectRelacion relEmp = null;
            if (this.ewgridEmpresas.CurrentRow != null)
            {                
                var cell = this.ewgridEmpresas.CurrentCell;
                if (cell != null)
                    relEmp = (EmpConnectRelacion) cell.OwningRow.DataBoundItem;
            }
            return relEmp;
        }

        /// <summary> Evento click botón añadir de la relación seleccionada en el grid de empresas.</summary>
        private void BtAnadir_Click(object sender, EventArgs e)
        {            
            //Guardo la configuración de despacho para el grupo de empresas actual.
            this._oEmpConnect._Save();
            //Vuelve a mostrar el asistente pero ahora en la página de emparejar empresas.
            this.ShowAsistente(true);
            // ShowAsistente has already reloaded in maintenance mode, so here _Binding returns
            // early because _cCodigo matches again; only the state reset and unlock take effect.
            this.GuardarMantenimiento();
        }

        /// <summary> Muestra el asistente </summary>
        private void ShowAsistente(bool tlPaginaEmpresas = false)
        {
            // The modal wizard is disposed as soon as it closes.
            using (var frmAsistente = new FormAsistentePortal())
            {
                if (tlPaginaEmpresas)
                {
                    // A pairing page is chosen from the relation count: 0 relations opens page 2
                    // and 5 relations opens page 3, as FormAsistentePortal numbers its pages.
                    frmAsistente._PaginaAsistente = this._oEmpConnect._EmpresasRelacion.Count == 0 ? 2 : 3;
                }
                frmAsistente._ShowDialog();
            }

            // In maintenance mode _cCodigo is cleared so the following _Binding reloads the group
            // from PORTALCLI._CfgPortalCli.
            if (!this._lAsistente)
            {
                this._cCodigo = string.Empty;
                this.GuardarMantenimiento();
            }
        }

        /// <summary>
        /// Returns the host to record display, releases the in-use lock and rebinds. For code "01"
        /// the lock key is "GRUPOSEMP|01" with type "MANTES". Whether _Binding reloads depends on
        /// the caller clearing _cCodigo first.
        /// </summary>
        private void GuardarMantenimiento()
        {
            this._ewMante._Estado = ewMante._EstadosMantenimiento.MostrandoRegistro;
            new EnUso { _Clave = "GRUPOSEMP|" + _ewMante._Codigo, _Tipo = "MANTES" }._Desbloquear();
            this._Binding();
        }

        #endregion

        /// <summary>Dependiendo de si se está en el asistente o no configuramos el grid.</summary>
        private void ConfigurarGridSegunModo()
        {
            // The selection column bound to _Sel exists only in wizard mode, and it is the one
            // CurrentCellDirtyStateChanged watches as "sel".
            if (this._lAsistente)
            {
                //Columna check
                using (var dgvCheckColumn = new ewDataGridViewCheckBoxColumn())
                {
                    dgvCheckColumn.Name = "sel";
                    dgvCheckColumn.HeaderText = @"Sel.";
                    dgvCheckColumn.ValueType = typeof(bool);
                    dgvCheckColumn.Visible = true;
                    dgvCheckColumn.ReadOnly = false;
                    dgvCheckColumn.Width = this._lAsistente ? 40 : 60;
                    dgvCheckColumn.DataPropertyName = "_Sel";
                    dgvCheckColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvCheckColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgvCheckColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    this.ewgridEmpresas.Columns.Add(dgvCheckColumn);
                }
            }

            if (this._lAsistente)
            {
                // Hidden columns carry the status text and relation type. ImagenConexion and
                // TooltipRelacionEmpresa read them by these names to fill the Conexion image
                // column.
                this.CreateTextBoxColumn("_ImagenConexion", "Imagen conexión", "_ImagenConexion", 10, false, false);
                this.CreateTextBoxColumn("_TipoRelacionEmpresa", "Tipo relación", "_TipoRelacionEmpresa", 10, false, false);

                // Unbound, read-only image column. Its NullValue is null, so rows without a status
                // show no placeholder image.
                using (var imgCol = new DataGridViewImageColumn())
                {
                    imgCol.Name = "Conexion";
                    imgCol.HeaderText = "Conexión";
                    imgCol.Width = 30;
                    imgCol.Resizable = DataGridViewTriState.False;
                    imgCol.DefaultCellStyle.NullValue = null;
                    imgCol.ValueType = typeof(ewbutton);
                    imgCol.Visible = true;
                    imgCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    imgCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    imgCol.ReadOnly = true;
                    this.ewgridEmpresas.Columns.Add(imgCol);
                }
            }
            else
            {
                // Final column orders: wizard is sel, the two hidden columns, Conexion, empresa,
                // nombre, cif, emp_desp. Maintenance is usuario, empresa, nombre, cif,
                // emp_nom_desp.
                this.CreateTextBoxColumn("usuario", "Usuario", "_NombreUsuario", 100);
            }
        }

        /// <summary>Cargar datos de las empresas del grupo de empresas y empresas del despacho.</summary>
        private void LoadEmpConnect()
        {
            // Wizard mode never loads here; it shows whatever EmpConnect was assigned through
            // _EmpConnect.
            if (!this._lAsistente)
            {
                if (this._oEmpConnect == null)
                {
                    // Taken from the shared portal configuration only once; later bindings reuse
                    // the same instance.
                    this._oEmpConnect = PORTALCLI._CfgPortalCli._EmpConnect;
                    this._oEmpConnect._Asistente = this._lAsistente;
                }
                // Runs on every maintenance reload, before the group is assigned.
                this._oEmpConnect._DescargarDatos();
            
                this._oEmpConnect._Grupo = this._cGrupo;
                this._oEmpConnect._Asistente = this._lAsistente;

                int _iRetorno = 1;
                // _Load runs only when the group code is non-blank. Otherwise _iRetorno stays 1
                // and no error is shown.
                if ((!this._lAsistente && !string.IsNullOrWhiteSpace(this._cGrupo)) || this._lAsistente)
                    _iRetorno = Convert.ToInt32(this._oEmpConnect._Load());
                // An error box appears only when the load result converts to 0 and a message is
                // present.
                if (_iRetorno == 0 && !string.IsNullOrWhiteSpace(this._oEmpConnect._Error_Message))
                    FUNCTIONS._MessageBox(this._oEmpConnect._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, 
                        MessageBoxDefaultButton.Button1, DialogResult.OK, true, "Mantenimiento de grupos de empresas");
            }
        }

        /// <summary>Configura el grid del asistente de empresas.</summary>
        private void ConfigurarGrid()
        {

            // Loading comes first so that the combo column and the later binding see the current
            // EmpConnect.
            LoadEmpConnect();  
      
            //Eliminar columnas anteriores
            if (this.ewgridEmpresas.Columns.Count > 0)
                this.ewgridEmpresas.Columns.Clear();
            // Without this, the grid would add a column for each public property of
            // EmpConnectRelacion besides the defined ones.
            this.ewgridEmpresas.AutoGenerateColumns = false;
            this.ewgridEmpresas.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            this.ewgridEmpresas.AllowUserToResizeRows = false;

            // Mode-specific columns are added first so they appear before the common ones.
            this.ConfigurarGridSegunModo();
            
            //Añadir columnas
            if (this._lAsistente)
            {
                this.CreateTextBoxColumn("empresa", "Empresa", "_Empresa", 70);
                this.CreateTextBoxColumn("nombre", "Nombre", "_Nombre", 200);
                this.CreateTextBoxColumn("cif", "CIF", "_Cif", 80);
                this.CreateComboBoxColumnEmpresaDespacho();                
            }
            else
            {
                this.CreateTextBoxColumn("empresa", "Empresa", "_Empresa", 80);
                this.CreateTextBoxColumn("nombre", "Nombre", "_Nombre", 350);
                this.CreateTextBoxColumn("cif", "CIF", "_Cif", 100);
                this.CreateTextBoxColumn("emp_nom_desp", "Empresa despacho", "_Emp_Nom_Desp", 350, true);
            }           
        }

        /// <summary>Actualizar el datos en el grid de empresas. </summary>
        private void RefreshData()
        {
            // Without an EmpConnect the previous data source and identifier are left as they are.
            if (this._oEmpConnect == null) return;            
            
            // BindingList wraps the existing list, so edits made through the grid land in
            // _EmpresasRelacion.
            var bindingList = new BindingList<EmpConnectRelacion>(this._oEmpConnect._EmpresasRelacion);            
            this.ewgridEmpresas.DataSource = bindingList;

            //Actualizar imagenes de los tooltips.
            RefrescarImagenesTooltips();

            //Muestro el identificador de despacho.
            IdentificarDespacho();   
            // Icons are refreshed after binding, because the grid rows exist only once DataSource
            // is set.
            ConfigurarBotonConectar();
        }

        private void RefrescarImagenesTooltips()
        {
            // Maintenance mode has no Conexion column, so there is nothing to refresh.
            if (!this._lAsistente) return;
            
            //Recorremos todas las filas
            foreach (DataGridViewRow row in this.ewgridEmpresas.Rows)
            {                
                ResfrescarImagenToolTip(row);
            }
        }

        /// <summary>
        /// Maps the status text to an icon: "Correcto", "Aviso" or "Error". Any other or blank
        /// value gives a null image and no picture.
        /// </summary>
        private void ResfrescarImagenToolTip(DataGridViewRow toDataGridViewRow)
        {
            string imagenConexion;
            string tooltipRelacion;
            imagenConexion = ImagenConexion(toDataGridViewRow);
            tooltipRelacion = TooltipRelacionEmpresa(toDataGridViewRow);
            //Asignación valores
            Bitmap image = null;
            if (!string.IsNullOrWhiteSpace(imagenConexion))
            {
                switch (imagenConexion)
                {
                    case "Correcto":
                        image = Resources.icon_correcto;
                        break;
                    case "Aviso":
                        image = Resources.aviso_icon;
                        break;
                    case "Error":
                        image = Resources.icon_error;
                        break;
                }
            }
            //Asignamos imagen y tooltip.
            toDataGridViewRow.Cells["Conexion"].Value = image;
            toDataGridViewRow.Cells["Conexion"].ToolTipText = tooltipRelacion;
        }

        /// <summary>Obtiene la imagen de la conexión a establecer dependiendo de la relación con la empresa despacho.</summary>
        /// <returns>string con la imagen de la conexión.</returns>
        private string ImagenConexion(DataGridViewRow toDataGridViewRow)
        {
            // Convert.ToString turns null into an empty string. A failing cell lookup is logged
            // and also gives an empty result, so a row never stops the icon refresh.
            var imagenConexion = string.Empty;            
            try
            {
                //Convertimos valor para evitar error.
                imagenConexion = Convert.ToString(toDataGridViewRow.Cells["_ImagenConexion"].Value);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            return imagenConexion;
        }

        private string TooltipRelacionEmpresa(DataGridViewRow toDataGridViewRow)
        {
            string tooltipRelacion = string.Empty;
            try
            {
                // On a failed parse the variable holds the enum's default value, so the tooltip is
                // whatever the switch gives for that value. Types not listed give an empty
                // tooltip.
                Enum.TryParse(Convert.ToString(toDataGridViewRow.Cells["_TipoRelacionEmpresa"].Value),
                    out TipoRelacionEmpresas tipoRelacionEmpresa);
                //Asignamos el mensaje
                switch (tipoRelacionEmpresa)
                {
                    case TipoRelacionEmpresas.VariasEmpresasConPermisos:
                        tooltipRelacion = @"Existen varias empresas despacho con mismo CIF seleccione la que corresponda";
                        break;
                    case TipoRelacionEmpresas.EmpresaConectadaPreviamenteConPermisos:
                        tooltipRelacion =
                            @"Empresa con mismo CIF en Sage 50, selecciónela si debe conectar la empresa";
                        break;
                    case TipoRelacionEmpresas.EmpresaSinPermisos:
                        tooltipRelacion = @"No tienes permisos para enviar datos contables a la empresa despacho";
                        break;
                    case TipoRelacionEmpresas.EmpresaConectadaPreviamente:
                        tooltipRelacion =
                            @"Existe empresa en el portal del cliente con mismo CIF marque check para conectar";
                        break;

                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }

            return tooltipRelacion;
        }

        /// <summary>Crea una columna de texto para el grid del asistente.</summary>
        /// <param name="tcName">Nombre identificador.</param>
        /// <param name="tcHeader">Texto de la cabecera.</param>
        /// <param name="tcDataPropertyName">Propiedad del objeto del objeto enlazado.</param>
        /// <param name="tnWidth">Anchura de la columna.</param>
        /// <param name="tlFill">Bool que indica si la columna tiene que utilizar la anchura disponible.</param>
        /// <param name="tlVisible">Bool que indica si debe ser visible.</param>
        /// <param name="tlReadOnly">Bool que indica si la columna es de solo lectura.</param>
        private void CreateTextBoxColumn(string tcName, string tcHeader, string tcDataPropertyName,
            int tnWidth, bool tlFill = false, bool tlVisible = true, bool tlReadOnly = true)
        {
            // Defaults give a visible, read-only, fixed-width column. For example, ("usuario",
            // "Usuario", "_NombreUsuario", 100) makes a 100-pixel read-only column bound to
            // _NombreUsuario.
            using (var dataGridViewCol = new ewDataGridViewTextBoxColumn())
            {
                dataGridViewCol.Name = tcName;
                dataGridViewCol.HeaderText = tcHeader;
                dataGridViewCol.ValueType = typeof(string);
                dataGridViewCol.Width = tnWidth;
                dataGridViewCol.Visible = tlVisible;
                dataGridViewCol.ReadOnly = tlReadOnly;
                dataGridViewCol.DataPropertyName = tcDataPropertyName;
                if (tlFill)
                    dataGridViewCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.ewgridEmpresas.Columns.Add(dataGridViewCol);
            }
        }

        /// <summary>Creates a combobox column for companies despacho for the assistant.</summary>
        private void CreateComboBoxColumnEmpresaDespacho()
        {
            // Without an EmpConnect there are no choices, so the column is not created.
            if (this._oEmpConnect == null) return;
            // The dictionary keys are the values stored in _Emp_Desp and its values are the
            // displayed names. ToList gives KeyValuePair items whose Key and Value properties the
            // members below refer to.
            var dictValues = this._oEmpConnect._GetEmpresasCombo();
            using (var dataGridViewCol = new ewDataGridViewComboBoxColumn())
            {
                dataGridViewCol.Name = "emp_desp";
                dataGridViewCol.HeaderText = @"Empresa despacho";
                dataGridViewCol.DataPropertyName = "_Emp_Desp";
                dataGridViewCol.FlatStyle = FlatStyle.Flat;
                dataGridViewCol.Width = this._lAsistente ? 200 : 350;
                // Editable only in the wizard and only when there are choices. For example, an
                // empty dictionary still shows the column, but read-only.
                dataGridViewCol.ReadOnly = !this._lAsistente || dictValues.Count == 0;
                dataGridViewCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridViewCol.ValueType = typeof(string);
                dataGridViewCol.DisplayMember = "Value";
                dataGridViewCol.ValueMember = "Key";
                dataGridViewCol.DataSource = dictValues.ToList();
                dataGridViewCol.Visible = true;
                this.ewgridEmpresas.Columns.Add(dataGridViewCol);
            }
        }
        
        /// <summary>Si en la columna existen distintos valores los muestra en un combobox.</summary>       
        private DataTable PosiblesValoresClaveString(Dictionary<string, string> tdictValores)
        {
            // Copies the dictionary into a two-column table, one row per pair in enumeration
            // order. For example, one pair gives one row. The untyped nombre column defaults to
            // string.
            var dt = new DataTable();
            dt.Columns.Add("codigo", typeof(string));
            dt.Columns.Add("nombre");
            foreach (KeyValuePair<string, string> kvp in tdictValores)
            {
                dt.Rows.Add(kvp.Key, kvp.Value);
            }
            return dt;
        }

        /// <summary>Crea columna checkbox para permisos de exportación para despacho.</summary>
        private void CreateCheckBoxColumnPermisos()
        {
            // Read-only checkbox bound to _PermisosExportacion, 60 pixels wide, centred and
            // sortable.
            using (var dgvCheckColumn = new ewDataGridViewCheckBoxColumn())
            {
                dgvCheckColumn.Name = "permisos";
                dgvCheckColumn.HeaderText = @"Permisos";
                dgvCheckColumn.ValueType = typeof(bool);
                dgvCheckColumn.Visible = true;
                dgvCheckColumn.ReadOnly = true;
                dgvCheckColumn.Width = 60;
                dgvCheckColumn.DataPropertyName = "_PermisosExportacion";
                dgvCheckColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvCheckColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvCheckColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                this.ewgridEmpresas.Columns.Add(dgvCheckColumn);
            }
        }

        /// <summary>Parsear y establecer identificador despacho recibido del Portal.</summary>
        private void IdentificarDespacho()
        {
            //Usamos el método principal para obtener el cliente.
            this.ewtextboxIdentificadorDespacho.Text = this._oEmpConnect._IdDespacho;           
        }

        #endregion

        #region Diseñador

        /// <summary>
        /// Designer container, disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanelEmpresas;
        private ewgrid ewgridEmpresas;
        private ewpanel ewpanelCabecera;
        private TableLayoutPanel tableLayoutPanelCabcecera;
        private ewPanelTitulo ewPanelTitulo;
        /// <summary>
        /// A single button both assigns and unassigns; ConfigurarBotonConectar switches its text
        /// and look.
        /// </summary>
        private ewbutton btConectar;
        /// <summary>
        /// Read-only display of _IdDespacho. Whether it is blank decides the branch in
        /// btConectar_Click and the Añadir/Borrar state.
        /// </summary>
        private ewtextbox ewtextboxIdentificadorDespacho;
        private ewlabel ewlabelIdentificador;
        private ewpanel ewpanelBotones;
        private ewbutton btAnadir;
        private ewbutton btBorrar;
        private ewPanelTitulo ewPanelTituloEmpresasDelGuipo;

        /// <summary>
        /// Besides detaching handlers, disposal calls PORTALCLI._DisposeCfgPortalCli on the shared
        /// configuration from which LoadEmpConnect took its EmpConnect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSuscripcionEventos();
                PORTALCLI._DisposeCfgPortalCli();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a four-row layout: an 80-pixel header, a 25-pixel title, 30 pixels for the
        /// buttons and the rest for the grid. The identifier box is read-only and the grid hides
        /// its row headers.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewtablelayoutpanelEmpresas = new ewtablelayoutpanel();
            this.ewPanelTituloEmpresasDelGuipo = new ewPanelTitulo();
            this.tableLayoutPanelCabcecera = new TableLayoutPanel();
            this.ewPanelTitulo = new ewPanelTitulo();
            this.ewpanelCabecera = new ewpanel();
            this.btConectar = new ewbutton();
            this.ewtextboxIdentificadorDespacho = new ewtextbox();
            this.ewlabelIdentificador = new ewlabel();
            this.ewgridEmpresas = new ewgrid();
            this.ewpanelBotones = new ewpanel();
            this.btAnadir = new ewbutton();
            this.btBorrar = new ewbutton();
            this.ewtablelayoutpanelEmpresas.SuspendLayout();
            this.ewPanelTituloEmpresasDelGuipo.SuspendLayout();
            this.tableLayoutPanelCabcecera.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            ((ISupportInitialize)(this.ewgridEmpresas)).BeginInit();
            this.ewpanelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelEmpresas
            // 
            this.ewtablelayoutpanelEmpresas.ColumnCount = 1;
            this.ewtablelayoutpanelEmpresas.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanelEmpresas.Controls.Add(this.ewPanelTituloEmpresasDelGuipo, 0, 1);
            this.ewtablelayoutpanelEmpresas.Controls.Add(this.tableLayoutPanelCabcecera, 0, 0);
            this.ewtablelayoutpanelEmpresas.Controls.Add(this.ewgridEmpresas, 0, 3);
            this.ewtablelayoutpanelEmpresas.Controls.Add(this.ewpanelBotones, 0, 2);
            this.ewtablelayoutpanelEmpresas.Dock = DockStyle.Fill;
            this.ewtablelayoutpanelEmpresas.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelEmpresas.Location = new Point(0, 0);
            this.ewtablelayoutpanelEmpresas.Margin = new Padding(0);
            this.ewtablelayoutpanelEmpresas.Name = "ewtablelayoutpanelEmpresas";
            this.ewtablelayoutpanelEmpresas.RowCount = 4;
            this.ewtablelayoutpanelEmpresas.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            this.ewtablelayoutpanelEmpresas.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.ewtablelayoutpanelEmpresas.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.ewtablelayoutpanelEmpresas.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanelEmpresas.Size = new Size(869, 367);
            this.ewtablelayoutpanelEmpresas.TabIndex = 0;
            // 
            // ewPanelTituloEmpresasDelGuipo
            // 
            this.ewPanelTituloEmpresasDelGuipo._Panel.AllowDrop = true;
            this.ewPanelTituloEmpresasDelGuipo._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloEmpresasDelGuipo._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEmpresasDelGuipo._Panel.Location = new Point(0, 0);
            this.ewPanelTituloEmpresasDelGuipo._Panel.Margin = new Padding(4);
            this.ewPanelTituloEmpresasDelGuipo._Panel.Name = "_Panel";
            this.ewPanelTituloEmpresasDelGuipo._Panel.Size = new Size(869, 25);
            this.ewPanelTituloEmpresasDelGuipo._Panel.TabIndex = 1;
            this.ewPanelTituloEmpresasDelGuipo._Titulo = "Empresas del grupo con conexión configurada";
            this.ewPanelTituloEmpresasDelGuipo.AllowDrop = true;
            this.ewPanelTituloEmpresasDelGuipo.BackColor = SystemColors.Control;
            this.ewPanelTituloEmpresasDelGuipo.Dock = DockStyle.Fill;
            this.ewPanelTituloEmpresasDelGuipo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEmpresasDelGuipo.Location = new Point(0, 80);
            this.ewPanelTituloEmpresasDelGuipo.Margin = new Padding(0);
            this.ewPanelTituloEmpresasDelGuipo.Name = "ewPanelTituloEmpresasDelGuipo";
            this.ewPanelTituloEmpresasDelGuipo.Size = new Size(869, 25);
            this.ewPanelTituloEmpresasDelGuipo.TabIndex = 2;
            // 
            // tableLayoutPanelCabcecera
            // 
            this.tableLayoutPanelCabcecera.ColumnCount = 1;
            this.tableLayoutPanelCabcecera.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelCabcecera.Controls.Add(this.ewPanelTitulo, 0, 0);
            this.tableLayoutPanelCabcecera.Controls.Add(this.ewpanelCabecera, 0, 1);
            this.tableLayoutPanelCabcecera.Dock = DockStyle.Fill;
            this.tableLayoutPanelCabcecera.Location = new Point(0, 0);
            this.tableLayoutPanelCabcecera.Margin = new Padding(0);
            this.tableLayoutPanelCabcecera.Name = "tableLayoutPanelCabcecera";
            this.tableLayoutPanelCabcecera.RowCount = 2;
            this.tableLayoutPanelCabcecera.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanelCabcecera.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelCabcecera.Size = new Size(869, 80);
            this.tableLayoutPanelCabcecera.TabIndex = 0;
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo._Panel.Margin = new Padding(4);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new Size(869, 25);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Configuración de acceso al Portal del cliente de Sage Despachos";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.BackColor = SystemColors.Control;
            this.ewPanelTitulo.Dock = DockStyle.Fill;
            this.ewPanelTitulo.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new Point(0, 0);
            this.ewPanelTitulo.Margin = new Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new Size(869, 25);
            this.ewPanelTitulo.TabIndex = 0;
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.btConectar);
            this.ewpanelCabecera.Controls.Add(this.ewtextboxIdentificadorDespacho);
            this.ewpanelCabecera.Controls.Add(this.ewlabelIdentificador);
            this.ewpanelCabecera.Dock = DockStyle.Fill;
            this.ewpanelCabecera.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelCabecera.Location = new Point(0, 25);
            this.ewpanelCabecera.Margin = new Padding(0);
            this.ewpanelCabecera.Name = "ewpanelCabecera";
            this.ewpanelCabecera.Size = new Size(869, 55);
            this.ewpanelCabecera.TabIndex = 1;
            // 
            // btConectar
            // 
            this.btConectar._Localizacion = LocalizacionOpcion.Todas;
            this.btConectar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btConectar._Tooltip = "";
            this.btConectar.Font = new Font("Segoe UI", 9.5F);
            this.btConectar.Location = new Point(693, 11);
            this.btConectar.Name = "btConectar";
            this.btConectar.Size = new Size(105, 34);
            this.btConectar.TabIndex = 2;
            this.btConectar.Text = "Conectar";
            this.btConectar.UseVisualStyleBackColor = true;
            // 
            // ewtextboxIdentificadorDespacho
            // 
            this.ewtextboxIdentificadorDespacho._CanChangeStyle = false;
            this.ewtextboxIdentificadorDespacho._DescripcionError = "";
            this.ewtextboxIdentificadorDespacho._DescripcionOpcional = null;
            this.ewtextboxIdentificadorDespacho._EditMode = false;
            this.ewtextboxIdentificadorDespacho._ErrorValidation = false;
            this.ewtextboxIdentificadorDespacho._EsOpcionalConfigUser = false;
            this.ewtextboxIdentificadorDespacho._NoMostrarTecladoTactil = false;
            this.ewtextboxIdentificadorDespacho._PasswordChar = '\0';
            this.ewtextboxIdentificadorDespacho._PermitirConfigUser = true;
            this.ewtextboxIdentificadorDespacho._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxIdentificadorDespacho._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxIdentificadorDespacho._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxIdentificadorDespacho._SoloNumeros = false;
            this.ewtextboxIdentificadorDespacho._Tactil_Teclat_Numeric = false;
            this.ewtextboxIdentificadorDespacho._Tooltip = "";
            this.ewtextboxIdentificadorDespacho._UsuarioPermiteConfigUser = false;
            this.ewtextboxIdentificadorDespacho.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxIdentificadorDespacho.Location = new Point(164, 17);
            this.ewtextboxIdentificadorDespacho.Name = "ewtextboxIdentificadorDespacho";
            this.ewtextboxIdentificadorDespacho.ReadOnly = true;
            this.ewtextboxIdentificadorDespacho.Size = new Size(500, 24);
            this.ewtextboxIdentificadorDespacho.TabIndex = 1;
            // 
            // ewlabelIdentificador
            // 
            this.ewlabelIdentificador._Localizacion = LocalizacionOpcion.Todas;
            this.ewlabelIdentificador.AutoSize = true;
            this.ewlabelIdentificador.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelIdentificador.Location = new Point(12, 19);
            this.ewlabelIdentificador.Name = "ewlabelIdentificador";
            this.ewlabelIdentificador.Size = new Size(145, 17);
            this.ewlabelIdentificador.TabIndex = 0;
            this.ewlabelIdentificador.Text = "Identificador despacho:";
            // 
            // ewgridEmpresas
            // 
            this.ewgridEmpresas._BackgroundColor = SystemColors.Window;
            this.ewgridEmpresas._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridEmpresas._DescripcionOpcional = null;
            this.ewgridEmpresas._EditMode = false;
            this.ewgridEmpresas._EsOpcionalConfigUser = false;
            this.ewgridEmpresas._PermitirConfigUser = false;
            this.ewgridEmpresas._UsuarioPermiteConfigUser = false;
            this.ewgridEmpresas.BackgroundColor = SystemColors.Window;
            this.ewgridEmpresas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridEmpresas.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridEmpresas.Dock = DockStyle.Fill;
            this.ewgridEmpresas.EnableHeadersVisualStyles = false;
            this.ewgridEmpresas.Font = new Font("Segoe UI", 9.5F);
            this.ewgridEmpresas.Location = new Point(3, 138);
            this.ewgridEmpresas.Name = "ewgridEmpresas";
            this.ewgridEmpresas.RowHeadersVisible = false;
            this.ewgridEmpresas.Size = new Size(863, 226);
            this.ewgridEmpresas.TabIndex = 0;
            // 
            // ewpanelBotones
            // 
            this.ewpanelBotones.Controls.Add(this.btAnadir);
            this.ewpanelBotones.Controls.Add(this.btBorrar);
            this.ewpanelBotones.Dock = DockStyle.Fill;
            this.ewpanelBotones.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelBotones.Location = new Point(0, 105);
            this.ewpanelBotones.Margin = new Padding(0);
            this.ewpanelBotones.Name = "ewpanelBotones";
            this.ewpanelBotones.Size = new Size(869, 30);
            this.ewpanelBotones.TabIndex = 1;
            // 
            // btAnadir
            // 
            this.btAnadir._Localizacion = LocalizacionOpcion.Todas;
            this.btAnadir._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btAnadir._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btAnadir._Tooltip = "";
            this.btAnadir.Font = new Font("Segoe UI", 9.5F);
            this.btAnadir.ImageAlign = ContentAlignment.MiddleLeft;
            this.btAnadir.Location = new Point(3, 2);
            this.btAnadir.Name = "btAnadir";
            this.btAnadir.Size = new Size(75, 25);
            this.btAnadir.TabIndex = 4;
            this.btAnadir.Text = "&Añadir";
            this.btAnadir.TextAlign = ContentAlignment.MiddleRight;
            this.btAnadir.UseVisualStyleBackColor = true;
            // 
            // btBorrar
            // 
            this.btBorrar._Localizacion = LocalizacionOpcion.Todas;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btBorrar._Tooltip = "";
            this.btBorrar.Font = new Font("Segoe UI", 9.5F);
            this.btBorrar.ImageAlign = ContentAlignment.MiddleLeft;
            this.btBorrar.Location = new Point(78, 2);
            this.btBorrar.Name = "btBorrar";
            this.btBorrar.Size = new Size(75, 25);
            this.btBorrar.TabIndex = 5;
            this.btBorrar.Text = "&Borrar";
            this.btBorrar.TextAlign = ContentAlignment.MiddleRight;
            this.btBorrar.UseVisualStyleBackColor = true;
            // 
            // UserEmpresas
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanelEmpresas);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserEmpresas";
            this.Size = new Size(869, 367);
            this.ewtablelayoutpanelEmpresas.ResumeLayout(false);
            this.ewPanelTituloEmpresasDelGuipo.ResumeLayout(false);
            this.tableLayoutPanelCabcecera.ResumeLayout(false);
            this.ewPanelTitulo.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewpanelCabecera.PerformLayout();
            ((ISupportInitialize)(this.ewgridEmpresas)).EndInit();
            this.ewpanelBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
