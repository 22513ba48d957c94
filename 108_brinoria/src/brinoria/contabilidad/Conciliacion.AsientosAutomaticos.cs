/*
 * Reconciles bank statement lines automatically against open customer and supplier payment
 * forecasts, or against new journal entries. ConsultarPrevisiones queries forecasts within the
 * statement's date window and amount range, then flags each movement row as Conciliado when
 * exactly one forecast matches, or as GenerarAsi when none matches but the row has a counterpart
 * account and a concept. _ShowDocumentos lets the user review both tables in a dialog.
 * AsientosAutomaticos then walks the flagged rows and either posts the forecast through
 * ContabilizarPrevision or builds a two-line entry in GenerarAsiento. Each resulting entry code
 * goes to ConciliarConAsientoAutomatico, which ticks the entry and marks the matching
 * _LineasExtractoBancario lines; tnMovRel and tnAsiGen accumulate across calls by reference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.formul;

namespace brinoria.contabilidad
{
    public partial class Conciliacion : brinoria.listados.Clases.Procesos, System.ComponentModel.INotifyPropertyChanged    {
        #region "Métodos"

        private Boolean AsientosAutomaticos(ref int tnMovRel, ref int tnAsiGen)
        {
            decimal lnImporte = 0.0m;
            int lnProgres = 0;

            DataTable ldtMovimientos = new DataTable();
            DataTable ldtPrevisiones = new DataTable();

            // Both tables are filled here. If no unreconciled statement line has a nonzero amount,
            // the query step exits early and ldtMovimientos stays empty, so the check below
            // returns false.
            ConsultarPrevisiones(ref ldtMovimientos, ref ldtPrevisiones);

            if (ldtMovimientos.Rows.Count == 0)
            {
                // When running as a scheduled task there is nobody to show a dialog to, so the
                // reason is kept in _Error_Message instead.
                if (_EjecucionTareaProgramada)
                {
                    _Error_Message = "No existen movimientos coincidentes con ninguna previsión.";
                }
                return false;
            }

            var lbReturn = _ShowDocumentos(ref ldtMovimientos, ref ldtPrevisiones);

            if (lbReturn == false)
            {
                return false;
            }

            // Accepting changes makes the flags edited in the dialog the current row values before
            // they are filtered.
            ldtMovimientos.AcceptChanges();
            ldtPrevisiones.AcceptChanges();
            if (ldtMovimientos.Select("conciliado or GenerarAsi").Count() > 0)
            {
                string lcAsi = "";

                lnImporte = 0.0m;
                lnProgres = 0;

                var lnContador = 0;
                // The division is integer division done before the cast, so with 3 flagged rows
                // each step adds 33 and the last reported progress is 99. The zero branch cannot
                // be reached inside this if.
                var lnUnidadesProgres = (Decimal)(ldtMovimientos.Select("conciliado or GenerarAsi").Count() > 0 ? 100 / ldtMovimientos.Select("conciliado or GenerarAsi").Count() : 0);
                _lisObservadores.ForEach(t => t.OnStart());

                foreach (var ldrRow in ldtMovimientos.Select("conciliado or GenerarAsi"))
                {
                    if (Convert.ToBoolean(ldrRow["Conciliado"]) || Convert.ToBoolean(ldrRow["GenerarAsi"]))
                    {
                        // A movement row's linia holds the _Orden of the bank statement line it
                        // came from.
                        var loLineasConciliacionUpd = _LineasExtractoBancario.Where(l => l._Orden == Convert.ToInt32(ldrRow["linia"]));
                        
                        if (loLineasConciliacionUpd.Count() > 0)
                        {
                            var loExtracto = loLineasConciliacionUpd.First();

                            lnContador++;
                            lnProgres = Convert.ToInt32(lnContador * lnUnidadesProgres);
                            _lisObservadores.ForEach(t => t.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                            // Rows flagged only as Conciliado post their matched forecast. Any row
                            // with GenerarAsi set, even if also Conciliado, gets a fresh entry
                            // from GenerarAsiento instead.
                            if (Convert.ToBoolean(ldrRow["Conciliado"]) && !Convert.ToBoolean(ldrRow["GenerarAsi"]))
                            {
                                lnImporte = loExtracto._Debe != 0 ? loExtracto._Debe : loExtracto._Haber;

                                // A forecast counts as the row's match only when type, period,
                                // invoice, order, account (cuentaprev) and amount (importeprev)
                                // are all equal. Every forecast that meets this is posted, each
                                // against the same statement line.
                                foreach (DataRow lfPrevision in ldtPrevisiones.AsEnumerable().Where(pre => Convert.ToString(pre["tipo"]) == Convert.ToString(ldrRow["tipo"]) && Convert.ToInt32(pre["periodo"]) == Convert.ToInt32(ldrRow["periodo"]) && Convert.ToString(pre["factura"]) == Convert.ToString(ldrRow["factura"]) && Convert.ToInt32(pre["orden"]) == Convert.ToInt32(ldrRow["orden"]) && Convert.ToString(pre["cuenta"]) == Convert.ToString(ldrRow["cuentaprev"]) && Convert.ToDecimal(pre["importe"]) == Convert.ToDecimal(ldrRow["importeprev"])))
                                {
                                    lcAsi = ContabilizarPrevision(lfPrevision["tipo"].ToString(),
                                        Convert.ToInt32(lfPrevision["periodo"]),
                                        Convert.ToString(lfPrevision["factura"]),
                                        Convert.ToInt32(lfPrevision["orden"]),
                                        loExtracto._Fecha,
                                        Convert.ToDecimal(lfPrevision["importe"]),
                                        Convert.ToString(lfPrevision["cuenta"]),
                                        Convert.ToString(lfPrevision["divisa"]));

                                    // An empty entry code means the forecast could not be posted,
                                    // so the statement line is cleared of both reconciliation
                                    // flags rather than left half reconciled.
                                    if(!String.IsNullOrWhiteSpace(lcAsi))
                                        ConciliarConAsientoAutomatico(loExtracto, ref tnMovRel, ref tnAsiGen, lcAsi);
                                    else
                                        loExtracto._Conciliado = loExtracto._ConciliadoAsiento = false;
                                }
                            }
                            else
                            {
                                lcAsi = GenerarAsiento(ldrRow);

                                if (!String.IsNullOrWhiteSpace(lcAsi))
                                {
                                    ConciliarConAsientoAutomatico(loExtracto, ref tnMovRel, ref tnAsiGen, lcAsi);
                                }
                            }
                        }
                    }
                }
                _lisObservadores.ForEach(t => t.OnCompleted());
            }

            return true;
        }

        private string GenerarAsiento(DataRow ldrRow)
        {
            String lcDefinicion = string.Empty;
            // The statement line with _Orden equal to the row's linia supplies an optional
            // matching rule whose text becomes the entry description.
            var loReglasConciliar = _LineasExtractoBancario.Where(l => l._Orden == Convert.ToInt32(ldrRow["linia"])).FirstOrDefault();

            if (loReglasConciliar != null)
            {
                // The rule text is used only when the line names a rule and the rule object is
                // loaded. Otherwise the row's concepto is the fallback below.
                lcDefinicion = !string.IsNullOrWhiteSpace(loReglasConciliar._Regla) && loReglasConciliar._oReglasMovimientos != null ? loReglasConciliar._oReglasMovimientos._TextDef : "";
            }

            if (string.IsNullOrWhiteSpace(lcDefinicion))
            {
                lcDefinicion = Convert.ToString(ldrRow["concepto"]);
            }

            brinoria.interficies.IAsientos loAsi = new Asientos();
            loAsi._New(eTipoOrigenAsiento.Negocio);
            // The entry is dated with the movement's date. It takes the bank reference only when
            // reference updating is enabled.
            loAsi._Fecha = Convert.ToDateTime(ldrRow["Fecha"]);
            if (_ActualizarReferencia)
                loAsi._Referencia = Convert.ToString(ldrRow["referencia"]);

            // The first line goes to the treasury account on the same side as the bank movement.
            // For example, debe 150 gives a treasury debit of 150.
            brinoria.interficies.IAsientosLinea loAsiLin = loAsi._AddLinea();
            loAsiLin._Cuenta = _cCuentaTesoreria;
            loAsiLin._Definicion = lcDefinicion;

            if (Convert.ToDecimal(ldrRow["debe"]) != 0)
            {
                loAsiLin._Debe = Convert.ToDecimal(ldrRow["debe"]);
            }
            else if (Convert.ToDecimal(ldrRow["haber"]) != 0)
            {
                loAsiLin._Haber = Convert.ToDecimal(ldrRow["haber"]);
            }

            // The second line posts the opposite side to the row's counterpart account, so debe
            // 150 becomes a credit of 150 there and the entry balances. If both debe and haber are
            // zero, neither line gets an amount.
            loAsiLin = loAsi._AddLinea();
            loAsiLin._Cuenta = Convert.ToString(ldrRow["contrapartida"]);
            loAsiLin._Definicion = lcDefinicion;

            if (Convert.ToDecimal(ldrRow["debe"]) != 0)
            {
                loAsiLin._Haber = Convert.ToDecimal(ldrRow["debe"]);
            }
            else if (Convert.ToDecimal(ldrRow["haber"]) != 0)
            {
                loAsiLin._Debe = Convert.ToDecimal(ldrRow["haber"]);
            }

            string lcAsi = string.Empty;
            // The entry code is read from the first line only after a successful save of a
            // non-empty document. Otherwise the code stays empty, and any error message from the
            // entry is recorded as an incident.
            if (loAsi._Save() && !loAsi._Documento_Vacio())
            {
                lcAsi = loAsi._Lineas[0]._Asi;
            }
            if (String.IsNullOrWhiteSpace(lcAsi) && !String.IsNullOrWhiteSpace(loAsi._Mensaje_Error))
            {
                AnadirIncid(loAsi._Mensaje_Error, false);
            }

            loAsi._DescargarDatos();
            loAsi = null;

            return lcAsi;
        }

        private void ConciliarConAsientoAutomatico(ExtractoBancario loExtracto, ref int tnMovRel, ref int tnAsiGen, string tcAsi)
        {
            // The generated-entry counter rises before the tick is saved, so it also counts
            // entries whose reconciliation fails below. tnMovRel rises only after success.
            tnAsiGen = tnAsiGen + 1;

            // The tick is tied to the statement line order and shares _dicAsientos by reference
            // with the rest of the reconciliation.
            ApuntesContables loApunte = new ApuntesContables(EW_GLOBAL._GetVariable("wc_empresa").ToString(), tcAsi, loExtracto._Orden, ref _dicAsientos)
            {
                _oForm = _oForm,
                _Punteo = true
            };

            loApunte._ActualizarInformacionPunteo(loExtracto._Orden, loExtracto._Referencia, _ActualizarReferencia);
            // If the tick cannot be saved, the statement line is left unreconciled and none of the
            // later flags are written.
            if (!loApunte._Save(true))
            {
                loExtracto._Conciliado = loExtracto._ConciliadoAsiento = false;
                return;
            }
            // Every statement line sharing this _Orden gets both flags and the entry code, and is
            // then saved.
            _LineasExtractoBancario.Where(lin => lin._Orden == loExtracto._Orden).ToList().ForEach(lin => lin._ConciliadoAsiento = true);
            _LineasExtractoBancario.Where(lin => lin._Orden == loExtracto._Orden).ToList().ForEach(lin => lin._Conciliado = true);
            _LineasExtractoBancario.Where(lin => lin._Orden == loExtracto._Orden).ToList().ForEach(lin => lin._Asi = tcAsi);
            _LineasExtractoBancario.Where(lin => lin._Orden == loExtracto._Orden).ToList().ForEach(lin => lin._Save());
            tnMovRel = tnMovRel + 1;

        }

        private bool _ShowDocumentos(ref DataTable tdtMovimientos, ref DataTable tdtPrevisiones)
        {
            // The dialog receives the current tables. Its edited tables are copied back, replacing
            // the caller's tables through the ref parameters whether or not the user cancels.
            var loConciliar = new frmConciliacionPrevisiones(tdtMovimientos, tdtPrevisiones, this);
            var lbReturn = loConciliar.ShowDialog();

            tdtMovimientos = loConciliar._Concilia.Copy();
            tdtPrevisiones = loConciliar._Previsiones.Copy();

            // On cancel every movement loses its conciliado flag and every forecast its selection,
            // so nothing is posted afterwards.
            if (lbReturn == DialogResult.Cancel)
            {
                tdtMovimientos.Select().ToList().ForEach(lin => lin["conciliado"] = false);
                tdtPrevisiones.Select().ToList().ForEach(lin => lin["sel"] = false);
                return false;
            }

            return true;
        }

        private bool ConsultarPrevisiones(ref DataTable tdtMov, ref DataTable tdtPrevisiones)
        {
            decimal lnPreDebeMin = 0.0m, lnPreDebeMax = 0.0m;
            if (_LineasExtractoBancario.Count() > 0)
            {
                // The net amount debe minus haber is taken only over unreconciled lines with a
                // nonzero net. For example, lines netting 100 and -40 give a range of -40 to 100.
                var loMovMinMax = _LineasExtractoBancario.Where(lin => (lin._Debe - lin._Haber != 0) && !lin._Conciliado);
                if (loMovMinMax.Count() > 0)
                {
                    // Zero nets are excluded, so both bounds are nonzero whenever any line
                    // qualifies.
                    lnPreDebeMin = loMovMinMax.Min(lin => lin._Debe - lin._Haber);
                    lnPreDebeMax = loMovMinMax.Max(lin => lin._Debe - lin._Haber);
                }
            }
            
            decimal lnPreHaberMin = 0.0m, lnPreHaberMax = 0.0m;
            if (_LineasExtractoBancario.Count() > 0)
            {
                // This is the mirror range, haber minus debe. With the same lines it runs from
                // -100 to 40, so supplier forecasts of either sign can fall inside it.
                var loMovMinMax = _LineasExtractoBancario.Where(lin => ((lin._Haber - lin._Debe) != 0) && !lin._Conciliado);
                if (loMovMinMax.Count() > 0)
                {
                    lnPreHaberMin = loMovMinMax.Min(lin => lin._Haber - lin._Debe);

                    lnPreHaberMax = loMovMinMax.Max(lin => lin._Haber - lin._Debe);
                }
            }

            // No unreconciled line with a nonzero amount means there is nothing to match. Both
            // tables are left as passed in.
            if (lnPreDebeMin == 0 && lnPreDebeMax == 0 && lnPreHaberMin == 0 && lnPreHaberMax == 0)
            {
                return false;
            }

            DateTime ldFchDesde = _FechaIni.Date;
            DateTime ldFchHasta = _FechaFin.Date;
            // The margin widens the forecast due-date window on both sides. A margin of 5 turns a
            // range from the 10th to the 20th into the 5th to the 25th.
            if (_FiltrarFechaMargenDias)
            {
                ldFchDesde = ldFchDesde.AddDays(Convert.ToInt16(_DiasMargen) * -1);
                ldFchHasta = ldFchHasta.AddDays(Convert.ToInt16(_DiasMargen));
            }

            string lcSql = "";
            // Only forecasts in the session's currency are considered.
            var lcDivisaSelc = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            if (lnPreDebeMin != 0 && lnPreDebeMax != 0)
            {
                // Customer forecasts become tipo 'D' rows. The query keeps only those with no bank
                // assigned, no entry, not unpaid, not remitted and no promissory note. Sel, linia
                // and linia_aux start as zero placeholders that the matching loop fills in.
                lcSql = "Select p.cliente as cuenta, c.nombre, p.factura, p.orden, p.vencim, p.importe, p.importediv, p.divisa, p.periodo, 'D' as tipo, cast(0 as bit) as Sel, 0 as linia, 0 as linia_aux " +
                        " From " + DB.SQLDatabase("Comunes", "previ_cl") + " p " +
                        " Inner Join " + DB.SQLDatabase("Gestion", "cuentas") + " c " +
                        " On p.cliente = c.codigo " +
                        " Where p.empresa = " + DB.SQLString(_cEmpresa) +
                        " and p.divisa = " + DB.SQLString(lcDivisaSelc) +
                        " and p.banco = '' and p.asiento = 0 and p.impagado = 0 and " +
                        " p.remesa = 0 and p.pagare ='' " +
                        " and p.vencim >= " + DB.SQLString(ldFchDesde) +
                        " and p.vencim <= " + DB.SQLString(ldFchHasta) +
                        " and p.importe >= " + DB.SQLString(lnPreDebeMin) +
                        " and p.importe <= " + DB.SQLString(lnPreDebeMax);
            }

            if (lnPreHaberMin != 0 && lnPreHaberMax != 0)
            {
                if (!string.IsNullOrWhiteSpace(lcSql))
                {
                    lcSql = lcSql + " Union all ";
                }
                // Supplier forecasts become tipo 'H' rows, using numereb as their order. The query
                // keeps only those with no entry, not remitted, not paid and with no payment
                // number.
                lcSql = lcSql + "Select p.proveedor as cuenta, c.nombre, p.factura, p.numereb as orden, p.vencim, p.importe, p.importediv, p.divisa, p.periodo, 'H' as tipo, cast(0 as bit) as Sel, 0 as linia, 0 as linia_aux  " +
                        " From " + DB.SQLDatabase("Comunes", "previs") + " p " +
                        " Inner Join " + DB.SQLDatabase("Gestion", "cuentas") + " c " +
                        " On p.proveedor = c.codigo " +
                        " Where p.empresa = " + DB.SQLString(_cEmpresa) +
                        " and p.divisa = " + DB.SQLString(lcDivisaSelc) +
                        " and p.asi = '' and p.remesa = 0 and p.pagada != 'S' and num_pag=''" +
                        " and p.vencim >= " + DB.SQLString(ldFchDesde) +
                        " and p.vencim <= " + DB.SQLString(ldFchHasta) +
                        " and p.importe >= " + DB.SQLString(lnPreHaberMin) +
                        " and p.importe <= " + DB.SQLString(lnPreHaberMax);
            }

            // The first result only records whether the forecast query ran. It is overwritten by
            // the result of loading the statement movements to match.
            bool ret_value = DB.SQLExec(lcSql, ref tdtPrevisiones, 0);

            ret_value = ConsultarMovimientosCoincidentes(tdtPrevisiones, ref tdtMov);
            decimal lnDebe = 0.0m;
            decimal lnHaber = 0.0m;

            foreach (DataRow ldrRow in tdtMov.Rows)
            {
                lnDebe = Convert.ToDecimal(ldrRow["debe"]);
                lnHaber = Convert.ToDecimal(ldrRow["haber"]);
                var lnLiniaMov = Convert.ToInt32(ldrRow["linia"]);
                var lcContrapartida = Convert.ToString(ldrRow["contrapartida"]);

                List<DataRow> loManyPrev = null;
                // A debit of 250 matches a customer forecast of 250 or a supplier forecast of
                // -250. A counterpart account on the movement restricts matches to that account. A
                // forecast with linia 0 is still unclaimed and may match any movement; once
                // claimed it matches only its own movement.
                if (lnDebe != 0)
                {
                    loManyPrev = tdtPrevisiones.AsEnumerable().Where(y => (((y.Field<decimal>("importe") == lnDebe && y.Field<string>("tipo") == "D")
                                                                            || (y.Field<decimal>("importe") == lnDebe * -1 && y.Field<string>("tipo") == "H")) &&
                                                                            (!String.IsNullOrWhiteSpace(lcContrapartida) ? (y.Field<string>("cuenta") == lcContrapartida) : true) &&
                                                                            (y.Field<int>("linia") == 0 || y.Field<int>("linia") == lnLiniaMov))).ToList();
                }
                else if (lnHaber != 0)
                {
                    loManyPrev = tdtPrevisiones.AsEnumerable().Where(y => (((y.Field<decimal>("importe") == lnHaber && y.Field<string>("tipo") == "H")
                                                                            || (y.Field<decimal>("importe") == lnHaber * -1 && y.Field<string>("tipo") == "D")) &&
                                                                            (!String.IsNullOrWhiteSpace(lcContrapartida) ? (y.Field<string>("cuenta") == lcContrapartida) : true) &&
                                                                            (y.Field<int>("linia") == 0 || y.Field<int>("linia") == lnLiniaMov))).ToList();
                }

                // The list stays null when both debe and haber are zero, so such rows get no flag.
                if (loManyPrev != null)
                {
                    // When no forecast matches but the row has both a counterpart and a concept,
                    // it is flagged for a new entry. With two or more candidates no flag is set,
                    // and the choice is left to the dialog.
                    if (loManyPrev.Count() == 0 && !string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["Contrapartida"])) && !string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["concepto"])))
                    {
                        ldrRow["GenerarAsi"] = true;
                    }
                    else if (loManyPrev.Count() == 1)
                    {
                        // A single match is selected and claimed with this movement's linia, so
                        // later movements of the same amount can no longer take it.
                        ldrRow["Conciliado"] = true;
                        loManyPrev[0]["sel"] = true;
                        loManyPrev[0]["linia"] = lnLiniaMov;
                    }
                }
            }

            return ret_value;
        }
        #endregion "Métodos"
    }
}
