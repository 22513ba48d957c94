/*
 * Maintains a company record and the option and model tables that hang off it. Exercise helpers
 * list the company's other exercises and check whether the company still exists in them. That
 * check decides which shared tables _Delete keeps when it cascades a deletion across the COMUNES,
 * GESTION and module databases. Other methods seed model rows in MODVARIO and MODTIPO, write
 * changed IVA-soportado counters, apply the side effects of general options as they are saved, and
 * toggle per-company flags in CONTADOR and FLAGS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


using brinoria.ewbase.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.netvfp;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.docsven;

using brinoria.images;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Linq;
using brinoria.functions.Clases.DiccionariosLoader;
namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IGestionTipoIVA
    {
        #region Metodos y funciones

        /// <summary>
        /// Returns false when no other exercise is available, including when building the list
        /// failed and it came back null. Otherwise it runs the company lookup through SQLExecEjer
        /// with those exercise keys and returns true when at least one row comes back.
        /// </summary>
        private bool ExisteEmpresaEjercicios()
        {
            bool exisemp = false;
            List<string> ejercicios = CrearEjerciciosLista();

            if (ejercicios == null || ejercicios.Count == 0)
                return exisemp;

            DataTable rowsEjer = new DataTable();

            DB.SQLExecEjer("" +
                           " SELECT codigo " +
                           " From [multiples_ejercicios].dbo.empresa " +
                           " where codigo = " + DB.SQLString(_Codigo), ref rowsEjer, ejercicios.ToArray());

            exisemp = rowsEjer != null && rowsEjer.Rows.Count > 0;

            FUNCTIONS._DisposeDatatable(rowsEjer);

            return exisemp;
        }

        /// <summary>
        /// Takes the keys of DB._oAliasDBEjer, drops the one equal to the current exercise wc_any,
        /// and sorts the rest as strings. For example, keys "2022", "2023" and "2024" with wc_any
        /// 2024 give ["2022", "2023"].
        /// </summary>
        private List<string> CrearEjerciciosLista()
        {
            List<string> RETORN = null;

            try
            {
                // Both the keys and wc_any go through Convert.ToInt16, so a non-numeric or
                // out-of-range key throws here and ends in the catch below.
                RETORN = DB._oAliasDBEjer.AsEnumerable().Where(x => Convert.ToInt16(x.Key) != Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any"))).Select(y => y.Key).OrderBy(c => c).Select(c => c).ToList(); ;
            }
            catch (Exception ex) {
                // A failure is logged and reported as null rather than as an empty list, so
                // callers must test for both.
                RETORN = null;
                DB.Registrar_Error(new Exception("Error al obtener lista ejercicios ' (" + ex.Message + ").")); 
            }

            return RETORN;
        }

        /// <summary>
        /// Maps each key to a comma-separated list of two-digit codes. For example, "DED_01"
        /// expands to the six codes 01, 02, 03, 11, 12 and 13.
        /// </summary>
        private Dictionary<string, string> configuracionModelo303()
        {
            return new Dictionary<string, string>()
            {
                 {"DEV_01","01"}, {"DEV_02","02"}, {"DEV_03","03"}, {"DEV_04","04,05,06"}, {"SER_01","11,12,13"}, {"DED_01","01,02,03,11,12,13"}, {"DED_03","04,05,06"}
            };
        }

        /// <summary>
        /// Inserts one MODTIPO row for the current company (_Codigo) and returns the SQLExec
        /// result. tnLinea is quoted through SQLString like the text columns.
        /// </summary>
        private bool insertModTipo(string tcModelo, string tcTipo, string tcTipo_Iva, int tnLinea)
        {
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "MODTIPO") + " (empresa,"
                                                                                    + " modelo,"
                                                                                    + " tipo, "
                                                                                    + " tipo_iva, "
                                                                                    + " linea) "
                                                                                    + " VALUES ("
                                                                                    + DB.SQLString(_Codigo) + ","
                                                                                    + DB.SQLString(tcModelo) + ","
                                                                                    + DB.SQLString(tcTipo) + ", "
                                                                                    + DB.SQLString(tcTipo_Iva) + ", "
                                                                                    + DB.SQLString(tnLinea) + " )"
                );
        }

        /// <summary>
        /// Seeds the model 190 rows in MODVARIO only when the company has none yet and the G_CONTRI
        /// codes could be read. If either query fails, nothing is inserted.
        /// </summary>
        private void crearConfiguracionModelosRetenciones()
        {
            DataTable rowRetenciones = new DataTable();
            DataTable rowModVario = new DataTable();
            Dictionary<string, List<string>> diccionario = new Dictionary<string, List<string>>();
            if (DB.SQLExec("SELECT valor from " + DB.SQLDatabase("GESTION", "MODVARIO") + " WHERE empresa = " + DB.SQLString(_Codigo) + " AND modelo = '190'", ref rowModVario) &&
                 rowModVario.Rows.Count == 0 &&
                 DB.SQLExec("SELECT codigo from " + DB.SQLDatabase("COMUNES", "G_CONTRI"), ref rowRetenciones))
            {
                diccionario = configuracionModelosRet();
                foreach (KeyValuePair<string, List<string>> variosModelo in diccionario)
                {
                    List<string> datos = variosModelo.Value;
                    // Each entry is [group code, line number]. An entry with fewer than two items
                    // is skipped.
                    if (datos.Count() > 1)
                    {
                        string GlcodGrupo = datos[0];
                        // An entry is inserted only if its group code exists in G_CONTRI. For
                        // example, "alquiler" → ["05", "10"] becomes the row ('190', 'alquiler',
                        // '05', 10) when code "05" is present.
                        if (rowRetenciones.AsEnumerable().ToList().Where(myRow => myRow.Field<string>("codigo") == GlcodGrupo).Count() > 0)
                        {
                            int GnlinModVario = Convert.ToInt16(datos[1]);
                            insertModVario("190", variosModelo.Key, GlcodGrupo, GnlinModVario);
                        }
                    }
                }
            }
            // The tables are cleared and disposed on every path, including when the guard above
            // was false.
            diccionario.Clear();
            rowRetenciones.Clear();
            rowModVario.Clear();
            rowRetenciones.Dispose();
            rowModVario.Dispose();
        }

        /// <summary>
        /// Each value lists the G_CONTRI group code first and the MODVARIO line number second, as
        /// text. crearConfiguracionModelosRetenciones reads them in that order.
        /// </summary>
        private Dictionary<string, List<string>> configuracionModelosRet()
        {
            return new Dictionary<string, List<string>>()
            {
                {"actividi", new List<string>(){"02","3"}}, {"alquiler", new List<string>(){"05","10"}}, {"partidi", new List<string>(){"04","5"}} ,{"trabadi", new List<string>(){"01","1"}}
            };
        }

        /// <summary>
        /// Inserts one MODVARIO row for the current company. The G_CONTRI code goes into the valor
        /// column and tnLinea is quoted through SQLString.
        /// </summary>
        private bool insertModVario(string tcModelo, string tcTipo, string tcG_Contri, int tnLinea)
        {
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "MODVARIO") + " (empresa,"
                                                                                      + " modelo,"
                                                                                      + " tipo, "
                                                                                      + " valor, "
                                                                                      + " linea) "
                                                                                      + " VALUES ("
                                                                                      + DB.SQLString(_Codigo) + ","
                                                                                      + DB.SQLString(tcModelo) + ","
                                                                                      + DB.SQLString(tcTipo) + ", "
                                                                                      + DB.SQLString(tcG_Contri) + ", "
                                                                                      + DB.SQLString(tnLinea) + " )"
                );
        }

        /// <summary>
        /// Writes only the counters the user changed, meaning rows whose contador no longer equals
        /// contador_inicial when both are compared as strings.
        /// </summary>
        private bool _SaveContadoresIvaSoportado()
        {
            string lcSQLPattern;
            string lcSQL = "";


            foreach (DataRow oRow in _ContadoresIvaSoportado.Rows)
            {
                if (Convert.ToString(oRow["contador"]) != Convert.ToString(oRow["contador_inicial"]))
                {
                    // Serie "00" is stored in EMPRESA.ORDEN. Every other serie updates ORD_SOP,
                    // matched by empresa, serie and tipodoc.
                    if (Convert.ToString(oRow["serie"]) == "00")
                    {
                        lcSQLPattern = "UPDATE {0} SET ORDEN = {1} WHERE CODIGO = {2} ";
                        lcSQL += string.Format(lcSQLPattern, DB.SQLDatabase("GESTION", "EMPRESA"), oRow["contador"], DB.SQLString(_Codigo)) + ";";
                    }
                    else
                    {
                        lcSQLPattern = "UPDATE {0} SET CONTADOR = {1} WHERE EMPRESA = {2} AND SERIE = {3} AND TIPODOC = {4} ";
                        // Each statement is appended with a trailing ";". For example, two changed
                        // rows produce "UPDATE ... ;UPDATE ... ;", and that batch goes to the
                        // database in a single SQLExec call.
                        lcSQL += string.Format(lcSQLPattern, DB.SQLDatabase("GESTION", "ORD_SOP"), oRow["contador"], DB.SQLString(_Codigo), DB.SQLString(oRow["serie"]), oRow["tipodoc"]) + ";";
                    }
                }
            }
            // The database is not called at all when no counter changed.
            if (!string.IsNullOrWhiteSpace(lcSQL))
                DB.SQLExec(lcSQL);

            return true;
        }

        /// <summary>
        /// Guarda todos los datos del Tab para la facturación electrónica
        /// </summary>
        /// <returns></returns>
        public bool _SaveCertificado()
        {
            // Passes the CFGFACT field list by ref, keyed by _Codigo in the GESTION database, so
            // _SaveLista can update the list in place.
            bool RETORN = _SaveLista("GESTION", "CFGFACT", _Codigo, ref _lisCamposCFGFACT, false);
            return RETORN;
        }

        /// <summary>
        /// Does nothing unless the saved company is the active one in wc_empresa. In that case it
        /// reloads the dictionaries and then asks VFP to reload the company.
        /// </summary>
        private void _Actualizar_Variables_Globales()
        {
            // Actualizamos dinámicamente el nombre de la empresa
            if (_Codigo == Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))
            {
                DiccionariosLoader.ReCargarDiccionarios();
                //Actualizar parámetros
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                {
                    object[] parametros;
                    parametros = new object[1];
                    parametros[0] = _Codigo;

                    NETVFP._Ejecutar_Funcion_VFP("Sage50_CambiarEmpresa", parametros, false);
                }
                else
                    NETVFP._Ejecutar_Funcion_VFP("wo_pripal.Carga_Empresa", null, false);
                if (_Codigo == Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")))
                {
                    // Assigns the active company code through an empty value and then back to the
                    // same code, so the global _Empresa._Codigo is set twice.
                    string idEmpresaSocket = _Codigo;
                    EW_GLOBAL._Empresa._Codigo = "";

                    EW_GLOBAL._Empresa._Codigo = idEmpresaSocket;
                }
            }
        }

        /// <summary>
        /// Deletes the rows of tcDatabase.tcTable that match tcWhere, which is appended after WHERE
        /// verbatim. On failure it sets _Error_Message with the company and table and returns
        /// false.
        /// </summary>
        private bool Delete_Table(string tcDatabase, string tcTable, string tcWhere)
        {

            bool llRetorno = false;
            string lcMotivo = "";
            llRetorno = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(tcDatabase, tcTable) + " WHERE " + tcWhere);
            if (!llRetorno)
                _Error_Message = "Error al borrar los registros con la empresa '" + _Codigo + "' en la tabla '" + tcTable + "' ";


            return llRetorno;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override bool _Delete()
        {

            bool llRetorno = false;
            string sqlWhere;
            string lcWhereConCod;
            string lcX2;
            DataTable dtbAux = new DataTable();
            List<string> listTablesMem = new List<string>();

            ActualizarBarraProgreso();

            // The count includes the company being deleted. With exactly one non-consolidated
            // company, nothing is deleted and the method returns false with _Error_Message set.
            if (_GetEmpresas(string.Format(" TIPO <> '{0}'", Convert.ToString(TipoEmpresa.Consolidada)), "*").Rows.Count > 1)
            {
                // Contacts are removed only for a company that was already saved, not one still
                // being entered. Any exception, including from Substring when DbComunes is shorter
                // than 8 characters, is logged and does not stop the deletion.
                if (_Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    try
                    {
                        Overdrive od = new Overdrive(DB.DbComunes.Trim().Substring(4, 4), false);
                        od.DeleteDataSetContacts(Convert.ToString(_Codigo), "", "");
                    }
                    catch (Exception ex)
                    {
                        DB.Escribir_En_Log_Error(DB.Modo_Registro.Registro_Error, ex, "", 0);
                    }
                }

                ActualizarBarraProgreso();
                // ContadoresSerie maintainers are taken out of _ListewManteTRel around
                // base._Delete and put back afterwards.
                CheckManteTRelInicio();
                llRetorno = base._Delete();
                CheckManteTRelFin();
                ActualizarBarraProgreso();

                // All cascaded deletes below run only if the base record delete succeeded.
                if (llRetorno)
                {
                    TalteTixDelete();

                    sqlWhere = "empresa = " + DB.SQLString(_Codigo) + " ";

                    // COMUNES tables, filtered by empresa. The ones in exceptTablesSL are kept
                    // when the company still exists in another exercise.
                    List<string> listTablesSave = new List<string>()
                        {"BLOQUEOS", "PREVIS", "PREVI_CL", "PREVIOBS", "STOCKENV", "CUOTAS", "DATA_IV2", "OPCEMP", "DATA_RE2",
                            "ACC_HIST", "CFGBABEL", "ESCALADO", "EMGRUPOS", "PLSEPA_C", "PLSEPA_D" };
                    // GESTION tables, deleted by empresa except for the SN_ tables and the extra
                    // CONSOLID pass handled in the loop.
                    List<string> listTables = new List<string>()
                        { "ACCESOS","MENUS","ALB_FPAG","ASIDEFSE","ASIENTOS","ASIULT","BAL1","BAL2","D_ALBARE",
                            "C_ALBARE","D_ALBATR","C_ALBATR","D_ALBCOM","C_ALBCOM","D_ALBDEP","C_ALBDEP","D_ALBVEN","C_ALBVEN",
                            "D_PEDICO","C_PEDICO","D_PEDIVE","C_PEDIVE","REGULARI","STOCKINI","CONTACNF","OTRASIEN","PAGARE_C",
                            "PAGARE_P","REMESA","RETREPER","RETSOPOR","SALDOS","IVAREPER","IVASOPOR","LLIS_PER","MESES","CONSOLID",
                            "FACTUCNF","CONTACNF","C_PRESUV","D_PRESUV","IDIOMA","CONTADOR","FLAGS","CODIGOS","PORTES","PORTESC",
                            "STOCKS","SERIES","DATA_IVA","ENVIOETI","GAS_ALB","REP_GAS","D_PACKLI","C_PACKLI","ENTREGAS","D_PROD",
                            "C_TRANS","D_TRANS","C_TRANS","DALBDAT","STOCK_ES","TRABAJOS","VENSER","ALBV_ADI","PEDV_ADI","DEPV_ADI",
                            "PRES_ADI","FRACEE","LIMITS","MULTICA2","CONTADO","CFGFACT","TREBALL","DEPSER","ALB_FPA2","PROMCONF",
                            "PUNT_CLI","PUNT_LIQ","PUNT_INI","DEFPROMO","CUO_ALB","STOCKS2","ENTRE_PV","CONCILIA","CONCIASI","TCPS",
                            "CONTROL","CONTAPRE1","CONTAPRE2","DATA_RET","LLIS_RET","MOD303","MOD347I","MOD349R","MODCONFI","MODEXPOR",
                            "MODRECTI","MODREGIS","MODTIPO","MODVARIO","ORD_SOP","MODCCAN","SN_EMPRESA","SN_SINCLOG" };
                    //TABLAS LICENCIAS
                    List<string> tablesLicensing = new List<string>()
                        { "DC_A1", "DC_A1D", "DC_A2", "DC_A3", "DC_A4", "DC_A5", "DC_A6", "DC_A7",
                          "DC_ADM", "DC_BS", "DC_DBI", "DC_DBII", "DC_EMPRE", "DC_FOR", "DC_INSP", "DC_INSTD", "DC_PF25", "DC_PFAS",
                          "DC_PFIND", "DC_PYG", "DC_COVID", "DC_SERVT"};

                    // For each module database, the tables that are kept when the company still
                    // exists in another exercise.
                    Dictionary<string, List<string>> listTablesAlias = new Dictionary<string, List<string>>
                    { {
                            "AMORTIZA", new List<string>(){"CFG_ADDON", "PARTINVE", "PLANAMOR", "TABLA_AM", "TABLA_FI"}

                    },
                        { "FACTUCERT", new List<string>(){"CFG_ADDON", "MODELOS"}

                    },
                        { "GAPED", new List<string>(){"CFG_STATUS", "ESTADOS"}

                    },
                        { "IMEXASI", new List<string>(){"CFG_ADDON", "CFG_ISV"}

                    },
                        { "INFORAUT", new List<string>(){"IACONFIG", "IAEMADEF", "IAEMAPR", "IAFECHA", "IAOPCEMP", "IAOPCFORM",
                            "OPCEMP"}

                    },
                        { "LOTES", new List<string>(){"CONFIGURA", "CONFRECE", "CONTADOR", "REVCONF"}

                    },
                        { "OFFLINE", new List<string>(){"EMPEXCLU"}

                    },
                        { "RGPD", new List<string>(){"DELEGADOS", "TRATAENT"}

                    },
                        { "SERVICES", new List<string>(){"CFG_ADDON", "EMPRESA"}

                    },
                        { "TPV", new List<string>(){"CAJ_FCOB", "CANALES", "CONFIGERP", "CONFTICK", "CONFTPV", "CONFVAL", "DELEG_ALM", "DELEG_CAJA", "DELEG_DEL", "DELEGACION",
                            "ENLACE_ERP", "OPCEMP", "PVPAGRUP", "SUPERFTP"}}

                    };


                    List<string> exceptTablesSL = new List<string>() { "OPCEMP", "CUOTAS", "CFGBABEL", "ESCALADO", "PLSEPA_C", "PLSEPA_D" };


                    if (!_Torbetro)
                        _ReportTemplates._RemoveRelTemplate(_Codigo);

                    // Module tables that are never cleared, whatever their columns.
                    List<string> listTablesSupress = new List<string>() { "BARRAS", "BINDEVENTS", "CABEZERA", "CONFIG", "DBF_MS", "INFORMES", "MODULOS"
                        ,"FORMULS","TABSYS" };
                    bool existEmpresaEjercicios = ExisteEmpresaEjercicios();

                    foreach (string table in listTablesSave)
                    {
                        lcWhereConCod = sqlWhere;

                        // A table is deleted unless the company exists in another exercise and the
                        // table is in exceptTablesSL. The comparison uses the trimmed, upper-cased
                        // name.
                        if (!existEmpresaEjercicios || !exceptTablesSL.Contains((table).Trim().ToUpper()))
                        {
                            if (table == "PREVIS" || table == "PREVI_CL" || table == "PREVIOBS")
                            {
                                // The PREVIS tables lose only the rows for the year of
                                // wd_periodoini, which falls back to today. For example, a period
                                // start in 2024 adds "AND periodo = '2024'".
                                DateTime periodoIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);

                                lcWhereConCod += " AND periodo = " + DB.SQLString(periodoIni.Year);
                            }
                            if (table == "EMGRUPOS")
                            {
                                // EMGRUPOS rows are limited to the current group (wc_grupo) and
                                // exercise (wc_any).
                                lcWhereConCod += " AND grupo = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_grupo")) +
                                                " AND ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")) + " ";
                            }

                            bool sqlDeleteResult = Delete_Table("COMUNES", table, lcWhereConCod);

                            if (!sqlDeleteResult)
                                return false;
                            ActualizarBarraProgreso();
                        }
                    }

                    lcWhereConCod = sqlWhere;
                    foreach (string table in listTables)
                    {
                        // The SN_ tables key the company differently. SN_EMPRESA uses codigo and
                        // SN_SINCLOG uses empresa. Both are also limited to servicio = 2, and the
                        // filter is reset to the empresa one afterwards.
                        if (table == "SN_EMPRESA" || table == "SN_SINCLOG")
                        {
                            if (table == "SN_EMPRESA")
                            {
                                lcWhereConCod = " codigo = " + DB.SQLString(_Codigo) + " ";
                            }
                            else
                            {
                                lcWhereConCod = " empresa = " + DB.SQLString(_Codigo) + " ";
                            }
                            lcWhereConCod += " and servicio = " + 2.ToString();

                            bool sqlDeleteResult = Delete_Table("GESTION", table, lcWhereConCod);

                            if (!sqlDeleteResult)
                                return false;
                            lcWhereConCod = sqlWhere;
                        }
                        else
                        {
                            bool sqlDeleteResult = Delete_Table("GESTION", table, lcWhereConCod);

                            if (!sqlDeleteResult)
                                return false;

                            // CONSOLID is cleared a second time for rows whose seccion equals the
                            // company code.
                            if (table == "CONSOLID")
                            {
                                lcWhereConCod = "seccion = " + DB.SQLString(_Codigo) + " ";
                                sqlDeleteResult = Delete_Table("GESTION", table, lcWhereConCod);

                                if (!sqlDeleteResult)
                                    return false;

                                lcWhereConCod = sqlWhere;
                            }
                        }


                        ActualizarBarraProgreso();

                    }

                    // Licensing tables key the company by codigo instead of empresa.
                    foreach (string table in tablesLicensing)
                    {
                        lcWhereConCod = "codigo = " + DB.SQLString(_Codigo) + " ";

                        bool sqlDeleteResult = Delete_Table("GESTION", table, lcWhereConCod);

                        if (!sqlDeleteResult)
                            return false;

                        lcWhereConCod = sqlWhere;

                        ActualizarBarraProgreso();
                    }



                    // Lists the module databases. Each one's tables are enumerated through
                    // DB.SQLDatabaseTables.
                    DB.SQLExec("SELECT nombre FROM " + DB.SQLDatabase("COMUNES", "MODULOS"), ref dtbAux);

                    foreach (DataRow oRow in dtbAux.Rows)
                    {
                        lcX2 = Convert.ToString(oRow["nombre"]).Trim();

                        listTablesMem = DB.SQLDatabaseTables(lcX2);
                        List<string> exceptTables = null;
                        // exceptTables stays null for modules without an entry in listTablesAlias,
                        // so none of their tables are kept for that reason.
                        listTablesAlias.TryGetValue(lcX2, out exceptTables);

                        foreach (string table in listTablesMem)
                        {
                            if (exceptTables != null && existEmpresaEjercicios && exceptTables.Contains((table).Trim().ToUpper()))
                                continue;

                            // Only tables whose empresa column has the type "caracter" are
                            // cleared. Tables without such a column are not touched.
                            if (!listTablesSupress.Contains(table.ToUpper())
                                      && DB.SQLTipoCampo(lcX2.ToString(), table.ToString(), "empresa") == "caracter")
                            {
                                lcWhereConCod = sqlWhere;

                                // Tables that also have an ejercicio column lose only the current
                                // exercise's rows (wc_any).
                                if (DB.SQLExisteCampo(lcX2.ToString(), table.ToString(), "ejercicio"))
                                {
                                    lcWhereConCod += " AND ejercicio = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"));
                                }
                                bool sqlDeleteResult = Delete_Table(lcX2.ToString(), table.ToString(), lcWhereConCod);

                                if (!sqlDeleteResult)
                                    return false;
                            }
                        }

                        ActualizarBarraProgreso();
                    }

                    //BORRADO PAGOS APLAZADOS, SI EXISTE:

                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "VARIABLE") + " WHERE variable = " + DB.SQLString("APLAZAMIENTOVF" + _Codigo) + " ");
                }
            }
            else
            {
                // Reported through _Error_Message, and the method returns false.
                _Error_Message = string.Format("Para poder borrar la empresa {0} debería tener más de 1 empresa no consolidada ", _Nombre);
            }

            return llRetorno;
        }


        /// <summary>
        /// Copies _ListewManteTRel into _ManteTRelLista and removes every ContadoresSerie from the
        /// original. The loop runs over the copy, so the collection being changed is not the one
        /// being enumerated. CheckManteTRelFin relies on this snapshot.
        /// </summary>
        private void CheckManteTRelInicio()
        {
            _ManteTRelLista = new List<IManteTRel>();
            foreach (IManteTRel oTRel in _ListewManteTRel)
            {
                _ManteTRelLista.Add(oTRel);
            }
            foreach (IManteTRel oTRel in _ManteTRelLista)
            {
                if (oTRel is ContadoresSerie)
                {
                    _ListewManteTRel.Remove(oTRel);
                }
            }
        }

        /// <summary>
        /// Puts back only the ContadoresSerie entries from the snapshot and calls _Load on each, so
        /// they reload after the base delete. It does nothing when there is no snapshot or it is
        /// empty.
        /// </summary>
        private void CheckManteTRelFin()
        {
            if (_ManteTRelLista == null || !_ManteTRelLista.Any())
                return;

            foreach (IManteTRel oTRel in _ManteTRelLista)
            {
                if (oTRel is ContadoresSerie)
                {
                    _ListewManteTRel.Add(oTRel);
                    oTRel._Load();
                }
            }
        }

        /// <summary>
        /// Switches the connection to "zallavia" and then processes only the option rows flagged
        /// modificado or asistente. For each row, some codes trigger side effects, and _SetOpcEmp
        /// stores the row's ESTADO for the current company.
        /// </summary>
        private bool _SaveOpcionesGenerales()
        {
            bool RETORN = true;

            DB.SQLChangeConnection("zallavia", false);

            //Actualizar parametros 
            if (_oOpcionesGenerales != null)
            {
                // When _oOpcionesGenerales is null, nothing is saved and the method still returns
                // true.
                DataRow[] rows = _oOpcionesGenerales.Select("modificado = true or asistente = true");

                for (int GnIndex = 0; GnIndex < rows.GetLength(0); GnIndex++)
                {
                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 9085)
                    {
                        // The message names "clásico" when ESTADO is true and "nuevo" when it is
                        // false. It is informational only and does not change the option.
                        FUNCTIONS._MessageBox(string.Format("Para cargar el sistema de menús {0} debe reiniciar el programa.", Convert.ToBoolean(rows[GnIndex]["ESTADO"]) ? "clásico" : "nuevo"),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 50010)
                    {
                        FUNCTIONS._MessageBox(string.Format("Los cambios en la presentación del escritorio Sage tendrán efecto al reiniciar el programa.")
                            , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 30041)
                    {
                        _ActualizarCriterioCaja(Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 9008)//Excluir cuentas terceros
                    {
                        _RevisarOpcEmpEmpresas(9008, Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }
                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 30061)//Ocultar iconos de fiscalidad
                    {
                        _RevisarOpcEmpEmpresas(30061, Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }
                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 50030)//Ocultar iconos de explotación
                    {
                        _RevisarOpcEmpEmpresas(50030, Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 10017 && Convert.ToBoolean(rows[GnIndex]["ESTADO"]))
                    {
                        // The UPDATE has no WHERE clause, so every row of the PVP table gets
                        // pvpiva = pvp. It runs only when the option is being turned on.
                        DB.SQLExec("UPDATE " + DB.SQLDatabase("PVP") + " SET pvpiva = pvp ");
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 9006)//Máximos y mínimos por almacén
                    {
                        _MaximosMinimosPorAlmacen(Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 9020)
                    {
                        //Si se marca la opción de "Previsiones de cobro"- "Refundir previsiones cobro", crearemos la serie 'A0'

                        if (Convert.ToBoolean(rows[GnIndex]["ESTADO"]))
                        {
                            // Turning this option on saves series "A0" through Letras._Save.
                            // Turning it off does not remove the series.
                            Letras serieA0 = new Letras();

                            serieA0._Codigo = "A0";
                            serieA0._Nombre = "Serie para previsiones de cobro refundidas";

                            serieA0._Save();
                        }
                    }

                    // Handlers above this call run before the option is stored through _SetOpcEmp.
                    // The 30006 and 30201 handlers below run after it.
                    _SetOpcEmp(Convert.ToString(rows[GnIndex]["CODIGO"]), Convert.ToBoolean(rows[GnIndex]["ESTADO"]), _Codigo);

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 30006)
                    {
                        SaveOpcionesGeneralesPlanesAnaliticos(Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 30201)
                    {
                        SaveOpcionesGeneralesPlanesAnaliticosTodasCuentas(Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }

                    if (Convert.ToInt32(rows[GnIndex]["CODIGO"]) == 30062) //DTE
                    {
                        _RevisarOpcEmpEmpresas(30062, Convert.ToBoolean(rows[GnIndex]["ESTADO"]));
                    }
               
                }
            }

            return RETORN;
        }


        /// <summary>
        /// Elimina/inserta los registros correspondientes en la tabla STOALMMM 
        /// (tabla de máximos y mínimos por almacén) en función de la opción general
        /// de máximos y mínimos por almacén.
        /// </summary>
        /// <returns></returns>
        public bool _MaximosMinimosPorAlmacen(bool tlActivar)
        {
            // Always empties STOALMMM first. Deactivating therefore leaves the table empty, while
            // activating refills it in the same SQLExec batch.
            string sql = "";

            sql = "TRUNCATE TABLE " + DB.SQLDatabase("GESTION", "STOALMMM") + "; ";

            if (tlActivar == true) //Generar una copia de la tabla ARTICULO con los campos necesarios
            {
                // Builds one row per article × warehouse × size × color, with empty strings when
                // an article has no sizes or colors and MAXIMO and MINIMO set to 0. For example, 3
                // warehouses, article A with 2 sizes and no colors, and article B with none give 6
                // + 3 = 9 rows.
                sql = sql + "INSERT into " + DB.SQLDatabase("GESTION", "STOALMMM") +
                    " (ALMACEN, ARTICULO, COLOR, MAXIMO, MINIMO, TALLA) " +
                       "select almacen.CODIGO AS ALMACEN, ARTICULO.CODIGO AS ARTICULO, " +
                       "COALESCE(ART_COLO.COLOR, '') AS COLOR, 0 AS MAXIMO, 0 AS MINIMO, COALESCE(ART_TALL.TALLA,'') AS TALLA "
                    + " FROM  " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO "
                    + " INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " ALMACEN on 1=1 "
                    + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " ART_TALL ON ARTICULO.CODIGO = ART_TALL.ARTICULO "
                    + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " ART_COLO ON ARTICULO.CODIGO = ART_COLO.ARTICULO" + ";";
            }

            return DB.SQLExec(sql);
        }

        /// <summary>
        /// Método que activa/desactiva el flag (8758 = activado) de series en la tabla CONTADOR referente a la empresa 
        /// </summary>
        /// <param name="Activar"></param>
        public void _ActivarDesactivarSeries(bool tlActivar)
        {
            string sqlParametro;

            // The flag is written as a quoted string ('8758' or '0') to every CONTADOR row of the
            // company.
            sqlParametro = tlActivar ? "8758" : "0";

            DB.SQLExec("update " + DB.SQLDatabase("GESTION", "CONTADOR") + " SET series = " + DB.SQLString(sqlParametro) + " WHERE empresa = " + DB.SQLString(_Codigo));
        }

        /// <summary>
        /// Método que activa/desactiva el flag de marca de Obra en FLAGS por empresa
        /// </summary>
        /// <param name="Activar"></param>
        public void _ActivarDesactivarObras(bool tlActivar)
        {
            // Keeps _TrabajaObra in step with the FLAGS row. The field is set even if the UPDATE
            // fails.
            _TrabajaObra = tlActivar;
            DB.SQLExec("update " + DB.SQLDatabase("GESTION", "FLAGS") + " SET OBRA = " + (tlActivar == true ? 1 : 0).ToString() + " WHERE empresa = " + DB.SQLString(_Codigo));
        }

        /// <summary>
        /// Counts FLAGS rows with OBRA = 1 across all companies in GESTION, not just this one. It
        /// returns true when any company has the flag and false when the query fails or the count
        /// is 0.
        /// </summary>
        public static bool ElGrupoDeEmpresasTrabajaConObras()
        {
            bool retorn = false;
            string query = "SELECT COALESCE(COUNT(*), 0) as CONTA FROM " + DB.SQLDatabase("GESTION", "FLAGS") + " WHERE OBRA = 1";
            DataTable rows = new DataTable();
            if (DB.SQLExec(query, ref rows) && rows.Rows.Count > 0)
            {
                retorn = Convert.ToInt32(rows.Rows[0]["CONTA"]) > 0;
            }

            return retorn;
        }

        /// <summary>
        /// Método que activa/desactiva el flag de trabaja peso en FLAGS por empresa
        /// </summary>
        /// <param name="Activar"></param>
        public void _ActivarDesactivarPeso(bool tlActivar)
        {
            // Keeps _TrabajaPeso in step with FLAGS.PESO, which is written as 1 or 0 for the
            // current company. The field is set even if the UPDATE fails.
            _TrabajaPeso = tlActivar;
            DB.SQLExec("update " + DB.SQLDatabase("GESTION", "FLAGS") + " SET PESO = " + (tlActivar == true ? 1 : 0).ToString() + " WHERE empresa = " + DB.SQLString(_Codigo));
        }

        #endregion
    }
}
