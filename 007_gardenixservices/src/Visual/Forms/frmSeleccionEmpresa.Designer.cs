namespace gardenix.services.Visual.Forms
{
    partial class frmSeleccionEmpresa
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionEmpresa));
            this.txtEmpresa1 = new brinoria.txtbox.UserControls.txtEmpresa();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel74 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(244, 122);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-241, -52);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(119, 122);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtEmpresa1
            // 
            this.txtEmpresa1._Alto_Despleg_Combo = 106;
            this.txtEmpresa1._Ancho_Despleg_Combo = 197;
            this.txtEmpresa1._AnchoCombo = 0;
            this.txtEmpresa1._Autoload_Mante_FirstValue = false;
            this.txtEmpresa1._CaracterAncho = ' ';
            this.txtEmpresa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEmpresa1._CrearManteSiCodigoNoExiste = true;
            this.txtEmpresa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresa1._IncluirEmpresasConsolidadas = true;
            this.txtEmpresa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresa1._ListaTodosCodigos")));
            this.txtEmpresa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEmpresa1._Mostrar_Mensaje = true;
            this.txtEmpresa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEmpresa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEmpresa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresa1.Location = new System.Drawing.Point(84, 39);
            this.txtEmpresa1.Margin = new System.Windows.Forms.Padding(2);
            this.txtEmpresa1.Name = "txtEmpresa1";
            this.txtEmpresa1.Size = new System.Drawing.Size(256, 25);
            this.txtEmpresa1.TabIndex = 4;
            this.txtEmpresa1._FiltrarResultados = false;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabel74);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtEmpresa1);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(348, 107);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Selecciona una empresa";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(14, 9);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(348, 107);
            this.ewPanelTitulo1.TabIndex = 5;
            // 
            // ewlabel74
            // 
            this.ewlabel74.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel74.Location = new System.Drawing.Point(12, 39);
            this.ewlabel74.Name = "ewlabel74";
            this.ewlabel74.Size = new System.Drawing.Size(64, 17);
            this.ewlabel74.TabIndex = 75;
            this.ewlabel74.Text = "Empresa:";
            // 
            // frmSeleccionEmpresa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 178);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Name = "frmSeleccionEmpresa";
            this.Text = "Selección de empresa";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.txtbox.UserControls.txtEmpresa txtEmpresa1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewlabel ewlabel74;
    }
}
