/*
 * Handles three jobs for an accounting entry: it blocks or cascades deletion when the entry is
 * linked to liquidated cash-basis VAT records, it reads per-invoice dates from the entry's VAT,
 * withholding and exempt lines, and it keeps SII rectification and modification values the same on
 * every line of one invoice. _IvaCJLiquidados finds the linked records in ivacjreper and
 * ivacjsopor and asks the user whether to delete the entry. If so, it deletes those records, and
 * for a regularization it calls updatarTotCobIvaReperSopor to reset totcob. The date readers
 * search _Lineas by line kind and fall back to entry-level dates. getTipoRectificativaDatos relies
 * on datosRectifDeclarados, and the _Revision methods write one value onto the matching lines.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;
using brinoria.formul;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        /// <summary>
        /// Returns true when the entry must not be changed. It only looks at entries with _Tipo "0"
        /// that are neither sales nor purchase invoice entries, and returns false for every other
        /// entry. A non-blank tcAsi limits the check to that asi.
        /// </summary>
        protected internal bool _IvaCJLiquidados(string tcAsi = "")
        {
            bool llRetorno = false;

            // A regularization entry is treated differently below: on deletion both tables are
            // cleared, and a refusal blocks the update.
            if (_Tipo == "0" && (_eTipoAsiento != eTipoAsiento.AsientoFacturaVenta && _eTipoAsiento != eTipoAsiento.AsientoFacturaCompra))
            {
                bool llRegularizacion = _Tipo_mov == (int)AsientoTipoMov.Regularizacion;
                string lcTablaReasignar = "";
                string lcSql = "";
                string lcCondSql = "";

                DataTable ldtRecIvaCj = new DataTable();

                if (!string.IsNullOrWhiteSpace(tcAsi))
                {
                    lcCondSql = " and a.asi = " + DB.SQLString(tcAsi);
                }

                // Two queries joined with UNION ALL, linked on asi = asirecc and filtered to
                // records with liquidacio or liq_op above zero. Output rows get tipo 'R' (account
                // from cliente) or 'S' (account from proveedor), which later picks the table to
                // delete from.
                lcSql = "Select a.empresa, a.numero, i.cliente as cuenta, i.factura, i.asirecc, i.asi, i.asi_iva, 'R' as tipo "
                    + " From " + DB.SQLDatabase("Gestion", "asientos") + " a INNER JOIN " + DB.SQLDatabase("Comunes", "ivacjreper")
                    + "  i  ON a.empresa = i.empresa AND a.asi = i.asirecc "
                    + " Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero)
                    + " and (i.liquidacio > 0 or i.liq_op > 0) " + lcCondSql
                    + " union all"
                    + " Select a.empresa, a.numero, i.proveedor as cuenta, i.factura, i.asirecc, i.asi, i.asi_iva, 'S' as tipo "
                    + " From " + DB.SQLDatabase("Gestion", "asientos") + " a INNER JOIN " + DB.SQLDatabase("Comunes", "ivacjsopor")
                    + "  i  ON a.empresa = i.empresa AND a.asi = i.asirecc "
                    + " Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero)
                    + " and (i.liquidacio > 0 or i.liq_op > 0)" + lcCondSql;
                DB.SQLExec(lcSql, ref ldtRecIvaCj);
                // With no rows the method returns false and the entry can be updated.
                if (ldtRecIvaCj.Rows.Count > 0)
                {
                    // The decision uses only the first row's asirecc and tipo, even when the union
                    // returns rows from both tables.
                    string lcAsiRecc = Convert.ToString(ldtRecIvaCj.Rows[0]["asirecc"]);
                    if (!string.IsNullOrWhiteSpace(lcAsiRecc))
                    {
                        // The last argument is DialogResult.Yes when there is no form (_oForm is
                        // null) and DialogResult.No otherwise.
                        DialogResult ldrAnularAsiento = _MessageBox("Existen registros de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"))
                            + " de RECC liquidados vinculados a este asiento." + Environment.NewLine + "¿Desea borrar el asiento actual?"
                            , MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, _oForm == null ? DialogResult.Yes : DialogResult.No);
                        if (ldrAnularAsiento == DialogResult.Yes)
                        {
                            // El asiento se anula y por tanto se borran los registros de ivacjrecc/ivacjsopor(según corresponda) del ejercicio actual.
                            string lcTablaAnular = Convert.ToString(ldtRecIvaCj.Rows[0]["tipo"]) == "R" ? "ivacjreper" : "ivacjsopor";
                            // Deletes every record in that table for the company and asirecc, not
                            // only the liquidated ones the query returned.
                            DB.SQLExec("Delete From " + DB.SQLDatabase("Comunes", lcTablaAnular) + " Where empresa = " + DB.SQLString(_Empresa) + " and asirecc = " + DB.SQLString(lcAsiRecc));
                            // en caso de regularziación se deberán borrar también los registros del contra tipo en el ejercicio actual por se altas por parejas.
                            if (llRegularizacion)
                            {
                                // Switches to the other table, so a regularization clears both the
                                // output and input halves stored under the same asirecc.
                                lcTablaAnular = lcTablaAnular == "ivacjreper" ? "ivacjsopor" : "ivacjreper";
                                DB.SQLExec("Delete From " + DB.SQLDatabase("Comunes", lcTablaAnular) + " Where empresa = " + DB.SQLString(_Empresa) + " and asirecc = " + DB.SQLString(lcAsiRecc));
                                // se deberá actualizar el campo totcob=.F. en ejercicios anteriores
                                updatarTotCobIvaReperSopor(ldtRecIvaCj);
                            }
                        }
                        else if (llRegularizacion)
                        {
                            // The user refused on a regularization entry, so the entry is blocked.
                            // If the user refuses on any other entry, the method returns false.
                            llRetorno = true;
                        }
                    }
                    else
                    {
                        // EN CASO DE REMESAS EN PREVISIÓN Y RECC LIQUIDADO NO SE PERMITE ACTUALIZAR EL ASIENTO PUESTO QUE HABRIA QUE ACTUALIZAR LAS TABLAS DE VENCIMIENTOS.
                        llRetorno = true;
                    }
                }

                // Runs whether or not rows were found.
                FUNCTIONS._DisposeDatatable(ldtRecIvaCj);
            }
            return llRetorno;

        }

        /// <summary>
        /// Sets totcob to false in ivareper or ivasopor for each row of ldtRecIvaCj whose asi is
        /// blank. The invoice is matched on company, invoice number and asi_iva, and input rows
        /// also match the account. Rows with a non-blank asi are skipped.
        /// </summary>
        private void updatarTotCobIvaReperSopor(DataTable ldtRecIvaCj)
        {
            string lcSql = "";
            string lcTabla = "";
            string lcNumFra = "";
            DataTable ldtEjercicios = new DataTable();

            // Fiscal years earlier than _lcAny, newest first, so row 0 is the closest previous
            // year.
            DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "ejercici") + " where [any]<" + DB.SQLString(_lcAny) + " order by [any] desc", ref ldtEjercicios);

            // The year list holds the current year plus at most one earlier year. For example, if
            // the two previous years both exist, only the nearer one is added. With no earlier
            // year, only the current one is used.
            string[] lcAnyos = ldtEjercicios.Rows.Count > 0 ? new string[] {_lcAny, Convert.ToString(ldtEjercicios.Rows[0]["any"]) } : new string[] {_lcAny };

            foreach (DataRow ldrIvaCj in ldtRecIvaCj.Rows)
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(ldrIvaCj["asi"])))
                {
                    if (Convert.ToString(ldrIvaCj["tipo"]) == "R")
                    {
                        // Output-VAT rows match on the first 10 characters of factura only. A
                        // factura shorter than 10 characters makes Substring throw
                        // ArgumentOutOfRangeException.
                        lcNumFra = Convert.ToString(ldrIvaCj["factura"]).Substring(0, 10);
                        lcSql = "update i set i.totcob=" + DB.SQLFalse() + " from [multiples_ejercicios].dbo.ivareper i"
                            + " where i.empresa = " + DB.SQLString(Convert.ToString(ldrIvaCj["empresa"]))
                            + " and i.numfra = " + DB.SQLString(lcNumFra) + " and i.asi = " + DB.SQLString(Convert.ToString(ldrIvaCj["asi_iva"]));
                    }
                    else
                    {
                        // Input-VAT rows match on the full factura and also on the supplier
                        // account, because input invoice numbers are only unique per supplier.
                        lcSql = "update i set i.totcob=" + DB.SQLFalse() + " from [multiples_ejercicios].dbo.ivasopor i"
                            + " where i.empresa = " + DB.SQLString(Convert.ToString(ldrIvaCj["empresa"]))
                            + " and i.numfra = " + DB.SQLString(Convert.ToString(ldrIvaCj["factura"]))
                            + " and i.cuenta = " + DB.SQLString(Convert.ToString(ldrIvaCj["cuenta"]))
                            + " and i.asi = " + DB.SQLString(Convert.ToString(ldrIvaCj["asi_iva"]));

                    }
                    // Runs with lcAnyos, so the update covers the current year and the previous
                    // year chosen above.
                    DB.SQLExecEjer(lcSql, lcAnyos);
                }
            }
            FUNCTIONS._DisposeDatatable(ldtEjercicios);
        }

        /// <summary>
        /// Passes an empty invoice, so the other overload falls back to the first invoice in
        /// _Facturas.
        /// </summary>
        public DateTime _FechaFactura(bool tlFechaOperacion = false, int tnLinea = 0)
        {
            return _FechaFactura("", tlFechaOperacion, tnLinea);
        }
        /// <summary>
        /// Looks for a matching line in this order: VAT lines, then withholding lines (only for the
        /// invoice date), then exempt lines. It returns the entry date _Fecha when the document is
        /// empty, when no invoice can be chosen, or when no line matches.
        /// </summary>
        public DateTime _FechaFactura(string tcFactura, bool tlFechaOperacion = false, int tnLinea = 0)
        {
            DateTime ldFecha = _Fecha;
            bool llEncontrado = false;
            if (!_Documento_Vacio())
            {
                if (string.IsNullOrWhiteSpace(tcFactura) && _Facturas.Count > 0)
                {
                    tcFactura = _Facturas.FirstOrDefault()._Factura;
                }
                if (!string.IsNullOrWhiteSpace(tcFactura))
                {
                    // Sales entries look at output VAT. Every other entry type, purchases
                    // included, looks at input VAT.
                    eTipoCuenta leTipo = _eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;
                    // Leaving out tnLinea lets a caller read the date from the other lines while
                    // that line is being edited. With the default 0, only a line numbered 0 is
                    // left out.
                    var lo = _Lineas.Where(lin => lin._Linea != tnLinea && lin._EsIva && lin._DatosIva != null
                        && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura)
                        && lin._DatosIva._eTipoIVA == leTipo && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                        && lin._DatosIva._Factura == tcFactura);
                    if (lo != null && lo.Count() > 0)
                    {
                        // If _FechaOper holds null, Convert.ToDateTime returns DateTime.MinValue
                        // rather than falling back to _Fecha.
                        ldFecha = tlFechaOperacion ? Convert.ToDateTime(lo.First()._DatosIva._FechaOper) : lo.First()._DatosIva._Fecha;
                        llEncontrado = true;
                    }
                    // Withholding lines have no operation date here, so they are searched only
                    // when the invoice date is requested.
                    if (!llEncontrado && !tlFechaOperacion)
                    {
                        // The withholding side is the reverse of the VAT side: a sales entry looks
                        // for withholding borne (RetencionSoportada), any other entry for
                        // withholding charged (RetencionRepercutida).
                        leTipo = _eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? eTipoCuenta.RetencionSoportada : eTipoCuenta.RetencionRepercutida;
                        var lo1 = _Lineas.Where(lin => lin._Linea != tnLinea && lin._EsRetencion && lin._DatosRetencion != null
                            && !string.IsNullOrWhiteSpace(lin._DatosRetencion._Factura)
                            && lin._DatosRetencion._eTipoRet == leTipo && lin._DatosRetencion._Factura == tcFactura);
                        if (lo1 != null && lo1.Count() > 0)
                        {
                            ldFecha = lo1.First()._DatosRetencion._Fecha;
                            llEncontrado = true;
                        }
                    }
                    if (!llEncontrado)
                    {
                        // Exempt lines are not filtered by output or input side, only by invoice.
                        var lo2 = _Lineas.Where(lin => lin._Linea != tnLinea && lin._EsIvaExento && lin._DatosIvaExento != null
                            && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Factura)
                            && lin._DatosIvaExento._Factura == tcFactura);
                        if (lo2 != null && lo2.Count() > 0)
                        {
                            ldFecha = tlFechaOperacion ? Convert.ToDateTime(lo2.First()._DatosIvaExento._FechaOper) : lo2.First()._DatosIvaExento._Fecha;
                        }
                    }
                }
            }
            return ldFecha;
        }
        /// <summary>
        /// Returns the _Definicion of the first line whose data matches both the account and the
        /// trimmed invoice. VAT lines are tried first, then exempt lines, then withholding lines.
        /// It returns an empty string when tcCuenta is blank or no line matches.
        /// </summary>
        public string _ConceptoCtaPrevision(string tcCuenta, string tcFactura, int tnAsiento)
        {
            string lcConcepto = string.Empty;
            if(!string.IsNullOrWhiteSpace(tcCuenta))
            {
                var lol = _Lineas.Where(l => l._EsIva && l._DatosIva._Cuenta == tcCuenta && l._DatosIva._Factura.Trim() == tcFactura.Trim()).ToList();
                if (lol == null || lol.Count == 0)
                {
                    lol = _Lineas.Where(l => l._EsIvaExento && l._DatosIvaExento._Cuenta == tcCuenta && l._DatosIvaExento._Factura.Trim() == tcFactura.Trim()).ToList();
                    if (lol == null || lol.Count == 0)
                    {
                        lol = _Lineas.Where(l => l._EsRetencion && l._DatosRetencion._Cuenta == tcCuenta && l._DatosRetencion._Factura.Trim() == tcFactura.Trim()).ToList();
                    }
                }
                if (lol != null && lol.Count > 0)
                {
                    lcConcepto = lol.FirstOrDefault()._Definicion;
                }
                lol?.Clear();
                lol = null;
            }
            return lcConcepto;
        }

        /// <summary>
        /// Gives the registration date of a purchase invoice. It is read only from input VAT lines
        /// and from exempt lines with _Tipo equal to IVASoportado, skipping tnLinea. This is the
        /// value that _RevisionFechaRegistroContable writes.
        /// </summary>
        protected internal DateTime _FechaRegistroContable(string tcFactura, int tnLinea = 0)
        {
            DateTime? ldFecha = null;
            bool llEncontrado = false;
            if (!_Documento_Vacio())
            {
                if (!string.IsNullOrWhiteSpace(tcFactura))
                {
                    var lo = _Lineas.Where(lin => lin._Linea != tnLinea && lin._EsIva && lin._DatosIva != null
                            && !string.IsNullOrWhiteSpace(lin._DatosIva._Factura)
                            && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                            && lin._DatosIva._Factura == tcFactura);
                    if (lo != null && lo.Count() > 0)
                    {
                        ldFecha = lo.First()._DatosIva._FechaRegistro;
                        llEncontrado = true;
                    }
                    if (!llEncontrado)
                    {
                        var lo2 = _Lineas.Where(lin => lin._Linea != tnLinea && lin._EsIvaExento && lin._DatosIvaExento != null
                            && lin._DatosIvaExento._Tipo == (int)eTipoCuenta.IVASoportado
                            && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Factura)
                            && lin._DatosIvaExento._Factura == tcFactura);
                        if (lo2 != null && lo2.Count() > 0)
                        {
                            ldFecha = lo2.First()._DatosIvaExento._FechaRegistro;
                        }
                    }
                }
            }
            // With no date from a line, the company setting decides: FechaGrabacion gives today's
            // date, and any other setting gives the entry date _Fecha.
            if(!ldFecha.HasValue)
            {
                if (_eTipoFechaRegistro == Empresa.TipoFechaRegistro.FechaGrabacion)
                {
                    ldFecha = DateTime.Today.Date;
                }
                else
                {
                    ldFecha = Convert.ToDateTime(_Fecha);
                }
            }
            return Convert.ToDateTime(ldFecha);
        }

        // En caso de ser factura rectificativa, devuelve si los datos de la factura rectifiada han sido declarados a efectos del SII.
        protected internal bool datosRectifDeclarados(string tcFactura, eTipoAsiento leTipoAsiento)
        {
            // An invoice counts as declared when at least one of its lines has both SIITipo and
            // SIIMotivo filled in. Sales entries check output VAT lines and all other entries
            // check input VAT lines. Exempt lines are checked in every case.
            eTipoCuenta loTipoIVA = leTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;
            // Despite its name, this counts VAT lines. The next count covers exempt lines.
            int lnExentosRectifDecl = _Lineas.ToList().Where(
                lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._Factura == tcFactura && lin._DatosIva._eTipoIVA == loTipoIVA && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva))
                .Where(x => !string.IsNullOrWhiteSpace(x._DatosIva._DatosSII._SIITipo) && !string.IsNullOrWhiteSpace(x._DatosIva._DatosSII._SIIMotivo)).Count();


            int lnIVARectifDecl = _Lineas.ToList().Where(
                lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._DatosIvaExento._Factura == tcFactura)
                .Where(x => !string.IsNullOrWhiteSpace(x._DatosIvaExento._DatosSII._SIITipo) && !string.IsNullOrWhiteSpace(x._DatosIvaExento._DatosSII._SIIMotivo)).Count();

            return (lnExentosRectifDecl + lnIVARectifDecl) > 0;
        }

        /// <summary>
        /// Returns NoRectificativa unless the entry is a sales or purchase invoice entry that is a
        /// corrective invoice. A corrective invoice is then split into with-data or without-data
        /// according to datosRectifDeclarados.
        /// </summary>
        protected internal TipoFacturaRectificativaDatos getTipoRectificativaDatos(string tcFactura)
        {
            TipoFacturaRectificativaDatos leRetorno = TipoFacturaRectificativaDatos.NoRectificativa;

            // For sales, corrective status comes from CONTABILIDAD._EsFacturaVentaRectificativa.
            if (_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                if (CONTABILIDAD._EsFacturaVentaRectificativa(tcFactura))
                {
                    leRetorno = datosRectifDeclarados(tcFactura, _eTipoAsiento) ? TipoFacturaRectificativaDatos.RectificativaConDatos : TipoFacturaRectificativaDatos.RectificativaSinDatos;
                }
            }
            else if (_eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                // For purchases, corrective status comes from the sign of the invoice total in
                // currency: input VAT tax bases plus exempt amounts. For example, a base of 100
                // plus an exempt amount of -150 gives -50, so the invoice is corrective. A total
                // of exactly zero is not.
                decimal lnTotalFacturaDiv = _Lineas.ToList().Where(
                    lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._Factura == tcFactura && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva))
                    .Sum(x => x._DatosIva._BimpoDiv)
                    + _Lineas.ToList().Where(
                    lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._DatosIvaExento._Factura == tcFactura)
                    .Sum(x => x._DatosIvaExento._ImporteDiv);
                if (lnTotalFacturaDiv < 0)
                {
                    leRetorno = datosRectifDeclarados(tcFactura, _eTipoAsiento) ? TipoFacturaRectificativaDatos.RectificativaConDatos : TipoFacturaRectificativaDatos.RectificativaSinDatos;
                }
            }
            return leRetorno;
        }

        /// <summary>
        /// Writes the result of getTipoRectificativaDatos onto every VAT line on the entry's side
        /// (output for sales, input otherwise) and every exempt line of the invoice. Only lines
        /// whose value differs are changed.
        /// </summary>
        protected internal void _RevisionSiiRectDatos(string tcFactura)
        {
            eTipoCuenta leTipo = _eTipoAsiento == eTipoAsiento.AsientoFacturaVenta ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;
            // The type is computed from tcFactura and then
            // applied to the lines of tcFactura.
            TipoFacturaRectificativaDatos leTipoFacturaRectDat = getTipoRectificativaDatos(tcFactura);
            var lo = _Lineas.ToList().Where(
                lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._Factura == tcFactura && lin._DatosIva._eTipoIVA == leTipo && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva))
                .Where(x => x._DatosIva._DatosSII._SIIRectificativaDatos != leTipoFacturaRectDat).ToList();
            // _Lineas.ToList() takes a snapshot, but the elements are the same line objects, so
            // assigning here changes the entry's lines.
            lo.ForEach(x => x._DatosIva._DatosSII._SIIRectificativaDatos = leTipoFacturaRectDat);

            lo = _Lineas.ToList().Where(
                lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._DatosIvaExento._Factura == tcFactura)
                .Where(x => x._DatosIvaExento._DatosSII._SIIRectificativaDatos != leTipoFacturaRectDat).ToList();
            lo.ForEach(x => x._DatosIvaExento._DatosSII._SIIRectificativaDatos = leTipoFacturaRectDat);
        }

        /// <summary>
        /// Copies tcSiiFraMod to the output VAT lines and to the exempt lines with _Tipo 2 of the
        /// invoice, skipping tnLinea so the line being edited is left alone.
        /// </summary>
        protected internal void _RevisionSiiFraMod(string tcSiiFraMod, string tcFactura, int tnLinea = 0)
        {
            var lo = _Lineas.ToList().Where(
                lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._Factura == tcFactura && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && lin._Linea != tnLinea)
                .Where(x => x._DatosIva._SIIFraMod != tcSiiFraMod).ToList();
            lo.ForEach(x => x._DatosIva._SIIFraMod = tcSiiFraMod);

            lo = _Lineas.ToList().Where(
                lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._Linea != tnLinea)
                .Where(x => x._DatosIvaExento._Tipo == 2 && x._DatosIvaExento._Factura == tcFactura && x._DatosIvaExento._SIIFraMod != tcSiiFraMod).ToList();
            lo.ForEach(x => x._DatosIvaExento._SIIFraMod = tcSiiFraMod);

            // With a single invoice the header values are set too, so the additional invoice data
            // and the entry's SII data match the lines.
            if (_MultiFactura == false)
            {
                _DatosAdicionalesFactura._DatosGenerales._SIIFraMod = tcSiiFraMod;
                _DatosSII._SIIFraMod = tcSiiFraMod;
            }
        }

        /// <summary>
        /// Copies the registration date tdFecha to the invoice's input VAT lines and to its exempt
        /// lines with _Tipo IVASoportado, skipping tnLinea. This keeps the value that
        /// _FechaRegistroContable reads the same on every such line.
        /// </summary>
        protected internal void _RevisionFechaRegistroContable(DateTime tdFecha, string tcFactura, int tnLinea = 0)
        {
            var lo = _Lineas.ToList().Where(
                lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._Factura == tcFactura && lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)
                 && lin._Linea != tnLinea)
                .Where(x => x._DatosIva._FechaRegistro != tdFecha).ToList();

            lo.ForEach(x => x._DatosIva._FechaRegistro = tdFecha);

            lo = _Lineas.ToList().Where(
                lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._Linea != tnLinea)
                .Where(x => x._DatosIvaExento._Tipo == (int)eTipoCuenta.IVASoportado && x._DatosIvaExento._Factura == tcFactura && x._DatosIvaExento._FechaRegistro != tdFecha).ToList();

            lo.ForEach(x => x._DatosIvaExento._FechaRegistro = tdFecha);

        }
    }
}
