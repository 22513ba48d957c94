// Written from its caller, AsientoApertura._Show(), which opens it with the opening process it
// runs. The dialog offers the two entries the process can generate (_GenerAsientoApertura and
// _GenerarAsientoAplicacionPerdidasGanancias), tells when the opening will be provisional
// (_IsProvisional: the previous year has no closing), and on Aceptar validates with _Valida() and
// generates with _Generar(), showing _ErrorMessage or _InfoMessage as frmDeshacerCierre shows its
// results.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.contabilidad.Clases;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.contabilidad.Form
{
    public class frmAsientoApertura : FormDialog
    {
        private readonly AsientoApertura _oAsientoApertura;
        private ewcheckbox chkAsientoApertura;
        private ewcheckbox chkAplicacionPerdidasGanancias;
        private ewlabel lblProvisional;

        public frmAsientoApertura(AsientoApertura toAsientoApertura)
        {
            _oAsientoApertura = toAsientoApertura;
            InitializeComponent();
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;

            chkAsientoApertura.Checked = _oAsientoApertura._GenerAsientoApertura;
            chkAplicacionPerdidasGanancias.Checked = _oAsientoApertura._GenerarAsientoAplicacionPerdidasGanancias;
            lblProvisional.Visible = _oAsientoApertura._IsProvisional;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The dialog stays open unless the entries were generated.
            DialogResult = DialogResult.None;

            if (!chkAsientoApertura.Checked && !chkAplicacionPerdidasGanancias.Checked)
            {
                _MessageBox("No ha seleccionado ningún asiento a generar.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            _oAsientoApertura._GenerAsientoApertura = chkAsientoApertura.Checked;
            _oAsientoApertura._GenerarAsientoAplicacionPerdidasGanancias = chkAplicacionPerdidasGanancias.Checked;

            if (!_oAsientoApertura._Valida())
            {
                if (!string.IsNullOrWhiteSpace(_oAsientoApertura._ErrorMessage))
                    _MessageBox(_oAsientoApertura._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            using (ProcessBar loProcess = new ProcessBar(false, "Generando asiento de apertura"))
            {
                _oAsientoApertura._Generar(loProcess);
            }

            // _Generar returns nothing: a failed generation leaves its _ErrorMessage.
            if (!string.IsNullOrWhiteSpace(_oAsientoApertura._ErrorMessage))
            {
                _MessageBox(_oAsientoApertura._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            _MessageBox(string.IsNullOrWhiteSpace(_oAsientoApertura._InfoMessage) ? "Proceso finalizado." : _oAsientoApertura._InfoMessage,
                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.chkAsientoApertura = new ewcheckbox();
            this.chkAplicacionPerdidasGanancias = new ewcheckbox();
            this.lblProvisional = new ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new Point(186, 140);
            this.btDocAceptar1.Text = "&Generar";
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new Point(292, 140);
            // 
            // chkAsientoApertura
            // 
            this.chkAsientoApertura.AutoSize = true;
            this.chkAsientoApertura.Font = new Font("Segoe UI", 9.5F);
            this.chkAsientoApertura.Location = new Point(20, 20);
            this.chkAsientoApertura.Name = "chkAsientoApertura";
            this.chkAsientoApertura.TabIndex = 1;
            this.chkAsientoApertura.Text = "Generar asiento de apertura";
            // 
            // chkAplicacionPerdidasGanancias
            // 
            this.chkAplicacionPerdidasGanancias.AutoSize = true;
            this.chkAplicacionPerdidasGanancias.Font = new Font("Segoe UI", 9.5F);
            this.chkAplicacionPerdidasGanancias.Location = new Point(20, 50);
            this.chkAplicacionPerdidasGanancias.Name = "chkAplicacionPerdidasGanancias";
            this.chkAplicacionPerdidasGanancias.TabIndex = 2;
            this.chkAplicacionPerdidasGanancias.Text = "Generar asiento de aplicación de pérdidas y ganancias";
            // 
            // lblProvisional
            // 
            this.lblProvisional.Font = new Font("Segoe UI", 9.5F);
            this.lblProvisional.Location = new Point(20, 82);
            this.lblProvisional.Name = "lblProvisional";
            this.lblProvisional.Size = new Size(370, 40);
            this.lblProvisional.TabIndex = 3;
            this.lblProvisional.Text = "El ejercicio anterior no está cerrado: el asiento de apertura se generará de forma provisional.";
            // 
            // frmAsientoApertura
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(400, 196);
            this.Controls.Add(this.chkAsientoApertura);
            this.Controls.Add(this.chkAplicacionPerdidasGanancias);
            this.Controls.Add(this.lblProvisional);
            this.Name = "frmAsientoApertura";
            this.Text = "Asiento de apertura";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
