namespace gardenix.portalcli.Visual.UserControls
{
    partial class AsistenteConfigIdDespacho
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteConfigIdDespacho));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.txtIdentificador = new brinoria.objetos.ewtextbox();
            this.linkLabelSageConecta = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 49);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(730, 51);
            this.ewlabel1.TabIndex = 17;
            this.ewlabel1.Text = "El primer paso para conectar con tu despacho es solicitarle su Identificador del " +
    "Portal del Cliente, con el objetivo de que puedas asociarlo e iniciar el proceso" +
    " de conexión:";
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel9.Location = new System.Drawing.Point(12, 180);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(728, 68);
            this.ewlabel9.TabIndex = 20;
            this.ewlabel9.Text = resources.GetString("ewlabel9.Text");
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel6._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel6.Location = new System.Drawing.Point(26, 116);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(84, 17);
            this.ewlabel6.TabIndex = 18;
            this.ewlabel6.Text = "Identificador:";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewLabelTitulo.AutoSize = true;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.ewLabelTitulo.Location = new System.Drawing.Point(10, 10);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(248, 25);
            this.ewLabelTitulo.TabIndex = 16;
            this.ewLabelTitulo.Text = "Identificador del despacho";
            // 
            // txtIdentificador
            // 
            this.txtIdentificador._CanChangeStyle = false;
            this.txtIdentificador._DescripcionError = "";
            this.txtIdentificador._DescripcionOpcional = null;
            this.txtIdentificador._EditMode = false;
            this.txtIdentificador._ErrorValidation = false;
            this.txtIdentificador._EsOpcionalConfigUser = false;
            this.txtIdentificador._NoMostrarTecladoTactil = false;
            this.txtIdentificador._PasswordChar = '\0';
            this.txtIdentificador._PermitirConfigUser = true;
            this.txtIdentificador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtIdentificador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtIdentificador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtIdentificador._SoloNumeros = false;
            this.txtIdentificador._Tactil_Teclat_Numeric = false;
            this.txtIdentificador._Tooltip = "";
            this.txtIdentificador._UsuarioPermiteConfigUser = false;
            this.txtIdentificador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdentificador.Location = new System.Drawing.Point(127, 113);
            this.txtIdentificador.Name = "txtIdentificador";
            this.txtIdentificador.Size = new System.Drawing.Size(532, 24);
            this.txtIdentificador.TabIndex = 22;
            // 
            // linkLabelSageConecta
            // 
            this.linkLabelSageConecta.AutoSize = true;
            this.linkLabelSageConecta.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.linkLabelSageConecta.Location = new System.Drawing.Point(33, 197);
            this.linkLabelSageConecta.Name = "linkLabelSageConecta";
            this.linkLabelSageConecta.Size = new System.Drawing.Size(88, 17);
            this.linkLabelSageConecta.TabIndex = 21;
            this.linkLabelSageConecta.TabStop = true;
            this.linkLabelSageConecta.Text = "Sage Conecta";
            this.linkLabelSageConecta.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSageConecta_LinkClicked);
            // 
            // AsistenteConfigIdDespacho
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtIdentificador);
            this.Controls.Add(this.linkLabelSageConecta);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewlabel9);
            this.Controls.Add(this.ewlabel6);
            this.Controls.Add(this.ewLabelTitulo);
            this.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteConfigIdDespacho";
            this.Size = new System.Drawing.Size(760, 412);
            this.Load += new System.EventHandler(this.AsistenteConfigIdDespacho_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewLabelTitulo;
        private System.Windows.Forms.LinkLabel linkLabelSageConecta;
        private brinoria.objetos.ewtextbox txtIdentificador;        
    }
}
