/*
 * Dialog that edits the list of users attached to a profile. The constructor builds a four-column
 * local DataTable, copies PROFILES.dtUsuarios into it and binds a Mantegrid to that copy, while a
 * hidden browser button is loaded with the user list from UsuarioDA. Adding a grid row opens the
 * browser; the chosen user is written into the new row, or the row is removed if nothing valid was
 * picked or the user is already listed. Ticking Predet asks for confirmation when the user already
 * has another default profile. Aceptar and Cancelar both pass the tables to UsuariosPerfil and
 * hide the form, and only Aceptar sets _Aceptar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos.UserControls ;
using brinoria.functions;
using brinoria.@global ;
using brinoria.objetos;
using brinoria.usuario.DataAccess;

namespace brinoria.perfiles.Forms
{
    public class frmPerfilUsuarios : brinoria.formul.FormBase
    {

        //Eventos del Formulario
        public bool  _Aceptar ;
        //Eventos del Formulario

		#region " Propiedades "

        private DataTable _dtUsuarios = new DataTable("Usuarios");
        /// <summary>
        /// Read once when the form is created. Convert.ToBoolean gives false for null and throws on
        /// a string other than True or False. When false, added users are keyed by their name
        /// instead of their code.
        /// </summary>
        private bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));	

        #endregion
        
        #region " Controles "

        private IContainer components ;
        private Mantegrid mantegrid;
        internal System.Windows.Forms.Button cmdCancelar;
        internal System.Windows.Forms.Button cmdAceptar;
        private brinoria.botones.btBrowser btBrowser_Usuarios;
        private ewRecuadro ewRecuadro;
        #endregion

        #region " Constructores "

        public frmPerfilUsuarios()
        {
            InitializeComponent();

            // Skipped at design time so the designer does not run data loading.
            if (!DesignMode)
            {
                _MenuOpcionesBoton = false;
                // Columns must exist before Cargar_Datos fills rows by column name, or the indexer
                // throws ArgumentException.
                Definir_Estructura();
                Cargar_Datos();
                Configurar_Grid();
                UsuarioDA usuarioDA = new UsuarioDA();
                System.Data.DataTable Datable = usuarioDA.GetUsuariosBrowser(true);
                // The browser returns CODIGO, NOMBRE and EMAIL, which mantegrid__Row_New_After
                // reads back from _CodigosDiccionario. CODIGO is hidden in the list, and these
                // settings override the designer's NOMBRE-only setup.
                btBrowser_Usuarios._Clave = "CODIGO,NOMBRE,EMAIL";
                btBrowser_Usuarios._Campos_No_Visibles = "CODIGO";
                btBrowser_Usuarios._DatatablePersonalizado = Datable;
                btBrowser_Usuarios._Titulos_Campos = "Codigo, Nombre, Cuenta Sage, Nombremail ";
            	
                mantegrid._AplicarEstilos = false;
                ewRecuadro._AplicarEstilos = false;
            }
        }

        private void Cargar_Datos()
        {
            // Copies the rows, so grid edits change only the local table until Cambios_Datatable
            // runs. A DBNull Predet makes Convert.ToBoolean throw InvalidCastException.
            foreach (DataRow tDataRow in PROFILES.dtUsuarios.Rows)
            {
                DataRow tRow = _dtUsuarios.NewRow();
                tRow["Usuario"] =  Convert.ToString(tDataRow["Usuario"]);
                tRow["Nombre_user"] = Convert.ToString(tDataRow["Nombre_user"]);
                tRow["Cuenta_sage"] = Convert.ToString(tDataRow["Cuenta_sage"]);
                tRow["Predet"] = Convert.ToBoolean (tDataRow["Predet"]);
                _dtUsuarios.Rows.Add(tRow);
            }
        }

        private void Definir_Estructura()
        {
            _dtUsuarios.Columns.Add(new DataColumn("Usuario", Type.GetType("System.String")));
            _dtUsuarios.Columns.Add(new DataColumn("Nombre_user", Type.GetType("System.String")));
            _dtUsuarios.Columns.Add(new DataColumn("Cuenta_sage", Type.GetType("System.String")));
            _dtUsuarios.Columns.Add(new DataColumn("Predet", Type.GetType("System.Boolean")));
        }

        private void Configurar_Grid()
        {
            // Columns are declared by hand, so the Usuario column is kept in the data but never
            // shown.
            mantegrid._Grid.AutoGenerateColumns = false;
            mantegrid._Grid.DataSource = _dtUsuarios;

            var nombreUsuarioColumn = new Mantegrid.ewDataGridViewTextBoxColumn();
            nombreUsuarioColumn.DataPropertyName = "Nombre_user";
            nombreUsuarioColumn.Name = "Nombre_user";
            nombreUsuarioColumn.HeaderText = "Usuario";
            nombreUsuarioColumn.ValueType = typeof(string);
            nombreUsuarioColumn.Width = 120;
            nombreUsuarioColumn.ReadOnly = true;
            mantegrid._Grid.Columns.Add(nombreUsuarioColumn);

            var cuentaSageColumn = new Mantegrid.ewDataGridViewTextBoxColumn();
            cuentaSageColumn.DataPropertyName = "Cuenta_sage";
            cuentaSageColumn.Name = "Cuenta_sage";
            cuentaSageColumn.HeaderText = "Cuenta Sage";
            cuentaSageColumn.ValueType = typeof(string);
            cuentaSageColumn.Width = 330;
            cuentaSageColumn.ReadOnly = true;
            mantegrid._Grid.Columns.Add(cuentaSageColumn);

            // The only editable column, and its changes drive mantegrid_CellValueChanged.
            var predetColumn = new Mantegrid.ewDataGridViewCheckBoxColumn();
            predetColumn.Name = "Predet";
            predetColumn.DataPropertyName = "Predet";
            predetColumn.HeaderText = "Predet";
            predetColumn.ValueType = typeof(bool);
            predetColumn.Width = 50;
            mantegrid._Grid.Columns.Add(predetColumn);


            mantegrid._Grid.CellValueChanged += (sender, e) => mantegrid_CellValueChanged(sender, e);
            mantegrid._Grid.CurrentCellDirtyStateChanged += (sender, e) => mantegrid_CurrentCellDirtyStateChanged(sender, e);

        }

        #endregion

        #region " Eventos del Formulario "

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            // Both buttons hand over the local table, and only _Aceptar tells the caller which one
            // was pressed. Hide keeps the form object and its fields readable afterwards.
            Cambios_Datatable("Cancelar");
            Hide();
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            Cambios_Datatable("Aceptar");
            _Aceptar = true;
            Hide();
        }

        private void Cambios_Datatable(string tcTipo)
        {
            // Gives UsuariosPerfil the form name, the shared PROFILES table and the edited local
            // copy.
            UsuariosPerfil tUsuariosPerfil = new UsuariosPerfil(this.Name, PROFILES.dtUsuarios, _dtUsuarios);
        }

        private bool UsuarioValido(string tcUsuario)
        {
            // Returns true when the code is not yet listed. Null becomes empty and quotes are
            // doubled for the Select filter, so O'Neil is searched as 'O''Neil'. DataTable
            // comparison is case-insensitive by default.
            DataRow[] dr = _dtUsuarios.Select("Usuario = '" + (tcUsuario ?? string.Empty).Replace("'", "''") + "' ");

            return dr.Length == 0;
        }

        /// <summary>
        /// Runs after the grid adds a blank row. It opens the user browser and either fills that
        /// row or deletes it; lDelRowNew stays true unless a new, unique user is written.
        /// </summary>
        private void mantegrid__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            EventArgs e = new EventArgs();
            string lcUsuario = string.Empty;
            string lcNombreUsuario = string.Empty;
            string lcCuentaSage = string.Empty;
            bool lDelRowNew = true;
            btBrowser_Usuarios.btBrowser_Click(this, e);
            // Añdir el usuario desde vfp
            if (EW_GLOBAL._nHandleVfp == 0 && string.IsNullOrWhiteSpace(btBrowser_Usuarios._Codigo))
            {
                // Fallback when the browser returned nothing and _nHandleVfp is zero. The global
                // wc_usuario is offered and kept only if it is not already listed.
                lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                if (UsuarioValido(lcUsuario))
                {
                    lcNombreUsuario = lcUsuario;
                    btBrowser_Usuarios._Codigo = lcUsuario;
                }
                else
                {
                    lcUsuario = string.Empty;
                }
            }
            // A multi-field pick arrives as a dictionary keyed by the browser's _Clave fields;
            // otherwise only _Codigo is set.
            bool multi = btBrowser_Usuarios._CodigosDiccionario != null && btBrowser_Usuarios._CodigosDiccionario.Count > 0;



            if (!string.IsNullOrWhiteSpace(btBrowser_Usuarios._Codigo) | multi)
            {
                if (multi)
                {
                    lcUsuario = Convert.ToString(btBrowser_Usuarios._CodigosDiccionario["CODIGO"]);
                    lcNombreUsuario = Convert.ToString(btBrowser_Usuarios._CodigosDiccionario["NOMBRE"]);
                    lcCuentaSage = Convert.ToString(btBrowser_Usuarios._CodigosDiccionario["EMAIL"]);
                }
                else
                {
                    lcNombreUsuario = btBrowser_Usuarios._Codigo;
                    lcUsuario = btBrowser_Usuarios._Codigo;
                }

                // Without Sage 50 the stored Usuario is the name. Example: CODIGO 7 and NOMBRE ANA
                // give Usuario ANA when _lSage50 is false and 7 when true, while Nombre_user is
                // ANA either way.
                if (!_lSage50)
                {
                    lcUsuario = lcNombreUsuario;
                }
            }

            if (!string.IsNullOrWhiteSpace(lcUsuario))
            {
                if (UsuarioValido(lcUsuario))
                {
                    // The new grid row is taken to be the last DataTable row, hence index
                    // Rows.Count - 1. The current cell receives the display name.
                    mantegrid._Grid.CurrentCell.Value = lcNombreUsuario;
                    int llFilaNuevaDT = _dtUsuarios.Rows.Count - 1;
                    _dtUsuarios.Rows[llFilaNuevaDT]["Usuario"] = lcUsuario;
                    _dtUsuarios.Rows[llFilaNuevaDT]["Cuenta_sage"] = lcCuentaSage;
                    _dtUsuarios.Rows[llFilaNuevaDT]["Predet"] = false;
                    lDelRowNew = false;
                }
                else
                {
                    FUNCTIONS._MessageBox("El usuario seleccionado se ha introducido previamente.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                }
            }
			
            // Removes the blank row when nothing usable was picked or the user was a duplicate, so
            // no empty user row is kept.
            if (lDelRowNew)
                mantegrid._Fila_Delete();
        }

        private void mantegrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits checkbox clicks at once, so CellValueChanged fires on the click rather than
            // when the cell is left.
            if (mantegrid._Grid.IsCurrentCellDirty)
            {
                mantegrid._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

        }

        public void mantegrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            // Only the Predet column matters, and only ticking it is checked; unticking needs no
            // confirmation.
            if (mantegrid._Grid.Columns[e.ColumnIndex].Name == "Predet")
            {
                
                string tcUsuario;

                DataGridViewCell dataGridViewCell = mantegrid._Grid.CurrentCell;
                if (dataGridViewCell != null)
                {
                    DataRow dataRow = (dataGridViewCell.OwningRow.DataBoundItem as DataRowView).Row;
                    if (dataRow != null)
                    {
                        bool llPredeterminado = Convert.ToBoolean(mantegrid._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        tcUsuario = Convert.ToString(dataRow["Usuario"]).Trim();

                        if (llPredeterminado)
                        {
                            // Asks only when this user already has a default profile for
                            // PROFILES._Codigo and PROFILES._Tipodoc. Answering No sets the cell
                            // back to false, which re-enters this handler with false, so the
                            // prompt does not repeat.
                            if (ewGestion_Perfiles._Usuario_Tiene_Perfil_Predeterminado(tcUsuario, PROFILES._Codigo, PROFILES._Tipodoc))
                            {
                                if (FUNCTIONS._MessageBox("¿El usuario tiene otro perfil predeterminado, desea cambiarlo?", "Gestión de perfil",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, this) == DialogResult.No)
                                {
                                    ((DataGridViewCheckBoxCell)mantegrid._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex]).Value = false;
                                    // RefreshEdit redraws the checkbox with the reverted value.
                                    mantegrid._Grid.RefreshEdit();
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region "Rutinas "

        #endregion

        #region " Código generado por el Diseñador de Windows Forms "

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //NOTA: el Diseñador de Windows Forms requiere el siguiente procedimiento
        //Se puede modificar utilizando el Diseñador de Windows Forms.
        //No lo modifique con el editor de código.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPerfilUsuarios));
            this.mantegrid = new brinoria.objetos.UserControls.Mantegrid();
            this.cmdCancelar = new System.Windows.Forms.Button();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.btBrowser_Usuarios = new brinoria.botones.btBrowser();
            this.ewRecuadro = new brinoria.objetos.ewRecuadro();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // mantegrid
            // 
            this.mantegrid._Anadir_Location = new System.Drawing.Point(1, 221);
            this.mantegrid._Anadir_Text = "&Añadir";
            this.mantegrid._Anadir_Visible = true;
            this.mantegrid._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegrid._Borrar_Text = "&Borrar";
            this.mantegrid._Borrar_Visible = true;
            this.mantegrid._CurrentCel = null;
            this.mantegrid._ManteTRel = null;
            this.mantegrid._MostrarBrowMante = false;
            this.mantegrid._ReadOnly = false;
            this.mantegrid._RecuadroVisible = true;
            this.mantegrid._Tactil = false;
            this.mantegrid._Texto_Borrar_Registro = "";
            this.mantegrid.Location = new System.Drawing.Point(17, 22);
            this.mantegrid.Margin = new System.Windows.Forms.Padding(4);
            this.mantegrid.Name = "mantegrid";
            this.mantegrid.Size = new System.Drawing.Size(391, 391);
            this.mantegrid.TabIndex = 0;
            this.mantegrid._Row_New_After += new brinoria.objetos.UserControls.Mantegrid._Row_New_After_Handler(this.mantegrid__Row_New_After);
            // 
            // cmdCancelar
            // 
            this.cmdCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancelar.Location = new System.Drawing.Point(340, 423);
            this.cmdCancelar.Name = "cmdCancelar";
            this.cmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.cmdCancelar.TabIndex = 35;
            this.cmdCancelar.Text = "&Cancelar";
            this.cmdCancelar.UseVisualStyleBackColor = true;
            this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAceptar.Location = new System.Drawing.Point(264, 423);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
            this.cmdAceptar.TabIndex = 34;
            this.cmdAceptar.Text = "&Aceptar";
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // btBrowser_Usuarios
            // 
            this.btBrowser_Usuarios._Campo_Imagen = "";
            this.btBrowser_Usuarios._Campo_Predet = "NOMBRE";
            this.btBrowser_Usuarios._Campos = "NOMBRE";
            this.btBrowser_Usuarios._Campos_No_Visibles = null;
            this.btBrowser_Usuarios._Clave = "NOMBRE";
            this.btBrowser_Usuarios._Codigo = "";
            this.btBrowser_Usuarios._Codigo_List = null;
            this.btBrowser_Usuarios._CodigosDiccionario = null;
            this.btBrowser_Usuarios._Condicion = null;
            this.btBrowser_Usuarios._DataBase = "COMUNES";
            this.btBrowser_Usuarios._DatatablePersonalizado = null;
            this.btBrowser_Usuarios._Seleccion_Multiple = false;
            this.btBrowser_Usuarios._Tabla = "USUARIOS";
            this.btBrowser_Usuarios._Titulo = "Listado de usuarios";
            this.btBrowser_Usuarios._Titulos_Campos = "Usuario";
            this.btBrowser_Usuarios._Tooltip = "";
            this.btBrowser_Usuarios._ValoresPreseleccionados = ((System.Collections.Generic.List<string>)(resources.GetObject("btBrowser_Usuarios._ValoresPreseleccionados")));
            this.btBrowser_Usuarios.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowser_Usuarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowser_Usuarios.Image = ((System.Drawing.Image)(resources.GetObject("btBrowser_Usuarios.Image")));
            this.btBrowser_Usuarios.Location = new System.Drawing.Point(184, 386);
            this.btBrowser_Usuarios.Name = "btBrowser_Usuarios";
            this.btBrowser_Usuarios.Size = new System.Drawing.Size(75, 23);
            this.btBrowser_Usuarios.TabIndex = 36;
            this.btBrowser_Usuarios.Text = "btBrowser_Usuarios";
            this.btBrowser_Usuarios.UseVisualStyleBackColor = true;
            this.btBrowser_Usuarios.Visible = false;
            // 
            // ewRecuadro
            // 
            this.ewRecuadro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro.Location = new System.Drawing.Point(7, 3);
            this.ewRecuadro.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro.Name = "ewRecuadro";
            this.ewRecuadro.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro.Size = new System.Drawing.Size(410, 414);
            this.ewRecuadro.TabIndex = 41;
            this.ewRecuadro.TabStop = false;
            this.ewRecuadro.Text = "Usuarios";
            // 
			// frmPerfilUsuarios
			//
            this._AplicarEstilos = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cmdCancelar;
            this.ClientSize = new System.Drawing.Size(423, 450);
            this.Controls.Add(this.btBrowser_Usuarios);
            this.Controls.Add(this.cmdCancelar);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.mantegrid);
            this.Controls.Add(this.ewRecuadro);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPerfilUsuarios";
            this.ShowIcon = false;
            this.Text = "Usuarios del perfil";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
