/*
 * Keeps the two checkbox options of the ASIGEN_COBROS screen as ".T."/".F." strings in
 * lisElementos, keyed by control name. The constructor registers the defaults, recargarValores
 * copies the stored strings onto the boxes, and each CheckedChanged handler writes the box state
 * back to lisElementos and to the matching option in _OpGenerado.
 */
using System;
using System.Windows.Forms;

using brinoria.ewbase.interficies;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// Control de usuario de las opciones del usuario para ASIGEN_COBROS
    /// </summary>
    public partial class UsrOpcPantAsigen_Cobros : UsrOpcPantBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrOpcPantAsigen_Cobros()
        {
            InitializeComponent();

            _esVisible = false;
            _Pantalla = "ASIGEN_COBROS";

            // The keys must match the control names exactly, because recargarValores and the
            // handlers look entries up by those strings.
            lisElementos.Add("ewchkAsientoPorLinea", ".F.");   // Asiento por línea
            lisElementos.Add("ewchkPresentarAsiento", ".F.");   // Presentar asiento

            // This call comes after both defaults are added, so both keys already exist when it
            // runs.
            cargarValoresPorDefecto();
        }

        /// <summary>
        /// Recargamos los valores 
        /// </summary>
        public override void recargarValores()
        {
            if (lisElementos.ContainsKey("ewchkAsientoPorLinea"))
            {
                // Only ".T." after trimming checks the box; ".F." or any other text clears it.
                // Setting Checked raises CheckedChanged.
                ewchkAsientoPorLinea.Checked = lisElementos["ewchkAsientoPorLinea"].Trim() == ".T.";
            }
            if (lisElementos.ContainsKey("ewchkPresentarAsiento"))
            {
                ewchkPresentarAsiento.Checked = lisElementos["ewchkPresentarAsiento"].Trim() == ".T.";
            }
            this.Refresh();
        }

        private void ewchkAsientoPorLinea_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing runs while _IsBinding is set, so a reload is not written back. Nothing runs
            // while _OpGenerado is empty.
            if (!_IsBinding && _OpGenerado.Count > 0)
            {
                // This compares values, not keys: if the first option holds ".F." and any entry is
                // ".F.", the write goes through.
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewchkAsientoPorLinea.Checked)
                    {
                        lisElementos["ewchkAsientoPorLinea"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewchkAsientoPorLinea"] = ".F.";
                    }
                }
                // This copy runs even when the write was skipped, and it uses whatever string is
                // stored.
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkAsientoPorLinea")
                    {
                        opcion._Valor = lisElementos["ewchkAsientoPorLinea"];
                    }
                }
            }
        }

        private void ewchkPresentarAsiento_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsBinding && _OpGenerado.Count > 0)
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
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkPresentarAsiento")
                    {
                        opcion._Valor = lisElementos["ewchkPresentarAsiento"];
                    }
                }
            }
        }
    }
}
