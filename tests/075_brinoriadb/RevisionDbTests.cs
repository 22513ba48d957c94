using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.db;
using Xunit;

namespace Tests.brinoriadb
{
    /// <summary>
    /// DB members written from their callers, run from those callers. What SQL Server
    /// would answer is the answer the program's query cache (DB._SetTimeCacheTo) holds for the
    /// statement, so nothing reaches a server.
    /// </summary>
    public class RevisionDbTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;

        public RevisionDbTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FCDB].dbo." } };
            DB._SetTimeCacheTo(1);
        }

        public void Dispose()
        {
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasAnterior;
        }

        private static DataTable Respuesta(string tcSql, params string[] taColumnas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in taColumnas)
                ldt.Columns.Add(lcColumna, lcColumna == "PLANTILLAS" ? typeof(int) : typeof(string));
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            return ldt;
        }

        [Fact]
        public void ContadorDePlantillas_LeeCodcomSinCondicion()
        {
            Respuesta("SELECT TOP 1 PLANTILLAS FROM [COMU0001].dbo.CODCOM", "PLANTILLAS").Rows.Add(7);

            using (var loEmpresa = new brinoria.empresa.Empresa())
                Assert.Equal(7, loEmpresa._ContadorPlantilla);
        }

        [Fact]
        public void TerminalSinFilaDeEmpresa_MiraElCertificadoDelTerminal()
        {
            Respuesta("SELECT TOP 1 * FROM [FCDB].dbo.fc_termemp WHERE terminal = 'T9'", "crtf_nomve", "crtf_facve");
            Respuesta("SELECT TOP 1 * FROM [FCDB].dbo.fc_term WHERE codigo = 'T9'", "crtf_nomve", "crtf_facve").Rows.Add("CERT", "01/01/2030");

            object loNoDeclarado = typeof(gardenix.factucert.Negocio.Clases.FunctionsFactuCert)
                .GetMethod("certificadoVerifactuNoDeclaradoTerminal", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { "T9" });

            Assert.Equal(false, loNoDeclarado);
        }

        [Fact]
        public void FechaComoLaEscribeSQLString_EsUnParametroDeFecha()
        {
            // 061's prorrata look-ups pass their dates so; DB converts a parameter only once the
            // connection is open, so the conversion is run alone.
            var loPar = new DB.QueryParams("@fecha", DB.SQLString(new DateTime(2024, 3, 5)), SqlDbType.DateTime);

            object loValor = typeof(DB).GetMethod("_ValorParametro", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { loPar });

            Assert.Equal(new DateTime(2024, 3, 5), loValor);
        }

        [Fact]
        public void RegistroFallidoDeUnTipo_QuedaEnElLogDeErrores()
        {
            string lcCarpeta = Path.Combine(Path.GetTempPath(), "revisiondb_" + Guid.NewGuid().ToString("N"));
            object loAnterior;
            bool llHabia = DB._VarGlob.TryGetValue("wc_iniservidor", out loAnterior);
            DB._SetVariable("wc_iniservidor", lcCarpeta);
            try
            {
                Assert.ThrowsAny<Exception>(() => brinoria.@global.DependencyInjection.DependencyInjector.Instance.Register(null, null));

                string[] laLogs = Directory.Exists(Path.Combine(lcCarpeta, "LOGS")) ? Directory.GetFiles(Path.Combine(lcCarpeta, "LOGS"), "log_error_*") : new string[0];
                Assert.Contains("From null / To null", laLogs.Length == 1 ? File.ReadAllText(laLogs[0]) : "");
            }
            finally
            {
                if (llHabia) DB._SetVariable("wc_iniservidor", loAnterior); else DB._VarGlob.Remove("wc_iniservidor");
                if (Directory.Exists(lcCarpeta)) Directory.Delete(lcCarpeta, true);
            }
        }
    }
}
