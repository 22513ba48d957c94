/*
 * Shows one yes/no option, field 50061, kept as ".T." or ".F." in lisElementos, as a checkbox and
 * copies changes to the matching _Plinter_d2 lines. The option can only be switched on when the
 * global wl_secundar flag is set; otherwise the checkbox reloads unchecked, and a change stores
 * ".F." and tells the user why.
 */
using gardenix.idatos.Negocio.Interficies;

using brinoria.functions;
using brinoria.@global;
using System;
using System.Windows.Forms;


namespace gardenix.idatos.Visual.UserControls
{
    public partial class inforadiPresupuestaria : inforadiBase
    {
        /// <summary>
        /// Read once when the control is built; the constructor and both methods branch on it.
        /// </summary>
        bool _llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        public inforadiPresupuestaria() : base()
        {
            this.InitializeComponent();
            _Visible = false;
            _Idcampo = 4204;
            // The default is ".F." unless wl_secundar is set, in which case the result of
            // _EvaluarCondicionFinal on "!wl_secman", called with false as its second argument,
            // decides.
            bool llTodos = false;
            if (_llSecundar)
            {
                llTodos = FUNCTIONS._EvaluarCondicionFinal("!wl_secman", llTodos, "");
            }
            this.lisElementos.Add(50061, llTodos ? ".T." : ".F."); 
            

        }

        protected override void recargarValores()
        {
            if (!this._llSecundar)
            {
                ewchkAsignar.Checked = false;
            }
            else
            {
                if (lisElementos.ContainsKey(50061))
                {
                    this.ewchkAsignar.Checked = lisElementos[50061].Trim() == ".T.";
                }
            }

            this.Refresh();
        }

        private void ewchkAsignar_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._llSecundar)
            {
                lisElementos[50061] = ".F.";
                FUNCTIONS._MessageBox("Para poder seleccionar la asignación de planes y niveles analíticos, tendrá que seleccionar en la empresa/contabilidad, trabajar con planes analíticos.",
                    "Información adicional", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                if (_Plinter_d2.Count > 0)
                {
                    if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                    {
                        lisElementos[50061] = ewchkAsignar.Checked ? ".T." : ".F.";
                    }
                }
            }

            // Runs in both branches, so the lines with id 50061 receive whatever value is now
            // stored.
            foreach (ILineaPlinterD2 loLinea in _Plinter_d2)
            {
                if (loLinea._IdCampo == 50061)
                {
                    loLinea._ValDef = lisElementos[50061];
                }
            }
        }
    }
}
