/*
 * Detects company groups in the common database. It records an Error result on the controller when
 * the GRUPOSEM table exists and has at least one row.
 */
using System.Data;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class ProcesoDTSGruposEmpresa : ProcesoDTSValidacionBase
    {
        public override string _Proceso => "Validación grupos de empresa";
        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Configuracion;

        public ProcesoDTSGruposEmpresa(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        { }
        public override bool _Validate()
        {
            string lcSql = string.Empty;
            bool lbValidate = true;
            DataTable ldatosEmpresa = new DataTable();
            // A missing GRUPOSEM table passes the check with nothing recorded. The existence test
            // runs against the controller's common database name.
            if (!DB._SQLExisteTabla("GRUPOSEM", _oProcesosActuaDTS._cBdComunes))
            {
                return lbValidate;
            }

            if (DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "GRUPOSEM"), ref ldatosEmpresa)
                && ldatosEmpresa != null && ldatosEmpresa.Rows.Count > 0)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "La instalación trabaja con grupos de empresa. Para poder realizar la migración deben ser convertidos a multiempresa."));
            }
            // This returns true even after the error is recorded, so only the Error result left on
            // the controller reflects the problem.
            return lbValidate;
        }
    }
}
