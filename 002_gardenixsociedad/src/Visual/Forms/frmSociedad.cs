// Written from its callers: the module's menu entry (Negocio.Clases.MenuSociedades) and
// frmXMLDatosContables open it with new frmSociedad()._Show() when the breakdown for the corporate
// income tax has to be made or reviewed. Its behaviour comes from Sociedad (Load, LoadFromIS_REPAR,
// CheckDisableCodes, MostrarSolapa, CheckReparto) and from the two breakdown user controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;
using gardenix.sociedad.Visual.UserControls;
using ew = brinoria;

namespace gardenix.sociedad.Visual.Forms
{
    /// <summary>
    /// Shows the amounts of the last annual accounts deposit broken down as the tax return asks:
    /// the Normal page set for a normal filing, AbreviadoYPyme otherwise. Aceptar saves the
    /// breakdown when every parent equals the sum of its children and goes on to the XML file.
    /// </summary>
    public partial class frmSociedad : ew.formul.Forms.FormDialog
    {
        private Sociedad _oSociedad;
        private UserControl _oDesglose;

        public frmSociedad()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The amounts come from the deposit; a breakdown saved before is taken instead while the
        /// deposit's reports have not changed since.
        /// </summary>
        private void frmSociedad_Load(object sender, EventArgs e)
        {
            _oSociedad = new Sociedad();
            _oSociedad.Load();
            if (_oSociedad.ExisteAlgunRegistroEnIS_REPAR() && !_oSociedad.SeModificaronLosInformesDesdeLaUltimaVez())
                _oSociedad.LoadFromIS_REPAR();

            bool llNormal = _oSociedad.TipoInformeEnDeposito_Normal();
            _oDesglose = llNormal ? new Normal() : new AbreviadoYPyme();
            _oDesglose.Dock = DockStyle.Fill;
            panelDesglose.Controls.Add(_oDesglose);

            Binding();

            List<string> laBloqueados = _oSociedad.CheckDisableCodes();
            foreach (string lcCodigo in laBloqueados.Distinct())
            {
                Control loImporte = ControlImporte(lcCodigo);
                if (loImporte != null)
                    loImporte.Enabled = false;
            }

            if (llNormal)
            {
                Normal loNormal = (Normal)_oDesglose;
                loNormal.tpBalanceSituacionN.Enabled = _oSociedad.MostrarSolapa((int)Solapas.Nitga);
                loNormal.tpPerdidasYGananciasNI.Enabled = _oSociedad.MostrarSolapa((int)Solapas.Pyg);
                loNormal.tpPerdidasYGananciasNIbis.Enabled = _oSociedad.MostrarSolapa((int)Solapas.EpcnB);
                loNormal.tpPerdidasYGananciasNII.Enabled = _oSociedad.MostrarSolapa((int)Solapas.EpcnA);
            }
            else
            {
                AbreviadoYPyme loAbreviado = (AbreviadoYPyme)_oDesglose;
                loAbreviado.tpBalanceSituacion.Enabled = _oSociedad.MostrarSolapa((int)Solapas.Nitga);
                loAbreviado.tpPerdidasYGanancias1.Enabled = _oSociedad.MostrarSolapa((int)Solapas.Pyg);
                loAbreviado.tpPerdidasYGananciasII.Enabled = _oSociedad.MostrarSolapa((int)Solapas.EpcnA);
            }
        }

        /// <summary>
        /// Each amount box (txtImp + code, with N on the Normal pages) shows _Imp_ + code, and each
        /// code box (txt + code) shows the code's label (_ + code).
        /// </summary>
        private void Binding()
        {
            foreach (Control loControl in Controles(_oDesglose))
            {
                Match loImporte = Regex.Match(loControl.Name, @"^txtImp(\d{5})N?$");
                if (loControl is ewnumericupdown && loImporte.Success && _oSociedad.GetType().GetProperty("_Imp_" + loImporte.Groups[1].Value) != null)
                {
                    loControl.DataBindings.Add("Value", _oSociedad, "_Imp_" + loImporte.Groups[1].Value, true, DataSourceUpdateMode.OnValidation);
                    continue;
                }
                Match loCodigo = Regex.Match(loControl.Name, @"^txt(\d{5})$");
                if (loControl is ewtextbox && loCodigo.Success && _oSociedad.GetType().GetProperty("_" + loCodigo.Groups[1].Value) != null)
                    loControl.DataBindings.Add("Text", _oSociedad, "_" + loCodigo.Groups[1].Value, true);
            }
        }

        private Control ControlImporte(string tcCodigo)
        {
            return Controles(_oDesglose).FirstOrDefault(c => c is ewnumericupdown && (c.Name == "txtImp" + tcCodigo || c.Name == "txtImp" + tcCodigo + "N"));
        }

        private static IEnumerable<Control> Controles(Control toPadre)
        {
            foreach (Control loControl in toPadre.Controls)
            {
                yield return loControl;
                foreach (Control loHijo in Controles(loControl))
                    yield return loHijo;
            }
        }

        /// <summary>
        /// With any parent that does not equal the sum of its children nothing is saved: the
        /// children are marked and the screen stays open. Otherwise CheckReparto has saved the
        /// breakdown and the XML file screen follows.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            this.Validate();
            List<string> laDescuadres = _oSociedad.CheckReparto();
            if (laDescuadres.Count > 0)
            {
                foreach (string lcCodigo in laDescuadres.Distinct())
                {
                    Control loImporte = ControlImporte(lcCodigo);
                    if (loImporte != null)
                        _oErrorProvider.SetError(loImporte, "El desglose no suma el importe de su casilla.");
                }
                FUNCTIONS._MessageBox("Los importes desglosados no suman el importe de la casilla a la que pertenecen: " + string.Join(", ", laDescuadres.Distinct()), "Impuesto de sociedades", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                this.DialogResult = DialogResult.None;
                return;
            }

            this.Close();
            new frmXMLDatosContables()._Show();
        }
    }
}
