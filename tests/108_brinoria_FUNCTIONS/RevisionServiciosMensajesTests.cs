using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using Xunit;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// FUNCTIONS.Servicios members read the tables, columns and settings that the
    /// first commit's own code uses for the same data; statements are captured and cancelled at
    /// DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    public class RevisionServiciosMensajesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        // Read before a test sets wc_usuario and registers the types: the first read of Usuario
        // makes the session's user (Usuario._This) from them, and Dispose puts back this one.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public RevisionServiciosMensajesTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void CondicionDeMenu_EvaluarCondicionPreguntaPorLaOpcion()
        {
            // Menu 5461 "Autofacturas" carries 'wl_autofacturacompras || EvaluarCondicion' (073's
            // release): the second part is FunctionsDA.EvaluarCondicion of the menu's id.
            Global("wl_autofacturacompras", false);
            Global("wc_empresa", "01");
            Assert.False(brinoria.objetos.Menu50._EvaluarCondicion("wl_autofacturacompras || EvaluarCondicion", "5461"));
            Assert.Contains(_lstSql, s => s.Contains("[2024AB].dbo.AUTOFACTUR") && s.Contains("WHERE EMPRESA = @empresa"));
        }

        [Fact]
        public void Comunicados_LeenLasTablasYCamposDeSusDestinatariosYPlantillas()
        {
            // Members called by the mailing's recipients page and grid (protected steps of
            // screens bound to a mailing read from the database) and the customer's mandate page.
            FUNCTIONS._GetCliProBloqComu((int)brinoria.enumerations.TipoDestinatarios.Clientes, 0);
            FUNCTIONS._GetCliProBloqComu((int)brinoria.enumerations.TipoDestinatarios.Proveedores, 1);
            FUNCTIONS._GetCargosNoStandar(1);
            FUNCTIONS._ObtenerDtPlantillasComunicados();
            Assert.Equal(new[]
            {
                "SELECT codigo, nocomuema AS bloqueado, fbloqnoema AS fechabloqueo FROM [2024AB].dbo.CLIENTES WHERE nocomuema = 1",
                "SELECT codigo, nocomucar AS bloqueado, fbloqnocar AS fechabloqueo FROM [2024AB].dbo.PROVEED WHERE nocomucar = 1",
                "SELECT DISTINCT cargo FROM [2024AB].dbo.CONT_PRO WHERE ISNULL(cargo, '') <> ''",
                "SELECT codigo, nombre, tipo_envio, asunto FROM [2024AB].dbo.PLTCOMU ORDER BY codigo",
            }, _lstSql);
        }

        [Fact]
        public void DatosGenerales_ProvinciaYRegistrosEnUsoDelPuesto()
        {
            // The province's name from COMUNES.PROVINCIAS (btBrowProvincia); the terminal's locks
            // as EnUsoDA writes TERMINAL (the terminal, a space and the lock's time).
            FUNCTIONS._GetProvinciaFromCodigoProvincia("8");
            FUNCTIONS._Vaciar_Tabla_En_Uso();
            Assert.Equal(new[]
            {
                "SELECT nombre FROM [COMU0001].dbo.PROVINCIAS WHERE codigo = @codigo",
                "DELETE FROM [COMU0001].dbo.EN_USO WHERE terminal LIKE @terminal",
            }, _lstSql);
        }

        [Fact]
        public void CambioEmpresa_VaciaLaCacheDeFacturasDeNueveDigitos()
        {
            // Usuario._Cambiar_Empresa clears the cache whatever the outcome (here the company is
            // not found: its load is cancelled).
            Type loCache = typeof(brinoria.empresa.EmpresaSeriesFacturacion).Assembly.GetType("brinoria.empresa.FacturasNueveDigitosCache");
            object loInstancia = loCache.GetProperty("Instance").GetValue(null);
            loCache.GetMethod("Set").Invoke(loInstancia, new object[] { "ZZ", "2024", true });
            Global("wc_empresa", "01");
            // The session's user (the program's own one: no row of it is read here).
            Global("wc_usuario", "SAGESYSTEM");
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Assert.False(new brinoria.usuario.Usuario()._Cambiar_Empresa("ZZ"));
            object[] laArgs = { "ZZ", "2024", false };
            Assert.False((bool)loCache.GetMethod("TryGet").Invoke(loInstancia, laArgs));
        }

        [Fact]
        public void Funcionalidades_SeLeenDeSusVariablesYLaLicenciaCambiaLaClaveSql()
        {
            // The global loader asks for the features' state: Sage Network is wl_einvoice
            // (EInvoiceFeature, SageNetworkAddon), Expenses wl_expenses (SageExpensesAddon).
            Global("wl_einvoice", true);
            Global("wl_expenses", true);
            Assert.True(FUNCTIONS.FeatureSageNetworkActiva());
            Assert.True(FUNCTIONS.FeatureSageExpensesActiva());

            // After a licence change (the licence screens pass the previous licence or "") the
            // SQL password goes through PasswordSql._ChangePasswordLicencia, which first checks
            // for several main groups.
            Assert.False(FUNCTIONS._CambiarPasswordSql("", true));
            Assert.Contains(_lstSql, s => s.Contains("[gruposemp] where pripal"));
        }
    }
}
