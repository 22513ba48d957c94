/*
 * Imports a subscription license file chosen by the user. Aceptar runs four checks in order: the
 * file name contains "sagelic", the file exists, its signature is valid, and it can be copied.
 * Only the first failure is shown, and the dialog stays open. On success it updates the license
 * control values, tries a SQL password change, reports the outcome and closes the application.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.functions;

namespace brinoria.ewbase.Forms
{
    public class frmImportarSagelic : FormDialog
    {
        private IContainer components = null;
        private txtSelFichero txtSelSagelic;
        private ewlabel ewlabel1;

        public frmImportarSagelic()
        {
            InitializeComponent();

            this._MenuOpcionesBoton = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            // Runs after InitializeComponent, so it overrides the designer's false and hides the
            // clear button.
            this.txtSelSagelic._EsconderBotonBorrar = true;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            string sError = "", sNombreFichero = this.txtSelSagelic._FileName;

            // Only the file name part is checked, ignoring case: "C:\lic\Cliente.SAGELIC" passes,
            // but a folder called sagelic does not.
            if (string.IsNullOrWhiteSpace(sNombreFichero) || !System.IO.Path.GetFileName(sNombreFichero).ToLower().Contains("sagelic"))
            {
                sError = "Debe introducir un fichero de licencia de suscripción (sagelic).";
            }

            // Each later check runs only while sError is still empty. An invalid file is therefore
            // never copied, and only the first message is shown.
            if (string.IsNullOrWhiteSpace(sError) && !System.IO.File.Exists(sNombreFichero))
            {
                sError = "El fichero introducido no existe.";
            }
            if (string.IsNullOrWhiteSpace(sError) && !LICENCIAS._ValidarFirmaFicheroSagelic(sNombreFichero))
            {
                sError = "El fichero introducido no es correcto.";
            }

            if (string.IsNullOrWhiteSpace(sError) && !LICENCIAS._CopiarFicheroSagelic(sNombreFichero))
            {
                sError = "No ha sido posible importar la licencia de suscripción.";
            }

            if (!string.IsNullOrWhiteSpace(sError))
            {
                this._MessageBox(sError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Setting None cancels the close that Aceptar would cause, so the user can pick
                // another file.
                this.DialogResult = DialogResult.None;
                return;
            }

            LICENCIAS.ActualizarValoresDeControl(sNombreFichero);

            string sMensajeAuxiliar = "Importación de fichero de licencia de suscripción realizada correctamente." + System.Environment.NewLine + System.Environment.NewLine;
            // The password line is added only when this call returns true; the restart notice is
            // always added.
            if (FUNCTIONS._CambiarPasswordSql("", true))
            {
                sMensajeAuxiliar += "Se ha realizado el cambio de contraseña." + System.Environment.NewLine + System.Environment.NewLine;
            }
            sMensajeAuxiliar += "Es necesario reiniciar la aplicación.";
            this._MessageBox(sMensajeAuxiliar, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);

            LICENCIAS._CerrarAplicacion();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportarSagelic));
            this.txtSelSagelic = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(467, 111);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(111, 7);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(342, 111);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // txtSelSagelic
            // 
            this.txtSelSagelic._EsconderBotonBorrar = false;
            this.txtSelSagelic._FromDialog = false;
            this.txtSelSagelic._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.todos;
            this.txtSelSagelic._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelSagelic.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelSagelic.Location = new System.Drawing.Point(15, 48);
            this.txtSelSagelic.Name = "txtSelSagelic";
            this.txtSelSagelic.Size = new System.Drawing.Size(596, 24);
            this.txtSelSagelic.TabIndex = 4;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(12, 25);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(271, 17);
            this.ewlabel1.TabIndex = 5;
            this.ewlabel1.Text = "Seleccionar fichero de licencia de suscripción";
            // 
            // frmImportarSagelic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 167);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.txtSelSagelic);
            this.Name = "frmImportarSagelic";
            this.Text = "Importar licencia de suscripción";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtSelSagelic, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
