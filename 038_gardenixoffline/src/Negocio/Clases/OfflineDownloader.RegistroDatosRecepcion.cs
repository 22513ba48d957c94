/*
 * Builds a Spanish-language summary of one block of received offline data and stores it as a log
 * entry. The summary has three parts. A header gives a result code: 1 when the incoming change
 * matches the local action, and 2 when they differ and need review. Next comes a "Dato:" line
 * naming the record. Last is a per-table detail chosen by a large switch on the local table name,
 * sometimes refined by the record's _Clave or _ID. The detail text comes from the
 * ConstruirTextoDetalle helpers or from inline loops over the DataTable. The finished text, code
 * and data type go into a DTO from the log repository, which is then inserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using gardenix.offline.DataAccess;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Repository;

namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineDownloader : OfflineUpAndDown
    {
        /// <summary>
        /// Writes one log row for a received block, unless the early visibility check returns
        /// first. tdtDatos holds the received rows, and tcTaulaLocal chooses the detail format.
        /// tcDb is consulted only for the FACTURAS invoice-number case. It reads the static
        /// _offlineConfig only for unmapped CTRL_ tables.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private static void RegistroDatosRecepcion(OfflineDatosComunicaciones datos, RegistroTabRel registro, DataTable tdtDatos, string tcTaulaLocal, string tcDb, bool tlInsert, ILog_comoffRepository logRepository)
        {
            // Created fresh on every call and used only by the OPCFLAG/CASH/PERFILES and ARQUEOS
            // branches. It holds keys already printed, so repeated rows appear once.
            List<string> lstRegistrosAVisualizar = new List<string>();

            // Starts empty. The header step below assigns it rather than appending, so this
            // initial value never reaches the log.
            string tcTextoResultado = string.Empty;

            // Both branches of the suffix check below assign 1 or 2. So any call that gets past
            // the early return logs 1 or 2, never 0.
            int tnResultado = 0;

            // A record that is visible, already updated and whose secondary table is this same
            // table writes no log at all. All three conditions must hold; any other combination
            // continues.
            if (registro._Visible && registro._Actualizado && registro._TablaSecundaria == tcTaulaLocal)
            {
                return;
            }

            // Exact, case-sensitive match. Any other suffix, including null, takes the "modified"
            // branch.
            if (registro._Sufijo == "_CREATED")
            {
                if (tlInsert)
                {
                    // Created at the origin and inserted here: the actions agree, so code 1 and no
                    // request to review.
                    tcTextoResultado = "Se ha dado de alta la siguiente información." + Environment.NewLine;
                    tnResultado = 1;
                }
                else
                {
                    // Created at the origin but it already existed here and was updated instead.
                    // The mismatch gets code 2 and a request to check the receiving company group.
                    tcTextoResultado = "Se ha actualizado la siguiente información a partir datos nuevos en el grupo de empresa origen." + Environment.NewLine + "Revise que la información es correcta en el grupo de empresa que ha recibido los datos:" + Environment.NewLine;
                    tnResultado = 2;
                }
            }
            else
            {
                if (tlInsert)
                {
                    // Modified at the origin but missing here, so it was inserted. This is the
                    // other mismatch case, also code 2 with a review request.
                    tcTextoResultado = "Se ha dado de alta la siguiente información a partir de datos modificados en el grupo de empresa origen." + Environment.NewLine + "Revise que la información es correcta en el grupo de empresa que ha recibido los datos:" + Environment.NewLine;
                    tnResultado = 2;
                }
                else
                {
                    // Modified at the origin and updated here: matching actions, code 1.
                    tcTextoResultado = "Se ha actualizado la siguiente información." + Environment.NewLine;
                    tnResultado = 1;
                }
            }

            // Any table name containing CTRL_ gets the extended-information prefix, wherever the
            // substring occurs. The record name is upper-cased, and a blank line separates the
            // header from the detail. Example: table CTRL_OFER and name "ofertas" give "Dato:
            // Información extendida de OFERTAS" followed by two newlines.
            tcTextoResultado += $"Dato: {((tcTaulaLocal.Contains("CTRL_")) ? "Información extendida de " : "")}{registro._Nombre.ToUpper()}{Environment.NewLine}{Environment.NewLine}";

            // Holds the received column name for branches where it depends on the table. Some
            // branches reuse it in upper case as the key column.
            string tcCampo = string.Empty;

            // Picks how the detail is written. ConstruirTextoDetalle takes, in order, the received
            // column, then a table name, its database group and a key column. The default branch
            // shows this order by filling the last three from the split related-table string.
            // ConstruirTextoDetalleEspecial takes up to four column names, with empty strings for
            // unused slots. A case with no matching inner _ID or _Clave adds nothing, so the log
            // keeps only the header.
            switch (tcTaulaLocal)
            {
                // Article-dependent tables all point their "articulo" column at ARTICULO in
                // GESTION.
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

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "articulo", "ARTICULO", "GESTION", "CODIGO");

                    break;

                case "DESC_FAM":

                    // Family descriptions also target the ARTICULO table, but read the "familia"
                    // column.
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "familia", "ARTICULO", "GESTION", "CODIGO");

                    break;

                case "MULTICAM":
                case "VALMULTI":

                    // Both multi-field tables resolve their "codigo" column against MCAMPOS.
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "codigo", "MCAMPOS", "GESTION", "CODIGO");

                    break;

                case "DESC_SUB":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "subfam", "SUBFAM", "GESTION", "CODIGO");

                    break;

                case "TALLGRUP":

                    // Size and colour groups live in the COMUNES group rather than GESTION.
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "talla", "TALLAS", "COMUNES", "CODIGO");

                    break;

                case "COLOGRUP":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "color", "COLORES", "COMUNES", "CODIGO");

                    break;

                // Stock and warehouse movement tables, including their CTRL_ variants, are keyed
                // by the "almacen" column. This case catches CTRL_STINI and CTRL_REGUL before the
                // default branch can.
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
                case "CTRL_REGUL":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "almacen", "ALMACEN", "GESTION", "CODIGO");

                    break;

                case "HISSERIE":

                    // Serial history rows are described according to the source document type in
                    // _Clave. An unlisted _Clave adds no detail.
                    switch (registro._Clave)
                    {
                        case "STOCKINI":

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "almacen", "ALMACEN", "GESTION", "CODIGO");

                            break;

                        case "C_TRANS":
                        case "C_PROD":
                        case "C_ALBATR":
                        case "C_ALBCOM":
                        case "C_DEPCOM":
                        case "C_ALBVEN":
                        case "C_ALBARE":
                        case "C_ALBDEP":
                        case "PEDINT_C":

                            // The fourth argument repeats "numero" only for serial history; every
                            // other Especial call outside the default branch leaves it empty.
                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numero", "", "numero");

                            break;

                        case "REGULARI":

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "documento", "", "documento");

                            break;
                    }

                    break;

                case "C_FORMUL":
                case "D_FORMUL":
                case "CTRL_FORMU":

                    // Formula lines read the "formula" column, while the header and control tables
                    // read "articulo". All three resolve against C_FORMUL in LOTES with ARTICULO
                    // as the key.
                    tcCampo = (tcTaulaLocal == "D_FORMUL") ? "formula" : "articulo";

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "C_FORMUL", "LOTES", "ARTICULO");

                    break;

                case "ART_CLASIF":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "clasif", "CLASIF", "COMUNES", "CODIGO");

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
                case "CUOTAS":
                case "CUO_MES":
                case "CCAACLI":

                    // Client subtables read "cliente", except RIESGO, which stores the client in
                    // "codigo".
                    tcCampo = (tcTaulaLocal == "RIESGO") ? "codigo" : "cliente";

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");

                    break;

                case "FCCLIENTES":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "cliente", "CLIENTES", "GESTION", "CODIGO");

                    break;

                case "TCPS":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "tcp", "TCP", "COMUNES", "CODIGO");

                    break;

                case "OTRAS":
                case "GIRO_CUE":
                case "BANC_CUE":
                case "MODIDFIS":
                case "RET_EMP":

                    // OTRAS keeps the account in "codigo"; the other account subtables use
                    // "cuenta".
                    tcCampo = (tcTaulaLocal == "OTRAS") ? "codigo" : "cuenta";

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CUENTAS", "GESTION", "CODIGO");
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

                    // DESC_PRO names its supplier column "proveed", and the rest use "proveedor".
                    tcCampo = (tcTaulaLocal == "DESC_PRO") ? "proveed" : "proveedor";

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "PROVEED", "GESTION", "CODIGO");
                    break;

                case "ENTRE_CL":

                    // The same delivery table is described per record _ID. 113 points to clients
                    // and 318 to suppliers; other IDs add nothing.
                    switch (registro._ID)
                    {
                        case 113:

                            // Inside this case the table is always ENTRE_CL, so tcCampo resolves
                            // to "cliente".
                            tcCampo = (tcTaulaLocal == "ENTRE_CL" || tcTaulaLocal == "PREVI_CL") ? "cliente" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");
                            break;

                        case 318:

                            // Here too the table is ENTRE_CL, so the first test picks "cliente".
                            tcCampo = (tcTaulaLocal == "ENTRE_CL") ? "cliente" : (tcTaulaLocal == "PREVIS") ? "proveedor" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "PROVEED", "GESTION", "CODIGO");
                            break;
                    }

                    break;

                case "EOS":

                    // EOS rows are split by _ID. Several IDs share a layout, and each triple such
                    // as 68/301/326 gets the same empresa-plus-factura detail.
                    switch (registro._ID)
                    {
                        case 68:
                        case 301:
                        case 326:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "factura", "", "");
                            break;

                        case 113:

                            // With the table fixed to EOS, neither ENTRE_CL nor PREVI_CL matches,
                            // so "cuenta" is the column read.
                            tcCampo = (tcTaulaLocal == "ENTRE_CL" || tcTaulaLocal == "PREVI_CL") ? "cliente" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");

                            break;

                        case 318:

                            // Neither ENTRE_CL nor PREVIS matches EOS, so this also reads
                            // "cuenta".
                            tcCampo = (tcTaulaLocal == "ENTRE_CL") ? "cliente" : (tcTaulaLocal == "PREVIS") ? "proveedor" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "PROVEED", "GESTION", "CODIGO");

                            break;

                        case 216:

                            // ID 216 adds the account between company and invoice.
                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "cuenta", "factura", "");

                            break;

                    }

                    break;

                case "IVAREPER":

                    // Same shape as EOS, with invoice numbers in "numfra". For 113 and 318 the
                    // column again resolves to "cuenta", since the table is IVAREPER.
                    switch (registro._ID)
                    {
                        case 69:
                        case 302:
                        case 327:
                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numfra", "", "");

                            break;

                        case 113:

                            tcCampo = (tcTaulaLocal == "ENTRE_CL" || tcTaulaLocal == "PREVI_CL") ? "cliente" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");

                            break;

                        case 318:

                            tcCampo = (tcTaulaLocal == "ENTRE_CL") ? "cliente" : (tcTaulaLocal == "PREVIS") ? "proveedor" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "PROVEED", "GESTION", "CODIGO");

                            break;

                        case 344:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "cuenta", "numfra", "");

                            break;
                    }

                    break;

                case "IVASOPOR":

                    switch (registro._ID)
                    {
                        // Input-VAT rows: 217 lists company, account and invoice number, and 318
                        // resolves the account against suppliers.
                        case 217:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "cuenta", "numfra", "");

                            break;

                        case 318:

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "cuenta", "PROVEED", "GESTION", "CODIGO");

                            break;
                    }

                    break;

                case "IVA_EXEN":
                    // ID 113 resolves the account against clients and 318 against suppliers. 277
                    // adds the account to the invoice detail.
                    switch (registro._ID)
                    {
                        case 276:
                        case 308:
                        case 333:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "factura", "", "");

                            break;

                        case 113:

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "cuenta", "CLIENTES", "GESTION", "CODIGO");
                            break;

                        case 318:

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "cuenta", "PROVEED", "GESTION", "CODIGO");

                            break;

                        case 277:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "cuenta", "factura", "");

                            break;
                    }

                    break;

                case "RETREPER":

                    // Withheld-tax issued rows need no _ID check; every RETREPER block gets
                    // company plus "numfra".
                    tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numfra", "", "");

                    break;

                case "RETSOPOR":

                    // Only IDs 393, 395 and 396 produce a detail for received withholdings.
                    switch (registro._ID)
                    {
                        case 393:
                        case 395:
                        case 396:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numfra", "", "");

                            break;
                    }

                    break;

                case "PREVI_CL":
                case "CTRL_PREVV":

                    // Sales forecasts show invoice references for 67/300/325 and the client code
                    // for 360.
                    switch (registro._ID)
                    {
                        case 67:
                        case 300:
                        case 325:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "factura", "", "");

                            break;

                        case 360:

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "cliente", "CLIENTES", "GESTION", "CODIGO");
                            break;

                    }

                    break;

                case "PREVIS":
                case "CTRL_PREVC":

                    // Purchase forecasts: 245 gives company, supplier and invoice, and 361
                    // resolves the supplier code.
                    switch (registro._ID)
                    {
                        case 245:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "proveedor", "factura", "");

                            break;

                        case 361:

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "proveedor", "PROVEED", "GESTION", "CODIGO");

                            break;
                    }

                    break;

                case "CTRL_ASIEN":

                    // Only the row count is shown. For example, 3 received rows append "3
                    // registros.".
                    tcTextoResultado += tdtDatos.Rows.Count + " registros.";

                    break;

                case "ASIENTOS":
                case "OTRASIEN":

                    // All ASIENTOS/OTRASIEN IDs read "codcuen" for OTRASIEN and "cuenta" for
                    // ASIENTOS. The ID decides only whether the lookup targets CLIENTES or
                    // PROVEED.
                    switch (registro._ID)
                    {
                        case 336:
                            tcCampo = (tcTaulaLocal == "OTRASIEN") ? "codcuen" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");
                            break;

                        case 72:
                            tcCampo = (tcTaulaLocal == "OTRASIEN") ? "codcuen" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");
                            break;

                        case 5:

                            tcCampo = (tcTaulaLocal == "OTRASIEN") ? "codcuen" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");
                            break;

                        case 67:
                        case 68:
                        case 222:
                        case 348:
                            tcCampo = (tcTaulaLocal == "OTRASIEN") ? "codcuen" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");
                            break;

                        // IDs 216, 221 and 245 are the supplier-side entries; they look up
                        // PROVEED.
                        case 216:
                        case 221:
                        case 245:
                            tcCampo = (tcTaulaLocal == "OTRASIEN") ? "codcuen" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "PROVEED", "GESTION", "CODIGO");
                            break;

                        case 360:
                            tcCampo = (tcTaulaLocal == "OTRASIEN") ? "codcuen" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "CLIENTES", "GESTION", "CODIGO");
                            break;

                        case 361:
                            tcCampo = (tcTaulaLocal == "OTRASIEN") ? "codcuen" : "cuenta";

                            tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo, "PROVEED", "GESTION", "CODIGO");
                            break;
                    }

                    break;

                case "C_FACTUVEN":

                    // Sales invoice headers produce detail only for IDs 288, 310 and 335.
                    switch (registro._ID)
                    {
                        case 288:
                        case 310:
                        case 335:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numero", "", "");

                            break;
                    }
                    break;

                case "C_FACTUCOM":

                    // Purchase invoice headers produce detail only for ID 289, adding the supplier
                    // before the number.
                    switch (registro._ID)
                    {
                        case 289:
                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "proveedor", "numero", "");

                            break;
                    }
                    break;

                case "FINTECHFAC":

                    // From here to MODOCERT, each table accepts a fixed set of _ID values and
                    // writes company plus one identifying column. Other IDs leave the detail
                    // empty.
                    switch (registro._ID)
                    {
                        case 252:
                        case 293:
                        case 311:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numfra", "", "");

                            break;
                    }
                    break;

                case "FCFACTUVEN":

                    switch (registro._ID)
                    {
                        case 400:
                        case 407:
                        case 408:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "borrador", "", "");

                            break;
                    }

                    break;

                case "FCTICKETS":

                    switch (registro._ID)
                    {
                        case 401:
                        case 402:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "borrador", "", "");

                            break;
                    }

                    break;

                case "FCREGCERT":

                    switch (registro._ID)
                    {
                        case 403:
                        case 404:
                        case 405:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "borrador", "", "");

                            break;
                    }

                    break;

                case "ESTVERICER":

                    // Verification state rows are identified by "id_fc" for six accepted IDs.
                    switch (registro._ID)
                    {
                        case 446:
                        case 447:
                        case 448:
                        case 460:
                        case 461:
                        case 462:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "id_fc", "", "");

                            break;
                    }

                    break;

                case "D_FACTURECT":

                    // Rectified invoice lines use the "factura" column for IDs 454, 455 and 456.
                    switch (registro._ID)
                    {
                        case 454:
                        case 455:
                        case 456:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "factura", "", "");

                            break;
                    }

                    break;

                case "MODOCERT":

                    // Certification mode rows use "numero" for IDs 463, 464 and 465.
                    switch (registro._ID)
                    {
                        case 463:
                        case 464:
                        case 465:

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numero", "", "");

                            break;
                    }

                    break;

                // From here to PLAN_D, each single-table case maps one received column to its
                // master table. Only the database group varies: GESTION, COMUNES or TPV.
                case "FPAG_GIR":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "fpag", "FPAG", "GESTION", "CODIGO");
                    break;

                case "LIN_DESC":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "codigo", "LINEAS", "GESTION", "CODIGO");
                    break;

                case "ZONAS":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "ruta", "RUTAS", "GESTION", "CODIGO");
                    break;

                case "ART_COMI":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "vendedor", "VENDEDOR", "GESTION", "CODIGO");
                    break;

                case "CONIRPF":
                    // Tax concept rows list their own code and name columns directly.
                    tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "conirpf", "nombre", "", "");
                    break;

                case "FCLETRAS":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "letra", "LETRAS", "COMUNES", "CODIGO");
                    break;

                case "CAJ_FCOB":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "caja", "CAJAS", "TPV", "CODIGO");
                    break;

                case "PLAN_D":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "plancont", "PLANS", "GESTION", "CODIGO");
                    break;

                // Company configuration tables are all keyed by the "empresa" column against
                // EMPRESA.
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
                case "MODCCAN":
                case "OTROSCFG":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "empresa", "EMPRESA", "GESTION", "CODIGO");

                    break;

                case "OPC_USER":
                    // Per-user options resolve "operario" in COMUNES, while ACCE_MON and OPCESPUS
                    // below resolve "usuario".
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "operario", "OPERARIO", "COMUNES", "CODIGO");

                    break;

                case "ACCE_MON":
                case "OPCESPUS":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "usuario", "USUARIOS", "COMUNES", "CODIGO");

                    break;

                // These tables are written inline as "code - name" lines, with each code shown
                // once. Codigo must be a non-null int and nombre a non-null string; Field<int>
                // throws on DBNull, and TrimEnd on a null name would throw.
                case "OPCFLAG":
                case "CASH":
                case "PERFILES":

                    foreach (DataRow dtRow in tdtDatos.Rows)
                    {
                        // TrimEnd with an empty array strips trailing whitespace. Lookup in the
                        // list is linear, so each row scans all codes printed so far. Example:
                        // rows (5,"Caja"), (5,"Caja B") print only "5 - Caja".
                        if (!lstRegistrosAVisualizar.Contains(dtRow.Field<int>("codigo").ToString().TrimEnd(new char[] { })))
                        {
                            tcTextoResultado += $"{dtRow.Field<int>("codigo").ToString().TrimEnd(new char[] { })} - {dtRow.Field<string>("nombre").TrimEnd(new char[] { })}{Environment.NewLine}";
                            lstRegistrosAVisualizar.Add(dtRow.Field<int>("codigo").ToString().TrimEnd(new char[] { }));
                        }
                    }

                    break;

                case "ARQUEOS":
                case "D_ARQUEO":
                case "CTRL_ARQUE":

                    // Cash-count detail rows keep their count number in "arqueo"; the header and
                    // control tables use "numero".
                    tcCampo = (tcTaulaLocal == "D_ARQUEO") ? "arqueo" : "numero";

                    foreach (DataRow dtRow in tdtDatos.Rows)
                    {
                        // The key is "empresa - number", so the same number under two companies
                        // prints twice. A repeat under one company prints once. Empresa must be a
                        // non-null string.
                        if (!lstRegistrosAVisualizar.Contains($"{dtRow.Field<string>("empresa").ToString().TrimEnd(new char[] { })} - {dtRow.Field<int>(tcCampo).ToString().TrimEnd(new char[] { })}"))
                        {
                            tcTextoResultado += $"{dtRow.Field<string>("empresa").ToString().TrimEnd(new char[] { })} - {dtRow.Field<int>(tcCampo).ToString().TrimEnd(new char[] { })}{Environment.NewLine}";
                            lstRegistrosAVisualizar.Add($"{dtRow.Field<string>("empresa").ToString().TrimEnd(new char[] { })} - {dtRow.Field<int>(tcCampo).ToString().TrimEnd(new char[] { })}");
                        }
                    }

                    break;

                // Internal transfer, regularisation and internal-order tables, plus CTRL_FACV,
                // list company and "numero". This case wins for C_ALBATR, C_ALBARE and PEDINT_C
                // before any later case could match.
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

                    tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "numero", "", "");

                    break;

                case "CCAAFAC":

                    tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "factura", "", "");

                    break;

                case "MULTICA2":

                    // Multi-field sales rows are described only for the document types listed in
                    // _Clave, as company, series letter and number.
                    switch (registro._Clave)
                    {
                        case "C_PRESUV":
                        case "C_PEDIVE":
                        case "C_ALBDEP":
                        case "C_ALBVEN":
                        case "FACTURAS":
                        case "TPVCONARQUEO":
                        case "TPVSINARQUEO":

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "letra", "numero", "");

                            break;
                    }

                    break;

                case "MULTICA3":

                    // Multi-field purchase rows add the supplier instead of the series letter.
                    switch (registro._Clave)
                    {
                        case "C_PEDICO":
                        case "C_DEPCOM":
                        case "C_ALBCOM":
                        case "FACTURAC":

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "proveedor", "numero", "");

                            break;
                    }

                    break;

                case "CONTADO":

                    // Cash-sale rows use the same letter-plus-number layout as sales documents.
                    switch (registro._Clave)
                    {
                        case "C_PEDIVE":
                        case "C_ALBDEP":
                        case "C_ALBVEN":
                        case "CONTADO":

                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "letra", "numero", "");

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

                    // Carriage and delivery rows point to their delivery note in "albaran",
                    // vouchers use "ticket", and the rest use "numero". Example: table VALES gives
                    // "ticket".
                    tcCampo = (tcTaulaLocal == "PORTES" || tcTaulaLocal == "ENTREGAS") ? "albaran" : (tcTaulaLocal == "VALES") ? "ticket" : "numero";

                    // When the block comes from invoicing, a delivery-note header in GESTION is
                    // listed by its invoice number. So C_ALBVEN with tcDb GESTION and _Clave
                    // FACTURAS reads "factura". The same table from another database keeps
                    // "numero".
                    if (registro._Clave == "FACTURAS")
                    {
                        tcCampo = (tcTaulaLocal == "C_ALBVEN" && tcDb == "GESTION") ? "factura" : tcCampo;
                    }

                    tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "letra", tcCampo, "");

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
                case "CTRL_PEDC":
                case "CTRL_DEPC":
                case "CTRL_PROD":
                case "CTRL_TRANS":

                    // Production and transfer series tables refer to their document through
                    // "albaran"; the other purchase order, deposit, production and transfer tables
                    // use "numero".
                    tcCampo = (tcTaulaLocal == "PRODUSER" || tcTaulaLocal == "PRODUSERC" || tcTaulaLocal == "TRANSER" || tcTaulaLocal == "TRANSSER") ? "albaran" : "numero";

                    tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", tcCampo, "", "");

                    break;

                case "C_ALBCOM":
                case "D_ALBCOM":
                case "LTALBCO":
                case "COMSER":
                case "PORTESC":
                case "ALB_FPA2":
                case "C_TRANSDUA":
                case "D_TRANSDUA":
                case "CTRL_ALBC":
                case "CTRL_FACC":

                    // Purchase carriage rows read "albaran"; other purchase delivery tables read
                    // "numero".
                    tcCampo = (tcTaulaLocal == "PORTESC") ? "albaran" : "numero";

                    // When _Clave is FACTURAC, only the C_ALBCOM header switches to "factura".
                    // Line and lot tables keep their column.
                    if (registro._Clave == "FACTURAC")
                    {
                        tcCampo = (tcTaulaLocal == "C_ALBCOM") ? "factura" : tcCampo;
                    }

                    tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "empresa", "proveedor", tcCampo, "");

                    break;

                case "TIKETS":
                case "REPOSI":
                case "COB_PAGO":
                case "CTRL_REPOS":
                case "CODPOS":

                    // As with CTRL_ASIEN, these tables report just the count of received rows.
                    tcTextoResultado += tdtDatos.Rows.Count + " registros.";

                    break;

                case "PLEFACT_D":

                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "codigo", "PLEFACT_C", "COMUNES", "CODIGO");

                    break;

                case "COTIZA":
                    tcTextoResultado += ConstruirTextoDetalle(tdtDatos, "codigo", "MONEDA", "GESTION", "CODIGO");
                    break;

                case "MOD140240A":

                    // Every row is listed without removing duplicates. Codigo here is a string
                    // column, unlike the integer code in OPCFLAG.
                    foreach (DataRow dtRow in tdtDatos.Rows)
                    {
                        tcTextoResultado += $"{dtRow.Field<string>("codigo").TrimEnd(new char[] { })}{Environment.NewLine}";
                    }

                    break;

                // These tables deliberately add no detail, so the log text ends after the "Dato:"
                // line.
                case "ESTILOS":
                case "PERF_OBLIG":
                case "PERF_USERS":
                case "UNIUSERS":
                    break;

                default:

                    // Unlisted CTRL_ tables ask the offline configuration for their related table.
                    // They proceed only when the answer splits on '!' into exactly two parts: the
                    // database group first, then the table. Any other shape leaves the detail
                    // empty.
                    if (tcTaulaLocal.Contains("CTRL_"))
                    {
                        string[] lstSinSuffix = _offlineConfig.ObtenerTablaOriginalRelacionada(tcTaulaLocal).Split('!');

                        if (lstSinSuffix.Length == 2)
                        {
                            // Picks the key column, written upper case for the lookup and lower
                            // case for the received column. Most control tables use CODIGO.
                            switch (tcTaulaLocal)
                            {
                                case "CTRL_FORMU":
                                    tcCampo = "ARTICULO";
                                    break;

                                case "CTRL_STINI":
                                    tcCampo = "ALMACEN";
                                    break;

                                case "CTRL_CIRPF":
                                    tcCampo = "CONIRPF";
                                    break;

                                // CTRL_OFER keeps CODIGO as its key but replaces the configured
                                // table with ARTICULO.
                                case "CTRL_OFER":
                                    tcCampo = "CODIGO";
                                    lstSinSuffix[1] = "ARTICULO";
                                    break;

                                default:
                                    tcCampo = "CODIGO";
                                    break;
                            }

                            // CTRL_PRCLI uses the integer variant against PRCLIENT in GESTION,
                            // ignoring the configured pair.
                            if (tcTaulaLocal == "CTRL_PRCLI")
                            {
                                tcTextoResultado += ConstruirTextoDetalleEntero(tdtDatos, tcCampo.ToLower(), "PRCLIENT", "GESTION", tcCampo);
                            }
                            else
                            {
                                // Example: a mapping "GESTION!FPAG" with the default key becomes a
                                // call with "codigo", FPAG, GESTION and CODIGO.
                                tcTextoResultado += ConstruirTextoDetalle(tdtDatos, tcCampo.ToLower(), lstSinSuffix[1], lstSinSuffix[0], tcCampo);
                            }
                        }
                    }
                    else
                    {
                        // PRCLIENT itself uses the integer variant. Other unlisted tables get a
                        // code-name list only when both columns exist; otherwise no detail is
                        // written.
                        if (tcTaulaLocal == "PRCLIENT")
                        {
                            tcCampo = "CODIGO";
                            tcTextoResultado += ConstruirTextoDetalleEntero(tdtDatos, tcCampo.ToLower(), "PRCLIENT", "GESTION", tcCampo);
                        }
                        else if (tdtDatos.Columns.Contains("codigo") && tdtDatos.Columns.Contains("nombre"))
                        {
                            tcTextoResultado += ConstruirTextoDetalleEspecial(tdtDatos, "codigo", "nombre", "", "");
                        }
                    }

                    break;
            }

            // The DTO comes from the communication data, and this method fills in the type, result
            // code and text.
            var logLog_comoff = logRepository.GetDto(datos);
            // The data type is derived from the record's _Clave, not from the local table name.
            logLog_comoff.TipoDato = clsOfflineUtils.ObtenerTipoDato(registro._Clave);
            logLog_comoff.Resultado = tnResultado;
            // The full text is stored as built. It may be only the header when no branch added
            // detail.
            logLog_comoff.Detalle = tcTextoResultado;

            // Inserting is the last step, so an exception while building the text means nothing is
            // logged.
            logRepository.Insert(logLog_comoff);
        }
    }
}
