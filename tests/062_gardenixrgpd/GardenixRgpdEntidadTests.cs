using System;
using System.Collections.Generic;
using System.Linq;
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

    /// <summary>A sensitive field as a module declares it to the RGPD add-on.</summary>
    class CampoSensiblePrueba : brinoria.interficies.IRgpdCampoSensible
    {
        public string _CodigoEntidad { get; set; } = "00000001";
        public string _BaseDeDatos { get; set; } = "GESTION";
        public string _Tabla { get; set; } = "clientes";
        public string _Campo { get; set; } = "email";
        public string _Nombre { get; set; } = "Correo";
        public string _CodigoTratamiento { get; set; } = "01";
        public string _CodigoCategoria { get; set; } = "01";
        public bool _Portable { get; set; } = true;
        public string _CampoInstancia { get; set; } = "codigo";
    }

    /// <summary>
    /// The add-on's writes to its own database (RGPD!ENTIDAD_D, RGPD!TRATAENT), captured and
    /// cancelled at DB._SQLEXEC_Before, as the session's aliases name it.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixRgpdEscriturasTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly object _oEmpresaAnterior = EW_GLOBAL._GetVariable("wc_empresa");
        private readonly object _oUsuarioAnterior = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oSesionAnterior = brinoria.usuario.Usuario._This;

        public GardenixRgpdEscriturasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "RGPD", "[RGPD0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasAnterior;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", _oEmpresaAnterior);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oUsuarioAnterior);
            brinoria.usuario.Usuario._This = _oSesionAnterior;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        // A module declaring a sensitive field: the row goes to the add-on's database, and a
        // declaration that was not stored is reported as failed.
        [Fact]
        public void DeclararUnCampoSensible_SeGuardaEnLaBaseRgpd_YSiNoSeGuardaDevuelveFalse()
        {
            bool llDeclarado = new gardenix.rgpd.rgpd()._DeclararCampoSensible(new CampoSensiblePrueba());

            Assert.False(llDeclarado);
            Assert.Contains(_lstSql, s => s.StartsWith("INSERT INTO [RGPD0001].dbo.entidad_d") && s.Contains("SELECT * FROM [RGPD0001].dbo.entidad_d"));
        }

        // Deleting a customer removes the customer's tracking row in every company, and only that
        // entity's; turning a prospect into a customer moves only this company's prospect row.
        [Fact]
        public void BorrarUnClienteYConvertirUnFuturoCliente_SoloTocanLasFilasDeEsaEntidad()
        {
            var loCliente = new brinoria.cliente.Cliente();
            var loRgpd = new gardenix.rgpd.Negocio.Mantes.ManteExtEntidades(loCliente);
            loCliente._Addons["RGPD"] = loRgpd;
            loCliente._Codigo = "C1";
            loCliente._Load();
            loRgpd._CodigoEntidad = "00000001";

            _lstSql.Clear();
            loCliente._Delete();
            string lcBorrado = _lstSql.Single(s => s.StartsWith("Delete From [RGPD0001].dbo.trataent"));
            Assert.Contains("CODENT = '00000001'", lcBorrado);
            Assert.DoesNotContain("EMPRESA", lcBorrado.ToUpper());

            _lstSql.Clear();
            typeof(gardenix.rgpd.Negocio.Mantes.ManteExtEntidades).GetMethod("OperacionesAdicionalesConvertirEnCliente", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(loRgpd, new object[] { "F1", "C1" });
            Assert.Contains(_lstSql, s => s.StartsWith("UPDATE [RGPD0001].dbo.TRATAENT SET CODENT = '00000001'") && s.EndsWith("WHERE EMPRESA = '01' AND CODENT = '00000002' AND CODIGO = 'F1'"));
        }
    }
}
