using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using CallaBex.S50.Addons;
using CallaBex.S50.Addons.DataAccess;
using Tests.GardenixSociedad;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// The add-ons' company options, the navigation decorators the add-ons chain, and two virtual
    /// add-ons (bank feeds, manufacturing) reading their settings. Statements are captured at
    /// DB._SQLEXEC_Before; those the test answers are served from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class AddonsOpcionesDecoradoresVirtualesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t108dec_" + Guid.NewGuid().ToString("N"), "librerias");

        public AddonsOpcionesDecoradoresVirtualesTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "INFORAUT", "[INFO0001].dbo." } };
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasAnterior;
            // A global the session lacked is taken out again, as its readers take their default then.
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>A statement holding an answered text is answered from the cache; the rest is cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
            foreach (KeyValuePair<string, DataTable> loRespuesta in _dicRespuestas)
                if (tcSql.Contains(loRespuesta.Key))
                {
                    MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
                    _lstEnCache.Add(tcSql);
                    tlOk = true;
                }
        }

        private static DataTable Valor(string tcColumna, object toValor)
        {
            var ldt = new DataTable();
            ldt.Columns.Add(tcColumna, toValor.GetType());
            ldt.Rows.Add(toValor);
            return ldt;
        }

        // The company's option flags (AddonsManager.AddonsOpcEmp) come with state 0 when the
        // company has no row stored for them.
        [Fact]
        public void LasOpcionesDeLaEmpresa_TraenTambienLasNoGuardadas()
        {
            new AddonsDA().GetINFORAUT_OPCEMP("01");

            string lcSql = _lstSql.Find(s => s.Contains("OPCEMP"));
            Assert.Contains("on o.codigo=p.tipo_opc and p.empresa='01' where o.variable!=' '", lcSql);
        }

        /// <summary>A navigation that only tells which one it wraps.</summary>
        private class Navegacion : IWidgetsNavigateClass
        {
            public IWidgetsNavigateClass Interior;
            public WidgetsNavigateClass._TiposNavegacion _TipoNavegacion { get; set; }
            public bool _ShowDialog { get; set; }
            public bool VieneDeFox { get; set; }
            public bool _Navigate(string tcPantalla, bool tlFuncionFox = false, object[] taParams = null) { return false; }
            public bool _OpenPantallaDocument(string lcClass, Type oTipoObjeto, ref IFormBase toDocForm, object[] taParams = null, string tcNavegarPantalla = "") { return false; }
        }

        /// <summary>An add-on module that decorates the navigation.</summary>
        private class Decorador : brinoria.nortatro.Modulo, IWidgetsNavigateClassDecorator
        {
            public IWidgetsNavigateClass New(IWidgetsNavigateClass baseImpl) { return new Navegacion { Interior = baseImpl }; }
        }

        // Two add-ons decorate the navigation: the program gets the second wrapping the first,
        // which wraps its own.
        [Fact]
        public void LosDecoradoresDeNavegacion_SeEncadenan()
        {
            DB._SQLEXEC_Before -= Capturar;
            Directory.CreateDirectory(_cLibrerias);
            var loManager = new AddonsManager(new AddonsDAPrueba());
            loManager._CargarAddOns(new FunctionsDependencies { GetSage50PathLibrerias = () => _cLibrerias });
            loManager.GetAddons()["DECORA1"] = new Decorador { _Nombre = "DECORA1" };
            loManager.GetAddons()["DECORA2"] = new Decorador { _Nombre = "DECORA2" };
            var loComandos = (CommandManager)Activator.CreateInstance(typeof(CommandManager), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { loManager }, null);
            var loPropia = new Navegacion();

            var loNavegacion = loComandos.BuscarImplementacionesDeNavegacionDecoradas(loPropia) as Navegacion;

            Assert.NotNull(loNavegacion);
            Assert.NotSame(loPropia, loNavegacion);
            Assert.Same(loPropia, ((Navegacion)loNavegacion.Interior).Interior);
        }

        // The bank feeds add-on, its variable saved as false when it was uninstalled, is not
        // listed among the company's add-ons.
        [Fact]
        public void BankFeedsDesinstalado_NoSeLista()
        {
            _dicRespuestas["VARIABLE='wl_sagebankfeeds'"] = Valor("VALOR", ".F.");
            // The add-ons table as the add-ons manager builds it.
            DataTable ldtAddons = new AddonsDAPrueba().Addons;

            DataRow loFila = new CallaBex.S50.AddonsVirtuales.SageBankFeedsAddOn().AddRow(ref ldtAddons);

            Assert.Contains(_lstSql, s => s.Contains("VARIABLE='wl_sagebankfeeds'"));
            Assert.Null(loFila);
        }

        // The manufacturing add-on created after moving to a company without cost parts, the
        // previous one having them: its production maintenance gets no cost-part extension.
        [Fact]
        public void Fabricacion_TomaLosPartesDeCosteDeLaEmpresaActual()
        {
            Global("wl_PCostes", true);
            _dicRespuestas["pcostes"] = Valor("pcostes", false);

            var loFabricacion = new CallaBex.S50.AddonsVirtuales.Fabricacion();
            Assert.False(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes")));
            object loExtension = null;
            Exception loError = Record.Exception(() => loExtension = loFabricacion._Extension("produc", null));

            Assert.Null(loError);
            Assert.IsNotType<CallaBex.S50.Fabricacion.Negocio.Mantes.ExtensionProduccionPartes>(loExtension);
        }

        // The size and colour, communications and manufacturing add-ons, switched on in group
        // 0002 only (not in the session's COMU0001), are active when asked about group 0002.
        [Theory]
        [InlineData(typeof(CallaBex.S50.AddonsVirtuales.TallasColores))]
        [InlineData(typeof(CallaBex.S50.AddonsVirtuales.Comunicados))]
        [InlineData(typeof(CallaBex.S50.AddonsVirtuales.Fabricacion))]
        public void ActivoEnOtroGrupo_LeeLasOpcionesDeEseGrupo(Type toAddon)
        {
            Global("wl_PCostes", false);
            _dicRespuestas["pcostes"] = Valor("pcostes", false);
            _dicRespuestas["[COMU0002].dbo.OPCFLAG"] = Valor("codigo", 1);
            var loAddon = (CallaBex.S50.AddonsVirtuales.Clases.AddonVirtual)Activator.CreateInstance(toAddon);

            Assert.True(loAddon.GetActivoGrupos(new List<string> { "0002" }));
        }
    }
}
