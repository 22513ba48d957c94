/*
 * Edits the company's footer messages for delivery notes and invoices and the subject and body of
 * emailed invoices. The constructor uses the global company object when set, otherwise loads one
 * by "wc_empresa", then binds six text boxes to it. Accept copies the boxes into the company and
 * saves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace brinoria.formul.Forms
{ 
    public partial class frmMensajes : FormDialog
    {
        /// <summary>
        /// Either the shared global instance or one loaded here; with the shared one, Accept's
        /// edits reach other users before the save.
        /// </summary>
        public brinoria.empresa.Empresa _Empresa;

        public frmMensajes()
        {
            InitializeComponent();

            _Pantalla = "MENSAJES";

            ewpicturebox1.Image = brinoria.images.Properties.Resources.paper_pencil_48x48;

            string lEmpresa = (string)brinoria.global.EW_GLOBAL._GetVariable("wc_empresa");


            if (brinoria.global.EW_GLOBAL._Empresa != null)
            {
                _Empresa = (brinoria.empresa.Empresa)brinoria.global.EW_GLOBAL._Empresa;
               
            }
            else
            {
                _Empresa = new brinoria.empresa.Empresa(lEmpresa);
                // Loading must precede binding, since each binding reads its property when it is
                // added.
                _Empresa._Load();
            }


            // Binding names the Empresa properties by string, so a renamed property fails only at
            // run time. The controls read the shared company object, and edits are written to it
            // only on Accept.
            Mensaje_Albaran_1.DataBindings.Add("Text", _Empresa, "_Mensaje_Albaran_1", false, DataSourceUpdateMode.Never);
            Mensaje_Albaran_2.DataBindings.Add("Text", _Empresa, "_Mensaje_Albaran_2", false, DataSourceUpdateMode.Never);
            Mensaje_Factura_1.DataBindings.Add("Text", _Empresa, "_Mensaje_Factura_1", false, DataSourceUpdateMode.Never);
            Mensaje_Factura_2.DataBindings.Add("Text", _Empresa, "_Mensaje_Factura_2", false, DataSourceUpdateMode.Never);

            Mensaje_FactElec_Asunto.DataBindings.Add("Text", _Empresa, "_Mensaje_FactElec_Asunto", false, DataSourceUpdateMode.Never);
            Mensaje_FactElec_Cuerpo.DataBindings.Add("Text", _Empresa, "_Mensaje_FactElec_Cuerpo", false, DataSourceUpdateMode.Never);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Set here because a control cannot take focus before the form is visible.
            Mensaje_Albaran_1.Focus();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Update mode Never keeps edits out of the company until these writes; all six are
            // written before one save.
            foreach (Control lControl in new Control[] { Mensaje_Albaran_1, Mensaje_Albaran_2, Mensaje_Factura_1, Mensaje_Factura_2, Mensaje_FactElec_Asunto, Mensaje_FactElec_Cuerpo })
                foreach (Binding lBinding in lControl.DataBindings)
                    lBinding.WriteValue();
            _Empresa._Save();
        }
    }

}
