/*
 * Issues fixed informational warnings for two specific modules found in the common MODULOS table.
 * EWGESTDOC produces a notice about document-management links. LOTES produces a notice that
 * multi-production and incident handling are not supported. The check never fails; it only records
 * warnings.
 */
using System;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSModulosInstalados : ProcesoDTSValidacionBase
    {
        public override string _Proceso => "Validación de los módulos de Gestión documental";
        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.Configuracion;

        public override bool _Validate()
        {
            string lcSql = string.Empty;
            DataTable ldatosModulos = new DataTable();
            bool lbValidado = true;

            lcSql = "SELECT nombre " + Environment.NewLine +
            " FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + Environment.NewLine +
            " WHERE nombre = 'EWGESTDOC' or nombre = 'LOTES'";
            // The WHERE clause already restricts the rows to these two names. Values are trimmed
            // before the switch, so padded names still match.
            if (DB.SQLExec(lcSql, ref ldatosModulos) && ldatosModulos != null && ldatosModulos.Rows.Count > 0)
            {
                string lcModulo = string.Empty;
                foreach (DataRow ldrModulo in ldatosModulos.Rows)
                {
                    lcModulo = Convert.ToString(ldrModulo["nombre"]).Trim();
                    switch (lcModulo)
                    {
                        case "EWGESTDOC":
                            _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "Los documentos de la Gestión documental que están enlazados a varios documentos a la vez no se contemplan."));
                            break;
                        case "LOTES":
                            _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Aviso, "En el módulo de Trazabilidad no se contempla la multiproducción ni la gestión de incidencias. La multiproducción se desactivará, en el caso de estar activada."));
                            break;
                    }
                }
            }

            Functions._DisposeDatatable(ldatosModulos);
            // lbValidado is never changed, so the result is always true whatever the query
            // returns.
            return lbValidado;
        }
        public ProcesoDTSModulosInstalados(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        {
        }
    }
}
