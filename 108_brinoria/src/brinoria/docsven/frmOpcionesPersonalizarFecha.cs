/*
 * Builds the layout of the date customisation dialog: two option checkboxes, a label, a date
 * picker fixed to day/month/year and an empty auto-sized panel are created and placed. The
 * inherited accept, cancel and exit buttons are restyled and moved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docsven {

    public partial class frmOpcionesPersonalizarFecha : brinoria.formul.Forms.FormDialog {
        private System.Drawing.Bitmap oImagen = brinoria.images.Properties.Resources.info_16;
        private IContainer components;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewcheckbox chFechaUltAlbaran;
        private brinoria.objetos.ewlabel ewlblFechaOperacion;
        private brinoria.objetos.ewcheckbox chFechaOperacion;
        private brinoria.objetos.ewdate ewdateFechaOperacion;

        /// <summary>
        /// Releases the designer component container only when disposing explicitly, then lets the
        /// base dialog release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpcionesPersonalizarFecha));
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.chFechaUltAlbaran = new brinoria.objetos.ewcheckbox();
            this.ewlblFechaOperacion = new brinoria.objetos.ewlabel();
            this.chFechaOperacion = new brinoria.objetos.ewcheckbox();
            this.ewdateFechaOperacion = new brinoria.objetos.ewdate();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();

            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(252, 171);
            this.btDocCancelar1.TabIndex = 7;

            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(276, 174);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);

            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(115, 171);
            this.btDocAceptar1.TabIndex = 6;

            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(34, 162);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(0, 0);
            this.ewpanel1.TabIndex = 17;

            this.chFechaUltAlbaran._DescripcionError = "";
            this.chFechaUltAlbaran._DescripcionOpcional = null;
            this.chFechaUltAlbaran._EditMode = false;
            this.chFechaUltAlbaran._EsOpcionalConfigUser = false;
            this.chFechaUltAlbaran._GuardarEnSettings = false;
            this.chFechaUltAlbaran._OpcionConfiguracion = "";
            this.chFechaUltAlbaran._PermitirConfigUser = true;
            this.chFechaUltAlbaran._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chFechaUltAlbaran._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chFechaUltAlbaran._UsuarioPermiteConfigUser = false;
            this.chFechaUltAlbaran.AutoSize = true;
            this.chFechaUltAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chFechaUltAlbaran.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chFechaUltAlbaran.Location = new System.Drawing.Point(21, 23);
            this.chFechaUltAlbaran.Name = "chFechaUltAlbaran";
            this.chFechaUltAlbaran.Size = new System.Drawing.Size(300, 20);
            this.chFechaUltAlbaran.TabIndex = 19;
            this.chFechaUltAlbaran.Text = "Utilizar fecha último albarán como fecha factura";
            this.chFechaUltAlbaran.UseVisualStyleBackColor = true;

            this.ewlblFechaOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaOperacion.AutoSize = true;
            this.ewlblFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaOperacion.Location = new System.Drawing.Point(18, 51);
            this.ewlblFechaOperacion.Name = "ewlblFechaOperacion";
            this.ewlblFechaOperacion.Size = new System.Drawing.Size(104, 17);
            this.ewlblFechaOperacion.TabIndex = 18;
            this.ewlblFechaOperacion.Text = "Fecha operación";

            this.chFechaOperacion._DescripcionError = "";
            this.chFechaOperacion._DescripcionOpcional = null;
            this.chFechaOperacion._EditMode = false;
            this.chFechaOperacion._EsOpcionalConfigUser = false;
            this.chFechaOperacion._GuardarEnSettings = false;
            this.chFechaOperacion._OpcionConfiguracion = "";
            this.chFechaOperacion._PermitirConfigUser = true;
            this.chFechaOperacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chFechaOperacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chFechaOperacion._UsuarioPermiteConfigUser = false;
            this.chFechaOperacion.AutoSize = true;
            this.chFechaOperacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chFechaOperacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chFechaOperacion.Location = new System.Drawing.Point(21, 117);
            this.chFechaOperacion.Name = "chFechaOperacion";
            this.chFechaOperacion.Size = new System.Drawing.Size(245, 20);
            this.chFechaOperacion.TabIndex = 20;
            this.chFechaOperacion.Text = "Fecha operación igual a fecha albarán";
            this.chFechaOperacion.UseVisualStyleBackColor = true;

            this.ewdateFechaOperacion._ErrorValidation = false;
            this.ewdateFechaOperacion._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateFechaOperacion._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateFechaOperacion._Intervalo_Ejercicio = false;
            this.ewdateFechaOperacion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.ewdateFechaOperacion.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewdateFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaOperacion.Location = new System.Drawing.Point(38, 76);
            this.ewdateFechaOperacion.Name = "ewdateFechaOperacion";
            this.ewdateFechaOperacion.Size = new System.Drawing.Size(126, 24);
            this.ewdateFechaOperacion.TabIndex = 21;

            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 227);
            this.Controls.Add(this.ewdateFechaOperacion);
            this.Controls.Add(this.chFechaOperacion);
            this.Controls.Add(this.chFechaUltAlbaran);
            this.Controls.Add(this.ewlblFechaOperacion);
            this.Controls.Add(this.ewpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmOpcionesPersonalizarFecha";
            this.Text = "Opciones personalización de fecha";
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlblFechaOperacion, 0);
            this.Controls.SetChildIndex(this.chFechaUltAlbaran, 0);
            this.Controls.SetChildIndex(this.chFechaOperacion, 0);
            this.Controls.SetChildIndex(this.ewdateFechaOperacion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
