using System.Windows.Forms;

using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Data.SqlClient;

using brinoria.@global;
using brinoria.ewbase;
using System;
using System.Drawing;

namespace brinoria.formul.Forms
{
    partial class frmHistoPrcProrrata
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloHistorico;
        private ewgrid ewgridHistorico;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHistoPrcProrrata));
            System.Windows.Forms.DataGridViewCellStyle gridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTituloHistorico = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridHistorico = new ewgrid();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloHistorico.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridHistorico)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(876, 315);
            this.btDocCancelar1.TabIndex = 3;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(714, 429);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(748, 315);
            this.btDocAceptar1.TabIndex = 2;
            // 
            // ewPanelTituloHistorico
            // 
            this.ewPanelTituloHistorico._Panel.AllowDrop = true;
            this.ewPanelTituloHistorico._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloHistorico._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloHistorico._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloHistorico._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloHistorico._Panel.Name = "_Panel";
            this.ewPanelTituloHistorico._Panel.Size = new System.Drawing.Size(994, 26);
            this.ewPanelTituloHistorico._Panel.TabIndex = 1;
            this.ewPanelTituloHistorico._Titulo = "Cambios de configuración de prorrata";
            this.ewPanelTituloHistorico.AllowDrop = true;
            this.ewPanelTituloHistorico.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloHistorico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloHistorico.Location = new System.Drawing.Point(4, 8);
            this.ewPanelTituloHistorico.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloHistorico.Name = "ewPanelTituloHistorico";
            this.ewPanelTituloHistorico.Size = new System.Drawing.Size(994, 26);
            this.ewPanelTituloHistorico.TabIndex = 13;
            // 
            // ewgridHistorico
            // 
            this.ewgridHistorico._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridHistorico.BackgroundColor = System.Drawing.SystemColors.Window;
            gridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            gridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            gridViewCellStyle8.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            gridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            gridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            gridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            gridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridHistorico.DefaultCellStyle = gridViewCellStyle8;
            this.ewgridHistorico.EnableHeadersVisualStyles = false;
            this.ewgridHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridHistorico.Location = new System.Drawing.Point(11, 44);
            this.ewgridHistorico.Name = "ewgridHistorico";
            this.ewgridHistorico.RowHeadersVisible = false;
            this.ewgridHistorico.Size = new System.Drawing.Size(982, 257);
            this.ewgridHistorico.TabIndex = 15;
            // 
            // frmHistoPrcProrrata
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 367);
            this.Controls.Add(this.ewgridHistorico);
            this.Controls.Add(this.ewPanelTituloHistorico);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmHistoPrcProrrata";
            this.Text = "Histórico de cambios de datos de configuración de prorrata";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloHistorico, 0);
            this.Controls.SetChildIndex(this.ewgridHistorico, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloHistorico.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridHistorico)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
