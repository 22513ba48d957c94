/*
 * Compares each module registered in the common MODULOS table against the list of compatible
 * add-ons supplied by the controller. Each module that is absent from that list gets a warning
 * that it will be deactivated during migration. When modules exist, a separate check warns about
 * the additional-fields toolkit. Without the add-on list, the whole validation fails with an Error
 * result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Instalador.Clases
{
    public class ProcesoDTSModulosCompatibles : ProcesoDTSValidacionBase
    {
        /// <summary>
        /// Filled at the start of _Validate. Both ModuloCompatible and ExisteModulo search it, so
        /// they must only run after it has been loaded.
        /// </summary>
        private List<ClassAddon> _lstAddons;
        public override string _Proceso => "Validación de los módulos que no están contemplados en " + Params._NombreProducto;
        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Compatibilidad;
        public ProcesoDTSModulosCompatibles(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        {
        }
        public override bool _Validate()
        {
            _lstAddons = _oProcesosActuaDTS._DeserializeAddons();
            // An empty or undeserialisable add-on list makes every comparison meaningless, so the
            // check stops here with an error and returns false.
            if (_lstAddons == null || _lstAddons.Count == 0)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "No se ha podido consultar los módulos compatibles para la actualización."));
                return false;
            }
            string lcSql = string.Empty;
            DataTable ldatosModulos = new DataTable();
            bool lbValidado = true;

            lcSql = "SELECT nombre, nombre2 " + Environment.NewLine +
            " FROM " + DB.SQLDatabase("COMUNES", "MODULOS");
            // If the MODULOS query fails or returns no rows, no per-module warnings are issued and
            // the toolkit check is also skipped.
            if (DB.SQLExec(lcSql, ref ldatosModulos) && ldatosModulos != null && ldatosModulos.Rows.Count > 0)
            {
                string lcModulo = string.Empty;
                string lcNombreModulo = string.Empty;
                foreach (DataRow ldrModulo in ldatosModulos.Rows)
                {

                    if (!ModuloCompatible(ldrModulo, ref lcModulo, ref lcNombreModulo))
                    {
                        _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "En el proceso de migración se desactivará el módulo de " + lcNombreModulo + "."));
                    }
                }
                // Runs once, after the loop. It is independent of the per-module results.
                ValidateCamposAdicionales();
            }
            Functions._DisposeDatatable(ldatosModulos);
            return lbValidado;
        }
        private void ValidateCamposAdicionales()
        {
            // The toolkit counts as present if a CAMPOSAD add-on appears in the compatible list or
            // if the MODULOS\EWTOOLKIT folder exists under the controller's server path.
            string lcRutaMonitor = Path.Combine(_oProcesosActuaDTS._cRutaservidor, "MODULOS\\EWTOOLKIT");
            if (ExisteModulo("CAMPOSAD") || Directory.Exists(lcRutaMonitor))
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "En el proceso de migración se desactivará el módulo Sage Zallavia Toolkit."));
            }
        }
        private bool ModuloCompatible(DataRow tdrModulo, ref string tcModulo, ref string tcNombreModulo)
        {
            bool lbCompatible = true;
            bool lbAddonCompatible = true;
            string lcModulo = Convert.ToString(tdrModulo["nombre"]).Trim();
            // SERVEIS is looked up under the add-on name SERVEIS2. EWGESTDOC and CAMPOSAD are
            // never looked up, so they are always reported as compatible here.
            switch (lcModulo)
            {
                case "SERVEIS":
                    lcModulo = "SERVEIS2";
                    break;
                case "EWGESTDOC":
                    lbAddonCompatible = false;
                    break;
                case "CAMPOSAD":
                    lbAddonCompatible = false;
                    break;
            }

            // tcNombreModulo is only refreshed for modules that are looked up. It carries the
            // nombre2 text used in the warning message.
            if (lbAddonCompatible)
            {
                tcNombreModulo = Convert.ToString(tdrModulo["nombre2"]).Trim();
                lbCompatible = ExisteModulo(lcModulo);
            }
            return lbCompatible;
        }
        private bool ExisteModulo(string tcModulo)
        {
            // Matching is an exact, case-sensitive comparison against ClassAddon.Nombre.
            List<ClassAddon> lstAddons = _lstAddons.AsEnumerable().Where(add => add.Nombre == tcModulo).ToList();
            return (lstAddons != null && lstAddons.Count() > 0);
        }
    }
}
