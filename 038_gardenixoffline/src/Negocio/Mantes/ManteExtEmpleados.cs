/*
 * Adds offline control-table handling to employee maintenance, keyed only by employee code. After
 * a successful load, SoloLecturaOffline checks CTRL_EMPL with the code to decide read-only state.
 * Deleting a stored employee calls base._Delete. In the Before phase, when the control condition
 * holds, it logs a MANTENIMIENTOS delete-net entry if a control row exists, and then always
 * removes that row.
 */
using gardenix.offline.DataAccess;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.interficies;
namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtEmpleados : ManteExtGenerico
    {
        /// <summary>
        /// Taken from _Mante on the first delete and reused on later deletes of this instance.
        /// </summary>
        private Empleado oEmpleado;
        public ManteExtEmpleados(IMante _mantePrincipal, IManteExtGenericoDA manteExtGenericoDA) 
            : this(manteExtGenericoDA)
        {
            _Mante = _mantePrincipal;
        }
        private string tablaExtendida = "CTRL_EMPL";
        private readonly int idTabrel = 103;
        public ManteExtEmpleados(IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA)
        { }

        public override bool _Load()
        {
            bool load = base._Load();
            if (load && this._eBeforeAfter == TipoExecute.After)
            {
                Dictionary<string, string> filtros = new Dictionary<string, string>
                {
                    { "codigo", _manteExtGenericoDA.SQLString(((Empleado)_Mante)._Codigo)},
                };
                SoloLecturaOffline(new List<string> { _manteExtGenericoDA.SQLString(idTabrel)}, tablaExtendida, filtros);
            }
            return load;
        }
        public override bool _Delete()
        {
            bool res = true;
            // New records and ones waiting for a code skip all delete work and return true.
            if (((Empleado)_Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((Empleado)_Mante)._Estado != ewMante._EstadosMantenimiento.EsperandoCodigo)
            {
                if (oEmpleado == null)
                {
                    oEmpleado = (Empleado)_Mante;
                }
                res = base._Delete();
                if (!string.IsNullOrEmpty(oEmpleado._Codigo))
                {
                    if (this._eBeforeAfter == TipoExecute.Before && _offlineConfig.CondicionControlMantenimiento(this.idTabrel))
                    {
                        // The control check and removal pass an empty fiscal year, while the
                        // delete-net entry still carries cEjercicio.
                        if (_offlineConfig.RevisarTablaControlManten(this.tablaExtendida, oEmpleado._Codigo, "", "", ""))
                            _offlineConfig.InsertDeleteNet("MANTENIMIENTOS", oEmpleado._DataBase, oEmpleado._Tabla, 1, cEjercicio,
                                           " where codigo = " + _manteExtGenericoDA.SQLString(oEmpleado._Codigo));
                        _offlineConfig.DeleteTablaControlManten(this.tablaExtendida, oEmpleado._Codigo, "codigo", "", "", "");
                    }
                    // Returns the base delete result; an employee with an empty code ends with
                    // true.
                    return res;
                }
            }
            return true;
        }
    }
}
