namespace brinoria.serie.UserControls
{
    partial class LecturaAutomaticaSeries
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewtablelayoutpanel ewtlpMain;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewlabel ewlbSerie;
        private brinoria.objetos.ewlabel ewlOpciones;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewbutton ewbtClose;
        private brinoria.objetos.ewlabel ewlbAccion;
        private brinoria.objetos.ewcombobox ewcbAccion;
        private brinoria.objetos.ewRecuadro ewRecuadro;
        private brinoria.objetos.ewbutton ewbtMove;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewlabel ewlbInfoLinea;
        private brinoria.txtbox.UserControls.txtSerieArt ewtbSerie;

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
            this.ewRecuadro = new brinoria.objetos.ewRecuadro();
            this.ewbtMove = new brinoria.objetos.ewbutton();
            this.ewbtClose = new brinoria.objetos.ewbutton();
            this.ewtlpMain = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewlbSerie = new brinoria.objetos.ewlabel();
            this.ewlOpciones = new brinoria.objetos.ewlabel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewlbAccion = new brinoria.objetos.ewlabel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewcbAccion = new brinoria.objetos.ewcombobox();
            this.ewlbInfoLinea = new brinoria.objetos.ewlabel();
            this.ewtbSerie = new brinoria.txtbox.UserControls.txtSerieArt();
            this.ewRecuadro.SuspendLayout();
            this.ewtlpMain.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadro
            // 
            this.ewRecuadro.Controls.Add(this.ewbtMove);
            this.ewRecuadro.Controls.Add(this.ewbtClose);
            this.ewRecuadro.Controls.Add(this.ewtlpMain);
            this.ewRecuadro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewRecuadro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro.Location = new System.Drawing.Point(0, 0);
            this.ewRecuadro.Name = "ewRecuadro";
            this.ewRecuadro.Size = new System.Drawing.Size(400, 129);
            this.ewRecuadro.TabIndex = 1;
            this.ewRecuadro.TabStop = false;
            this.ewRecuadro.Text = "Lectura automática de series";
            // 
            // ewbtMove
            // 
            this.ewbtMove._Tooltip = "";
            this.ewbtMove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtMove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtMove.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtMove.Location = new System.Drawing.Point(358, 12);
            this.ewbtMove.Name = "ewbtMove";
            this.ewbtMove.Size = new System.Drawing.Size(16, 16);
            this.ewbtMove.TabIndex = 1;
            this.ewbtMove.Text = "+";
            this.ewbtMove.UseVisualStyleBackColor = true;
            // 
            // ewbtClose
            // 
            this.ewbtClose._Tooltip = "";
            this.ewbtClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtClose.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtClose.Location = new System.Drawing.Point(377, 12);
            this.ewbtClose.Name = "ewbtClose";
            this.ewbtClose.Size = new System.Drawing.Size(16, 16);
            this.ewbtClose.TabIndex = 2;
            this.ewbtClose.Text = "x";
            this.ewbtClose.UseVisualStyleBackColor = true;
            this.ewbtClose.Click += new System.EventHandler(this.ewbtClose_Click);
            // 
            // ewtlpMain
            // 
            this.ewtlpMain.AutoSize = true;
            this.ewtlpMain.ColumnCount = 2;
            this.ewtlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.ewtlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.ewtlpMain.Controls.Add(this.ewpanel5, 0, 2);
            this.ewtlpMain.Controls.Add(this.ewpanel3, 0, 1);
            this.ewtlpMain.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtlpMain.Controls.Add(this.ewpanel2, 1, 0);
            this.ewtlpMain.Controls.Add(this.ewcbAccion, 1, 1);
            this.ewtlpMain.Controls.Add(this.ewlbInfoLinea, 1, 3);
            this.ewtlpMain.Controls.Add(this.ewtbSerie, 1, 2);
            this.ewtlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlpMain.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtlpMain.Location = new System.Drawing.Point(3, 18);
            this.ewtlpMain.Name = "ewtlpMain";
            this.ewtlpMain.RowCount = 4;
            this.ewtlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.ewtlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.ewtlpMain.Size = new System.Drawing.Size(394, 108);
            this.ewtlpMain.TabIndex = 0;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewlbSerie);
            this.ewpanel5.Controls.Add(this.ewlOpciones);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(3, 47);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(92, 26);
            this.ewpanel5.TabIndex = 4;
            // 
            // ewlbSerie
            // 
            this.ewlbSerie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlbSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbSerie.Location = new System.Drawing.Point(0, 0);
            this.ewlbSerie.Name = "ewlbSerie";
            this.ewlbSerie.Size = new System.Drawing.Size(92, 26);
            this.ewlbSerie.TabIndex = 1;
            this.ewlbSerie.Text = "Serie";
            this.ewlbSerie.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlOpciones
            // 
            this.ewlOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewlOpciones.Name = "ewlOpciones";
            this.ewlOpciones.Size = new System.Drawing.Size(92, 26);
            this.ewlOpciones.TabIndex = 0;
            this.ewlOpciones.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewlbAccion);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(3, 15);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(92, 26);
            this.ewpanel3.TabIndex = 2;
            // 
            // ewlbAccion
            // 
            this.ewlbAccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlbAccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbAccion.Location = new System.Drawing.Point(0, 0);
            this.ewlbAccion.Name = "ewlbAccion";
            this.ewlbAccion.Size = new System.Drawing.Size(92, 26);
            this.ewlbAccion.TabIndex = 1;
            this.ewlbAccion.Text = "Acción";
            this.ewlbAccion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(92, 6);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(101, 3);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(290, 6);
            this.ewpanel2.TabIndex = 1;
            // 
            // ewcbAccion
            // 
            this.ewcbAccion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcbAccion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcbAccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcbAccion.DisplayMember = "Vincular";
            this.ewcbAccion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcbAccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcbAccion.FormattingEnabled = true;
            this.ewcbAccion.Items.AddRange(new object[] {
            "Vincular",
            "Desvincular"});
            this.ewcbAccion.Location = new System.Drawing.Point(101, 16);
            this.ewcbAccion.Name = "ewcbAccion";
            this.ewcbAccion.Size = new System.Drawing.Size(290, 24);
            this.ewcbAccion.TabIndex = 3;
            // 
            // ewlbInfoLinea
            // 
            this.ewlbInfoLinea.AutoSize = true;
            this.ewlbInfoLinea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlbInfoLinea.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbInfoLinea.Location = new System.Drawing.Point(101, 76);
            this.ewlbInfoLinea.Name = "ewlbInfoLinea";
            this.ewlbInfoLinea.Size = new System.Drawing.Size(290, 32);
            this.ewlbInfoLinea.TabIndex = 5;
            this.ewlbInfoLinea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewtbSerie
            // 
            this.ewtbSerie._Alto_Despleg_Combo = 106;
            this.ewtbSerie._Ancho_Despleg_Combo = 197;
            this.ewtbSerie._Autoload_Mante_FirstValue = false;
            this.ewtbSerie._Browser_Campo_Predet = "nombre";
            this.ewtbSerie._Browser_Campos = "serie, articulo, nombre";
            this.ewtbSerie._Browser_Clave = "serie";
            this.ewtbSerie._Browser_Database = "comunes";
            this.ewtbSerie._Browser_Tabla = "compras";
            this.ewtbSerie._Browser_Titulo = "Listado de series de articulos";
            this.ewtbSerie._Browser_Titulos_Campos = "Serie, Artículo, Nombre";
            this.ewtbSerie._Clave = "serie";
            this.ewtbSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.ewtbSerie._Database = "comunes";
            this.ewtbSerie._Expandir = false;
            this.ewtbSerie._Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtbSerie._Len = 21;
            this.ewtbSerie._ListaTodosCodigos = new System.Collections.Generic.List<string>();
            this.ewtbSerie._Mensaje_No_Existe = "El código de la serie no existe";
            this.ewtbSerie._Mostrar_Mante = false;
            this.ewtbSerie._Mostrar_Mensaje = true;
            this.ewtbSerie._Nombre = "nombre";
            this.ewtbSerie._Tabla = "compras";
            this.ewtbSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.ewtbSerie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtbSerie.Location = new System.Drawing.Point(100, 46);
            this.ewtbSerie.Margin = new System.Windows.Forms.Padding(2);
            this.ewtbSerie.Name = "ewtbSerie";
            this.ewtbSerie.Size = new System.Drawing.Size(292, 26);
            this.ewtbSerie.TabIndex = 4;
            this.ewtbSerie._MostrarMenuContextual = false;
            this.ewtbSerie._Browser_Click_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_Before(this.ewtbSerie__Browser_Click_Before);
            this.ewtbSerie._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.ewtbSerie__Codigo_Cambiado);
            this.ewtbSerie.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtbSerie_KeyPress);
            // 
            // LecturaAutomaticaSeries
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewRecuadro);
            this.Name = "LecturaAutomaticaSeries";
            this.Size = new System.Drawing.Size(400, 129);
            this.ewRecuadro.ResumeLayout(false);
            this.ewRecuadro.PerformLayout();
            this.ewtlpMain.ResumeLayout(false);
            this.ewtlpMain.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
