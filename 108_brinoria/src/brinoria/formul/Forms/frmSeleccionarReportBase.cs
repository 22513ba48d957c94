/*
 * Shows a yes/no style dialog that asks which format the new template should be generated from.
 * The caller reads DialogResult: the "Formato base destino" button returns Yes and the "Formato
 * origen" button returns No. The buttons come from FormDialog, and this class only relabels them
 * and wires their clicks.
 */
using brinoria.botones;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class frmSeleccionarReportBase : FormDialog
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewImagen ewImagen1;

        public frmSeleccionarReportBase()
        {
            InitializeComponent();
            // Hides the base dialog's shortcut, scheduled-task and access-management options so
            // only the two choices remain.
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            ewImagen1.Image = global::brinoria.images.Properties.Resources.message_question_64;

        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        private void frmSeleccionarReportBase_Shown(object sender, EventArgs e)
        {
            // Once the form is displayed, sets both choice buttons to the same 175x44 size that
            // the designer uses, so the long labels fit.
            btDocAceptar1.Size = btDocCancelar1.Size = new Size(175, 44);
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
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewImagen1 = new brinoria.objetos.ewImagen();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagen1)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(244, 101);
            this.btDocCancelar1.Size = new System.Drawing.Size(175, 44);
            this.btDocCancelar1.Text = "&Formato origen";
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(371, 100);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Visible = true;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(59, 101);
            this.btDocAceptar1.Size = new System.Drawing.Size(175, 44);
            this.btDocAceptar1.Text = "&Formato base destino";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(96, 20);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(371, 68);
            this.ewlabel1.TabIndex = 5;
            this.ewlabel1.Text = "La plantilla creada se va a replicar en cada idioma (si existe) y/o empresa. ¿A partir de qué formato se desea generar?";
            // 
            // ewImagen1
            // 
            this.ewImagen1.Location = new System.Drawing.Point(18, 23);
            this.ewImagen1.Name = "ewImagen1";
            this.ewImagen1.Size = new System.Drawing.Size(64, 65);
            this.ewImagen1.TabIndex = 6;
            this.ewImagen1.TabStop = false;
            // 
            // frmSeleccionarReportBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 153);
            this.Controls.Add(this.ewImagen1);
            this.Controls.Add(this.ewlabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmSeleccionarReportBase";
            this.Text = "Seleccione como se generarán las plantillas";
            this.Shown += new System.EventHandler(this.frmSeleccionarReportBase_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewImagen1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagen1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
