using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.brinoriadb
{
    /// <summary>
    /// DB's statements, parameters and answers as its first-commit callers use them. No
    /// SQL Server: statements are captured at DB._SQLEXEC_Before; those the test answers come from
    /// the program's query cache (DB._SetTimeCacheTo), the rest are cancelled.
    /// </summary>
    public class DBLlamadoresExecTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly Dictionary<string, DB._TableInformationSchema> _dicCacheSchema = DB._dicCacheSchema;
        private readonly Dictionary<string, DB._ModuloSchema> _dicCacheModulos = DB._dicCacheModulos;
        private readonly string _cComunes = DB.DbComunes, _cEjercicio = DB.Ejercicio_EW, _cGrNuevo = GrupoempTools._DbComunesGrNuevo;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wa_consolid" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
        private string _cDejarPasar = "";

        public DBLlamadoresExecTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "IMEXASI", "[IMEXASI].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2023", "[2023AB].dbo." }, { "2024", "[2024AB].dbo." } };
            DB._dicCacheSchema = new Dictionary<string, DB._TableInformationSchema>();
            DB._dicCacheModulos = new Dictionary<string, DB._ModuloSchema>();
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wa_consolid", new[] { "01" });
            sage._50.main_s50.RegisterTypesDependencyInjector();
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB._dicCacheSchema = _dicCacheSchema;
            DB._dicCacheModulos = _dicCacheModulos;
            DB.DbComunes = _cComunes;
            DB.Ejercicio_EW = _cEjercicio;
            GrupoempTools._DbComunesGrNuevo = _cGrNuevo;
            DB._VarGlob.Remove("wl_azure_environment");
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oSesion;
            foreach (KeyDiccionarioLenCampos leCampo in new[] { KeyDiccionarioLenCampos.wn_digitos, KeyDiccionarioLenCampos.wn_tarifas })
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(leCampo);
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        /// <summary>What the cache holds is answered from it (or the statement let through); the rest is cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = MemoryCache.Default.Contains(tcSql) || (_cDejarPasar.Length > 0 && tcSql.Contains(_cDejarPasar));
        }

        private static void Respuesta(string tcSql, string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
        }

        private static object Privado(Type ttTipo, object toObjeto, string tcMetodo, params object[] taArgs)
        {
            return ttTipo.GetMethod(tcMetodo, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toObjeto, taArgs);
        }

        // Item 1: the trial balance orders each year's rows by its first column (ORDER BY 1, the
        // account), so the year DB adds goes after the caller's columns.
        [Fact]
        public void BalanceDeSumasYSaldos_OrdenaPorLaCuentaEnCadaEjercicio()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 8);
            // With no rows answered it stops after its queries, where it adds its computed columns.
            Record.Exception(() => new brinoria.contabilidad.BalanceDeSumasYSaldos { _Ejercicios = new[] { "2023", "2024" } }._DataTable());

            var laBalance = _lstSql.Where(s => s.Contains("ORDER BY 1")).ToList();
            Assert.NotEmpty(laBalance);
            Assert.All(laBalance, s => Assert.StartsWith("SELECT LEFT(C.CODIGO,", s.TrimStart()));
        }

        // Item 2: sales by detail over two years ties each year's till header to that year.
        [Fact]
        public void VentasDetalleDeVariosEjercicios_CadaAnyoFiltraPorElSuyo()
        {
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_tarifas, 4);
            new brinoria.listados.Listados.VentasDetalle { _Ejercicios = new[] { "2023", "2024" } }._DataTable();

            var laVentas = _lstSql.Where(s => s.Contains("coalesce(Tc.ejercicio")).ToList();
            Assert.Equal(2, laVentas.Count);
            Assert.Contains("coalesce(Tc.ejercicio, '2023') = '2023'", laVentas[0]);
            Assert.Contains("coalesce(Tc.ejercicio, '2024') = '2024'", laVentas[1]);
        }

        // Item 3: 061's fixed-asset plan sends its percentages as the program's culture writes them
        // (ToString("F6")). DB converts a parameter only on an open connection, which no test has,
        // so the conversion of that value is run alone; SQLString's form stays as it was.
        [Fact]
        public void PorcentajeDelPlanDeAmortizacion_ConComaDecimal_NoSeMultiplica()
        {
            CultureInfo loCultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                Func<string, object> loValor = c => typeof(DB).GetMethod("_ValorParametro", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { new DB.QueryParams("@PorCont", c, SqlDbType.Decimal) });

                Assert.Equal(12.5m, loValor(12.5m.ToString("F6")));
                Assert.Equal(12.5m, loValor(DB.SQLString(12.5m)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = loCultura;
            }
        }

        // Item 4: the pro-rata history is inserted with "NULL" for its missing dates. The statement
        // runs in the thread's transaction on a connection that is not open, so it gets past its
        // parameters and stops only where SQL Server would take it.
        [Fact]
        public void HistoricoDeProrrataSinFechas_LlegaAlServidor()
        {
            int lnHilo = Thread.CurrentThread.ManagedThreadId;
            DB._oTrans[lnHilo] = new DB.Transac { _oConexionTransaccion = new SqlConnection() };
            _cDejarPasar = "HISTPRTPRC";
            try
            {
                bool llOk = new gardenix.amortiza.DataAccess.Clases.AsientoCierreRegularizacionProrrataAmortizacionDA()
                    .InsertarHistoricoPrcProrrata("01", "2024", new DateTime(2024, 12, 31), "10:00", false, null, false, null, 1, 12.5m);

                Assert.False(llOk);
                Assert.IsType<InvalidOperationException>(DB.Error_Message_Exception);
            }
            finally
            {
                DB._oTrans.Remove(lnHilo);
            }
        }

        // Item 7: the journal import's history of entries (HIST_ASI) is bulk loaded from columns
        // named after the import's properties, so DB reads the destination's columns to map them.
        [Fact]
        public void HistoricoDeAsientosImportados_LeeLasColumnasDelDestino()
        {
            var loImportacion = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(gardenix.imexasi.Negocio.Clases.ImportacionXDiario));
            typeof(gardenix.imexasi.Negocio.Clases.ImportacionXDiario).GetField("_dicImpAsientos", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(loImportacion, new Dictionary<int, string> { { 1, "ASI1" } });

            Privado(loImportacion.GetType(), loImportacion, "_SaveAsi", "OP1");

            Assert.Contains("SELECT TOP 0 * FROM [IMEXASI].dbo.HIST_ASI", _lstSql);
        }

        // Item 10: loading a group's aliases (as the session and the new group's key lengths do)
        // leaves the modules to CargarBDs_modulos, and names every group's COMU database, which a
        // single-year restore reads the destination group's years from.
        [Fact]
        public void AliasDelGrupo_SinModulosRepetidos_YConLaComunDeCadaGrupo()
        {
            Respuesta("SELECT codigo FROM [ZALLAVIASYS].dbo.gruposemp", "codigo", new object[] { "0001" }, new object[] { "0002" });
            Respuesta("SELECT [any], conexion, predet FROM [COMU0002].dbo.ejercici ORDER BY [any]", "any,conexion,predet", new object[] { "2024", "2024XY", true });
            Respuesta("SELECT [any], conexion, predet FROM [COMU0001].dbo.ejercici ORDER BY [any]", "any,conexion,predet", new object[] { "2024", "2024AB", true });
            Respuesta("SELECT * FROM [COMU0002].dbo.MODULOS", "nombre,nom_conex", new object[] { "TPV", "TPV0002" });
            Respuesta("SELECT nombre, nombre2, nom_conex, activo, visible, instalado  FROM [COMU0002].dbo.MODULOS WHERE nombre != 'EWTOOLS'  Order by nombre ",
                "nombre,nom_conex", new object[] { "TPV", "TPV0002" });
            Respuesta("select [any] as ano, conexion, predet from [COMU0002].dbo.ejercici", "ano,conexion,predet", new object[] { "2024", "2024XY", true });

            GrupoempTools._DbComunesGrNuevo = "COMU0002";
            Assert.Null(Record.Exception(() => Privado(typeof(GrupoempTools), null, "CrearGrupo_Longitudes")));

            DB._Cargar_Alias_DB("COMU0001");
            var loGrupo = new brinoria.ewbase.GrupoEmpresa();
            loGrupo._Codigo = "0002";
            Assert.Equal(new[] { "Todos", "2024" }, loGrupo._Ejercicios);
        }

        // Item 13: creating a group switches on the Azure option by the wl_ flag the program keeps
        // in lower case; not set, it reads false.
        [Fact]
        public void OpcionesDelNuevoGrupo_LeenElFlagDeAzure()
        {
            Privado(typeof(GrupoempTools), null, "CrearGrupo_AjustarDatos_TablaComunes", "OPCEMP", "COMU0002");
            DB._SetVariable("wl_azure_environment", true);
            Privado(typeof(GrupoempTools), null, "CrearGrupo_AjustarDatos_TablaComunes", "OPCEMP", "COMU0002");

            var laOpciones = _lstSql.Where(s => s.Contains("SET ESTADO = 1") && s.Contains("TIPO_OPC = 9003")).ToList();
            Assert.Equal(2, laOpciones.Count);
            Assert.DoesNotContain("TIPO_OPC = 9050", laOpciones[0]);
            Assert.Contains("TIPO_OPC = 9050", laOpciones[1]);
        }

        // The lot ledger sends its queries from several threads at once (Lote._Cuenta_Corriente_Lotes):
        // each thread gets the answer to its own statement.
        [Fact]
        public void ConsultasDeVariosHilos_CadaUnaRecibeSuRespuesta()
        {
            for (int i = 0; i < 200; i++)
                Respuesta("SELECT N FROM [2024AB].dbo.HILOS WHERE N = " + i, "N", new object[] { i });
            var lstMalas = new System.Collections.Concurrent.ConcurrentBag<int>();
            System.Threading.Tasks.Parallel.For(0, 200, i =>
            {
                DB.SQLExec("SELECT N FROM [2024AB].dbo.HILOS WHERE N = " + i, out DataTable ldt);
                if (ldt.Rows.Count != 1 || Convert.ToInt32(ldt.Rows[0][0]) != i)
                    lstMalas.Add(i);
            });
            Assert.Empty(lstMalas);
        }
    }
}
