// Designer part of frmDuplicarDocumento, laid out as frmDuplicarDocumentoCompra's.
namespace brinoria.formul.Forms
{
    partial class frmDuplicarDocumento
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabelCliente;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewcheckbox ewcheckboxPreciosCliente;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewcheckbox ewcheckboxCondicionesCliente;
        private brinoria.txtbox.UserControls.txtCliente txtCliente1;

        private void InitializeComponent()
        {
            this.ewlabelCliente = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtCliente1 = new brinoria.txtbox.UserControls.txtCliente();
            this.ewcheckboxPreciosCliente = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcheckboxCondicionesCliente = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(422, 254);
            this.btDocCancelar1.TabIndex = 6;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(-64, 83);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDocAceptar1.Location = new System.Drawing.Point(297, 254);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabelCliente
            // 
            this.ewlabelCliente.AutoSize = true;
            this.ewlabelCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCliente.Location = new System.Drawing.Point(11, 40);
            this.ewlabelCliente.Name = "ewlabelCliente";
            this.ewlabelCliente.Size = new System.Drawing.Size(72, 17);
            this.ewlabelCliente.TabIndex = 1;
            this.ewlabelCliente.Text = "Cliente:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(9, 14);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(474, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Este proceso creará un nuevo documento a partir del documento seleccionado.";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtCliente1);
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewlabelCliente);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(530, 80);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Cliente para el nuevo documento";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(12, 43);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(530, 80);
            this.ewPanelTitulo1.TabIndex = 1;
            // 
            // txtCliente1
            // 
            this.txtCliente1._Alto_Despleg_Combo = 106;
            this.txtCliente1._Ancho_Despleg_Combo = 197;
            this.txtCliente1._Autoload_Mante_FirstValue = false;
            this.txtCliente1._CaracterAncho = ' ';
            this.txtCliente1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente1._Documento = null;
            this.txtCliente1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente1._Mostrar_Mensaje = true;
            this.txtCliente1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente1.Location = new System.Drawing.Point(88, 36);
            this.txtCliente1.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente1.Name = "txtCliente1";
            this.txtCliente1.Size = new System.Drawing.Size(392, 25);
            this.txtCliente1.TabIndex = 7;
            // 
            // ewcheckboxPreciosCliente
            // 
            this.ewcheckboxPreciosCliente._GuardarEnSettings = false;
            this.ewcheckboxPreciosCliente._OpcionConfiguracion = "";
            this.ewcheckboxPreciosCliente.AutoSize = true;
            this.ewcheckboxPreciosCliente.Checked = true;
            this.ewcheckboxPreciosCliente.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxPreciosCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxPreciosCliente.Location = new System.Drawing.Point(14, 62);
            this.ewcheckboxPreciosCliente.Name = "ewcheckboxPreciosCliente";
            this.ewcheckboxPreciosCliente.Size = new System.Drawing.Size(202, 21);
            this.ewcheckboxPreciosCliente.TabIndex = 4;
            this.ewcheckboxPreciosCliente.Text = "Aplicar precios del cliente";
            this.ewcheckboxPreciosCliente.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewcheckboxCondicionesCliente);
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewcheckboxPreciosCliente);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(530, 94);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Opciones";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(12, 137);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(530, 112);
            this.ewPanelTitulo2.TabIndex = 2;
            // 
            // ewcheckboxCondicionesCliente
            // 
            this.ewcheckboxCondicionesCliente._GuardarEnSettings = false;
            this.ewcheckboxCondicionesCliente._OpcionConfiguracion = "";
            this.ewcheckboxCondicionesCliente.AutoSize = true;
            this.ewcheckboxCondicionesCliente.Checked = true;
            this.ewcheckboxCondicionesCliente.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewcheckboxCondicionesCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxCondicionesCliente.Location = new System.Drawing.Point(14, 33);
            this.ewcheckboxCondicionesCliente.Name = "ewcheckboxCondicionesCliente";
            this.ewcheckboxCondicionesCliente.Size = new System.Drawing.Size(228, 21);
            this.ewcheckboxCondicionesCliente.TabIndex = 3;
            this.ewcheckboxCondicionesCliente.Text = "Aplicar condiciones del cliente";
            this.ewcheckboxCondicionesCliente.UseVisualStyleBackColor = true;
            // 
            // frmDuplicarDocumento
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this.AcceptButton = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(554, 313);
            this.Controls.Add(this.ewPanelTitulo2);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewlabel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmDuplicarDocumento";
            this.Text = "Duplicar documento";
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo2, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
