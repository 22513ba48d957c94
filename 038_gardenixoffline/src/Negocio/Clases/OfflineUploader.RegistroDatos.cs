/*
 * Builds a Spanish-language log message that lists the records written to a communications file
 * for one source table, and stores it as a log entry. A header sentence comes first, chosen by
 * whether the suffix marks modified or new data. Next comes a line naming the item from the
 * control row's title. Then a large switch on the table name, sometimes nested on the row's
 * "clave" or "id", picks the identifying columns of the data table and the helper that turns them
 * into detail text. The finished text goes into a DTO that the log repository builds from the
 * communication data, and the repository then inserts it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;

namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineUploader : OfflineUpAndDown
    {
        /// <summary>
        /// Writes one log entry for one table's batch of records. "registro" is the control row
        /// that supplies the title, the numeric id and the key used for nested choices, and
        /// "tdtDatos" holds the exported rows that the detail text is built from. The message is
        /// built by appending strings. Whatever branch runs, even one that adds nothing, the method
        /// ends by inserting a log entry with Resultado set to 1. tcBdReal is read in only one
        /// place, the FACTURAS branch.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private static void RegistroDatos(OfflineDatosComunicaciones datos, DataRow registro,
            string tcBdReal, string tbDB,
            string tcTabla, DataTable tdtDatos, string lcSufijo, ILog_comoffRepository logRepository)
        {
            // Grows by string concatenation through every branch. Its final value becomes the
            // log's Detalle.
            String lcMensaje = String.Empty;
            // Holds the name of the column to read when one case label covers several tables that
            // name their key column differently. Each such branch assigns it before use.
            String temporal = String.Empty;
            // Used only by the cash-count branch, to drop repeated company and number pairs.
            List<string> summary = new List<string>();

            // String.Contains here is ordinal and case-sensitive, so a suffix like "_modified"
            // falls to the "new data" header. A null suffix would throw before anything is logged.
            if (lcSufijo.Contains("_MODIFIED"))
            {
                lcMensaje = "Se han incluido los siguientes datos modificados en el fichero de comunicaciones. " +
                            Environment.NewLine;
            }
            else
            {
                lcMensaje = "Se han incluido los siguientes datos nuevos en el fichero de comunicaciones. " +
                            Environment.NewLine;
            }

            // Tables whose name contains "CTRL_" get the "Información extendida de " prefix. The
            // title is trimmed at the end and upper-cased, so a title of "pedidos  " yields "Dato:
            // PEDIDOS" followed by a blank line. The "titulo" column must be non-null, because
            // TrimEnd is called on it directly.
            lcMensaje += "Dato: " + (tcTabla.Contains("CTRL_") ? "Información extendida de " : "") +
                         registro.Field<string>("titulo").TrimEnd().ToUpper() + Environment.NewLine +
                         Environment.NewLine;
            // Field<int> requires a non-null integer in "id". This value picks the detail format
            // inside the accounting-related cases below.
            var numIdTabla = registro.Field<int>("id");
            // Drives the nested switches for HISSERIE, MULTICA2, MULTICA3 and CONTADO and the
            // FACTURAS/FACTURAC checks. The generic CTRL_ fallback overwrites it.
            string lcClave = registro.Field<string>("clave");

            // Assigned only after the switch, once the message text is complete.
            Log_comoffDto dto;

            // Case labels are matched exactly and are case-sensitive. A table that matches no
            // label goes to the default branch. Whenever a nested switch finds no matching key or
            // id, nothing is appended and the entry is logged with only the header and title.
            switch (tcTabla)
            {
                case "BARRAS":
                case "IDI_ART":
                case "OFERTAS":
                case "PVP":
                case "REFERPRO":
                case "PVPCOL":
                case "ART_COLO":
                case "ART_TALL":
                case "ESCANDAL":
                case "FACTORPTOS":
                case "ART_FOTO":
                case "ARTLOT":
                case "BAREAN":
                case "COSTELOT":
                case "STOALMMM":
                case "EAN_PESO":
                case "ART_REST":
                case "ART_REG":
                case "CMBPVP":
                // Because CTRL_OFER is listed here explicitly, it uses the article format and
                // never reaches the generic CTRL_ lookup in the default branch.
                case "CTRL_OFER":

                    // Every table in this group is identified by its "articulo" column. The four
                    // names that follow go, in the same argument order, to the shared detail
                    // builder, as they do in every other ConstruirTextoDetalle call.
                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "articulo",
                                    "ARTICULO", "GESTION", "CODIGO");
                    break;
                case "DESC_FAM":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "familia",
                                    "ARTICULO", "GESTION", "CODIGO");
                    break;
                case "MULTICAM":
                case "VALMULTI":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "codigo",
                                    "MCAMPOS", "GESTION", "CODIGO");
                    break;
                case "DESC_SUB":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "subfam",
                                    "SUBFAM", "GESTION", "CODIGO");
                    break;
                case "TALLGRUP":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "talla",
                                    "TALLAS", "COMUNES", "CODIGO");
                    break;
                case "COLOGRUP":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "color",
                                    "COLORES", "COMUNES", "CODIGO");
                    break;
                case "COMPRAS":
                case "STOCKS2":
                case "STOCKLOTES":
                case "STOCKS":
                case "STOCKINI":
                case "ALMA_ANALI":
                case "INICIALSER":
                case "LTSTINI":
                case "CTRL_STINI":
                case "REGULARI":
                case "LTREGUL":
                case "REGULARISER":
                // All stock, regularisation and warehouse-analysis tables listed above are
                // identified by the "almacen" column.
                case "CTRL_REGUL":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "almacen",
                                    "ALMACEN", "GESTION", "CODIGO");
                    break;
                case "HISSERIE":

                    // Historic serial rows are told apart by the control row's key, not its id.
                    // Each key picks its own combination of document columns.
                    switch (lcClave)
                    {
                        case "C_ALBATR":
                        case "C_ALBARE":
                        case "C_PROD":
                        case "C_TRANS":
                        case "C_DEPCOM":
                        case "C_ALBCOM":
                        case "PEDINT_C":

                            // Called with "numero" both as a document column and as the last
                            // argument, and an empty string in the third column slot.
                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "numero", "", "numero");
                            break;
                        case "STOCKINI":

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, "almacen",
                                "ALMACEN", "GESTION", "CODIGO");
                            break;
                        case "C_ALBVEN":
                        case "C_ALBDEP":

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "letra", "numero", "numero");
                            break;
                        case "REGULARI":

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "documento", "", "documento");
                            break;
                    }
                    break;
                case "C_FORMUL":
                case "D_FORMUL":
                case "CTRL_FORMU":

                    // D_FORMUL rows carry "formula", while C_FORMUL and CTRL_FORMU carry
                    // "articulo". Both are resolved against the same four names.
                    temporal = tcTabla == "D_FORMUL" ? "formula" : "articulo";

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                    "C_FORMUL", "LOTES", "ARTICULO");
                    break;
                case "ART_CLASIF":
                case "CTRL_CLASI":

                    // ART_CLASIF reads "clasif" and CTRL_CLASI reads "codigo".
                    temporal = tcTabla == "ART_CLASIF" ? "clasif" : "codigo";

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                    "CLASIF", "COMUNES", "CODIGO");
                    break;
                case "DESCUEN":
                case "ACTI_CLI":
                case "BANC_CLI":
                case "CONT_CLI":
                case "ENV_CLI":
                case "GIRO_CLI":
                case "TELF_CLI":
                case "VACA_CLI":
                case "CLITARJFID":
                case "MANDATOS":
                case "CONTLF_CLI":
                case "RIESGO":

                    // Only RIESGO uses "codigo". Every other client sub-table listed above reads
                    // "cliente".
                    temporal = tcTabla == "RIESGO" ? "codigo" : "cliente";

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                    "CLIENTES", "GESTION", "CODIGO");
                    break;
                case "TCPS":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "tcp",
                                    "TCP", "COMUNES", "CODIGO");
                    break;
                case "OTRAS":
                case "GIRO_CUE":
                case "BANC_CUE":

                    // OTRAS reads "codigo", while GIRO_CUE and BANC_CUE read "cuenta".
                    temporal = tcTabla == "OTRAS" ? "codigo" : "cuenta";

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                    "CUENTAS", "GESTION", "CODIGO");
                    break;
                case "TELF_PRO":
                case "GIRO_PRO":
                case "CONT_PRO":
                case "ACTI_PRO":
                case "ENV_PRO":
                case "VACA_PRO":
                case "BANC_PRO":
                case "CONTLF_PRO":
                case "DESC_PRO":

                    // DESC_PRO reads "proveed". The other supplier sub-tables read "proveedor".
                    temporal = tcTabla == "DESC_PRO" ? "proveed" : "proveedor";

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                    "PROVEED", "GESTION", "CODIGO");
                    break;
                case "ENTRE_CL":

                    // Only ids 113 and 318 produce detail for ENTRE_CL. Any other id logs just the
                    // header.
                    switch (numIdTabla)
                    {
                        case 113:

                            // Inside this case tcTabla is always "ENTRE_CL", so temporal is
                            // "cliente".
                            temporal = tcTabla == "ENTRE_CL" || tcTabla == "PREVI_CL" ?
                                "cliente" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                            "CLIENTES", "GESTION", "CODIGO");
                            break;
                        case 318:

                            // With tcTabla fixed at "ENTRE_CL" the first test holds, so "cliente"
                            // is read and resolved against the supplier names.
                            temporal = tcTabla == "ENTRE_CL" ? "cliente" :
                                tcTabla == "PREVIS" ? "proveedor" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                            "PROVEED", "GESTION", "CODIGO");
                            break;
                    }

                    break;
                case "EOS":

                    // EOS rows are formatted by id. Ids 68, 301 and 326 share one format, and 216
                    // lists account and invoice together.
                    switch (numIdTabla)
                    {
                        case 68:
                        case 301:
                        case 326:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "factura", "", "");
                            break;
                        case 113:

                            // Here tcTabla is "EOS", so both tests fail and temporal becomes
                            // "cuenta".
                            temporal = tcTabla == "ENTRE_CL" || tcTabla == "PREVI_CL" ?
                                "cliente" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "CLIENTES", "GESTION", "CODIGO");
                            break;
                        case 318:

                            // With tcTabla equal to "EOS" neither comparison matches, so "cuenta"
                            // is used.
                            temporal = tcTabla == "ENTRE_CL" ? "cliente" :
                                tcTabla == "PREVIS" ? "proveedor" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "PROVEED", "GESTION", "CODIGO");
                            break;
                        case 216:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "cuenta", "factura", "");
                            break;
                    }
                    break;
                case "IVAREPER":

                    // Same structure as EOS, but the invoice column is "numfra". Id 344 combines
                    // account and invoice number.
                    switch (numIdTabla)
                    {
                        case 69:
                        case 302:
                        case 327:
                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "numfra", "", "");
                            break;
                        case 113:

                            // tcTabla is "IVAREPER" here, so temporal resolves to "cuenta".
                            temporal = tcTabla == "ENTRE_CL" || tcTabla == "PREVI_CL" ?
                                "cliente" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "CLIENTES", "GESTION", "CODIGO");
                            break;
                        case 318:

                            // tcTabla is "IVAREPER" here, so temporal resolves to "cuenta" as
                            // well.
                            temporal = tcTabla == "ENTRE_CL" ? "cliente" :
                                tcTabla == "PREVIS" ? "proveedor" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "PROVEED", "GESTION", "CODIGO");
                            break;
                        case 344:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "cuenta", "numfra", "");
                            break;
                    }

                    break;
                case "IVASOPOR":

                    switch (numIdTabla)
                    {
                        case 217:

                            // Called with three column names instead of the five-argument form
                            // used in the HISSERIE branch.
                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "cuenta", "numfra");
                            break;
                        case 318:

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, "cuenta", "PROVEED", "GESTION", "CODIGO");
                            break;
                    }
                    break;
                case "IVA_EXEN":

                    // Ids 113 and 318 read the "cuenta" column directly and resolve it against
                    // client or supplier names respectively.
                    switch (numIdTabla)
                    {
                        case 276:
                        case 308:
                        case 333:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "factura");
                            break;
                        case 113:
                            lcMensaje += ConstruirTextoDetalle(tdtDatos, "cuenta", "CLIENTES", "GESTION", "CODIGO");
                            break;
                        case 318:

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, "cuenta", "PROVEED", "GESTION", "CODIGO");
                            break;
                        case 277:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "cuenta", "factura");
                            break;
                    }
                    break;
                case "RETREPER":

                    // RETREPER has no nested id check, so every call gets company and
                    // invoice-number detail.
                    lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numfra"); 
                    break;
                case "RETSOPOR":

                    // Only ids 393, 395 and 396 add detail. Other ids leave the message at header
                    // and title.
                    switch (numIdTabla)
                    {
                        case 393:
                        case 395:
                        case 396:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numfra");
                            break;
                    }
                    break;
                case "PREVI_CL":
                case "CTRL_PREVV":

                    // Ids 67, 300 and 325 list invoices, and id 360 lists clients. Both CTRL_PREVV
                    // and PREVI_CL follow this mapping.
                    switch (numIdTabla)
                    {
                        case 67:
                        case 300:
                        case 325:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "factura");
                            break;
                        case 360:

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, "cliente", "CLIENTES", "GESTION", "CODIGO");
                            break;
                    }
                    break;
                case "PREVIS":
                case "CTRL_PREVC":

                    // Id 245 lists supplier invoices by company, supplier and invoice, and id 361
                    // lists suppliers.
                    switch (numIdTabla)
                    {
                        case 245:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "proveedor", "factura");                                
                            break;
                        case 361:

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, "proveedor", "PROVEED", "GESTION", "CODIGO");
                            break;
                    }
                    break;
                case "CTRL_ASIEN":

                    // Only the row count is logged, not the rows. For example, 12 rows give "12
                    // registros."
                    lcMensaje += tdtDatos.Rows.Count + " registros.";

                    break;
                case "ASIENTOS":
                case "OTRASIEN":

                    // Ids are grouped by whether the account is resolved against client or
                    // supplier names. OTRASIEN rows read "codcuen" and ASIENTOS rows read
                    // "cuenta".
                    switch (numIdTabla)
                    {
                        case 336:
                        case 72:
                        case 5:
                        case 67:
                        case 68:
                        case 222:
                        case 348:

                            temporal = tcTabla == "OTRASIEN" ? "codcuen" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "CLIENTES", "GESTION", "CODIGO");
                            break;
                        case 216:
                        case 221:
                        case 245:

                            temporal = tcTabla == "OTRASIEN" ? "codcuen" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "PROVEED", "GESTION", "CODIGO");
                            break;
                        case 360:

                            temporal = tcTabla == "OTRASIEN" ? "codcuen" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "CLIENTES", "GESTION", "CODIGO");
                            break;
                        case 361:

                            temporal = tcTabla == "OTRASIEN" ? "codcuen" : "cuenta";

                            lcMensaje += ConstruirTextoDetalle(tdtDatos, temporal,
                                "PROVEED", "GESTION", "CODIGO");
                            break;
                    }
                    break;
                case "C_FACTUVEN":

                    // Only ids 288, 310 and 335 add detail.
                    switch (numIdTabla)
                    {
                        case 288:
                        case 310:
                        case 335:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numero");
                            break;
                    }
                    break;
                case "C_FACTUCOM":

                    switch (numIdTabla)
                    {
                        // Only id 289 adds company, supplier and number.
                        case 289:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "proveedor", "numero");
                            break;
                    }
                    break;
                case "FINTECHFAC":

                    // Only ids 252, 293 and 311 add detail.
                    switch (numIdTabla)
                    {
                        case 252:
                        case 293:
                        case 311:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numfra");
                            break;
                    }
                    break;
                case "FCFACTUVEN":

                    // Only ids 400, 407 and 408 add detail. The rows are identified by company and
                    // "borrador".
                    switch (numIdTabla)
                    {
                        case 400:
                        case 407:
                        case 408:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "borrador");
                            break;
                    }
                    break;
                case "FCTICKETS":

                    // Only ids 401 and 402 add detail.
                    switch (numIdTabla)
                    {
                        case 401:
                        case 402:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "borrador");
                            break;
                    }
                    break;
                case "FCREGCERT":

                    // Only ids 403, 404 and 405 add detail.
                    switch (numIdTabla)
                    {
                        case 403:
                        case 404:
                        case 405:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "borrador");
                            break;
                    }
                    break;
                case "ESTVERICER":

                    // Only ids 446, 447 and 448 add detail. The rows are identified by company and
                    // "id_fc".
                    switch (numIdTabla)
                    {
                        case 446:
                        case 447:
                        case 448:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "id_fc");
                            break;
                    }
                    break;
                case "D_FACTURECT":

                    // Only ids 454, 455 and 456 add detail.
                    switch (numIdTabla)
                    {
                        case 454:
                        case 455:
                        case 456:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "factura");
                            break;
                    }
                    break;
                case "MODOCERT":

                    // Only ids 463, 464 and 465 add detail.
                    switch (numIdTabla)
                    {
                        case 463:
                        case 464:
                        case 465:

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "numero");
                            break;
                    }
                    break;
                case "FPAG_GIR":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "fpag", 
                        "FPAG", "GESTION", "CODIGO");
                    break;
                case "LIN_DESC":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "codigo",
                        "LINEAS", "GESTION", "CODIGO");
                    break;
                case "ZONAS":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "ruta",
                        "RUTAS", "GESTION", "CODIGO");
                    break;
                case "ART_COMI":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "vendedor",
                        "VENDEDOR", "GESTION", "CODIGO");
                    break;
                case "CONIRPF":

                    // Both columns go to the special builder, with no name lookup arguments.
                    lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "conirpf", "nombre");
                    break;
                case "FCLETRAS":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "letra",
                        "LETRAS", "COMUNES", "CODIGO");
                    break;
                case "CAJ_FCOB":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "caja",
                        "CAJAS", "TPV", "CODIGO");
                    break;
                case "PLAN_D":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "plancont",
                        "PLANS", "GESTION", "CODIGO");
                    break;
                case "MODCONFI":
                case "CFGFACT":
                case "CODIGOS":
                case "FACTUCNF":
                case "FLAGS":
                case "OPCEMP":
                case "CONTACNF":
                case "ESCALADO":
                case "CONTADOR":
                case "SERIES":
                case "ACCESOS":
                case "MENUS":
                case "CONFIGURA":
                case "CONFTPV":
                case "CONFVAL":
                case "CONFTICK":

                    // All configuration tables listed above are scoped by company, so they are
                    // identified by the "empresa" column.
                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "empresa",
                        "EMPRESA", "GESTION", "CODIGO");
                    break;
                case "OPC_USER":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "operario",
                        "OPERARIO", "COMUNES", "CODIGO");
                    break;
                case "ACCE_MON":
                case "OPCESPUS":

                    lcMensaje += ConstruirTextoDetalle(tdtDatos, "usuario",
                        "USUARIOS", "COMUNES", "CODIGO");
                    break;
                case "OPCFLAG":
                case "CASH":
                case "PERFILES":
                case "PRCLIENT":

                    // Each row becomes one "codigo - nombre" line. "codigo" must be a non-null int
                    // here, for example 5 and "Caja  " give "5 - Caja". A null "nombre" would
                    // throw on TrimEnd.
                    foreach (DataRow dr in tdtDatos.Rows)
                    {
                        lcMensaje = lcMensaje + dr.Field<int>("codigo").ToString().TrimEnd() + " - " + 
                                    dr.Field<string>("nombre").TrimEnd() + Environment.NewLine;
                    }
                    break;
                case "ARQUEOS":
                case "D_ARQUEO":
                case "CTRL_ARQUE":

                    // D_ARQUEO rows carry the count number in "arqueo". ARQUEOS and CTRL_ARQUE use
                    // "numero".
                    temporal = tcTabla == "D_ARQUEO" ? "arqueo" : "numero";

                    foreach (DataRow dr in tdtDatos.Rows)
                    {
                        // Many detail rows can share one company and count pair. The summary list
                        // lets each pair print once, so rows (01,7), (01,7), (01,8) produce two
                        // lines. List.Contains is a linear search, so the time grows with the
                        // square of the number of distinct pairs.
                        if (!summary.Contains(dr.Field<string>("empresa").ToString().TrimEnd() +
                                              " - " +
                                              dr.Field<int>(temporal).ToString().TrimEnd()))
                        {
                            lcMensaje = lcMensaje + dr.Field<string>("empresa").ToString().TrimEnd() +
                                        " - " + dr.Field<int>(temporal).ToString().TrimEnd() +
                                        Environment.NewLine;

                            summary.Add(dr.Field<string>("empresa").ToString().TrimEnd() +
                                        " - " +
                                        dr.Field<int>(temporal).ToString().TrimEnd());
                        }
                    }
                    break;
                case "C_ALBATR":
                case "D_ALBATR":
                case "LTALBTR":
                case "TRASPSER":
                case "CTRL_ALBTR":
                case "C_ALBARE":
                case "D_ALBARE":
                case "LTALBRE":
                case "REGUSER":
                case "CTRL_ALBRE":
                case "PEDINT_C":
                case "PEDINT_D":
                case "PEDINT_LIN":
                case "PEDINT_REG":
                case "CTRL_PEDIN":
                case "CTRL_FACV":

                    // Transfer, regularisation, internal order and the CTRL_FACV tables are all
                    // identified by company and "numero".
                    lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numero");
                    
                    break;
                case "MULTICA2":

                    // Keys outside this list add no detail.
                    switch (lcClave)
                    {
                        case "C_PRESUV":
                        case "C_PEDIVE":
                        case "C_ALBDEP":
                        case "C_ALBVEN":
                        case "FACTURAS":
                        case "TPVCONARQUEO":
                        case "TPVSINARQUEO":

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", 
                                "letra", "numero");
                            break;
                    }

                    break;
                case "MULTICA3":

                    // Only these four purchase-document keys add detail. The rows are identified
                    // by company, supplier and number.
                    switch (lcClave)
                    {
                        case "C_PEDICO":
                        case "C_DEPCOM":
                        case "C_ALBCOM":
                        case "FACTURAC":

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "proveedor", "numero");
                            break;
                    }

                    break;
                case "CONTADO":

                    // Only these four keys add detail.
                    switch (lcClave)
                    {
                        case "C_PEDIVE":
                        case "C_ALBDEP":
                        case "C_ALBVEN":
                        case "CONTADO":

                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                                "letra", "numero");
                            break;
                    }

                    break;
                case "C_PRESUV":
                case "D_PRESUV":
                case "PORTES_PRV":
                case "ENTRE_PR":
                case "PRES_ADI":
                case "C_PEDIVE":
                case "D_PEDIVE":
                case "D_PEDIVEES":
                case "PORTES_PDV":
                case "ENTRE_PV":
                case "PEDV_ADI":
                case "C_ALBDEP":
                case "D_ALBDEP":
                case "LTDEPVE":
                case "DEPSER":
                case "PORTES_DPV":
                case "DEPV_ADI":
                case "C_ALBVEN":
                case "D_ALBVEN":
                case "LTALBVE":
                case "VENSER":
                case "PORTES":
                case "ENTREGAS":
                case "ALBV_ADI":
                case "REFALBCLI":
                case "CAB_AV":
                case "LIN_AV":
                case "ALB_FPAG":
                case "VALES":
                case "CTRL_PRESV":
                case "CTRL_PEDV":
                case "CTRL_DEPV":
                case "CTRL_ALBV":

                    // PORTES and ENTREGAS link back through "albaran", VALES through "ticket", and
                    // every other sales table through "numero".
                    temporal = tcTabla == "PORTES" || tcTabla == "ENTREGAS"  ? "albaran" :
                        tcTabla == "VALES" ? "ticket" : "numero";

                    // When the control key is FACTURAS, C_ALBVEN rows from the GESTION database
                    // are identified by "factura". For example, tcTabla "C_ALBVEN", tcBdReal
                    // "GESTION" and clave "FACTURAS" give "factura", while D_ALBVEN under the same
                    // key keeps "numero".
                    if (lcClave == "FACTURAS")
                    {
                        temporal = tcTabla == "C_ALBVEN" && tcBdReal == "GESTION" ? "factura" : temporal;
                    }

                    lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                        "letra", temporal);
                    break;
                case "C_PEDICO":
                case "D_PEDICO":
                case "D_PEDICOES":
                case "C_DEPCOM":
                case "D_DEPCOM":
                case "LTDEPCO":
                case "DEPCSER":
                case "C_PROD":
                case "D_PROD":
                case "LTCPROD":
                case "LTDPROD":
                case "PRODUSER":
                case "PRODUSERC":
                case "C_TRANS":
                case "D_TRANS":
                case "LTCTRAN":
                case "LTDTRAN":
                case "TRANSER":
                case "TRANSSER":
                case "C_PARTES":
                case "D_PARTES":
                case "CTRL_PEDC":
                case "CTRL_DEPC":
                case "CTRL_PROD":
                case "CTRL_PARCO":
                case "CTRL_TRANS":

                    // The four production and transfer serial tables listed in the test carry
                    // "albaran". The rest of this group carry "numero".
                    temporal = tcTabla == "PRODUSER" || tcTabla == "PRODUSERC" || tcTabla == "TRANSER" ||
                               tcTabla == "TRANSSER"
                        ? "albaran"
                        : "numero";

                    lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                        temporal);

                    break;
                case "C_ALBCOM":
                case "D_ALBCOM":
                case "LTALBCO":
                case "COMSER":
                case "PORTESC":
                case "ALB_FPA2":
                case "CTRL_ALBC":
                case "CTRL_FACC":
                case "CTRL_TRDUA":

                    // PORTESC uses "albaran". Under the FACTURAC key, C_ALBCOM switches to
                    // "factura", and every other table in the group keeps its earlier choice.
                    temporal = tcTabla == "PORTESC" ? "albaran" : "numero";

                    if (lcClave == "FACTURAC")
                    {
                        temporal = tcTabla == "C_ALBCOM" ? "factura" : temporal;
                    }

                    lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "empresa",
                        "proveedor", temporal);
                    break;
                case "TIKETS":
                case "REPOSI":
                case "COB_PAGO":
                case "CTRL_REPOS":
                case "CTRL_RETIR":

                    // Only the row count is logged.
                    lcMensaje += tdtDatos.Rows.Count + " registros.";

                    break;
                case "MOD140240A":

                    foreach (DataRow dr in tdtDatos.Rows)
                    {
                        // Unlike the profile branch, "codigo" is read as a string here, and only
                        // the code is printed.
                        lcMensaje = lcMensaje + dr.Field<string>("codigo").TrimEnd() + Environment.NewLine;
                    }

                    break;
                // These three tables add nothing beyond the header and title.
                case "ESTILOS":

                    break;
                case "PERF_OBLIG":

                    break;
                case "PERF_USERS":

                    break;
                default:

                    // Handles any other table whose name contains "CTRL_". The configuration
                    // lookup returns a string that is split on '!'. Only an exact two-part result
                    // adds detail, and any other shape leaves the message at header and title.
                    if (tcTabla.Contains("CTRL_"))
                    {
                        var partes = _offlineConfig.ObtenerTablaOriginalRelacionada(tcTabla).Split('!');

                        // Replaces the control row's key from here on. TipoDato is not affected,
                        // because the final step reads "clave" from the row again.
                        lcClave = "CODIGO";

                        if (partes.Length == 2)
                        {
                            switch (tcTabla)
                            {
                                // Picks the column per table. The lower-cased form is read from
                                // the data, so "ARTICULO" reads column "articulo", and the
                                // upper-cased form is passed as the last argument.
                                case "CTRL_FORMU": lcClave = "ARTICULO"; break;
                                case "CTRL_STINI": lcClave = "ALMACEN"; break;
                                case "CTRL_CIRPF": lcClave = "CONIRPF"; break;
                                default: lcClave = "CODIGO"; break;
                            }

                            // CTRL_PRCLI uses the integer variant of the builder. All other
                            // generic control tables use the string one.
                            if (tcTabla == "CTRL_PRCLI")
                            {
                                lcMensaje += ConstruirTextoDetalleEntero(tdtDatos, lcClave.ToLower(), partes[1],
                                    partes[0], lcClave);
                            }
                            else
                            {
                                // The second part of the split goes where other branches pass
                                // names such as "ARTICULO", and the first part goes where they
                                // pass "GESTION" or "COMUNES".
                                lcMensaje += ConstruirTextoDetalle(tdtDatos, lcClave.ToLower(), partes[1],
                                    partes[0], lcClave);
                            }
                        }
                    }
                    else
                    {
                        // Unlisted non-control tables get detail only when both "codigo" and
                        // "nombre" columns exist. Otherwise nothing is added.
                        if (tdtDatos.Columns.Contains(("codigo")) && tdtDatos.Columns.Contains(("nombre")))
                        {
                            lcMensaje += ConstruirTextoDetalleEspecial(tdtDatos, "codigo", "nombre");
                        }
                    }
                    break;
            }

            // The repository builds the DTO from the communication data. Only the three fields
            // below are set here.
            dto = logRepository.GetDto(datos);

            // Reads the key from the row again instead of using lcClave, which the CTRL_ fallback
            // may have overwritten. The key is trimmed and upper-cased before the type lookup.
            dto.TipoDato = clsOfflineUtils.ObtenerTipoDato(registro.Field<string>("clave").TrimEnd().ToUpper());
            // Fixed at 1 on every call, whatever detail was produced.
            dto.Resultado = 1;
            dto.Detalle = lcMensaje;

            // Inserting is the method's only side effect, and it happens on every call that gets
            // this far.
            logRepository.Insert(dto);
        }
    }
}
