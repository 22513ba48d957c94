/*
 * Keeps one shared list of accounting periods (exercise code, start and end date, previous
 * exercise code), loaded through an IPeriodosDA, and looks periods up by code, by predecessor link
 * and by date. Periodos.Instancia builds the list on first use. It rebuilds the list whenever the
 * data layer's common database name or current exercise differs from the trimmed values cached at
 * the last build, and _Refresh forces the next read to rebuild it. PeriodoItem holds one period
 * and builds SQL range filters from it. The file also holds a progress snapshot and a
 * client/server connection settings holder whose password goes through FUNCTIONS._Encripta.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    public sealed class Periodos
    {
        /// <summary>
        /// Capa de acceso a datos específica de Periodos.
        /// </summary>
        private static ewbase.DataAccess.IPeriodosDA AccesoDatos;
        private static Periodos _oPeriodos = null;
        /// <summary>
        /// _nombreComunes and _nombreEjercicio hold the trimmed names seen at the last build; every
        /// Instancia read compares the data layer's current names against them.
        /// </summary>
        private static string _nombreComunes = string.Empty;
        private static string _nombreEjercicio = string.Empty;
        public static Periodos Instancia
        {
            get
            {
                // On the first read, and after _Refresh, the null check alone triggers the build,
                // so the name comparisons never run before a constructor has set AccesoDatos.
                // Every later read queries the data layer twice to compare names.
                if (_oPeriodos == null || DistintoComunes() || DistintoEjercicio())
                {
                    _oPeriodos = new Periodos();

                    // The names are read after construction, from the data layer the new
                    // constructor has just stored.
                    _nombreComunes = AccesoDatos.ObtenerDbComunes.Trim();
                    _nombreEjercicio = AccesoDatos.Ejercicio_EW.Trim();
                }

                return _oPeriodos;
            }
        }

        /// <summary>
        /// Clears the cached instance and names; the next Instancia read creates a new Periodos and
        /// reloads the periods from the data layer.
        /// </summary>
        public static void _Refresh()
        {
            _oPeriodos = null;
            _nombreComunes = string.Empty;
            _nombreEjercicio = string.Empty;
        }

        private Periodos() : this(new DataAccess.PeriodosDA())
        {
        }

        /// <summary>
        /// Stores the data layer in the static field shared by every Periodos, so each construction
        /// replaces it for all later lookups and name checks. The periods are then loaded at once.
        /// </summary>
        internal Periodos(ewbase.DataAccess.IPeriodosDA da)
        {
            AccesoDatos = da;

            CargarDatosDePeriodos();
        }

        private static bool DistintoComunes()
        {
            return string.Compare(AccesoDatos.ObtenerDbComunes.Trim(), _nombreComunes) != 0;
        }

        private static bool DistintoEjercicio()
        {
            return string.Compare(AccesoDatos.Ejercicio_EW.Trim(), _nombreEjercicio) != 0;
        }

        private IEnumerable<PeriodoItem> _periodos;

        private void CargarDatosDePeriodos()
        {
            // Obtener periodos.
            var loDatos = AccesoDatos.ObtenerDatosDePeriodos();

            CargarDatosDePeriodosCrearItems(loDatos);
        }

        /// <summary>
        /// Each row needs the columns ejer, periodoini, periodofin and anterior.
        /// Field&lt;DateTime&gt; throws on a DBNull date, and PeriodoItem trims both codes, so null
        /// codes throw too. An empty table gives an empty list, never null.
        /// </summary>
        private void CargarDatosDePeriodosCrearItems(DataTable datos)
        {
            //Crear la lista de periodos
            var loPeriodos = new List<PeriodoItem>();

            if (datos.Rows.Count > 0)
            {
                datos.AsEnumerable().Cast<DataRow>().ToList().ForEach((loRow) =>
                {
                    loPeriodos.Add(new PeriodoItem(loRow.Field<String>("ejer"),
                    loRow.Field<DateTime>("periodoini"),
                    loRow.Field<DateTime>("periodofin"),
                    loRow.Field<string>("anterior")));
                });
            }

            _periodos = loPeriodos;
        }

        public int Count()
        {
            // Every constructor sets _periodos, so this counts the loaded list; the null fallback
            // yields 0.
            return _periodos?.Count() ?? 0;
        }

        /// <summary>
        /// Exact, case-sensitive match of Ejercicio against the argument with its trailing spaces
        /// removed; leading spaces stay. For example, "2023  " finds item "2023", but " 2023" finds
        /// nothing. Null or blank input returns null without searching, and with duplicate codes
        /// the first loaded row wins.
        /// </summary>
        public PeriodoItem GetPeriodo(string tcEjercicio)
        {
            if (!String.IsNullOrWhiteSpace(tcEjercicio))
            {
                return _periodos.Where(p => p.Ejercicio == tcEjercicio.TrimEnd())
                .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Iterator: nothing runs until the caller enumerates, and it then walks the current list
        /// in load order.
        /// </summary>
        public IEnumerable<PeriodoItem> GetPeriodos()
        {
            foreach (var loPeriodo in this._periodos)
            {
                yield return loPeriodo;
            }
        }

        /// <summary>
        /// Follows the backward link: if item "2024" has Anterior "2023", this returns item "2023".
        /// It returns null when the code is unknown or its predecessor is not loaded.
        /// </summary>
        public PeriodoItem GetPeriodoAnteriorAl(string tcEjercicio)
        {
            var loPeriodo = GetPeriodo(tcEjercicio);
            if (loPeriodo != null)
            {
                return _periodos.Where(p => p.Ejercicio == loPeriodo.Anterior)
                .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Items store only their predecessor, so the forward direction scans for the item whose
        /// Anterior names the given code.
        /// </summary>
        public PeriodoItem GetPeriodoPosteriorAl(string tcEjercicio)
        {
            var loPeriodo = GetPeriodo(tcEjercicio);
            if (loPeriodo != null)
            {
                return _periodos.Where(p => p.Anterior == loPeriodo.Ejercicio)
                .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Same test as GetPeriodoAnteriorAl but as a boolean; true only when both the code and its
        /// predecessor are loaded.
        /// </summary>
        public bool ExisteEjercicioAnteriorAl(string tcEjercicio)
        {
            var loPeriodo = GetPeriodo(tcEjercicio);
            return ((loPeriodo != null)
                && (_periodos.Where(p => p.Ejercicio == loPeriodo.Anterior).Count() > 0));
        }

        public bool ExisteEjercicioPosteriorAl(string tcEjercicio)
        {
            var loPeriodo = GetPeriodo(tcEjercicio);
            return ((loPeriodo != null)
                && (_periodos.Where(p => p.Anterior == loPeriodo.Ejercicio).Count() > 0));
        }

        /// <summary>
        /// Returns the code of the first loaded period whose inclusive range contains the date, or
        /// an empty string. Time of day counts: with PeriodoFin at 31/12 00:00, a date of 31/12
        /// 10:00 falls outside.
        /// </summary>
        public string ObtenerPeriodoDeLaFecha(DateTime fecha)
        {
            var loPeriodo = _periodos.Where(p => p.PerteneceAlPeriodo(fecha)).FirstOrDefault();
            if (loPeriodo == null)
            {
                return string.Empty;
            }

            return Convert.ToString(loPeriodo.Ejercicio);
        }
    }

    public class PeriodoItem
    {
        /// <summary>
        /// Shared by all items; every item built with the four-argument constructor replaces it
        /// with a new PeriodosDA.
        /// </summary>
        private static ewbase.DataAccess.IPeriodosDA AccesoDatos;

        public string Ejercicio { get; set; }
        public DateTime PeriodoIni { get; set; }
        public DateTime PeriodoFin { get; set; }
        public string Anterior { get; set; }

        /// <summary>
        /// Trailing spaces are trimmed from both codes so the comparisons in Periodos match padded
        /// database values; a null code throws here.
        /// </summary>
        public PeriodoItem(string tcEjecicio, DateTime tdPeriodoIni, DateTime tdPeriodoFin, string tcAnterior)
            : this(new DataAccess.PeriodosDA())
        {
            this.Ejercicio = tcEjecicio.TrimEnd();
            this.PeriodoIni = tdPeriodoIni;
            this.PeriodoFin = tdPeriodoFin;
            this.Anterior = tcAnterior.TrimEnd();
        }
        public PeriodoItem(ewbase.DataAccess.IPeriodosDA da)
        {
            AccesoDatos = da;
        }

        /// <summary>
        /// Builds an inclusive SQL range, with the date literals formatted by the data layer. The
        /// alias is concatenated as is, so it must carry its own separator: ("f.", "fecha") gives
        /// f.fecha &gt;= &lt;ini&gt; AND f.fecha &lt;= &lt;fin&gt;.
        /// </summary>
        public string ToFilterString(string tcAlias, string tcCampo)
        {
            return tcAlias + tcCampo +
                " >= " + AccesoDatos.SQLString(this.PeriodoIni) +
                " AND " +
                tcAlias + tcCampo +
                " <= " + AccesoDatos.SQLString(this.PeriodoFin);
        }

        /// <summary>
        /// Inclusive at both ends, comparing the full DateTime values, time included.
        /// </summary>
        public bool PerteneceAlPeriodo(DateTime tdFecha)
        {
            return (tdFecha.CompareTo(PeriodoIni) >= 0) && (tdFecha.CompareTo(PeriodoFin) <= 0);
        }
    }
    
    /// <summary>
    /// Read-only snapshot of a process's progress: sender, status text, percentage and optional
    /// operation name, all fixed at construction. The percentage is stored as given, with no range
    /// check.
    /// </summary>
    public class ProgresoProceso
    {
        public object _Sender { get; private set; }
        public string _Estado { get; private set; }
        public int _Porcentage { get; private set; }
        public string _Operacion { get; private set; }


        public ProgresoProceso(object toSender, string tcEstado, int tnPorcentaje, string tcOperacion = "")
        {
            _Sender = toSender;
            _Estado = tcEstado;
            _Porcentage = tnPorcentaje;
            _Operacion = tcOperacion;
        }
    }

    /// <summary>
    /// String settings start as empty strings, the port at 0 and Windows authentication off.
    /// </summary>
    public class RegCfgCliSrv
    {
        public string _User { get; set; } = "";
        public string _Password { get; set; } = "";
        public string _Ip { get; set; } = "";
        public string _Comunes { get; set; } = "";
        public string _Server { get; set; } = "";

        public int _Port { get; set; }
        public string _Odbc { get; set; } = "";
        public bool _AutWin { get; set; }

        /// <summary>
        /// A blank or whitespace password gives an empty string. Any other value is passed through
        /// FUNCTIONS._Encripta with a fixed key, and the result is trimmed and lowercased.
        /// </summary>
        public string _PasswordDesencript()
        {
            var lcRetVal = _Password;
            if (string.IsNullOrWhiteSpace(lcRetVal))
            {
                return "";
            }
            else
            {
                return FUNCTIONS._Encripta(lcRetVal, "ENCRYPTION_KEY_PLACEHOLDER").Trim().ToLower();
            }
        }
    }
}
