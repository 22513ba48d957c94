using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;
using brinoria.formul.Forms;

namespace brinoria.lote.Forms
{
    public partial class frmCamposAdicionales
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewCamposAdicionales ewCamposAdicionales1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewLblArticulo;
        private brinoria.objetos.ewlabel ewLblCodigo;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewlabel ewlabel4;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCamposAdicionales));
            this.ewCamposAdicionales1 = new brinoria.objetos.ewCamposAdicionales();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewLblArticulo = new brinoria.objetos.ewlabel();
            this.ewLblCodigo = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(351, 415);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(287, 296);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(226, 415);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewCamposAdicionales1
            // 
            this.ewCamposAdicionales1._ListCamposAdicionales = null;
            this.ewCamposAdicionales1._ReadOnly = false;
            this.ewCamposAdicionales1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCamposAdicionales1.Location = new System.Drawing.Point(10, 58);
            this.ewCamposAdicionales1.Name = "ewCamposAdicionales1";
            this.ewCamposAdicionales1.Size = new System.Drawing.Size(462, 341);
            this.ewCamposAdicionales1.TabIndex = 3;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(3, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(54, 17);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "Código:";
            // 
            // ewLblArticulo
            // 
            this.ewLblArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblArticulo.AutoSize = true;
            this.ewLblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblArticulo.Location = new System.Drawing.Point(397, 0);
            this.ewLblArticulo.Name = "ewLblArticulo";
            this.ewLblArticulo.Size = new System.Drawing.Size(59, 17);
            this.ewLblArticulo.TabIndex = 6;
            this.ewLblArticulo.Text = "ewlabel3";
            // 
            // ewLblCodigo
            // 
            this.ewLblCodigo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCodigo.AutoSize = true;
            this.ewLblCodigo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblCodigo.Location = new System.Drawing.Point(63, 0);
            this.ewLblCodigo.Name = "ewLblCodigo";
            this.ewLblCodigo.Size = new System.Drawing.Size(59, 17);
            this.ewLblCodigo.TabIndex = 7;
            this.ewLblCodigo.Text = "ewlabel4";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 5;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.Controls.Add(this.ewlabel4, 3, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewlabel2, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewLblCodigo, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewLblArticulo, 4, 0);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(12, 12);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(459, 31);
            this.ewtablelayoutpanel1.TabIndex = 8;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(336, 0);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(55, 17);
            this.ewlabel4.TabIndex = 8;
            this.ewlabel4.Text = "Artículo:";
            // 
            // frmCamposAdicionales
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 471);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Controls.Add(this.ewCamposAdicionales1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCamposAdicionales";
            this.Text = "Campos adicionales";
            this.Controls.SetChildIndex(this.ewCamposAdicionales1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
