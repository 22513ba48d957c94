// Written from its caller (Impresora's maintenance form type): the till printer maintenance, code
// and name from FormMante plus the port, paper length, cash drawer and its control codes, and the
// local printer of this terminal.
using System.Drawing;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.tpv.Forms
{
    public class frmImpresoras : FormMante
    {
        private ewlabel ewlabelPuerto;
        private ewtextbox txtPuerto;
        private ewlabel ewlabelLongitud;
        private ewtextbox txtLongitud;
        private ewcheckbox chkCompcajon;
        private ewlabel ewlabelAbrirCaja;
        private ewtextbox txtAbrirCaja;
        private ewlabel ewlabelCortarPapel;
        private ewtextbox txtCortarPapel;
        private ewlabel ewlabelLocal;
        private ewtextbox txtLocal;

        public frmImpresoras()
        {
            InitializeComponent();
            _Pantalla = "IMPRESOR";
        }

        protected override void _Binding()
        {
            base._Binding();
            // Existing bindings are only reread; adding them again would throw.
            if (txtPuerto.DataBindings["Text"] != null)
            {
                txtPuerto.DataBindings[0].ReadValue();
                txtLongitud.DataBindings[0].ReadValue();
                chkCompcajon.DataBindings[0].ReadValue();
                txtAbrirCaja.DataBindings[0].ReadValue();
                txtCortarPapel.DataBindings[0].ReadValue();
                txtLocal.DataBindings[0].ReadValue();
            }
            else
            {
                txtPuerto.DataBindings.Add("Text", _ewMante, "_Nombre_Puerto", true);
                txtLongitud.DataBindings.Add("Text", _ewMante, "_Longitud_Papel", true);
                chkCompcajon.DataBindings.Add("Checked", _ewMante, "_Compcajon", true);
                txtAbrirCaja.DataBindings.Add("Text", _ewMante, "_Abrir_Caja", true);
                txtCortarPapel.DataBindings.Add("Text", _ewMante, "_Cortar_Papel", true);
                txtLocal.DataBindings.Add("Text", _ewMante, "_Nombre_Local", true);
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            txtPuerto.ReadOnly = ewtextboxNombre.ReadOnly;
            txtLongitud.ReadOnly = ewtextboxNombre.ReadOnly;
            chkCompcajon.Enabled = !ewtextboxNombre.ReadOnly;
            txtAbrirCaja.ReadOnly = ewtextboxNombre.ReadOnly;
            txtCortarPapel.ReadOnly = ewtextboxNombre.ReadOnly;
            txtLocal.ReadOnly = ewtextboxNombre.ReadOnly;
        }

        private void InitializeComponent()
        {
            this.ewlabelPuerto = new ewlabel();
            this.txtPuerto = new ewtextbox();
            this.ewlabelLongitud = new ewlabel();
            this.txtLongitud = new ewtextbox();
            this.chkCompcajon = new ewcheckbox();
            this.ewlabelAbrirCaja = new ewlabel();
            this.txtAbrirCaja = new ewtextbox();
            this.ewlabelCortarPapel = new ewlabel();
            this.txtCortarPapel = new ewtextbox();
            this.ewlabelLocal = new ewlabel();
            this.txtLocal = new ewtextbox();
            this.tabPageCodigoNombre.SuspendLayout();
            this.SuspendLayout();
            _Fila(this.ewlabelPuerto, "Puerto:", this.txtPuerto, 70);
            _Fila(this.ewlabelLongitud, "Longitud papel:", this.txtLongitud, 100);
            this.chkCompcajon.Location = new Point(130, 130);
            this.chkCompcajon.Size = new Size(250, 24);
            this.chkCompcajon.Text = "Cajón portamonedas";
            this.tabPageCodigoNombre.Controls.Add(this.chkCompcajon);
            _Fila(this.ewlabelAbrirCaja, "Abrir cajón:", this.txtAbrirCaja, 160);
            _Fila(this.ewlabelCortarPapel, "Cortar papel:", this.txtCortarPapel, 190);
            _Fila(this.ewlabelLocal, "Impresora local:", this.txtLocal, 220);
            // 
            // frmImpresoras
            // 
            this.Name = "frmImpresoras";
            this.Text = "Impresoras";
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ResumeLayout(false);
        }

        private void _Fila(ewlabel toEtiqueta, string tcTexto, ewtextbox toTexto, int tnY)
        {
            toEtiqueta.AutoSize = true;
            toEtiqueta.Location = new Point(18, tnY + 4);
            toEtiqueta.Text = tcTexto;
            toTexto.Location = new Point(130, tnY);
            toTexto.Size = new Size(360, 24);
            this.tabPageCodigoNombre.Controls.Add(toEtiqueta);
            this.tabPageCodigoNombre.Controls.Add(toTexto);
        }
    }
}
