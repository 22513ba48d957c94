/*
 * Loads the tax and analytic data attached to one accounting entry line: withholding records,
 * exempt-VAT data, cash-basis VAT/RECC records and analytic (secondary) breakdowns. Each loader
 * first checks the line type and the parent asiento, then builds SQL text and runs it through
 * DB.SQLExec. It wraps the chosen row in a data object and sets the matching _llEs... flag. The
 * query builders append to a shared List<StringBuilder>, joining selects with "union all" and
 * opening a new chunk once the last one reaches 2000 characters. _CargarSecundariasCuentaPlan
 * merges freshly fetched analytic rows for one plan into the lists already held in
 * _DatosNivelesAnaliticos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using brinoria.db;
using brinoria.@global;
using brinoria.contabilidad;
using System.Collections;
using brinoria.functions;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class AsientosLinea: brinoria.interficies.IAsientosLinea, brinoria.interficies.IDivisaOperable
    {
        #region RETENCION

        /// <summary>
        /// Carga los registros de retencion repercutida y retencion soportada en la cadena dependiendo del tipo de línea
        /// </summary>
        /// <param name="tlstRetencion">lista de cadenas a cargar</param>
        private void ConsultaLoadRetencion(ref List<StringBuilder> tlstRetencion)
        {
            // Only withholding lines, repercutida or soportada, add a select; any other line type
            // leaves the list untouched.
            if (_eTipoLinea != eTipoCuenta.RetencionRepercutida && _eTipoLinea != eTipoCuenta.RetencionSoportada) { return; }

            string lcDataBase = DataBase();

            // An empty list gets its first chunk. A last chunk that already holds a select gets
            // "union all" so the new select joins the same statement. An empty last chunk, opened
            // after the size limit, takes the select with no prefix.
            if (tlstRetencion.Count == 0)
            {
                tlstRetencion.Add(new StringBuilder());
            }
            else if (tlstRetencion.LastOrDefault().Length != 0)
            {
                tlstRetencion.LastOrDefault().Append(" union all ");
            }

            // The shared column list comes first; each branch then appends clave, subclave and
            // referencia, so both kinds of select have the same shape for the union.
            tlstRetencion.LastOrDefault().Append(@"
                Select r.empresa, r.cuenta, r.fecha, r.numfra, r.base, r.codigo_ret, r.tipo_ret, r.retencio, r.asi, r.liquidacio, r.modo_ret, r.ejer_liq, r.retdiv, r.basediv, r.guid_id ");
            switch (_eTipoLinea)
            {
                case eTipoCuenta.RetencionRepercutida:
                    // Repercutida takes referencia from MOD347I.codigo joined on asiret, with
                    // SQLNvl turning a missing match into ''. The left join keeps retention rows
                    // that have no MOD347I row.
                    tlstRetencion.LastOrDefault().Append(@"
                                       , r.clave, r.subclave, " + DB.SQLNvl(@"m.codigo", @"''") + @" as referencia 
                                       FROM " + DB.SQLDatabase(lcDataBase, "Retreper") + @" r LEFT JOIN " + DB.SQLDatabase("GESTION", @"MOD347I") + @" m ON r.ASI = m.asiret ");
                    break;

                case eTipoCuenta.RetencionSoportada:
                    // Retsopor has no source for these three columns, so empty literals keep the
                    // column count equal to the repercutida select.
                    tlstRetencion.LastOrDefault().Append(@"
                                        , '' as clave, '' as subclave, '' as referencia 
                                        FROM " + DB.SQLDatabase(lcDataBase, "Retsopor") + @" r ");
                    break;
            }
            tlstRetencion.LastOrDefault().Append(@" Where r.empresa = " + DB.SQLString(_Empresa) + @" and r.asi = " + DB.SQLString(_Asi));
            // Once a chunk reaches 2000 characters a fresh empty builder is added, and the next
            // call starts a new statement there without "union all". Example: chunk at 2100
            // characters → new builder; the next call sees Length 0 and appends no prefix.
            if (tlstRetencion.LastOrDefault().Length >= 2000) { tlstRetencion.Add(new StringBuilder()); }
        }



        /// <summary>
        ///  Completa la propiedad "_oDatosRetencion" de la clase con el row de datos de retención
        /// </summary>
        protected internal void _LoadRetencionLinea(DataRow tdRow)
        {
            // Needs both invoice and entry number plus a withholding line type; otherwise it
            // returns without touching _oDatosRetencion or _llEsRetencion.
            if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Asi)) { return; }
            if (_eTipoLinea != eTipoCuenta.RetencionRepercutida && _eTipoLinea != eTipoCuenta.RetencionSoportada) { return; }
            // A null row clears the flag but leaves any earlier _oDatosRetencion object in place.
            if (tdRow != null)
            {
                _oDatosRetencion = new AsientosDatosRetencion(this, tdRow);
                _llEsRetencion = true;
            }
            else
            {
                _llEsRetencion = false;
            }
        }

        /// <summary>
        /// Completa la propiedad "_oDatosRetencion" de la clase con los datos de retención
        /// </summary>
        private void LoadRetencionLinea()
        {
            // Returns while the parent asiento has _lLoadAsiento set, leaving data and flag as
            // they were and skipping _TipoCuentaRetencion.
            if (_oAsiento != null && _oAsiento._lLoadAsiento) { return; }
            if (string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Asi)) { return; }
            if (_eTipoLinea != eTipoCuenta.RetencionRepercutida && _eTipoLinea != eTipoCuenta.RetencionSoportada) { return; }

            // A fresh list is used, so the whole select for this single line sits in the first
            // chunk, which is the only one executed.
            List<StringBuilder> _lstRetencion = new List<StringBuilder>();
            ConsultaLoadRetencion(ref _lstRetencion);
            if (_lstRetencion.Count > 0)
            {
                DataTable ltDatos = new DataTable();
                // If several withholding records share the entry, only the first returned row is
                // used.
                if (DB.SQLExec(_lstRetencion.FirstOrDefault().ToString(), ref ltDatos) && ltDatos.Rows.Count > 0)
                {
                    _LoadRetencionLinea(ltDatos.Rows[0]);
                    _llEsRetencion = true;
                }
                else
                {
                    _llEsRetencion = false;
                }
                // The table is disposed whether or not the query succeeded.
                FUNCTIONS._DisposeDatatable(ref ltDatos);
            }
            else
            {
                _llEsRetencion = false;
            }
            // Runs on every path that passed the guards, including when no record was found.
            _TipoCuentaRetencion();
        }

        #endregion

        #region IVA EXENTO

        /// <summary>
        /// Completa la propiedad "_oDatosIvaExento" de la clase con los datos de IVA exento de la línea
        /// </summary>
        /// <param name="tdrLinea">Registro de la línea con los datos de IVA exento</param>
        private void LoadIVAExentoLinea(DataRow tdrLinea)
        {
            // A null FACTURA_EXEN leaves both _oDatosIvaExento and _llEsIvaExento unchanged; this
            // method only ever sets the flag to true.
            if (tdrLinea.IsNull("FACTURA_EXEN")) { return; }
            _oDatosIvaExento = new AsientosDatosIvaExento(this, tdrLinea);
            _llEsIvaExento = true;
        }

        #endregion


        #region IVA o RECC
        /// <summary>
        /// Devuelve si la cuenta pertenece a la cuenta de IVA Repercutido/Soportado o RECC si coincide con la cuenta del tipo de IVA o
        /// con las cuentas pendiente de repercutir/descuento o 
        /// si la cuenta es no deducible
        /// </summary>
        /// <param name="toTipoIva"></param>
        /// <param name="tcCuenta"></param>
        /// <param name="tlNoDeducible"></param>
        /// <returns></returns>
        private bool EsCuentaTipoIvaRECC(eTipoCuenta toTipoIva, string tcCuenta, ref bool tlNoDeducible)
        {
            bool llAsigna = false;
            tlNoDeducible = false;

            // Looks for a VAT type in tipo_iva whose pending or non-deductible account equals the
            // given account.
            string lcCriteriosTipoIva = @"Select codigo, nombre, prtivsndpd from " + DB.SQLDatabase(DataBase(), @"tipo_iva") + " where ";
            DataTable ltDatos = new DataTable();
            // IVARepercutido compares against pendevrep. Every other type is treated as the
            // soportado side and matches pendedsop or prtivsndpd.
            if (toTipoIva == eTipoCuenta.IVARepercutido)
            {
                lcCriteriosTipoIva += @" pendevrep= " + DB.SQLString(tcCuenta); ;
            }
            else
            {
                lcCriteriosTipoIva += @" pendedsop= " + DB.SQLString(tcCuenta) + @" or prtivsndpd= " + DB.SQLString(tcCuenta);
            }

            if (DB.SQLExec(lcCriteriosTipoIva, ref ltDatos) && ltDatos.Rows.Count > 0)
            {
                // When several VAT types match, only the first row decides: the account is
                // non-deductible when it equals that row's prtivsndpd.
                tlNoDeducible = tcCuenta == Convert.ToString(ltDatos.Rows[0]["prtivsndpd"]);
                llAsigna = true;
            }
            else
            {
                // Fallback when the query fails or returns no row: compare with the global
                // variables wc_pendevrep, wc_pendedsop and wc_prtivsndpd. Here the soportado test
                // needs toTipoIva to be exactly IVASoportado, unlike the query branch.
                llAsigna = (toTipoIva == eTipoCuenta.IVARepercutido && (tcCuenta == Convert.ToString(EW_GLOBAL._GetVariable(@"wc_pendevrep")))) ||
                        (toTipoIva == eTipoCuenta.IVASoportado && ((tcCuenta == Convert.ToString(EW_GLOBAL._GetVariable(@"wc_pendedsop"))) || tcCuenta == Convert.ToString(EW_GLOBAL._GetVariable(@"wc_prtivsndpd"))));
                // Set regardless of toTipoIva, so a repercutido account equal to wc_prtivsndpd
                // yields tlNoDeducible true while the method returns false.
                tlNoDeducible = tcCuenta == Convert.ToString(EW_GLOBAL._GetVariable(@"wc_prtivsndpd"));  /*   Es la cuenta del IVA no deducible        */
            }
            FUNCTIONS._DisposeDatatable(ref ltDatos);

            return llAsigna;
        }

        /// <summary>
        /// Completa la propiedad "_oDatosIvaRECC" de la clase con los datos de IVA y Recargo de Equivalencia
        /// </summary>
        private void LoadRECCLinea()
        {
            // Only movement types 8, 9 and 32 with a parent asiento and an entry number carry
            // VAT/RECC data. Other cases return without changing _llEsIvaRECC.
            if (_oAsiento == null || string.IsNullOrWhiteSpace(_Asi) || (_oAsiento._Tipo_mov != 8 && _oAsiento._Tipo_mov != 9 && _oAsiento._Tipo_mov != 32)) return;

            bool llNoDeducible = false;
            // The account must be a pending or non-deductible VAT account. The call also fills
            // llNoDeducible, which later filters the soportado query.
            if (!EsCuentaTipoIvaRECC(_TipoLinea, _Cuenta, ref llNoDeducible)) return;

            string lcDB = DataBase();

            string lcCriterioNoDeducible = string.Empty;
            DataTable ltDatos = new DataTable();

            #region Query
            string lcQuery;

            // Type 8, or type 32 on an IVARepercutido line, reads ivacjreper with customer and
            // collection columns. Type 9, and type 32 on any other line, read ivacjsopor with
            // supplier and payment columns. Both selects start with the same column list.
            if (_oAsiento._Tipo_mov == 8 || ((_oAsiento._Tipo_mov == 32) && _TipoLinea == eTipoCuenta.IVARepercutido))
            {
                lcQuery = @"Select i.empresa, i.factura, i.asi, i.asi_iva, i.asirecc, i.cuenta, i.linea, i.tipo_iva 
                                   , i.bimpo, i.iva, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv
                                   , i.vencim, i.fecmax,i.ejercicio, i.siiestado, i.siitipenv, i.siiframod, i.clavepago, i.nomclavepg 
                                   , i.liquidacio, i.liq_op, i.ejer_liq, i.ejerliq_op, i.ejercj_liq  
                                   , t.iva AS porceniva, t.recarg AS porcenrec, t.pendevrep, t.pendedsop, t.prtivsndpd";

                lcQuery += @", i.periodo, i.orden, i.impagado, i.pendiente, i.cliente, i.fechacobro ";
                lcQuery += @"FROM " + DB.SQLDatabase("comunes", @"ivacjreper") + @" i " +
                               "INNER JOIN " + DB.SQLDatabase("gestion", @"tipo_iva") + @" t ON t.codigo = i.tipo_iva ";
            }
            else
            {
                lcQuery = @"Select i.empresa, i.factura, i.asi, i.asi_iva, i.asirecc, i.cuenta, i.linea, i.tipo_iva 
                                   , i.bimpo, i.iva, i.recargo, i.bimpodiv, i.ivadiv, i.recdiv
                                   , i.vencim, i.fecmax,i.ejercicio, i.siiestado, i.siitipenv, i.siiframod, i.clavepago, i.nomclavepg 
                                   , i.liquidacio, i.liq_op, i.ejer_liq, i.ejerliq_op, i.ejercj_liq  
                                   , t.iva AS porceniva, t.recarg AS porcenrec, t.pendevrep, t.pendedsop, t.prtivsndpd";

                lcQuery += @", i.numereb, i.emision, i.proveedor, i.fechapago ";
                lcQuery += @"FROM " + DB.SQLDatabase("comunes", @"ivacjsopor") + @" i " +
                                     "INNER JOIN " + DB.SQLDatabase("gestion", @"tipo_iva") + @" t ON t.codigo = i.tipo_iva ";

                // Only the soportado query filters on pronodeduc, so deductible and non-deductible
                // records of the same entry are told apart using llNoDeducible.
                lcCriterioNoDeducible = @" and i.pronodeduc = " + DB.SQLString(llNoDeducible);
            }
            #endregion Query

            // Records are keyed by asirecc, taken from the asiento's first line; this line's own
            // _Asi is used when that value is blank.
            string lcAsirecc = _oAsiento._Asi_Primera_Linea();
            if (string.IsNullOrWhiteSpace(lcAsirecc)) { lcAsirecc = _Asi; }

            lcQuery += @" Where i.empresa = " + DB.SQLString(_Empresa) + @" and i.asirecc = " + DB.SQLString(lcAsirecc) + lcCriterioNoDeducible;
            if (DB.SQLExec(lcQuery, ref ltDatos) && ltDatos.Rows.Count > 0)
            {
                // With several records under the same asirecc, LineaReccImporte chooses the one
                // belonging to this line.
                DataRow ldrIvaRecc = LineaReccImporte(ltDatos);
                _oDatosIvaRECC = new AsientosDatosIvaRECC(this, ldrIvaRecc);
                _llEsIvaRECC = true;
            }
            else
            {
                // No matching record clears the flag but keeps any earlier _oDatosIvaRECC.
                _llEsIvaRECC = false;
            }
            FUNCTIONS._DisposeDatatable(ref ltDatos);
        }

        /// <summary>
        /// Busca la línea de iva/rc que coincida con el asiento
        /// </summary>
        /// <param name="tdtDatos"></param>
        /// <returns></returns>
        private DataRow LineaReccImporte(DataTable tdtDatos)
        {
            // Defaults to the first row, which is returned directly when the table has a single
            // row.
            DataRow ldrIVA = tdtDatos.Rows[0];

            if (tdtDatos.Rows.Count > 1)
            {
                #region Obtener los registras que tienen las cuentas del desglose de iva
                List<DataRow> lllLinCuentas = null;
                // Type 8 keeps rows whose pendevrep equals the line account, or every row when the
                // global wc_pendevrep equals it. Type 9 does the same with pendedsop and
                // prtivsndpd. Any other type, such as 32, leaves the list null, so the first row
                // is returned.
                switch (_oAsiento._Tipo_mov)
                {
                    case 8:
                        string lcPendevrep = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendevrep"));
                        lllLinCuentas = tdtDatos.AsEnumerable().Where(row => row.Field<string>("pendevrep") == _Cuenta || lcPendevrep == _Cuenta).ToList();
                        break;
                    case 9:
                        string lcPendedsop = Convert.ToString(EW_GLOBAL._GetVariable("wc_pendedsop"));
                        string lcPrtivsndpd = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"));
                        lllLinCuentas = tdtDatos.AsEnumerable().Where(row => row.Field<string>("pendedsop") == _Cuenta || row.Field<string>("prtivsndpd") == _Cuenta
                                                                            || lcPendedsop == _Cuenta || lcPrtivsndpd == _Cuenta).ToList();
                        break;
                }
                #endregion

                if (lllLinCuentas != null && lllLinCuentas.Count > 0)
                {
                    List<DataRow> lllLinImporte = null;
                    // With more than one account candidate, the amount test runs over every row of
                    // the table, not only over the candidates.
                    if (lllLinCuentas.Count > 1)
                    {
                        #region obtener registro que contenga el importe de iva del desglose
                        lllLinImporte = tdtDatos.AsEnumerable().Where(row => LineaReccImporte(row)).ToList();
                        #endregion
                    }

                    // A single amount match wins. Otherwise the first account candidate is used.
                    // Example: two candidates with zero or two amount matches → lllLinCuentas[0].
                    if (lllLinImporte != null && lllLinImporte.Count == 1)
                        ldrIVA = lllLinImporte[0];
                    else
                        ldrIVA = lllLinCuentas[0];

                }
            }
            return ldrIVA;
        }

        private bool LineaReccImporte(DataRow tdRow)
        {
            // Absolute values make the test independent of sign and of debit or credit side.
            // Example: iva 21.00 against Haber 21.04 → difference 0.04 ≤ 0.05 → match; against
            // 21.10 → 0.10 → no match.
            Decimal lnIva = Math.Abs(Convert.ToDecimal(tdRow["iva"]));
            Decimal lnDebeHaber = Math.Abs(_Debe - _Haber);

            decimal lnDif = Math.Abs(lnIva - lnDebeHaber);   // para tema de tolerancia de decimales
            return lnDif <= 0.05M;
        }
        #endregion

        #region SECUNDARIAS
        /// <summary>
        ///     Carga las secundarias en la cadena
        /// </summary>
        /// <param name="tlstSecundarias"></param>
        private void ConsultaSecundariasLinea(ref List<StringBuilder> tlstSecundarias)
        {
            // Builds the query only when the global wl_secundar is on, the line is marked
            // _Secundaria and it has an entry number.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"))
                || !_Secundaria || string.IsNullOrWhiteSpace(_Asi)) { return; }

            string lcDataBase = DataBase();

            // Chunk handling is the same as in ConsultaLoadRetencion: a first builder, or "union
            // all" before a non-empty last chunk.
            if (tlstSecundarias.Count == 0)
            {
                tlstSecundarias.Add(new StringBuilder());
            }
            else if (tlstSecundarias.LastOrDefault().Length != 0)
            {
                tlstSecundarias.LastOrDefault().Append(" union all ");
            }
            // Stored analytic rows from Otrasien, marked exis = 1. Porcentaje comes from the
            // account's definition in otras, or 0.0 when there is none.
            tlstSecundarias.LastOrDefault().Append(@"
                                 Select o.secundar as secundaria,s.nombre, " + DB.SQLNvl("ot.porcentaje", 0.0) + @" as porcentaje, o.debe, o.haber,                                
                                 o.secnivel2, " + DB.SQLNvl("s2.nombre","''") + @" as nombreNA2, o.plancont, o.debeagrup, o.haberagrup,
                                 o.debediv, o.haberdiv, o.debeagrupdiv, o.haberagrupdiv, 1 as exis, o.asi 
                                 FROM " + DB.SQLDatabase(lcDataBase, "Otrasien") + @" o INNER JOIN " + DB.SQLDatabase(_DataBase, "secundar") + @" s ON s.codigo = o.secundar 
                                 LEFT JOIN " + DB.SQLDatabase(lcDataBase, "otras") + @" ot ON ot.secundaria  = o.secundar AND ot.codigo = o.codcuen AND ot.secnivel2 = o.secnivel2 AND ot.plancont = o.plancont 
                                 LEFT JOIN " + DB.SQLDatabase(lcDataBase, "secundar") + @" s2 ON s2.codigo = o.secnivel2 
                                 Where o.empresa = " + DB.SQLString(_Empresa) + @" and o.asi = " + DB.SQLString(_Asi));

            // When wl_secman is off, the line is manual and the account's _Secundaria is "S", the
            // account's defined analytic rows from otras are added. They carry zero amounts and
            // exis = 0 and are added only when their plancont+secundaria+secnivel2 is not already
            // stored for this entry. This union goes into the same chunk as the select above.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secman")) && _Manual && _oCuenta._Secundaria == "S")
            {
                tlstSecundarias.LastOrDefault().Append(@"
                                        union all Select o.secundaria,s.nombre, o.porcentaje, 00000.0000 as debe,00000.0000 as haber, 
                                         o.secnivel2, " + DB.SQLNvl("s2.nombre","''") + @" as nombreNA2, o.plancont, 00000.0000 as debeagrup, 00000.0000 as haberagrup,  
                                         00000.0000 as debediv,00000.0000 as haberdiv, 00000.0000 as debeagrupdiv, 00000.0000 as haberagrupdiv, 0 as exis, " + DB.SQLString(_Asi) + @" as asi
                                         from " + DB.SQLDatabase(lcDataBase, "otras") + @" o INNER JOIN " + DB.SQLDatabase(lcDataBase, "secundar") + @" s ON s.codigo = o.secundaria 
                                         LEFT JOIN " + DB.SQLDatabase(lcDataBase, "secundar") + @" s2 ON s2.codigo = o.secnivel2 
                                         where o.codigo = " + DB.SQLString(_Cuenta) + @" and o.plancont+o.secundaria+o.secnivel2 not in (Select o.plancont+o.secundar+o.secnivel2 
                                         FROM " + DB.SQLDatabase(lcDataBase, "Otrasien") + @" o INNER JOIN " + DB.SQLDatabase(_DataBase, "secundar") + @" s ON s.codigo = o.secundar
                                         LEFT JOIN " + DB.SQLDatabase(lcDataBase, "otras") + @" ot ON ot.secundaria  = o.secundar AND ot.codigo = o.codcuen AND ot.secnivel2 = o.secnivel2 AND ot.plancont = o.plancont 
                                         LEFT JOIN " + DB.SQLDatabase(lcDataBase, "secundar") + @" s2 ON s2.codigo = o.secnivel2 
                                         Where o.empresa = " + DB.SQLString(_Empresa) + @" and o.asi = " + DB.SQLString(_Asi) + ")");
            }
            // Same 2000-character rollover as ConsultaLoadRetencion.
            if (tlstSecundarias.LastOrDefault().Length >= 2000) { tlstSecundarias.Add(new StringBuilder()); }
        }

        /// <summary>
        /// Detalle analítico por cuenta
        /// </summary>
        /// <param name="lcPlanCont">Plan de contabilidad para llenar Detalles Analiticos</param>
        protected internal void _CargarSecundariasCuentaPlan( string lcPlanCont)
        {
            // Stays false unless at least one row for this plan is loaded; a false value triggers
            // the message at the end.
            bool llCargoDetPlanCorrectamente = false;
            // The table can hold rows for several plans; only those whose plancont equals
            // lcPlanCont are used below.
            DataTable ldtNivelesAnaliticos = _SecundariasCuentaLinea();

            if (ldtNivelesAnaliticos != null && ldtNivelesAnaliticos.Rows.Count > 0)
            {
                BindingList<brinoria.interficies.IAsientosDatosSecundarias> lstNivelAnalitico = new BindingList<brinoria.interficies.IAsientosDatosSecundarias>();

                foreach (DataRow ldr in ldtNivelesAnaliticos.AsEnumerable().Where(sec => sec.Field<string>("plancont") == lcPlanCont)) // cargo para el plan analítico específico
                {
                    brinoria.interficies.IAsientosDatosSecundarias loIAsientosDatosSec = new AsientosDatosSecundarias(this, ldr);

                    // Each fetched row is validated against the plan before it is added.
                    ValidarNivelAnaliticoDefinido(loIAsientosDatosSec, lcPlanCont);

                    lstNivelAnalitico.Add(loIAsientosDatosSec);
                }

                llCargoDetPlanCorrectamente = lstNivelAnalitico.Count > 0 ? true : false;    // Se pudo cargar correctamente el detalle del plan

                if (llCargoDetPlanCorrectamente)
                {
                    // An existing list for the plan triggers a merge. First, held entries with a
                    // level-1 account, a blank level-2 account and a zero level-1 amount are
                    // deleted when a fetched row has the same trimmed level-1 account.
                    bool llExisteDetalleDefinidoPlan = _DatosNivelesAnaliticos.ContainsKey(lcPlanCont);

                    if (llExisteDetalleDefinidoPlan)
                    {
                        #region Validar definiciones duplicadas, no analiticas y nuevas para modificar
                        #region Nivel 1
                        // Comprobar si viene definido en el mantenimiento un nivel 1 en nulo
                        _DatosNivelesAnaliticos[lcPlanCont].Where(s => !string.IsNullOrWhiteSpace(s._CuentaNA1) && string.IsNullOrWhiteSpace(s._CuentaNA2)
                                        && s._ImporteNA1 == 0.0m && lstNivelAnalitico.Any(a => a._CuentaNA1.Trim() == s._CuentaNA1.Trim()))
                            .ToList().ForEach(s => s._Delete(true));
                        #endregion

                        #region Miro las cuentas que existen en ambos lados
                        // Fetched rows already held, matched by trimmed NA1 and NA2, are removed.
                        // ToList() snapshots the lazy query before the list is modified.
                        IEnumerable<brinoria.interficies.IAsientosDatosSecundarias> biQuerySecs = lstNivelAnalitico.Where(s => _DatosNivelesAnaliticos[lcPlanCont].Any(a => a._CuentaNA1.Trim() == s._CuentaNA1.Trim() && a._CuentaNA2.Trim() == s._CuentaNA2.Trim()));

                        if (biQuerySecs != null && biQuerySecs.Count() > 0)
                            biQuerySecs.ToList().ForEach(a => lstNivelAnalitico.Remove(a));

                        // Held rows not matching any remaining fetched row are added. Example:
                        // held {A/x, B/y}, fetched {A/x, C/z} → after removal {C/z} → after adding
                        // {C/z, A/x, B/y}.
                        biQuerySecs = _DatosNivelesAnaliticos[lcPlanCont].Where(s => !lstNivelAnalitico.Any(a => a._CuentaNA1.Trim() == s._CuentaNA1.Trim() && a._CuentaNA2.Trim() == s._CuentaNA2.Trim()));

                        if (biQuerySecs != null && biQuerySecs.Count() > 0)
                            biQuerySecs.ToList().ForEach(a => lstNivelAnalitico.Add(a));
                        #endregion
                        #endregion
                    }

                    // The merged list is reviewed before anything is written back to
                    // _DatosNivelesAnaliticos.
                    RevisarAnaliticaCuenta(lstNivelAnalitico);

                    bool llInsertoNL1 = false;

                    // Only entries not yet held, by trimmed NA1 and NA2, are appended to the held
                    // list with porcentaje zero; in the example only C/z. Each append sets
                    // llInsertoNL1.
                    if (llExisteDetalleDefinidoPlan)  // debe juntarse las analíticas
                    {
                        foreach (brinoria.interficies.IAsientosDatosSecundarias loSec in lstNivelAnalitico)
                        {
                            if (_DatosNivelesAnaliticos[lcPlanCont].Where(s => s._CuentaNA1.Trim() == loSec._CuentaNA1.Trim() && s._CuentaNA2.Trim() == loSec._CuentaNA2.Trim()).Count() == 0)
                            {
                                llInsertoNL1 = true;
                                loSec._Porcentaje = decimal.Zero;
                                _DatosNivelesAnaliticos[lcPlanCont].Add(loSec);
                            }
                        }
                    }
                    else
                    {
                        // On a plan's first load the fetched list itself is stored.
                        _DatosNivelesAnaliticos.Add(lcPlanCont, lstNivelAnalitico);
                    }

                    if (llInsertoNL1)
                    {
                        // Volver a pasar el BindingList principal de memoria porque se ha aumentado la cantidad de elementos
                        _DatosNivelesAnaliticos[lcPlanCont] = new BindingList<brinoria.interficies.IAsientosDatosSecundarias>(_DatosNivelesAnaliticos[lcPlanCont].OrderBy(a => a._CuentaNA1 + a._CuentaNA2).ToList());

                        // Recalcular importes principales
                        _DatosNivelesAnaliticos[lcPlanCont].Where(lin => lin._ImporteNA1 == decimal.Zero).ToList().ForEach(lin => ((AsientosDatosSecundarias)lin)._RecalcularImporteSecundariasNivel(false)); //Recalcular para el importe del OPL o divisa de la Empresa
                        // The previous step recalculates entries with a zero company-currency
                        // level-1 amount; this one handles entries with a zero secondary-currency
                        // amount. Both cover every zero-amount entry in the list, not just the
                        // newly inserted ones.
                        _DatosNivelesAnaliticos[lcPlanCont].Where(lin => lin._ImporteDivNA1 == decimal.Zero).ToList().ForEach(lin => ((AsientosDatosSecundarias)lin)._RecalcularImporteSecundariasNivel(true));  // Recalcular para el importe de la divisa Secundaria 
                    }
                }

                lstNivelAnalitico = null;
            }

            // Also reached when _SecundariasCuentaLinea returns null or no rows. The call uses
            // _oAsiento without a null check.
            if (!llCargoDetPlanCorrectamente)
                _oAsiento._MessageBox("La cuenta no tiene desglose analítico para el plan " + _NombreCodigoPlanAnalitico(lcPlanCont).Trim() + ".", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                        MessageBoxDefaultButton.Button1, DialogResult.OK);

            if (ldtNivelesAnaliticos != null)
                FUNCTIONS._DisposeDatatable(ref ldtNivelesAnaliticos);
        }
        #endregion
        /// <summary>
        /// Busca el nombre del codigo del plan pasado por parámetro
        /// </summary>
        /// <param name="tcPlan"></param>
        /// <returns></returns>
        protected internal string _NombreCodigoPlanAnalitico(string tcPlan)
        {
            // Returns the trimmed code, unless the company's analytic plans are complete, the
            // asiento exists and the trimmed code equals plan 1 or plan 2. Example: "P1 " with
            // plan 1 "P1" → _EmpresaNombrePlanAnalitico1; otherwise "P1".
            string lcNombre = tcPlan.Trim();

            if (_EmpresaPlanAnaliticoCompleto && _oAsiento != null)
            {
                if (_EmpresaPlanAnalitico1.Trim() == tcPlan.Trim())
                {
                    lcNombre = _oAsiento._EmpresaNombrePlanAnalitico1;
                }
                else if (_EmpresaPlanAnalitico2.Trim() == tcPlan.Trim())
                {
                    lcNombre = _oAsiento._EmpresaNombrePlanAnalitico2;
                }
            }

            return lcNombre;
        }
    }
}
