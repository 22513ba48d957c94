/*
 * A user control that shows a title above a combo box and four icon-only buttons, and fills the
 * combo from a choice of table-backed sources. Right-clicking opens an ewMenuStripDataSource menu.
 * Picking an item raises its event, which Preconfigurar handles by setting the title and choosing
 * a datasource configurator. Congigurar_Datasource then binds the combo's data source, display and
 * value members and selected value from that configurator. When either configurator is assigned
 * through its property instead, the caller must call Congigurar_Datasource or Congigurar_Botones
 * itself, because the setters only store the object. Each Ext class runs its own query on every
 * call and returns a view of the resulting table.
 */
using brinoria.db;
using brinoria.images;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public class ewActionCombo : UserControl
    {
        #region Controles

        private IContainer components = null;
        private ewFlowLayoutPanel _oFlowGeneral;
        private ewlabel lblTitulo;
        private ewFlowLayoutPanel _oFlowControles;
        private ewcombobox oComboBox;
        private ewbutton btOk;
        private ewbutton btCancel;
        private ewbutton btSearch;
        private ewbutton btNavigate;

        #endregion

        #region Propiedades

        [Category("Varios")]
        [DefaultValue("Título del control")]
        [Description("Obtiene o establece el título del control.")]
        [DisplayName("Título")]
        public string _Titulo
        {
            // No backing field: the title lives only in the label, so this is valid only after
            // InitializeComponent has created lblTitulo.
            get { return lblTitulo.Text; }
            set { lblTitulo.Text = value; }
        }

        IConfigurarDatasourceBehavior _oDataSourceConfigurator = null;
        /// <summary>
        /// Assigning here does not rebind the combo; Congigurar_Datasource must be called
        /// afterwards.
        /// </summary>
        public IConfigurarDatasourceBehavior _ConfiguradorDatasource
        {
            get { return _oDataSourceConfigurator; }
            set { _oDataSourceConfigurator = value; }
        }

        IConfigurarBotonesBehavior _oButtonConfigurator = null;
        /// <summary>
        /// Stored only; ConfigurarBotones runs when Congigurar_Botones is called.
        /// </summary>
        public IConfigurarBotonesBehavior _ConfiguradorBotones
        {
            get { return _oButtonConfigurator; }
            set { _oButtonConfigurator = value; }
        }

        ewMenuStripDataSource _oMenu = null;
        /// <summary>
        /// Created lazily on first read, so the constructor's two uses of _Menu share one instance.
        /// </summary>
        private ewMenuStripDataSource _Menu
        {
            get {
                if (_oMenu == null)
                {
                    _oMenu = new ewMenuStripDataSource();
                }
                return _oMenu;
            }
            set {
                _oMenu = value;
            }
        }

        #endregion

        #region Inicio

        public ewActionCombo()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the buttons. Clearing the designer
            // texts afterwards leaves the buttons showing only their images.
            this.btOk.Image = images.Properties.Resources.mant_accept_16;
            this.btCancel.Image = images.Properties.Resources.mant_delete_16;
            this.btSearch.Image = images.Properties.Resources.search_16;
            this.btNavigate.Image = images.Properties.Resources.mant_list_16;

            this.btOk.Text = "";
            this.btCancel.Text = "";
            this.btSearch.Text = "";
            this.btNavigate.Text = "";
            
            this.ContextMenuStrip = _Menu;
            // This subscription is the only path from the menu to Preconfigurar.
            this._Menu._Evento_Opcion_Seleccionada += new ewMenuStripDataSource._Evento_Opcion_Seleccionada_Handler(Preconfigurar);
        }

        /// <summary>
        /// Personalizado, and any other value not listed, reaches default: the configurator becomes
        /// null and the title is left unchanged. The call below then binds nothing, so the combo
        /// keeps whatever data it already had. For example, choosing Usuarios sets the title
        /// "Usuarios" and rebinds the combo to the user list.
        /// </summary>
        void Preconfigurar(object sender, eDataSources teDataSource)
        {
            switch (teDataSource)
            {
                case eDataSources.Listados:
                    this._Titulo = "Listados";
                    this._oDataSourceConfigurator = new ExtDatasourceListado();
                    break;

                case eDataSources.Mantenimientos:
                    this._Titulo = "Mantenimientos";
                    this._oDataSourceConfigurator = new ExtDatasourceMante();
                    break;

                case eDataSources.Usuarios:
                    this._Titulo = "Usuarios";
                    this._oDataSourceConfigurator = new ExtDatasourceUsuario();
                    break;

                default:
                    this._oDataSourceConfigurator = null;
                    break;
            }
            this.Congigurar_Datasource();
        }

        /// <summary>
        /// Does nothing while the configurator is null. The data source is set first, then
        /// DisplayMember and ValueMember, and SelectedValue last, because WinForms matches
        /// SelectedValue against the ValueMember column of the bound rows. Each call re-runs the
        /// configurator's query.
        /// </summary>
        public void Congigurar_Datasource()
        {
            if(this._oDataSourceConfigurator != null)
            {
                this.oComboBox.DataSource = this._oDataSourceConfigurator._GetDataSource();
                this.oComboBox.DisplayMember = this._oDataSourceConfigurator._GetDisplayMember();
                this.oComboBox.ValueMember = this._oDataSourceConfigurator._GetValueMember();
                // With ExtDatasourceUsuario, ValueMember is "nombre", so this selects the row
                // whose nombre is SUPERVISOR.
                this.oComboBox.SelectedValue = this._oDataSourceConfigurator._GetSelectedValue();
            }           
        }

        public void Congigurar_Botones()
        {
            // With no button configurator assigned, the buttons keep their constructor setup.
            if(this._oButtonConfigurator != null)
            {
                this._oButtonConfigurator.ConfigurarBotones();
            }
        }

        #endregion

        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// _oFlowGeneral stacks the title above _oFlowControles, which lays out the combo and the
        /// four buttons left to right. Both panels grow and shrink to fit their content.
        /// </summary>
        private void InitializeComponent()
        {
            this._oFlowGeneral = new ewFlowLayoutPanel();
            this.lblTitulo = new ewlabel();
            this._oFlowControles = new ewFlowLayoutPanel();
            this.oComboBox = new ewcombobox();
            this.btOk = new ewbutton();
            this.btCancel = new ewbutton();
            this.btSearch = new ewbutton();
            this.btNavigate = new ewbutton();
            this._oFlowGeneral.SuspendLayout();
            this._oFlowControles.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oFlowGeneral
            // 
            this._oFlowGeneral.AutoSize = true;
            this._oFlowGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowGeneral.Controls.Add(this.lblTitulo);
            this._oFlowGeneral.Controls.Add(this._oFlowControles);
            this._oFlowGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowGeneral.Location = new System.Drawing.Point(0, 0);
            this._oFlowGeneral.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowGeneral.Name = "_oFlowGeneral";
            this._oFlowGeneral.Size = new System.Drawing.Size(372, 51);
            this._oFlowGeneral.TabIndex = 0;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Arial", 9.5f);
            this.lblTitulo.Location = new System.Drawing.Point(3, 3);
            this.lblTitulo.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(84, 16);
            this.lblTitulo.TabIndex = 2;
            this.lblTitulo.Text = "Titulo Control";
            // 
            // _oFlowControles
            // 
            this._oFlowControles.AutoSize = true;
            this._oFlowControles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowControles.Controls.Add(this.oComboBox);
            this._oFlowControles.Controls.Add(this.btOk);
            this._oFlowControles.Controls.Add(this.btCancel);
            this._oFlowControles.Controls.Add(this.btSearch);
            this._oFlowControles.Controls.Add(this.btNavigate);
            this._oFlowControles.Location = new System.Drawing.Point(0, 19);
            this._oFlowControles.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowControles.Name = "_oFlowControles";
            this._oFlowControles.Size = new System.Drawing.Size(372, 32);
            this._oFlowControles.TabIndex = 1;
            // 
            // oComboBox
            // 
            this.oComboBox.Font = new System.Drawing.Font("Arial", 9.5f);
            this.oComboBox.FormattingEnabled = true;
            this.oComboBox.Location = new System.Drawing.Point(3, 3);
            this.oComboBox.Name = "oComboBox";
            this.oComboBox.Size = new System.Drawing.Size(121, 24);
            this.oComboBox.TabIndex = 0;
            // 
            // btOk
            // 
            this.btOk._Tooltip = "";
            this.btOk.AutoSize = true;
            this.btOk.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btOk.Font = new System.Drawing.Font("Arial", 9.5f);
            this.btOk.Location = new System.Drawing.Point(130, 3);
            this.btOk.MinimumSize = new System.Drawing.Size(23, 23);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(37, 26);
            this.btOk.TabIndex = 4;
            this.btOk.Text = "OK";
            this.btOk.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel._Tooltip = "";
            this.btCancel.AutoSize = true;
            this.btCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btCancel.Font = new System.Drawing.Font("Arial", 9.5f);
            this.btCancel.Location = new System.Drawing.Point(173, 3);
            this.btCancel.MinimumSize = new System.Drawing.Size(23, 23);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(58, 26);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btSearch
            // 
            this.btSearch._Tooltip = "";
            this.btSearch.AutoSize = true;
            this.btSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btSearch.Font = new System.Drawing.Font("Arial", 9.5f);
            this.btSearch.Location = new System.Drawing.Point(237, 3);
            this.btSearch.MinimumSize = new System.Drawing.Size(23, 23);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(59, 26);
            this.btSearch.TabIndex = 3;
            this.btSearch.Text = "Buscar";
            this.btSearch.UseVisualStyleBackColor = true;
            // 
            // btNavigate
            // 
            this.btNavigate._Tooltip = "";
            this.btNavigate.AutoSize = true;
            this.btNavigate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btNavigate.Font = new System.Drawing.Font("Arial", 9.5f);
            this.btNavigate.Location = new System.Drawing.Point(302, 3);
            this.btNavigate.MinimumSize = new System.Drawing.Size(23, 23);
            this.btNavigate.Name = "btNavigate";
            this.btNavigate.Size = new System.Drawing.Size(67, 26);
            this.btNavigate.TabIndex = 1;
            this.btNavigate.Text = "Navigate";
            this.btNavigate.UseVisualStyleBackColor = true;
            // 
            // ewActionCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._oFlowGeneral);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ewActionCombo";
            this.Size = new System.Drawing.Size(372, 51);
            this._oFlowGeneral.ResumeLayout(false);
            this._oFlowGeneral.PerformLayout();
            this._oFlowControles.ResumeLayout(false);
            this._oFlowControles.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Shows the nombre column and uses pantalla as each item's value.
    /// </summary>
    public class ExtDatasourceListado : IConfigurarDatasourceBehavior
    {
        public string _GetDisplayMember()
        {
            return "nombre";
        }

        public string _GetValueMember()
        {
            return "pantalla";
        }

        public string _GetSelectedValue()
        {
            return "";
        }

        public object _GetDataSource()
        {
            string cSQL = String.Empty;

            cSQL = "Select pantalla, nombre from " + DB.SQLDatabase("COMUNES", "listados");
            System.Data.DataTable oTable = new System.Data.DataTable();
            // The table is passed by ref to the query call. Its DefaultView, not the table itself,
            // is returned as the binding source.
            DB.SQLExec(cSQL, ref oTable, 0, false);

            return oTable.DefaultView;
        }
    }

    /// <summary>
    /// Uses pantalla for both display and value; the query also fetches nombre, which the combo
    /// does not use.
    /// </summary>
    public class ExtDatasourceMante : IConfigurarDatasourceBehavior
    {
        public string _GetDisplayMember()
        {
            return "pantalla";
        }

        public string _GetValueMember()
        {
            return "pantalla";
        }

        public string _GetSelectedValue()
        {
            return "";
        }

        public object _GetDataSource()
        {
            string cSQL = String.Empty;

            cSQL = "Select pantalla, nombre from " + DB.SQLDatabase("COMUNES", "MANTES");
            System.Data.DataTable oTable = new System.Data.DataTable();
            DB.SQLExec(cSQL, ref oTable, 0, false);

            return oTable.DefaultView;
        }
    }

    /// <summary>
    /// Only nombre is fetched, and it serves as both display and value, so user names are expected
    /// to be distinct for SelectedValue to pick the intended row.
    /// </summary>
    public class ExtDatasourceUsuario : IConfigurarDatasourceBehavior
    {
        public string _GetDisplayMember()
        {
            return "nombre";
        }

        public string _GetValueMember()
        {
            return "nombre";
        }

        public string _GetSelectedValue()
        {
            return "SUPERVISOR";
        }

        public object _GetDataSource()
        {
            string cSQL = String.Empty;

            cSQL = "Select nombre from " + DB.SQLDatabase("COMUNES", "USUARIOS");
            System.Data.DataTable oTable = new System.Data.DataTable();
            DB.SQLExec(cSQL, ref oTable, 0, false);

            return oTable.DefaultView;
        }
    }

    /// <summary>
    /// A context menu of four fixed items. Each item's Click raises _Evento_Opcion_Seleccionada
    /// with its own eDataSources value; the menu does no configuring itself.
    /// </summary>
    public class ewMenuStripDataSource : ContextMenuStrip
    {
        public ewMenuStripDataSource()
        {
            Definir_Menu_Contextual();
        }

        #region Implementación del menú contextual

        private void Definir_Menu_Contextual()
        {
            ToolStripMenuItem oPersonalizado = new ToolStripMenuItem();
            oPersonalizado.Name = "Personalizado";
            oPersonalizado.Text = "Personalizado";
            oPersonalizado.Tag = "Personalizado";
            // This item carries eDataSources.Personalizado, which Preconfigurar sends to its
            // default branch, clearing the configurator.
            oPersonalizado.ToolTipText = "Deja el datasource sin definir";
            oPersonalizado.Image = images.Properties.Resources.user_new_16;
            oPersonalizado.Click += new EventHandler(
                (a, b) => {
                    Seleccionar_Opcion_Menu(eDataSources.Personalizado);
                }
            );

            ToolStripMenuItem oDatasourceListado = new ToolStripMenuItem();
            oDatasourceListado.Name = "Listados";
            oDatasourceListado.Text = "Listados";
            oDatasourceListado.Tag = "Listados";
            oDatasourceListado.ToolTipText = "Establece la tabla listados como datasource";
            oDatasourceListado.Image = images.Properties.Resources.user_new_16;
            oDatasourceListado.Click += new EventHandler(
                (a, b) => {
                    Seleccionar_Opcion_Menu(eDataSources.Listados);
                }
            );

            ToolStripMenuItem oDatasourceMantenimientos = new ToolStripMenuItem();
            oDatasourceMantenimientos.Name = "Mantenimientos";
            oDatasourceMantenimientos.Text = "Mantenimientos";
            oDatasourceMantenimientos.Tag = "Mantenimientos";
            oDatasourceMantenimientos.ToolTipText = "Establece la tabla mantenimientos como datasource";
            oDatasourceMantenimientos.Image = images.Properties.Resources.user_password_16;
            oDatasourceMantenimientos.Click += new EventHandler(
                (a, b) => {
                    Seleccionar_Opcion_Menu(eDataSources.Mantenimientos);
                }
            );

            ToolStripMenuItem oDatasourceUsuarios = new ToolStripMenuItem();
            oDatasourceUsuarios.Name = "Usuarios";
            oDatasourceUsuarios.Text = "Usuarios";
            oDatasourceUsuarios.Tag = "Usuarios";
            oDatasourceUsuarios.ToolTipText = "Establece la tabla usuarios como datasource";
            oDatasourceUsuarios.Image = images.Properties.Resources.user_list_access_16;
            oDatasourceUsuarios.Click += new EventHandler(
                (a, b) => {
                    Seleccionar_Opcion_Menu(eDataSources.Usuarios);
                }
            );

            // The order in which items are added is the order they appear in the menu.
            this.Items.Add(oPersonalizado);
            this.Items.Add(oDatasourceListado);
            this.Items.Add(oDatasourceMantenimientos);
            this.Items.Add(oDatasourceUsuarios);
        }
        #endregion

        #region Control al evento del menú

        public delegate void _Evento_Opcion_Seleccionada_Handler(object sender, eDataSources teDataSource);
        public event _Evento_Opcion_Seleccionada_Handler _Evento_Opcion_Seleccionada;

        private void Seleccionar_Opcion_Menu(eDataSources teDataSource)
        {
            // The null check makes a click with no subscribers a no-op instead of a
            // NullReferenceException.
            if (this._Evento_Opcion_Seleccionada != null)
            {
                this._Evento_Opcion_Seleccionada(this, teDataSource);
            }
        }

        #endregion
    }
}
