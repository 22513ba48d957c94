/*
 * Builds the rows of the balance-sheet situation grid, and lazily loads and saves three further
 * data sections of the same record. _GenerarSituacion first asks an addon whether editing is
 * allowed. It then totals each ledger account for the current period and, when a previous year
 * exists and its stored figures are not kept, for the same period one year earlier. After that,
 * CargarDatosAnualesSituacion and ResolverFormulas work on _dtAnuales and _dtDades. The finished
 * rows become _DepositoCuentasSituacion, the BindingList behind the grid, and
 * CalcularFormulasSituacion runs the reverse path so formulas can be recomputed from edited
 * values. _lAnterior and _dtDC_BS, set by CalcularEjercicioAnteriorSituacion, decide where the
 * previous-year column comes from, so that method must run before the rows are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using brinoria.db;
using System.Data;
using brinoria.contabilidad.Clases;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.functions;
using System.ComponentModel;
using brinoria.listados.Clases;
using CallaBex.S50.Addons;
using System.Data.SqlTypes;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : brinoria.ewbase.Clases.ewManteExtended
    {
        #region Situación

        /// <summary>
        /// Returns false only when the addon refuses changes, and then nothing is recalculated. In
        /// every other case it returns true, even when no rows were produced and the grid list is
        /// left as it was.
        /// </summary>
        public bool _GenerarSituacion()
        {
            _PbColumna = "";

            if (!SePuedeModificarSituacion())
            {
                return false;
            }

            // The order matters: the current totals must exist before the previous-year step. The
            // previous-year step sets _lAnterior and _dtDC_BS, and the row building below reads
            // both.
            CalcularEjercicioActualSituacion();
            CalcularEjercicioAnteriorSituacion();
            CargarDatosAnualesSituacion();
            // The tree is rebuilt and the formulas are solved only when annual data was found.
            // Otherwise _dtDades keeps whatever rows it already held.
            if (_dtAnuales.Rows.Count > 0)
            {
                // Clears the working rows and restarts the index at 0, so NuevoHijo builds the
                // hierarchy from its first element.
                ReestablecerDades();
                _nIndice = 0;
                NuevoHijo();
                ResolverFormulas();
            }

            // The description table gives the grid its column names (codigo, codigodis, ejercicio,
            // ejercicioa…), which DepositoCuentas_BS reads from each row.
            if (_dtDades.Rows.Count > 0)
            {
                DataTable dtDesc = new DataTable();
                // Takes this branch when the user chose to keep the previous year's stored
                // figures, which leaves _lAnterior false, and stored rows exist. The previous-year
                // column is then taken from DC_BS.ejercicio instead of the recalculated
                // "anterior".
                if (!_lAnterior && _dtDC_BS.Rows.Count > 0)
                {
                    // Left join on codigodc: every working row is kept, and a row with no stored
                    // match gets 0 as its previous-year amount. A row whose codigodc matches two
                    // stored rows appears twice after this step.
                    dtDesc = _dtDades.AsEnumerable()
                                     .GroupJoin(_dtDC_BS.AsEnumerable(), a => new { codigodc = a.Field<string>("codigodc") }, b => new { codigodc = b.Field<string>("codigodc") }, (a, leftJoin) => new { a, leftJoin })
                                     .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                                     {
                                         empresa = a.a.Field<string>("empresa"),
                                         clau = a.a.Field<string>("clau"),
                                         definicio = a.a.Field<string>("definicio"),
                                         codigodc = a.a.Field<string>("codigodc"),
                                         codigois = a.a.Field<string>("codigois"),
                                         notas = a.a.Field<string>("notas"),
                                         actual = a.a.Field<decimal>("actual"),
                                         ejercicio = c != null ? c.Field<decimal>("ejercicio") : Convert.ToDecimal(0),
                                         fc = a.a.Field<string>("fc"),
                                         fet = a.a.Field<bool>("fet"),
                                         pare = a.a.Field<string>("pare"),
                                         ap = a.a.Field<string>("ap"),
                                         coloractual = a.a.Field<bool>("coloractual"),
                                         coloranterior = a.a.Field<bool>("coloranterior")
                                     }).__CopyToDataTable();

                    // Collapses the join back to one row per clau, taking Max of every field. When
                    // a clau matched several stored rows, the largest previous-year amount wins:
                    // with stored values 120 and 80 the grid shows 120.
                    dtDesc = dtDesc.AsEnumerable()
                                 .GroupBy(a => new { CODIGODIS = a.Field<string>("clau") })
                                 .Select(g => new
                                 {
                                     codigo = g.Max(y => y.Field<string>("empresa")),
                                     codigodis = g.Key.CODIGODIS,
                                     definicion = g.Max(y => y.Field<string>("definicio")),
                                     codigodc = g.Max(y => y.Field<string>("codigodc")),
                                     codigois = g.Max(y => y.Field<string>("codigois")),
                                     memoria = g.Max(y => y.Field<string>("notas")),
                                     ejercicio = g.Max(y => y.Field<decimal>("actual")),
                                     ejercicioa = g.Max(y => y.Field<decimal>("ejercicio")),
                                     fc = g.Max(y => y.Field<string>("fc")),
                                     fet = g.Max(y => y.Field<bool>("fet")),
                                     pare = g.Max(y => y.Field<string>("pare")),
                                     ap = g.Max(y => y.Field<string>("ap")),
                                     coloractual = g.Max(y => y.Field<bool>("coloractual")),
                                     coloranterior = g.Max(y => y.Field<bool>("coloranterior"))

                                 }).__CopyToDataTable();

                }
                else
                {
                    // Either no previous year exists, or its figures were recalculated from the
                    // ledger, so "anterior" is copied as it is.
                    dtDesc = _dtDades.AsEnumerable().Select(a => new
                    {
                        codigo = a.Field<string>("empresa"),
                        codigodis = a.Field<string>("clau"),
                        definicion = a.Field<string>("definicio"),
                        codigodc = a.Field<string>("codigodc"),
                        codigois = a.Field<string>("codigois"),
                        memoria = a.Field<string>("notas"),
                        ejercicio = a.Field<decimal>("actual"),
                        ejercicioa = a.Field<decimal>("anterior"),
                        fc = a.Field<string>("fc"),
                        fet = a.Field<bool>("fet"),
                        pare = a.Field<string>("pare"),
                        ap = a.Field<string>("ap"),
                        coloractual = a.Field<bool>("coloractual"),
                        coloranterior = a.Field<bool>("coloranterior"),
                    }).__CopyToDataTable();
                }

                List<DepositoCuentas_BS> lst = new List<DepositoCuentas_BS>();
                foreach (DataRow item in dtDesc.Rows)
                {
                    DepositoCuentas_BS newItem = new DepositoCuentas_BS(item);
                    lst.Add(newItem);
                }

                // Replacing the list, rather than editing it, gives the grid a new BindingList.
                // Anything bound to the old instance does not see these rows.
                _DepositoCuentasSituacion = new BindingList<DepositoCuentas_BS>(lst.ToList());

                // Indentation is applied only after the list is rebuilt, because it works on
                // _DepositoCuentasSituacion.
                IndentDescriptionSituacion();
            }

            return true;
        }

        /// <summary>
        /// Defaults to true, and any exception thrown by the addon call is swallowed. Editing is
        /// therefore blocked only when the addon answers false.
        /// </summary>
        protected internal bool SePuedeModificarSituacion()
        {
            bool puedeModificar = true;

            try
            {
                puedeModificar = AddonsController.Instance.Methods.DepositoCuentasSituacionSePuedeModificar();
            }
            catch (Exception)
            {

            }

            return puedeModificar;
        }

        /// <summary>
        /// Produces two tables for the current period: _dtPerGan, a single profit-or-loss row, and
        /// _dtCuentas, a signed balance per account ordered by account code.
        /// </summary>
        private void CalcularEjercicioActualSituacion()
        {
            DataTable dtDC = new DataTable();
            string sql = string.Empty;

            // NIVEL4 is matched on the first _numDigitosNivel4 characters of the account. INVENTAR
            // is left-joined through CTASITUA, so an account without a situation heading still
            // appears, with acpas set to a blank.
            sql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
            " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
            " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
            " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + " ON LEFT(ASIENTOS.cuenta, " + _numDigitosNivel4.ToString() + ") = NIVEL4.codigo " +
            " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
            " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false);
            // Entries of the first annual type count only inside the period, while entries of the
            // second type count whatever their date. The outer parentheses keep the OR from
            // escaping the company filter.
            sql += " AND (((" + AsientoTipo.BalancesAnuales(true, false, false) + ") AND asientos.fecha >= " + DB.SQLString(_ldPeriodoIni)
                + " AND asientos.fecha <= " + DB.SQLString(_ldPeriodoFin) + ") ";
            sql += " OR (" + AsientoTipo.BalancesAnuales(false, true, false) + ")) ";
            sql += " GROUP BY ASIENTOS.cuenta ";
            DB.SQLExec(sql, ref dtDC);

            // Adds debe minus haber over every account whose first digit is not 6, 7, 8 or 9. The
            // result is one row carrying the account code held in the wc_perdi variable. GroupBy
            // on a constant forms one group, or none when no account passes the filter.
            _dtPerGan = dtDC.AsEnumerable().Where(a => a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6"
                                            && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7"
                                            && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8"
                                            && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9").GroupBy(a => 1)
                                            .Select(g => new
                                            {
                                                cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
                                                pergan = g.Sum(x => x.Field<decimal>("pergan"))
                                            }).__CopyToDataTable();

            // The SQL already groups by account, so each group holds one row and this step mainly
            // applies the sign. Example: tdebe 500 and thaber 200 give 300 when acpas is "A" or
            // the account starts with 6, and -300 otherwise.
            _dtCuentas = dtDC.AsEnumerable()
                     .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                     .Select(g => new
                     {
                         cuenta = g.Key.cuenta,
                         nombre = g.Max(x => x.Field<string>("nombre")),
                         pergan = g.Sum(x => x.Field<string>("acpas") == "A"
                                          || (x.Field<string>("cuenta").Substring(0, 1) == "6") ?
                                             x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                             x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                     }).OrderBy(c => c.cuenta).__CopyToDataTable();

        }

        /// <summary>
        /// Leaves _lAnterior true only when a previous year exists and its figures must be
        /// recalculated from that year's entries. In that case it fills _dtPerGanAnt and
        /// _dtCuentasAnt the same way the current-year method fills its tables.
        /// </summary>
        private void CalcularEjercicioAnteriorSituacion()
        {
            DataTable dtEjer = new DataTable();
            string anterior = string.Empty;
            string sql = string.Empty;
            _lAnterior = false;

            // Buscamos el ejercicio anterior si es que existe
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
                      " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref dtEjer);
            // A year with no EJERICI row, or with a blank "anterior", counts as having no previous
            // year, and _lAnterior stays false.
            if (dtEjer.Rows.Count > 0)
            {
                anterior = Convert.ToString(dtEjer.Rows[0]["anterior"]).Trim();
            }

            if (!string.IsNullOrWhiteSpace(anterior))
            {
                _lAnterior = true;

                // Reads the figures stored for this company and report type in the GESTION-1
                // database. _dtDC_BS is filled only here, so when there is no previous year it
                // keeps its earlier contents.
                sql = "SELECT a.codigodis, a.codigodc, a.codigois, a.ejercicio " +
                      " FROM " + DB.SQLDatabase("GESTION-1", "DC_BS") + " a " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION-1", "DC_EMPRE") + " b ON a.codigo = b.codigo " +
                      " WHERE a.CODIGO = " + DB.SQLString(_lcEmpresa) + " AND b.t_informe = " + DB.SQLString(_Tipo_Informe);

                DB.SQLExec(sql, ref _dtDC_BS);

                if (_dtDC_BS.Rows.Count > 0)
                {
                    // The default button is No, so pressing Enter recalculates the previous year
                    // instead of keeping the stored figures.
                    if (DialogResult.Yes == FUNCTIONS._MessageBox("¿Desea mantener los datos de memoria del ejercicio anterior?", "Balance de situación",
                                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        _lAnterior = false; // Existen datos de memoria en el ejercicio anterior y se quiere mantenerlos
                    }
                }

                if (_lAnterior == true)
                {
                    // The previous period is read from the global period variables, not from
                    // _ldPeriodoIni/_ldPeriodoFin, and shifted back a year. AddYears turns a 29
                    // February into 28 February.
                    DateTime fIniAnt = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1);
                    DateTime fFinAnt = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-1);
                    DataTable dtEjerA = new DataTable();
                    // Same query as the current year, aimed at the GESTION-1 tables and the
                    // shifted dates. Keep the two in step when changing either.
                    sql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                          " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                          " FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") +
                          " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + " ON LEFT(ASIENTOS.cuenta, " + _numDigitosNivel4.ToString() + ") = NIVEL4.codigo " +
                          " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                          " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa", false, false);
                    sql += " AND (((" + AsientoTipo.BalancesAnuales(true, false, false) + ") AND asientos.fecha >= " + DB.SQLString(fIniAnt)
                        + " AND asientos.fecha <= " + DB.SQLString(fFinAnt) + ") ";
                    sql += " OR (" + AsientoTipo.BalancesAnuales(false, true, false) + ")) ";
                    sql += " GROUP BY ASIENTOS.cuenta ";
                    DB.SQLExec(sql, ref dtEjerA);

                    // Previous-year profit or loss, with the same account filter and the same
                    // single-row shape as _dtPerGan.
                    _dtPerGanAnt = dtEjerA.AsEnumerable().Where(a => a.Field<string>("CUENTA").ToString().Substring(0, 1) != "6"
                                                    && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "7"
                                                    && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "8"
                                                    && a.Field<string>("CUENTA").ToString().Substring(0, 1) != "9").GroupBy(a => 1)
                                                    .Select(g => new
                                                    {
                                                        cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
                                                        pergan = g.Sum(x => x.Field<decimal>("pergan"))
                                                    }).__CopyToDataTable();

                    // Same sign rule as the current year: assets and accounts starting with 6 are
                    // debit minus credit, everything else credit minus debit.
                    _dtCuentasAnt = dtEjerA.AsEnumerable()
                             .GroupBy(a => new { cuenta = a.Field<string>("cuenta") })
                             .Select(g => new
                             {
                                 cuenta = g.Key.cuenta,
                                 nombre = g.Max(x => x.Field<string>("nombre")),
                                 pergan = g.Sum(x => x.Field<string>("acpas") == "A"
                                                  || (x.Field<string>("cuenta").Substring(0, 1) == "6") ?
                                                     x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") :
                                                     x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                             }).OrderBy(c => c.cuenta).__CopyToDataTable();
                }
            }
        }

        /// <summary>
        /// Recomputes the formulas from the values currently shown in the grid, including user
        /// edits, and does not reread the stored data. It does not call IndentDescriptionSituacion
        /// again.
        /// </summary>
        protected internal void CalcularFormulasSituacion()
        {
            ReestablecerDades();

            // Se guarda la tabla de memoria que se esta mostrando en el grid al calcular las fórmulas
            // Se le añaden campos que se eliminaron para mostrar la tabla en el grid
            foreach (DepositoCuentas_BS item in _DepositoCuentasSituacion)
            {
                // _dtDades must already carry every column set below after ReestablecerDades.
                // Otherwise the indexer throws.
                DataRow dr = _dtDades.NewRow();
                dr["empresa"] = item._Empresa;
                dr["clau"] = item._CodigoDiseno;
                dr["ap"] = item._ActivoPasivo;
                dr["fet"] = false; //fet se necesita en CargarDatosAnuales
                dr["definicio"] = item._Definicion;
                dr["actual"] = item._SaldoActual;
                dr["anterior"] = item._SaldoAnterior;
                dr["notas"] = item._Memoria;
                dr["codigodc"] = item._CodigoDepositoCuentas;
                dr["codigois"] = item._CodigoImpuestoSociedades;
                dr["pare"] = item._Padre;
                dr["fc"] = item._FormulaCuenta;
                dr["coloractual"] = item._ColorActual;
                dr["coloranterior"] = item._ColorAnterior;
                _dtDades.Rows.Add(dr);
            }

            // Runs only after _dtDades is refilled, so the annual data and the formulas work on
            // the edited rows.
            CargarDatosAnualesSituacion();
            ResolverFormulas();

            if (_dtDades.Rows.Count > 0)
            {
                // Same projection as the non-join branch of _GenerarSituacion, which keeps the
                // grid columns identical after a recalculation.
                var dtTreeAux = _dtDades.AsEnumerable().Select(a => new
                {
                    codigo = a.Field<string>("empresa"),
                    codigodis = a.Field<string>("clau"),
                    definicion = a.Field<string>("definicio"),
                    codigodc = a.Field<string>("codigodc"),
                    codigois = a.Field<string>("codigois"),
                    memoria = a.Field<string>("notas"),
                    ejercicio = a.Field<decimal>("actual"),
                    ejercicioa = a.Field<decimal>("anterior"),
                    fc = a.Field<string>("fc"),
                    fet = a.Field<bool>("fet"),
                    pare = a.Field<string>("pare"),
                    ap = a.Field<string>("ap"),
                    coloractual = a.Field<bool>("coloractual"),
                    coloranterior = a.Field<bool>("coloranterior"),
                }).__CopyToDataTable();

                List<DepositoCuentas_BS> lst = new List<DepositoCuentas_BS>();
                foreach (DataRow item in dtTreeAux.Rows)
                {
                    DepositoCuentas_BS newItem = new DepositoCuentas_BS(item);
                    lst.Add(newItem);
                }

                _DepositoCuentasSituacion = new BindingList<DepositoCuentas_BS>(lst.ToList());
            }
        }

        #endregion

        //CASO Nº: 5220
        #region Datos relevantes en la aplicación de la normativa COVID-19
        public DepositoCuentas_COVID _DepositoCuentas_COVID
        {
            get
            {
                // Loaded on first access with the _Codigo current at that moment. Later reads
                // return the same instance even if _Codigo changes.
                if (___DepositoCuentas_COVID == null)
                {
                    ___DepositoCuentas_COVID = new DepositoCuentas_COVID(_Codigo);
                    ___DepositoCuentas_COVID._Load();
                }
                return ___DepositoCuentas_COVID;
            }
        }
        /// <summary>
        /// Saves only a section that was read at least once. Sections never opened are not written.
        /// </summary>
        private void _SaveDepositoCuentasCOVID()
        {
            if (___DepositoCuentas_COVID != null)
            {
                ___DepositoCuentas_COVID._Save();
            }
        }
        #endregion

        #region Datos del balance (INFORME I)
        /// <summary>
        /// Lazily created and loaded on first access, like the COVID section, and tied to _Codigo.
        /// </summary>
        public DepositoCuentas_DB _DepositoCuentas_DBI
        {
            get
            {
                if (__DepositoCuentas_DBI == null)
                {
                    __DepositoCuentas_DBI = new DepositoCuentas_DB(_Codigo);
                    __DepositoCuentas_DBI._Load();
                }
                return __DepositoCuentas_DBI;
            }
        }
        private void _SaveDepositoCuentasDatosBalanceI()
        {
            if (__DepositoCuentas_DBI != null)
            {
                __DepositoCuentas_DBI._Save();
            }
        }
        #endregion

        #region Datos del balance (INFORME II)

        public DepositoCuentas_DBII _DepositoCuentas_DBII
        {
            get
            {
                if (__DepositoCuentas_DBII == null)
                {
                    __DepositoCuentas_DBII = new DepositoCuentas_DBII();
                    __DepositoCuentas_DBII._Load();
                    // The parent link is set after _Load, so _Load runs without it. Only later
                    // calls see this object.
                    __DepositoCuentas_DBII._parent_Biz_Rule = this;
                }
                return __DepositoCuentas_DBII;
            }
        }
        /// <summary>
        /// Like the other sections, it saves only when the property was accessed.
        /// </summary>
        private void _SaveDepositoCuentasDatosBalanceII()
        {
            if (__DepositoCuentas_DBII != null)
            {
                __DepositoCuentas_DBII._Save();
            }
        }

        #endregion

        /// <summary>
        /// Deletes every DC_DBII row for _Codigo straight in the database. The cached
        /// __DepositoCuentas_DBII instance is left as it is.
        /// </summary>
        public void ForzarBorradoDBII()
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "DC_DBII") +
                        " WHERE codigo = " + DB.SQLString(_Codigo));
        }
    }
}
