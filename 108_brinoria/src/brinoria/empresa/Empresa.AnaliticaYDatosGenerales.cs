/*
 * Switches the company's cash-accounting regime (RECC) on or off, together with its customers,
 * suppliers and uninvoiced delivery notes. It also pushes analytic-plan options to the other
 * companies, flips the analytic flag on accounts, and gives typed access to the loaded company
 * fields. _ActualizarCriterioCaja drives the RECC flow: it records start or end dates, updates the
 * company row, then calls _ValidarReccAlbaranes for sales and then purchases.
 * _ValidarReccAlbaranes gets its candidate rows from _ObtenerAlbaranesRecc and lets the user pick
 * which to update. The two analytic-plan savers combine _RevisarOpcEmpEmpresas with
 * ActivarDesactivarAnaliticaCuentas. The properties read and write _NewVal in _lisCampos or
 * _lisCamposCODIGOS, return a default when the field is not loaded, and ignore writes in that
 * case.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        /// <summary>
        /// Reports whether at least one row of FLAGS in GESTION has PESO = 1; a failed query or an
        /// empty result leaves the answer false.
        /// </summary>
        public static Boolean ElGrupoDeEmpresasTrabajaConPeso()
        {
            Boolean llResultado = false;

            // The count comes back as a single row with one column, CONTA, which is the only value
            // read below.
            String lcSQL = "SELECT COALESCE(COUNT(*), 0) as CONTA FROM " + DB.SQLDatabase("GESTION", "FLAGS") +
                            " WHERE PESO = 1";

            DataTable ldt = new DataTable();
            if (DB.SQLExec(lcSQL, ref ldt) && ldt.Rows.Count > 0)
            {
                // For example, CONTA 3 gives true and CONTA 0 gives false.
                llResultado = Convert.ToInt32(ldt.Rows[0]["CONTA"]) > 0;
            }

            return llResultado;
        }

        /// <summary>
        /// Acts only when deactivating: option 30201 is set to false on every other company and the
        /// accounts lose their analytic flag. A call with true changes nothing.
        /// </summary>
        private void SaveOpcionesGeneralesPlanesAnaliticos(Boolean tlActivar)
        {
            if (!tlActivar)
            {
                _RevisarOpcEmpEmpresas(30201, tlActivar);
                ActivarDesactivarAnaliticaCuentas(tlActivar);
            }
        }

        /// <summary>
        /// Activating first turns on option 30006 for the other companies. In both directions
        /// option 30201 then takes the new value on the other companies, and the account flags
        /// follow it.
        /// </summary>
        private void SaveOpcionesGeneralesPlanesAnaliticosTodasCuentas(Boolean tlActivar)
        {
            if (tlActivar)
                _RevisarOpcEmpEmpresas(30006, tlActivar);

            _RevisarOpcEmpEmpresas(30201, tlActivar);
            ActivarDesactivarAnaliticaCuentas(tlActivar);
        }

        /// <summary>
        /// The whole change runs only when the stored option 30041 differs from tlActivo, so asking
        /// for the current state shows no prompts and writes nothing.
        /// </summary>
        private void _ActualizarCriterioCaja(bool tlActivo)
        {
            if (_GetOpcEmp("30041", "") != tlActivo)
            {
                string lcSql = "";

                if (tlActivo)
                {
                    // Once a fixed cutoff date in the code has passed, the user is told the regime
                    // starts on 1 January of the next year; the same rule picks the stored start
                    // date further down.
                    if (DateTime.Now >= new DateTime(2014, 04, 01))
                        FUNCTIONS._MessageBox(string.Format("Se establece el día 01/01/{0} como fecha de activación del RÉGIMEN ESPECIAL DE CRITERIO DE CAJA (RECC).", DateTime.Now.Year + 1), "Criterio de caja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        
                    // Each bulk update is confirmed on its own. Declining leaves customers
                    // untouched while the rest of the activation still runs.
                    if (DialogResult.Yes == FUNCTIONS._MessageBox(string.Format("Se activará la opción RÉGIMEN ESPECIAL DE CRITERIO DE CAJA (RECC) a todos los clientes nacionales." + Environment.NewLine + Environment.NewLine + "¿Desea realizar esta acción?", DateTime.Now.Year + 1), "Criterio de caja", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        // Targets customers with COMUNITARI = 1 whose IDIOMA is empty or equal to
                        // the wc_moneda value.
                        lcSql = $" UPDATE {DB.SQLDatabase("GESTION", "CLIENTES")} SET RECC = {DB.SQLTrue()} WHERE COMUNITARI = 1 AND (IDIOMA = " + DB.SQLString("") +
                                         " OR IDIOMA = "+ DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))) +")";
                        DB.SQLExec(lcSql);
                    }

                    if (DialogResult.Yes == FUNCTIONS._MessageBox(string.Format("Se activará la opción RÉGIMEN ESPECIAL DE CRITERIO DE CAJA (RECC) a todos los proveedores nacionales." + Environment.NewLine + Environment.NewLine + "¿Desea realizar esta acción?", DateTime.Now.Year + 1), "Criterio de caja", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        lcSql = $" UPDATE {DB.SQLDatabase("GESTION", "PROVEED")} SET RECC = {DB.SQLTrue()} WHERE COMUNITARI = 1 AND (IDIOMA = " + DB.SQLString("") +
                                        " OR IDIOMA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))) + ")";
                        DB.SQLExec(lcSql);
                    }

                    // guardamos la fecha de inicio de la entrada en vigor del criterio de caja
                    if(!string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("VARIABLE", "UPPER(VARIABLE)", "WD_INICIORECC", "VARIABLE", "COMUNES"))))
                        lcSql = " UPDATE {0} SET TIPO = 'D' , VALOR = {1} WHERE UPPER(VARIABLE) = 'WD_INICIORECC' ";
                    else
                        lcSql = " INSERT INTO {0} (VARIABLE, TIPO, VALOR) VALUES ('WD_INICIORECC', 'D', {1} ) ";

                    // Before the cutoff the start is the current moment; after it, the first day
                    // of Year + 1.
                    DateTime ldInicioRecc = DateTime.Now >= new DateTime(2014, 04, 01) ? new DateTime(DateTime.Now.Year + 1, 1, 1) : DateTime.Now;
                    // The date is stored as text in the _CustomFormatDate format under
                    // WD_INICIORECC. The row is updated when the lookup above found it and
                    // inserted otherwise.
                    lcSql = string.Format(lcSql, DB.SQLDatabase("COMUNES", "VARIABLE"), DB.SQLString(ldInicioRecc.ToString(EW_GLOBAL._CustomFormatDate)));
                    DB.SQLExec(lcSql);

                    // Activating removes any earlier end date, so only the new start date stays
                    // recorded.
                    if(!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("VARIABLE", "UPPER(VARIABLE)", "WD_FINALRECC", "VARIABLE", "COMUNES"))))
                    {
                        // quitamos la fecha de finalización del criterio de caja
                        lcSql = " DELETE {0} WHERE UPPER(VARIABLE) = 'WD_FINALRECC' ";
                        lcSql = string.Format(lcSql, DB.SQLDatabase("COMUNES", "VARIABLE"), DB.SQLString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate)));
                        DB.SQLExec(lcSql);
                    }

                    // Without WL_PARTI, CRITEJRMIN takes the current exercise from wc_any. With
                    // it, the user picks the exercise in frmCritEjerPa, and leaving that dialog
                    // without OK keeps CRITEJRMIN unchanged.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_PARTI")))
                    {
                        lcSql = string.Format(" UPDATE {0} SET CRITEJRMIN = {1} WHERE CODIGO = '{2}' ", DB.SQLDatabase("GESTION", "EMPRESA"), EW_GLOBAL._GetVariable("wc_any"), _Codigo);
                        DB.SQLExec(lcSql);
                    }
                    else
                    {
                        brinoria.empresa.Forms.frmCritEjerPa lfrmCritEjerPa = new brinoria.empresa.Forms.frmCritEjerPa(_Codigo);
                        lfrmCritEjerPa._ShowDialog();

                        if (lfrmCritEjerPa.DialogResult == DialogResult.OK)
                        {
                            lcSql = string.Format(" UPDATE {0} SET CRITEJRMIN  = {1} WHERE CODIGO = '{2}' ", DB.SQLDatabase("GESTION", "EMPRESA"), lfrmCritEjerPa._Exercici, _Codigo);
                            DB.SQLExec(lcSql);
                        }
                    }

                    // CRITCAJA is written only when the company's loaded fields include it.
                    if(_lisCampos.ContainsKey("CRITCAJA"))
                    {
                        lcSql = string.Format(" UPDATE {0} SET CRITCAJA  = {1} WHERE CODIGO = '{2}' ", DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLTrue(), _Codigo);
                        DB.SQLExec(lcSql);
                    }
                }
                else
                {
                    // guardamos la fecha de finalizacion del criterio de caja
                    if (!string.IsNullOrEmpty(Convert.ToString(DB.SQLValor("VARIABLE", "UPPER(VARIABLE)", "WD_FINALRECC", "VARIABLE", "COMUNES"))))
                        lcSql = " UPDATE {0} SET TIPO = 'D' , VALOR = {1} WHERE UPPER(VARIABLE) = 'WD_FINALRECC' ";
                    else
                        lcSql = " INSERT INTO {0} (VARIABLE, TIPO, VALOR) VALUES ('WD_FINALRECC', 'D', {1} ) ";

                    // Deactivating records today as WD_FINALRECC, updating or inserting the same
                    // way as the start date.
                    lcSql = string.Format(lcSql, DB.SQLDatabase("COMUNES", "VARIABLE"), DB.SQLString(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate)));
                    DB.SQLExec(lcSql);

                    // desactivamos el criterio de caja para todos los clientes/proveeddores que es obligatorio tenerlos activos
                    if (DialogResult.Yes == FUNCTIONS._MessageBox(string.Format("Se desactivará la opción RÉGIMEN ESPECIAL DE CRITERIO DE CAJA (RECC) a todos los clientes nacionales." + Environment.NewLine + Environment.NewLine + "¿Desea realizar esta acción?", DateTime.Now.Year + 1), "Criterio de caja", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        lcSql = $" UPDATE {DB.SQLDatabase("GESTION", "CLIENTES")} SET RECC = {DB.SQLFalse()} WHERE COMUNITARI = 1 AND (IDIOMA = " + DB.SQLString("") +
                                         " OR IDIOMA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))) + ")";
                        DB.SQLExec(lcSql);
                    }

                    if (DialogResult.Yes == FUNCTIONS._MessageBox(string.Format("Se desactivará la opción RÉGIMEN ESPECIAL DE CRITERIO DE CAJA (RECC) a todos los proveedores nacionales." + Environment.NewLine + Environment.NewLine + "¿Desea realizar esta acción?", DateTime.Now.Year + 1), "Criterio de caja", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        lcSql = $" UPDATE {DB.SQLDatabase("GESTION", "PROVEED")} SET RECC = {DB.SQLFalse()} WHERE COMUNITARI = 1 AND (IDIOMA = " + DB.SQLString("") +
                                        " OR IDIOMA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"))) + ")";
                        DB.SQLExec(lcSql);
                    }
                }

                // Writes CRITCAJA with the new value in both directions, again only when the field
                // is loaded.
                if (_lisCampos.ContainsKey("CRITCAJA"))
                {
                    lcSql = string.Format(" UPDATE {0} SET CRITCAJA  = {1} WHERE CODIGO = '{2}' ", 
                        DB.SQLDatabase("GESTION", "EMPRESA"),
                        tlActivo ? DB.SQLTrue() : DB.SQLFalse() , 
                        _Codigo);
                    DB.SQLExec(lcSql);
                }

                // Runs after the company and master data are updated. Pending delivery notes are
                // reviewed sales first, then purchases, each with its own dialog.
                _ValidarReccAlbaranes(eTipoDocumentoGeneral.Ventas, tlActivo);
                _ValidarReccAlbaranes(eTipoDocumentoGeneral.Compras, tlActivo);
            }
        }

        /// <summary>
        /// Lets the user choose which pending delivery notes get their recc flag set to tlActivo.
        /// Candidates come from _ObtenerAlbaranesRecc. Notes in a currency other than the company's
        /// are not offered and are only listed after a confirmed update.
        /// </summary>
        private void _ValidarReccAlbaranes(eTipoDocumentoGeneral toTipo, bool tlActivo)
        {
            DataTable ldtAlbaranes = new DataTable();
            DataTable ldtAlbaranesDivisa = new DataTable();
            string lcTitulo;
            string lcWhere;
            string lcSql;
            string lcResultado;
            string lcMensaje;

            bool llFacser = false;
            string lcTabla;

            if (toTipo == eTipoDocumentoGeneral.Ventas)
            {
                lcTitulo = "Albaranes de venta pendientes de facturar " + (tlActivo ? "no acogidos" : "acogidos") + " a criterio de caja";
                // With wl_factser on, sales notes are identified by letra as well as numero, so
                // letra is selected and added to the update filter.
                llFacser = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
                lcTabla = "c_albven";
            }
            else
            {
                lcTitulo = "Albaranes de compra pendientes de contabilizar " + (tlActivo ? "no acogidos" : "acogidos") + " a criterio de caja";
                lcTabla = "c_albcom";
            }

            // The column settings that follow tell frmSeleccionarDocumentos to draw Ver as a
            // search button tagged with the document type and to hide empresa. Those columns must
            // exist even when the result has no rows.
            _ObtenerAlbaranesRecc(toTipo, tlActivo, out ldtAlbaranes, out ldtAlbaranesDivisa);

            // Ahora, marcaremos los documentos
            ldtAlbaranes.Columns["Ver"].ExtendedProperties.Add("Boton", true);
            ldtAlbaranes.Columns["Ver"].ExtendedProperties.Add("Imagen", brinoria.images.Properties.Resources.search_16);
            ldtAlbaranes.Columns["Ver"].ExtendedProperties.Add("Tipo", toTipo);
            ldtAlbaranes.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);

            // With no candidate notes the method ends without showing any dialog.
            if (ldtAlbaranes.Rows.Count > 0)
            {
                frmSeleccionarDocumentos lfrm = new frmSeleccionarDocumentos();
                bool lbAll = true;
                bool lbOK = true;

                lfrm._Titulo = lcTitulo;
                lfrm._DataTable = ldtAlbaranes;
                lfrm._Imagen_Aceptar = true;
                lfrm._Imagen_Cancelar = true;
                // The sel column is read back from ldtAlbaranes after the dialog closes, and each
                // row starts with sel true from the query.
                lfrm._ShowDialog();

                if (DialogResult.OK == lfrm.DialogResult)
                {
                    // comprovamos que hayan documentos marcados
                    int conta = ldtAlbaranes.AsEnumerable().Where(loRow => loRow.Field<bool>("sel")).Count();

                    // solo alteramos alb., si alguno esta marcado
                    if (conta > 0)
                    {
                        lbAll = ldtAlbaranes.Rows.Count == conta;
                        lcMensaje = string.Format("¿Desea {0}marcar{1} los albaranes {2} como albaranes {3} acogidos al criterio de caja?", 
                                                    tlActivo ? "" : "des", 
                                                    lbAll ? " todos" : "",
                                                    lbAll ? "" : "seleccionados" ,
                                                    tlActivo ? "" : " no");

                        if (DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, "Criterio de caja", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            // Actualizamos el campo derl criterio de caja para las facturas marcadas
                            lcSql = string.Format(" UPDATE {0} SET recc = {1} ", DB.SQLDatabase("GESTION", lcTabla), tlActivo ? DB.SQLTrue() : DB.SQLFalse());
                            // Each selected row gets its own UPDATE, and the factura = ''
                            // condition leaves any note that has since been invoiced unchanged.
                            foreach (DataRow loRow in ldtAlbaranes.Rows)
                            {
                                if (Convert.ToBoolean(loRow["sel"]))
                                {
                                    // For sales the filter is empresa and numero, plus letra when
                                    // wl_factser is on; for purchases proveedor is added.
                                    if (toTipo == eTipoDocumentoGeneral.Ventas)
                                        lcWhere = string.Format("empresa = {0} AND numero = '{1}' {2} AND factura = '' ", _Codigo, loRow["numero"], llFacser == true ? " AND letra = '" + loRow["letra"].ToString() + "'" : "");
                                    else
                                        lcWhere = string.Format("empresa = {0} AND numero = '{1}' AND factura = '' AND proveedor = '{2}' ", _Codigo, loRow["numero"], loRow["proveedor"] );

                                    // Because && short-circuits, once one update returns false the
                                    // remaining selected rows are not sent and lbOK stays false.
                                    lbOK = lbOK && DB.SQLExec(lcSql + " WHERE " + lcWhere);
                                }
                            }

                            if (lbOK)
                                lcResultado = "Se han actualizado los albaranes {0}";
                            else
                                lcResultado = "Se ha producido un error en la actualización los albaranes {0}";

                            FUNCTIONS._MessageBox(string.Format(lcResultado, lbAll ? "" : "seleccionados"), "Criterio de caja en los documentos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            // mostrar relacion de albaranes 
                            if (ldtAlbaranesDivisa != null && ldtAlbaranesDivisa.Rows.Count > 0)
                            {
                                // The foreign-currency list is shown only after a confirmed
                                // update, with sel hidden. Nothing is updated from it.
                                ldtAlbaranesDivisa.Columns["Ver"].ExtendedProperties.Add("Boton", true);
                                ldtAlbaranesDivisa.Columns["Ver"].ExtendedProperties.Add("Imagen", brinoria.images.Properties.Resources.search_16);
                                ldtAlbaranesDivisa.Columns["Ver"].ExtendedProperties.Add("Tipo", toTipo);
                                ldtAlbaranesDivisa.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);
                                ldtAlbaranesDivisa.Columns["sel"].ExtendedProperties.Add("NoVisible", true);

                                lfrm = new frmSeleccionarDocumentos(false);
                                // The title follows the direction: activating lists notes without
                                // the mark, deactivating lists those with it.
                                lfrm._Titulo = "Relación de albaranes nacionales con moneda distinta a la de la empresa " + (!tlActivo ? "con" : "sin") + " marca de RECC";
                                lfrm._DataTable = ldtAlbaranesDivisa;
                                lfrm._Imagen_Aceptar = true;
                                lfrm._Imagen_Cancelar = true;
                                lfrm._ShowDialog();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the candidate delivery notes for one document type. A candidate has recc opposite
        /// to tlActivo, an empty factura and this company's code, and its customer or supplier has
        /// COMUNITARI = 1. The rows are then split by currency into tdtAlbRecc and tdtAlbDivisa.
        /// </summary>
        private void _ObtenerAlbaranesRecc(eTipoDocumentoGeneral toTipo, bool tlActivo, out DataTable tdtAlbRecc, out DataTable tdtAlbDivisa)
        {
            DataTable ldtAlbaranes = new DataTable();
            string lcWhere;
            string lcMoneda;
            string lcCampoFecha;
            string lcSql;
            string lcWheredivisa;
            bool llFacser = false;

            // The company currency read here is also the value the divisa split compares against.
            lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

            // Primero, generamos una tabla con los albaranes pendientes de facturar y sin la marca
            lcWhere = string.Format(" c.recc = {0} ", tlActivo ? DB.SQLFalse() : DB.SQLTrue());

            // The VALOR of FECHARECC is spliced unchanged into the SQL as the lower bound for
            // c.fecha, and only when activating.
            lcCampoFecha = Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", "FECHARECC", "VALOR", "COMUNES")).Trim();

            if (!string.IsNullOrEmpty(lcCampoFecha) && tlActivo)
                lcWhere = string.Format(" {0} AND c.fecha >= {1} ", lcWhere ,lcCampoFecha);

            // For example, activating for company 01 with no FECHARECC gives the filter c.factura
            // = '' AND c.empresa = '01' AND c.recc = false, as rendered by SQLFalse.
            lcWhere = string.Format("c.factura = '' AND c.empresa = '{0}' AND {1} ", _Codigo, lcWhere);

            if (toTipo == eTipoDocumentoGeneral.Ventas)
            {
                llFacser = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"));
                // sel is selected as true so every note starts checked, and '' as Ver creates the
                // button column. Sales are ordered by empresa, letra and numero.
                lcSql = string.Format(("SELECT " + DB.SQLTrue() + " as sel {0}" +
                        ", c.numero, c.fecha, c.cliente, a.nombre, c.importe, '' as Ver , c.empresa, c.divisa FROM {2} c INNER JOIN {3} a ON " +
                        " c.cliente = a.codigo AND a.COMUNITARI = 1 " +
                        " WHERE {1} ORDER BY c.empresa, c.letra, c.numero "),
                        llFacser == true ? ", c.letra" : "", 
                        lcWhere,
                        DB.SQLDatabase("GESTION", "C_ALBVEN"),
                        DB.SQLDatabase("GESTION", "CLIENTES"));
            }
            else
            {
                // Purchases select proveedor instead of cliente and sort by empresa, proveedor and
                // numero; letra is never selected here.
                lcSql = string.Format(("SELECT  " + DB.SQLTrue() + " as sel" + 
                            ", c.numero, c.fecha, c.proveedor, a.nombre, c.importe, '' as Ver , c.empresa, c.divisa FROM {1} c INNER JOIN {2} a ON " + 
                            " c.proveedor = a.codigo AND a.COMUNITARI = 1 " +
                            " WHERE {0} ORDER BY c.empresa, c.proveedor, c.numero  "),
                            lcWhere,
                            DB.SQLDatabase("GESTION", "C_ALBCOM"),
                            DB.SQLDatabase("GESTION", "PROVEED"));
            }
            DB.SQLExec(lcSql, ref ldtAlbaranes);

            // obtenemos los albaranes no acogidos por moneda extranjera
            tdtAlbDivisa = null;
            // A row counts as foreign when divisa is filled and differs from wc_moneda; an empty
            // divisa counts as company currency.
            lcWheredivisa = string.Format("divisa <> '' AND divisa <> '{0}'", lcMoneda);

            // When no row is foreign, tdtAlbDivisa stays null and tdtAlbRecc is the query result
            // itself.
            var ldtAlbDivisa = ldtAlbaranes.Select(lcWheredivisa);
            if (ldtAlbDivisa != null && ldtAlbDivisa.Count() > 0)
            {
                tdtAlbDivisa = ldtAlbDivisa.CopyToDataTable();
                // Except compares DataRow references, which matches here because both sequences
                // come from the same ldtAlbaranes. For example, 5 rows with 2 foreign give 3 rows
                // in tdtAlbRecc and 2 in tdtAlbDivisa.
                var ldr = ldtAlbaranes.AsEnumerable().Except(ldtAlbDivisa);

                if (ldr.Count() > 0)
                    tdtAlbRecc = ldr.CopyToDataTable();
                else
                {
                    // CopyToDataTable throws on an empty sequence. So when every row is foreign,
                    // an empty table with the same columns is built through a filter that matches
                    // nothing, keeping the Ver and empresa columns the caller configures.
                    var dv = ldtAlbaranes.AsDataView();
                    dv.RowFilter = "1=2";
                    tdtAlbRecc = dv.ToTable();
                }
            }
            else
                tdtAlbRecc = ldtAlbaranes;
        }

        /// <summary>
        /// For each company except the current one, as returned by _GetEmpresas, sets option
        /// tcCodigo in OPCEMP to tlValor. Existing rows are updated and missing ones inserted.
        /// </summary>
        private void _RevisarOpcEmpEmpresas(Int32 tcCodigo, Boolean tlValor)
        {
            String lcSQL;

            DataTable ldtOpcEmp = new DataTable();
            DataTable ldtEmpresas = _GetEmpresas(String.Format("CODIGO <> '{0}'", _Codigo), "CODIGO");

            // The existing option rows of the other companies are loaded once and searched in
            // memory inside the loop.
            lcSQL = String.Format("SELECT * FROM {0} WHERE EMPRESA <> '{1}' AND TIPO_OPC = {2} ",
                                    DB.SQLDatabase("COMUNES", "OPCEMP"), _Codigo, tcCodigo);
            DB.SQLExec(lcSQL, ref ldtOpcEmp);

            foreach (DataRow lrw in ldtEmpresas.Rows)
            {
                // ESTADO receives the Boolean as String.Format renders it, the text True or False,
                // in both the UPDATE and the INSERT.
                if (ldtOpcEmp.Select(String.Format(" EMPRESA = '{0}'", lrw["CODIGO"])).Length > 0)
                    lcSQL = String.Format("UPDATE {0} SET ESTADO = '{1}' WHERE TIPO_OPC = {2} AND EMPRESA = '{3}' ",
                                            DB.SQLDatabase("COMUNES", "OPCEMP"), tlValor, tcCodigo, lrw["CODIGO"]);
                else
                    lcSQL = String.Format("INSERT INTO {0} (EMPRESA, ESTADO, TIPO_OPC ) VALUES ('{1}', '{2}', {3}) ",
                                            DB.SQLDatabase("COMUNES", "OPCEMP"), lrw["CODIGO"], tlValor, tcCodigo);

                DB.SQLExec(lcSQL);
            }
        }

        /// <summary>
        /// Only dispatches on tlValor; both branches change accounts for the whole CUENTAS table.
        /// </summary>
        private void ActivarDesactivarAnaliticaCuentas(bool tlValor)
        {
            if (tlValor)
                ActivarAnaliticaCuentas();
            else
                DesactivarAnaliticaCuentas();
        }

        private void ActivarAnaliticaCuentas()
        {
            // Marks each account not already 'S'; rows that already have 'S' are left alone.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CUENTAS") + " SET secundaria = 'S' WHERE secundaria != 'S'");
        }

        private void DesactivarAnaliticaCuentas()
        {
            // Clears the flag except for accounts whose codigo appears in OTRAS, which keep 'S'.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CUENTAS") + " SET secundaria = 'N' WHERE secundaria = 'S' AND codigo NOT IN (SELECT codigo FROM " + DB.SQLDatabase("GESTION", "OTRAS") + ")");
        }

        /// <summary>
        /// Each accessor below reads or writes _NewVal of one loaded field. A field missing from
        /// the dictionary reads as empty or zero, and a write to it is silently dropped.
        /// </summary>
        public System.String _Nombre2
        {
            get
            {
                if (_lisCampos.ContainsKey("NOMBRE2"))
                    return _lisCampos["NOMBRE2"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("NOMBRE2"))
                    _lisCampos["NOMBRE2"]._NewVal = value;
            }
        }

        public System.String _Cif
        {
            get
            {
                if (_lisCampos.ContainsKey("CIF"))
                    return _lisCampos["CIF"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("CIF"))
                    _lisCampos["CIF"]._NewVal = value;
            }
        }

        public System.String _Direccion
        {
            get
            {
                if (_lisCampos.ContainsKey("DIRECCION"))
                    return _lisCampos["DIRECCION"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("DIRECCION"))
                    _lisCampos["DIRECCION"]._NewVal = value;
            }
        }

        public System.String _Codpos
        {
            get
            {
                if (_lisCampos.ContainsKey("CODPOS"))
                    return _lisCampos["CODPOS"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("CODPOS"))
                    _lisCampos["CODPOS"]._NewVal = value;
            }
        }

        public System.String _Telefono
        {
            get
            {
                if (_lisCampos.ContainsKey("TELEFONO"))
                    return _lisCampos["TELEFONO"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("TELEFONO"))
                    _lisCampos["TELEFONO"]._NewVal = value;
            }
        }

        public System.String _Poblacion
        {
            get
            {
                if (_lisCampos.ContainsKey("POBLACION"))
                    return _lisCampos["POBLACION"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("POBLACION"))
                    _lisCampos["POBLACION"]._NewVal = value;
            }
        }

        public System.String _Provincia
        {
            get
            {
                if (_lisCampos.ContainsKey("PROVINCIA"))
                    return _lisCampos["PROVINCIA"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("PROVINCIA"))
                    _lisCampos["PROVINCIA"]._NewVal = value;
            }
        }

        public System.String _Fax
        {
            get
            {
                if (_lisCampos.ContainsKey("FAX"))
                    return _lisCampos["FAX"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("FAX"))
                    _lisCampos["FAX"]._NewVal = value;
            }
        }

        /// <summary>
        /// Also falls back to TipoEmpresa.Normal when TIPO is loaded but holds an empty value.
        /// </summary>
        public System.String _Tipo
        {
            get
            {
                if (_lisCampos.ContainsKey("TIPO") && !string.IsNullOrEmpty(Convert.ToString(_lisCampos["TIPO"]._NewVal)))
                    return _lisCampos["TIPO"]._NewVal.ToString();
                return Convert.ToString(Empresa.TipoEmpresa.Normal);
            }
            set
            {
                if (_lisCampos.ContainsKey("TIPO"))
                    _lisCampos["TIPO"]._NewVal = value;
            }
        }

        public System.String _Email
        {
            get
            {
                if (_lisCampos.ContainsKey("EMAIL"))
                    return _lisCampos["EMAIL"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("EMAIL"))
                    _lisCampos["EMAIL"]._NewVal = value;
            }
        }

        public System.String _HTTP
        {
            get
            {
                if (_lisCampos.ContainsKey("HTTP"))
                    return _lisCampos["HTTP"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("HTTP"))
                    _lisCampos["HTTP"]._NewVal = value;
            }
        }

        /// <summary>
        /// Backed by the field key MOBIL.
        /// </summary>
        public System.String _Movil
        {
            get
            {
                if (_lisCampos.ContainsKey("MOBIL"))
                    return _lisCampos["MOBIL"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("MOBIL"))
                    _lisCampos["MOBIL"]._NewVal = value;
            }
        }

        /// <summary>
        /// This and the following code fields come from _lisCamposCODIGOS rather than _lisCampos.
        /// </summary>
        public System.String _Pais
        {
            get
            {
                if (_lisCamposCODIGOS.ContainsKey("PAIS"))
                    return _lisCamposCODIGOS["PAIS"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("PAIS"))
                    _lisCamposCODIGOS["PAIS"]._NewVal = value;
            }
        }

        /// <summary>
        /// Convert.ToInt32 also turns a null _NewVal into 0.
        /// </summary>
        public System.Int32 _Nat1
        {
            get
            {
                if (_lisCamposCODIGOS.ContainsKey("NAT1"))
                    return Convert.ToInt32(_lisCamposCODIGOS["NAT1"]._NewVal);
                return 0;
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("NAT1"))
                    _lisCamposCODIGOS["NAT1"]._NewVal = value;
            }
        }

        public System.Int32 _Nat2
        {
            get
            {
                if (_lisCamposCODIGOS.ContainsKey("NAT2"))
                    return Convert.ToInt32(_lisCamposCODIGOS["NAT2"]._NewVal);
                return 0;
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("NAT2"))
                    _lisCamposCODIGOS["NAT2"]._NewVal = value;
            }
        }

        public System.Int32 _Regestat
        {
            get
            {
                if (_lisCamposCODIGOS.ContainsKey("REGESTAT"))
                    return Convert.ToInt32(_lisCamposCODIGOS["REGESTAT"]._NewVal);
                return 0;
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("REGESTAT"))
                    _lisCamposCODIGOS["REGESTAT"]._NewVal = value;
            }
        }

        public System.Int32 _Modotrans
        {
            get
            {
                if (_lisCamposCODIGOS.ContainsKey("MODOTRANS"))
                    return Convert.ToInt32(_lisCamposCODIGOS["MODOTRANS"]._NewVal);
                return 0;
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("MODOTRANS"))
                    _lisCamposCODIGOS["MODOTRANS"]._NewVal = value;
            }
        }

        public System.String _Rutaidep
        {
            get
            {
                if (_lisCamposCODIGOS.ContainsKey("RUTAIDEP"))
                    return _lisCamposCODIGOS["RUTAIDEP"]._NewVal.ToString();
                return String.Empty;
            }
            set
            {
                if (_lisCamposCODIGOS.ContainsKey("RUTAIDEP"))
                    _lisCamposCODIGOS["RUTAIDEP"]._NewVal = value;
            }
        }

        /// <summary>
        /// Although the type is nullable, the getter never returns null. A missing field gives
        /// DateTime.MinValue, and Convert.ToDateTime turns a null _NewVal into MinValue too.
        /// </summary>
        public System.DateTime? _PeriodoIni
        {
            get
            {
                if (_lisCampos.ContainsKey("PERIODOINI"))
                    return Convert.ToDateTime(_lisCampos["PERIODOINI"]._NewVal);
                return DateTime.MinValue;
            }
            set
            {
                if (_lisCampos.ContainsKey("PERIODOINI"))
                    _lisCampos["PERIODOINI"]._NewVal = value;
            }
        }

        /// <summary>
        /// Same behaviour as _PeriodoIni, backed by PERIODOFIN.
        /// </summary>
        public System.DateTime? _PeriodoFin
        {
            get
            {
                 if (_lisCampos.ContainsKey("PERIODOFIN"))
                    return Convert.ToDateTime(_lisCampos["PERIODOFIN"]._NewVal);
                 return DateTime.MinValue;
            }
            set
            {
                if (_lisCampos.ContainsKey("PERIODOFIN"))
                    _lisCampos["PERIODOFIN"]._NewVal =  value;
            }
        }
    }
}
