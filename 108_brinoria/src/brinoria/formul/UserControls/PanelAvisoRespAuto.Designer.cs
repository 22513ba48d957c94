namespace brinoria.formul.UserControls
{
    partial class PanelAvisoRespAuto
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelAvisoRespAuto));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ewPanelIzquierdo = new brinoria.objetos.ewpanel();
            this.ewpanelCuerpo = new brinoria.objetos.ewpanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ewpanelTitulo = new brinoria.objetos.ewpanel();
            this.ewlblTitulo = new brinoria.objetos.ewlabel();
            this.ewpanelPregunta = new brinoria.objetos.ewpanel();
            this.ewLblVerMansajeCompleto = new brinoria.objetos.ewlabel();
            this.ewLblPregunta = new brinoria.objetos.ewlabel();
            this.ewpanelRespuesta = new brinoria.objetos.ewpanel();
            this.ewLblRespuesta = new brinoria.objetos.ewlabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.ewpanelCuerpo.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ewpanelTitulo.SuspendLayout();
            this.ewpanelPregunta.SuspendLayout();
            this.ewpanelRespuesta.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.ewPanelIzquierdo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ewpanelCuerpo, 1, 0);
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(377, 111);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ewPanelIzquierdo
            // 
            this.ewPanelIzquierdo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ewPanelIzquierdo.BackgroundImage")));
            this.ewPanelIzquierdo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ewPanelIzquierdo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIzquierdo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelIzquierdo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIzquierdo.Name = "ewPanelIzquierdo";
            this.ewPanelIzquierdo.Size = new System.Drawing.Size(66, 111);
            this.ewPanelIzquierdo.TabIndex = 0;
            // 
            // ewpanelCuerpo
            // 
            this.ewpanelCuerpo.AutoSize = true;
            this.ewpanelCuerpo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCuerpo.Controls.Add(this.tableLayoutPanel2);
            this.ewpanelCuerpo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuerpo.Location = new System.Drawing.Point(66, 0);
            this.ewpanelCuerpo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCuerpo.Name = "ewpanelCuerpo";
            this.ewpanelCuerpo.Size = new System.Drawing.Size(311, 109);
            this.ewpanelCuerpo.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ewpanelTitulo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ewpanelPregunta, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.ewpanelRespuesta, 0, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(6, 0, 15, 0);
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(311, 109);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // ewpanelTitulo
            // 
            this.ewpanelTitulo.AutoSize = true;
            this.ewpanelTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTitulo.Controls.Add(this.ewlblTitulo);
            this.ewpanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTitulo.Location = new System.Drawing.Point(6, 0);
            this.ewpanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTitulo.Name = "ewpanelTitulo";
            this.ewpanelTitulo.Size = new System.Drawing.Size(290, 23);
            this.ewpanelTitulo.TabIndex = 1;
            // 
            // ewlblTitulo
            // 
            this.ewlblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTitulo.AutoSize = true;
            this.ewlblTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlblTitulo.Location = new System.Drawing.Point(0, 6);
            this.ewlblTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblTitulo.MaximumSize = new System.Drawing.Size(600, 17);
            this.ewlblTitulo.MinimumSize = new System.Drawing.Size(290, 17);
            this.ewlblTitulo.Name = "ewlblTitulo";
            this.ewlblTitulo.Size = new System.Drawing.Size(290, 17);
            this.ewlblTitulo.TabIndex = 0;
            this.ewlblTitulo.Text = "Respuesta automática activada";
            // 
            // ewpanelPregunta
            // 
            this.ewpanelPregunta.AutoSize = true;
            this.ewpanelPregunta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPregunta.Controls.Add(this.ewLblVerMansajeCompleto);
            this.ewpanelPregunta.Controls.Add(this.ewLblPregunta);
            this.ewpanelPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPregunta.Location = new System.Drawing.Point(6, 29);
            this.ewpanelPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelPregunta.MaximumSize = new System.Drawing.Size(600, 51);
            this.ewpanelPregunta.MinimumSize = new System.Drawing.Size(290, 51);
            this.ewpanelPregunta.Name = "ewpanelPregunta";
            this.ewpanelPregunta.Size = new System.Drawing.Size(290, 51);
            this.ewpanelPregunta.TabIndex = 0;
            // 
            // ewLblVerMansajeCompleto
            // 
            this.ewLblVerMansajeCompleto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblVerMansajeCompleto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblVerMansajeCompleto.AutoSize = true;
            this.ewLblVerMansajeCompleto.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Underline);
            this.ewLblVerMansajeCompleto.ForeColor = System.Drawing.Color.Blue;
            this.ewLblVerMansajeCompleto.Location = new System.Drawing.Point(146, 33);
            this.ewLblVerMansajeCompleto.Margin = new System.Windows.Forms.Padding(0);
            this.ewLblVerMansajeCompleto.Name = "ewLblVerMansajeCompleto";
            this.ewLblVerMansajeCompleto.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.ewLblVerMansajeCompleto.Size = new System.Drawing.Size(146, 17);
            this.ewLblVerMansajeCompleto.TabIndex = 6;
            this.ewLblVerMansajeCompleto.Text = "Ver mensaje completo";
            this.ewLblVerMansajeCompleto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewLblPregunta
            // 
            this.ewLblPregunta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblPregunta.AutoSize = true;
            this.ewLblPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblPregunta.Location = new System.Drawing.Point(0, 0);
            this.ewLblPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.ewLblPregunta.MaximumSize = new System.Drawing.Size(600, 0);
            this.ewLblPregunta.MinimumSize = new System.Drawing.Size(290, 51);
            this.ewLblPregunta.Name = "ewLblPregunta";
            this.ewLblPregunta.Size = new System.Drawing.Size(290, 51);
            this.ewLblPregunta.TabIndex = 1;
            this.ewLblPregunta.Text = "Pregunta: ¿Desea hacer una pregunta? ";
            // 
            // ewpanelRespuesta
            // 
            this.ewpanelRespuesta.AutoSize = true;
            this.ewpanelRespuesta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRespuesta.Controls.Add(this.ewLblRespuesta);
            this.ewpanelRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRespuesta.Location = new System.Drawing.Point(6, 80);
            this.ewpanelRespuesta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRespuesta.Name = "ewpanelRespuesta";
            this.ewpanelRespuesta.Size = new System.Drawing.Size(290, 23);
            this.ewpanelRespuesta.TabIndex = 2;
            // 
            // ewLblRespuesta
            // 
            this.ewLblRespuesta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblRespuesta.AutoSize = true;
            this.ewLblRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblRespuesta.Location = new System.Drawing.Point(0, 6);
            this.ewLblRespuesta.Margin = new System.Windows.Forms.Padding(0);
            this.ewLblRespuesta.MaximumSize = new System.Drawing.Size(600, 17);
            this.ewLblRespuesta.MinimumSize = new System.Drawing.Size(290, 17);
            this.ewLblRespuesta.Name = "ewLblRespuesta";
            this.ewLblRespuesta.Size = new System.Drawing.Size(290, 17);
            this.ewLblRespuesta.TabIndex = 1;
            this.ewLblRespuesta.Text = "Respuesta guardada: \"No\"";
            // 
            // PanelAvisoRespAuto
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PanelAvisoRespAuto";
            this.Size = new System.Drawing.Size(377, 111);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ewpanelCuerpo.ResumeLayout(false);
            this.ewpanelCuerpo.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ewpanelTitulo.ResumeLayout(false);
            this.ewpanelTitulo.PerformLayout();
            this.ewpanelPregunta.ResumeLayout(false);
            this.ewpanelPregunta.PerformLayout();
            this.ewpanelRespuesta.ResumeLayout(false);
            this.ewpanelRespuesta.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanelCuerpo;
        private brinoria.objetos.ewpanel ewPanelIzquierdo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private brinoria.objetos.ewpanel ewpanelTitulo;
        private brinoria.objetos.ewlabel ewlblTitulo;
        private brinoria.objetos.ewpanel ewpanelPregunta;
        private brinoria.objetos.ewlabel ewLblVerMansajeCompleto;
        private brinoria.objetos.ewlabel ewLblPregunta;
        private brinoria.objetos.ewpanel ewpanelRespuesta;
        private brinoria.objetos.ewlabel ewLblRespuesta;
    }
}
