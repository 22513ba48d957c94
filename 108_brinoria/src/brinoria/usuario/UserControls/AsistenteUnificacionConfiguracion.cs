/*
 * Presents the unification wizard's user configuration step. It embeds personal-data and address
 * sub-controls and shares its business object with both. LoadIni passes that object down, loads
 * and binds each sub-control, then locks them for display only. ComprobarTipoUsuario copies the
 * user type from the personal-data control into the configuration and reports whether it is
 * non-zero. LoadIni must run after _negocioUnificacion is set.
 */
using System.Windows.Forms;
using brinoria.usuario.Clases;

namespace brinoria.usuario.UserControls
{
    public class AsistenteUnificacionConfiguracion : UserControl
    {
        internal UnificacionUsuarios _negocioUnificacion;

        private System.ComponentModel.IContainer components;
        private objetos.ewlabel ewLabelConf;
        private DatosPersonalesUsuario datosPersonalesUsuario;
        private DatosDireccionUsuario datosDireccionUsuario;

        public AsistenteUnificacionConfiguracion()
        {
            InitializeComponent();
        }

        public void LoadIni()
        {
            // Both sub-controls need the business object before their own LoadIni runs.
            datosPersonalesUsuario._negocioUnificacion = _negocioUnificacion;
            datosDireccionUsuario._negocioUnificacion = _negocioUnificacion;

            // Appends the user name to the caption set in the designer.
            ewLabelConf.Text += " " + _negocioUnificacion._DatosUsuario._Usuario;

            // For each sub-control the order is load, bind, then lock, so the bound values show
            // but cannot be edited.
            datosPersonalesUsuario.LoadIni();
            datosPersonalesUsuario._Binding();
            datosPersonalesUsuario._BloquearControles(true);//Bloqueo controles
            datosDireccionUsuario.LoadIni();
            datosDireccionUsuario._Binding();
            datosDireccionUsuario._BloquearControles(true);//Bloqueo controles

            CuentaVinculada(_negocioUnificacion._lbLoginCloudId);
        }

        /// <summary>
        /// For example, a type of 0 is stored and false is returned; any other value, such as 2, is
        /// stored and true is returned.
        /// </summary>
        public bool ComprobarTipoUsuario()
        {
            int liTipoUsuario = datosPersonalesUsuario.ComprobarTipoUsuario();
            _negocioUnificacion._ConfiguracionUsuario._TipoUsuario = liTipoUsuario;
            return _negocioUnificacion._ConfiguracionUsuario._TipoUsuario != 0;
        }

        public void CuentaVinculada(bool lbVinculada)
        {
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.datosDireccionUsuario = new brinoria.usuario.UserControls.DatosDireccionUsuario();
            this.datosPersonalesUsuario = new brinoria.usuario.UserControls.DatosPersonalesUsuario();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // datosDireccionUsuario
            // 
            this.datosDireccionUsuario._CodigoCargadoVisual = "";
            this.datosDireccionUsuario._ewMante = null;
            this.datosDireccionUsuario.Location = new System.Drawing.Point(5, 266);
            this.datosDireccionUsuario.Name = "datosDireccionUsuario";
            this.datosDireccionUsuario.Size = new System.Drawing.Size(726, 225);
            this.datosDireccionUsuario.TabIndex = 2;
            // 
            // datosPersonalesUsuario
            // 
            this.datosPersonalesUsuario._CodigoCargadoVisual = "";
            this.datosPersonalesUsuario._ewMante = null;
            this.datosPersonalesUsuario.Location = new System.Drawing.Point(5, 53);
            this.datosPersonalesUsuario.Name = "datosPersonalesUsuario";
            this.datosPersonalesUsuario.Size = new System.Drawing.Size(726, 225);
            this.datosPersonalesUsuario.TabIndex = 1;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(20, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(283, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Configuración de usuario";
            // 
            // AsistenteUnificacionConfiguracion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.datosDireccionUsuario);
            this.Controls.Add(this.datosPersonalesUsuario);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "AsistenteUnificacionConfiguracion";
            this.Size = new System.Drawing.Size(773, 640);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
