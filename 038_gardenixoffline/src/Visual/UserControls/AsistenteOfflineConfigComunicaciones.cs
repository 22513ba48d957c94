/*
 * Shows a wizard step that lists the communication configurations read from the MULTCONF
 * repository, and lets the user add, edit or delete them. The grid is built in code with read-only
 * columns. It is bound to a BindingList kept on the shared AsistenteOfflineBizRule instance, and
 * the row handlers index into that same list. Adding a row or pressing F5 goes through
 * MostrarFormularioComunicaciones, which saves an encrypted connection string built from the
 * current offline settings and then opens ConfComOffline. After each add, edit or delete, the list
 * is reloaded from a fresh unit of work and rebound. Code 00 is the main configuration: it cannot
 * be deleted, and no new rows can be added while ComprobarConfiguracionPrincipal returns false.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Visual.Forms;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineConfigComunicaciones : AsistenteOfflineBasePage
    {
        #region CONTROLES

        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        private ewlabel ewLabelConf2;
        private Mantegrid mantegrid_comunicaciones;
        private ewlabel ewlabel1;
        private ewlabel ewlabel2;

        #endregion

        #region CONSTRUCTOR

        public IOfflineUnitOfWork _offlineUnitOfWork { get; internal set; }

        /// <summary>
        /// Used only to encrypt the "~"-joined connection settings before they are stored with a
        /// configuration.
        /// </summary>
        gardenix.offline.Negocio.Clases.clsOffLine toolsOffline = new gardenix.offline.Negocio.Clases.clsOffLine();

        /// <summary>
        /// Browser over the MULTCONF table of the OFFLINE database, keyed and searched by Codigo;
        /// it is set up in ConfigurarGrid with Visible false.
        /// </summary>
        btBrowser _btBrowComunica   = new btBrowser();
        /// <summary>
        /// Maintenance button handed to the grid's F5 binding; its _Click_Before handler always
        /// sets tlOk to false, so the button's own action is cancelled and the F5 before-click
        /// handler opens the configuration form instead.
        /// </summary>
        btMante _btManteFicticio    = new btMante();


        public AsistenteOfflineConfigComunicaciones()
        {
            InitializeComponent();
            // ConfigurarGrid runs after InitializeComponent because it needs
            // mantegrid_comunicaciones to exist.
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            ConfigurarGrid();
        }

        #endregion

        public override void _Binding()
        {

            // Makes the last column fill whatever width the other columns leave, so the grid has
            // no empty strip on the right.
            mantegrid_comunicaciones._Grid.Columns[mantegrid_comunicaciones._Grid.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Re-reads every configuration from a new unit of work and replaces the shared list, so
        /// rows saved or deleted by the maintenance form show up in the grid.
        /// </summary>
        public void ReLoad()
        {
            using (IOfflineUnitOfWork ou = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>()) // get the connection factory
            {
                 AsistenteOfflineBizRule.Instance.source = new BindingList<MultiConfDto>(ou.MultconfRepository.GetMultiConf());
            }

            mantegrid_comunicaciones._Grid.DataSource = AsistenteOfflineBizRule.Instance.source;
        }

        private void ConfigurarGrid()
        {
            #region definición para el mantenimiento

            mantegrid_comunicaciones._MostrarBrowMante = true;

            // Rows are only created through the _DataSource_Row_New_Event handler, which opens the
            // configuration form, and never by typing into a blank grid row.
            mantegrid_comunicaciones._Grid.AllowUserToAddRows = false;

            mantegrid_comunicaciones._Grid.AllowUserToDeleteRows = false;

            // With auto-generation off, only the five columns below are shown, and each is matched
            // to a MultiConfDto property by its DataPropertyName.
            mantegrid_comunicaciones._Grid.AutoGenerateColumns = false;

            mantegrid_comunicaciones._Grid.Columns.Clear();



            //COLUMNA CODIGO
            Mantegrid.ewDataGridViewTextBoxColumn toCodigo = new Mantegrid.ewDataGridViewTextBoxColumn();
            toCodigo.DataPropertyName = "CODIGO";
            toCodigo.Name = "Codigo";
            toCodigo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            toCodigo.HeaderText = "Código";
            toCodigo.ValueType = typeof(string);
            toCodigo.Visible = true;
            toCodigo._NoParar = false;
            toCodigo.MaxInputLength = 2;
            toCodigo.ReadOnly = true;
            toCodigo.Width = 70;
            toCodigo.ToolTipText = "Código de la comunicación";
            mantegrid_comunicaciones._Grid.Columns.Add(toCodigo);

            //COLUMNA NOMBRE
            Mantegrid.ewDataGridViewTextBoxColumn toNombre = new Mantegrid.ewDataGridViewTextBoxColumn();
            toNombre.DataPropertyName = "NOMBRE";
            toNombre.Name = "Nombre";
            toNombre.HeaderText = "Nombre";
            toNombre.ValueType = typeof(string);
            toNombre.Visible = true;
            toNombre._NoParar = false;
            toNombre.ReadOnly = true;
            toNombre.MaxInputLength = 50;
            toNombre.Width = 100;
            toNombre.ToolTipText = "Nombre";
            toNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            mantegrid_comunicaciones._Grid.Columns.Add(toNombre);

            //COLUMNA TIPO
            Mantegrid.ewDataGridViewTextBoxColumn toTipo = new Mantegrid.ewDataGridViewTextBoxColumn();
            toTipo.DataPropertyName = "TIPO";
            toTipo.Name = "Tipo";
            toTipo.HeaderText = "Tipo";
            toTipo.ValueType = typeof(string);
            toTipo.Visible = true;
            toTipo._NoParar = false;
            toTipo.ReadOnly = true;
            toTipo.MaxInputLength = 50;
            toTipo.Width = 100;
            toTipo.ToolTipText = "Tipo";
            toTipo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            mantegrid_comunicaciones._Grid.Columns.Add(toTipo);

            //COLUMNA HORA ENVIO
            Mantegrid.ewDataGridViewTextBoxColumn toHoraEnvio = new Mantegrid.ewDataGridViewTextBoxColumn();
            toHoraEnvio.DataPropertyName = "HORA_ENV";
            toHoraEnvio.Name = "Hora envío";
            toHoraEnvio.HeaderText = "Hora envío";
            toHoraEnvio.ValueType = typeof(string);
            toHoraEnvio.Visible = true;
            toHoraEnvio._NoParar = false;
            toHoraEnvio.ReadOnly = true;
            toHoraEnvio.MaxInputLength = 50;
            toHoraEnvio.Width = 100;
            toHoraEnvio.ToolTipText = "Hora envío";
            toHoraEnvio.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            toHoraEnvio.DefaultCellStyle.Format = "99:99";
            mantegrid_comunicaciones._Grid.Columns.Add(toHoraEnvio);

            //COLUMNA HORA RECEPCION
            Mantegrid.ewDataGridViewTextBoxColumn toHoraRecep = new Mantegrid.ewDataGridViewTextBoxColumn();
            toHoraRecep.DataPropertyName = "HORA_REC";
            toHoraRecep.Name = "Hora recepción";
            toHoraRecep.HeaderText = "Hora recepción";
            toHoraRecep.ValueType = typeof(string);
            toHoraRecep.Visible = true;
            toHoraRecep._NoParar = false;
            toHoraRecep.ReadOnly = true;
            toHoraRecep.MaxInputLength = 50;
            toHoraRecep.Width = 100;
            toHoraRecep.ToolTipText = "Hora recepción";
            toHoraRecep.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            toHoraRecep.DefaultCellStyle.Format = "99:99";
            mantegrid_comunicaciones._Grid.Columns.Add(toHoraRecep);



            _btBrowComunica._Campos = "Codigo,Nombre";
            _btBrowComunica._Campo_Predet = "Codigo";
            _btBrowComunica._Clave = "Codigo";
            _btBrowComunica._DataBase = "OFFLINE";
            _btBrowComunica._Tabla = "MULTCONF";
            _btBrowComunica._Titulo = "Buscar comunicaciones";
            _btBrowComunica._Titulos_Campos = "Código,Nombre";
            _btBrowComunica.NombreMantenimiento = "MULTCONF";
            _btBrowComunica.Width = 25;
            _btBrowComunica.Visible = false;

            // Para ver si F5 hay Mante 
            mantegrid_comunicaciones._F5_BeforeClick += new Mantegrid._F5_BeforeClick_Handler(mantegrid_comunicaciones__F5_KeyPress);
            // Binds F5 on the Codigo column to _btManteFicticio; the _F5_BeforeClick handler
            // subscribed above runs first and opens the edit form.
            mantegrid_comunicaciones._TeclaF5("Codigo", _btManteFicticio);
            _btManteFicticio._Click_Before += new btMante._Click_Before_Handler(Evento_mantegrid_comunicaciones__F5_BeforeClick);

            #endregion

            using (IOfflineUnitOfWork ou = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>()) // get the connection factory
            {
                // The list lives on the AsistenteOfflineBizRule singleton. The delete and edit
                // handlers read CODIGO from it by grid row index, which relies on the grid showing
                // the list in the same order.
                AsistenteOfflineBizRule.Instance.source = new BindingList<MultiConfDto>(ou.MultconfRepository.GetMultiConf());

            }

            mantegrid_comunicaciones._Grid.DataSource = AsistenteOfflineBizRule.Instance.source;

            // Adding and deleting rows are done entirely by these handlers, which write through
            // the business objects and then call ReLoad.
            mantegrid_comunicaciones._DataSource_Row_Delete_Event += new Mantegrid._DataSource_Row_Delete_Event_Handler(Evento_oGridComunicaciones__DataSource_Row_Delete_Event);

            mantegrid_comunicaciones._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(Evento_GridComunicaciones__DataSource_Row_New_Event);

            mantegrid_comunicaciones._Row_New_After += new Mantegrid._Row_New_After_Handler(Mantegrid_comunicaciones__Row_New_After);

            mantegrid_comunicaciones._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(Mantegrid_comunicaciones__Row_Delete_Before);
        }

        private void Mantegrid_comunicaciones__Row_Delete_Before(System.Windows.Forms.DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            mantegrid_comunicaciones.Invalidate();
        }

        private void Mantegrid_comunicaciones__Row_New_After(System.Windows.Forms.DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            mantegrid_comunicaciones.Invalidate();
        }

        /// <summary>
        /// Cancels the fictitious maintenance button's default click every time, leaving F5
        /// handling to mantegrid_comunicaciones__F5_KeyPress.
        /// </summary>
        private void Evento_mantegrid_comunicaciones__F5_BeforeClick(ref bool tlOk)
        {
            tlOk = false;
        }

        #region EVENTOS

        /// <summary>
        /// F5 always edits the selected existing row (lbNew false) and never creates one.
        /// </summary>
        private void mantegrid_comunicaciones__F5_KeyPress(Object sender, ref btMante toMante)
        {
            MostrarFormularioComunicaciones(false);
        }

        /// <summary>
        /// Saves the current connection settings under a configuration code, then opens the
        /// maintenance form for that code. With lbNew true it first takes the next id and builds a
        /// new code; otherwise it uses the code of the grid's current row.
        /// </summary>
        private void MostrarFormularioComunicaciones(bool lbNew)
        {
            //Encriptado para meter en el campo de base de datos
            string valorEncripte = _negocioOffline.Servidor.Trim() + "~";
            valorEncripte += _negocioOffline.Usuario.Trim() + "~";
            valorEncripte += _negocioOffline.Password.Trim() + "~";
            valorEncripte += _negocioOffline.Puerto.ToString().Trim() + "~";
            valorEncripte += _negocioOffline.Proxy.Trim() + "~";
            valorEncripte += _negocioOffline.CarpetaSrv.Trim() + "~";
            valorEncripte += (_negocioOffline.FTP_Activo ? "SI" : "NO") + "~";
            valorEncripte += (_negocioOffline.Use_SSL_TLS ? "SI" : "NO") + "~";
            valorEncripte += (_negocioOffline.Validate_Server_Cert ? "SI" : "NO");

            string cadena = toolsOffline.Cadena_Encriptar(valorEncripte);

            int nType = _negocioOffline.Conexion;

            int nId = 0;
            // For an edit, "00" is only a fallback; the else branch replaces it with the current
            // row's CODIGO whenever the current row index is zero or more.
            string lcCodigo = !lbNew ? "00" : "";
            if (lbNew)
            {
                using (IOfflineUnitOfWork ou = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>()) // get the connection factory
                {
                    nId = ou.MultconfRepository.NextId();
                    // Pads the id to at least two digits: 3 becomes "03", 12 stays "12", and 123
                    // stays "123" because PadLeft never truncates.
                    lcCodigo = Convert.ToString(nId).PadLeft(2, '0');
                }
                _negocioOffline.AddComunicaciones_MultConf(lcCodigo, nId, nType, cadena);

                // Only a new configuration whose Conexion is 1 and whose IsOneDrive is true gets
                // the OneDrive extra fields copied from the main configuration.
                if (_negocioOffline.IsOneDrive && _negocioOffline.Conexion == 1)
                {
                    _LoadOneDriveFields(nId, lcCodigo); //si es nueva y es OneDrive cargar los datos por defecto en Campos Extra
                }

                //Si la configuración actual es de tipo Central añadirlo en 
                if (_negocioOffline.IsCentral)
                {
                    foreach (SucursalesDto _sucu in EstadoComunicaBizRule.Instance._source)
                    {
                        if (!string.IsNullOrEmpty(_sucu.CODIGO))
                        {
                            string codSucu = _sucu.CODIGO.ToString();
                            _negocioOffline.AddComunicaciones_SucurConf(codSucu, nId);
                        }
                    }
                }
            }
            else
            {
                lcCodigo = (((DataGridView)this.mantegrid_comunicaciones._Grid).CurrentRow.Index >= 0 ? AsistenteOfflineBizRule.Instance.source[((DataGridView)this.mantegrid_comunicaciones._Grid).CurrentRow.Index].CODIGO : lcCodigo);
                _negocioOffline.AddComunicaciones_MultConf(lcCodigo, nId, nType, cadena);
            }

            // The form opens on the chosen code. LoMante__FormMante_Created hooks the created
            // form's Shown event, so FormMante_Shown switches it to edit mode as soon as it
            // appears.
            var loMante = new ConfComOffline(lcCodigo){ EditConexiones = false , _FormMante = new frmConfiguracionDeComunicaciones(), _ForzarShowDialog = true };
            loMante._FormMante_Created += LoMante__FormMante_Created;
            loMante._AsistConfig = true;
            loMante._Show();

            //Desconectar
            loMante._FormMante_Created -= LoMante__FormMante_Created;

            ReLoad();
        }

        /// <summary>
        /// Reads the main configuration's ("00") MultConf data and copies it to the new
        /// configuration id. Nothing is copied when that data is null or empty.
        /// </summary>
        private void _LoadOneDriveFields(int idconf, string codigo)
        {
            //cargar los datos de MultConf
            var _dicData = _negocioOffline.GetMultconf("00");
            if (_dicData != null && _dicData.Count() > 0)
            {
                _negocioOffline.AddOneDrive_MultConf(idconf, _dicData);
            }
        }

        private void LoMante__FormMante_Created(brinoria.formul.Forms.FormMante formMante)
        {
            formMante.Shown += FormMante_Shown;
        }

        /// <summary>
        /// Puts the shown FormMante into edit mode; a sender of any other type is ignored.
        /// </summary>
        private void FormMante_Shown(object sender, EventArgs e)
        {
            if (sender != null)
            {
                var loMante = sender as FormMante;
                if (loMante != null)
                {
                   loMante.Editar();
                }
            }
        }

        private void Evento_GridComunicaciones__DataSource_Row_New_Event(int tnInsertLinea)
        {
            // Creation goes ahead only when the list is empty or no row has an empty CODIGO. If a
            // row without a code already exists, the event does nothing.
            if (AsistenteOfflineBizRule.Instance.source.Count == 0 || AsistenteOfflineBizRule.Instance.source.Where(x => string.IsNullOrEmpty(x.CODIGO)).Count() == 0)
            {
                if (!_negocioOffline.ComprobarConfiguracionPrincipal())
                {
                    FUNCTIONS._MessageBox("No puedes añadir nuevas configuraciones de comunicaciones hasta que no esté configurada la configuración principal. Selecciona el registro de código 00 y pulsa el botón de mantenimiento para configurarla.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MostrarFormularioComunicaciones(true);
                }
            }
        }

        private void Evento_oGridComunicaciones__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            // A negative row index gives an empty code, which skips both the guard and the delete
            // below.
            string lcCodigo = (trRowDelete.Index >= 0 ? AsistenteOfflineBizRule.Instance.source[trRowDelete.Index].CODIGO : "");

            // Code 00 is the main configuration, which later configurations rely on, so deleting
            // it is refused with a warning.
            if (lcCodigo == "00")
            {
                FUNCTIONS._MessageBox("La configuración principal no puede ser borrada.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!string.IsNullOrEmpty(lcCodigo))
            {
                // ConfComOffline._Delete removes the configuration by code; ReLoad then rebuilds
                // the grid from the repository.
                var loMante = new ConfComOffline(lcCodigo);
                loMante._Delete();

                loMante._FormMante_Created += LoMante__FormMante_CreatedToDelete;
                loMante._FormMante_Created -= LoMante__FormMante_CreatedToDelete;
                ReLoad();
            }

        }

        private void LoMante__FormMante_CreatedToDelete(brinoria.formul.Forms.FormMante formMante)
        {
            formMante.Shown += FormMante_ShownToDelete;
        }

        private void FormMante_ShownToDelete(object sender, EventArgs e)
        {
            if (sender != null)
            {
            }
        }
        #endregion

        #region DISEÑO

        /// <summary>
        /// Creates the title, explanation and help labels and the grid, and sets their fixed
        /// positions, sizes and texts in a 727 by 485 white panel. Layout is suspended while the
        /// controls are set up and then resumed.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new ewlabel();
            this.ewLabelConf = new ewlabel();
            this.ewLabelConf2 = new ewlabel();
            this.mantegrid_comunicaciones = new Mantegrid();
            this.ewlabel1 = new ewlabel();
            this.ewlabel2 = new ewlabel();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = LocalizacionOpcion.Localizar;
            this.ewLabelTitulo.Font = new Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = LocalizacionOpcion.Localizar;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new Point(22, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new Size(190, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Comunicaciones";
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = LocalizacionOpcion.Localizar;
            this.ewLabelConf2.Font = new Font("Segoe UI", 9.5F);
            this.ewLabelConf2.Location = new Point(25, 65);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new Size(679, 40);
            this.ewLabelConf2.TabIndex = 5;
            this.ewLabelConf2.Text = "En este paso del asistente puedes crear las comunicaciones que quieras o bien podrás crearlas más adelante cuando ya se haya finalizado la configuración.";
            // 
            // mantegrid_comunicaciones
            // 
            this.mantegrid_comunicaciones._Anadir_Location = new Point(0, 0);
            this.mantegrid_comunicaciones._Anadir_Text = "Añadir";
            this.mantegrid_comunicaciones._Anadir_Tooltip = "";
            this.mantegrid_comunicaciones._Borrar_Location = new Point(82, 221);
            this.mantegrid_comunicaciones._Borrar_Text = "Borrar";
            this.mantegrid_comunicaciones._Borrar_Tooltip = "";
            this.mantegrid_comunicaciones._CurrentCel = null;
            this.mantegrid_comunicaciones._Insertar_Text = "Insertar";
            this.mantegrid_comunicaciones._Insertar_Tooltip = "";
            this.mantegrid_comunicaciones._InsertarConIntro = true;
            this.mantegrid_comunicaciones._ManteTRel = null;
            this.mantegrid_comunicaciones._MostrarBrowMante = true;
            this.mantegrid_comunicaciones._PrintTitle = null;
            this.mantegrid_comunicaciones._ReadOnly = false;
            this.mantegrid_comunicaciones._RecuadroVisible = false;
            this.mantegrid_comunicaciones._Tactil = false;
            this.mantegrid_comunicaciones._Texto_Borrar_Registro = "¿Quiere borrar el registro actual?";
            this.mantegrid_comunicaciones.Location = new Point(28, 161);
            this.mantegrid_comunicaciones.Name = "mantegrid_comunicaciones";
            this.mantegrid_comunicaciones.Size = new Size(676, 309);
            this.mantegrid_comunicaciones.TabIndex = 12;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.Localizar;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(25, 107);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(679, 21);
            this.ewlabel1.TabIndex = 13;
            this.ewlabel1.Text = "Si quieres crear configuraciones, selecciona la configuración principal y pulsa el botón mantenimiento.";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = LocalizacionOpcion.Localizar;
            this.ewlabel2.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new Point(25, 137);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new Size(679, 21);
            this.ewlabel2.TabIndex = 14;
            this.ewlabel2.Text = "Una vez creada la configuración principal puedes crear nuevas configuraciones pulsando el botón añadir.";
            // 
            // AsistenteOfflineConfigComunicaciones
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.mantegrid_comunicaciones);
            this.Controls.Add(this.ewLabelConf2);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteOfflineConfigComunicaciones";
            this.Size = new Size(727, 485);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }

}
