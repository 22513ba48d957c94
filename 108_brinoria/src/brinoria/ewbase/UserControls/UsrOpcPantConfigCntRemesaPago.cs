/*
 * Lets the user pick among six ways of generating accounting entries for a payment remittance, one
 * radio-button control per way. State lives in lisElementos, which maps each control name to the
 * string ".T." or ".F."; the constructor seeds it with the first option on and the rest off.
 * recargarValores pushes that map onto the controls. Each CheckedChanged handler pulls one
 * control's state back into the map and then into the entries of _OpGenerado whose _Texto holds
 * that control name.
 */
using brinoria.ewbase.interficies;
using System;
using System.Windows.Forms;
using brinoria.ewbase.interficies;
using brinoria.reports;
using System.Data.SqlClient;
using brinoria.db;
using Newtonsoft.Json.Bson;
using System.Data.Common;

namespace brinoria.ewbase.UserControls
{
    public partial class UsrOpcPantConfigCntRemesaPago : UsrOpcPantBase
    {
        /// <summary>
        /// Builds the controls, marks the panel not visible, and fills all six map entries and
        /// _Pantalla before cargarValoresPorDefecto runs, so that call already finds every key in
        /// place.
        /// </summary>
        public UsrOpcPantConfigCntRemesaPago()
        {
            InitializeComponent();

            _esVisible = false;
            _Pantalla = "REMBPCNFAS";
            // Keys must match the control names exactly, because recargarValores and the handlers
            // look them up by these same literal strings; only the first starts as ".T.", matching
            // its Checked = true in the designer.
            lisElementos.Add("ewrdbAsientoUnico", ".T.");
            lisElementos.Add("ewrdbAsientoPorProveedNoEfecDto", ".F.");
            lisElementos.Add("ewrdbAsientoPorProveedNoEfecDtoFechaAsiento", ".F.");
            lisElementos.Add("ewrdbAsientoPorProveedEfecDto", ".F.");
            lisElementos.Add("ewrdbAsientoPorVencimNoEfecDto", ".F.");
            lisElementos.Add("ewrdbAsientoPorVencimEfecDto", ".F.");

            cargarValoresPorDefecto();
        }

        /// <summary>
        /// Copies the stored flags onto the controls. A missing key leaves that control unchanged.
        /// A value checks the control only if it equals ".T." after trimming, so " .T. " checks it
        /// while ".t." or any other text clears it.
        /// </summary>
        public override void recargarValores()
        {
            if (lisElementos.ContainsKey("ewrdbAsientoUnico"))
            { ewrdbAsientoUnico.Checked = (lisElementos["ewrdbAsientoUnico"].Trim() == ".T."); }

            if (lisElementos.ContainsKey("ewrdbAsientoPorProveedNoEfecDto"))
            { ewrdbAsientoPorProveedNoEfecDto.Checked = (lisElementos["ewrdbAsientoPorProveedNoEfecDto"].Trim() == ".T."); }

            if (lisElementos.ContainsKey("ewrdbAsientoPorProveedNoEfecDtoFechaAsiento"))
            { ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Checked = (lisElementos["ewrdbAsientoPorProveedNoEfecDtoFechaAsiento"].Trim() == ".T."); }

            if (lisElementos.ContainsKey("ewrdbAsientoPorProveedEfecDto"))
            { ewrdbAsientoPorProveedEfecDto.Checked = (lisElementos["ewrdbAsientoPorProveedEfecDto"].Trim() == ".T."); }

            if (lisElementos.ContainsKey("ewrdbAsientoPorVencimNoEfecDto"))
            { ewrdbAsientoPorVencimNoEfecDto.Checked = (lisElementos["ewrdbAsientoPorVencimNoEfecDto"].Trim() == ".T."); }

            if (lisElementos.ContainsKey("ewrdbAsientoPorVencimEfecDto"))
            { ewrdbAsientoPorVencimEfecDto.Checked = (lisElementos["ewrdbAsientoPorVencimEfecDto"].Trim() == ".T."); }

            // Repaints so the new check states show at once.
            this.Refresh();
        }

        /// <summary>
        /// Writes this control's state back. Nothing happens while _IsBinding is set, so changes
        /// made under that flag do not echo into the map; nothing happens either when _OpGenerado
        /// is empty.
        /// </summary>
        private void ewrdbAsientoUnico_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsBinding)
            {
                if (_OpGenerado.Count > 0)
                {
                    // The map is updated only if the first generated option's _Valor occurs among
                    // the map's values. For example, with _OpGenerado[0]._Valor == ".F." and any
                    // entry still ".F.", the check passes, while a value matching no entry skips
                    // the update.
                    if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                    {
                        if (ewrdbAsientoUnico.Checked)
                            lisElementos["ewrdbAsientoUnico"] = ".T.";
                        else
                            lisElementos["ewrdbAsientoUnico"] = ".F.";
                    }

                    // Runs whether or not the map was updated, copying the map's current value
                    // into every generated option whose _Texto names this control; if the check
                    // above failed, that is the previously stored value.
                    foreach (IUserGeneralesOpcion a in _OpGenerado)
                    {
                        if (a._Texto == "ewrdbAsientoUnico")
                            a._Valor = lisElementos["ewrdbAsientoUnico"];
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as ewrdbAsientoUnico_CheckedChanged, keyed on ewrdbAsientoPorProveedNoEfecDto.
        /// </summary>
        private void ewrdbAsientoPorProveedNoEfecDto_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsBinding)
            {
                if (_OpGenerado.Count > 0)
                {
                    if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                    {
                        if (ewrdbAsientoPorProveedNoEfecDto.Checked)
                            lisElementos["ewrdbAsientoPorProveedNoEfecDto"] = ".T.";
                        else
                            lisElementos["ewrdbAsientoPorProveedNoEfecDto"] = ".F.";
                    }

                    foreach (IUserGeneralesOpcion a in _OpGenerado)
                    {
                        if (a._Texto == "ewrdbAsientoPorProveedNoEfecDto")
                            a._Valor = lisElementos["ewrdbAsientoPorProveedNoEfecDto"];
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, keyed on ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.
        /// </summary>
        private void ewrdbAsientoPorProveedNoEfecDtoFechaAsiento_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsBinding)
            {
                if (_OpGenerado.Count > 0)
                {
                    if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                    {
                        if (ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Checked)
                            lisElementos["ewrdbAsientoPorProveedNoEfecDtoFechaAsiento"] = ".T.";
                        else
                            lisElementos["ewrdbAsientoPorProveedNoEfecDtoFechaAsiento"] = ".F.";
                    }

                    foreach (IUserGeneralesOpcion a in _OpGenerado)
                    {
                        if (a._Texto == "ewrdbAsientoPorProveedNoEfecDtoFechaAsiento")
                            a._Valor = lisElementos["ewrdbAsientoPorProveedNoEfecDtoFechaAsiento"];
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, keyed on ewrdbAsientoPorProveedEfecDto.
        /// </summary>
        private void ewrdbAsientoPorProveedEfecDto_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsBinding)
            {
                if (_OpGenerado.Count > 0)
                {
                    if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                    {
                        if (ewrdbAsientoPorProveedEfecDto.Checked)
                            lisElementos["ewrdbAsientoPorProveedEfecDto"] = ".T.";
                        else
                            lisElementos["ewrdbAsientoPorProveedEfecDto"] = ".F.";
                    }

                    foreach (IUserGeneralesOpcion a in _OpGenerado)
                    {
                        if (a._Texto == "ewrdbAsientoPorProveedEfecDto")
                            a._Valor = lisElementos["ewrdbAsientoPorProveedEfecDto"];
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, keyed on ewrdbAsientoPorVencimNoEfecDto.
        /// </summary>
        private void ewrdbAsientoPorVencimNoEfecDto_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsBinding)
            {
                if (_OpGenerado.Count > 0)
                {
                    if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                    {
                        if (ewrdbAsientoPorVencimNoEfecDto.Checked)
                            lisElementos["ewrdbAsientoPorVencimNoEfecDto"] = ".T.";
                        else
                            lisElementos["ewrdbAsientoPorVencimNoEfecDto"] = ".F.";
                    }

                    foreach (IUserGeneralesOpcion a in _OpGenerado)
                    {
                        if (a._Texto == "ewrdbAsientoPorVencimNoEfecDto")
                            a._Valor = lisElementos["ewrdbAsientoPorVencimNoEfecDto"];
                    }
                }
            }
        }

        /// <summary>
        /// Same flow, keyed on ewrdbAsientoPorVencimEfecDto; like the others it touches only its
        /// own map entry and options, leaving the other five keys as they were.
        /// </summary>
        private void ewrdbAsientoPorVencimEfecDto_CheckedChanged(object sender, EventArgs e)
        {
            if (!_IsBinding)
            {
                if (_OpGenerado.Count > 0)
                {
                    if (lisElementos.ContainsValue(_OpGenerado[0]._Valor))
                    {
                        if (ewrdbAsientoPorVencimEfecDto.Checked)
                            lisElementos["ewrdbAsientoPorVencimEfecDto"] = ".T.";
                        else
                            lisElementos["ewrdbAsientoPorVencimEfecDto"] = ".F.";
                    }

                    foreach (IUserGeneralesOpcion a in _OpGenerado)
                    {
                        if (a._Texto == "ewrdbAsientoPorVencimEfecDto")
                            a._Valor = lisElementos["ewrdbAsientoPorVencimEfecDto"];
                    }
                }
            }
        }
    }
}
