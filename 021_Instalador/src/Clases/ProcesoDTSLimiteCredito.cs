/*
 * For each company code in the EMPRESA table of the first exercise database in _dicEjer, calls
 * main_s50._ActualizarDatosLimiteCredito with Params._RutaDllsUpdate. The process is offered for
 * the Manual action only, but _Execute ignores the action it receives. A failing company sets the
 * result to false and notifies an error, and the loop continues with the rest.
 */
using Instalador.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
    public class ProcesoDTSLimiteCredito : ProcesoDTSPostBase
    {
        /// <summary>
        /// Assigned in _Execute before ActualizarCredito reads _dicEjer from it.
        /// </summary>
        private InfoGrupo _oInfoGrupo;

        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }
        public ProcesoDTSLimiteCredito()
        {
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> oAcciones = new List<AccionProcesoAdicional>();
                oAcciones.Add(AccionProcesoAdicional.Manual);
                return oAcciones;
            }
        }

        public override string _Descripcion
        {
            get
            {
                return "Actualización límite crédito";
            }
        }

        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;

            return ActualizarCredito();
        }

        private bool ActualizarCredito()
        {
            bool ok = true;
            string value = string.Empty;
            DataTable dtEmpresas = new DataTable();
            // Uses the first entry of _dicEjer as the source of the company list; First() throws
            // if the dictionary is empty.
            string dataBaseEjerGesBase = _oInfoGrupo._dicEjer.First().Value._bd;

            // If the query fails, ok is false; if it returns no rows, ok stays true and no company
            // is processed.
            ok = DB.SQLExec("SELECT codigo " + Environment.NewLine +
                            " FROM " + DB.SQLDatabaseReal(dataBaseEjerGesBase, "EMPRESA"), ref dtEmpresas);
            // Actualizar plazos por cada empresa
            if (ok && dtEmpresas != null && dtEmpresas.Rows.Count > 0)
            {
                foreach (DataRow dr in dtEmpresas.Rows)
                {
                    string cEmpresa = Convert.ToString(dr["codigo"]);
                    // Each call gets the update path and one company code, and its error text is
                    // taken from main_s50._ErrorString.
                    if (!main_s50._ActualizarDatosLimiteCredito(Params._RutaDllsUpdate, cEmpresa))
                    {
                        ok = false;
                        NotificarError("ERROR Se ha producido un error al actualizar límite de crédito. " + Environment.NewLine + main_s50._ErrorString + ".");
                    }
                }
            }
            Functions._DisposeDatatable(dtEmpresas);
            return ok;
        }
    }
}
