/*
 * Resets the tables of a database copied for a new company group and fiscal year so that each
 * keeps only what the new company should start with. The caller passes one table name per call,
 * and a switch picks the adjustment for that table. Most cases delete other companies' rows,
 * truncate catalogues and reseed default rows, or reset counters and configuration columns. Every
 * setting is read from static fields of the partial class: the kept company code
 * `_EmpresaGrNuevo`, the keep-users and keep-clients flags, code lengths, account prefixes and the
 * new year's dates. Statements are built as SQL text, table names are resolved by
 * `DB.SQLDatabaseReal`, and `DB.SQLExec` runs them. Two cases reach outside `tcNombreBaseDatos`:
 * IDIOMA writes to REPLAN in the common database, and FACTUCNF creates a folder on disk.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.db
{
    public static partial class GrupoempTools
    {
        #region CrearGrupoEjer_AjustarDatos_TablaGestion

        /// <summary>
        /// Adjusts table `tcTabla` inside database `tcNombreBaseDatos` and returns true. No branch
        /// returns false, and a name with no case leaves its table untouched. Labels are compared
        /// exactly, so names must match the upper-case spellings used here. Codes are built with
        /// `new string('0', n - 1)` or `n - 4`, so `_LenVendedor` must be at least 1 and
        /// `_LenCuenta` at least 4, or the string constructor throws.
        /// </summary>
        private static bool CrearGrupoEjer_AjustarDatos_TablaGestion(string tcTabla, string tcNombreBaseDatos)
        {
            string lcExec = "";

            // Scratch table for the "does the company row exist" checks. A new one is made on each
            // call, and each case fills it at most once.
            DataTable dtbTmp = new DataTable();

            // Only one case runs per call, so the caller makes one call per table it wants
            // adjusted.
            switch (tcTabla)
            {
                // With users kept, only rows of other companies are deleted. Otherwise the OR also
                // removes any row whose user is not SUPERVISOR, so only the new company's
                // SUPERVISOR rows survive.
                case "ACCESOS":
                    //En todos los casos borrar los datos de las empresas y usuarios que no correspondan
                    if (_ConservarUsuarios)
                    {
                        lcExec = "DELETE FROM  " +
                            DB.SQLDatabaseReal(tcNombreBaseDatos, "ACCESOS")
                            + " WHERE EMPRESA != '" + _EmpresaGrNuevo + "' ";
                    }
                    else
                    {
                        lcExec = "DELETE FROM  " +
                            DB.SQLDatabaseReal(tcNombreBaseDatos, "ACCESOS")
                            + " WHERE EMPRESA != '" + _EmpresaGrNuevo + "' "
                            + " OR USUARIO != 'SUPERVISOR' ";
                    }
                    DB.SQLExec(lcExec);
                    break;

                // Same rule as ACCESOS applied to MENUS.
                case "MENUS":
                    if (_ConservarUsuarios)
                    {
                        lcExec = "DELETE FROM  " +
                            DB.SQLDatabaseReal(tcNombreBaseDatos, "MENUS")
                            + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "' ";
                    }
                    else
                    {
                        lcExec = "DELETE FROM  " +
                            DB.SQLDatabaseReal(tcNombreBaseDatos, "MENUS")
                            + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "' "
                            + " OR USUARIO!='SUPERVISOR' ";
                    }
                    DB.SQLExec(lcExec);
                    break;

                // Empties the catalogue and seeds one placeholder whose code is `_LenAlmacen`
                // zeros; for example, length 3 gives '000'. The EMPRESA case writes that same
                // all-zero code into ALMACEN and ALMFABRI.
                case "ALMACEN":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "ALMACEN"));
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "ALMACEN") + " (CODIGO,NOMBRE) VALUES ('" + new string('0', _LenAlmacen) + "','SIN ALMACEN')");
                    break;

                // Same pattern as ALMACEN, using `_LenMarca` for the code length.
                case "MARCAS":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "MARCAS"));
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "MARCAS") + " (CODIGO,NOMBRE) VALUES ('" + new string('0', _LenMarca) + "','SIN MARCA')");
                    break;

                // Leaves a single rate coded 'TD'. The EMPRESA and FACTUCNF cases both start from
                // the code 'TD' when choosing their default rate.
                case "TARIFAS":
                    lcExec = string.Format("TRUNCATE TABLE {0} ", DB.SQLDatabaseReal(tcNombreBaseDatos, "TARIFAS"));
                    DB.SQLExec(lcExec);
                    lcExec = string.Format("INSERT INTO {0} (CODIGO, NOMBRE, COSTE, IVA_INC, TIPO_TPC, NUMDEC, MONEDA) VALUES ('TD', 'TARIFA POR DEFECTO', 1, 0, 1, 2, '000' ) ", DB.SQLDatabaseReal(tcNombreBaseDatos, "TARIFAS"));
                    DB.SQLExec(lcExec);
                    break;

                // Keeps only the new company's row.
                case "CFGFACT":
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CFGFACT") + " WHERE EMPRESA != '" + _EmpresaGrNuevo + "'");
                    // The select after the delete tells whether that row exists. A new row gets
                    // only EMPRESA plus column defaults. An existing row has its EF_ fields and
                    // MENSAJE cleared and its CONTA flags set to 1.
                    DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CFGFACT") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtbTmp);
                    if (dtbTmp.Rows.Count == 0)
                    {
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CFGFACT") + " (EMPRESA) VALUES ('" + _EmpresaGrNuevo + "')");
                    }
                    else
                    {
                        lcExec = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CFGFACT") + " SET EF_ENABL=0, EF_PATHVEN='', EF_PATHCOM='',MENSAJE='', EF_EXECRTF='', EF_EXEVAL='', EF_CERT='', EF_EMIS='', EF_XSIG=0, CONTAVE=1, CONTACO=1, CONTACUO=1 WHERE EMPRESA='" + _EmpresaGrNuevo + "'";
                        DB.SQLExec(lcExec);
                    }
                    break;

                // Reduces the table to the new company's row.
                case "CODIGOS":
                    DB.SQLExec("DELETE FROM  " +
                        DB.SQLDatabaseReal(tcNombreBaseDatos, "CODIGOS") +
                        " WHERE EMPRESA != '" + _EmpresaGrNuevo + "'");

                    string ruta = "Documentos\\INTRASTAT\\";
                    // Joins the `wc_pathinicio` variable with `Documentos\INTRASTAT\` using
                    // `Path.Combine`.
                    string lcRutaIdep = System.IO.Path.Combine(System.Convert.ToString(DB._GetVariable("wc_pathinicio")), ruta);

                    // If no row exists, one is inserted with the full defaults and the case ends
                    // there. Only an existing row goes on to the conditional update.
                    DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CODIGOS") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtbTmp);
                    if (dtbTmp.Rows.Count == 0)
                    {
                        // The vendor code is `_LenVendedor - 1` zeros followed by '1'; for
                        // example, length 3 gives '001'. This is the same code the VENDEDOR case
                        // seeds.
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CODIGOS") +
                            " (EMPRESA,PAIS,VENDEDOR,MODOTRANS,NAT1,NAT2,REGESTAT,RUTAIDEP) VALUES ('" + _EmpresaGrNuevo + "','" +
                                                        "034" + "','" + new string('0', _LenVendedor - 1) + "1', '" + "3" + "',9" + ", 1" + ", 1" + "," + DB.SQLString(lcRutaIdep) + ")");
                        break;
                    }

                    // With clients kept, an existing row keeps its values. Otherwise it is
                    // rewritten with the same defaults the insert uses.
                    if (!_ConservarClientes)
                    {
                        // This writes NAT1 and NAT2, the same columns as the insert above.
                        lcExec = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CODIGOS") +
                            " SET VENDEDOR='" + new string('0', _LenVendedor - 1) + "1', MODOTRANS = '3', NAT1 = 9, NAT2 = 1, REGESTAT = 1, RUTAIDEP = " + DB.SQLString(lcRutaIdep) + "WHERE EMPRESA='" + _EmpresaGrNuevo + "'";
                        DB.SQLExec(lcExec);
                    }
                    break;

                // Client-related tables. When clients are kept, the whole group is skipped.
                // Otherwise every row is deleted and only VENDEDOR and CLIENTES get a seed row.
                case "CONT_CLI":
                case "FPAG":
                case "CONTLF_CLI":
                case "TIPO_FAC":
                case "GIRO_CLI":
                case "ACTI_CLI":
                case "BANC_CLI":
                case "TELF_CLI":
                case "CLIENTES":
                case "AGENCIA":
                case "ENV_CLI":
                case "CIA_CRED":
                case "RUTAS":
                case "VACA_CLI":
                case "VENDEDOR":
                case "ACTIVI":
                    if (_ConservarClientes) break;

                    // No WHERE clause, so the new company's rows are deleted as well.
                    lcExec = "DELETE FROM  " +
                        DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla);
                    DB.SQLExec(lcExec);
                    if (tcTabla == "VENDEDOR")
                    {
                        string lcVend = new string('0', _LenVendedor - 1) + "1";
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "VENDEDOR") + " (CODIGO,NOMBRE) VALUES ('" + lcVend + "','VENDEDOR POR DEFECTO')");
                    }
                    else if (tcTabla == "CLIENTES")
                    {
                        // The client code is `_PrefijoCli3`, then `_LenCuenta - 4` zeros, then
                        // '1'. With a three-character prefix it has exactly `_LenCuenta`
                        // characters; for example, length 10 gives prefix + '000000' + '1'.
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CLIENTES") + " (CODIGO,NOMBRE,COMUNITARI,CONTADO,PAIS,IDIOMA) VALUES ('" + _PrefijoCli3 + new string('0', _LenCuenta - 4) + "1','CLIENTE CONTADO',1,1,'034','000')");
                    }

                    break;

                // Without the keep-clients flag, every row is removed. With it, a row survives
                // only if it belongs to the new company and the first three characters of CUENTA
                // equal `_PrefijoCli3`.
                case "RET_EMP":
                    if (!_ConservarClientes)
                    {
                        DB.SQLExec("DELETE FROM  " +
                            DB.SQLDatabaseReal(tcNombreBaseDatos, "RET_EMP"));
                        break;
                    }

                    DB.SQLExec("DELETE FROM  " +
                        DB.SQLDatabaseReal(tcNombreBaseDatos, "RET_EMP")
                        + " WHERE EMPRESA != '" + _EmpresaGrNuevo + "' OR LEFT(CUENTA,3)!='" + _PrefijoCli3 + "'");
                    break;

                // Reduces both tables to the new company's row, inserting it if missing. FLAGS
                // gets nothing more.
                case "CONTACNF":
                case "FLAGS":
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE EMPRESA != '" + _EmpresaGrNuevo + "'");
                    DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " where empresa='" + _EmpresaGrNuevo + "'", ref dtbTmp);
                    if (dtbTmp.Rows.Count == 0)
                    {
                        // Inserted with only EMPRESA, so every other column starts from the table
                        // default.
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " (EMPRESA) VALUES ('" + _EmpresaGrNuevo + "')");

                        // Only a freshly inserted CONTACNF row gets these values. CARTAS and
                        // DIRPAGA are folders under `_Euroserv.Trim()`. COBROEFEC is built like
                        // the client code, but from `_PrefijoBan3`.
                        if (tcTabla == "CONTACNF")
                        {
                            string lcPathInicio = System.IO.Path.Combine(_Euroserv.Trim(), "Reports\\"),
                                lcPathPagares = System.IO.Path.Combine(_Euroserv.Trim(), "Reports\\Pagares\\");

                            lcExec = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTACNF")
                                + " SET DIAS_RIESGO=15, AUTIVARET = 1, IMPUTAR_AN=1, PLAN1='', PLAN2='', "
                                + "CARTAS=" + DB.SQLString(lcPathInicio) + ", DIRPAGA=" + DB.SQLString(lcPathPagares) + ", COBROEFEC='"
                                + _PrefijoBan3 + new string('0', _LenCuenta - 4) + "1'"
                                + " WHERE EMPRESA='" + _EmpresaGrNuevo + "'";

                            DB.SQLExec(lcExec);
                        }
                    }

                    // Runs for new and existing CONTACNF rows alike, so IMPUTAR_AN, PLAN1 and
                    // PLAN2 are reset even on a kept row.
                    if (tcTabla == "CONTACNF")
                    {
                        lcExec = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTACNF")
                            + " SET IMPUTAR_AN = 1, PLAN1 = '', PLAN2 = '' WHERE EMPRESA='" + _EmpresaGrNuevo + "'";

                        DB.SQLExec(lcExec);
                    }
                    break;

                // Ensures the company row exists, then zeroes the document counters and seeds
                // CUOTAS from the start year.
                case "CONTADOR":
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTADOR") + " WHERE EMPRESA != '" + _EmpresaGrNuevo + "'");
                    DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTADOR") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtbTmp);
                    if (dtbTmp.Rows.Count == 0)
                    {
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTADOR") + " (EMPRESA) VALUES ('" + _EmpresaGrNuevo + "')");
                    }
                    // `Convert.ToDateTime` throws if `_FechaIniEjerNuevo` cannot be converted.
                    // `Substring(2, 2)` needs a year of at least four digits.
                    int year = System.Convert.ToDateTime(_FechaIniEjerNuevo).Year;
                    // The last two digits of the year times 100000; for example, 2024 gives "24"
                    // and CUOTAS becomes 2400000.
                    int lnCuotas = System.Convert.ToInt32(year.ToString().Substring(2, 2)) * 100000;
                    lcExec = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CONTADOR") +
                        " SET PRESUVEN=0, CLIENTES=0, TRABAJO=0, PLANTILLAS=0, PRODUCCION=0, TRANSFORM=0, ETIQUETA=0, MODELO=0, DESCUADRE=0, CONT_ARTI=0, ENTREGAS=0, SERIES=0, TYC=0, CUOTAS=" + lnCuotas.ToString().Trim() + "WHERE EMPRESA='" + _EmpresaGrNuevo + "'";


                    DB.SQLExec(lcExec);
                    break;

                // Deletes every row with a non-empty COMANDO unless COMANDO contains CONTABIL,
                // VENTAS, COMPRAS or the text of an installed addon. Only those programs and
                // blank-command rows remain.
                case "PROGRAMS":
                    lcExec = "";
                    // Adds one NOT LIKE clause per addon, each followed by AND. Single quotes in
                    // addon names are doubled so they stay inside the SQL literal. An empty list
                    // leaves the text blank and adds no filter.
                    foreach (string lcAddonInstalado in _AddonsInstal)
                    {
                        lcExec = lcExec + " (UPPER(COMANDO) NOT LIKE '%" + lcAddonInstalado.Replace("'", "''") + "%') AND ";
                    }
                    if ((!string.IsNullOrWhiteSpace(lcExec)))
                        lcExec = " AND " + lcExec.Substring(0, lcExec.Length - 4);

                    lcExec = "DELETE FROM  " +
                        DB.SQLDatabaseReal(tcNombreBaseDatos, "PROGRAMS")
                        + " WHERE COMANDO != '' AND (UPPER(COMANDO) NOT LIKE '%CONTABIL%') AND (UPPER(COMANDO) NOT LIKE '%VENTAS%')" +
                        " AND (UPPER(COMANDO) NOT LIKE '%COMPRAS%')" + lcExec;
                    DB.SQLExec(lcExec);
                    break;

                // TIPO_RET, ASIDEFIN and COTIZA have cases but leave their tables unchanged.
                case "TIPO_RET":
                    break;

                case "ASIDEFIN":
                    break;

                // Delegates to `AjustarTablasPredefinidos` with the same database name.
                case "ASINOM":
                    AjustarTablasPredefinidos(tcNombreBaseDatos);
                    break;

                // Truncates and refills with four periods whose REPER and SOPOR are the
                // quarter-end dates of `_EjerNuevo`, written as day/month/year text. For example,
                // 2025 gives 31/03/2025 through 31/12/2025.
                case "DATA_RET":
                case "DATA_IVA":
                    DB.SQLExec("TRUNCATE TABLE  " +
                        DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla));

                    string lcTabla2 = DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla);

                    lcExec = "insert into " + lcTabla2 + " (empresa, periodo, reper, sopor) values ('" + _EmpresaGrNuevo + "', 1, '31/03/" + _EjerNuevo + "', '31/03/" + _EjerNuevo + "'); " +
                        "insert into " + lcTabla2 + " (empresa, periodo, reper, sopor) values ('" + _EmpresaGrNuevo + "', 2, '30/06/" + _EjerNuevo + "', '30/06/" + _EjerNuevo + "'); " +
                        "insert into " + lcTabla2 + " (empresa, periodo, reper, sopor) values ('" + _EmpresaGrNuevo + "', 3, '30/09/" + _EjerNuevo + "', '30/09/" + _EjerNuevo + "'); " +
                        "insert into " + lcTabla2 + " (empresa, periodo, reper, sopor) values ('" + _EmpresaGrNuevo + "', 4, '31/12/" + _EjerNuevo + "', '31/12/" + _EjerNuevo + "'); ";
                    // The four inserts are separated by semicolons and sent in a single `SQLExec`
                    // call.
                    DB.SQLExec(lcExec);

                    break;

                // Truncates and refills with periods 1 to 4 for the new company, in one batched
                // call.
                case "LLIS_PER":
                case "LLIS_RET":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla));

                    string lcTabla3 = DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla);

                    lcExec = "insert into " + lcTabla3 + " (empresa, periodo) values ('" + _EmpresaGrNuevo + "', 1);" +
                        "insert into " + lcTabla3 + " (empresa, periodo) values ('" + _EmpresaGrNuevo + "', 2);" +
                    "insert into " + lcTabla3 + " (empresa, periodo) values ('" + _EmpresaGrNuevo + "', 3);" +
                    "insert into " + lcTabla3 + " (empresa, periodo) values ('" + _EmpresaGrNuevo + "', 4);";
                    DB.SQLExec(lcExec);
                    break;

                // Seeds one placeholder family of `_LenFamilia` zeros. Its purchase and sales
                // accounts are built like the client code from `_PrefijoCom3` and `_PrefijoVen3`;
                // FACTUCNF's default accounts use the same two formulas.
                case "FAMILIAS":
                    string lcCtaCompra = _PrefijoCom3 + new string('0', _LenCuenta - 4) + "1", lcCtaVenta = _PrefijoVen3 + new string('0', _LenCuenta - 4) + "1";

                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "FAMILIAS"));

                    DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "FAMILIAS") +
                        " (CODIGO,NOMBRE,CTA_COMPRA,CTA_VENTA) VALUES ('" + new string('0', _LenFamilia) + "','SIN FAMILIA','" + lcCtaCompra + "','" + lcCtaVenta + "')");
                    break;

                // Keeps only rows whose CODIGO starts with the character 9.
                case "PLTCOMU":
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "PLTCOMU") + " WHERE LEFT(CODIGO,1) != '9'");
                    break;

                #region QUERIES CASOS MARGEN SM

                // Recreates series SF and SD, each with TIPODOC 1 through 8 because the loop stops
                // before 9. That gives 16 rows. EMPRESA later sets LETRA to SF.
                case "SERIES":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "SERIES"));

                    string lcTabla4 = DB.SQLDatabaseReal(tcNombreBaseDatos, "SERIES");
                    List<string> lcSerie = new List<string>();
                    lcSerie.Add("SF"); lcSerie.Add("SD");

                    lcExec = string.Empty;

                    foreach (var item in lcSerie)
                    {
                        for (int i = 1; i < 9; i++)
                        {
                            lcExec = lcExec + "INSERT INTO " + lcTabla4 + " (EMPRESA,SERIE,TIPODOC) VALUES ('" + _EmpresaGrNuevo + "','" + item + "'," + Convert.ToString(i) + ");";
                        }
                    }

                    // All 16 inserts are sent in one `SQLExec` call.
                    DB.SQLExec(lcExec);
                    break;

                case "COTIZA":
                    break;

                #endregion

                // `AjustarTablaCuentas_Paso1` takes no arguments, so `tcNombreBaseDatos` is not
                // passed to it.
                case "CUENTAS":
                    AjustarTablaCuentas_Paso1();

                    break;

                // After removing other companies' rows, the remaining rows drive document
                // templates written to REPLAN in `_DbComunesGrNuevo`, not in `tcNombreBaseDatos`.
                case "IDIOMA":
                    DB.SQLExec("DELETE FROM  " +
                        DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) +
                        " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");

                    DataTable dtbIdioma = new DataTable();

                    // The GRUPO value is the common database name with every "COMU" removed; for
                    // example, "XCOMU" becomes "X".
                    string lcDbComune = _DbComunesGrNuevo.Replace("COMU", "");

                    lcExec = string.Format("SELECT * FROM {0} ",
                        DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla));

                    // Read after the delete, so `dtbIdioma` holds only rows that survived it.
                    DB.SQLExec(lcExec, ref dtbIdioma);

                    // First batch: eleven templates with IDs 1 to 11 and an empty IDI_PLAN.
                    // Placeholder {0} is the REPLAN table, {1} the company and {2} the group,
                    // filled by the `string.Format` below.
                    lcExec = "INSERT INTO {0} (ID, IDI_PLAN, EMPRESA, NOMBRE, FICHERO, PREDET, TIPO, OBSERVA, ID_PARENT, GRUPO ) VALUES ";
                    lcExec += "(1, '', '{1}', 'Presupuesto de venta', 'PRESUVEN', 1, 1, 'Plantilla de Presupuesto de venta generada automáticamente', 0, '{2}' ), ";
                    lcExec += "(2, '', '{1}', 'Pedido de venta', 'PEDIVEN', 1, 2, 'Plantilla de Pedido de venta generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(3, '', '{1}', 'Albarán de venta', 'ALBAVEN', 1, 3, 'Plantilla de Albarán de venta generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(4, '', '{1}', 'Factura de venta', 'FACTUVEN', 1, 4, 'Plantilla de Factura de venta generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(5, '', '{1}', 'Depósito de venta', 'DEPOVEN', 1, 5, 'Plantilla de Depósito de venta generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(6, '', '{1}', 'Ticket de venta', 'TICKET', 1, 6, 'Plantilla de Ticket de venta generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(7, '', '{1}', 'Propuesta de compra', 'PRECOM', 1, 7, 'Plantilla de Propuesta de compra generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(8, '', '{1}', 'Pedido de compra', 'PEDICOM', 1, 8, 'Plantilla de Pedido de compra generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(9, '', '{1}', 'Albarán de compra', 'ALBACOM', 1, 9, 'Plantilla de Albarán de venta compra automáticamente', 0 , '{2}'), ";
                    lcExec += "(10, '', '{1}', 'Factura de compra', 'FACTUCOM', 1, 10, 'Plantilla de Factura de compra generada automáticamente', 0 , '{2}'), ";
                    lcExec += "(11, '', '{1}', 'Depósitos de compra', 'DEPOCOM', 1, 11, 'Plantilla de Depósito de compra generada automáticamente', 0 , '{2}'); ";

                    lcExec = string.Format(lcExec,
                        DB.SQLDatabaseReal(_DbComunesGrNuevo, "REPLAN"),
                        _EmpresaGrNuevo,
                        lcDbComune);
                    DB.SQLExec(lcExec);

                    // Per-row template IDs continue after 11. `nIdPlan++` passes the value before
                    // incrementing, so with two rows the first gets IDs 12 to 22 and the second 23
                    // to 33. Each block's IDI_PLAN is that row's CODIGO.
                    int nIdPlan = 12;

                    // One eleven-row INSERT per row read. An empty table adds nothing beyond the
                    // first batch.
                    foreach (DataRow drw in dtbIdioma.Rows)
                    {
                        lcExec = string.Format("INSERT INTO {0} (ID, EMPRESA, IDI_PLAN, NOMBRE, FICHERO, PREDET, TIPO, OBSERVA, ID_PARENT, GRUPO ) VALUES ",
                            DB.SQLDatabaseReal(_DbComunesGrNuevo, "REPLAN"));

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Presupuesto de venta', 'PRESUVEN', 1, 1, 'Plantilla de Presupuesto de venta generada automáticamente', 0 , '{3}' ), ",
                            _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Pedido de venta', 'PEDIVEN', 1, 2, 'Plantilla de Pedido de venta generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Albarán de venta', 'ALBAVEN', 1, 3, 'Plantilla de Albarán de venta generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Factura de venta', 'FACTUVEN', 1, 4, 'Plantilla de Factura de venta generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Depósito de venta', 'DEPOVEN', 1, 5, 'Plantilla de Depósito de venta generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Ticket de venta', 'TICKET', 1, 6, 'Plantilla de Ticket de venta generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Propuesta de compra', 'PRECOM', 1, 7, 'Plantilla de Propuesta de compra generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Pedido de compra', 'PEDICOM', 1, 8, 'Plantilla de Pedido de compra generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Albarán de compra', 'ALBACOM', 1, 9, 'Plantilla de Albarán de venta compra automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Factura de compra', 'FACTUCOM', 1, 10, 'Plantilla de Factura de compra generada automáticamente', 0 , '{3}'), ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        lcExec += string.Format("({2}, '{0}', '{1}', 'Depósitos de compra', 'DEPOCOM', 1, 11, 'Plantilla de Depósito de compra generada automáticamente', 0 , '{3}'); ",
                                _EmpresaGrNuevo, drw["CODIGO"], nIdPlan++, lcDbComune);

                        DB.SQLExec(lcExec);
                    }

                    break;

                // Rebuilds the table from the twelve month names keyed by month number. All rows
                // go in one batch, and CERRADO gets `DB.SQLFalse()`.
                case "MESES":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "MESES"));

                    string lcTabla5 = DB.SQLDatabaseReal(tcNombreBaseDatos, "MESES");

                    lcExec = string.Empty;

                    Dictionary<int, string> lcMeses = new Dictionary<int, string>()
                    {
                        {1, "ENERO" },
                        {2, "FEBRERO" },
                        {3, "MARZO" },
                        {4, "ABRIL" },
                        {5, "MAYO" },
                        {6, "JUNIO" },
                        {7, "JULIO" },
                        {8, "AGOSTO" },
                        {9, "SEPTIEMBRE" },
                        {10, "OCTUBRE" },
                        {11, "NOVIEMBRE" },
                        {12, "DICIEMBRE" }
                    };

                    // When `_CfgEjerPartiGrNuevo` is set, `nMeses` is the month distance from
                    // start to end and `nMeses + 1` rows are written. For example, July 2023 to
                    // June 2024 gives 12 * 1 + (6 - 7) = 11.
                    if (_CfgEjerPartiGrNuevo)
                    {
                        int nEjeIni = System.Convert.ToDateTime(_FechaIniEjerNuevo).Month,
                            nEjeFin = System.Convert.ToDateTime(_FechaFinEjerNuevo).Month,
                            nEjeIni2 = System.Convert.ToDateTime(_FechaIniEjerNuevo).Year,
                            nEjeFin2 = System.Convert.ToDateTime(_FechaFinEjerNuevo).Year,
                            nMeses = ((nEjeFin2 - nEjeIni2) * 12) + (nEjeFin - nEjeIni);
                        int nCont = 1;

                        // `nMes` runs from the start month upward. In the example it runs 7 to 18,
                        // and CODIGO counts 1 to 12 alongside it. If the end month precedes the
                        // start month, `nMeses` is negative and no rows are built.
                        for (int nMes = nEjeIni; nMes <= (nEjeIni + nMeses); nMes++)
                        {
                            // Folds month numbers past December back into 1..12. 13 % 12 gives 1,
                            // and exact multiples of 12 give 0, which maps to 12. So the example
                            // writes JULIO through JUNIO with their calendar NUMMES.
                            int nPos = nMes % 12 == 0 ? 12 : nMes % 12;

                            lcExec += string.Format("INSERT INTO {0} (EMPRESA, CODIGO, MES, NUMMES, CERRADO) VALUES ('{1}', {2}, '{3}', {4}, {5}); ",
                                lcTabla5, _EmpresaGrNuevo, nCont, lcMeses[nPos], Convert.ToString(nPos).Trim(), DB.SQLFalse());

                            nCont++;
                        }
                    }
                    else
                    {
                        // CODIGO and NUMMES both take the key, so each month's row is the same
                        // whatever order the dictionary enumerates.
                        foreach (var item in lcMeses)
                        {
                            lcExec += string.Format("INSERT INTO {0} (EMPRESA, CODIGO, MES, NUMMES, CERRADO) VALUES ('{1}', {2}, '{3}', {2}, {4}); ",
                            lcTabla5, _EmpresaGrNuevo, item.Key, item.Value, DB.SQLFalse());
                        }
                    }

                    DB.SQLExec(lcExec);
                    break;

                // Keeps or creates the single row for the new company. It is then overwritten with
                // the new name and CIF, cleared contact and text fields, zeroed document counters
                // and the new year's period.
                case "EMPRESA":
                    DB.SQLExec("DELETE FROM  " +
                        DB.SQLDatabaseReal(tcNombreBaseDatos, "EMPRESA")
                        + " WHERE CODIGO!='" + _EmpresaGrNuevo + "'");

                    // Same exists-or-insert check as CONTADOR, keyed on CODIGO instead of EMPRESA.
                    DB.SQLExec("select codigo from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "EMPRESA") + " where codigo='" + _EmpresaGrNuevo + "'", ref dtbTmp);
                    if (dtbTmp.Rows.Count == 0)
                    {
                        DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "EMPRESA") + " (codigo)  values ('" + _EmpresaGrNuevo + "')");
                    }

                    // Both values are derived from the start year. For example, 2024 gives
                    // `lnTmp1cta` 2400000 for C_EMAIL and `lnTmp2cta` 2450000 for FRACEE.
                    int ldtyear = System.Convert.ToDateTime(_FechaIniEjerNuevo).Year;
                    int lnTmp1cta = System.Convert.ToInt32(ldtyear.ToString().Substring(2, 2)) * 100000;
                    int lnTmp2cta = lnTmp1cta + 50000;

                    string lcLetraSerie = "SF";

                    string lcCodTarifa = "";

                    // TARIFACF stays empty unless `AddonGrupoOrigen` reports ConceptosFacturables.
                    // In that case `ObtenerTarifaDefecto` is called with 'TD' as the starting
                    // code.
                    if (AddonGrupoOrigen("ConceptosFacturables"))
                    {
                        lcCodTarifa = "TD";

                        lcCodTarifa = ObtenerTarifaDefecto(lcCodTarifa);
                    }

                    // ALMACEN and ALMFABRI get the all-zero code seeded by the ALMACEN case, LETRA
                    // gets SF, and PERIODOINI and PERIODOFIN receive the new year's dates through
                    // `DB.SQLString`.
                    lcExec = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "EMPRESA")
                        + " SET NOMBRE=" + DB.SQLString(_NombreEmpresa) + ", " +
                          "CIF=" + DB.SQLString(_CifEmpresa) + ", " +
                           "NOMBRE2=''" + ", " +
                           "DIRECCION=''" + ", " +
                           "CODPOS=''" + ", " +
                           "TELEFONO=''" + ", " +
                           "POBLACION=''" + ", " +
                           "PROVINCIA=''" + ", " +
                           "FAX=''" + ", " +
                           "MONEDA='000'" + ", " +
                           "TIPO='Normal'" + ", " +
                           "FRACEE=" + lnTmp2cta.ToString().Trim() + ", " +
                           "PEDIVEN=0" + ", " +
                           "DEPVEN=0" + ", " +
                           "PRESUP=0" + ", " +
                           "ALBAVEN=0" + ", " +
                           "FACTUVEN=0" + ", " +
                           "TRASPASO=0" + ", " +
                           "REGULARIZA=0" + ", " +
                           "PEDICOM=0" + ", " +
                           "FACTUCOM=0" + ", " +
                           "ASIENTO=0" + ", " +
                           "IVASOPOR=0" + ", " +
                           "TIPO_IVA=''" + ", " +
                           "TXTALBA1=''" + ", " +
                           "TXTALBA2=''" + ", " +
                           "TXTFACTU1=''" + ", " +
                           "TXTFACTU2=''" + ", " +
                           "EMAIL=''" + ", " +
                           "HTTP=''" + ", " +
                           "MOBIL=''" + ", " +
                           "REMESA=0" + ", " +
                           "ORDEN=0" + ", " +
                           "PEDICO1=''" + ", " +
                           "PEDICO2=''" + ", " +
                           "FACTUCOM1=''" + ", " +
                           "FACTUCOM2=''" + ", " +
                           "LETRA = " + DB.SQLString(lcLetraSerie) + ", " +
                           "ALMFABRI='" + new string('0', _LenAlmacen) + "', " +
                           "REMESAPA=0" + ", " +
                           "PASWORD=''" + ", " +
                           "PRECOM=0" + ", " +
                           "ALBACOM=0" + ", " +
                           "DEPCOM=0" + ", " +
                           "COMUNICA=0" + ", " +
                           "TXTEFACTU1=''" + ", " +
                           "TXTEFACTU2=''" + ", " +
                           "IVA_ISP=''" + ", " +
                           "REFUNDIRP=0" + ", " +
                           "ALMACEN='" + new string('0', _LenAlmacen) + "', " +
                           "REFUNDIR=0" + ", " +
                           "C_EMAIL=" + lnTmp1cta.ToString().Trim() + ", " +
                           "CONTACT=0" + ", " +
                           "CAPTURE=0" + ", " +
                           "USER_ROL=0" + ", " +
                           "PYG_BAL=''" + ", " +
                           "DASHBOARD=0 " + ", " +
                           "PERIODOINI=" + DB.SQLString(_FechaIniEjerNuevo) + "," +
                           "PERIODOFIN=" + DB.SQLString(_FechaFinEjerNuevo) + ", " +
                           "TPC='999.99'" + ", " +
                           "PRTAPLICAR=0" + ", " +
                           "PRTBAJA=0" + ", " +
                           "PRTPRC=0" + ", " +
                           "PRTFECHA=null" + ", " +
                           "PRTFECHADS=null" + ", " +
                           "ACRONIMO = ''" + ", " +
                           "TARIFACF = " + DB.SQLString(lcCodTarifa) + " " +
                           "WHERE CODIGO=" + DB.SQLString(_EmpresaGrNuevo);
                    DB.SQLExec(lcExec);
                    break;

                // Reduces the table to the new company's row. A new row gets VAT code '03' and
                // default sales and purchase accounts from `_PrefijoVen3` and `_PrefijoCom3`. The
                // update below does not touch those account columns, so an existing row keeps its
                // stored ones.
                case "FACTUCNF":
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "FACTUCNF") + " WHERE EMPRESA!='" + _EmpresaGrNuevo + "'");
                    string lcCta_v_dol = "", lcCta_c_dol = "";
                    DB.SQLExec("select empresa,c_cta_dol,v_cta_dol from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "FACTUCNF") + " where empresa='" + _EmpresaGrNuevo + "'", ref dtbTmp);
                    if (dtbTmp.Rows.Count == 0)
                    {
                        lcCta_v_dol = _PrefijoVen3 + new string('0', _LenCuenta - 4) + "1";
                        lcCta_c_dol = _PrefijoCom3 + new string('0', _LenCuenta - 4) + "1";
                        DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "FACTUCNF") + " (empresa, v_iva_dol, c_iva_dol, v_cta_dol, c_cta_dol) values ('" + _EmpresaGrNuevo + "','03','03','" + lcCta_v_dol + "','" + lcCta_c_dol + "')");
                    }
                    else
                    {
                        lcCta_v_dol = Convert.ToString(dtbTmp.Rows[0]["v_cta_dol"]);
                        lcCta_c_dol = Convert.ToString(dtbTmp.Rows[0]["c_cta_dol"]);
                    }

                    // Same group-name derivation as IDIOMA. It names the export subfolder under
                    // `wc_iniservidor`.
                    string lcDbComuneFact = _DbComunesGrNuevo.Replace("COMU", "");

                    // With ConceptosFacturables, VENDEDORCUOTAS gets '01' and TARIFAPRET the code
                    // from `ObtenerTarifaDefecto`. Without it they are '' and 'TD'.
                    string lcValeCUotas = AddonGrupoOrigen("ConceptosFacturables") ? "01" : "";

                    string lcCodTarifaFact = "TD";

                    if (AddonGrupoOrigen("ConceptosFacturables"))
                    {
                        lcCodTarifaFact = ObtenerTarifaDefecto(lcCodTarifaFact);
                    }

                    // Sets template names, quantity formats and fee defaults. RUTAEXP is the
                    // trimmed `wc_iniservidor` variable combined with this group's export
                    // subfolder.
                    lcExec = string.Format("UPDATE {0} SET EMP_STOCK= '{1}', CONVERSION=1, DIAS_ENTRE=15, UNIDADES='999,999.99', GRANUNIDADES='999,999.99', " +
                        "ALBAVEN='ALBAVEN', FACTUVEN='FACTUVEN', PEDIVEN='PEDIVEN', DEPOVEN='DEPOVEN', PRESUVEN='PRESUVEN', PEDICOM='PEDICOM', ALBACOM='ALBACOM',FACTUCOM='FACTUCOM', ENVIO='ENVIO', ENVIO2='ENVIO2', RECIBO='RECIBO', REC_ESPE='REC_ESPE', PRESUVEN2='PRESUVEN', RECCUOTA='RECCUOTA', PAGARE='PAGARE', TICKET='TICKET'," +
                        "ENTREGA='ENTREGA', VALE='VALE', PRECOM='PRECOM', DEPCOM='DEPOCOM', C_ALBAVEN=0, C_ALBACOM=0, " +
                        "TARIFAPRET= " + DB.SQLString(lcCodTarifaFact) + ", RUTAEXP=" + DB.SQLString(System.IO.Path.Combine(System.Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim(), "DOCS_SAGE\\" + lcDbComuneFact)) + ", FAMENV='', " +
                        "CALBDTOS=2, VALBDTOS=2, REPARTO='HOJA_REP', " +
                        "LFPAGCUOTAS = 1,  LIMPFACTUCUOTAS = 1, LIMPRECIBOCUOTA = 1, LCONTADORCUOTAS = 1, " +
                        "OPERARIOCUOTAS='', VENDEDORCUOTAS= " + DB.SQLString(lcValeCUotas) + ", FPAGCUOTAS='', LETRACUOTAS='', BANCOCUOTAS=''" +
                        " WHERE EMPRESA='{1}' ", DB.SQLDatabaseReal(tcNombreBaseDatos, "FACTUCNF"), _EmpresaGrNuevo);
                    DB.SQLExec(lcExec);

                    // Creates the RUTAEXP folder if it is missing. `CreateDirectory` also creates
                    // any missing parent folders.
                    if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim(), "DOCS_SAGE\\" + lcDbComuneFact)))
                    {
                        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim(), "DOCS_SAGE\\" + lcDbComuneFact));
                    }
                    break;
            }

            // Reached after every case, including table names that have no case.
            return true;
        }

        #endregion
    }
}
