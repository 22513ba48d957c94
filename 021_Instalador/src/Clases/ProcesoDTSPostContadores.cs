/*
 * Makes sure every company in the current management database has a SERIES counter row for every
 * series code in the LETRAS table of the source comunes database. Each company-and-series pair is
 * passed to _GenerarContadores. Both lists are read up front, and either read failing is reported
 * and ends the process before anything is inserted.
 */
using System.Collections.Generic;
using System.Data;

namespace Instalador.Clases
{
    public class ProcesoDTSPostContadores : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        public override TipoProcesoAdicional _TipoProceso { get => TipoProcesoAdicional.PostProceso; }
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                var laAcciones = new List<AccionProcesoAdicional>();
                laAcciones.Add(AccionProcesoAdicional.Gestion);
                return laAcciones;
            }
        }

        public override string _Descripcion => "Revisión contadores";
        public override bool _EjecutarSiempre => true;
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            return ActualizarContadorSeries();
        }

        private bool ActualizarContadorSeries()
        {
            string lcError = "";
            bool lbRet = true;

            DataTable loTableSerie = new DataTable();
            DataTable loTableEmpresa = new DataTable();

            lbRet = DB.SQLExec($@"
                    Select codigo from {DB.SQLDatabaseReal(_oInfoGrupo._ComunesInfo._bdOrigen, "LETRAS")}
                    ", ref loTableSerie);
            if (!lbRet)
            {
                NotificarError("ERROR Se ha producido un error recuperando las series de documentos");
                return false;
            }

            lbRet = DB.SQLExec($@"
                    Select codigo from {DB.SQLDatabaseReal(_cDataBaseGestion, "EMPRESA")}
                    ", ref loTableEmpresa);
            if (!lbRet)
            {
                NotificarError("ERROR Se ha producido un error recuperando las empresas");
                return false;
            }

            // lcEmpresa holds a LETRAS series code and is passed as the letter, while
            // lcCodigoEmpresa is the company. Example: two series and three companies give six
            // calls, each trying document types 1 to 8.
            foreach (DataRow row in loTableSerie.Rows)
            {
                var lcEmpresa = row["codigo"].ToString();
                foreach (DataRow rowEmpresa in loTableEmpresa.Rows)
                {
                    var lcCodigoEmpresa = rowEmpresa["codigo"].ToString();

                    // && short-circuits, so after the first failing pair no further pairs reach
                    // _GenerarContadores. lcError is passed by reference and gathers messages
                    // across calls.
                    lbRet = lbRet && _GenerarContadores(_cDataBaseGestion, lcCodigoEmpresa, lcEmpresa, ref lcError);
                    if (!lbRet && !string.IsNullOrWhiteSpace(lcError))
                    {
                        NotificarError("ERROR Se ha producido un error generando contadores. " + lcError);
                    }

                }
            }

            return lbRet;
        }
    }
}
