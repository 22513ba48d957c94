/*
 * Shows a warning notice saying that an update has finished and that the product must be restarted
 * on this workstation. The product name is read from a global variable as each instance is created
 * and placed into the label and tooltip texts. A click looks up the hosting main form and asks it
 * to restart.
 */
using System;
using System.Windows.Forms;
namespace sage._50.UserControls
{
    public class ReiniciarAviso : PanelAviso
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewpanel ewPanelDerecho;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewPanelIzq;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Field initializers run before the constructor body, so the name is ready when the texts
        /// are built; a null variable becomes an empty string.
        /// </summary>
        string _cNameProd = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_nameproducto"));
            
        public ReiniciarAviso() : base(TipoAviso.Warning)
        {
            base._Text = "Reiniciar " +_cNameProd;
            base._ToolTipText = "El proceso de actualización de " + _cNameProd + " ha finalizado correctamente." + Environment.NewLine + "Para aplicar los cambios debes reiniciar " + _cNameProd + " en este puesto de trabajo.";
        }

        protected override void _Click(object sender, EventArgs e)
        {
            Forms.frmPrincipal frmPrin = FindForm() as Forms.frmPrincipal;
            // Does nothing when the control is not hosted in the main form or that form is already
            // disposed.
            if (frmPrin != null && !frmPrin.IsDisposed)
            {
                frmPrin._Restart(new System.Collections.Generic.List<Type>(),true,"");
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelAviso));
            this.ewPanelDerecho = new brinoria.objetos.ewpanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewPanelIzq = new brinoria.objetos.ewpanel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDerecho
            // 
            this.ewPanelDerecho.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ewPanelDerecho.BackgroundImage")));
            this.ewPanelDerecho.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDerecho.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDerecho.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDerecho.Name = "ewPanelDerecho";
            this.ewPanelDerecho.Size = new System.Drawing.Size(30, 40);
            this.ewPanelDerecho.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.ewPanelIzq, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ewpanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ewPanelDerecho, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(162, 40);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.tableLayoutPanel4);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(30, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(112, 40);
            this.ewpanel1.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.ewpanel3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(112, 40);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.linkLabel1);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 20);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(112, 20);
            this.ewpanel3.TabIndex = 0;
            // 
            // ewPanelIzq
            // 
            this.ewPanelIzq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ewPanelIzq.BackgroundImage")));
            this.ewPanelIzq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ewPanelIzq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIzq.Location = new System.Drawing.Point(142, 0);
            this.ewPanelIzq.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIzq.Name = "ewPanelIzq";
            this.ewPanelIzq.Size = new System.Drawing.Size(20, 40);
            this.ewPanelIzq.TabIndex = 3;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(3, 3);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(106, 17);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Más información";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 17);
            this.label1.TabIndex = 1;
            // 
            // PanelAviso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PanelAviso";
            this.Size = new System.Drawing.Size(162, 40);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
