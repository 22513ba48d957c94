namespace brinoria.listados.Forms
{
    partial class frmAsignarProveedor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsignarProveedor));
            this.ewPanelOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEtiquetasOpciones = new brinoria.objetos.ewpanel();
            this.ewpanelDatos = new brinoria.objetos.ewpanel();
            this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
            this.ewlabelValor = new brinoria.objetos.ewlabel();
            this.ewlabelInformacion = new brinoria.objetos.ewlabel();
            this.ewchActualizarPrecios = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelOpciones.SuspendLayout();
            this.ewpanelDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(514, 147);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(305, -27);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(389, 147);
            this.btDocAceptar1.Text = "&Aplicar cambios";
            // 
            // ewPanelOpciones
            // 
            this.ewPanelOpciones._Panel.AllowDrop = true;
            this.ewPanelOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOpciones._Panel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelOpciones._Panel.Name = "_Panel";
            this.ewPanelOpciones._Panel.Size = new System.Drawing.Size(625, 25);
            this.ewPanelOpciones._Panel.TabIndex = 1;
            this.ewPanelOpciones._Titulo = "Modificación masiva de proveedor";
            this.ewPanelOpciones.AllowDrop = true;
            this.ewPanelOpciones.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelOpciones.Location = new System.Drawing.Point(9, 7);
            this.ewPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOpciones.Name = "ewPanelOpciones";
            this.ewPanelOpciones.Size = new System.Drawing.Size(625, 25);
            this.ewPanelOpciones.TabIndex = 4;
            this.ewPanelOpciones.TabStop = false;
            // 
            // ewpanelEtiquetasOpciones
            // 
            this.ewpanelEtiquetasOpciones.AutoSize = true;
            this.ewpanelEtiquetasOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEtiquetasOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEtiquetasOpciones.Location = new System.Drawing.Point(9, 38);
            this.ewpanelEtiquetasOpciones.Name = "ewpanelEtiquetasOpciones";
            this.ewpanelEtiquetasOpciones.Size = new System.Drawing.Size(0, 0);
            this.ewpanelEtiquetasOpciones.TabIndex = 5;
            // 
            // ewpanelDatos
            // 
            this.ewpanelDatos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewpanelDatos.Controls.Add(this.ewchActualizarPrecios);
            this.ewpanelDatos.Controls.Add(this.txtProveedor);
            this.ewpanelDatos.Controls.Add(this.ewlabelValor);
            this.ewpanelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatos.Location = new System.Drawing.Point(12, 38);
            this.ewpanelDatos.Name = "ewpanelDatos";
            this.ewpanelDatos.Size = new System.Drawing.Size(622, 103);
            this.ewpanelDatos.TabIndex = 6;
            // 
            // txtProveedor
            // 
            this.txtProveedor._Alto_Despleg_Combo = 106;
            this.txtProveedor._Ancho_Despleg_Combo = 197;
            this.txtProveedor._AnchoCombo = 0;
            this.txtProveedor._Autoload_Mante_FirstValue = false;
            this.txtProveedor._CaracterAncho = ' ';
            this.txtProveedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedor._CrearManteSiCodigoNoExiste = true;
            this.txtProveedor._Documento = null;
            this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
            this.txtProveedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveedor._Mostrar_Mensaje = true;
            this.txtProveedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor.Location = new System.Drawing.Point(160, 19);
            this.txtProveedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(415, 25);
            this.txtProveedor.TabIndex = 4;
            // 
            // ewlabelValor
            // 
            this.ewlabelValor.AutoSize = true;
            this.ewlabelValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelValor.Location = new System.Drawing.Point(16, 23);
            this.ewlabelValor.Name = "ewlabelValor";
            this.ewlabelValor.Size = new System.Drawing.Size(72, 17);
            this.ewlabelValor.TabIndex = 3;
            this.ewlabelValor.Text = "Proveedor:";
            // 
            // ewlabelInformacion
            // 
            this.ewlabelInformacion.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.ewlabelInformacion.AutoSize = true;
            this.ewlabelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInformacion.Location = new System.Drawing.Point(15, 161);
            this.ewlabelInformacion.Name = "ewlabelInformacion";
            this.ewlabelInformacion.Size = new System.Drawing.Size(336, 17);
            this.ewlabelInformacion.TabIndex = 6;
            this.ewlabelInformacion.Text = "Los cambios se aplicarán en los registros seleccionados";
            // 
            // ewchActualizarPrecios
            // 
            this.ewchActualizarPrecios._GuardarEnSettings = false;
            this.ewchActualizarPrecios._OpcionConfiguracion = "";
            this.ewchActualizarPrecios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchActualizarPrecios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchActualizarPrecios.AutoSize = true;
            this.ewchActualizarPrecios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchActualizarPrecios.Location = new System.Drawing.Point(19, 63);
            this.ewchActualizarPrecios.Name = "ewchActualizarPrecios";
            this.ewchActualizarPrecios.Size = new System.Drawing.Size(269, 21);
            this.ewchActualizarPrecios.TabIndex = 5;
            this.ewchActualizarPrecios.Text = "Actualizar precios y costes del proveedor";
            this.ewchActualizarPrecios.UseVisualStyleBackColor = true;
            // 
            // frmAsignarProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 203);
            this.Controls.Add(this.ewlabelInformacion);
            this.Controls.Add(this.ewpanelDatos);
            this.Controls.Add(this.ewPanelOpciones);
            this.Controls.Add(this.ewpanelEtiquetasOpciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAsignarProveedor";
            this.Text = "Modificación masiva de proveedor";
            this.Controls.SetChildIndex(this.ewpanelEtiquetasOpciones, 0);
            this.Controls.SetChildIndex(this.ewPanelOpciones, 0);
            this.Controls.SetChildIndex(this.ewpanelDatos, 0);
            this.Controls.SetChildIndex(this.ewlabelInformacion, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelOpciones.ResumeLayout(false);
            this.ewpanelDatos.ResumeLayout(false);
            this.ewpanelDatos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelOpciones;
        private brinoria.objetos.ewpanel ewpanelEtiquetasOpciones;
        private brinoria.objetos.ewpanel ewpanelDatos;
        private brinoria.objetos.ewlabel ewlabelValor;
        private brinoria.objetos.ewlabel ewlabelInformacion;
        private brinoria.txtbox.UserControls.txtProveed txtProveedor;
        private brinoria.objetos.ewcheckbox ewchActualizarPrecios;
    }
}
