/*
 * Builds the profit and loss sheet of the annual accounts deposit and drives the XBRL validation,
 * fingerprint and generation steps for it. _GenerarPerdidasGanancias sums the posted entries per
 * account for the current period, and for the previous period when one applies, into _dtCuentas
 * and _dtCuentasAnt. It then loads the annual design rows, resolves their formulas into _dtDades
 * and turns the result into the bound list _DepositoCuentasPerdidasGanancias.
 * CalcularFormulasPerdidasGanancias works the other way: it writes the bound list back into
 * _dtDades so the formulas can be resolved again after on-screen edits. The XBRL methods share
 * errores, _EstadoDeposito and _Huella, and each one writes the resulting state for _lcEmpresa to
 * dc_empre.
 */
using Newtonsoft.Json.Linq;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.listados.Clases;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SignXAdES;
using CallaBex.S50.Addons;
using Sage.XBRL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Función que actualiza los datos de Pérdidas y ganancias al estado actual de Gestión
        /// </summary>
        /// <remarks>
        /// Devuelve:
        ///    True --> Ok
        ///    False --> No se puede modificar
        ///  </remarks>
        public bool _GenerarPerdidasGanancias()
        {
            // Cleared before the permission check, so it is reset even when the method returns
            // false.
            _PbColumna = "";

            //Si no es CUANDO PUEDO MODIFICAR los datos de Pérdidas y Ganancias salgo
            if (!SePuedeModificarPerdidasGanancias())
            {
                // Returning here leaves _DepositoCuentasPerdidasGanancias and the data tables as
                // they were.
                return false;
            }
            //Calculo los datos del ejercicio actual
            CalcularEjercicioActualPerdidasGanancias();

            // Sets _lAnterior and may fill _dtDC_PYG and _dtCuentasAnt, and it can show a question
            // to the user; the join below depends on both the flag and _dtDC_PYG.
            CalcularEjercicioAnteriorPerdidasGanancias();

            //Cargo los datos anuales
            CargarDatosAnualesPerdidasGanancias();

            // Formulas are only rebuilt when annual design rows exist; otherwise _dtDades keeps
            // whatever ReestablecerDades left in it from earlier.
            if (_dtAnuales.Rows.Count > 0)
            {
                ReestablecerDades();

                // The index is reset before NuevoHijo so the child rows start from the first
                // annual row; ResolverFormulas runs last, once all rows exist.
                _nIndice = 0;
                NuevoHijo();
                ResolverFormulas();
            }

            //Si tenemos datos los cargamos y si no hay nada que poner nos salimos
            if (_dtDades.Rows.Count > 0)
            {
                // Both branches give the same column names (codigo, codigodis, ejercicio,
                // ejercicioa and so on), which is the shape the DepositoCuentas_PYG row
                // constructor reads.
                DataTable tablaBalance = new DataTable();
                /* Con los datos anuales, eliminamos sus hijos y padres duplicados para evitar repetirlos en caso de estar definidos a la hoja de pérdidas y ganancias */
                if (!_lAnterior && _dtDC_PYG.Rows.Count > 0)
                {
                    // Left join of each sheet row to the previous year's saved DC_PYG rows on
                    // codigodc. A row with no match still comes through with anterior 0, while a
                    // row that matches two saved rows comes out twice, once with each saved
                    // ejercicio value.
                    tablaBalance = _dtDades.AsEnumerable().GroupJoin(
                    _dtDC_PYG.AsEnumerable(),
                    a => new { codigodc = a.Field<string>("codigodc") },
                    b => new { codigodc = b.Field<string>("codigodc") },
                    (a, leftJoin) => new
                    {
                        LeftRow = a,
                        RightRow = leftJoin
                    }).SelectMany(a => a.RightRow.DefaultIfEmpty(),
                    (a, c) => new
                    {
                        empresa = a.LeftRow.Field<string>("empresa"),
                        clau = a.LeftRow.Field<string>("clau"),
                        definicio = a.LeftRow.Field<string>("definicio"),
                        codigodc = a.LeftRow.Field<string>("codigodc"),
                        codigois = a.LeftRow.Field<string>("codigois"),
                        notas = a.LeftRow.Field<string>("notas"),
                        actual = a.LeftRow.Field<decimal>("actual"),
                        anterior = c == null ? 0 : c.Field<decimal>("ejercicio"),
                        fc = a.LeftRow.Field<string>("fc"),
                        fet = a.LeftRow.Field<bool>("fet"),
                        pare = a.LeftRow.Field<string>("pare"),
                        ap = a.LeftRow.Field<string>("ap"),
                        coloractual = a.LeftRow.Field<bool>("coloractual"),
                        coloranterior = a.LeftRow.Field<bool>("coloranterior")
                    }).__CopyToDataTable();

                    // Collapses the join output back to one row per clau, taking Max of every
                    // column. Booleans give true if any copy is true, and strings give the one
                    // that sorts highest. For example, a clau that joined to saved values 100 and
                    // 250 ends with ejercicioa 250.
                    tablaBalance = tablaBalance.AsEnumerable().GroupBy(a => new { codigodis = a.Field<string>("clau") }).Select(
                        g => new
                        {
                            codigo = g.Max(y => y.Field<string>("empresa")),
                            codigodis = g.Key.codigodis,
                            definicion = g.Max(y => y.Field<string>("definicio")),
                            codigodc = g.Max(y => y.Field<string>("codigodc")),
                            codigois = g.Max(y => y.Field<string>("codigois")),
                            memoria = g.Max(y => y.Field<string>("notas")),
                            ejercicio = g.Max(y => y.Field<decimal>("actual")),
                            ejercicioa = g.Max(y => y.Field<decimal>("anterior")),
                            fc = g.Max(y => y.Field<string>("fc")),
                            fet = g.Max(y => y.Field<bool>("fet")),
                            pare = g.Max(y => y.Field<string>("pare")),
                            ap = g.Max(y => y.Field<string>("ap")),
                            coloractual = g.Max(y => y.Field<bool>("coloractual")),
                            coloranterior = g.Max(y => y.Field<bool>("coloranterior")),

                        }).__CopyToDataTable();
                }
                else
                {
                    // Taken when previous-year balances were recalculated, or when no saved
                    // previous data exists; the anterior column already in _dtDades is used
                    // unchanged.
                    tablaBalance = _dtDades.AsEnumerable().Select(a => new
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
                        coloranterior = a.Field<bool>("coloranterior")
                    }).__CopyToDataTable();
                }

                // One DepositoCuentas_PYG per row of tablaBalance, kept in the table's order.
                List<DepositoCuentas_PYG> perdidasGanancias = new List<DepositoCuentas_PYG>();
                foreach (DataRow row in tablaBalance.Rows)
                {
                    DepositoCuentas_PYG pyg = new DepositoCuentas_PYG(row);
                    perdidasGanancias.Add(pyg);
                }
                // A new BindingList replaces the old one, so anything still bound to the previous
                // instance does not see the new rows.
                _DepositoCuentasPerdidasGanancias = new BindingList<DepositoCuentas_PYG>(perdidasGanancias.ToList());                
                // Called only on this path, after the list has been replaced.
                IndentDescriptionPerdidasGanancias();
            }
            return true;
        }

        /// <summary>
        /// Delegates the decision to the addon controller singleton; a false result stops the
        /// generation before any query runs.
        /// </summary>
        protected internal bool SePuedeModificarPerdidasGanancias()
        {
            return AddonsController.Instance.Methods.DepositoCuentasPerdidasGananciasSePuedeModificar();
        }



        /// <summary>
        /// Fills _dtCuentas with one signed balance per account for the current period.
        /// </summary>
        private void CalcularEjercicioActualPerdidasGanancias()
        {
            DataTable dt = new DataTable();
            string sql = string.Empty;
            // Each entry is matched to its level-4 code by its first _numDigitosNivel4 characters.
            // An inner join drops entries whose account or level-4 code does not exist, and
            // accounts with no INVENTAR row get acpas ' '.
            sql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "NIVEL4") + $" ON LEFT(ASIENTOS.cuenta, {_numDigitosNivel4}) = NIVEL4.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");

            // Only entry types accepted by AsientoTipo.BalancesAnuales(true) between _ldPeriodoIni
            // and _ldPeriodoFin are summed, both dates included.
            sql += " AND ((" + AsientoTipo.BalancesAnuales(true) + $") AND asientos.fecha >= {DB.SQLString(_ldPeriodoIni)} AND asientos.fecha <= {DB.SQLString(_ldPeriodoFin)}) ";

            sql += " GROUP BY ASIENTOS.cuenta ";

            DB.SQLExec(sql, ref dt);

            // The sign depends on the account: if acpas is "A" or the account starts with "6", the
            // balance is debe minus haber, and otherwise haber minus debe. For example, 600 with
            // debe 1000 and haber 200 gives 800, and 700 with debe 50 and haber 900 gives 850.
            _dtCuentas = dt.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") }).Select(g =>
                new
                {
                    cuenta = g.Key.cuenta,
                    nombre = g.Max(x => x.Field<string>("nombre")),
                    tsaldo = g.Sum(x => x.Field<string>("acpas") == "A"
                    || x.Field<string>("cuenta").Substring(0, 1) == "6"
                    ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                }).OrderBy(c => c.cuenta).__CopyToDataTable();
        }

        /// <summary>
        /// Decides whether previous-year balances are recalculated (_lAnterior true) and, when they
        /// are, fills _dtCuentasAnt.
        /// </summary>
        private void CalcularEjercicioAnteriorPerdidasGanancias()
        {
            DataTable dt = new DataTable();
            string sql = string.Empty;
            string anterior = string.Empty;
            // Reset on each call, so it stays false when the year has no previous year or the user
            // chooses to keep the saved data.
            _lAnterior = false;

            // The current year comes from the global wc_any; a blank or missing anterior value
            // means there is no previous year to read.
            DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any")), ref dt);
            if (dt.Rows.Count > 0)
            {
                anterior = Convert.ToString(dt.Rows[0]["anterior"]).Trim();
            }
            if (!string.IsNullOrWhiteSpace(anterior))
            {
                _lAnterior = true;
                // Reads the saved sheet of the previous year's database for this company and the
                // current report type into _dtDC_PYG.
                sql = "SELECT a.codigodis, a.codigodc, a.codigois, a.ejercicio " +
                      " FROM " + DB.SQLDatabase("GESTION-1", "DC_PYG") + " a " +
                      " INNER JOIN " + DB.SQLDatabase("GESTION-1", "DC_EMPRE") + " b ON a.codigo = b.codigo " +
                      " WHERE a.CODIGO = " + DB.SQLString(_lcEmpresa) + " AND b.t_informe = " + DB.SQLString(_Tipo_Informe);
                DB.SQLExec(sql, ref _dtDC_PYG);

                // The question is only asked when saved previous-year rows exist. The default
                // button is No, and answering Yes keeps the saved figures (joined in by codigodc)
                // instead of recalculating them.
                if (_dtDC_PYG.Rows.Count > 0)
                {
                    if (DialogResult.Yes == FUNCTIONS._MessageBox("¿Desea mantener los datos de memoria del ejercicio anterior?", "Balance de pérdidas y ganancias", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null))
                    {
                        _lAnterior = false;
                    }
                }

                // The previous period is the global period moved back one year with AddYears(-1),
                // so a 29 February start or end becomes 28 February.
                if (_lAnterior)
                {
                    DateTime dPeriodoIniAnt = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1);
                    DateTime dPeriodoFinAnt = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-1);

                    DataTable dtCuentasAnt = new DataTable();
                    // Same query as the current period, but against the previous-year database
                    // "GESTION-1".
                    sql = "SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) AS nombre, MAX(COALESCE(INVENTAR.acpas,' ')) as acpas, " +
                        " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " +
                        " FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") +
                        " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION-1", "NIVEL4") + $" ON LEFT(ASIENTOS.cuenta, {_numDigitosNivel4}) = NIVEL4.codigo " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION-1", "INVENTAR") + " ON NIVEL4.CTASITUA=INVENTAR.CODIGO " +
                        " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.Empresa");

                    sql += "AND (( " + AsientoTipo.BalancesAnuales(true) + $") AND asientos.fecha >= {DB.SQLString(dPeriodoIniAnt)} AND asientos.fecha <= {DB.SQLString(dPeriodoFinAnt)}) ";
                    sql += " GROUP BY ASIENTOS.cuenta ";
                    DB.SQLExec(sql, ref dtCuentasAnt);

                    // Applies the same sign rule as the current period, so the current and
                    // previous balances can be compared.
                    _dtCuentasAnt = dtCuentasAnt.AsEnumerable().GroupBy(a => new { cuenta = a.Field<string>("cuenta") }).Select(g =>
                  new
                  {
                      cuenta = g.Key.cuenta,
                      nombre = g.Max(x => x.Field<string>("nombre")),
                      tsaldo = g.Sum(x => x.Field<string>("acpas") == "A"
                      || x.Field<string>("cuenta").Substring(0, 1) == "6"
                      ? x.Field<decimal>("tdebe") - x.Field<decimal>("thaber") : x.Field<decimal>("thaber") - x.Field<decimal>("tdebe"))
                  }).OrderBy(c => c.cuenta)
                      .__CopyToDataTable();
                }
            }
        }

        /// <summary>
        /// Rebuilds _dtDades from the rows currently bound on screen, resolves the formulas again
        /// and replaces the bound list with the result.
        /// </summary>
        protected internal void CalcularFormulasPerdidasGanancias()
        {
            //Recuperamos los datos anuales de la pantalla
            ReestablecerDades();

            // Each field of the bound object is copied back to its _dtDades column, so edits made
            // in the grid reach the formulas.
            foreach (DepositoCuentas_PYG depositoCuentasPyG in _DepositoCuentasPerdidasGanancias)
            {
                DataRow row = _dtDades.NewRow();
                row["empresa"] = depositoCuentasPyG._Empresa;
                row["clau"] = depositoCuentasPyG._CodigoDiseno;
                row["ap"] = depositoCuentasPyG._ActivoPasivo;
                // Every row is re-added with fet false before CargarDatosAnualesPerdidasGanancias
                // and ResolverFormulas run.
                row["fet"] = false;
                row["definicio"] = depositoCuentasPyG._Definicion;
                row["actual"] = depositoCuentasPyG._SaldoActual;
                row["anterior"] = depositoCuentasPyG._SaldoAnterior;
                row["notas"] = depositoCuentasPyG._Memoria;
                row["codigodc"] = depositoCuentasPyG._CodigoDepositoCuentas;
                row["codigois"] = depositoCuentasPyG._CodigoImpuestoSociedades;
                row["pare"] = depositoCuentasPyG._Padre;
                row["fc"] = depositoCuentasPyG._FormulaCuenta;
                row["coloractual"] = depositoCuentasPyG._ColorActual;
                row["coloranterior"] = depositoCuentasPyG._ColorAnterior;
                _dtDades.Rows.Add(row);
            }

            CargarDatosAnualesPerdidasGanancias();
            // Runs after the annual data is loaded, so formulas see both the rows added above and
            // the annual data.
            ResolverFormulas();

            // Si tenemos datos los cargamos en el webgrid y si no hay nada que poner nos salimos
            if (_dtDades.Rows.Count > 0)
            {
                // No previous-year join happens here; anterior already holds the value that was on
                // screen.
                DataTable tablaBalance = _dtDades.AsEnumerable().Select(a => new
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
                    coloranterior = a.Field<bool>("coloranterior")
                }).__CopyToDataTable();

                List<DepositoCuentas_PYG> perdidasGanancias = new List<DepositoCuentas_PYG>();
                foreach (DataRow row in tablaBalance.Rows)
                {
                    DepositoCuentas_PYG pyg = new DepositoCuentas_PYG(row);
                    perdidasGanancias.Add(pyg);
                }
                // The list is replaced only when rows exist; with an empty _dtDades the old bound
                // list stays.
                _DepositoCuentasPerdidasGanancias = new BindingList<DepositoCuentas_PYG>(perdidasGanancias.ToList());
            }
        }

        /// <summary>
        /// Created with _Codigo and loaded on first access; later reads return the same instance.
        /// </summary>
        public DepositoCuentas_ServTerceros _DepositoCuentas_ServTerceros
        {
            get
            {
                if (__DepositoCuentas_ServTerceros == null)
                {
                    __DepositoCuentas_ServTerceros = new DepositoCuentas_ServTerceros(_Codigo);
                    __DepositoCuentas_ServTerceros._Load();
                }
                return __DepositoCuentas_ServTerceros;
            }
        }

        /// <summary>
        /// Saves only if the property above was read at least once; otherwise there is nothing
        /// loaded to save.
        /// </summary>
        private void _SaveDepositoCuentasServTerceros()
        {
            if (__DepositoCuentas_ServTerceros != null)
            {
                __DepositoCuentas_ServTerceros._Save();
            }
        }

        /// <summary>
        /// With fullValidation false, errores is still filled but neither _EstadoDeposito nor
        /// dc_empre is changed.
        /// </summary>
        public void ValidateXBRL(bool fullValidation = true)
        {
            errores = new DataTable();
            try
            {
                // Any exception while filling the XBRL data is caught here. With full validation
                // it becomes error rows and the ValidadoIncidencias state, with the fingerprint
                // cleared.
                FillUpXBRLData(false);
            }
            catch (Exception ex)
            {
                if (fullValidation)
                {
                    ProcesarErroreExcepcion(errores, ex);

                    _EstadoDeposito = (int)Estado.ValidadoIncidencias;
                    _Huella = "";
                    DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "dc_empre") + " SET ESTADO = " + _EstadoDeposito.ToString() + ", " + "huella = " + DB.SQLString(_Huella) + " " + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
                }
                // Returns in both cases, so the D2 deposit is not reloaded or validated when the
                // data could not be filled.
                return;
            }

            // The D2 deposit is deleted and loaded again before validation, so it is checked
            // against the data just filled.
            XBRL_BorrarDepositoD2();
            XBRL_CargarDepositoD2();
            if (!XBRL_ValidarDepositoD2())
            {
                ProcesarErroresXBRL(errores);

                // Stays true only if every error row has tipoError "Recomendado", including when
                // errores is empty. That case gives Validado, and any other error type gives
                // ValidadoIncidencias.
                bool hayErroresBloqueantes = true;
                foreach (DataRow row in errores.Rows)
                {
                    if (row["tipoError"].ToString() != "Recomendado")
                    {
                        hayErroresBloqueantes = false;
                        break;
                    }
                }

                if (fullValidation)
                {

                    if (hayErroresBloqueantes)
                    {
                        _EstadoDeposito = (int)Estado.Validado;
                    }
                    else
                    {
                        _EstadoDeposito = (int)Estado.ValidadoIncidencias;
                    }
                }
            }
            else if (fullValidation)
            {
                _EstadoDeposito = (int)Estado.Validado;
            }

            // Every full validation clears the stored fingerprint, including a successful one, so
            // a fingerprint must be generated again afterwards.
            if (fullValidation)
            {
                _Huella = "";
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "dc_empre") + " SET ESTADO = " + _EstadoDeposito.ToString() + ", " +
                    "huella = " + DB.SQLString(_Huella) + " " +
                    " WHERE codigo = " + DB.SQLString(_lcEmpresa));
            }
        }

        /// <summary>
        /// Fills the data, reloads the D2 deposit and pre-generates it. If only "Recomendado"
        /// errors come back, it stores state GeneradaHuella with the fingerprint from
        /// XBRL_ObtenerHuellaD2.
        /// </summary>
        public void GenerateXBRLFingerprint()
        {
            errores = new DataTable();
            try
            {
                FillUpXBRLData(false);
            }
            catch (Exception ex)
            {
                // A failure while filling the data only adds error rows and returns; state and
                // fingerprint stay as they were.
                ProcesarErroreExcepcion(errores, ex);
                return;
            }

            XBRL_BorrarDepositoD2();
            XBRL_CargarDepositoD2();
            // Same error classification as ValidateXBRL, but any error other than "Recomendado"
            // throws instead of being recorded.
            if (!XBRL_PreGenerarDepositoD2())
            {
                ProcesarErroresXBRL(errores);

                bool hayErroresBloqueantes = true;
                foreach (DataRow row in errores.Rows)
                {
                    if (row["tipoError"].ToString() != "Recomendado")
                    {
                        hayErroresBloqueantes = false;
                        break;
                    }
                }

                if (hayErroresBloqueantes)
                {
                    _EstadoDeposito = (int)Estado.GeneradaHuella;
                    _Huella = XBRL_ObtenerHuellaD2();
                }
                else
                {
                    // Thrown before the UPDATE, so dc_empre keeps its previous state and
                    // fingerprint.
                    throw new Exception("La generación del Depósito resultó en errores.");
                }
            }
            else
            {
                _EstadoDeposito = (int)Estado.GeneradaHuella;
                _Huella = XBRL_ObtenerHuellaD2();
            }

            // State and fingerprint are written together for _lcEmpresa.
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "dc_empre") + " SET ESTADO = " + _EstadoDeposito.ToString() + ", " +
                    "huella = " + DB.SQLString(_Huella) + " " +
                    " WHERE codigo = " + DB.SQLString(_lcEmpresa));

            // Runs after the write, so it reflects the new state.
            _Existe_Registro();
        }

        /// <summary>
        /// Fills the XBRL data and finishes the deposit through XBRL_TerminarEnvioD2, without
        /// calling XBRL_BorrarDepositoD2 or XBRL_CargarDepositoD2 first.
        /// </summary>
        public void GenerateXBRL()
        {
            errores = new DataTable();
            try
            {
                FillUpXBRLData(false);
            }
            catch (Exception ex)
            {
                ProcesarErroreExcepcion(errores, ex);
                return;
            }

            // Same classification as the other two methods: only "Recomendado" errors still give
            // Generado, and anything else throws before the state is written.
            if (!XBRL_TerminarEnvioD2())
            {
                ProcesarErroresXBRL(errores);

                bool hayErroresBloqueantes = true;
                foreach (DataRow row in errores.Rows)
                {
                    if (row["tipoError"].ToString() != "Recomendado")
                    {
                        hayErroresBloqueantes = false;
                        break;
                    }
                }

                if (hayErroresBloqueantes)
                {
                    _EstadoDeposito = (int)Estado.Generado;
                }
                else
                {
                    throw new Exception("La generación del Depósito resultó en errores.");
                }
            }
            else
            {
                _EstadoDeposito = (int)Estado.Generado;
            }

            // Only ESTADO is updated here; the fingerprint stored by GenerateXBRLFingerprint is
            // kept.
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "dc_empre") + " SET ESTADO = " + _EstadoDeposito.ToString() + " " +
                    " WHERE codigo = " + DB.SQLString(_lcEmpresa));

            // The ZIP name comes from CCXBRL's non-public instance method DameNombreFicheroZIP,
            // called by reflection on datosXBRL. If that method cannot be found, GetMethod returns
            // null and the Invoke call throws.
            if (_EstadoDeposito == (int)Estado.Generado)
            {
                // Eliminamos el fichero comprimido de salida, si se ha generado
                string DameNombreFicheroZIP = typeof(CCXBRL).GetMethod("DameNombreFicheroZIP", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(datosXBRL, null).ToString();
                if (File.Exists(DameNombreFicheroZIP))
                {
                    File.Delete(DameNombreFicheroZIP);
                }
            }
        }
    }
}
