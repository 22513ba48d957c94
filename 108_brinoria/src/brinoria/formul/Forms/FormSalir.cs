/*
 * Shows a FormBase dialog with a single exit button. The designer sets the button's layout and a
 * resource image, and FormSalir_Load then reapplies the 90x44 size, replaces the image with the
 * shared exit resource, and centres both image and text.
 */
using System;
using System.Windows.Forms;
using brinoria.botones;
using System.Drawing;
using brinoria.images;

namespace brinoria.formul.Forms
{
    public class FormSalir : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Protected, so derived forms can reach the button.
        /// </summary>
        protected btSalir btSalir1;

        public FormSalir()
        {
            InitializeComponent();
        }

        private void FormSalir_Load(object sender, EventArgs e)
        {
            btSalir1.Size = new System.Drawing.Size(90, 44);
            btSalir1.Image = brinoria.images.Properties.Resources.exit;
            btSalir1.ImageAlign = ContentAlignment.MiddleCenter;
            btSalir1.TextAlign = ContentAlignment.MiddleCenter;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalir));
            this.btSalir1 = new brinoria.botones.btSalir();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._Tooltip = "";
            this.btSalir1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(182, 210);
            this.btSalir1.Name = "btSalir1";
            this.btSalir1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.btSalir1.Size = new System.Drawing.Size(90, 44);
            this.btSalir1.TabIndex = 0;
            this.btSalir1.Text = "&Salir";
            this.btSalir1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btSalir1.UseVisualStyleBackColor = true;
            // 
            // FormSalir
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.btSalir1);
            this.Name = "FormSalir";
            this.ShowIcon = false;
            this.Text = "Form salir";
            this.Load += new System.EventHandler(this.FormSalir_Load);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
