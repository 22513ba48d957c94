using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;

// Written from its caller: the maintenance Tecnicos opens this form (_FormManteBaseType), which the
// first commit lacks; one field a Tecnicos property, as frmSolucion does for Solucion, and a grid for
// its cost breakdown (_DetalleCoste), as frmTipoServicio binds its states.
namespace gardenix.services.Visual.Forms
{
    public class frmTecnicos : FormMante
    {
        private System.ComponentModel.IContainer components = null;
        private ewlabel ewlabelEmpleado;
        private ewtextbox ewtextboxEmpleado;
        private ewlabel ewlabelRuta;
        private ewtextbox ewtextboxRuta;
        private ewlabel ewlabelTelefono;
        private ewtextbox ewtextboxTelefono;
        private ewlabel ewlabelEmail;
        private ewtextbox ewtextboxEmail;
        private ewlabel ewlabelArticuloh;
        private ewtextbox ewtextboxArticuloh;
        private ewlabel ewlabelCosteh;
        private ewtextbox ewtextboxCosteh;
        private ewlabel ewlabelArticulokm;
        private ewtextbox ewtextboxArticulokm;
        private ewlabel ewlabelCostekm;
        private ewtextbox ewtextboxCostekm;
        private brinoria.objetos.UserControls.Mantegrid mantegridDetalleCoste;

        public frmTecnicos()
        {
            InitializeComponent();
        }

        protected override void _Binding()
        {
            base._Binding();
            if (ewtextboxEmpleado.DataBindings["Text"] != null)
            {
                ewtextboxEmpleado.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxEmpleado.DataBindings.Add("Text", _ewMante, "_Empleado", true);
            }
            if (ewtextboxRuta.DataBindings["Text"] != null)
            {
                ewtextboxRuta.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxRuta.DataBindings.Add("Text", _ewMante, "_Ruta", true);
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
            if (ewtextboxArticuloh.DataBindings["Text"] != null)
            {
                ewtextboxArticuloh.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxArticuloh.DataBindings.Add("Text", _ewMante, "_Articuloh", true);
            }
            if (ewtextboxCosteh.DataBindings["Text"] != null)
            {
                ewtextboxCosteh.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxCosteh.DataBindings.Add("Text", _ewMante, "_Costeh", true);
            }
            if (ewtextboxArticulokm.DataBindings["Text"] != null)
            {
                ewtextboxArticulokm.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxArticulokm.DataBindings.Add("Text", _ewMante, "_Articulokm", true);
            }
            if (ewtextboxCostekm.DataBindings["Text"] != null)
            {
                ewtextboxCostekm.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxCostekm.DataBindings.Add("Text", _ewMante, "_Costekm", true);
            }
            // The cost breakdown (TEC_ART) is attached to its grid once.
            if (((gardenix.services.Negocio.Mantes.Tecnicos)_ewMante)._DetalleCoste._Grid == null)
            {
                ((gardenix.services.Negocio.Mantes.Tecnicos)_ewMante)._DetalleCoste._Grid = mantegridDetalleCoste;
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            // Only the start and query states leave the fields read-only.
            bool llSoloLectura = _ewMante._Estado == ewMante._EstadosMantenimiento.EsperandoCodigo
                || _ewMante._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro;
            ewtextboxEmpleado.ReadOnly = llSoloLectura;
            ewtextboxRuta.ReadOnly = llSoloLectura;
            ewtextboxTelefono.ReadOnly = llSoloLectura;
            ewtextboxEmail.ReadOnly = llSoloLectura;
            ewtextboxArticuloh.ReadOnly = llSoloLectura;
            ewtextboxCosteh.ReadOnly = llSoloLectura;
            ewtextboxArticulokm.ReadOnly = llSoloLectura;
            ewtextboxCostekm.ReadOnly = llSoloLectura;
            mantegridDetalleCoste._ReadOnly = llSoloLectura;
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
            this.ewlabelEmpleado = new brinoria.objetos.ewlabel();
            this.ewtextboxEmpleado = new brinoria.objetos.ewtextbox();
            this.ewlabelRuta = new brinoria.objetos.ewlabel();
            this.ewtextboxRuta = new brinoria.objetos.ewtextbox();
            this.ewlabelTelefono = new brinoria.objetos.ewlabel();
            this.ewtextboxTelefono = new brinoria.objetos.ewtextbox();
            this.ewlabelEmail = new brinoria.objetos.ewlabel();
            this.ewtextboxEmail = new brinoria.objetos.ewtextbox();
            this.ewlabelArticuloh = new brinoria.objetos.ewlabel();
            this.ewtextboxArticuloh = new brinoria.objetos.ewtextbox();
            this.ewlabelCosteh = new brinoria.objetos.ewlabel();
            this.ewtextboxCosteh = new brinoria.objetos.ewtextbox();
            this.ewlabelArticulokm = new brinoria.objetos.ewlabel();
            this.ewtextboxArticulokm = new brinoria.objetos.ewtextbox();
            this.ewlabelCostekm = new brinoria.objetos.ewlabel();
            this.ewtextboxCostekm = new brinoria.objetos.ewtextbox();
            this.mantegridDetalleCoste = new brinoria.objetos.UserControls.Mantegrid();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelEmpleado
            // 
            this.ewlabelEmpleado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEmpleado.Location = new System.Drawing.Point(0, 13);
            this.ewlabelEmpleado.Name = "ewlabelEmpleado";
            this.ewlabelEmpleado.Size = new System.Drawing.Size(120, 21);
            this.ewlabelEmpleado.Text = "Empleado";
            // 
            // ewtextboxEmpleado
            // 
            this.ewtextboxEmpleado.Location = new System.Drawing.Point(126, 13);
            this.ewtextboxEmpleado.Name = "ewtextboxEmpleado";
            this.ewtextboxEmpleado.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxEmpleado.TabIndex = 0;
            this.tpGeneral.Controls.Add(this.ewlabelEmpleado);
            this.tpGeneral.Controls.Add(this.ewtextboxEmpleado);
            // 
            // ewlabelRuta
            // 
            this.ewlabelRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRuta.Location = new System.Drawing.Point(0, 43);
            this.ewlabelRuta.Name = "ewlabelRuta";
            this.ewlabelRuta.Size = new System.Drawing.Size(120, 21);
            this.ewlabelRuta.Text = "Ruta";
            // 
            // ewtextboxRuta
            // 
            this.ewtextboxRuta.Location = new System.Drawing.Point(126, 43);
            this.ewtextboxRuta.Name = "ewtextboxRuta";
            this.ewtextboxRuta.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxRuta.TabIndex = 1;
            this.tpGeneral.Controls.Add(this.ewlabelRuta);
            this.tpGeneral.Controls.Add(this.ewtextboxRuta);
            // 
            // ewlabelTelefono
            // 
            this.ewlabelTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTelefono.Location = new System.Drawing.Point(0, 73);
            this.ewlabelTelefono.Name = "ewlabelTelefono";
            this.ewlabelTelefono.Size = new System.Drawing.Size(120, 21);
            this.ewlabelTelefono.Text = "Teléfono";
            // 
            // ewtextboxTelefono
            // 
            this.ewtextboxTelefono.Location = new System.Drawing.Point(126, 73);
            this.ewtextboxTelefono.Name = "ewtextboxTelefono";
            this.ewtextboxTelefono.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxTelefono.TabIndex = 2;
            this.tpGeneral.Controls.Add(this.ewlabelTelefono);
            this.tpGeneral.Controls.Add(this.ewtextboxTelefono);
            // 
            // ewlabelEmail
            // 
            this.ewlabelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEmail.Location = new System.Drawing.Point(0, 103);
            this.ewlabelEmail.Name = "ewlabelEmail";
            this.ewlabelEmail.Size = new System.Drawing.Size(120, 21);
            this.ewlabelEmail.Text = "E-mail";
            // 
            // ewtextboxEmail
            // 
            this.ewtextboxEmail.Location = new System.Drawing.Point(126, 103);
            this.ewtextboxEmail.Name = "ewtextboxEmail";
            this.ewtextboxEmail.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxEmail.TabIndex = 3;
            this.tpGeneral.Controls.Add(this.ewlabelEmail);
            this.tpGeneral.Controls.Add(this.ewtextboxEmail);
            // 
            // ewlabelArticuloh
            // 
            this.ewlabelArticuloh.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelArticuloh.Location = new System.Drawing.Point(0, 133);
            this.ewlabelArticuloh.Name = "ewlabelArticuloh";
            this.ewlabelArticuloh.Size = new System.Drawing.Size(120, 21);
            this.ewlabelArticuloh.Text = "Artículo horas";
            // 
            // ewtextboxArticuloh
            // 
            this.ewtextboxArticuloh.Location = new System.Drawing.Point(126, 133);
            this.ewtextboxArticuloh.Name = "ewtextboxArticuloh";
            this.ewtextboxArticuloh.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxArticuloh.TabIndex = 4;
            this.tpGeneral.Controls.Add(this.ewlabelArticuloh);
            this.tpGeneral.Controls.Add(this.ewtextboxArticuloh);
            // 
            // ewlabelCosteh
            // 
            this.ewlabelCosteh.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCosteh.Location = new System.Drawing.Point(0, 163);
            this.ewlabelCosteh.Name = "ewlabelCosteh";
            this.ewlabelCosteh.Size = new System.Drawing.Size(120, 21);
            this.ewlabelCosteh.Text = "Coste hora";
            // 
            // ewtextboxCosteh
            // 
            this.ewtextboxCosteh.Location = new System.Drawing.Point(126, 163);
            this.ewtextboxCosteh.Name = "ewtextboxCosteh";
            this.ewtextboxCosteh.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxCosteh.TabIndex = 5;
            this.tpGeneral.Controls.Add(this.ewlabelCosteh);
            this.tpGeneral.Controls.Add(this.ewtextboxCosteh);
            // 
            // ewlabelArticulokm
            // 
            this.ewlabelArticulokm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelArticulokm.Location = new System.Drawing.Point(0, 193);
            this.ewlabelArticulokm.Name = "ewlabelArticulokm";
            this.ewlabelArticulokm.Size = new System.Drawing.Size(120, 21);
            this.ewlabelArticulokm.Text = "Artículo km";
            // 
            // ewtextboxArticulokm
            // 
            this.ewtextboxArticulokm.Location = new System.Drawing.Point(126, 193);
            this.ewtextboxArticulokm.Name = "ewtextboxArticulokm";
            this.ewtextboxArticulokm.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxArticulokm.TabIndex = 6;
            this.tpGeneral.Controls.Add(this.ewlabelArticulokm);
            this.tpGeneral.Controls.Add(this.ewtextboxArticulokm);
            // 
            // ewlabelCostekm
            // 
            this.ewlabelCostekm.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCostekm.Location = new System.Drawing.Point(0, 223);
            this.ewlabelCostekm.Name = "ewlabelCostekm";
            this.ewlabelCostekm.Size = new System.Drawing.Size(120, 21);
            this.ewlabelCostekm.Text = "Coste km";
            // 
            // ewtextboxCostekm
            // 
            this.ewtextboxCostekm.Location = new System.Drawing.Point(126, 223);
            this.ewtextboxCostekm.Name = "ewtextboxCostekm";
            this.ewtextboxCostekm.Size = new System.Drawing.Size(420, 22);
            this.ewtextboxCostekm.TabIndex = 7;
            this.tpGeneral.Controls.Add(this.ewlabelCostekm);
            this.tpGeneral.Controls.Add(this.ewtextboxCostekm);
            // 
            // mantegridDetalleCoste
            // 
            this.mantegridDetalleCoste._Anadir_Text = "Añadir";
            this.mantegridDetalleCoste._Borrar_Text = "Borrar";
            this.mantegridDetalleCoste._Insertar_Text = "Insertar";
            this.mantegridDetalleCoste._InsertarConIntro = true;
            this.mantegridDetalleCoste._ManteTRel = null;
            this.mantegridDetalleCoste._MostrarBrowMante = false;
            this.mantegridDetalleCoste._ReadOnly = false;
            this.mantegridDetalleCoste.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridDetalleCoste.Location = new System.Drawing.Point(0, 253);
            this.mantegridDetalleCoste.Name = "mantegridDetalleCoste";
            this.mantegridDetalleCoste.Size = new System.Drawing.Size(546, 191);
            this.mantegridDetalleCoste.TabIndex = 8;
            this.tpGeneral.Controls.Add(this.mantegridDetalleCoste);
            // 
            // frmTecnicos
            // 
            this.Name = "frmTecnicos";
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
