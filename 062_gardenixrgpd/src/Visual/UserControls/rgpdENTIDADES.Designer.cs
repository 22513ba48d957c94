namespace gardenix.rgpd.Visual.UserControls {
    partial class rgpdENTIDADES {
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.mantegridentidad_d = new brinoria.objetos.UserControls.Mantegrid();
            this.SuspendLayout();
            // 
            // mantegridentidad_d
            // 
            this.mantegridentidad_d._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridentidad_d._Anadir_Text = "Añadir";
            this.mantegridentidad_d._Anadir_Tooltip = "";
            this.mantegridentidad_d._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridentidad_d._Borrar_Text = "Borrar";
            this.mantegridentidad_d._Borrar_Tooltip = "";
            this.mantegridentidad_d._CurrentCel = null;
            this.mantegridentidad_d._Insertar_Text = "Insertar";
            this.mantegridentidad_d._Insertar_Tooltip = "";
            this.mantegridentidad_d._InsertarConIntro = true;
            this.mantegridentidad_d._ManteTRel = null;
            this.mantegridentidad_d._MostrarBrowMante = false;
            this.mantegridentidad_d._ReadOnly = false;
            this.mantegridentidad_d._RecuadroVisible = false;
            this.mantegridentidad_d._Tactil = false;
            this.mantegridentidad_d._Texto_Borrar_Registro = "";
            this.mantegridentidad_d.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mantegridentidad_d.Location = new System.Drawing.Point(0, 0);
            this.mantegridentidad_d.Name = "mantegridentidad_d";
            this.mantegridentidad_d.Size = new System.Drawing.Size(511, 294);
            this.mantegridentidad_d.TabIndex = 0;
            this.mantegridentidad_d._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(this.mantegridentidad_d__Row_Delete_Before);
            // 
            // rgpdENTIDADES
            // 
            this.Controls.Add(this.mantegridentidad_d);
            this.Name = "rgpdENTIDADES";
            this.Size = new System.Drawing.Size(514, 297);
            this.ResumeLayout(false);

        }
        #endregion

        public brinoria.objetos.UserControls.Mantegrid mantegridentidad_d;
    }
}
