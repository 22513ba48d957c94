/*
 * Handles payments on account made against sales orders. It sets the tables and texts for this
 * order kind, works out how much of each payment has already been carried onto delivery notes,
 * writes a new carried-over row, and deletes a payment row. Carried-over amounts are summed per
 * ASI from ENTREGAS joined to C_ALBVEN, matching the order's company, number and letter and the
 * header's client. For documents dated before the year of wd_periodoini, rows from the previous
 * year's data are merged in. A payment row is deleted only while no ENTREGAS row shares its ASI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;

namespace brinoria.docsven
{
    public class EntregaPedido : EntregaBase
    {
        public EntregaPedido()
            : base()
        {
            ConstructorPrivado();
        }

        public EntregaPedido(DataRow tdrEntregas)
            : base(tdrEntregas)
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// Both constructors call this after the base constructor has finished, so these
        /// assignments come after anything the base constructor does; _Tabla ENTRE_PV is also the
        /// table _DeleteEntregas removes rows from.
        /// </summary>
        private void ConstructorPrivado()
        {
            this._nTipo = (int)tEntregaTipo.Pedido;
            this._Titulo = "Ver entregas de pedidos de venta";

            this._Tabla = "ENTRE_PV";
            this._CampoNumero = "numero";
            this._Texto_Asiento = "Entrega a cuenta PED. VENTA ";

            this._Tabla_Cabecera = "C_PEDIVE";
        }


        /// <summary>
        /// Returns the value stored under the "Albaran" key cast to obveVanTPV, or null when the
        /// key is absent or holds null; a value of any other type throws InvalidCastException.
        /// </summary>
        protected override object _TraspasoParametros(Dictionary<string, object> tdicParametros)
        {
            object oValor = null;
            tdicParametros.TryGetValue("Albaran", out oValor);
            if (oValor != null)
            {
                return (obveVanTPV)oValor;
            }
            return null;
        }


        protected override bool _EntregasTraspasadas(out DataTable tdtEntregasAlbaranes)
        {
            string sSql = string.Empty;
            string sSqlWhereIni = string.Empty; string sSqlWhereFin = "";
            // Sums are grouped per company, order number, order letter, line and ASI, so each
            // output row totals one payment line across all its delivery notes.
            string sSqlGroupBy = " GROUP BY E.EMPRESA , E.PED_NUM, E.PED_LETRA, E.LINEA, E.ASI ";

            bool bResultado = false;
            DataTable tdtEntregasAlbaranesIniGestion = new DataTable();
            DataTable tdtEntregasAlbaranesFinGestion = new DataTable();
            sSqlWhereIni = ("SELECT e.empresa, SUM(" + DB.SQLNvl("E.IMPORTE", 0d) + ") as importe,  SUM(" + DB.SQLNvl("E.IMPORTEDIV", 0d)
                    + ") as importediv, e.ped_num, e.ped_letra, e.linea, e.asi, MAX(e.cambio) AS cambio, MAX(e.divisa) AS divisa  FROM "
                    + DB.SQLDatabase("GESTION", "ENTREGAS") + " e  INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN")
                    + " c  ON e.empresa=c.empresa AND e.albaran=c.numero AND e.letra=c.letra WHERE E.EMPRESA   = "
                    + DB.SQLString(this._cEmpresa) + "  AND  E.PED_NUM   = " + DB.SQLString(this._Numero) + "  AND  E.PED_LETRA = "
                    + DB.SQLString(this._Letra) + "  AND  C.CLIENTE   = " + DB.SQLString(_Documento._Cabecera._Cliente) + " ");
            // sSqlWhereFin is still empty here, so the current-year query counts every matching
            // delivery note whatever its TRASPASADO value; the condition assigned next only
            // reaches the previous-year query.
            sSql = (sSqlWhereIni + sSqlWhereFin + sSqlGroupBy);

            sSqlWhereFin = (" AND C.TRASPASADO = " + DB.SQLFalse());


            bResultado = DB.SQLExec(sSql, ref tdtEntregasAlbaranesIniGestion);

            string sAliasDb = string.Empty;
            // If wc_any holds "25", the alias key looked up is "24"; Convert.ToInt16 throws when
            // the value is not numeric or falls outside the Int16 range.
            int nCodigoDb = Convert.ToInt16(EW_GLOBAL._GetVariable("wc_any").ToString()) - 1; // maquillado el código para el alias porque en _oAliasDB
                                                                                              // están los ejercicios NO
            DB._oAliasDB.TryGetValue(nCodigoDb.ToString(), out sAliasDb);

            // The previous-year pass runs only when the first query succeeded, an alias exists for
            // that key, and the header date's year is earlier than the year of wd_periodoini,
            // which defaults to today when unset.
            if (bResultado && !string.IsNullOrWhiteSpace(sAliasDb) && (_Documento._Cabecera._Fecha.Year < ((DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today)).Year))
            {
                // Swaps the database references in the shared select so the same query reads
                // ENTREGAS and C_ALBVEN from GESTION-1, this time with the TRASPASADO false
                // condition appended.
                sSqlWhereIni = sSqlWhereIni.Replace(DB.SQLDatabase("GESTION", "ENTREGAS"), DB.SQLDatabase("GESTION-1", "ENTREGAS"));
                sSqlWhereIni = sSqlWhereIni.Replace(DB.SQLDatabase("GESTION", "C_ALBVEN"), DB.SQLDatabase("GESTION-1", "C_ALBVEN"));

                bResultado = DB.SQLExec((sSqlWhereIni + sSqlWhereFin + sSqlGroupBy), ref tdtEntregasAlbaranesFinGestion);

                if (bResultado && tdtEntregasAlbaranesFinGestion.Rows.Count > 0)
                {
                    foreach (DataRow rwErg in tdtEntregasAlbaranesFinGestion.Rows)
                    {
                        // Merges by ASI: with 100 in the current year and 40 in the previous one
                        // under the same ASI, the row ends at 140. Only the first matching row
                        // receives the amounts, and previous-year rows with no match are copied in
                        // with ImportRow.
                        DataRow[] trwResults = tdtEntregasAlbaranesIniGestion.Select("ASI = " + DB.SQLString(rwErg.Field<string>("ASI")));

                        if (trwResults != null && trwResults.Length > 0)
                        {
                            trwResults[0]["IMPORTE"] = Convert.ToDecimal(rwErg["IMPORTE"]) + Convert.ToDecimal(trwResults[0]["IMPORTE"]);
                            trwResults[0]["IMPORTEDIV"] = Convert.ToDecimal(rwErg["IMPORTEDIV"]) + Convert.ToDecimal(trwResults[0]["IMPORTEDIV"]);
                        }
                        else
                        {
                            tdtEntregasAlbaranesIniGestion.ImportRow(rwErg);
                        }
                    }
                }
            }

            // The caller gets the current-year table, merged when the second pass ran; a failed
            // second query makes the method return false even though the current-year rows are
            // already in that table.
            tdtEntregasAlbaranes = tdtEntregasAlbaranesIniGestion;

            return bResultado;
        }


        protected override bool _InsertEntrega(EntregaBase toEntregaDocumento, object toDocVentaDestino,
                                                decimal tnImporte, decimal tnImporteDiv, int tnMaxLinea)
        {
            string sSql;

            sSql = ("INSERT INTO " + DB.SQLDatabase("GESTION", "ENTREGAS") + " (EMPRESA, ALBARAN, LINEA, IMPORTE, IMPORTEDIV, DIVISA, CAMBIO" // 1
                        + ", ASI, CUENTA, FECHA, LETRA, PED_LETRA, PED_NUM, CONCEPTO, USUARIO) VALUES (" +
                        DB.SQLString(((dynamic)toDocVentaDestino)._Empresa) + "," +      // 2
                        DB.SQLString(((dynamic)toDocVentaDestino)._Numero) + "," +       // 3
                        DB.SQLString(tnMaxLinea) + "," +                                       // 4
                        DB.SQLString(tnImporte) + "," +                                        // 5
                        DB.SQLString(tnImporteDiv) + "," +                                          // 6
                        DB.SQLString(toEntregaDocumento._Divisa) + "," +           // 7
                        DB.SQLString(toEntregaDocumento._Cambio) + "," +           // 8
                        DB.SQLString(toEntregaDocumento._Asi) + "," +                     // 9
                        DB.SQLString(toEntregaDocumento._Cuenta) + "," +                  // 10
                        DB.SQLString(toEntregaDocumento._Fecha) + "," +                   // 11
                        DB.SQLString(((dynamic)toDocVentaDestino)._Letra) + "," +         // 12
                        DB.SQLString(toEntregaDocumento._Letra) + "," +                   // 13
                        DB.SQLString(toEntregaDocumento._Numero) + "," +                  // 14
                        DB.SQLString(toEntregaDocumento._Concepto) + "," +                // 15
                        DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"))) + ")");                  //16
            return DB.SQLExec(sSql);
        }


        protected override bool _DeleteEntregas()
        {
            DataTable tdtEntregas = new DataTable();

            // The select's success flag is ignored; only the returned row count decides which
            // branch runs.
            DB.SQLExec("SELECT ASI FROM " + DB.SQLDatabase("GESTION", "ENTREGAS") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND asi = " + DB.SQLString(_cAsi)
                                    + " ", ref tdtEntregas);

            // Any ENTREGAS row with this company and ASI means the payment has already been
            // carried onto a delivery note, so the user is warned and false is returned without
            // deleting anything.
            if (tdtEntregas != null && tdtEntregas.Rows.Count > 0)
            {
                _Documento._MessageBox("La entrega ha sido traspasada y no se borrará.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                FUNCTIONS._DisposeDatatable(ref tdtEntregas);
                return false;
            }
            else
            {
                // With no carried-over row, the ENTRE_PV row matching this company, number, letter
                // and line is deleted, and the result is DB.SQLExec's success flag.
                bool bRes = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "ENTRE_PV") + " WHERE empresa = " + DB.SQLString(_cEmpresa) + " AND numero = " +
                                            DB.SQLString(_Numero) + " AND letra = " + DB.SQLString(_Letra) + " AND linea = " + DB.SQLString(_Linea) + " ");

                FUNCTIONS._DisposeDatatable(ref tdtEntregas);
                return bRes;
            }
        }


        /// <summary>
        /// Applies the same summing and merging as _EntregasTraspasadas, but reads the
        /// multiples_ejercicios tables and picks the year through DB.SQLExecEjer. It passes the
        /// period's Ejercicio for the first query and its Anterior value for the earlier pass,
        /// instead of swapping in a database alias.
        /// </summary>
        private bool Recuperar_Entregas_Albaranes(out DataTable tdtEntregasAlbaranes)
        {
            string sSql = string.Empty;
            string sSqlWhereIni = string.Empty; string sSqlWhereFin = "";
            string sSqlGroupBy = " GROUP BY E.EMPRESA , E.PED_NUM, E.PED_LETRA, E.LINEA, E.ASI ";

            bool bResultado = false;
            DataTable tdtEntregasAlbaranesIniGestion = new DataTable();
            DataTable tdtEntregasAlbaranesFinGestion = new DataTable();
            sSqlWhereIni = ("SELECT e.empresa, SUM(" + DB.SQLNvl("E.IMPORTE", 0d) + ") as importe,  SUM(" + DB.SQLNvl("E.IMPORTEDIV", 0d)
                        + ") as importediv, e.ped_num, e.ped_letra, e.linea, e.asi, MAX(e.cambio) AS cambio, MAX(e.divisa) AS divisa  FROM [multiples_ejercicios].dbo.ENTREGAS e  INNER JOIN [multiples_ejercicios].dbo.C_ALBVEN c" +
                        "  ON e.empresa=c.empresa AND e.albaran=c.numero AND e.letra=c.letra WHERE E.EMPRESA   = "
                        + DB.SQLString(this._cEmpresa) + "  AND  E.PED_NUM   = " + DB.SQLString(this._Numero) + "  AND  E.PED_LETRA = "
                        + DB.SQLString(this._Letra) + "  AND  C.CLIENTE   = " + DB.SQLString(_Documento._Cabecera._Cliente) + " ");
            // As above, this first query is built before the TRASPASADO condition exists; the
            // condition is only included when sSql is rebuilt for the Anterior pass.
            sSql = (sSqlWhereIni + sSqlWhereFin + sSqlGroupBy);
            sSqlWhereFin = (" AND C.TRASPASADO = " + DB.SQLFalse());

            // The period is looked up by the wc_any value; its Ejercicio drives the current-year
            // query and its Anterior drives the earlier one.
            PeriodoItem oPeriodo = Periodos.Instancia.GetPeriodo(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));

            bResultado = DB.SQLExecEjer(sSql, ref tdtEntregasAlbaranesIniGestion,
                new string[] { oPeriodo.Ejercicio });

            if (bResultado && (_Documento._Cabecera._Fecha.Year < ((DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today)).Year))
            {
                sSql = (sSqlWhereIni + sSqlWhereFin + sSqlGroupBy);

                // With no Anterior value, the earlier pass is skipped and the current-year result
                // is returned as it stands.
                if (!string.IsNullOrWhiteSpace(oPeriodo.Anterior))
                {
                    bResultado = DB.SQLExecEjer(sSql, ref tdtEntregasAlbaranesFinGestion,
                        new string[] { oPeriodo.Anterior });

                    if (bResultado && tdtEntregasAlbaranesFinGestion.Rows.Count > 0)
                    {
                        foreach (DataRow rwErg in tdtEntregasAlbaranesFinGestion.Rows)
                        {
                            DataRow[] trwResults;

                            trwResults = tdtEntregasAlbaranesIniGestion.Select("ASI = " + DB.SQLString(rwErg.Field<string>("ASI")));

                            if (trwResults != null && trwResults.Count() > 0)
                            {
                                // The direct decimal casts require both IMPORTE columns to hold
                                // decimals. Unmatched rows are added by value through ItemArray,
                                // which requires both tables to share the same column layout.
                                trwResults[0]["IMPORTE"] = rwErg.Field<decimal>("IMPORTE") + (Decimal)trwResults[0]["IMPORTE"];
                                trwResults[0]["IMPORTEDIV"] = rwErg.Field<decimal>("IMPORTEDIV") + (Decimal)trwResults[0]["IMPORTEDIV"];
                            }
                            else
                            {
                                tdtEntregasAlbaranesIniGestion.Rows.Add(rwErg.ItemArray);
                            }
                        }
                    }
                }
            }

            // Drops an EJERCICIO column when the result contains one; the selects themselves name
            // no such column.
            if (tdtEntregasAlbaranesIniGestion.Columns.Contains("EJERCICIO"))
                tdtEntregasAlbaranesIniGestion.Columns.Remove("EJERCICIO");

            tdtEntregasAlbaranes = tdtEntregasAlbaranesIniGestion;
            return bResultado;
        }
    }
}
