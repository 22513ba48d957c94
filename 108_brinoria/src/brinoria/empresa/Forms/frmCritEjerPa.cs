/*
 * Dialog that asks for the fiscal year from which the cash criterion applies. It preloads the year
 * control with the company's CRITEJRMIN value, or the current year when no company is given, and
 * exposes the chosen code, trimmed, through _Exercici.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;

namespace brinoria.empresa.Forms
{
    public partial class frmCritEjerPa : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Stays "" until the year control raises _Codigo_Cambiado.
        /// </summary>
        public string _Exercici { get { return _cEjercicio; } }

        private string _cEjercicio = "";

        public frmCritEjerPa(string lcEmpresa)
        {

            InitializeComponent();

            txtEjercicio._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtEjercicio__Codigo_Cambiado);

            string loParEmpresa = DateTime.Now.Year.ToString();

            if (!string.IsNullOrEmpty(lcEmpresa))
            {
                // Reads CRITEJRMIN from the EMPRESA row in the GESTION database whose CODIGO
                // equals lcEmpresa.
                loParEmpresa = Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", lcEmpresa, "CRITEJRMIN", "GESTION"));
            }

            txtEjercicio._Codigo = loParEmpresa;

        }

        private void txtEjercicio__Codigo_Cambiado()
        {
            _cEjercicio = txtEjercicio._Codigo.Trim();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
