/*
 * Keeps four checkbox options of the ASIGEN_FACCOM screen as ".T."/".F." strings in lisElementos,
 * keyed by control name. recargarValores copies the stored strings onto the boxes, and each
 * CheckedChanged handler stores the new state and copies it into the option of _OpGenerado whose
 * _Texto is that control name. Two handlers also keep a link between boxes: Contabilizar pago
 * checked forces Generar previsiones checked, and clearing Generar previsiones clears Contabilizar
 * pago.
 */
using System;
using System.Windows.Forms;

using brinoria.ewbase.interficies;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// Control de usuario de las opciones del usuario para ASIGEN_FACCOM
    /// </summary>
    public partial class UsrOpcPantAsigen_Faccom : UsrOpcPantBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrOpcPantAsigen_Faccom()
        {
            InitializeComponent();
            _esVisible = false;
            _Pantalla = "ASIGEN_FACCOM";

            lisElementos.Add("ewchkPresentarAsiento", ".F.");   // Presentar asiento
            lisElementos.Add("ewchkContabilizarPago", ".F.");   // Contabilizar pago
            // The ".T." default matches the box, which starts checked, so the stored value and the
            // screen agree before any reload.
            lisElementos.Add("ewchkGenerarPrevisiones", ".T.");   // Generar previsiones de pago
            lisElementos.Add("ewchkVencimientos", ".F.");   // Vencimientos a partir de la fecha asiento

            // This call comes after all four keys are added.
            cargarValoresPorDefecto();
        }

        /// <summary>
        /// Recargamos los valores 
        /// </summary>
        public override void recargarValores()
        {
            if (lisElementos.ContainsKey("ewchkPresentarAsiento"))
            {
                // Each box is set only if its key exists; a stored " .T. " still counts as checked
                // because of the Trim. Changing Checked here raises the handlers below.
                ewchkPresentarAsiento.Checked = lisElementos["ewchkPresentarAsiento"].Trim() == ".T.";
            }
            if (lisElementos.ContainsKey("ewchkContabilizarPago"))
            {
                ewchkContabilizarPago.Checked = lisElementos["ewchkContabilizarPago"].Trim() == ".T.";
            }
            if (lisElementos.ContainsKey("ewchkGenerarPrevisiones"))
            {
                ewchkGenerarPrevisiones.Checked = lisElementos["ewchkGenerarPrevisiones"].Trim() == ".T.";
            }
            if (lisElementos.ContainsKey("ewchkVencimientos"))
            {
                ewchkVencimientos.Checked = lisElementos["ewchkVencimientos"].Trim() == ".T.";
            }
            this.Refresh();
        }

        private void ewchkPresentarAsiento_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the ASIGEN_COBROS handlers, these do not stop while _IsBinding is set, so a
            // reload still writes each new state back. Only the linked update on the other box is
            // held back.
            if (_OpGenerado.Count > 0)
            {
                // The write happens when some stored value equals the first option's _Valor, which
                // is a match on values, not keys.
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
                // This runs even when the write above was skipped, copying the current stored
                // string into every option named after this box.
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkPresentarAsiento")
                    {
                        opcion._Valor = lisElementos["ewchkPresentarAsiento"];
                    }
                }
            }
        }

        private void ewchkContabilizarPago_CheckedChanged(object sender, EventArgs e)
        {
            if (_OpGenerado.Count > 0)
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewchkContabilizarPago.Checked)
                    {
                        lisElementos["ewchkContabilizarPago"] = ".T.";
                        // During a reload the stored values already carry the link, so forcing the
                        // other box here would override what was loaded.
                        if (!_IsBinding)
                        {
                            // For example, with Generar previsiones cleared, checking Contabilizar
                            // pago sets it to true. Its handler then stores ".T." without
                            // cascading further, so the two handlers cannot loop.
                            ewchkGenerarPrevisiones.Checked = true;
                        }
                    }
                    else
                    {
                        lisElementos["ewchkContabilizarPago"] = ".F.";
                    }
                }
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkContabilizarPago")
                    {
                        opcion._Valor = lisElementos["ewchkContabilizarPago"];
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
                        // If Generar previsiones is cleared by hand, Contabilizar pago is cleared
                        // too, so Contabilizar pago is never left checked without it.
                        if (!_IsBinding)
                        {
                            // The cleared box's handler takes its else branch, which has no
                            // cascade.
                            ewchkContabilizarPago.Checked = false;
                        }
                    }
                }
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkGenerarPrevisiones")
                    {
                        opcion._Valor = lisElementos["ewchkGenerarPrevisiones"];
                    }
                }
            }
        }

        private void ewchkVencimientos_CheckedChanged(object sender, EventArgs e)
        {
            if (_OpGenerado.Count > 0)
            {
                if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                {
                    if (ewchkVencimientos.Checked)
                    {
                        lisElementos["ewchkVencimientos"] = ".T.";
                    }
                    else
                    {
                        lisElementos["ewchkVencimientos"] = ".F.";
                    }
                }
                // Vencimientos has no link to other boxes, so only its own entry changes.
                foreach (IUserGeneralesOpcion opcion in _OpGenerado)
                {
                    if (opcion._Texto == "ewchkVencimientos")
                    {
                        opcion._Valor = lisElementos["ewchkVencimientos"];
                    }
                }
            }
        }
    }
}
