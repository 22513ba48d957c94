/*
 * Shows a choice between the VERI*FACTU and NO VERI*FACTU certified invoicing systems. Each of the
 * three buttons, and the Escape key, stores one AccionesSistemaCertificacion value in
 * _AccionEmpresaSistemaCert and then closes the form. The caller reads that property once the form
 * has closed.
 */
using System;
using System.Windows.Forms;

using brinoria.formul;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmOpcionesEmpresaSistemaCertif: FormBase
    {
        /// <summary>
        /// The value starts as Cancelar, so closing the form any other way, such as with the title
        /// bar close box, also reports Cancelar.
        /// </summary>
        public AccionesSistemaCertificacion _AccionEmpresaSistemaCert { set; get; } = AccionesSistemaCertificacion.Cancelar;

        public frmOpcionesEmpresaSistemaCertif()
        {
            InitializeComponent();

            //Iconos
            IconMensaje.Image = brinoria.images.Properties.Resources.message_question_64;

            _MenuOpcionesBoton = false;

            // The handlers are attached only at run time, not while the form is hosted in the
            // designer.
            if (!DesignMode)
            {
                btVerifactu.Click += new EventHandler(btVerifactu_Click);
                btRequerido.Click += new EventHandler(btRequerido_Click);
                btCancelar.Click += new EventHandler(btCancelar_Click);
                this.KeyPress += new KeyPressEventHandler(frmOpcionesEmpresaSistemaCertif_KeyPress);
            }
        }

        private void frmOpcionesEmpresaSistemaCertif_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27) //ESC
            {
                // This has the same result as the Cancelar button.
                _AccionEmpresaSistemaCert = AccionesSistemaCertificacion.Cancelar;
                this.Close();
                return;
            }
        }

        //-------------------------------------------
        private void btVerifactu_Click(object sender, EventArgs e)
        {
            _AccionEmpresaSistemaCert = AccionesSistemaCertificacion.Verifactu;
            this.Close();
        }
        //-------------------------------------------
        private void btRequerido_Click(object sender, EventArgs e)
        {
            // The btRequerido button, captioned NO VERI*FACTU, maps to NoVeriFactu.
            _AccionEmpresaSistemaCert = AccionesSistemaCertificacion.NoVeriFactu;
            this.Close();
        }
        //-------------------------------------------
        private void btCancelar_Click(object sender, EventArgs e)
        {
            _AccionEmpresaSistemaCert = AccionesSistemaCertificacion.Cancelar;
            this.Close();
        }
        //-------------------------------------------
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Places the form in the middle of the screen after the base Shown handling has run.
            this.CenterToScreen();
        }
    }
}
