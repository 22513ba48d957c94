namespace brinoria.formul.Forms
{
    partial class FormManteTRel
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManteTRel));
            this.panelCabecera = new System.Windows.Forms.Panel();
            this.ewLineaCabecera = new brinoria.objetos.ewLine();
            this.ewImagenMante = new brinoria.objetos.ewImagen();
            this.ewlabelCabecera = new brinoria.objetos.ewlabel();
            this.btNavegacionewMante = new brinoria.botones.UserControls.btNavegacion();
            this.ewlabelTablaRelacionada = new brinoria.objetos.ewlabel();
            this.btToolStripMantenimientos = new brinoria.botones.UserControls.btToolStripMantenimientos();
            this.btNavegacionewbuttonUltim1 = new brinoria.botones.UserControls.btNavegacionewbuttonUltim();
            this.btNavegacionewbuttonSeguent1 = new brinoria.botones.UserControls.btNavegacionewbuttonSeguent();
            this.btNavegacionewbuttonPrimer1 = new brinoria.botones.UserControls.btNavegacionewbuttonPrimer();
            this.btNavegacionewbuttonAnterior1 = new brinoria.botones.UserControls.btNavegacionewbuttonAnterior();
            this.ewpanelTablaRelacionada = new brinoria.objetos.ewpanel();
            this.ewpanelMantePrincipal = new brinoria.objetos.ewpanel();
            this.ewlabelMantePrincipal = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenMante)).BeginInit();
            this.ewpanelTablaRelacionada.SuspendLayout();
            this.ewpanelMantePrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelCabecera
            // 
            this.panelCabecera.BackColor = System.Drawing.Color.White;
            this.panelCabecera.Controls.Add(this.ewLineaCabecera);
            this.panelCabecera.Controls.Add(this.ewImagenMante);
            this.panelCabecera.Controls.Add(this.ewlabelCabecera);
            this.panelCabecera.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCabecera.Location = new System.Drawing.Point(0, 0);
            this.panelCabecera.Name = "panelCabecera";
            this.panelCabecera.Size = new System.Drawing.Size(673, 61);
            this.panelCabecera.TabIndex = 0;
            // 
            // ewLineaCabecera
            // 
            this.ewLineaCabecera.BackColor = System.Drawing.Color.FromArgb(174, 174, 174);
            this.ewLineaCabecera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewLineaCabecera.Location = new System.Drawing.Point(0, 60);
            this.ewLineaCabecera.Name = "ewLineaCabecera";
            this.ewLineaCabecera.Size = new System.Drawing.Size(673, 1);
            this.ewLineaCabecera.TabIndex = 2;
            // 
            // ewImagenMante
            // 
            this.ewImagenMante.Location = new System.Drawing.Point(22, 7);
            this.ewImagenMante.Name = "ewImagenMante";
            this.ewImagenMante.Size = new System.Drawing.Size(48, 48);
            this.ewImagenMante.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ewImagenMante.TabIndex = 0;
            this.ewImagenMante.TabStop = false;
            // 
            // ewlabelCabecera
            // 
            this.ewlabelCabecera._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelCabecera.AutoSize = true;
            this.ewlabelCabecera.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelCabecera.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelCabecera.Location = new System.Drawing.Point(97, 21);
            this.ewlabelCabecera.Name = "ewlabelCabecera";
            this.ewlabelCabecera.Size = new System.Drawing.Size(306, 19);
            this.ewlabelCabecera.TabIndex = 0;
            this.ewlabelCabecera.Text = "Mantenimiento de Tablas Relacionadas";
            // 
            // btNavegacionewMante
            // 
            this.btNavegacionewMante._Clave = "";
            this.btNavegacionewMante._Condicion = "";
            this.btNavegacionewMante._DataBase = null;
            this.btNavegacionewMante._Tabla = null;
            this.btNavegacionewMante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btNavegacionewMante.BackColor = System.Drawing.Color.Transparent;
            this.btNavegacionewMante.Location = new System.Drawing.Point(538, 65);
            this.btNavegacionewMante.Name = "btNavegacionewMante";
            this.btNavegacionewMante.Size = new System.Drawing.Size(118, 26);
            this.btNavegacionewMante.TabIndex = 1;
            // 
            // ewlabelTablaRelacionada
            // 
            this.ewlabelTablaRelacionada.AutoSize = true;
            this.ewlabelTablaRelacionada.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelTablaRelacionada.Location = new System.Drawing.Point(3, 3);
            this.ewlabelTablaRelacionada.Name = "ewlabelTablaRelacionada";
            this.ewlabelTablaRelacionada.Size = new System.Drawing.Size(108, 16);
            this.ewlabelTablaRelacionada.TabIndex = 7;
            this.ewlabelTablaRelacionada.Text = "Tabla relacionada";
            // 
            // btToolStripMantenimientos
            // 
            this.btToolStripMantenimientos._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo;
            this.btToolStripMantenimientos.Dock = System.Windows.Forms.DockStyle.None;
            this.btToolStripMantenimientos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btToolStripMantenimientos.Location = new System.Drawing.Point(2, 26);
            this.btToolStripMantenimientos.Name = "btToolStripMantenimientos";
            this.btToolStripMantenimientos.Size = new System.Drawing.Size(168, 25);
            this.btToolStripMantenimientos.TabIndex = 2;
            this.btToolStripMantenimientos._btToolStripMantenimientos_Buscar += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Buscar_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Buscar);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Nuevo += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Nuevo_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Nuevo);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Editar += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Editar_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Editar);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Guardar += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Guardar_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Guardar);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Cancelar += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Cancelar_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Cancelar);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Eliminar += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Eliminar_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Eliminar);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Imprimir += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Imprimir_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Imprimir);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Salir += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Salir_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Salir);
            this.btToolStripMantenimientos._btToolStripMantenimientos_Grafica += new brinoria.botones.UserControls.btToolStripMantenimientos._btToolStripMantenimientos_Grafica_Handler(this.btToolStripMantenimientos__btToolStripMantenimientos_Grafica);
            // 
            // btNavegacionewbuttonUltim1
            // 
            this.btNavegacionewbuttonUltim1._Tooltip = "";
            this.btNavegacionewbuttonUltim1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegacionewbuttonUltim1.Image = ((System.Drawing.Image)(resources.GetObject("btNavegacionewbuttonUltim1.Image")));
            this.btNavegacionewbuttonUltim1.Location = new System.Drawing.Point(614, 1);
            this.btNavegacionewbuttonUltim1.Name = "btNavegacionewbuttonUltim1";
            this.btNavegacionewbuttonUltim1.Size = new System.Drawing.Size(24, 24);
            this.btNavegacionewbuttonUltim1.TabIndex = 6;
            this.btNavegacionewbuttonUltim1.UseVisualStyleBackColor = true;
            this.btNavegacionewbuttonUltim1.Click += new System.EventHandler(this.btNavegacionewbuttonUltim1_Click);
            // 
            // btNavegacionewbuttonSeguent1
            // 
            this.btNavegacionewbuttonSeguent1._Tooltip = "";
            this.btNavegacionewbuttonSeguent1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegacionewbuttonSeguent1.Image = ((System.Drawing.Image)(resources.GetObject("btNavegacionewbuttonSeguent1.Image")));
            this.btNavegacionewbuttonSeguent1.Location = new System.Drawing.Point(590, 1);
            this.btNavegacionewbuttonSeguent1.Name = "btNavegacionewbuttonSeguent1";
            this.btNavegacionewbuttonSeguent1.Size = new System.Drawing.Size(24, 24);
            this.btNavegacionewbuttonSeguent1.TabIndex = 5;
            this.btNavegacionewbuttonSeguent1.UseVisualStyleBackColor = true;
            this.btNavegacionewbuttonSeguent1.Click += new System.EventHandler(this.btNavegacionewbuttonSeguent1_Click);
            // 
            // btNavegacionewbuttonPrimer1
            // 
            this.btNavegacionewbuttonPrimer1._Tooltip = "";
            this.btNavegacionewbuttonPrimer1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegacionewbuttonPrimer1.Image = ((System.Drawing.Image)(resources.GetObject("btNavegacionewbuttonPrimer1.Image")));
            this.btNavegacionewbuttonPrimer1.Location = new System.Drawing.Point(542, 1);
            this.btNavegacionewbuttonPrimer1.Name = "btNavegacionewbuttonPrimer1";
            this.btNavegacionewbuttonPrimer1.Size = new System.Drawing.Size(24, 24);
            this.btNavegacionewbuttonPrimer1.TabIndex = 3;
            this.btNavegacionewbuttonPrimer1.UseVisualStyleBackColor = true;
            this.btNavegacionewbuttonPrimer1.Click += new System.EventHandler(this.btNavegacionewbuttonPrimer1_Click);
            // 
            // btNavegacionewbuttonAnterior1
            // 
            this.btNavegacionewbuttonAnterior1._Tooltip = "";
            this.btNavegacionewbuttonAnterior1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegacionewbuttonAnterior1.Image = ((System.Drawing.Image)(resources.GetObject("btNavegacionewbuttonAnterior1.Image")));
            this.btNavegacionewbuttonAnterior1.Location = new System.Drawing.Point(566, 1);
            this.btNavegacionewbuttonAnterior1.Name = "btNavegacionewbuttonAnterior1";
            this.btNavegacionewbuttonAnterior1.Size = new System.Drawing.Size(24, 24);
            this.btNavegacionewbuttonAnterior1.TabIndex = 4;
            this.btNavegacionewbuttonAnterior1.UseVisualStyleBackColor = true;
            this.btNavegacionewbuttonAnterior1.Click += new System.EventHandler(this.btNavegacionewbuttonAnterior1_Click);
            // 
            // ewpanelTablaRelacionada
            // 
            this.ewpanelTablaRelacionada.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTablaRelacionada.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelTablaRelacionada.Controls.Add(this.btNavegacionewbuttonUltim1);
            this.ewpanelTablaRelacionada.Controls.Add(this.btNavegacionewbuttonSeguent1);
            this.ewpanelTablaRelacionada.Controls.Add(this.ewlabelTablaRelacionada);
            this.ewpanelTablaRelacionada.Controls.Add(this.btToolStripMantenimientos);
            this.ewpanelTablaRelacionada.Controls.Add(this.btNavegacionewbuttonPrimer1);
            this.ewpanelTablaRelacionada.Controls.Add(this.btNavegacionewbuttonAnterior1);
            this.ewpanelTablaRelacionada.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTablaRelacionada.Location = new System.Drawing.Point(16, 152);
            this.ewpanelTablaRelacionada.Name = "ewpanelTablaRelacionada";
            this.ewpanelTablaRelacionada.Size = new System.Drawing.Size(641, 226);
            this.ewpanelTablaRelacionada.TabIndex = 8;
            // 
            // ewpanelMantePrincipal
            // 
            this.ewpanelMantePrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelMantePrincipal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanelMantePrincipal.Controls.Add(this.ewlabelMantePrincipal);
            this.ewpanelMantePrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelMantePrincipal.Location = new System.Drawing.Point(16, 63);
            this.ewpanelMantePrincipal.Name = "ewpanelMantePrincipal";
            this.ewpanelMantePrincipal.Size = new System.Drawing.Size(641, 83);
            this.ewpanelMantePrincipal.TabIndex = 9;
            // 
            // ewlabelMantePrincipal
            // 
            this.ewlabelMantePrincipal.AutoSize = true;
            this.ewlabelMantePrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelMantePrincipal.Location = new System.Drawing.Point(3, 3);
            this.ewlabelMantePrincipal.Name = "ewlabelMantePrincipal";
            this.ewlabelMantePrincipal.Size = new System.Drawing.Size(145, 16);
            this.ewlabelMantePrincipal.TabIndex = 7;
            this.ewlabelMantePrincipal.Text = "Mantenimiento principal";
            // 
            // FormManteTRel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 403);
            this.Controls.Add(this.btNavegacionewMante);
            this.Controls.Add(this.ewpanelTablaRelacionada);
            this.Controls.Add(this.panelCabecera);
            this.Controls.Add(this.ewpanelMantePrincipal);
            this.Name = "FormManteTRel";
            this.Text = "FormManteTRel";
            this.Shown += new System.EventHandler(this.FormManteTRel_Shown);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelCabecera.ResumeLayout(false);
            this.panelCabecera.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenMante)).EndInit();
            this.ewpanelTablaRelacionada.ResumeLayout(false);
            this.ewpanelTablaRelacionada.PerformLayout();
            this.ewpanelMantePrincipal.ResumeLayout(false);
            this.ewpanelMantePrincipal.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCabecera;
        private brinoria.objetos.ewLine ewLineaCabecera;
        private brinoria.objetos.ewImagen ewImagenMante;
        protected brinoria.objetos.ewlabel ewlabelTablaRelacionada;
        protected brinoria.objetos.ewpanel ewpanelTablaRelacionada;
        protected brinoria.objetos.ewlabel ewlabelCabecera;
        protected brinoria.objetos.ewpanel ewpanelMantePrincipal;
        protected brinoria.objetos.ewlabel ewlabelMantePrincipal;
        protected brinoria.botones.UserControls.btNavegacion btNavegacionewMante;
        protected brinoria.botones.UserControls.btToolStripMantenimientos btToolStripMantenimientos;
        protected brinoria.botones.UserControls.btNavegacionewbuttonUltim btNavegacionewbuttonUltim1;
        protected brinoria.botones.UserControls.btNavegacionewbuttonSeguent btNavegacionewbuttonSeguent1;
        protected brinoria.botones.UserControls.btNavegacionewbuttonPrimer btNavegacionewbuttonPrimer1;
        protected brinoria.botones.UserControls.btNavegacionewbuttonAnterior btNavegacionewbuttonAnterior1;
    }
}
