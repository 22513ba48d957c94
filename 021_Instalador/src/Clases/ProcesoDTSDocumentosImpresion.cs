/*
 * Rewrites print-document settings, with the work chosen by the action passed to _Execute. For
 * Gestion it clears the logo of every EMPRESA and ENTIDAD row and rewrites the report names in
 * FACTUCNF in the current year's database. For Comunes it copies REPLAN template rows in the
 * common database to companies and languages that have none. Failures are gathered as text in one
 * error string, and the run counts as successful only if that string ends empty.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;

namespace Instalador.Clases
{
    /// <summary>
    /// Proceso para la rectificación de los documentos de impresión (ventas, compras, pagarés).
    /// </summary>
    public class ProcesoDTSDocumentosImpresion: ProcesoDTSPostBase
    {
        /// <summary>
        /// ValidarReports turns each member into a FACTUCNF column name and value, in this
        /// declaration order, so renaming a member changes the SQL it writes.
        /// </summary>
        private enum TipoReport
        {
            Pediven,
            Albaven,
            Factuven,
            Ticket,
            Depoven,
            Presuven,
            Presuven2,
            Precom,
            Pedicom,
            Albacom,
            Factucom,
            Depocom,
            Envio,
            Envio2,
            Recibo,
            Rec_espe,
            Reccuota,
            Pagare,
            Letracnv,
            Hoja_rep,
            Entrega,
            Vale
        }

        private InfoGrupo _oInfoGrupo;

        private string _cDataBaseGestion
        {
            get
            {
                return _oInfoGrupo._EjercicioActual._bd;
            }
        }

        private string _cDataBaseComunes
        {
            get
            {
                return _oInfoGrupo._ComunesInfo._bd;
            }
        }

        public ProcesoDTSDocumentosImpresion()
        {
        }
        
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }

        /// <summary>
        /// Both Gestion and Comunes are listed, so the controller may run this process once for
        /// each action, and ConversionDocumentosImpresion does different work each time.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get 
            {
                List<AccionProcesoAdicional> accionProceso = new List<AccionProcesoAdicional>();
                accionProceso.Add(AccionProcesoAdicional.Gestion);
                accionProceso.Add(AccionProcesoAdicional.Comunes);
                return accionProceso;
            }
        }

        public override string _Descripcion
        {
            get { return "Conversión de los documentos de impresión (ventas, compras, pagarés)"; }
        }

        public override bool _EjecutarSiempre
        {
            get { return true; }
        }

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            // Both fields must be set before ConversionDocumentosImpresion runs, because it
            // branches on the action and reads every database name from the group.
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            return ConversionDocumentosImpresion();
        }

        private bool ConversionDocumentosImpresion()
        {
            string lcError = "";

            // Any action other than Gestion or Comunes does nothing and counts as a success, since
            // the error string stays empty.
            if (_oAction == AccionProcesoAdicional.Gestion)
            {
                ValidarCampoLogo(ref lcError);
                ValidarReports(ref lcError);
            }
            else if (_oAction == AccionProcesoAdicional.Comunes)
            {
                ValidarPlantillas(ref lcError);
            }
            if (!string.IsNullOrWhiteSpace(lcError))
            {
                NotificarError("ERROR Se ha producido un error durante la conversión de los documentos de impresión. " + Environment.NewLine +
                                lcError + ".");
            }
            
            return String.IsNullOrWhiteSpace(lcError);
        }

        private bool ValidarCampoLogo(ref string tcError)
        {
            // Both updates have no WHERE clause, so every row of EMPRESA and ENTIDAD gets the same
            // logo value.
            bool llResult = DB.SQLExec(" UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "EMPRESA") + Environment.NewLine +
                                       " SET logo = " + DB.SQLString(null) + ";" + Environment.NewLine +
                                       " UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "ENTIDAD") + Environment.NewLine +
                                       " SET logo = " + DB.SQLString(null));
            if (!llResult)
            {
                tcError = DB.Error_Message;
            }
            return llResult;
        }

        private bool ValidarReports(ref string tcError)
        {
            string lcField = "";
            string lcOpcionesMenu = "";
            string lcSetValues = "";

            foreach (int lnValue in Enum.GetValues(typeof(TipoReport)))
            {
                TipoReport loReport;
                if (Enum.TryParse(lnValue.ToString(), out loReport))
                {
                    // Column and value both start as the upper-case member name, e.g. Presuven2
                    // gives PRESUVEN2 = 'PRESUVEN2'. Only Depocom and Hoja_rep write to other
                    // columns, DEPCOM and REPARTO, still with the values DEPOCOM and HOJA_REP.
                    lcField = lcOpcionesMenu = loReport.ToString().ToUpper().Trim();
                    if (loReport == TipoReport.Depocom)
                    {
                        lcField = "DEPCOM";
                    }
                    else if (loReport == TipoReport.Hoja_rep)
                    {
                        lcField = "REPARTO";
                    }

                    lcSetValues += (String.IsNullOrWhiteSpace(lcSetValues)) ? " SET " : ",";
                    lcSetValues += lcField + " = " + DB.SQLString(lcOpcionesMenu) + Environment.NewLine;
                }
            }

            // There is no WHERE clause, so every FACTUCNF row is updated; TIPO_IMP_PAGARE is
            // appended after the enum columns.
            bool llResult = DB.SQLExec(" UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "FACTUCNF") + Environment.NewLine +
                                       lcSetValues +
                                       ",TIPO_IMP_PAGARE = " + DB.SQLString(1));
            if (!llResult)
            {
                tcError = DB.Error_Message;
            }
            return llResult;
        }

        private bool ValidarPlantillas(ref string tcError)
        {
            bool llResult = false;
            int ln = 0;

            DataTable ldtEmpresa = new DataTable();
            DataTable ldtIdioma = new DataTable();
            DataTable ldtReplanTemp = new DataTable();
            ObtenerDatos("EMPRESA", "codigo", ref ldtEmpresa);
            ObtenerDatos("IDIOMA", "codigo, empresa", ref ldtIdioma);
            // Also sets ln to one more than the highest REPLAN id, which is the first id for new
            // rows.
            ObtenerReplan(_oInfoGrupo._ComunesInfo._bd, ref ldtReplanTemp, ref ln);

            // With no template rows there is nothing to copy, so the method ends with success.
            if (ldtReplanTemp == null || ldtReplanTemp.Rows.Count == 0)
            {
                return true;
            }

            string lcInsert = "";
            foreach (DataRow dr in ldtEmpresa.Rows)
            {
                var lcEmpresa = Convert.ToString(dr["codigo"]);
                string lcIdioma = "";
                // A company with no REPLAN row at all gets a copy of every template row, with the
                // language argument empty.
                if (ldtReplanTemp.AsEnumerable().Where(x => Convert.ToString(x["empresa"]) == lcEmpresa).Count() == 0)
                {
                    InsertReplan(ldtReplanTemp, lcEmpresa, lcIdioma, ref lcInsert, ref ln);
                }
            }
            if (!string.IsNullOrWhiteSpace(lcInsert))
            {
                llResult = DB.SQLExec(lcInsert);
                if (!llResult)
                {
                    tcError = DB.Error_Message;
                }
            }

            // The second pass reuses the same id counter, so its ids follow on from the first
            // pass. The template table is not reread, so it does not include the rows just
            // inserted.
            lcInsert = "";
            foreach (DataRow dr in ldtIdioma.Rows)
            {
                var lcEmpresa = Convert.ToString(dr["empresa"]);
                var lcIdioma = Convert.ToString(dr["codigo"]);
                // A language code that matches no idi_plan value gets copies of all templates for
                // that language's company.
                if (ldtReplanTemp.AsEnumerable().Where(x => Convert.ToString(x["idi_plan"]) == lcIdioma).Count() == 0)
                {
                    InsertReplan(ldtReplanTemp, lcEmpresa, lcIdioma, ref lcInsert, ref ln);
                }
            }
            if (!string.IsNullOrWhiteSpace(lcInsert))
            {
                llResult = DB.SQLExec(lcInsert);
                if (!llResult)
                {
                    // The message is appended, so a failure in both passes keeps both messages.
                    // The returned value is that of the last batch run.
                    tcError += DB.Error_Message;
                }
            }

            Functions._DisposeDatatable(ldtEmpresa);
            Functions._DisposeDatatable(ldtIdioma);
            Functions._DisposeDatatable(ldtReplanTemp);
            return llResult;
        }

        private void InsertReplan(DataTable ldtReplan, string lcEmpresa, string lcIdioma, ref string tcInsert, ref int tnMax)
        {
            string lcGrupo = this._oInfoGrupo._ComunesInfo._bd;
            foreach (DataRow dr in ldtReplan.Rows)
            {
                // Adds one INSERT per template row to the shared batch, each taking the next id
                // and passing DB.SQLTrue() for predet. Example: with ids up to 7 and three
                // templates, ids 8, 9 and 10 are used and tnMax ends at 11.
                tcInsert += "\r\n" +
                             " insert into " + DB.SQLDatabaseReal(lcGrupo, "REPLAN") + " \r\n" +
                             " (id, idi_plan, empresa, nombre, fichero, tipo, observa, predet)\r\n" +
                             " values \r\n" +
                             " (" + DB.SQLString(tnMax) + ", " + DB.SQLString(lcIdioma) + ", " + DB.SQLString(lcEmpresa) + ",  \r\n" +
                              " " + DB.SQLString(dr["nombre"]) + ", " + DB.SQLString(dr["fichero"]) + ",\r\n" +     
                              " " + DB.SQLString(dr["tipo"]) + ", " + DB.SQLString(dr["observa"]) + ", " + DB.SQLTrue() + ");";
                tnMax++;
            }
        }

        private void ObtenerDatos(string tcTabla, string lcCampos, ref DataTable ldTemp)
        {
            // Companies and languages are read from the first financial year in _dicEjer, not from
            // the current one.
            string lcGrupo = _oInfoGrupo._dicEjer.First().Value._bd;
            ldTemp = new DataTable();
            DB.SQLExec("select " + lcCampos + " from " + DB.SQLDatabaseReal(lcGrupo, tcTabla), ref ldTemp) ;
            if (ldTemp == null)
            {
                ldTemp = new DataTable();
            }   
        }

        private void ObtenerReplan(string tcBd, ref DataTable ldTemp, ref int tnMax)
        {
            ldTemp = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabaseReal(tcBd, "REPLAN"), ref ldTemp);
            if (ldTemp == null)
            {
                ldTemp = new DataTable();
            }
            // The id column must be an integer. With an empty table the counter starts at 1;
            // otherwise it starts at the maximum plus one, e.g. a maximum of 7 gives 8.
            tnMax = ldTemp.Rows.Count > 0 ? ldTemp.AsEnumerable().Max(x => x.Field<int>("id")) : 0;
            tnMax += 1;
        }
    }
}
