namespace gardenix.services.Visual.UserControls {
	partial class ServicesWizardWelcome {
		/// <summary> 
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region InitializeComponent
		/// <summary> 
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent() {
            this.ewLabelConf2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.ewlabel13 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.linkInformacion = new System.Windows.Forms.LinkLabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf2.Location = new System.Drawing.Point(20, 80);
            this.ewLabelConf2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(705, 50);
            this.ewLabelConf2.TabIndex = 7;
            this.ewLabelConf2.Text = "Bienvenido al nuevo Add-on de Servicios. Este asistente permite traspasar la infor" +
    "mación del antiguo Add-on al nuevo para continuar con los procesos de la empresa" +
    ".";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(40, 213);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(76, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "• Diferentes";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(40, 280);
            this.ewlabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(67, 17);
            this.ewlabel4.TabIndex = 11;
            this.ewlabel4.Text = "• Tabla de";
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel6.Location = new System.Drawing.Point(40, 313);
            this.ewlabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(191, 17);
            this.ewlabel6.TabIndex = 13;
            this.ewlabel6.Text = "• Reestructuración de listados";
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel7.Location = new System.Drawing.Point(40, 182);
            this.ewlabel7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(270, 17);
            this.ewlabel7.TabIndex = 14;
            this.ewlabel7.Text = "• Unificación de todos los documentos en un";
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel8.Location = new System.Drawing.Point(20, 151);
            this.ewlabel8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(705, 26);
            this.ewlabel8.TabIndex = 15;
            this.ewlabel8.Text = "Se ha realizado una optimización y mejora de todas las opciones, incorporando ade" +
    "más las siguientes mejoras:";
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel9.Location = new System.Drawing.Point(306, 182);
            this.ewlabel9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(187, 17);
            this.ewlabel9.TabIndex = 16;
            this.ewlabel9.Text = "único documento Servicios.  ";
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel10.Location = new System.Drawing.Point(112, 213);
            this.ewlabel10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(219, 17);
            this.ewlabel10.TabIndex = 17;
            this.ewlabel10.Text = "Tipos de Servicios personalizables";
            // 
            // ewlabel11
            // 
            this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel11.Location = new System.Drawing.Point(328, 213);
            this.ewlabel11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(222, 17);
            this.ewlabel11.TabIndex = 18;
            this.ewlabel11.Text = "según la actividad de cada empresa.";
            // 
            // ewlabel12
            // 
            this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel12.Location = new System.Drawing.Point(336, 246);
            this.ewlabel12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(266, 17);
            this.ewlabel12.TabIndex = 20;
            this.ewlabel12.Text = "asociar Artículos o Conceptos facturables.";
            // 
            // ewlabel13
            // 
            this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel13.AutoSize = true;
            this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel13.Location = new System.Drawing.Point(40, 246);
            this.ewlabel13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel13.Name = "ewlabel13";
            this.ewlabel13.Size = new System.Drawing.Size(304, 17);
            this.ewlabel13.TabIndex = 19;
            this.ewlabel13.Text = "• En la imputación de costes y facturación permite ";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(103, 280);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(158, 17);
            this.ewlabel2.TabIndex = 21;
            this.ewlabel2.Text = "Estados personalizables.";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel3.Location = new System.Drawing.Point(227, 313);
            this.ewlabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(294, 17);
            this.ewlabel3.TabIndex = 22;
            this.ewlabel3.Text = "con mejoras en filtros y opciones de agrupación.";
            // 
            // linkInformacion
            // 
            this.linkInformacion.AutoSize = true;
            this.linkInformacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkInformacion.Location = new System.Drawing.Point(20, 377);
            this.linkInformacion.Name = "linkInformacion";
            this.linkInformacion.Size = new System.Drawing.Size(106, 17);
            this.linkInformacion.TabIndex = 23;
            this.linkInformacion.TabStop = true;
            this.linkInformacion.Text = "Más información";
            this.linkInformacion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInformacion_LinkClicked);
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.UserControlReverseUserControl;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel5.Location = new System.Drawing.Point(20, 20);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(133, 32);
            this.ewlabel5.TabIndex = 31;
            this.ewlabel5.Text = "Bienvenida";
            // 
            // ServicesWizardWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabel5);
            this.Controls.Add(this.linkInformacion);
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel12);
            this.Controls.Add(this.ewlabel13);
            this.Controls.Add(this.ewlabel11);
            this.Controls.Add(this.ewlabel10);
            this.Controls.Add(this.ewlabel9);
            this.Controls.Add(this.ewlabel8);
            this.Controls.Add(this.ewlabel7);
            this.Controls.Add(this.ewlabel6);
            this.Controls.Add(this.ewlabel4);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewLabelConf2);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ServicesWizardWelcome";
            this.Size = new System.Drawing.Size(760, 480);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private brinoria.objetos.ewlabel ewLabelConf2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.objetos.ewlabel ewlabel12;
        private brinoria.objetos.ewlabel ewlabel13;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private System.Windows.Forms.LinkLabel linkInformacion;
        private brinoria.objetos.ewlabel ewlabel5; 
	}
}
