/*
 * Warns that BINDEVENTS customisations will be switched off when the BINDEVENTS table of the
 * common database holds any row whose clase_dest differs from the literal in the filter. It runs
 * one query and records a warning result on the controller if any row comes back. It returns true
 * only when no such rows exist.
 */
using System;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSBindEvents : ProcesoDTSValidacionBase
    {
        public override string _Proceso => "Validación de personalizaciones de BINDEVENTS";
        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Modificaciones;
        public override bool _Validate()
        {
            string lcSql = string.Empty;
            DataTable ldatosBind = new DataTable();
            bool lbValidado = true;

            lcSql = "SELECT clase_dest " + Environment.NewLine +
            " FROM " + DB.SQLDatabase("COMUNES", "BINDEVENTS") + Environment.NewLine +
            " WHERE clase_dest != '_bindmodelos '";
            // If the query fails or yields no table, lbValidado stays true and no warning is
            // recorded.
            if (DB.SQLExec(lcSql, ref ldatosBind) && ldatosBind != null)
            {
                lbValidado = ldatosBind.Rows.Count == 0;
                if (!lbValidado)
                {
                    _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "La personalización de las modificaciones mediante BINDEVENTS quedarán desactivadas."));
                }
            }
            Functions._DisposeDatatable(ldatosBind);
            return lbValidado;
        }
        public ProcesoDTSBindEvents(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        {
        }
    }
}
