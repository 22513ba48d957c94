// Written from its callers: CONTABILIDAD (_CobrosEnMetalico, _CobrosMetalico: the table and the
// ICobroEnMetalico list of a year's cash collections for the 347 model and the fiscal books), the
// listing ListadoCobrosEnMetalico (ListadoClientes with its filters and the limit, columns
// ejerciciooperacion, asiento, fecha, cuenta, cif, nombre, concepto, debe, haber, importe,
// trimestre1-4 and tipoestado), the entry screen AsientoCobrosEnMetalico (Asientos: one entry's
// collections, whether it has cash accounts, its cash amount and its breakdown by NIF) and the
// breakdown classes beside it (DesgloseCobrosEnMetalico reads _ImporteCobrosAsiento,
// _CobrosMetalicoAsientosPrevisiones and _Form; its rows are MOD347M's). A cash collection is an
// entry that debits a cash account (570 cash in euros, 571 cash in foreign currency): each of its
// customer lines (CONTABILIDAD._EsCliente) credited is a collection from that customer, unless the
// entry's breakdown by NIF of those customers (MOD347M) gives its collections; an entry with no
// customer line is a collection not identified.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.formul;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.contabilidad.Clases
{
    /// <summary>
    /// Cobros en metálico de uno o varios ejercicios, o de un asiento.
    /// </summary>
    public class Metalico : IMetalico, IDisposable
    {
        private readonly TipoConsultaMetalico _eTipoConsulta;
        private readonly Dictionary<string, object> _dicFiltros;
        private readonly decimal _nLimite;

        /// <summary>Cuentas de caja: metálico en euros y en moneda extranjera.</summary>
        private static readonly string[] _aCuentasCaja = { "570", "571" };

        public Metalico(TipoConsultaMetalico teTipoConsulta) : this(teTipoConsulta, null) { }

        public Metalico(TipoConsultaMetalico teTipoConsulta, Dictionary<string, object> toFiltros) : this(teTipoConsulta, toFiltros, 6000M) { }

        /// <summary>
        /// tnLimite: importe anual a partir del cual se declaran los cobros de un cliente (el
        /// listado lo pide; por defecto 6000).
        /// </summary>
        public Metalico(TipoConsultaMetalico teTipoConsulta, Dictionary<string, object> toFiltros, decimal tnLimite)
        {
            _eTipoConsulta = teTipoConsulta;
            _dicFiltros = toFiltros ?? new Dictionary<string, object>();
            _nLimite = tnLimite;
        }

        #region IMetalico
        public string _Mensaje_Error { get; set; } = string.Empty;

        /// <summary>Número del asiento consultado (TipoConsultaMetalico.Asientos).</summary>
        public int _Asiento { get; set; }

        public List<ICobroEnMetalico> _CobrosEnMetalico { get; private set; } = new List<ICobroEnMetalico>();

        public IDesgloseCobrosEnMetalico _DesgloseCobrosEnMetalico { get; set; }

        public DataTable _Metalico { get; private set; } = new DataTable();
        #endregion

        /// <summary>Formulario que muestra el desglose; sin él no se pregunta nada al usuario.</summary>
        public FormBase _Form { get; set; }

        /// <summary>El asiento consultado tiene líneas de cuentas de caja.</summary>
        public bool _AsientoConCuentasMetalico { get; private set; }

        /// <summary>Importe cobrado en metálico en el asiento consultado.</summary>
        public decimal _ImporteCobrosAsiento { get; private set; }

        /// <summary>Cobros (cliente o sin identificar) de los asientos consultados.</summary>
        public List<IDatosCobroEnMetalico> _CobrosMetalicoAsientosPrevisiones { get; private set; } = new List<IDatosCobroEnMetalico>();

        /// <summary>
        /// Loads the collections of the given years (the current one when none is given; "TODO",
        /// as the 347 listing asks, is every year).
        /// </summary>
        public bool _Load(string[] tcEjerciciosConsulta = null)
        {
            _Mensaje_Error = string.Empty;
            _CobrosEnMetalico = new List<ICobroEnMetalico>();
            _CobrosMetalicoAsientosPrevisiones = new List<IDatosCobroEnMetalico>();
            _Metalico = new DataTable();
            _AsientoConCuentasMetalico = false;
            _ImporteCobrosAsiento = 0;

            string[] laEjercicios = tcEjerciciosConsulta != null && tcEjerciciosConsulta.Length > 0
                ? tcEjerciciosConsulta
                : new[] { Convert.ToString(EW_GLOBAL._GetVariable("wc_any")) };
            if (laEjercicios.Length == 1 && laEjercicios[0] == "TODO")
                laEjercicios = functions.FUNCTIONS._GetEjercicios().ToArray();

            DataTable ldtLineas = new DataTable();
            DataTable ldtDesglose = new DataTable();
            if (!LeerLineas(laEjercicios, ref ldtLineas) || !LeerDesglose(laEjercicios, ref ldtDesglose))
            {
                _Mensaje_Error = "Se ha producido un error al consultar los cobros en metálico." + Environment.NewLine + DB.Error_Message;
                return false;
            }

            List<DatosCobroEnMetalico> llCobros = Cobros(ldtLineas, ldtDesglose);
            _CobrosMetalicoAsientosPrevisiones = llCobros.Cast<IDatosCobroEnMetalico>().ToList();

            if (_eTipoConsulta == TipoConsultaMetalico.Asientos)
            {
                _AsientoConCuentasMetalico = ldtLineas.Rows.Count > 0;
                _ImporteCobrosAsiento = llCobros.Sum(c => c._Importe);
                if (_AsientoConCuentasMetalico)
                {
                    DataTable ldtDesgloseAsiento = ldtDesglose.Copy();
                    _DesgloseCobrosEnMetalico = new DesgloseCobrosEnMetalico(this, ldtDesgloseAsiento, ldtDesgloseAsiento.Rows.Count == 0);
                }
                _Metalico = TablaDetalle(llCobros, ldtDesglose);
                return true;
            }

            // The collections from breakdowns replace the unidentified ones of their entry.
            List<DatosCobroEnMetalico> llIdentificados = llCobros.Where(c => !string.IsNullOrWhiteSpace(c._NIF)).ToList();
            llIdentificados = llIdentificados.Where(c => FiltroCliente(c._Cuenta)).ToList();

            var loTotales = llIdentificados
                .GroupBy(c => new { c._EjercicioOperacion, c._NIF })
                .Select(g => new
                {
                    g.Key._EjercicioOperacion,
                    g.Key._NIF,
                    Cuenta = g.Max(c => c._Cuenta),
                    Nombre = g.Max(c => c._Nombre),
                    Pagador = g.First(),
                    Importe = g.Sum(c => c._Importe),
                    Trimestres = Enumerable.Range(1, 4).Select(t => g.Where(c => Trimestre(c._FechaAsiento) == t).Sum(c => c._Importe)).ToArray()
                })
                .Where(t => t.Importe > _nLimite)
                .ToList();

            if (_eTipoConsulta == TipoConsultaMetalico.ListadoClientes)
            {
                var loDeclarados = new HashSet<string>(loTotales.Select(t => t._EjercicioOperacion + "|" + t._NIF));
                _Metalico = TablaDetalle(llIdentificados.Where(c => loDeclarados.Contains(c._EjercicioOperacion + "|" + c._NIF)).ToList(), ldtDesglose);
            }
            else
            {
                _Metalico = TablaTotales();
                // The 347 listing reads recc (its cash-criterion rows); these are cash collections.
                _Metalico.Columns.Add("recc", typeof(bool)).DefaultValue = false;
                // The SII and BATUZ books (LibroCobrosEnMetalico) also write the payer's
                // identification into these rows, as their earlier send states hold it.
                bool llLibro = _eTipoConsulta == TipoConsultaMetalico.SII || _eTipoConsulta == TipoConsultaMetalico.BATUZ;
                if (llLibro)
                {
                    _Metalico.Columns.Add("nombre2", typeof(string));
                    _Metalico.Columns.Add("idfiscal", typeof(int));
                    _Metalico.Columns.Add("cod_pais", typeof(string));
                    _Metalico.Columns.Add("letra_pais", typeof(string));
                    _Metalico.Columns.Add("fecha_envio", typeof(DateTime));
                }
                foreach (var loTotal in loTotales)
                {
                    DataRow ldr = _Metalico.NewRow();
                    ldr["ejercicio"] = loTotal._EjercicioOperacion;
                    ldr["cuenta"] = loTotal.Cuenta;
                    ldr["cif"] = loTotal._NIF;
                    ldr["nombre"] = loTotal.Nombre;
                    ldr["importe"] = loTotal.Importe;
                    for (int i = 0; i < 4; i++)
                        ldr["trimestre" + (i + 1)] = loTotal.Trimestres[i];
                    if (llLibro)
                    {
                        // The name already follows the company's choice of trade names.
                        ldr["nombre2"] = loTotal.Nombre;
                        ldr["idfiscal"] = (int)loTotal.Pagador._TipoIdentificacion;
                        ldr["cod_pais"] = loTotal.Pagador._CodigoPais;
                        ldr["letra_pais"] = loTotal.Pagador._LetraPais;
                    }
                    _Metalico.Rows.Add(ldr);
                }
            }

            foreach (DataRow ldr in TablaTotalesDe(_Metalico).Rows)
                _CobrosEnMetalico.Add(new CobroEnMetalico(ldr));

            return true;
        }

        #region Consultas
        /// <summary>
        /// Lines of the entries that debit a cash account, with the customer data of each line.
        /// </summary>
        private bool LeerLineas(string[] taEjercicios, ref DataTable tdtLineas)
        {
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.VarChar),
                new DB.QueryParams("@caja1", _aCuentasCaja[0] + "%", SqlDbType.VarChar),
                new DB.QueryParams("@caja2", _aCuentasCaja[1] + "%", SqlDbType.VarChar)
            };
            string lcWhere = "";
            if (_eTipoConsulta == TipoConsultaMetalico.Asientos)
            {
                lcWhere += " AND x.numero = @numero";
                llParametros.Add(new DB.QueryParams("@numero", Convert.ToString(_Asiento), SqlDbType.Int));
            }
            if (_dicFiltros.ContainsKey("FechaDesde") && DateTime.TryParse(Convert.ToString(_dicFiltros["FechaDesde"]), out DateTime ldDesde))
            {
                lcWhere += " AND x.fecha >= @desde";
                llParametros.Add(new DB.QueryParams("@desde", ldDesde.Date.ToString("yyyy-MM-dd"), SqlDbType.DateTime));
            }
            // The cash-collections listing gives a single date (FechaUnico): its collections up to that date.
            string lcHasta = _eTipoConsulta == TipoConsultaMetalico.ListadoClientes ? "FechaUnico" : "FechaHasta";
            if (_dicFiltros.ContainsKey(lcHasta) && DateTime.TryParse(Convert.ToString(_dicFiltros[lcHasta]), out DateTime ldHasta))
            {
                lcWhere += " AND x.fecha <= @hasta";
                llParametros.Add(new DB.QueryParams("@hasta", ldHasta.Date.ToString("yyyy-MM-dd"), SqlDbType.DateTime));
            }

            string lcSql = "SELECT a.empresa, a.numero AS asiento, a.asi, a.guid, a.fecha, a.cuenta, a.definicion, a.debe, a.haber, a.factura, a.operacion, " +
                           "COALESCE(cl.cif, c.cif, '') AS nif, COALESCE(cl.nombre, c.nombre, '') AS nombre, COALESCE(m.id_fiscal, 0) AS idfiscal, " +
                           "COALESCE(cl.nombre2, '') AS nombre2, COALESCE(cl.pais, '') AS cod_pais, COALESCE(p.letra, '') AS letra_pais " +
                           "FROM [multiples_ejercicios].dbo.asientos a " +
                           "LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo = a.cuenta " +
                           "LEFT JOIN [multiples_ejercicios].dbo.clientes cl ON cl.codigo = a.cuenta " +
                           "LEFT JOIN [multiples_ejercicios].dbo.modidfis m ON m.cuenta = a.cuenta " +
                           "LEFT JOIN " + DB.SQLDatabase("COMUNES", "paises") + " p ON p.codigo = cl.pais " +
                           "WHERE a.empresa = @empresa AND a.asi IN (SELECT x.asi FROM [multiples_ejercicios].dbo.asientos x " +
                           "WHERE x.empresa = @empresa AND (x.cuenta LIKE @caja1 OR x.cuenta LIKE @caja2) AND x.debe > 0" + lcWhere + ") " +
                           "ORDER BY a.fecha, a.numero, a.linea";
            return DB.SQLExecEjerParams(lcSql, ref tdtLineas, taEjercicios, llParametros);
        }

        /// <summary>Breakdowns by NIF (MOD347M) of the cash collections.</summary>
        private bool LeerDesglose(string[] taEjercicios, ref DataTable tdtDesglose)
        {
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.VarChar)
            };
            string lcWhere = "";
            if (_eTipoConsulta == TipoConsultaMetalico.Asientos)
            {
                lcWhere = " AND d.asi IN (SELECT x.asi FROM [multiples_ejercicios].dbo.asientos x WHERE x.empresa = @empresa AND x.numero = @numero)";
                llParametros.Add(new DB.QueryParams("@numero", Convert.ToString(_Asiento), SqlDbType.Int));
            }
            string lcSql = "SELECT d.empresa, d.asi, d.guid, d.ejercicio, d.cif AS nif, d.importe, d.linea AS lineam " +
                           "FROM [multiples_ejercicios].dbo.mod347m d WHERE d.empresa = @empresa" + lcWhere +
                           " ORDER BY d.linea";
            return DB.SQLExecEjerParams(lcSql, ref tdtDesglose, taEjercicios, llParametros);
        }
        #endregion

        #region Cobros
        /// <summary>
        /// One collection per customer line credited in an entry with cash, or one per line of
        /// its breakdown when it has one (the entry's own query keeps the customer lines), or a
        /// single unidentified one for its cash amount.
        /// </summary>
        private List<DatosCobroEnMetalico> Cobros(DataTable tdtLineas, DataTable tdtDesglose)
        {
            List<DatosCobroEnMetalico> llCobros = new List<DatosCobroEnMetalico>();
            foreach (var loAsiento in tdtLineas.AsEnumerable().GroupBy(r => Convert.ToString(r["asi"])))
            {
                List<DataRow> llLineas = loAsiento.ToList();
                decimal lnCaja = llLineas.Where(r => EsCaja(Convert.ToString(r["cuenta"])))
                                         .Sum(r => Importe(r["debe"]) - Importe(r["haber"]));
                if (lnCaja <= 0)
                    continue;

                List<DataRow> llClientes = llLineas.Where(r => CONTABILIDAD._EsCliente(Convert.ToString(r["cuenta"]).Trim()) && Importe(r["haber"]) > 0).ToList();
                List<DataRow> llDesglose = tdtDesglose.AsEnumerable().Where(d => Convert.ToString(d["asi"]) == loAsiento.Key && !string.IsNullOrWhiteSpace(Convert.ToString(d["nif"]))).ToList();
                if (llClientes.Count > 0 && (llDesglose.Count == 0 || _eTipoConsulta == TipoConsultaMetalico.Asientos))
                {
                    foreach (DataRow ldr in llClientes)
                    {
                        DatosCobroEnMetalico loCobro = NuevoCobro(ldr, Importe(ldr["haber"]));
                        loCobro._TipoEstado = TipoEstadoMetalico.Ok;
                        llCobros.Add(loCobro);
                    }
                    continue;
                }

                DataRow ldrCaja = llLineas.First(r => EsCaja(Convert.ToString(r["cuenta"])));
                if (llDesglose.Count > 0 && _eTipoConsulta != TipoConsultaMetalico.Asientos)
                {
                    foreach (DataRow ldrDesglose in llDesglose)
                    {
                        DatosCobroEnMetalico loCobro = NuevoCobro(ldrCaja, Importe(ldrDesglose["importe"]));
                        loCobro._NIF = functions.FUNCTIONS._FormatoStringModelosNIF(Convert.ToString(ldrDesglose["nif"]).TrimEnd());
                        loCobro._Cuenta = CuentaCliente(loCobro._NIF);
                        loCobro._Nombre = string.Empty;
                        loCobro._EjercicioOperacion = Convert.ToString(ldrDesglose["ejercicio"]).Trim();
                        loCobro._TipoEstado = TipoEstadoMetalico.ConDesglose;
                        llCobros.Add(loCobro);
                    }
                    continue;
                }

                DatosCobroEnMetalico loSinIdentificar = NuevoCobro(ldrCaja, lnCaja);
                loSinIdentificar._NIF = string.Empty;
                loSinIdentificar._Nombre = string.Empty;
                loSinIdentificar._Cuenta = string.Empty;
                loSinIdentificar._TipoEstado = llDesglose.Count > 0 ? TipoEstadoMetalico.ConDesglose : TipoEstadoMetalico.NecesitaDesglose;
                llCobros.Add(loSinIdentificar);
            }
            return llCobros;
        }

        private DatosCobroEnMetalico NuevoCobro(DataRow tdrLinea, decimal tnImporte)
        {
            DatosCobroEnMetalico loCobro = new DatosCobroEnMetalico(tdrLinea);
            if (string.IsNullOrWhiteSpace(loCobro._Ejercicio))
                loCobro._Ejercicio = loCobro._FechaAsiento.Year.ToString();
            if (string.IsNullOrWhiteSpace(loCobro._EjercicioOperacion))
                loCobro._EjercicioOperacion = loCobro._FechaAsiento.Year.ToString();
            loCobro._Debe = Importe(tdrLinea["debe"]);
            loCobro._Haber = Importe(tdrLinea["haber"]);
            loCobro._Importe = tnImporte;
            loCobro._Metalico = true;
            loCobro._Incluir = true;
            return loCobro;
        }

        /// <summary>Cuenta del cliente con ese NIF, o vacía.</summary>
        private static string CuentaCliente(string tcNIF)
        {
            return string.IsNullOrWhiteSpace(tcNIF) ? string.Empty : Convert.ToString(DB.SQLValor("CLIENTES", "CIF", tcNIF, "CODIGO", "GESTION")).Trim();
        }

        private static bool EsCaja(string tcCuenta)
        {
            string lcCuenta = (tcCuenta ?? string.Empty).Trim();
            return _aCuentasCaja.Any(c => lcCuenta.StartsWith(c));
        }

        private static decimal Importe(object toValor)
        {
            return toValor == null || toValor == DBNull.Value ? 0M : Convert.ToDecimal(toValor);
        }

        private static int Trimestre(DateTime tdFecha)
        {
            return (tdFecha.Month - 1) / 3 + 1;
        }

        /// <summary>Filtro de clientes del listado (ClienteUnico, o ClienteDesde / ClienteHasta).</summary>
        private bool FiltroCliente(string tcCuenta)
        {
            string lcCuenta = (tcCuenta ?? string.Empty).Trim();
            if (_dicFiltros.ContainsKey("ClienteUnico") && !string.IsNullOrWhiteSpace(Convert.ToString(_dicFiltros["ClienteUnico"]))
                && lcCuenta != Convert.ToString(_dicFiltros["ClienteUnico"]).Trim())
                return false;
            if (_dicFiltros.ContainsKey("ClienteDesde") && !string.IsNullOrWhiteSpace(Convert.ToString(_dicFiltros["ClienteDesde"]))
                && string.CompareOrdinal(lcCuenta, Convert.ToString(_dicFiltros["ClienteDesde"]).Trim()) < 0)
                return false;
            if (_dicFiltros.ContainsKey("ClienteHasta") && !string.IsNullOrWhiteSpace(Convert.ToString(_dicFiltros["ClienteHasta"]))
                && string.CompareOrdinal(lcCuenta, Convert.ToString(_dicFiltros["ClienteHasta"]).Trim()) > 0)
                return false;
            return true;
        }
        #endregion

        #region Tablas
        private static DataTable TablaTotales()
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("ejercicio", typeof(string));
            ldt.Columns.Add("cuenta", typeof(string));
            ldt.Columns.Add("cif", typeof(string));
            ldt.Columns.Add("nombre", typeof(string));
            ldt.Columns.Add("importe", typeof(decimal));
            for (int i = 1; i <= 4; i++)
                ldt.Columns.Add("trimestre" + i, typeof(decimal));
            return ldt;
        }

        /// <summary>Detail table of the listing: one row per collection.</summary>
        private static DataTable TablaDetalle(List<DatosCobroEnMetalico> tlCobros, DataTable tdtDesglose)
        {
            DataTable ldt = TablaTotales();
            ldt.Columns.Add("ejerciciooperacion", typeof(string));
            ldt.Columns.Add("empresa", typeof(string));
            ldt.Columns.Add("numero", typeof(int));
            ldt.Columns.Add("asiento", typeof(int));
            ldt.Columns.Add("fecha", typeof(DateTime));
            ldt.Columns.Add("concepto", typeof(string));
            ldt.Columns.Add("debe", typeof(decimal));
            ldt.Columns.Add("haber", typeof(decimal));
            ldt.Columns.Add("tipoestado", typeof(int));
            foreach (DatosCobroEnMetalico loCobro in tlCobros)
            {
                DataRow ldr = ldt.NewRow();
                ldr["ejercicio"] = loCobro._Ejercicio;
                ldr["ejerciciooperacion"] = loCobro._EjercicioOperacion;
                ldr["empresa"] = loCobro._Empresa;
                ldr["numero"] = loCobro._Asiento;
                ldr["asiento"] = loCobro._Asiento;
                ldr["fecha"] = loCobro._FechaAsiento;
                ldr["cuenta"] = loCobro._Cuenta;
                ldr["cif"] = loCobro._NIF;
                ldr["nombre"] = loCobro._Nombre;
                ldr["concepto"] = loCobro._Definicion;
                ldr["debe"] = loCobro._Debe;
                ldr["haber"] = loCobro._Haber;
                ldr["importe"] = loCobro._Importe;
                for (int i = 1; i <= 4; i++)
                    ldr["trimestre" + i] = Trimestre(loCobro._FechaAsiento) == i ? loCobro._Importe : 0M;
                ldr["tipoestado"] = (int)loCobro._TipoEstado;
                ldt.Rows.Add(ldr);
            }
            return ldt;
        }

        /// <summary>The totals table itself, or the detail table summed per year and NIF.</summary>
        private static DataTable TablaTotalesDe(DataTable tdtMetalico)
        {
            if (!tdtMetalico.Columns.Contains("tipoestado"))
                return tdtMetalico;

            DataTable ldt = TablaTotales();
            foreach (var loGrupo in tdtMetalico.AsEnumerable().Where(r => !string.IsNullOrWhiteSpace(Convert.ToString(r["cif"])))
                                                .GroupBy(r => new { Ejercicio = Convert.ToString(r["ejerciciooperacion"]), Cif = Convert.ToString(r["cif"]) }))
            {
                DataRow ldr = ldt.NewRow();
                ldr["ejercicio"] = loGrupo.Key.Ejercicio;
                ldr["cif"] = loGrupo.Key.Cif;
                ldr["cuenta"] = loGrupo.Max(r => Convert.ToString(r["cuenta"]));
                ldr["nombre"] = loGrupo.Max(r => Convert.ToString(r["nombre"]));
                ldr["importe"] = loGrupo.Sum(r => Convert.ToDecimal(r["importe"]));
                for (int i = 1; i <= 4; i++)
                    ldr["trimestre" + i] = loGrupo.Sum(r => Convert.ToDecimal(r["trimestre" + i]));
                ldt.Rows.Add(ldr);
            }
            return ldt;
        }
        #endregion

        public void Dispose()
        {
            if (_DesgloseCobrosEnMetalico != null)
            {
                _DesgloseCobrosEnMetalico.Dispose();
                _DesgloseCobrosEnMetalico = null;
            }
            _Metalico?.Dispose();
            _CobrosEnMetalico = null;
            _CobrosMetalicoAsientosPrevisiones = null;
            _Form = null;
        }
    }
}
