// Written from its caller NewsRemember ("Configuración manual" of a news reminder: _ShowDialog,
// DialogResult OK, _FechaSel): no file of the first commit held this form. It asks for the day and
// time at which the news item is to be shown again.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.ewbase.Forms
{
    public class frmRememberNews : FormDialog
    {
        private IContainer components = null;
        private brinoria.objetos.ewlabel ewlabelFecha;
        private DateTimePicker dtpFecha;
        private DateTimePicker dtpHora;

        public frmRememberNews()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;

            // Starts one hour from now, as the quickest menu choice does.
            DateTime ldInicio = DateTime.Now.AddHours(1);
            dtpFecha.Value = ldInicio.Date;
            dtpHora.Value = ldInicio;
        }

        /// <summary>
        /// Day and time chosen for the reminder.
        /// </summary>
        public DateTime _FechaSel
        {
            get { return dtpFecha.Value.Date + new TimeSpan(dtpHora.Value.Hour, dtpHora.Value.Minute, 0); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewlabelFecha = new brinoria.objetos.ewlabel();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.dtpHora = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(222, 70);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(97, 70);
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.AutoSize = true;
            this.ewlabelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFecha.Location = new System.Drawing.Point(12, 24);
            this.ewlabelFecha.Name = "ewlabelFecha";
            this.ewlabelFecha.TabIndex = 0;
            this.ewlabelFecha.Text = "Recordar el:";
            // 
            // dtpFecha
            // 
            this.dtpFecha.CustomFormat = "dd'/'MM'/'yyyy";
            this.dtpFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFecha.Location = new System.Drawing.Point(104, 20);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(120, 24);
            this.dtpFecha.TabIndex = 1;
            // 
            // dtpHora
            // 
            this.dtpHora.CustomFormat = "HH:mm";
            this.dtpHora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dtpHora.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpHora.Location = new System.Drawing.Point(234, 20);
            this.dtpHora.Name = "dtpHora";
            this.dtpHora.ShowUpDown = true;
            this.dtpHora.Size = new System.Drawing.Size(80, 24);
            this.dtpHora.TabIndex = 2;
            // 
            // frmRememberNews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 126);
            this.Controls.Add(this.ewlabelFecha);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.dtpHora);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmRememberNews";
            this.Text = "Recordar noticia";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
