using Sage.Zip;
using brinoria.db;
using brinoria.ewbase;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Windows;
using System;
using System.Resources;

namespace gardenix.offline.Negocio.Clases
{
    partial class OfflineUploader : OfflineUpAndDown
    {

        #region ProcesoActualizarDatosEspecial
        //20180712: ALRA0088465: Introducción de tratamientos especiales para tablas con relación
        private static void ProcesoActualizarDatosEspecial(RegistroTabRel registro, OfflineDatosComunicaciones datos, Dictionary<string, DataTable> dicDt)
        {
            // Dispatches the extra staging work for one related table. The two tax-entry and
            // purchase checks run whatever the secondary table is, and the customer-risk step runs
            // only when this side is not central. Only after those does the switch add the
            // per-table work.
            string cQuery = string.Empty;
            if (!string.IsNullOrWhiteSpace(registro._Asientos))
            {
                //20170912: GECO161578: Control del campo TIPOVIACOMP de la tabla ASIENTOS si llega vacio.
                TratamientoEspecial_ASI(registro, "ASIENTOS", registro._Asientos);
                // Called with true here for the entries named in _Asientos, and again with false
                // below when the secondary table itself is ASIENTOS. Both calls can happen for the
                // same record.
                TratamientoEspecial_Asientos(registro, datos, true);
            }
            if (!string.IsNullOrWhiteSpace(registro._Compras))
            {
                TratamientoEspecial_Compras(registro, datos);
            }
            // Customer risk is only staged from a branch. When _IsCentral is true this step is
            // skipped entirely and dicDt is not used.
            if (!datos._IsCentral)
            {
                TratamientoEspecial_RiesgoCliente(registro, datos, dicDt);
            }
            // Table names are matched exactly and are case-sensitive. Any table not listed falls
            // to default and gets no special treatment.
            switch (registro._TablaSecundaria)
            {
                case "ASIENTOS":
                    TratamientoEspecial_Asientos(registro, datos, false);
                    break;
                case "PREVI_CL":
                case "PREVIS":
                    TratamientoEspecial_Previsiones(registro, datos);
                    break;
                case "IVASOPOR":
                case "IVAREPER":
                    {
                        DataTable dt = new DataTable();
                        // This pulls the EOS rows whose ASIIVA matches an ASI already staged for
                        // this tax table. The join reads the staging copy named root + secondary
                        // DB + table + suffix, so that copy has to be filled before this runs.
                        cQuery = " SELECT A.*"
                               + " FROM " + DB.SQLDatabase("GESTION", "EOS") + " A"
                               + " INNER JOIN [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[" + registro._TablaSecundaria + registro._Sufijo + "] B ON A.EMPRESA = B.EMPRESA AND A.ASIIVA = B.ASI";
                        // TIPO tells the two tax tables apart. IVAREPER pairs with TIPO 1 and
                        // IVASOPOR with TIPO 0, so swapping them would stage the other side's EOS
                        // rows.
                        if (registro._TablaSecundaria == "IVAREPER")
                        {
                            cQuery += " AND A.TIPO = 1 ";
                        }
                        else
                        {
                            cQuery += " AND A.TIPO = 0 ";
                        }

                        DB.SQLExec(cQuery, ref dt);
                        // The EOS staging table is created or checked only when there are rows to
                        // copy, so an empty result leaves staging untouched.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            //20171024: GERP165804: Error al integrar el repercución IVA criterio de caja
                            ComprobarTablaTemporalSQL(registro, "GESTION", "EOS", "");
                            // The EOS rows go to the table with this record's suffix, unlike the
                            // document handlers below, which use the fixed _ESPECIAL suffix.
                            InsertarDatosBulkMode(dt, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[EOS" + registro._Sufijo + "]");
                        }
                    }
                    break;
                case "IVACJSOPOR":
                case "IVACJREPER":
                    TratamientoEspecial_CriterioCaja(registro, datos);
                    break;
                // The three manufacturing detail tables share one handler.
                case "D_TRANS":
                case "D_PARTES":
                case "D_PROD":
                    TratamientoEspecial_EnvioFabricacion(registro, datos);
                    break;
                case "D_PEDIVE":
                    TratamientoEspecial_PedidosVenta(registro, datos);
                    break;
                case "D_PEDICO":
                    TratamientoEspecial_PedidosCompra(registro, datos);
                    break;
                case "D_ALBDEP":
                    TratamientoEspecial_DepositosVenta(registro, datos);
                    break;
                case "D_DEPCOM":
                    TratamientoEspecial_DepositosCompra(registro, datos);
                    break;
                case "D_ALBVEN":
                    TratamientoEspecial_AlbaranesVenta(registro, datos);
                    break;
                case "D_ALBCOM":
                    TratamientoEspecial_AlbaranesCompra(registro, datos);
                    break;
                case "C_FACTUVEN":
                    TratamientoEspecial_FacturasVenta(registro, datos);
                    break;
                case "C_FACTUCOM":
                    TratamientoEspecial_FacturasCompra(registro, datos);
                    break;
                case "ACCESOGRUP":
                    TratamientoEspecial_AccesoGrup(registro, datos);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Deletes rows whose grupo differs from the current company group from this record's
        /// staging copy. This keeps only the current group's access rows for upload. The deletion
        /// touches staging only, never the live table.
        /// </summary>
        private static void TratamientoEspecial_AccesoGrup(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            string cQuery = string.Empty;
            // The group code is trimmed before the comparison. Padding in the value would
            // otherwise make every staged row look foreign, and every row would be deleted.
            string gruEmp = GrupoEmpresa._CodigoGrupoActual().ToString().Trim();

            // The table name is not wrapped in brackets here, unlike the other staging references.
            // That only holds while the name plus suffix is a plain identifier.
            DB.SQLExec(" Delete From [" + _cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo." + registro._TablaSecundaria + registro._Sufijo + "  Where grupo != " + DB.SQLString(gruEmp));

            return;
        }

        /// <summary>
        /// Tratamiento especial de los pedidos de venta
        /// </summary>
        //20180910: ALRA0088465: Modificacion tratamientos especiales
        private static void TratamientoEspecial_PedidosVenta(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            DataTable dtAnuladas;
            string cQuery = string.Empty;
            // This only runs when the upload does not overwrite and the main DB is GESTION. In
            // every other case nothing extra is staged.
            if (!registro._Sobreescribir && registro._DBPrincipal == "GESTION")
            {
                //---- Actualiza el estado de tipo Anulado en las cabeceras de los detalles introducidos
                dtAnuladas = new DataTable();
                // DOC 3 marks sales-order lines that came from a quote. DISTINCT keeps one row per
                // company, document and line, but the same header can still come back once per
                // line, so it may be staged more than once.
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_PEDIVE" + registro._Sufijo + "]"
                       + " WHERE DOC = 3 ";
                DB.SQLExec(cQuery, ref dtAnuladas);
                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del pedido esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();
                    // doc_num is compared against NUMERO + LETRA. The stored number must therefore
                    // already include its letter, as concatenated by SQL. If NUMERO is padded, the
                    // concatenation has to match that padding exactly.
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "C_PRESUV")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"));

                    DB.SQLExec(cQuery, ref dtCabe);
                    if (dtCabe != null && dtCabe.Rows.Count > 0)
                    {
                        // The _ESPECIAL tables are shared across handlers and records, not per
                        // suffix. Headers from different calls accumulate in the same staging
                        // table.
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_PRESUV", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_PRESUV_ESPECIAL]");
                    }

                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    // This stages only the referenced line of the quote, matched by company,
                    // document and line. doc_lin is read as int, so a null or non-int column would
                    // throw here.
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_PRESUV")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_PRESUV", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_PRESUV_ESPECIAL]");
                    }
                }
            }
        }

        /// <summary>
        /// Tratamiento especial de los pedidos de compra
        /// </summary>
        //20180910: ALRA0088465: Modificacion tratamientos especiales
        private static void TratamientoEspecial_PedidosCompra(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            // Purchase orders have the same guard as the others but stage nothing for now, so
            // D_PEDICO gets no related records.
            string cQuery = string.Empty;
            if (!registro._Sobreescribir && registro._DBPrincipal == "GESTION")
            {
            }
        }

        /// <summary>
        /// Tratamiento especial de los depósitos de venta
        /// </summary>
        //20180910: ALRA0088465: Modificacion tratamientos especiales
        private static void TratamientoEspecial_DepositosVenta(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            string cQuery = string.Empty;
            // Deposits look in two places: DOC 1 lines point to sales orders and DOC 2 lines point
            // to sales delivery notes. Each source is staged with its header and the referenced
            // line.
            if (!registro._Sobreescribir && registro._DBPrincipal == "GESTION")
            {
                //---- Actualiza el estado de tipo Anulado en las cabeceras de los detalles introducidos
                DataTable dtAnuladas;

                //---- Pedidos
                dtAnuladas = new DataTable();
                // DOC 1 in D_ALBDEP refers to a sales order (C_PEDIVE/D_PEDIVE).
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_ALBDEP" + registro._Sufijo + "] "
                       + " WHERE DOC = 1 ";
                DB.SQLExec(cQuery, ref dtAnuladas);

                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del pedido esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"));
                    DB.SQLExec(cQuery, ref dtCabe);
                    if (dtCabe != null && dtCabe.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_PEDIVE", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_PEDIVE_ESPECIAL]");
                    }

                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_PEDIVE")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_PEDIVE", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_PEDIVE_ESPECIAL]");
                    }
                }

                //---- Albaran
                //Cabeceras
                dtAnuladas = new DataTable();
                // DOC 2 in D_ALBDEP refers to a sales delivery note held in the C_ALBDEP/D_ALBDEP
                // tables.
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_ALBDEP" + registro._Sufijo + "] "
                       + " WHERE DOC = 2 ";
                DB.SQLExec(cQuery, ref dtAnuladas);
                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del albarán esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "C_ALBDEP")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"));
                    DB.SQLExec(cQuery, ref dtCabe);
                    if (dtCabe != null && dtCabe.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_ALBDEP", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_ALBDEP_ESPECIAL]");
                    }

                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_ALBDEP")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_ALBDEP", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_ALBDEP_ESPECIAL]");
                    }
                }
            }
        }

        /// <summary>
        /// Tratamiento especial de los depósitos de compra
        /// </summary>
        //20180910: ALRA0088465: Modificacion tratamientos especiales
        private static void TratamientoEspecial_DepositosCompra(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            string cQuery = string.Empty;
            // Purchase deposits use DOC 1 for purchase orders and DOC 3 for the C_DEPCOM/D_DEPCOM
            // documents. DOC 2 is not looked at here.
            if (!registro._Sobreescribir && registro._DBPrincipal == "GESTION")
            {
                //---- Actualiza el estado de tipo Anulado en las cabeceras de los detalles introducidos
                DataTable dtAnuladas;

                //---- Pedidos
                dtAnuladas = new DataTable();
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_DEPCOM" + registro._Sufijo + "] "
                       + " WHERE DOC = 1 ";
                DB.SQLExec(cQuery, ref dtAnuladas);

                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del pedido esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();
                    // Purchase documents are matched on NUMERO alone, without LETRA. doc_num must
                    // then hold the bare number, unlike the sales side, where it includes the
                    // letter.
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "C_PEDICO")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO = " + DB.SQLString(dr.Field<string>("doc_num"));
                    DB.SQLExec(cQuery, ref dtCabe);
                    if (dtCabe != null && dtCabe.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_PEDICO", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_PEDICO_ESPECIAL]");
                    }

                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_PEDICO")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_PEDICO", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_PEDICO_ESPECIAL]");
                    }
                }

                //---- Albaran
                //Cabeceras
                dtAnuladas = new DataTable();
                // The DOC value here is 3, not 2 as on the sales side. Changing one mapping
                // without the other stages the wrong documents.
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_DEPCOM" + registro._Sufijo + "]"
                       + " WHERE DOC = 3 ";
                DB.SQLExec(cQuery, ref dtAnuladas);
                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del albarán esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();

                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "C_DEPCOM")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO = " + DB.SQLString(dr.Field<string>("doc_num"));
                    DB.SQLExec(cQuery, ref dtCabe);
                    if (dtCabe != null && dtCabe.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_DEPCOM", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_DEPCOM_ESPECIAL]");
                    }

                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_DEPCOM")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_DEPCOM", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_DEPCOM_ESPECIAL]");
                    }
                }
            }
        }

        /// <summary>
        /// Tratamiento especial de los albaranes de venta
        /// </summary>
        private static void TratamientoEspecial_AlbaranesVenta(RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            DataTable dtAnuladas;
            string cQuery = string.Empty;
            // This guard checks _DBSecundaria, while the order and deposit handlers check
            // _DBPrincipal. A record whose secondary DB is not GESTION skips all of this.
            if (!registro._Sobreescribir && registro._DBSecundaria == "GESTION")
            {
                // A header is staged only the first time one of its lines is found.
                HashSet<string> lstPedidos = new HashSet<string>();
                HashSet<string> lstDepositos = new HashSet<string>();
                HashSet<string> lstPresupuestos = new HashSet<string>();
                //---- Pedidos
                //Cabeceras
                dtAnuladas = new DataTable();
                // Sales delivery notes can come from three sources: DOC 1 for orders, DOC 2 for
                // deposits and DOC 3 for quotes. Each one is handled in its own pass over the
                // staged lines.
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_ALBVEN" + registro._Sufijo + "] "
                       + " WHERE DOC = 1 ";
                DB.SQLExec(cQuery, ref dtAnuladas);

                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del pedido esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();
                    cQuery = "SELECT * "
                           + " FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"));
                    DB.SQLExec(cQuery, ref dtCabe);

                    if (dtCabe != null && dtCabe.Rows.Count > 0 && lstPedidos.Add(dr.Field<string>("empresa") + "|" + dr.Field<string>("doc_num")))
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_PEDIVE", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_PEDIVE_ESPECIAL]");
                    }

                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_PEDIVE")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_PEDIVE", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_PEDIVE_ESPECIAL]");
                    }
                }

                //---- Depositos
                //Cabeceras
                dtAnuladas = new DataTable();
                // Deposit sources go to the same C_ALBDEP/D_ALBDEP _ESPECIAL tables that the
                // deposit handler fills. Both handlers may add the same header.
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_ALBVEN" + registro._Sufijo + "] "
                       + " WHERE DOC = 2 ";
                DB.SQLExec(cQuery, ref dtAnuladas);

                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del depósito esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "C_ALBDEP")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"));
                    DB.SQLExec(cQuery, ref dtCabe);
                    if (dtCabe != null && dtCabe.Rows.Count > 0 && lstDepositos.Add(dr.Field<string>("empresa") + "|" + dr.Field<string>("doc_num")))
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_ALBDEP", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_ALBDEP_ESPECIAL]");
                    }
                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_ALBDEP")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_ALBDEP", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_ALBDEP_ESPECIAL]");
                    }
                }

                //---- Presupuestos
                //Cabeceras
                dtAnuladas = new DataTable();
                // Quote sources go to C_PRESUV/D_PRESUV _ESPECIAL, the same tables the sales-order
                // handler uses for its DOC 3 lines.
                cQuery = " SELECT DISTINCT empresa, doc_num, doc_lin "
                       + " FROM [" + _cRaizDataBaseTemporal + "GESTION].[dbo].[D_ALBVEN" + registro._Sufijo + "] "
                       + " WHERE DOC = 3 ";
                DB.SQLExec(cQuery, ref dtAnuladas);
                foreach (DataRow dr in dtAnuladas.Rows)
                {
                    //Asegura que la cabecera del presupuesto esté incluida con su nuevo estado
                    DataTable dtCabe = new DataTable();
                    // If a header is missing from the live table, the row is skipped quietly. The
                    // referenced line is still looked up on its own.
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "C_PRESUV")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"));
                    DB.SQLExec(cQuery, ref dtCabe);
                    if (dtCabe != null && dtCabe.Rows.Count > 0 && lstPresupuestos.Add(dr.Field<string>("empresa") + "|" + dr.Field<string>("doc_num")))
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "C_PRESUV", "_ESPECIAL");
                        InsertarDatosBulkMode(dtCabe, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[C_PRESUV_ESPECIAL]");
                    }

                    //Saltan los de antes porque hemos quitado el desesperado. Ya hay control en el dominio antes de afectar, no aquí
                    //Aseguro que el detalle a eliminar pertenece al último creado
                    DataTable dtDeta = new DataTable();
                    cQuery = " SELECT *"
                           + " FROM " + DB.SQLDatabase("GESTION", "D_PRESUV")
                           + " WHERE EMPRESA = " + DB.SQLString(dr.Field<string>("empresa"))
                           + " AND NUMERO + LETRA = " + DB.SQLString(dr.Field<string>("doc_num"))
                           + " AND LINIA = " + DB.SQLString(dr.Field<int>("doc_lin"));
                    DB.SQLExec(cQuery, ref dtDeta);
                    if (dtDeta != null && dtDeta.Rows.Count > 0)
                    {
                        ComprobarTablaTemporalSQL(registro, "GESTION", "D_PRESUV", "_ESPECIAL");
                        InsertarDatosBulkMode(dtDeta, "[" + _cRaizDataBaseTemporal + "GESTION].dbo.[D_PRESUV_ESPECIAL]");
                    }
                }
            }
        }
        #endregion

    }
}
