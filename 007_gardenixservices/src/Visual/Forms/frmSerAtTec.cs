using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;

// Written from its caller: the maintenance SerAtTec opens this form (_FormManteBaseType), which the
// first commit lacks; one field a SerAtTec property, as frmSolucion does for Solucion.
namespace gardenix.services.Visual.Forms
{
    public class frmSerAtTec : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelDireccion;
        private ewtextbox ewtextboxDireccion;
        private ewlabel ewlabelCodpos;
        private ewtextbox ewtextboxCodpos;
        private ewlabel ewlabelPoblacion;
        private ewtextbox ewtextboxPoblacion;
        private ewlabel ewlabelProvincia;
        private ewtextbox ewtextboxProvincia;
        private ewlabel ewlabelTelefono;
        private ewtextbox ewtextboxTelefono;
        private ewlabel ewlabelEmail;
        private ewtextbox ewtextboxEmail;
        private ewlabel ewlabelTelefono2;
        private ewtextbox ewtextboxTelefono2;
        private ewlabel ewlabelTelefono3;
        private ewtextbox ewtextboxTelefono3;

        public frmSerAtTec()
        {
            InitializeComponent();
        }

        protected override void _Binding()
        {
            base._Binding();
            if (ewtextboxDireccion.DataBindings["Text"] != null)
            {
                ewtextboxDireccion.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxDireccion.DataBindings.Add("Text", _ewMante, "_Direccion", true);
            }
            if (ewtextboxCodpos.DataBindings["Text"] != null)
            {
                ewtextboxCodpos.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxCodpos.DataBindings.Add("Text", _ewMante, "_Codpos", true);
            }
            if (ewtextboxPoblacion.DataBindings["Text"] != null)
            {
                ewtextboxPoblacion.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxPoblacion.DataBindings.Add("Text", _ewMante, "_Poblacion", true);
            }
            if (ewtextboxProvincia.DataBindings["Text"] != null)
            {
                ewtextboxProvincia.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxProvincia.DataBindings.Add("Text", _ewMante, "_Provincia", true);
            }
            if (ewtextboxTelefono.DataBindings["Text"] != null)
            {
                ewtextboxTelefono.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxTelefono.DataBindings.Add("Text", _ewMante, "_Telefono", true);
            }
            if (ewtextboxEmail.DataBindings["Text"] != null)
            {
                ewtextboxEmail.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxEmail.DataBindings.Add("Text", _ewMante, "_Email", true);
            }
            if (ewtextboxTelefono2.DataBindings["Text"] != null)
            {
                ewtextboxTelefono2.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxTelefono2.DataBindings.Add("Text", _ewMante, "_Telefono2", true);
            }
            if (ewtextboxTelefono3.DataBindings["Text"] != null)
            {
                ewtextboxTelefono3.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxTelefono3.DataBindings.Add("Text", _ewMante, "_Telefono3", true);
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // Only the start and query states leave the fields read-only.
            bool llSoloLectura = _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo
                || _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro;
            ewtextboxDireccion.ReadOnly = llSoloLectura;
            ewtextboxCodpos.ReadOnly = llSoloLectura;
            ewtextboxPoblacion.ReadOnly = llSoloLectura;
            ewtextboxProvincia.ReadOnly = llSoloLectura;
            ewtextboxTelefono.ReadOnly = llSoloLectura;
            ewtextboxEmail.ReadOnly = llSoloLectura;
            ewtextboxTelefono2.ReadOnly = llSoloLectura;
            ewtextboxTelefono3.ReadOnly = llSoloLectura;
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
            this.ewlabelDireccion = new brinoria.objetos.ewlabel();
            this.ewtextboxDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabelCodpos = new brinoria.objetos.ewlabel();
            this.ewtextboxCodpos = new brinoria.objetos.ewtextbox();
            this.ewlabelPoblacion = new brinoria.objetos.ewlabel();
            this.ewtextboxPoblacion = new brinoria.objetos.ewtextbox();
            this.ewlabelProvincia = new brinoria.objetos.ewlabel();
            this.ewtextboxProvincia = new brinoria.objetos.ewtextbox();
            this.ewlabelTelefono = new brinoria.objetos.ewlabel();
            this.ewtextboxTelefono = new brinoria.objetos.ewtextbox();
            this.ewlabelEmail = new brinoria.objetos.ewlabel();
            this.ewtextboxEmail = new brinoria.objetos.ewtextbox();
            this.ewlabelTelefono2 = new brinoria.objetos.ewlabel();
            this.ewtextboxTelefono2 = new brinoria.objetos.ewtextbox();
            this.ewlabelTelefono3 = new brinoria.objetos.ewlabel();
            this.ewtextboxTelefono3 = new brinoria.objetos.ewtextbox();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelDireccion
            // 
            this.ewlabelDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDireccion.Location = new System.Drawing.Point(0, 13);
            this.ewlabelDireccion.Name = "ewlabelDireccion";
            this.ewlabelDireccion.Size = new System.Drawing.Size(120, 21);
            this.ewlabelDireccion.Text = "Dirección";
            // 
            // ewtextboxDireccion
            // 
            this.ewtextboxDireccion.Location = new System.Drawing.Point(126, 13);
            this.ewtextboxDireccion.Name = "ewtextboxDireccion";
            this.ewtextboxDireccion.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxDireccion.TabIndex = 0;
            this.tpGeneral.Controls.Add(this.ewlabelDireccion);
            this.tpGeneral.Controls.Add(this.ewtextboxDireccion);
            // 
            // ewlabelCodpos
            // 
            this.ewlabelCodpos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCodpos.Location = new System.Drawing.Point(0, 43);
            this.ewlabelCodpos.Name = "ewlabelCodpos";
            this.ewlabelCodpos.Size = new System.Drawing.Size(120, 21);
            this.ewlabelCodpos.Text = "Código postal";
            // 
            // ewtextboxCodpos
            // 
            this.ewtextboxCodpos.Location = new System.Drawing.Point(126, 43);
            this.ewtextboxCodpos.Name = "ewtextboxCodpos";
            this.ewtextboxCodpos.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxCodpos.TabIndex = 1;
            this.tpGeneral.Controls.Add(this.ewlabelCodpos);
            this.tpGeneral.Controls.Add(this.ewtextboxCodpos);
            // 
            // ewlabelPoblacion
            // 
            this.ewlabelPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPoblacion.Location = new System.Drawing.Point(0, 73);
            this.ewlabelPoblacion.Name = "ewlabelPoblacion";
            this.ewlabelPoblacion.Size = new System.Drawing.Size(120, 21);
            this.ewlabelPoblacion.Text = "Población";
            // 
            // ewtextboxPoblacion
            // 
            this.ewtextboxPoblacion.Location = new System.Drawing.Point(126, 73);
            this.ewtextboxPoblacion.Name = "ewtextboxPoblacion";
            this.ewtextboxPoblacion.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxPoblacion.TabIndex = 2;
            this.tpGeneral.Controls.Add(this.ewlabelPoblacion);
            this.tpGeneral.Controls.Add(this.ewtextboxPoblacion);
            // 
            // ewlabelProvincia
            // 
            this.ewlabelProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProvincia.Location = new System.Drawing.Point(0, 103);
            this.ewlabelProvincia.Name = "ewlabelProvincia";
            this.ewlabelProvincia.Size = new System.Drawing.Size(120, 21);
            this.ewlabelProvincia.Text = "Provincia";
            // 
            // ewtextboxProvincia
            // 
            this.ewtextboxProvincia.Location = new System.Drawing.Point(126, 103);
            this.ewtextboxProvincia.Name = "ewtextboxProvincia";
            this.ewtextboxProvincia.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxProvincia.TabIndex = 3;
            this.tpGeneral.Controls.Add(this.ewlabelProvincia);
            this.tpGeneral.Controls.Add(this.ewtextboxProvincia);
            // 
            // ewlabelTelefono
            // 
            this.ewlabelTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTelefono.Location = new System.Drawing.Point(0, 133);
            this.ewlabelTelefono.Name = "ewlabelTelefono";
            this.ewlabelTelefono.Size = new System.Drawing.Size(120, 21);
            this.ewlabelTelefono.Text = "Teléfono";
            // 
            // ewtextboxTelefono
            // 
            this.ewtextboxTelefono.Location = new System.Drawing.Point(126, 133);
            this.ewtextboxTelefono.Name = "ewtextboxTelefono";
            this.ewtextboxTelefono.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxTelefono.TabIndex = 4;
            this.tpGeneral.Controls.Add(this.ewlabelTelefono);
            this.tpGeneral.Controls.Add(this.ewtextboxTelefono);
            // 
            // ewlabelEmail
            // 
            this.ewlabelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEmail.Location = new System.Drawing.Point(0, 163);
            this.ewlabelEmail.Name = "ewlabelEmail";
            this.ewlabelEmail.Size = new System.Drawing.Size(120, 21);
            this.ewlabelEmail.Text = "E-mail";
            // 
            // ewtextboxEmail
            // 
            this.ewtextboxEmail.Location = new System.Drawing.Point(126, 163);
            this.ewtextboxEmail.Name = "ewtextboxEmail";
            this.ewtextboxEmail.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxEmail.TabIndex = 5;
            this.tpGeneral.Controls.Add(this.ewlabelEmail);
            this.tpGeneral.Controls.Add(this.ewtextboxEmail);
            // 
            // ewlabelTelefono2
            // 
            this.ewlabelTelefono2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTelefono2.Location = new System.Drawing.Point(0, 193);
            this.ewlabelTelefono2.Name = "ewlabelTelefono2";
            this.ewlabelTelefono2.Size = new System.Drawing.Size(120, 21);
            this.ewlabelTelefono2.Text = "Teléfono 2";
            // 
            // ewtextboxTelefono2
            // 
            this.ewtextboxTelefono2.Location = new System.Drawing.Point(126, 193);
            this.ewtextboxTelefono2.Name = "ewtextboxTelefono2";
            this.ewtextboxTelefono2.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxTelefono2.TabIndex = 6;
            this.tpGeneral.Controls.Add(this.ewlabelTelefono2);
            this.tpGeneral.Controls.Add(this.ewtextboxTelefono2);
            // 
            // ewlabelTelefono3
            // 
            this.ewlabelTelefono3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTelefono3.Location = new System.Drawing.Point(0, 223);
            this.ewlabelTelefono3.Name = "ewlabelTelefono3";
            this.ewlabelTelefono3.Size = new System.Drawing.Size(120, 21);
            this.ewlabelTelefono3.Text = "Teléfono 3";
            // 
            // ewtextboxTelefono3
            // 
            this.ewtextboxTelefono3.Location = new System.Drawing.Point(126, 223);
            this.ewtextboxTelefono3.Name = "ewtextboxTelefono3";
            this.ewtextboxTelefono3.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxTelefono3.TabIndex = 7;
            this.tpGeneral.Controls.Add(this.ewlabelTelefono3);
            this.tpGeneral.Controls.Add(this.ewtextboxTelefono3);
            // 
            // frmSerAtTec
            // 
            this.Name = "frmSerAtTec";
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
