using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    partial class frmSaldoBancario
    {
        private IContainer components = null;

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
            var dataGridViewCellStyle = new DataGridViewCellStyle();

            this.ewgridSaldoBancario = new ewgrid();
            this.ewPanelInformativo = new ewPanelTitulo();

            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridSaldoBancario)).BeginInit();

            this.ewPanelInformativo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(317, 383);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(338, 383);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(192, 383);
            this.btDocAceptar1.TabIndex = 2;
            // 
            // ewgridSaldoBancario
            // 
            this.ewgridSaldoBancario._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridSaldoBancario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ewgridSaldoBancario.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridSaldoBancario.DefaultCellStyle = dataGridViewCellStyle;
            this.ewgridSaldoBancario.EnableHeadersVisualStyles = false;
            this.ewgridSaldoBancario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridSaldoBancario.Location = new System.Drawing.Point(12, 41);
            this.ewgridSaldoBancario.Name = "ewgridSaldoBancario";
            this.ewgridSaldoBancario.RowHeadersVisible = false;
            this.ewgridSaldoBancario.Size = new System.Drawing.Size(424, 335);
            this.ewgridSaldoBancario.TabIndex = 1;
            // 
            // ewPanelInformativo
            // 
            this.ewPanelInformativo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelInformativo._Panel.Name = "_Panel";
            this.ewPanelInformativo._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelInformativo._Panel.TabIndex = 1;
            this.ewPanelInformativo._Titulo = "Saldo de las cuentas a fecha actual";
            this.ewPanelInformativo.AllowDrop = true;
            this.ewPanelInformativo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ewPanelInformativo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelInformativo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelInformativo.Location = new System.Drawing.Point(12, 12);
            this.ewPanelInformativo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelInformativo.Name = "ewPanelInformativo";
            this.ewPanelInformativo.Size = new System.Drawing.Size(424, 25);
            this.ewPanelInformativo.TabIndex = 0;
            // 
            // frmSaldoBancario
            //
            base._MostrarAccesoFavoritos = false;
            base._MostrarCrearAccesoDirecto = false;
            base._MostrarGestionAccesos = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 436);
            this.Controls.Add(this.ewgridSaldoBancario);
            this.Controls.Add(this.ewPanelInformativo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSaldoBancario";
            this.Text = "Saldo bancario";
            this.Load += new System.EventHandler(this.frmSaldoBancario_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelInformativo, 0);
            this.Controls.SetChildIndex(this.ewgridSaldoBancario, 0);

            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridSaldoBancario)).EndInit();
            
            this.ewPanelInformativo.ResumeLayout(false); 
            this.ResumeLayout(false);
        }

        private ewPanelTitulo ewPanelInformativo;
        private ewgrid ewgridSaldoBancario;
    }
}
