using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad
{
    partial class frmCopiarPlanDesde
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ewFlowLayoutPanel _oFlowPpal;
        private ewPanelTitulo _oPanelTitulo;
        private txtCuenta _otxtCuenta;
        private txtPlanAnalitico _otxtPlanAnalitico;
        private ewpanel _oPanelCuenta;
        private ewlabel lblCuenta;
        private ewpanel _oPanelPlan;
        private ewlabel lblPlan;
        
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCopiarPlanDesde));
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._otxtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
            this._otxtPlanAnalitico = new brinoria.txtbox.UserControls.txtPlanAnalitico();
            this._oPanelCuenta = new brinoria.objetos.ewpanel();
            this.lblCuenta = new brinoria.objetos.ewlabel();
            this._oPanelPlan = new brinoria.objetos.ewpanel();
            this.lblPlan = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this._oPanelTitulo.SuspendLayout();
            this._oPanelCuenta.SuspendLayout();
            this._oPanelPlan.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(391, 117);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(412, 117);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(266, 117);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this._oPanelTitulo);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(12, 11);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(498, 27);
            this._oFlowPpal.TabIndex = 3;
            // 
            // _oPanelTitulo
            // 
            // 
            // _oPanelTitulo._Panel
            // 
            this._oPanelTitulo._Panel.AllowDrop = true;
            this._oPanelTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelTitulo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this._oPanelTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._oPanelTitulo._Panel.Name = "_Panel";
            this._oPanelTitulo._Panel.Size = new System.Drawing.Size(498, 27);
            this._oPanelTitulo._Panel.TabIndex = 1;
            this._oPanelTitulo._Titulo = "Plan analítico origen";
            this._oPanelTitulo.AllowDrop = true;
            this._oPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this._oPanelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this._oPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelTitulo.Name = "_oPanelTitulo";
            this._oPanelTitulo.Size = new System.Drawing.Size(498, 27);
            this._oPanelTitulo.TabIndex = 0;
            // 
            // _otxtCuenta
            // 
            this._otxtCuenta._Alto_Despleg_Combo = 106;
            this._otxtCuenta._Ancho_Despleg_Combo = 197;
            this._otxtCuenta._Autoload_Mante_FirstValue = false;
            this._otxtCuenta._CaracterAncho = ' ';
            this._otxtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtCuenta._ListaTodosCodigos")));
            this._otxtCuenta._Mostrar_Mensaje = true;
            this._otxtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCuenta.Location = new System.Drawing.Point(108, 2);
            this._otxtCuenta.Margin = new System.Windows.Forms.Padding(2);
            this._otxtCuenta.Name = "_otxtCuenta";
            this._otxtCuenta.Size = new System.Drawing.Size(387, 25);
            this._otxtCuenta.TabIndex = 1;
            // 
            // _otxtPlanAnalitico
            // 
            this._otxtPlanAnalitico._Alto_Despleg_Combo = 106;
            this._otxtPlanAnalitico._Ancho_Despleg_Combo = 197;
            this._otxtPlanAnalitico._Autoload_Mante_FirstValue = false;
            this._otxtPlanAnalitico._CaracterAncho = ' ';
            this._otxtPlanAnalitico._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtPlanAnalitico._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtPlanAnalitico._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtPlanAnalitico._ListaTodosCodigos")));
            this._otxtPlanAnalitico._Mostrar_Mensaje = true;
            this._otxtPlanAnalitico._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtPlanAnalitico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtPlanAnalitico.Location = new System.Drawing.Point(109, 2);
            this._otxtPlanAnalitico.Margin = new System.Windows.Forms.Padding(2);
            this._otxtPlanAnalitico.Name = "_otxtPlanAnalitico";
            this._otxtPlanAnalitico.Size = new System.Drawing.Size(385, 25);
            this._otxtPlanAnalitico.TabIndex = 2;
            // 
            // _oPanelCuenta
            // 
            this._oPanelCuenta.AutoSize = true;
            this._oPanelCuenta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelCuenta.Controls.Add(this.lblCuenta);
            this._oPanelCuenta.Controls.Add(this._otxtCuenta);
            this._oPanelCuenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelCuenta.Location = new System.Drawing.Point(12, 44);
            this._oPanelCuenta.Name = "_oPanelCuenta";
            this._oPanelCuenta.Size = new System.Drawing.Size(497, 29);
            this._oPanelCuenta.TabIndex = 4;
            // 
            // lblCuenta
            // 
            this.lblCuenta.AutoSize = true;
            this.lblCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuenta.Location = new System.Drawing.Point(3, 6);
            this.lblCuenta.Name = "lblCuenta";
            this.lblCuenta.Size = new System.Drawing.Size(51, 17);
            this.lblCuenta.TabIndex = 0;
            this.lblCuenta.Text = "Cuenta:";
            // 
            // _oPanelPlan
            // 
            this._oPanelPlan.AutoSize = true;
            this._oPanelPlan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelPlan.Controls.Add(this.lblPlan);
            this._oPanelPlan.Controls.Add(this._otxtPlanAnalitico);
            this._oPanelPlan.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelPlan.Location = new System.Drawing.Point(12, 80);
            this._oPanelPlan.Name = "_oPanelPlan";
            this._oPanelPlan.Size = new System.Drawing.Size(496, 29);
            this._oPanelPlan.TabIndex = 5;
            // 
            // lblPlan
            // 
            this.lblPlan.AutoSize = true;
            this.lblPlan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPlan.Location = new System.Drawing.Point(3, 6);
            this.lblPlan.Name = "lblPlan";
            this.lblPlan.Size = new System.Drawing.Size(87, 17);
            this.lblPlan.TabIndex = 0;
            this.lblPlan.Text = "Plan analítico:";
            // 
            // frmCopiarPlanDesde
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 170);
            this.Controls.Add(this._oPanelPlan);
            this.Controls.Add(this._oPanelCuenta);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmCopiarPlanDesde";
            this.Text = "Copiar plan analítico";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            this.Controls.SetChildIndex(this._oPanelCuenta, 0);
            this.Controls.SetChildIndex(this._oPanelPlan, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this._oPanelTitulo.ResumeLayout(false);
            this._oPanelCuenta.ResumeLayout(false);
            this._oPanelCuenta.PerformLayout();
            this._oPanelPlan.ResumeLayout(false);
            this._oPanelPlan.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
