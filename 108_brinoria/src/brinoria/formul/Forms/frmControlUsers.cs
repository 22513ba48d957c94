/*
 * Lists the current user connections in a grid and lets the user disconnect a selected one. The
 * dialog closes with OK only when the ControlUsers check passes. One ControlUsers instance holds
 * all the state: _Load fills _listUsers, which the grid binds to; _Delete removes a connection;
 * _CheckUsers with _Message decides the Enter button. The columns are built when the form is first
 * shown, and the first load, each Refrescar click and each successful disconnect reload the list
 * and rebind the grid to it.
 */
using System;
using System.Windows.Forms;



using brinoria.usuario;
using Microsoft.Win32;
using brinoria.objetos;
using brinoria.interficies;

using brinoria.usuario.Forms;

namespace brinoria.formul.Forms
{
    public class frmControlUsers : brinoria.formul.Forms.FormDialog
    {
        #region Definir variables
        /// <summary>
        /// Backing field for _ControlUsers; it stays null until the property getter or the second
        /// constructor sets it.
        /// </summary>
        ControlUsers _oControlUsers = null;
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewgrid gridDatos;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewbutton btDesconectar;
        private brinoria.objetos.ewbutton btRefrescar;
        /// <summary>
        /// Creates a default ControlUsers on first read, so callers never get null; the setter can
        /// replace the instance.
        /// </summary>
        private ControlUsers _ControlUsers
        {
            get
            {
                if (this._oControlUsers == null)
                {
                    this._oControlUsers = new ControlUsers();
                }
                return _oControlUsers;
            }
            set { this._oControlUsers = value; }
        }
        #endregion

        #region Constructor clase
        public frmControlUsers()
        {
            this.ConstructorPrivado();
        }

        /// <summary>
        /// ConstructorPrivado runs first and reads _ControlUsers, which creates a default instance;
        /// the passed instance then replaces it, so the button captions come from that default
        /// while every later call uses toControlUsers.
        /// </summary>
        public frmControlUsers(ControlUsers toControlUsers)
        {
            this.ConstructorPrivado();
            this._oControlUsers = toControlUsers;
        }

        private void ConstructorPrivado()
        {
            InitializeComponent();	
            this._Pantalla = "CONTROLUSERS";
            // Set after InitializeComponent, so these captions replace the ones the designer code
            // gives the inherited buttons.
            this.btDocAceptar1.Text = "&Entrar a " + _ControlUsers._NameProd;
            this.btDocCancelar1.Text = "&Cerrar " + _ControlUsers._NameProd;
            this._MostrarAccesoFavoritos = false;
            this._MostrarGestionAccesos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarCrearTareaProgramada = false;

            
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // On a failed check it shows _Message, and DialogResult None keeps the dialog open;
            // only a passing check closes it with OK.
            if (!this._ControlUsers._CheckUsers())
            {
                this._MessageBox(this._ControlUsers._Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
                this.Close();
        }

        /// <summary>
        /// Runs when the form first appears: it builds the columns, then loads and binds the first
        /// list.
        /// </summary>
        private void frmVisores_Shown(object sender, EventArgs e)
        {
            ConfigurarGrid();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmControlUsers));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.gridDatos = new brinoria.objetos.ewgrid();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.btDesconectar = new brinoria.objetos.ewbutton();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(687, 324);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(338, 155);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(561, 324);
            this.btDocAceptar1.Size = new System.Drawing.Size(121, 44);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Text = "&Entrar a Sage50";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(12, 12);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(795, 41);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Para cerrar conexiones, selecciona la conexión de la tabla que quieres cerrar y pul" +
    "sa el botón ‘Desconectar’. Una vez cerradas las conexiones que creas necesario pu" +
    "lsa ‘Entrar a Sage 50’.";
            // 
            // gridDatos
            // 
            this.gridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.gridDatos._DescripcionOpcional = null;
            this.gridDatos._EditMode = false;
            this.gridDatos._EsOpcionalConfigUser = false;
            this.gridDatos._PermitirConfigUser = false;
            this.gridDatos._UsuarioPermiteConfigUser = false;
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.EnableHeadersVisualStyles = false;
            this.gridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.gridDatos.Location = new System.Drawing.Point(12, 103);
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.RowHeadersVisible = false;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(795, 215);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(12, 53);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(795, 41);
            this.ewlabel2.TabIndex = 14;
            this.ewlabel2.Text = "IMPORTANTE: Antes de realizar algún cambio asegúrate que el usuario de la conexión" +
    " que quieres cerrar no esté realizando ningún proceso ya que se podrían perder d" +
    "atos.";
            // 
            // btDesconectar
            // 
            this.btDesconectar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btDesconectar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDesconectar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDesconectar._Tooltip = "";
            this.btDesconectar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDesconectar.Location = new System.Drawing.Point(15, 326);
            this.btDesconectar.Name = "btDesconectar";
            this.btDesconectar.Size = new System.Drawing.Size(137, 42);
            this.btDesconectar.TabIndex = 18;
            this.btDesconectar.Text = "Desconectar usuario";
            this.btDesconectar.UseVisualStyleBackColor = true;
            this.btDesconectar.Click += new System.EventHandler(this.btDesconectar_Click);
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar.Location = new System.Drawing.Point(158, 326);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(107, 42);
            this.btRefrescar.TabIndex = 19;
            this.btRefrescar.Text = "Refrescar";
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
            // 
            // frmControlUsers
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 375);
            this.Controls.Add(this.gridDatos);
            this.Controls.Add(this.btRefrescar);
            this.Controls.Add(this.btDesconectar);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmControlUsers";
            this.Text = "Cerrar conexiones de usuario";
            this.Shown += new System.EventHandler(this.frmVisores_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.btDesconectar, 0);
            this.Controls.SetChildIndex(this.btRefrescar, 0);
            this.Controls.SetChildIndex(this.gridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.ResumeLayout(false);

        }

        #region dibujarGrid
        private void ConfigurarGrid()
        {
            // Clearing first and turning off AutoGenerateColumns means only the six columns below
            // appear, each bound by DataPropertyName to the same-named property of the items in
            // _listUsers.
            gridDatos.Columns.Clear();
            gridDatos.AutoGenerateColumns = false;
            gridDatos.AllowUserToAddRows = false;
            gridDatos.AllowUserToDeleteRows = false;
            gridDatos.AllowUserToResizeColumns = false;
            gridDatos.AllowUserToResizeRows = false;
            gridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.Name = "Usuario";
            column.HeaderText = "Usuario " + _ControlUsers._NameProd;
            column.DataPropertyName = "Usuario";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.ReadOnly = true;
            column.Width = 120;
            gridDatos.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "Terminal";
            column.HeaderText = "Terminal";
            column.DataPropertyName = "Terminal";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.ReadOnly = true;
            column.Width = 120;
            gridDatos.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "Conexion";
            column.HeaderText = "Conexión";
            column.DataPropertyName = "Conexion";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.ReadOnly = true;
            column.Width = 130;
            gridDatos.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "UsuarioSO";
            column.HeaderText = "Usuario sistema operativo";
            column.DataPropertyName = "UsuarioSO";
            // The five fixed columns take 120+120+130+115+130 = 615 pixels, so this Fill column
            // gets what is left of the 795-pixel grid, about 180 pixels less borders and any
            // scroll bar.
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.ReadOnly = true;
            column.Width = 0;
            gridDatos.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "Version";
            column.HeaderText = "Versión " + _ControlUsers._NameProd;
            column.DataPropertyName = "Version";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.ReadOnly = true;
            column.Width = 115;
            gridDatos.Columns.Add(column);

            column = new DataGridViewTextBoxColumn();
            column.Name = "Proceso";
            column.HeaderText = "Ejecutando proceso";
            column.DataPropertyName = "Proceso";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.ReadOnly = true;
            column.Width = 130;
            gridDatos.Columns.Add(column);

            this.Refrescar();
        }

        private void btRefrescar_Click(object sender, EventArgs e)
        {
            this.Refrescar();
        }


        private void Refrescar()
        {
            // Reading through _ControlUsers first makes sure _oControlUsers is set before the next
            // line reads _listUsers straight from the field.
            _ControlUsers._Load();
            gridDatos.DataSource = _oControlUsers._listUsers;
            gridDatos.Refresh();
        }

        private void btDesconectar_Click(object sender, EventArgs e)
        {
            // No current cell, or a row index below zero, means no data row is selected, so the
            // click does nothing.
            if (gridDatos.CurrentCell == null || gridDatos.CurrentCell.RowIndex < 0)
            {
                return;
            }

            // The list item behind the selected row; if it is null the click also ends without
            // action.
            ControlUserList item = (ControlUserList)gridDatos.Rows[gridDatos.CurrentCell.RowIndex].DataBoundItem;

            if (item == null)
            {
                return;
            }

            bool resultado =  _ControlUsers._Delete(item);

            // A failed delete shows _MsgError only when it has text; a failure with an empty
            // message is silent and leaves the grid unchanged, while a success reloads and rebinds
            // the list.
            if(!resultado && !String.IsNullOrEmpty(_ControlUsers._MsgError))
            {
               this._MessageBox(_ControlUsers._MsgError, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
               return;
            }

            if (resultado)
            {
                this.Refrescar();
            }

        }
        #endregion
    }
}
