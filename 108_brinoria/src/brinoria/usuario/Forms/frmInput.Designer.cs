using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.objetos;
using brinoria.db;
using brinoria.functions;

namespace brinoria.usuario.Forms
{
    partial class frmInput
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            ewtbRespuesta = new ewtextbox();
            ewlabel1 = new ewlabel();
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1.Location = new System.Drawing.Point(371, 109);
            btDocCancelar1.Visible = false;
            // 
            // btSalir1
            // 
            btSalir1.Location = new System.Drawing.Point(399, 108);
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            btDocAceptar1.Location = new System.Drawing.Point(371, 109);
            btDocAceptar1.Click += btDocAceptar1_Click;
            // 
            // ewtbRespuesta
            // 
            ewtbRespuesta._CanChangeStyle = false;
            ewtbRespuesta._NoMostrarTecladoTactil = false;
            ewtbRespuesta._PasswordChar = '\0';
            ewtbRespuesta._SoloNumeros = false;
            ewtbRespuesta._Tactil_Teclat_Numeric = false;
            ewtbRespuesta.Font = new System.Drawing.Font("Arial", 9.5F);
            ewtbRespuesta.Location = new System.Drawing.Point(97, 33);
            ewtbRespuesta.MaxLength = 200;
            ewtbRespuesta.Multiline = true;
            ewtbRespuesta.Name = "ewtbRespuesta";
            ewtbRespuesta.Size = new System.Drawing.Size(398, 70);
            ewtbRespuesta.TabIndex = 9;
            // 
            // ewlabel1
            // 
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel1.Location = new System.Drawing.Point(12, 33);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(79, 17);
            ewlabel1.TabIndex = 10;
            ewlabel1.Text = "Descripción:";
            // 
            // _MenuOpcionesBoton
            // 
            _MenuOpcionesBoton = false;
            // 
            // frmInput
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(507, 161);
            Controls.Add(ewlabel1);
            Controls.Add(ewtbRespuesta);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "frmInput";
            Text = "Mensaje de cancelación de movimiento";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(btDocCancelar1, 0);
            Controls.SetChildIndex(btDocAceptar1, 0);
            Controls.SetChildIndex(ewtbRespuesta, 0);
            Controls.SetChildIndex(ewlabel1, 0);
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private ewtextbox ewtbRespuesta;
        private ewlabel ewlabel1;
    }
}
