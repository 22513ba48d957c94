/*
 * Asks whether a sales return is settled in cash (the inherited accept button, relabelled
 * Efectivo) or as a voucher. Clicking Vale runs three guards in order, each showing a message and
 * stopping: the caller's block flag, a sales-order document, then a currency different from the
 * company's. Only when all three pass is a Vales object given the document and asked to generate
 * the voucher.
 */
using System;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.@global;

namespace brinoria.tpv.Forms
{

    public class frmElegirDevolucion : brinoria.formul.Forms.FormSatelite
    {

        /// <summary>
        /// Typed dynamic, so members such as _Divisa are bound at run time and fail then if the
        /// document lacks them.
        /// </summary>
        private dynamic _oDocumento = null;
        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        /// <summary>
        /// Set by the caller before showing; checked first, ahead of the document type and currency
        /// checks.
        /// </summary>
        public bool _BloquearOpcionVale { get; set; }

        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewlabel lblPregunta;
        /// <summary>
        /// Its DialogResult is Cancel, so a modally shown form reports Cancel after this button is
        /// pressed.
        /// </summary>
        private brinoria.botones.btDocCancelar btVale;

        public frmElegirDevolucion()
        {
            this.InitializeComponent();
            this._Pantalla = "ELEDEV";
        }

        private void btVale_Click(object sender, EventArgs e)
        {

            if (this._BloquearOpcionVale)
            {
                this._MessageBox("No se permite utilizar la forma de cobro VALE cuando el importe total del documento es negativo.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (this._oDocumento is obveVanPED)
            {
                this._MessageBox("No se puede generar un vale para un pedido de venta.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (this._oDocumento._Divisa._Cabecera._Moneda != EW_GLOBAL._Empresa._Moneda)
            {
                this._MessageBox("No se puede generar un vale para un documento con divisa diferente a la de la empresa.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Reached only after every guard above has passed.
            Vales loVales = new Vales();
            loVales._Documento = this._oDocumento;
            loVales._Generar_Vale();


        }

        protected override void Dispose(bool disposing)
        {

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

        }

        #region Código generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmElegirDevolucion));
            this.lblPregunta = new brinoria.objetos.ewlabel();
            this.btVale = new brinoria.botones.btDocCancelar();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(319, 94);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(167, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Image = (System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image"));
            this.btDocAceptar1.Location = new System.Drawing.Point(13, 94);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Text = "&Efectivo";
            // 
            // lblPregunta
            // 
            this.lblPregunta.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.lblPregunta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPregunta.Location = new System.Drawing.Point(12, 19);
            this.lblPregunta.Name = "lblPregunta";
            this.lblPregunta.Size = new System.Drawing.Size(428, 52);
            this.lblPregunta.TabIndex = 0;
            this.lblPregunta.Text = "¿Desea efectuar la devolución en efectivo o realizar un vale?";
            // 
            // btVale
            // 
            this.btVale._Tooltip = "";
            this.btVale.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btVale.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btVale.Image = ((System.Drawing.Image)(resources.GetObject("btVale.Image")));
            this.btVale.Location = new System.Drawing.Point(141, 94);
            this.btVale.Name = "btVale";
            this.btVale.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btVale.Size = new System.Drawing.Size(120, 44);
            this.btVale.TabIndex = 2;
            this.btVale.Text = "&Vale";
            this.btVale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btVale.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVale.UseVisualStyleBackColor = true;
            this.btVale.Click += new System.EventHandler(this.btVale_Click);
            // 
            // frmElegirDevolucion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 151);
            this.Controls.Add(this.btVale);
            this.Controls.Add(this.lblPregunta);
            this.Name = "frmElegirDevolucion";
            this.Text = "Devoluciones";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.lblPregunta, 0);
            this.Controls.SetChildIndex(this.btVale, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
