using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.@global;
using Xunit;

namespace Tests.GardenixRgpd
{
    /// <summary>
    /// The RGPD page of the customer screen as 108's maintenance drives its extensions (the Before
    /// and After passes of ewMante): showing a customer and deleting it reach the page's own row in
    /// RGPD!TRATAENT, captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    public class GardenixRgpdEntidadTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly object _oUsuarioAnterior = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oSesionAnterior = brinoria.usuario.Usuario._This;

        public GardenixRgpdEntidadTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "RGPD", "[RGPD0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            // The session's user: the program's own one, no row of it is read.
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasAnterior;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oUsuarioAnterior);
            brinoria.usuario.Usuario._This = _oSesionAnterior;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void MostrarYBorrarUnCliente_LeeYBorraSuTratamiento()
        {
            var loCliente = new brinoria.cliente.Cliente();
            // The module's extension of an entity's screen (EstadoRGPDActivo._Extension).
            loCliente._Addons["RGPD"] = new gardenix.rgpd.Negocio.Mantes.ManteExtEntidades(loCliente);

            // A code typed on the screen (FormMante.LoadAndBinding).
            loCliente._Codigo = "C1";
            loCliente._Load();
            Assert.Contains(_lstSql, s => s.StartsWith("Select CODENT, CODIGO, EMPRESA, TRATAMIE") && s.Contains("From [RGPD0001].dbo.trataent"));

            _lstSql.Clear();
            loCliente._Delete();
            Assert.Contains(_lstSql, s => s.StartsWith("Delete From [RGPD0001].dbo.trataent"));
        }
    }
}
