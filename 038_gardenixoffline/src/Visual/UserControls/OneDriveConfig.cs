/*
 * Hosts an Office 365 login control set up for OneDrive offline communications, created through a
 * global factory only when EW_GLOBAL._EsEjecutable is true. The constructor asks
 * ObtenerControlO365Login for the control and adds it to ewpanelOneDrive; a failure is caught, so
 * the panel is left without it. The login control is kept both as a UserControl and as a dynamic
 * reference to reach its factory-specific members. _Binding and _BloquearControles update its help
 * link, a global configuration id and its enabled state, then call _Refresh when the run-time type
 * has it. ProbarConfiguracion tests OneDrive access by creating and deleting a temporary folder.
 */
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.@global;

using gardenix.offline.Negocio;
using gardenix.offline.Negocio.Mantes;
using brinoria.@global.DependencyInjection;

namespace gardenix.offline.Visual.UserControls
{
    public class OneDriveConfig : UserControl
    {
        public ConfComOffline _Negocio;
        private UserControl oOneDriveLogin;
        /// <summary>
        /// Same instance as oOneDriveLogin, typed dynamic so members such as _Tipo, _GetUser or
        /// _Refresh are bound at run time.
        /// </summary>
        private dynamic ControlO365Login;
        private bool _lReadOnly;
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewpanel ewpanelOneDrive;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOneDrive;

        /// <summary>
        /// The setter stores the flag and toggles the login control; _BloquearControles writes the
        /// same field directly, bypassing this setter.
        /// </summary>
        public bool _ReadOnly
        {
            set
            {
                _lReadOnly = value;
                SetReadOnlyTo(value);
            }
            get { return _lReadOnly; }
        }

        public OneDriveConfig()
        {
            InitializeComponent();

            // Solo pintarse en el ejecutable.
            if (!EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            try
            {
                UserControl o365Login = ObtenerControlO365Login();

                if (o365Login != null)
                {
                    ewpanelOneDrive.Controls.Add(o365Login);
                }
                else
                {
                    NotSupportedException ex = new NotSupportedException("No se a podido instanciar el objecto de login o365");
                    DependencyInjector
                        .Instance
                        .Retrieve<IBaseDA>().Registrar_Error(ex);
                }
            }
            catch (Exception)
            {
                // Ignoramos el error: si falla, simplemente no se pinta lo de O365.
            }
        }

        private UserControl ObtenerControlO365Login()
        {
            oOneDriveLogin = EW_GLOBAL.O365Factory._NewO365Login();

            oOneDriveLogin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            // Places the login control 10 pixels from the top of ewpanelOneDrive, with 28 pixels
            // of top padding.
            oOneDriveLogin.Location = new System.Drawing.Point(0, 10);
            oOneDriveLogin.Name = "oOneDriveLogin";
            oOneDriveLogin.Padding = new Padding(0, 28, 0, 0);
            oOneDriveLogin.TabIndex = 5;

            ControlO365Login = oOneDriveLogin; // Para tener acceso a las propiedades en C#, si no habria que usar el reflection para acceder a las propiedades.


            // Rellenadas
            ControlO365Login._Empresa = "";
            ControlO365Login._Tipo = TipoConexion.OneDrive;
            ControlO365Login._TipoOneDrive = TipoOneDrive.ComunicacionesOffline;
            // Help link for the company page; _Binding later replaces it with the normal help
            // page.
            ControlO365Login._WebInfo = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + @"help/onedrive_empresa.html";

            return oOneDriveLogin;
        }

        public void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;

            ControlO365Login.Enabled = !llReadOnlyPaginas; // Si es read only el enable false
            // When locking, a user name that is filled in but not connected is cleared.
            if (llReadOnlyPaginas)
            {
                if (!ControlO365Login._IsConnected() && !string.IsNullOrWhiteSpace(ControlO365Login._GetUser()))
                {
                    ControlO365Login._SetUser("");
                }
            }

            // Looks up a public _Refresh on the control's run-time type first, because a dynamic
            // call to a missing member throws a RuntimeBinderException.
            if (Type.GetType(ControlO365Login.GetType().AssemblyQualifiedName).GetMethod("_Refresh") != null)
                ControlO365Login._Refresh();
        }

        public void _Binding()
        {
            ControlO365Login._WebInfo = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + @"help/onedrive_normal.html";

            // Cada configuración necesita su carpeta en OD; sin código se indica -1
            if (_Negocio != null && !string.IsNullOrWhiteSpace(_Negocio._Codigo))
                EW_GLOBAL.ValorEnClave_VarGlob("wn_offlineIdConf365", _Negocio._IdConf);
            else
                EW_GLOBAL.ValorEnClave_VarGlob("wn_offlineIdConf365", -1);

            if (Type.GetType(ControlO365Login.GetType().AssemblyQualifiedName).GetMethod("_Refresh") != null)
                ControlO365Login._Refresh();
        }

        private void SetReadOnlyTo(bool valor)
        {
            // Outside the executable no login control was created, so only the flag is stored.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            oOneDriveLogin.Enabled = !valor;
        }

        protected void _ShowMessage(string message)
        {
            MessageBox.Show(message,
               "Configuración conexión OneDrive",
               MessageBoxButtons.OK,
               MessageBoxIcon.Warning,
               MessageBoxDefaultButton.Button1);
        }

        public bool ProbarConfiguracion()
        {
            // Any leftover test folder is removed first; then creation and deletion must both
            // succeed, and && skips the deletion when creation fails.
            var root_path = "od:\\UnitTestBorrar\\";
            var file_obj = EW_GLOBAL.O365Factory._NewFileDialog365(TipoConexion.OneDrive, TipoOneDrive.ComunicacionesOffline);

            if (file_obj._DirectoryExists(root_path))
            {
                file_obj._DeleteFolder(root_path);
            }

            bool bRet = file_obj._CreateFolder(root_path) && file_obj._DeleteFolder(root_path);

            if (!bRet)
            {
                _ShowMessage("Prueba de sincronización OneDrive no completada");
            }

            return bRet;
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only the base disposal does
            // work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the outer panel with its hidden title panel; the constructor adds the login
        /// control to ewpanelOneDrive after this runs.
        /// </summary>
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
            this.ewpanelOneDrive.Location = new System.Drawing.Point(0, 0);
            this.ewpanelOneDrive.Name = "ewpanelOneDrive";
            this.ewpanelOneDrive.Size = new System.Drawing.Size(640, 99);
            this.ewpanelOneDrive.TabIndex = 1;
            // 
            // ewPanelTituloOneDrive
            // 
            this.ewPanelTituloOneDrive._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOneDrive._Panel.Name = "_Panel";
            this.ewPanelTituloOneDrive._Panel.Size = new System.Drawing.Size(200, 88);
            this.ewPanelTituloOneDrive._Panel.TabIndex = 1;
            this.ewPanelTituloOneDrive._Titulo = "OneDrive";
            this.ewPanelTituloOneDrive.AllowDrop = true;
            this.ewPanelTituloOneDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOneDrive.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOneDrive.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOneDrive.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTituloOneDrive.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOneDrive.Name = "ewPanelTituloOneDrive";
            this.ewPanelTituloOneDrive.Size = new System.Drawing.Size(595, 26);
            this.ewPanelTituloOneDrive.TabIndex = 4;
            this.ewPanelTituloOneDrive.Visible = false;
            // 
            // OneDriveConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewpanelOneDrive);
            this.Name = "OneDriveConfig2";
            this.Size = new System.Drawing.Size(640, 99);
            this.ewpanelOneDrive.ResumeLayout(false);
            this.ewPanelTituloOneDrive.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
