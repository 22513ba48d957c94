/*
 * Keeps two on/off options for the ASIGEN_PAGOS screen as ".T."/".F." strings in the inherited
 * lisElementos dictionary and shows them in two checkboxes. When the base _OpGenerado setter
 * receives an option list, it copies matching values in and calls recargarValores while _IsBinding
 * is true. Later user clicks run the CheckedChanged handlers, which write the new string back into
 * lisElementos and into the option whose _Texto matches the key.
 */
using brinoria.ewbase.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.ewbase.UserControls
{
    public partial class UsrOpcPantAsigen_Pagos : UsrOpcPantBase
    {
        public UsrOpcPantAsigen_Pagos()
        {
            InitializeComponent();
            _esVisible = false;
            _Pantalla = "ASIGEN_PAGOS";

            //Variables
            lisElementos.Add("ewchkAsientoPorLinea", ".F.");
            // cargarValoresPorDefecto must run after these Adds, because it builds
            // _ValorPorDefecto from whatever lisElementos holds; with no entries it leaves
            // _ValorPorDefecto as "".
            lisElementos.Add("ewchkPresentarAsiento", ".F.");

            //Asignación por defecto
            cargarValoresPorDefecto();
        }

        //Funciones para IUserOpcPant
        public override void recargarValores()
        {
            if (lisElementos.ContainsKey("ewchkAsientoPorLinea"))
            {
                // Only ".T." after trimming checks the box; any other string, such as ".F." or "",
                // unchecks it.
                ewchkAsientoPorLinea.Checked = (lisElementos["ewchkAsientoPorLinea"].Trim() == ".T.");
            }
            if (lisElementos.ContainsKey("ewchkPresentarAsiento"))
            {
                ewchkPresentarAsiento.Checked = (lisElementos["ewchkPresentarAsiento"].Trim() == ".T.");
            }
            this.Refresh();
        }

        private void ewchkAsientoPorLinea_CheckedChanged(object sender, EventArgs e)
        {
            // This is skipped while the base setter is binding, so the Checked assignments in
            // recargarValores do not write back. Each read of _OpGenerado first copies
            // lisElementos values into the options.
            if ((!_IsBinding) && (_OpGenerado.Count > 0))
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (((ewchkAsientoPorLinea.Checked)))
                    {
                        lisElementos["ewchkAsientoPorLinea"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewchkAsientoPorLinea"] = ".F.";
                    }
                }
                // The stored string is copied to every option named after this checkbox, even when
                // the ContainsValue test above left lisElementos unchanged.
                foreach (IUserGeneralesOpcion op in _OpGenerado)
                {
                    if (op._Texto == "ewchkAsientoPorLinea")
                    {
                        op._Valor = lisElementos["ewchkAsientoPorLinea"];
                    }
                }
            }
        }

        private void ewchkPresentarAsiento_CheckedChanged(object sender, EventArgs e)
        {
            if ((!_IsBinding) && (_OpGenerado.Count > 0))
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewchkPresentarAsiento.Checked)
                    {
                        lisElementos["ewchkPresentarAsiento"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewchkPresentarAsiento"] = ".F.";
                    }
                }
                foreach (IUserGeneralesOpcion op in _OpGenerado)
                {
                    if (op._Texto == "ewchkPresentarAsiento")
                    {
                        op._Valor = lisElementos["ewchkPresentarAsiento"];
                    }
                }
            }
        }
    }
}
