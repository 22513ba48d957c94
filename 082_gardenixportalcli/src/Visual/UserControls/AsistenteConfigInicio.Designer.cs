namespace gardenix.portalcli.Visual.UserControls
{
    partial class AsistenteConfigInicio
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteConfigInicio));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.chkAceptoConcidiones = new brinoria.objetos.ewcheckbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.linkLabelCondiciones = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 49);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(723, 39);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Si tu despacho profesional trabaja con una solución de Sage Despachos Connected, " +
    "este asistente te permitirá conectar con él de forma ágil y sencilla a través de" +
    "l Portal del cliente para:";
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel9.Location = new System.Drawing.Point(10, 215);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(708, 45);
            this.ewlabel9.TabIndex = 15;
            this.ewlabel9.Text = resources.GetString("ewlabel9.Text");
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel7._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel7.Location = new System.Drawing.Point(25, 157);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(720, 58);
            this.ewlabel7.TabIndex = 14;
            this.ewlabel7.Text = "• Comunicación con él y acceder online al Portal del cliente para consultar toda" +
    " la información fiscal, laboral y de indicadores de tu negocio.";
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel6._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel6.Location = new System.Drawing.Point(26, 100);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(719, 57);
            this.ewlabel6.TabIndex = 13;
            this.ewlabel6.Text = "• Enviar la información contable y/o fiscal de tu negocio con el objetivo que pue" +
    "da revisarla y gestionar los libros, modelos y cuentas anuales que sean necesari" +
    "os.";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewLabelTitulo.AutoSize = true;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.ewLabelTitulo.Location = new System.Drawing.Point(10, 10);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(118, 25);
            this.ewLabelTitulo.TabIndex = 11;
            this.ewLabelTitulo.Text = "Bienvenid@";
            // 
            // chkAceptoConcidiones
            // 
            this.chkAceptoConcidiones._DescripcionError = "";
            this.chkAceptoConcidiones._DescripcionOpcional = null;
            this.chkAceptoConcidiones._EditMode = false;
            this.chkAceptoConcidiones._EsOpcionalConfigUser = false;
            this.chkAceptoConcidiones._GuardarEnSettings = false;
            this.chkAceptoConcidiones._OpcionConfiguracion = "";
            this.chkAceptoConcidiones._PermitirConfigUser = true;
            this.chkAceptoConcidiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkAceptoConcidiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkAceptoConcidiones._UsuarioPermiteConfigUser = false;
            this.chkAceptoConcidiones.AutoSize = true;
            this.chkAceptoConcidiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkAceptoConcidiones.Location = new System.Drawing.Point(12, 335);
            this.chkAceptoConcidiones.Name = "chkAceptoConcidiones";
            this.chkAceptoConcidiones.Size = new System.Drawing.Size(150, 21);
            this.chkAceptoConcidiones.TabIndex = 16;
            this.chkAceptoConcidiones.Text = "He leído y acepto las";
            this.chkAceptoConcidiones.UseVisualStyleBackColor = true;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 304);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(708, 22);
            this.ewlabel2.TabIndex = 17;
            this.ewlabel2.Text = "Acepta las Condiciones de uso y pulsa Siguiente para continuar.";
            // 
            // linkLabelCondiciones
            // 
            this.linkLabelCondiciones.AutoSize = true;
            this.linkLabelCondiciones.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.linkLabelCondiciones.Location = new System.Drawing.Point(156, 336);
            this.linkLabelCondiciones.Name = "linkLabelCondiciones";
            this.linkLabelCondiciones.Size = new System.Drawing.Size(246, 17);
            this.linkLabelCondiciones.TabIndex = 22;
            this.linkLabelCondiciones.TabStop = true;
            this.linkLabelCondiciones.Text = "Condiciones de uso del Portal del cliente";
            this.linkLabelCondiciones.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCondiciones_LinkClicked);
            // 
            // AsistenteConfigInicio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabelCondiciones);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.chkAceptoConcidiones);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewlabel9);
            this.Controls.Add(this.ewlabel7);
            this.Controls.Add(this.ewlabel6);
            this.Controls.Add(this.ewLabelTitulo);
            this.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteConfigInicio";
            this.Size = new System.Drawing.Size(760, 434);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewcheckbox chkAceptoConcidiones;
        private brinoria.objetos.ewlabel ewlabel2;
        private System.Windows.Forms.LinkLabel linkLabelCondiciones;
    }
}
