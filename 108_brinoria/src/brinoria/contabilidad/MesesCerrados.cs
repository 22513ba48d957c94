/*
 * Keeps each company's accounting months in GESTION.MESES, where each row has a position in the
 * year (CODIGO), a calendar month number (NUMMES), a name (MES) and a closed flag. _Load reads the
 * company's rows, and when they are incomplete or do not start at the period's first month it
 * rebuilds them with _Create, keeping the months that were already closed. _Save writes the closed
 * flags back and then rebuilds the global dictionary "wo_Meses", which maps month number to closed
 * flag. _ComprobarMesCerrado reads that dictionary to decide whether a date falls in a closed
 * month. The static helpers open or close months by loading a fresh instance, changing its rows
 * and saving them.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using System.Windows.Forms;
using System.Runtime;
using System.Collections.Generic;
using System.Linq;
using brinoria.empresa;
using brinoria.contabilidad.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase que gestiona los meses cerrados de la empresa
    /// </summary>
    public class MesesCerrados : IDualShowMode, IDisposable
    {
        /// <summary>
        /// The company code is read from the global "wc_empresa" when the object is built, so an
        /// instance works on that company unless _Empresa is changed before _Load.
        /// </summary>
        private string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        public string _Empresa {
            get { return this._cEmpresa; } 
            set { this._cEmpresa = value; } 
        }
        /// <summary>
        /// Holds the rows loaded by _Load in CODIGO order. _Save, the consecutive check and the
        /// static helpers all work on these rows, and Dispose releases them.
        /// </summary>
        public DataTable _Meses = new DataTable();

        #region .. consructores y estructura de carga .. //
        public MesesCerrados()
        {
        }
        /// <summary>
        /// Cargar los datos de mante
        /// </summary>
        public void _Load()
        {
            // Validating straight after loading means a wrong or missing set of months is rebuilt
            // in the database and read again before _Meses is used.
            this._Meses = _CargaMeses();
            this._Meses = _ValidaMeses(this._Meses);
        }
        #endregion

        /// <summary>
        /// The rows are ordered by CODIGO, which is the month's position in the fiscal year and not
        /// its calendar number.
        /// </summary>
        private DataTable _CargaMeses()
        {
            DataTable loDt = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "MESES")} WHERE empresa = {DB.SQLString(this._cEmpresa)}  ORDER BY codigo ", ref loDt);
            return loDt;
        }

        /// <summary>
        /// Valida que los meses tengan un numero de mes asignado y que el primero sea el primario del ejercicio
        /// </summary>
        /// <param name="toDtMeses"></param>
        private DataTable _ValidaMeses(DataTable toDtMeses)
        {
            DateTime ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            List<int> liNumMeses;

            // The months are rebuilt when any row has NUMMES 0, when there are not exactly twelve
            // rows, or when the first row's month differs from the month of the period start. With
            // no rows, the count test is true and stops the check, so Rows[0] is never read on an
            // empty table.
            if (toDtMeses.AsEnumerable().Where(loRow => Convert.ToInt32(loRow["NUMMES"]) == 0).ToList().Count > 0 ||
                toDtMeses.Rows.Count != 12 || 
                ldPeriodoIni.Month != Convert.ToInt32(toDtMeses.Rows[0]["NUMMES"]))
            {
                //rellena con los meses que tienen marcado cerrado.
                liNumMeses = new List<int>();
                // Only the closed rows matter here, because every other month is recreated as
                // open.
                var loMesesCerrados = toDtMeses.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["CERRADO"])).ToList();
                foreach (var loRow in loMesesCerrados)
                {
                    // Closed months are carried over by name: the MES text is looked up in
                    // _oDicMeses to get its number. A name that is not found gives 0, which
                    // matches no month, so that month comes back open.
                    var ln = _oDicMeses.Where(loMeses => loMeses.Value == Convert.ToString(loRow["MES"]).Trim()).Select(loMeses => loMeses.Key).FirstOrDefault();
                    liNumMeses.Add(ln);
                }

                // _Create deletes and reinserts the company's months using the global split-year
                // flag and the period dates, and the rows are then read again so the returned
                // table matches the database.
                _Create(this._cEmpresa, Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti")), ldPeriodoIni, ldPeriodoFin, liNumMeses);
                toDtMeses = this._CargaMeses();
            }

            return toDtMeses;
        }
        /// <summary>
        /// Guardar los datos del mante
        /// </summary>
        public void _Save()
        {
            // Each row gets its own UPDATE keyed on company and CODIGO, and only the closed flag
            // is written.
            foreach (DataRow oRow in this._Meses.Rows)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "MESES") +  " SET cerrado = " + (Convert.ToBoolean(oRow["cerrado"]) ? DB.SQLTrue() : DB.SQLFalse())  + " WHERE empresa = " + DB.SQLString(this._cEmpresa) + " AND codigo = " + DB.SQLString(oRow["codigo"]));
            }

            // Rebuilding the shared "wo_Meses" dictionary after saving keeps _ComprobarMesCerrado
            // in line with the new flags.
            _CargaMesesEmpresa();
        }

        public static Boolean _ExistenMesesCerrados(string tcCodigoEmpresa = "")
        {
            String lsSql;
            DataTable loDataTable = new DataTable();

            lsSql = string.Format(" SELECT * FROM {0} WHERE CERRADO = {1} ", DB.SQLDatabase("GESTION", "MESES"),DB.SQLTrue());

            // With an empty company code the filter is skipped, so the result is true if any
            // company has a closed month.
            if(string.IsNullOrEmpty(tcCodigoEmpresa) == false)
            {
                lsSql += string.Format(" AND EMPRESA = {0}", DB.SQLString(tcCodigoEmpresa));
            }
            DB.SQLExec(lsSql, ref loDataTable);

            return loDataTable.Rows.Count > 0;
        }

        /// <summary>
        /// Comprobacion de que los meses cerrados son consecutivos de 1 a 12.
        /// </summary>
        /// <returns></returns>
        public Boolean _Comprobacion_Meses_Cerrados_Consecutivos()
        {
            // Starting with the previous month counted as closed lets the first month be closed.
            // The result becomes false when a closed month follows an open one in CODIGO order:
            // for example, closed, closed, open gives true, while open, closed gives false.
            Boolean llMesCerradoAnterior = true;
            Boolean llMesCerrado;
            Boolean llResultado = true;
            foreach (DataRow loRow in this._Meses.Rows)
            {
                llMesCerrado = Convert.ToBoolean(loRow["cerrado"]);
                if(llMesCerrado && (llMesCerradoAnterior == false)) llResultado = false;
                llMesCerradoAnterior = llMesCerrado;
            }
            return llResultado;
        }

        #region .. Intefaz interficies .. //
        public bool _Show()
        {
            frmMesesCerrados loFrm = new frmMesesCerrados();
            loFrm._Show();
            return true;
        }
        public bool _ShowDialog()
        {
            bool lbResultado = false;
            var loFrm = new frmMesesCerrados();
            loFrm._ShowDialog();
            // Only an OK dialog result counts as success.
            if (loFrm.DialogResult == DialogResult.OK)
            {
                lbResultado = true;
            }
            return lbResultado;
        }
        #endregion

        /// <summary>
        /// Releases the loaded month table.
        /// </summary>
        public void Dispose()
        {
            if (this._Meses != null)
            {
                this._Meses.Dispose();
            }
        }

        /// <summary>
        /// Closes every month of the company taken from "wc_empresa" and saves the change.
        /// </summary>
        public static void CerrarTodos()
        {
            AbrirCerrarMeses(true);
        }

        /// <summary>
        /// Opens every month of the company taken from "wc_empresa" and saves the change.
        /// </summary>
        public static void AbrirTodos()
        {
            AbrirCerrarMeses(false);
        }

        public static List<String> ObtenerMesesCerrados()
        {
            using (var loMeses = new MesesCerrados())
            {
                loMeses._Load();

                // The list holds CODIGO values, which are positions in the year and not month
                // numbers, read through _Load, which can itself rebuild the table.
                return loMeses._Meses.AsEnumerable().Where(loRow => Convert.ToBoolean(loRow["CERRADO"])).Select(loRow => Convert.ToString(loRow["CODIGO"])).ToList();
            }
        }

        /// <summary>
        /// The strings are compared with CODIGO, so they must use the same form that
        /// ObtenerMesesCerrados returns.
        /// </summary>
        public static void Cerrar(List<String> toMesesCerrados)
        {
            AbrirCerrarMeses(true, toMesesCerrados);
        }

        /// <summary>
        /// Metodo utilizado para abrir/cerrar todos los meses o los que nos vengan en el parametro toMesesCerrados
        /// </summary>
        /// <param name="tlAbrir">si "true" es cerrar, si "false" es abrir</param>
        /// <param name="toMesesCerrados"></param>
        private static void AbrirCerrarMeses(Boolean tlAbrir, List<String> toMesesCerrados = null)
        {
            using (var loMesesCerrados = new MesesCerrados())
            {
                loMesesCerrados._Load();
                List<DataRow> loMesesMarcar;
                //dependiendo si nos viene parametro #toMesesCerrados, se recorre solo ese o todo.
                if (toMesesCerrados != null)
                {
                    // Codes in the list that match no row are ignored.
                    loMesesMarcar = loMesesCerrados._Meses.AsEnumerable().Where(loRow => toMesesCerrados.Contains(Convert.ToString(loRow["CODIGO"]))).ToList();
                }
                else
                {
                    loMesesMarcar = loMesesCerrados._Meses.AsEnumerable().Cast<DataRow>().ToList();
                }

                //se indica el parametro #tlAbrir en el campo CERRADO del 🡑DataTable🡑 en memorioa de los meses, despues de esto se le pasa al método _Save, que actualiza los cambios en BD.
                loMesesMarcar.ForEach((r) => r.SetField("Cerrado", tlAbrir));
                // _Save writes every row, not only the marked ones, and then reloads the global
                // month dictionary.
                loMesesCerrados._Save();
            }
        }

        public static bool _Create(string tcCodigoEmpresa, Boolean tbEjercicioPartido, DateTime toPeriodoIni,  DateTime toPeriodoFin, List<Int32> toNumMesCerrado = null)
        {
            if (toNumMesCerrado == null) toNumMesCerrado = new List<Int32>();
            string lcSql;
            string lcCerrado;
            Boolean llResultado = true;
            // The DELETE runs on its own here, and it also stays at the start of lcSql, so the
            // final batch runs it again before the inserts.
            lcSql = string.Format("DELETE FROM {0} WHERE EMPRESA = {1} ", DB.SQLDatabase("GESTION", "MESES"), DB.SQLString(tcCodigoEmpresa));
            DB.SQLExec(lcSql);

            if(tbEjercicioPartido == true)
            {
                int lnIniMes = toPeriodoIni.Month;
                int lnFinMes = toPeriodoFin.Month;
                int lnAnio = toPeriodoIni.Year;
                // lnDiff is the number of months from the period's first month to its last. For a
                // period from September to August of the next year: 1*12 + (8 - 9) = 11, so i runs
                // from 9 to 20.
                int lnDiff = ((toPeriodoFin.Year - lnAnio) * 12) + (lnFinMes - lnIniMes);
                int lnCodMes = 1;

                for (int i = lnIniMes; i <= lnIniMes + lnDiff; i++)
                {
                    // This maps i back into 1..12, so 12 and 24 give 12 and 13 gives 1. In the
                    // example above, NUMMES runs 9, 10, 11, 12, 1 … 8 while CODIGO counts 1 to 12.
                    int lnMesActual = i % 12 == 0 ? 12 : i % 12;
                    var lcDescripcionMes = _oDicMeses[lnMesActual];
                    // Every month, including those that wrap into the second calendar year, keeps
                    // its closed flag.
                    lcCerrado = toNumMesCerrado.Contains(lnMesActual) ? DB.SQLTrue() : DB.SQLFalse();
                    lcSql += string.Format("INSERT INTO {0} (EMPRESA, CODIGO, MES, NUMMES, CERRADO) VALUES ({1}, {2}, '{3}', {4}, {5}); ", DB.SQLDatabase("GESTION", "MESES"), DB.SQLString(tcCodigoEmpresa), lnCodMes, lcDescripcionMes, Convert.ToString(lnMesActual).Trim(), lcCerrado);
                    lnCodMes++;
                }
            }
            else
            {
                // In a calendar year the dictionary order gives January to December, and CODIGO
                // and NUMMES both take the month number.
                foreach (var item in _oDicMeses)
                {
                    lcCerrado = toNumMesCerrado.Contains(item.Key) ? DB.SQLTrue() : DB.SQLFalse();

                    lcSql += string.Format("INSERT INTO {0} (EMPRESA, CODIGO, MES, NUMMES, CERRADO) VALUES ({1}, {2}, '{3}', {2}, {4}); ", DB.SQLDatabase("GESTION", "MESES"), DB.SQLString(tcCodigoEmpresa), item.Key, item.Value, lcCerrado);
                }
            }

            // All the inserts go to the database as a single batch.
            llResultado &= DB.SQLExec(lcSql);

            return true;
        }

        /// <summary>
        /// Recreates the month table for every company with all months open, because _Create gets
        /// no list of closed months. The result is the AND of the _Create calls.
        /// </summary>
        public static bool _RefreshData(bool tbEjercicioPartido, DateTime toPeriodoIni, DateTime toPeriodoFin)
        {
            Boolean llResultado = true;

            DataTable loTablaEmpresas = Empresa._GetEmpresas();
            foreach (DataRow loRow in loTablaEmpresas.Rows)
            {
                llResultado &= _Create(Convert.ToString(loRow["CODIGO"]), tbEjercicioPartido, toPeriodoIni, toPeriodoFin);
            }

            return llResultado;
        }

        public static bool _ComprobarMesCerrado(DateTime toFecha)
        {
            bool Resultado = false;
            int mes;
            DateTime ldFechaFin;
            DateTime ldFechaInicio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

            ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            // Dates after the period end always return false. Only the month is looked up, so the
            // year of the date has no effect, and a month missing from the dictionary also gives
            // false.
            if (toFecha <= ldFechaFin)
            {
                mes = toFecha.Month;
                // The dictionary is built the first time it is needed.
                if (EW_GLOBAL._GetVariable("wo_Meses") == null)
                {
                    _CargaMesesEmpresa();
                }

                Dictionary<int, bool> loDiccionarioMesesCerrados = (Dictionary<int, bool>)EW_GLOBAL._GetVariable("wo_Meses");
                if (loDiccionarioMesesCerrados.ContainsKey(mes))
                {
                    Resultado = loDiccionarioMesesCerrados[mes];
                }
            }

            return Resultado;
        }

        public static void _Reload()
        {
            // Clearing the global first makes the next read come from the database.
            EW_GLOBAL._SetVariable("wo_Meses", null);
            _CargaMesesEmpresa();
        }

        private static void _CargaMesesEmpresa()
        {
            MesesCerrados loMeses = new MesesCerrados();
            // _Load here can also rebuild the company's months. ToDictionary throws if two rows
            // share the same NUMMES.
            loMeses._Load();
            Dictionary<int, bool> loDiccionarioMeses = loMeses._Meses.AsEnumerable()
                   .ToDictionary<DataRow, int, bool>(
                       row => row.Field<int>("NUMMES"),
                       row => row.Field<bool>("CERRADO"));
            EW_GLOBAL.ValorEnClave_VarGlob("wo_Meses", loDiccionarioMeses);
        }

        /// <summary>
        /// Maps each month number to the name stored in MES. _Create uses it to write names, and
        /// _ValidaMeses uses it to turn names back into numbers.
        /// </summary>
        private static Dictionary<int, string> _oDicMeses = new Dictionary<int, string>()
        {
            { 1, "ENERO" },
            { 2, "FEBRERO" },
            { 3, "MARZO" },
            { 4, "ABRIL" },
            { 5, "MAYO" },
            { 6, "JUNIO" },
            { 7, "JULIO" },
            { 8, "AGOSTO" },
            { 9, "SEPTIEMBRE" },
            { 10, "OCTUBRE" },
            { 11, "NOVIEMBRE" },
            { 12, "DICIEMBRE" }
        };
        
    }
}
