using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using brinoria.db;
using Xunit;

namespace Tests.brinoriadb
{
    /// <summary>
    /// Statements on the persistent connection, an add-on's database compared with its new copy,
    /// field widths in add-on databases and the index columns the updater reads. No SQL Server: statements are captured at DB._SQLEXEC_Before; those the test
    /// answers go on to the query cache, a statement holding _cDejarPasar goes on to its
    /// connection, and the rest are cancelled.
    /// </summary>
    public class DBPersistenciaIndicesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<string, string, object[][]>> _lstRespuestas = new List<Tuple<string, string, object[][]>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, DB._TableInformationSchema> _dicCacheSchema = DB._dicCacheSchema;
        private readonly string _cConexion = DB.Conexion;
        private readonly SqlConnection _oPersist = DB._oPersistConnection;
        private readonly string _cLog = Path.GetTempFileName();
        private string _cDejarPasar = "";

        public DBPersistenciaIndicesTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "ZALLAVIASYS", "[ZALLAVIASYS].dbo." }, { "MIADDON", "[ADDON1].dbo." } };
            DB._dicCacheSchema = new Dictionary<string, DB._TableInformationSchema>();
            foreach (string lcAlias in new[] { "GESTION", "MIADDON", "ADDON1" })
                DB._RefreshShema(lcAlias);
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            foreach (string lcAlias in new[] { "GESTION", "MIADDON", "ADDON1" })
                DB._RefreshShema(lcAlias);
            DB._oAliasDB = _oAliasDB;
            DB._dicCacheSchema = _dicCacheSchema;
            DB.Conexion = _cConexion;
            DB._oPersistConnection = _oPersist;
            File.Delete(_cLog);
        }

        /// <summary>
        /// A statement containing tcTexto gets these rows (columns typed as the first row's values);
        /// with no column list, its columns are the names the statement gives them ("... AS
        /// indice_id"), as the server would answer.
        /// </summary>
        private void Responder(string tcTexto, string tcColumnas, params object[][] taFilas)
        {
            _lstRespuestas.Add(Tuple.Create(tcTexto, tcColumnas, taFilas));
        }

        private void Columnas(string tcTabla, params object[][] taFilas)
        {
            Responder("INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + tcTabla + "'",
                      "COLUMN_NAME,DATA_TYPE,CHARACTER_MAXIMUM_LENGTH,NUMERIC_PRECISION,NUMERIC_SCALE,COLUMN_DEFAULT,IS_NULLABLE", taFilas);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            string lcSql = tcSql;
            var loRespuesta = _lstRespuestas.FirstOrDefault(r => lcSql.Contains(r.Item1));
            if (loRespuesta != null)
            {
                var ldt = new DataTable();
                string[] laColumnas = loRespuesta.Item2?.Split(',') ?? Regex.Matches(lcSql, @"\bAS (\w+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                for (int i = 0; i < laColumnas.Length; i++)
                    ldt.Columns.Add(laColumnas[i], loRespuesta.Item3.Length == 0 || loRespuesta.Item3[0].Length <= i || loRespuesta.Item3[0][i] is DBNull ? typeof(string) : loRespuesta.Item3[0][i].GetType());
                foreach (object[] laFila in loRespuesta.Item3)
                    ldt.Rows.Add(laFila);
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            }
            tlOk = loRespuesta != null || (_cDejarPasar.Length > 0 && tcSql.Contains(_cDejarPasar));
        }

        private static object Llamar(Type toTipo, object toObjeto, string tcMetodo, params object[] taArgumentos)
        {
            return toTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(toObjeto, taArgumentos);
        }

        private sage._50.SetupInstalAddons Instalacion(string tcBdCopia, string tcBd)
        {
            var loInstalar = new sage._50.SetupInstalAddons((sage._50.SetupAddons)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(sage._50.SetupAddons)));
            foreach (var loCampo in new Dictionary<string, object> { { "AddonNombreVis", "MIADDON" }, { "AddonBdCopia", tcBdCopia }, { "AddonBaseDatos", tcBd }, { "ExisteModulos", true }, { "_FileLog", _cLog } })
                typeof(sage._50.SetupInstalAddons).GetField(loCampo.Key, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loInstalar, loCampo.Value);
            return loInstalar;
        }

        // 119 item 1: the updater turns persistence on to keep its ## table between statements; its
        // statements then go through the persistent connection (here it cannot open: no server).
        [Fact]
        public void TablaTemporalDelActualizador_SusSentenciasVanPorLaConexionPersistente()
        {
            DB.Conexion = "";
            DB._oPersistConnection = null;
            _cDejarPasar = "##tempActTable_";
            SqlConnection loConexionAlFallar = null;
            string lcRutaInstall = global::Instalador.Clases.Params._Rutainstall;
            string lcCarpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(lcCarpeta, "version"));
            File.WriteAllText(Path.Combine(lcCarpeta, "version", "acttables.json"), "[{\"DBAlias\":\"gestion\",\"Tabla\":\"articulo\",\"Estructura\":\"1\",\"Indices\":\"1\",\"Contenido\":\"1\"}]");
            global::Instalador.Clases.Params._Rutainstall = lcCarpeta;
            var loVerificar = new global::Instalador.Clases.VerificarTablas();
            loVerificar._Error += ex => loConexionAlFallar = loConexionAlFallar ?? DB._oPersistConnection;

            try
            {
                Assert.False(loVerificar._UpdateSageSYS("gestion", "2024ab", new List<global::Instalador.Clases.Tabla>()));
            }
            finally
            {
                global::Instalador.Clases.Params._Rutainstall = lcRutaInstall;
                Directory.Delete(lcCarpeta, true);
            }

            Assert.Contains(_lstSql, s => s.Contains("CREATE TABLE [ZALLAVIASYS].dbo.##tempActTable_"));
            Assert.NotNull(loConexionAlFallar);
            Assert.False(DB._Persist);
        }

        // 119 item 2: the copy's keys carry the copy's name; the add-on's database already has its
        // own key on ARTICULO, and CLIENTES gets its key under the add-on database's name.
        [Fact]
        public void CopiaNuevaDelAddon_NoRepiteLaClavePrimaria_YCreaLaQueFaltaConElNombreDeSuBd()
        {
            Responder("FROM [ADDON_COPIA].sys.indexes", null,
                new object[] { "ARTICULO", "pk__addon_copia__articulo__cod", true, (byte)1, (byte)1, "CODIGO" },
                new object[] { "CLIENTES", "pk__addon_copia__clientes__cod", true, (byte)1, (byte)1, "CODIGO" });
            Responder("FROM [ADDON1].sys.indexes", null, new object[] { "ARTICULO", "pk__addon1__articulo__cod", true, (byte)1, (byte)1, "CODIGO" });
            Responder("sys.default_constraints", null);
            Responder("FROM [ADDON1].INFORMATION_SCHEMA.TABLES", "TABLE_NAME", new object[] { "ARTICULO" }, new object[] { "CLIENTES" });

            // CompararBds runs this step once its structure statement has run on the server.
            Llamar(typeof(DB), null, "_CopiarIndices_ValoresDefecto", "ADDON_COPIA", "ADDON1");

            Assert.Equal("ALTER TABLE [ADDON1].[dbo].[CLIENTES] ADD CONSTRAINT [pk__addon1__clientes__cod] PRIMARY KEY CLUSTERED ([CODIGO] ASC)",
                         Assert.Single(_lstSql, s => s.StartsWith("ALTER TABLE") || s.StartsWith("CREATE")));
        }

        // 119 item 3: updating an installed add-on changes a column only where its database's is shorter.
        [Fact]
        public void ActualizarAddon_NoRecortaLasColumnasAmpliadas()
        {
            Llamar(typeof(sage._50.SetupInstalAddons), Instalacion("ADDON_COPIA", "ADDON1"), "CompararBaseDatos");

            string lcSql = Assert.Single(_lstSql, s => s.Contains("ALTER COLUMN"));
            Assert.Contains("OR ISNULL(d.CHARACTER_MAXIMUM_LENGTH, 0) < ISNULL(o.CHARACTER_MAXIMUM_LENGTH, 0) " +
                            "OR ISNULL(d.NUMERIC_PRECISION, 0) < ISNULL(o.NUMERIC_PRECISION, 0) OR ISNULL(d.NUMERIC_SCALE, 0) < ISNULL(o.NUMERIC_SCALE, 0);", lcSql);
        }

        // 119 item 4: a new add-on installed in a group with widened keys reads its own CONFIG (its
        // DB column holds the add-on's alias) and takes the group's width.
        [Fact]
        public void AddonNuevo_TomaLaAnchuraAmpliadaDeLasClavesDeSuPropiaConfig()
        {
            Responder("FROM [COMU0001].dbo.CONFIG", "CLAVE,DB,FICHERO,NOMBRE,MINLONG,MAXLONG,DEFECTO,IZQDER", new object[] { "CLIENTES", "GESTION", "CLIENTES", "CODIGO", 8, 15, "0", 1 });
            Responder("FROM [ADDON1].dbo.CONFIG", "CLAVE,DB,FICHERO,NOMBRE,MINLONG,MAXLONG,DEFECTO,IZQDER", new object[] { "CLIENTES", "MIADDON", "CLI_EXT", "CLIENTE", 8, 15, "0", 2 });
            Columnas("CLIENTES", new object[] { "CODIGO", "char", 10, DBNull.Value, DBNull.Value, DBNull.Value, "NO" });
            Columnas("CLI_EXT", new object[] { "CLIENTE", "char", 8, DBNull.Value, DBNull.Value, DBNull.Value, "NO" });
            Responder("[2024AB].INFORMATION_SCHEMA.TABLES", "TABLE_NAME,TABLE_TYPE", new object[] { "CLIENTES", "BASE TABLE" });
            Responder("[ADDON1].INFORMATION_SCHEMA.TABLES", "TABLE_NAME,TABLE_TYPE", new object[] { "CLI_EXT", "BASE TABLE" });
            Responder("From [2024AB].dbo.programs", "nombre,numero", new object[] { "MIADDON", 10 });

            Llamar(typeof(sage._50.SetupInstalAddons), Instalacion("", "ADDON1"), "CrearBaseDatos");

            Assert.Contains("ALTER TABLE [ADDON1].dbo.CLI_EXT ALTER COLUMN [CLIENTE] char(10) NOT NULL", _lstSql);
        }

        // 119 item 5: the field-width screen widens a key that only an add-on's CONFIG lists.
        [Fact]
        public void PantallaDeAnchuras_AmpliaUnaClaveQueSoloListaLaConfigDeUnAddon()
        {
            Responder("FROM [COMU0001].dbo.MODULOS", "NOMBRE,NOM_CONEX", new object[] { "MIADDON", "ADDON1" });
            Responder("[ADDON1].INFORMATION_SCHEMA.TABLES", "TABLE_NAME,TABLE_TYPE", new object[] { "CONFIG", "BASE TABLE" }, new object[] { "SER_EXT", "BASE TABLE" });
            Responder("FROM [ADDON1].dbo.CONFIG", "CLAVE,DB,FICHERO,NOMBRE,MINLONG,MAXLONG,DEFECTO,IZQDER", new object[] { "SERIE_ADDON", "MIADDON", "SER_EXT", "SERIE", 15, 30, "", 1 });
            Columnas("SER_EXT", new object[] { "SERIE", "char", 15, DBNull.Value, DBNull.Value, DBNull.Value, "NO" });
            var loCampo = new sage._50.CambioAnchuraCampos.Campo { _Nombre = "SERIE_ADDON", _AnchoActual = 15, _AnchoNuevo = 20, _RellenoIzqDer = 1 };

            loCampo._CambiarAnchura();

            Assert.Contains("ALTER TABLE [ADDON1].dbo.SER_EXT ALTER COLUMN [SERIE] char(20) NOT NULL", _lstSql);
        }

        // 117 item 1: the update wizard's database comparison reads each index's id and whether it is unique.
        [Fact]
        public void ComparacionDelActualizador_LeeElIdYSiEsUnicoDeCadaIndice()
        {
            Responder("sys.indexes", null);
            var loInfo = new global::Instalador.Clases.InfoBd("gestion", "2024ab", default(global::Instalador.TipoBd)) { _bdOrigen = "2024ab_origen" };

            Assert.Null(Record.Exception(() => new global::Instalador.Clases.ComparaBd()._CompareBds(loInfo, null, new List<global::Instalador.Clases.Tabla>())));
            Assert.Equal(2, _lstSql.Count(s => s.Contains("AS indice_id") && s.Contains("AS indice_unico")));
        }
    }
}
