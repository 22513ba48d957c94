/*
 * Keeps three options for the REMBCCNFAS screen as ".T."/".F." strings in lisElementos, each shown
 * by one radio button, with the single-entry choice on by default. The base _OpGenerado setter
 * copies option values in and calls recargarValores while _IsBinding is true. Each CheckedChanged
 * handler then pushes its button's state back into lisElementos and into the option with the same
 * _Texto.
 */
using brinoria.ewbase.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.ewbase.UserControls
{
    public partial class UsrOpcPantConfigCntRemesaCobro : UsrOpcPantBase
    {
        public UsrOpcPantConfigCntRemesaCobro()
        {
            InitializeComponent();
            _esVisible = false;
            // InitializeComponent also sets this; this later assignment is the one left in effect.
            _Pantalla = "REMBCCNFAS";

            //Variables
            lisElementos.Add("ewrdbAsientoUnico", ".T.");
            // These keys are matched against each option's _Texto in the base class and in the
            // handlers below, so renaming one means changing every literal that uses it.
            lisElementos.Add("ewrdbAsientoPorVencimNoEfecDto", ".F.");
            lisElementos.Add("ewrdbAsientoPorVencimEfecDto", ".F.");
            //Asignación por defecto
            cargarValoresPorDefecto();
        }

        //Funciones para IUserOpcPant
        public override void recargarValores()
        {
            if (lisElementos.ContainsKey("ewrdbAsientoUnico"))
            {
                // Each button is set on its own from its own entry: a stored ".T." checks it, and
                // anything else clears it.
                ewrdbAsientoUnico.Checked = (lisElementos["ewrdbAsientoUnico"].Trim() == ".T.");
            }
            if (lisElementos.ContainsKey("ewrdbAsientoPorVencimNoEfecDto"))
            {
                ewrdbAsientoPorVencimNoEfecDto.Checked = (lisElementos["ewrdbAsientoPorVencimNoEfecDto"].Trim() == ".T.");
            }
            if (lisElementos.ContainsKey("ewrdbAsientoPorVencimEfecDto"))
            {
                ewrdbAsientoPorVencimEfecDto.Checked = (lisElementos["ewrdbAsientoPorVencimEfecDto"].Trim() == ".T.");
            }
            this.Refresh();
        }

        private void ewrdbAsientoUnico_CheckedChanged(object sender, EventArgs e)
        {
            // Example: clicking the button when its entry is ".F." stores ".T." under
            // "ewrdbAsientoUnico", and the loop below then gives that string to the matching
            // option.
            if ((!_IsBinding) && (_OpGenerado.Count > 0))
            {
                // lisElementos changes only when the first option's _Valor, already refreshed from
                // lisElementos by the getter, equals one of the stored values.
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (((ewrdbAsientoUnico.Checked)))
                    {
                        lisElementos["ewrdbAsientoUnico"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewrdbAsientoUnico"] = ".F.";
                    }
                }
                foreach (IUserGeneralesOpcion op in _OpGenerado)
                {
                    if (op._Texto == "ewrdbAsientoUnico")
                    {
                        op._Valor = lisElementos["ewrdbAsientoUnico"];
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the handler above, keyed to ewrdbAsientoPorVencimNoEfecDto.
        /// </summary>
        private void ewrdbAsientoPorVencimNoEfecDto_CheckedChanged(object sender, EventArgs e)
        {
            if ((!_IsBinding) && (_OpGenerado.Count > 0))
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewrdbAsientoPorVencimNoEfecDto.Checked)
                    {
                        lisElementos["ewrdbAsientoPorVencimNoEfecDto"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewrdbAsientoPorVencimNoEfecDto"] = ".F.";
                    }
                }
                foreach (IUserGeneralesOpcion op in _OpGenerado)
                {
                    if (op._Texto == "ewrdbAsientoPorVencimNoEfecDto")
                    {
                        op._Valor = lisElementos["ewrdbAsientoPorVencimNoEfecDto"];
                    }
                }
            }

        }

        /// <summary>
        /// Same flow for ewrdbAsientoPorVencimEfecDto. Each handler updates only its own key, so
        /// the other two entries keep their values until their own handlers run.
        /// </summary>
        private void ewrdbAsientoPorVencimEfecDto_CheckedChanged(object sender, EventArgs e)
        {
            if ((!_IsBinding) && (_OpGenerado.Count > 0))
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewrdbAsientoPorVencimEfecDto.Checked)
                    {
                        lisElementos["ewrdbAsientoPorVencimEfecDto"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewrdbAsientoPorVencimEfecDto"] = ".F.";
                    }
                }
                // If no option has this _Texto, the loop changes nothing and the value stays only
                // in lisElementos.
                foreach (IUserGeneralesOpcion op in _OpGenerado)
                {
                    if (op._Texto == "ewrdbAsientoPorVencimEfecDto")
                    {
                        op._Valor = lisElementos["ewrdbAsientoPorVencimEfecDto"];
                    }
                }
            }
        }
    }
}
