namespace brinoria.articulo.UserControls
{
    partial class ArticulosPaginaModulosTyC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelModulosTyC;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelModulosTallas;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelModulosTallas;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelTallas;
        private brinoria.objetos.ewpanel ewpanelGrupoTallas;
        private brinoria.objetos.ewlabel ewlblGrupoTallas;
        private brinoria.txtbox.UserControls.txtGrupoTallas txtGrupoTallas;
        private brinoria.objetos.UserControls.Mantegrid mtgModulosTallas;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelModulosColores;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelModulosColores;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelColor;
        private brinoria.objetos.ewpanel ewpanelGrupoColores;
        private brinoria.objetos.ewlabel ewlblGrupoColores;
        private brinoria.txtbox.UserControls.txtGrupoColores txtGrupoColores;
        private brinoria.objetos.UserControls.Mantegrid mtgModulosColores;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticulosPaginaModulosTyC));
            this.ewFlowPanelModulosTyC = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelModulosTallas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelModulosTallas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelTallas = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelGrupoTallas = new brinoria.objetos.ewpanel();
            this.ewlblGrupoTallas = new brinoria.objetos.ewlabel();
            this.txtGrupoTallas = new brinoria.txtbox.UserControls.txtGrupoTallas();
            this.mtgModulosTallas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPanelModulosColores = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelModulosColores = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelColor = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelGrupoColores = new brinoria.objetos.ewpanel();
            this.ewlblGrupoColores = new brinoria.objetos.ewlabel();
            this.txtGrupoColores = new brinoria.txtbox.UserControls.txtGrupoColores();
            this.mtgModulosColores = new brinoria.objetos.UserControls.Mantegrid();
            this.ewFlowPanelModulosTyC.SuspendLayout();
            this.ewFlowPanelModulosTallas.SuspendLayout();
            this.ewPanelModulosTallas.SuspendLayout();
            this.ewFlowPanelTallas.SuspendLayout();
            this.ewpanelGrupoTallas.SuspendLayout();
            this.ewFlowPanelModulosColores.SuspendLayout();
            this.ewPanelModulosColores.SuspendLayout();
            this.ewFlowPanelColor.SuspendLayout();
            this.ewpanelGrupoColores.SuspendLayout();
            this.SuspendLayout();
            //
            // ewFlowPanelModulosTyC
            //
            this.ewFlowPanelModulosTyC.AutoSize = true;
            this.ewFlowPanelModulosTyC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelModulosTyC.Controls.Add(this.ewFlowPanelModulosTallas);
            this.ewFlowPanelModulosTyC.Controls.Add(this.ewFlowPanelModulosColores);
            this.ewFlowPanelModulosTyC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelModulosTyC.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelModulosTyC.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelModulosTyC.Name = "ewFlowPanelModulosTyC";
            this.ewFlowPanelModulosTyC.Size = new System.Drawing.Size(902, 452);
            this.ewFlowPanelModulosTyC.TabIndex = 3;
            //
            // ewFlowPanelModulosTallas
            //
            this.ewFlowPanelModulosTallas.AutoSize = true;
            this.ewFlowPanelModulosTallas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelModulosTallas.Controls.Add(this.ewPanelModulosTallas);
            this.ewFlowPanelModulosTallas.Controls.Add(this.ewFlowPanelTallas);
            this.ewFlowPanelModulosTallas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelModulosTallas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelModulosTallas.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelModulosTallas.Name = "ewFlowPanelModulosTallas";
            this.ewFlowPanelModulosTallas.Size = new System.Drawing.Size(447, 431);
            this.ewFlowPanelModulosTallas.TabIndex = 7;
            //
            // ewPanelModulosTallas
            //
            this.ewPanelModulosTallas._Panel.AllowDrop = true;
            this.ewPanelModulosTallas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelModulosTallas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTallas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelModulosTallas._Panel.Name = "_Panel";
            this.ewPanelModulosTallas._Panel.Size = new System.Drawing.Size(448, 65535);
            this.ewPanelModulosTallas._Panel.TabIndex = 1;
            this.ewPanelModulosTallas._Titulo = "Tallas";
            this.ewPanelModulosTallas.AllowDrop = true;
            this.ewPanelModulosTallas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelModulosTallas.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelModulosTallas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosTallas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelModulosTallas.Name = "ewPanelModulosTallas";
            this.ewPanelModulosTallas.Size = new System.Drawing.Size(446, 25);
            this.ewPanelModulosTallas.TabIndex = 0;
            this.ewPanelModulosTallas.TabStop = false;
            //
            // ewFlowPanelTallas
            //
            this.ewFlowPanelTallas.AutoSize = true;
            this.ewFlowPanelTallas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelTallas.Controls.Add(this.ewpanelGrupoTallas);
            this.ewFlowPanelTallas.Controls.Add(this.mtgModulosTallas);
            this.ewFlowPanelTallas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelTallas.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelTallas.Location = new System.Drawing.Point(3, 28);
            this.ewFlowPanelTallas.Name = "ewFlowPanelTallas";
            this.ewFlowPanelTallas.Size = new System.Drawing.Size(441, 400);
            this.ewFlowPanelTallas.TabIndex = 5;
            //
            // ewpanelGrupoTallas
            //
            this.ewpanelGrupoTallas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGrupoTallas.Controls.Add(this.ewlblGrupoTallas);
            this.ewpanelGrupoTallas.Controls.Add(this.txtGrupoTallas);
            this.ewpanelGrupoTallas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGrupoTallas.Location = new System.Drawing.Point(3, 3);
            this.ewpanelGrupoTallas.Name = "ewpanelGrupoTallas";
            this.ewpanelGrupoTallas.Size = new System.Drawing.Size(435, 28);
            this.ewpanelGrupoTallas.TabIndex = 4;
            //
            // ewlblGrupoTallas
            //
            this.ewlblGrupoTallas.AutoSize = true;
            this.ewlblGrupoTallas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGrupoTallas.Location = new System.Drawing.Point(10, 6);
            this.ewlblGrupoTallas.Name = "ewlblGrupoTallas";
            this.ewlblGrupoTallas.Size = new System.Drawing.Size(101, 17);
            this.ewlblGrupoTallas.TabIndex = 1;
            this.ewlblGrupoTallas.Text = "Grupo de tallas:";
            //
            // txtGrupoTallas
            //
            this.txtGrupoTallas._Alto_Despleg_Combo = 106;
            this.txtGrupoTallas._Ancho_Despleg_Combo = 197;
            this.txtGrupoTallas._AnchoCombo = 0;
            this.txtGrupoTallas._Autoload_Mante_FirstValue = false;
            this.txtGrupoTallas._CaracterAncho = ' ';
            this.txtGrupoTallas._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGrupoTallas._CrearManteSiCodigoNoExiste = true;
            this.txtGrupoTallas._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoTallas._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrupoTallas._ListaTodosCodigos")));
            this.txtGrupoTallas._Mostrar_Mensaje = true;
            this.txtGrupoTallas._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGrupoTallas.AutoSize = true;
            this.txtGrupoTallas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoTallas.Location = new System.Drawing.Point(127, 3);
            this.txtGrupoTallas.Margin = new System.Windows.Forms.Padding(2);
            this.txtGrupoTallas.Name = "txtGrupoTallas";
            this.txtGrupoTallas.Size = new System.Drawing.Size(305, 25);
            this.txtGrupoTallas.TabIndex = 3;
            //
            // mtgModulosTallas
            //
            this.mtgModulosTallas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgModulosTallas._Anadir_Text = "&Añadir";
            this.mtgModulosTallas._Anadir_Tooltip = "";
            this.mtgModulosTallas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgModulosTallas._Borrar_Text = "&Borrar";
            this.mtgModulosTallas._Borrar_Tooltip = "";
            this.mtgModulosTallas._CurrentCel = null;
            this.mtgModulosTallas._Insertar_Text = "Insertar";
            this.mtgModulosTallas._Insertar_Tooltip = "";
            this.mtgModulosTallas._InsertarConIntro = true;
            this.mtgModulosTallas._ManteTRel = null;
            this.mtgModulosTallas._MostrarBrowMante = false;
            this.mtgModulosTallas._ReadOnly = false;
            this.mtgModulosTallas._RecuadroVisible = true;
            this.mtgModulosTallas._Tactil = false;
            this.mtgModulosTallas._Texto_Borrar_Registro = "";
            this.mtgModulosTallas.Location = new System.Drawing.Point(3, 37);
            this.mtgModulosTallas.Name = "mtgModulosTallas";
            this.mtgModulosTallas.Size = new System.Drawing.Size(435, 360);
            this.mtgModulosTallas.TabIndex = 4;
            //
            // ewFlowPanelModulosColores
            //
            this.ewFlowPanelModulosColores.AutoSize = true;
            this.ewFlowPanelModulosColores.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelModulosColores.Controls.Add(this.ewPanelModulosColores);
            this.ewFlowPanelModulosColores.Controls.Add(this.ewFlowPanelColor);
            this.ewFlowPanelModulosColores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelModulosColores.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelModulosColores.Location = new System.Drawing.Point(456, 3);
            this.ewFlowPanelModulosColores.Name = "ewFlowPanelModulosColores";
            this.ewFlowPanelModulosColores.Size = new System.Drawing.Size(447, 433);
            this.ewFlowPanelModulosColores.TabIndex = 8;
            //
            // ewPanelModulosColores
            //
            this.ewPanelModulosColores._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosColores._Panel.Name = "_Panel";
            this.ewPanelModulosColores._Panel.Size = new System.Drawing.Size(447, 65535);
            this.ewPanelModulosColores._Panel.TabIndex = 1;
            this.ewPanelModulosColores._Titulo = "Colores";
            this.ewPanelModulosColores.AllowDrop = true;
            this.ewPanelModulosColores.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelModulosColores.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelModulosColores.Location = new System.Drawing.Point(0, 0);
            this.ewPanelModulosColores.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelModulosColores.Name = "ewPanelModulosColores";
            this.ewPanelModulosColores.Size = new System.Drawing.Size(446, 25);
            this.ewPanelModulosColores.TabIndex = 1;
            this.ewPanelModulosColores.TabStop = false;
            //
            // ewFlowPanelColor
            //
            this.ewFlowPanelColor.AutoSize = true;
            this.ewFlowPanelColor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelColor.Controls.Add(this.ewpanelGrupoColores);
            this.ewFlowPanelColor.Controls.Add(this.mtgModulosColores);
            this.ewFlowPanelColor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelColor.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelColor.Location = new System.Drawing.Point(3, 28);
            this.ewFlowPanelColor.Name = "ewFlowPanelColor";
            this.ewFlowPanelColor.Size = new System.Drawing.Size(441, 402);
            this.ewFlowPanelColor.TabIndex = 6;
            //
            // ewpanelGrupoColores
            //
            this.ewpanelGrupoColores.AutoSize = true;
            this.ewpanelGrupoColores.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGrupoColores.Controls.Add(this.ewlblGrupoColores);
            this.ewpanelGrupoColores.Controls.Add(this.txtGrupoColores);
            this.ewpanelGrupoColores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGrupoColores.Location = new System.Drawing.Point(3, 3);
            this.ewpanelGrupoColores.Name = "ewpanelGrupoColores";
            this.ewpanelGrupoColores.Size = new System.Drawing.Size(435, 30);
            this.ewpanelGrupoColores.TabIndex = 5;
            //
            // ewlblGrupoColores
            //
            this.ewlblGrupoColores.AutoSize = true;
            this.ewlblGrupoColores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGrupoColores.Location = new System.Drawing.Point(10, 6);
            this.ewlblGrupoColores.Name = "ewlblGrupoColores";
            this.ewlblGrupoColores.Size = new System.Drawing.Size(114, 17);
            this.ewlblGrupoColores.TabIndex = 1;
            this.ewlblGrupoColores.Text = "Grupo de colores:";
            //
            // txtGrupoColores
            //
            this.txtGrupoColores._Alto_Despleg_Combo = 106;
            this.txtGrupoColores._Ancho_Despleg_Combo = 197;
            this.txtGrupoColores._AnchoCombo = 0;
            this.txtGrupoColores._Autoload_Mante_FirstValue = false;
            this.txtGrupoColores._CaracterAncho = ' ';
            this.txtGrupoColores._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtGrupoColores._CrearManteSiCodigoNoExiste = true;
            this.txtGrupoColores._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoColores._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtGrupoColores._ListaTodosCodigos")));
            this.txtGrupoColores._Mostrar_Mensaje = true;
            this.txtGrupoColores._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtGrupoColores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtGrupoColores.Location = new System.Drawing.Point(128, 3);
            this.txtGrupoColores.Margin = new System.Windows.Forms.Padding(2);
            this.txtGrupoColores.Name = "txtGrupoColores";
            this.txtGrupoColores.Size = new System.Drawing.Size(305, 25);
            this.txtGrupoColores.TabIndex = 5;
            //
            // mtgModulosColores
            //
            this.mtgModulosColores._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgModulosColores._Anadir_Text = "&Añadir";
            this.mtgModulosColores._Anadir_Tooltip = "";
            this.mtgModulosColores._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgModulosColores._Borrar_Text = "&Borrar";
            this.mtgModulosColores._Borrar_Tooltip = "";
            this.mtgModulosColores._CurrentCel = null;
            this.mtgModulosColores._Insertar_Text = "Insertar";
            this.mtgModulosColores._Insertar_Tooltip = "";
            this.mtgModulosColores._InsertarConIntro = true;
            this.mtgModulosColores._ManteTRel = null;
            this.mtgModulosColores._MostrarBrowMante = false;
            this.mtgModulosColores._ReadOnly = false;
            this.mtgModulosColores._RecuadroVisible = true;
            this.mtgModulosColores._Tactil = false;
            this.mtgModulosColores._Texto_Borrar_Registro = "";
            this.mtgModulosColores.Location = new System.Drawing.Point(3, 39);
            this.mtgModulosColores.Name = "mtgModulosColores";
            this.mtgModulosColores.Size = new System.Drawing.Size(435, 360);
            this.mtgModulosColores.TabIndex = 6;
            //
            // ArticulosPaginaModulosTyC
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelModulosTyC);
            this.Name = "ArticulosPaginaModulosTyC";
            this.Size = new System.Drawing.Size(902, 452);
            this.ewFlowPanelModulosTyC.ResumeLayout(false);
            this.ewFlowPanelModulosTyC.PerformLayout();
            this.ewFlowPanelModulosTallas.ResumeLayout(false);
            this.ewFlowPanelModulosTallas.PerformLayout();
            this.ewPanelModulosTallas.ResumeLayout(false);
            this.ewFlowPanelTallas.ResumeLayout(false);
            this.ewpanelGrupoTallas.ResumeLayout(false);
            this.ewpanelGrupoTallas.PerformLayout();
            this.ewFlowPanelModulosColores.ResumeLayout(false);
            this.ewFlowPanelModulosColores.PerformLayout();
            this.ewPanelModulosColores.ResumeLayout(false);
            this.ewFlowPanelColor.ResumeLayout(false);
            this.ewFlowPanelColor.PerformLayout();
            this.ewpanelGrupoColores.ResumeLayout(false);
            this.ewpanelGrupoColores.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
