/*
 * A settings page that places a login control, supplied by a global factory, inside a titled panel
 * and sets it up for OneDrive export connections. The page keeps that control in a dynamic field,
 * so its members are resolved only at run time. The parameterless constructor builds the layout
 * and adds the control. The second constructor then stores the owning record and form, unless in
 * design mode. _Binding passes the help page address and the record code to the control, and
 * _BloquearControles disables the control in read-only mode.
 */
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.empresa.UserControls
{
    [ToolboxItem(false)]
    public class EmpresaPaginaSocialMediaOneDrive : PaginaManteBase, ITabMante
    {
        private bool _lReadOnly;
        /// <summary>
        /// Typed dynamic because the factory hands back a plain UserControl; every property and
        /// method used on it is checked only at run time.
        /// </summary>
        private dynamic ControlO365Login;

        public Empresa _oEmpresa => (Empresa)_ewMante;

        public string _Empresa => _ewMante._Codigo;

        public EmpresaPaginaSocialMediaOneDrive()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which is what creates ewpanelOneDrive; before that
            // the panel field is still null.
            ewpanelOneDrive.Controls.Add(ObtenerControlO365Login());
        }

        public EmpresaPaginaSocialMediaOneDrive(ewMante toEmpresa, FormBase loForm = null) : this()
        {
            if (!DesignMode)
            {
                eventosControles();

                _ewMante = toEmpresa;
                _oForm = loForm;

                constructorVarios();
            }
        }

        private UserControl ObtenerControlO365Login()
        {
            UserControl control = EW_GLOBAL.O365Factory._NewO365Login();

            control.Font = new Font("Segoe UI", 9.5F);
            control.Location = new Point(19, 29);
            control.Name = "oOneDriveLogin";
            control.Padding = new Padding(0, 28, 0, 0);
            control.TabIndex = 5;

            ControlO365Login = control;

            // Starts empty; _Binding later replaces it with the record code or with "?#".
            ControlO365Login._Empresa = "";
            ControlO365Login._Tipo = TipoConexion.OneDrive;
            ControlO365Login._TipoOneDrive = TipoOneDrive.Exportacion;

            return control;
        }

        private void constructorVarios()
        {
        }

        protected override void eventosControles()
        {
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;

            ControlO365Login.Enabled = !llReadOnlyPaginas;

            // On entering read-only mode, a user name typed without an active connection is
            // cleared, while a connected user is left as is.
            if (llReadOnlyPaginas)
            {
                if (!ControlO365Login._IsConnected() &&
                    !string.IsNullOrWhiteSpace(ControlO365Login._GetUser()))
                {
                    ControlO365Login._SetUser("");
                }
            }
        }

        public override void _Binding()
        {
            ControlO365Login._WebInfo = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/onedrive_normal.html";

            // A null, empty or whitespace code is sent as "?#" rather than passed on blank.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo)) { ControlO365Login._Empresa = _oEmpresa._Codigo; }
            else ControlO365Login._Empresa = "?#";
        }

        public override dynamic _ObtenerDato(string tcNombreDato)
        {
            // This page exposes no data, so every requested name yields null.
            return null;
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this check keeps Dispose from
            // calling into a null container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewpanelOneDrive = new brinoria.objetos.ewpanel();
            this.ewPanelTituloOneDrive = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOneDrive.SuspendLayout();
            this.ewPanelTituloOneDrive.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelOneDrive
            // 
            this.ewpanelOneDrive.AutoSize = true;
            this.ewpanelOneDrive.Controls.Add(this.ewPanelTituloOneDrive);
            this.ewpanelOneDrive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOneDrive.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOneDrive.Location = new System.Drawing.Point(3, 3);
            this.ewpanelOneDrive.Name = "ewpanelOneDrive";
            this.ewpanelOneDrive.Size = new System.Drawing.Size(661, 231);
            this.ewpanelOneDrive.TabIndex = 0;
            // 
            // ewPanelTituloOneDrive
            // 
            // 
            // ewPanelTituloOneDrive._Panel
            // 
            this.ewPanelTituloOneDrive._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloOneDrive._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOneDrive._Panel.Name = "_Panel";
            this.ewPanelTituloOneDrive._Panel.Size = new System.Drawing.Size(616, 26);
            this.ewPanelTituloOneDrive._Panel.TabIndex = 1;
            this.ewPanelTituloOneDrive._Titulo = "OneDrive";
            this.ewPanelTituloOneDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOneDrive.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOneDrive.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOneDrive.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTituloOneDrive.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOneDrive.Name = "ewPanelTituloOneDrive";
            this.ewPanelTituloOneDrive.Size = new System.Drawing.Size(616, 26);
            this.ewPanelTituloOneDrive.TabIndex = 4;
            // 
            // EmpresaPaginaSocialMediaOneDrive
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelOneDrive);
            this.Name = "EmpresaPaginaSocialMediaOneDrive";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(667, 237);
            this.ewpanelOneDrive.ResumeLayout(false);
            this.ewPanelTituloOneDrive.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private objetos.ewpanel ewpanelOneDrive;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloOneDrive;
        #endregion
    }
}
