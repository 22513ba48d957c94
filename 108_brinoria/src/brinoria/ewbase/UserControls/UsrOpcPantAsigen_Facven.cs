/*
 * Keeps three checkbox options of the ASIGEN_FACVEN screen as ".T."/".F." strings in lisElementos.
 * The constructor stores the defaults, recargarValores loads the stored strings into the boxes,
 * and the handlers save each change back into lisElementos and into the matching _OpGenerado
 * option. Contabilizar cobro and Generar previsiones are linked the same way as Contabilizar pago
 * and Generar previsiones on the ASIGEN_FACCOM screen.
 */
using System;
using System.Windows.Forms;

using brinoria.ewbase.interficies;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// Control de usuario de las opciones del usuario para ASIGEN_FACVEN
    /// </summary>
    public partial class UsrOpcPantAsigen_Facven : UsrOpcPantBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrOpcPantAsigen_Facven()
        {
            InitializeComponent();

            _esVisible = false;
            _Pantalla = "ASIGEN_FACVEN";

            lisElementos.Add("ewchkPresentarAsiento", ".F.");   // Presentar asiento
            lisElementos.Add("ewchkContabilizarCobro", ".F.");   // Contabilizar cobro
            // This key defaults to ".T." to match the box, which starts checked.
            lisElementos.Add("ewchkGenerarPrevisiones", ".T.");   // Generar previsiones de cobro

            cargarValoresPorDefecto();
        }

        /// <summary>
        /// Recargamos los valores 
        /// </summary>
        public override void recargarValores()
        {
            if (lisElementos.ContainsKey("ewchkPresentarAsiento"))
            {
                // A missing key leaves the box unchanged. Any value other than a trimmed ".T."
                // clears the box.
                ewchkPresentarAsiento.Checked = lisElementos["ewchkPresentarAsiento"].Trim() == ".T.";
            }
            if (lisElementos.ContainsKey("ewchkContabilizarCobro"))
            {
                ewchkContabilizarCobro.Checked = lisElementos["ewchkContabilizarCobro"].Trim() == ".T.";
            }
            if (lisElementos.ContainsKey("ewchkGenerarPrevisiones"))
            {
                ewchkGenerarPrevisiones.Checked = lisElementos["ewchkGenerarPrevisiones"].Trim() == ".T.";
            }
            this.Refresh();
        }

        private void ewchkPresentarAsiento_CheckedChanged(object sender, EventArgs e)
        {
            // When _OpGenerado is empty the handler does nothing, so the stored strings stay as
            // they were. _IsBinding does not stop the write-back.
            if (_OpGenerado.Count > 0)
            {
                // A write only happens if some entry's value equals the first option's _Valor.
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

        private void ewchkContabilizarCobro_CheckedChanged(object sender, EventArgs e)
        {
            if (_OpGenerado.Count > 0)
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewchkContabilizarCobro.Checked)
                    {
                        lisElementos["ewchkContabilizarCobro"] = ".T.";
                        // The linked update is skipped during a reload, so the loaded value of
                        // Generar previsiones is kept.
                        if (!_IsBinding)
                        {
                            // Setting this to true raises the Generar previsiones handler, which
                            // stores ".T." and does not cascade. If the box is already checked, no
                            // event is raised.
                            ewchkGenerarPrevisiones.Checked = true;
                        }
                    }
                    else
                    {
                        lisElementos["ewchkContabilizarCobro"] = ".F.";
                    }
                }
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkContabilizarCobro")
                    {
                        opcion._Valor = lisElementos["ewchkContabilizarCobro"];
                    }
                }
            }
        }

        private void ewchkGenerarPrevisiones_CheckedChanged(object sender, EventArgs e)
        {
            if (_OpGenerado.Count > 0)
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewchkGenerarPrevisiones.Checked)
                    {
                        lisElementos["ewchkGenerarPrevisiones"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewchkGenerarPrevisiones"] = ".F.";
                        // Clearing Generar previsiones by hand also clears Contabilizar cobro, so
                        // Contabilizar cobro checked always comes with Generar previsiones
                        // checked.
                        if (!_IsBinding)
                        {
                            ewchkContabilizarCobro.Checked = false;
                        }
                    }
                }
                // This copy runs whether or not the write above happened.
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkGenerarPrevisiones")
                    {
                        opcion._Valor = lisElementos["ewchkGenerarPrevisiones"];
                    }
                }
            }
        }
    }
}
