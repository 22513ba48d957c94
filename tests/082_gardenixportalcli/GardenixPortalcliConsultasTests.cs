using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using gardenix.portalcli.Negocio.Clases;
using Xunit;

namespace Tests.GardenixPortalcli
{
    /// <summary>
    /// What the portal add-on asks SQL Server for, captured and cancelled at DB._SQLEXEC_Before: the
    /// working user's link of the working company, a user's links in each group of companies (the
    /// group's years answered from the program's query cache, DB._SetTimeCacheTo) and, from the
    /// window of modified entries, the entry of the row's year.
    /// </summary>
    public class GardenixPortalcliConsultasTests : IDisposable
    {
        private const string SqlEjercicios = "SELECT [any], conexion, predet FROM [COMU0001].dbo.ejercici ORDER BY [any]";
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly object _oUsuarioAnterior = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oSesionAnterior = brinoria.usuario.Usuario._This;
        private readonly object _oCodMonedaAnterior = EW_GLOBAL._GetVariable("wc_moneda");
        private readonly brinoria.ewbase.Divisa _oMonedaAnterior = EW_GLOBAL._Moneda;

        public GardenixPortalcliConsultasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "2023", "[2023AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "PORTALCLI", "[PORT0001].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            // The windows are opened by the program's own user (no row of it is read); ANA works.
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "ANA");
            // No currency of the company is read yet: the entry reads none of its fields.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_moneda", "");
            EW_GLOBAL._Moneda = null;
            var ldtEjercicios = new DataTable();
            ldtEjercicios.Columns.Add("any", typeof(string));
            ldtEjercicios.Columns.Add("conexion", typeof(string));
            ldtEjercicios.Columns.Add("predet", typeof(bool));
            ldtEjercicios.Rows.Add("2024", "2024AB", true);
            DB._SetTimeCacheTo(1);
            MemoryCache.Default.Set(SqlEjercicios, ldtEjercicios, DateTimeOffset.Now.AddMinutes(1));
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oUsuarioAnterior);
            brinoria.usuario.Usuario._This = _oSesionAnterior;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_moneda", _oCodMonedaAnterior);
            EW_GLOBAL._Moneda = _oMonedaAnterior;
        }

        /// <summary>What the cache holds is answered from it; the rest is cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        [Fact]
        public void ElEnlaceEsElDelUsuario_SusValoresVanComoParametros_YElAsientoSeAbreEnSuEjercicio()
        {
            var loEmpConnect = new EmpConnect(new CfgPortalCli());

            // The export permission (UserExportacion) is the one of the working user's link.
            Assert.False(loEmpConnect._UsuarioPermisosExportacion);
            Assert.Contains("ec.usuario = @Usuario", _lstSql.Single(s => s.Contains("EMPCONNECT")));

            // Deleting a user (ExtensionUsuario._Delete) looks up its links in each group.
            _lstSql.Clear();
            loEmpConnect._GetRelacionByUsuario("PEPE", "");
            Assert.DoesNotContain("PEPE", _lstSql.Single(s => s.Contains("EMPCONNECT")));

            // "Ver asiento" on a modified entry of 2023 opens it from that year's accounts.
            var loTabla = new DataTable();
            loTabla.Columns.Add("asiento", typeof(int));
            loTabla.Columns.Add("referencia", typeof(string));
            loTabla.Columns.Add("concepto", typeof(string));
            loTabla.Columns.Add("fecha", typeof(DateTime));
            loTabla.Columns.Add("ejercicio", typeof(string));
            var loAsientos = new List<AsientoModificado> { new AsientoModificado(loTabla.Rows.Add(12, "F-1", "Factura 1", new DateTime(2023, 3, 1), "2023")) };
            _lstSql.Clear();
            Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new gardenix.portalcli.Visual.Forms.FormAsientosModificados(loAsientos, "Asientos modificados"))
                {
                    loForm.Show();
                    ((Button)loForm.Controls.Find("ewbuttonVerAsiento", true).Single()).PerformClick();
                }
                return null;
            });
            Assert.Contains(_lstSql, s => s.Contains("FROM [2023AB].dbo.ASIENTOS A") && s.Contains("A.EMPRESA = '01' AND A.NUMERO = 12"));
        }
    }
}
