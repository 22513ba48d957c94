using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.db;
using gardenix.portalcli.Negocio.Clases;
using Xunit;

namespace Tests.GardenixPortalcli
{
    /// <summary>
    /// The company links of a group of companies as the group screen (UserEmpresas, outside the
    /// wizard) loads them. Statements are captured at DB._SQLEXEC_Before; the
    /// group's years and modules are answered from the program's query cache.
    /// </summary>
    public class PortalcliGruposEmpresasTests : IDisposable
    {
        private const string SqlEjercicios = "SELECT [any], conexion, predet FROM [COMU0002].dbo.ejercici ORDER BY [any]";
        private const string SqlModulos = "SELECT nombre, nom_conex FROM [COMU0002].dbo.modulos WHERE nom_conex != ''";
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;

        public PortalcliGruposEmpresasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "PORTALCLI", "[PORT0001].dbo." } };
            DB.DbComunes = "COMU0001";
            var ldtEjercicios = new DataTable();
            ldtEjercicios.Columns.Add("any", typeof(string));
            ldtEjercicios.Columns.Add("conexion", typeof(string));
            ldtEjercicios.Columns.Add("predet", typeof(bool));
            ldtEjercicios.Rows.Add("2024", "2024XY", true);
            var ldtModulos = new DataTable();
            ldtModulos.Columns.Add("nombre", typeof(string));
            ldtModulos.Columns.Add("nom_conex", typeof(string));
            ldtModulos.Rows.Add("PORTALCLI", "PORT0002");
            DB._SetTimeCacheTo(1);
            MemoryCache.Default.Set(SqlEjercicios, ldtEjercicios, DateTimeOffset.Now.AddMinutes(1));
            MemoryCache.Default.Set(SqlModulos, ldtModulos, DateTimeOffset.Now.AddMinutes(1));
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
        }

        /// <summary>What the cache holds is answered from it; the rest is cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        // Viewing group 0002 in the group screen lists that group's saved links, of every user.
        [Fact]
        public void FueraDelAsistente_SeCarganLosEnlacesDelGrupoDeTodosLosUsuarios()
        {
            var loEmpConnect = new EmpConnect(new CfgPortalCli());
            // As UserEmpresas.LoadEmpConnect sets them before loading.
            loEmpConnect._Grupo = "0002";
            loEmpConnect._Asistente = false;

            loEmpConnect._Load();

            string lcSql = _lstSql.Single(s => s.Contains("EMPCONNECT"));
            Assert.Contains("FROM [PORT0002].dbo.EMPCONNECT ec", lcSql);
            Assert.Contains("[2024XY].dbo.EMPRESA", lcSql);
            Assert.Contains("[COMU0002].dbo.USUARIOS u ON u.codigo = ec.usuario", lcSql);
            Assert.DoesNotContain("@Usuario", lcSql);
        }
    }
}
