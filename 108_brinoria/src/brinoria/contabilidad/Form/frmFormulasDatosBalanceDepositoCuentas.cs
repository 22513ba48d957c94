/*
 * Dialog for editing the formula of one balance entry in one fiscal year. The constructor fills
 * the text box with the previous formula, Load adds the year to the caption and picks the panel
 * title from the formula type, and closing with OK is refused while the text is blank. Callers
 * read the result through Formula.
 */
using brinoria.formul.Classes;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmFormulasDatosBalanceDepositoCuentas : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Load maps this to a panel title and throws NotSupportedException for any other value, so
        /// each new TipoFormula member needs its own case there.
        /// </summary>
        private DepositoCuentas_DBII.TipoFormula _tipoFormula;
        private int _ejercicio;

        public string Formula
        {
            // The designer caps this text box at 100 characters.
            get { return this.txtFormula.Text; }
        }

        public frmFormulasDatosBalanceDepositoCuentas(DepositoCuentas_DBII.TipoFormula tipoFormula,int ejercicio,string formulaPrevia)
        {
            InitializeComponent();
            this._tipoFormula = tipoFormula;
            this._ejercicio = ejercicio;
            this.txtFormula.Text = formulaPrevia;            
        }

        /// <summary>
        /// Only an OK close is checked, so cancelling still closes with empty text; e.Cancel keeps
        /// the dialog open after the message.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                if (string.IsNullOrWhiteSpace(txtFormula.Text))
                {                
                    this._MessageBox("No se puede dejar la formula en blanco.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    e.Cancel = true;
                }
            }
        }

        private void frmFormulasDatosBalanceDepositoCuentas_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " " + this._ejercicio.ToString();

            switch(_tipoFormula)
            {
                case DepositoCuentas_DBII.TipoFormula.Saldo_PyG:
                    this.ewPanelTitulo._Titulo = "Saldo de cuenta de pérdidas y ganancias. Nº Oficial = 91000";
                    break;
                case DepositoCuentas_DBII.TipoFormula.Remanente:
                    this.ewPanelTitulo._Titulo = "Remanente. Nº Oficial = 91001";
                    break;
                case DepositoCuentas_DBII.TipoFormula.Reservas_Voluntarias:
                    this.ewPanelTitulo._Titulo = "Reservas voluntarias. Nº Oficial = 91002";
                    break;
                default:
                    throw new NotSupportedException("Tipo no soportado");
            }
        }
        
    }
}
