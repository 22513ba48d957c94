using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;

namespace Tests.BrinoriaFunctions
{
    /// <summary>A class whose name holds "NewsController", as a notification's S50.FUNC action names it.</summary>
    public class NewsControllerPrueba91
    {
        public static int _nLlamadas;

        public static void Marcar()
        {
            _nLlamadas++;
        }
    }

    /// <summary>A class an e-invoice template names in EJECUTARMETODO.</summary>
    public class PlantillaPrueba91
    {
        public string Valor()
        {
            return "X91";
        }
    }

    /// <summary>
    /// FUNCTIONS.Sistema (and Numeros._Eval) followed from their first-commit callers.
    /// Statements are captured and cancelled at DB._SQLEXEC_Before; a statement given an answer is
    /// answered from the program's query cache (DB._SetTimeCacheTo).
    /// </summary>
    public class RevisionSistemaLlamadoresTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t108sis_" + Guid.NewGuid().ToString("N"));

        public RevisionSistemaLlamadoresTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            Directory.CreateDirectory(_cCarpeta);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            Directory.Delete(_cCarpeta, true);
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
            foreach (KeyValuePair<string, DataTable> loRespuesta in _dicRespuestas)
                if (tcSql.Contains(loRespuesta.Key))
                {
                    MemoryCache.Default.Set(tcSql, loRespuesta.Value, DateTimeOffset.Now.AddMinutes(1));
                    return;
                }
            tlOk = false;
        }

        private static object Invocar(object toObjeto, string tcMetodo, params object[] taArgumentos)
        {
            return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toObjeto, taArgumentos);
        }

        private static void Campo(object toObjeto, string tcCampo, object toValor)
        {
            toObjeto.GetType().GetField(tcCampo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(toObjeto, toValor);
        }

        /// <summary>An add-on library of the given version, built into the test's folder.</summary>
        private string Libreria(string tcCarpeta, string tcNombre, string tcVersion)
        {
            string lcRuta = Path.Combine(_cCarpeta, tcCarpeta, tcNombre + ".dll");
            Directory.CreateDirectory(Path.GetDirectoryName(lcRuta));
            CompilerResults loResultado = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = lcRuta },
                "[assembly: System.Reflection.AssemblyVersion(\"" + tcVersion + "\")] namespace " + tcNombre + " { public class Addon { public string Firma { get { return \"" + tcVersion + "\"; } } } }");
            Assert.False(loResultado.Errors.HasErrors);
            return lcRuta;
        }

        /// <summary>A maintenance button whose screen, once made, is kept instead of shown.</summary>
        private class BotonMante : brinoria.botones.Clases.btMantes
        {
            public brinoria.ewbase.ewMante _oMante;

            public override void _ShowMantenimiento(brinoria.ewbase.ewMante toEwMante)
            {
                _oMante = toEwMante;
            }
        }

        // 1. The menus' maintenance button (btMantes) makes its screen from MANTES' class and
        // library: "brinoria.cliente.Ruta" of library brinoria.cliente, which is in sage.50.
        [Fact]
        public void BotonMantenimiento_CreaLaPantallaDeSuClaseYLibreria()
        {
            var ldtMante = new DataTable();
            foreach (string lcColumna in new[] { "pantalla", "clase", "libreria", "nombre", "menu" })
                ldtMante.Columns.Add(lcColumna);
            ldtMante.Columns.Add("lista", typeof(bool));
            ldtMante.Rows.Add("RUTAS", "brinoria.cliente.Ruta", "brinoria.cliente", "Rutas", "Rutas", false);
            _dicRespuestas["FROM [COMU0001].dbo.mantes WHERE pantalla = 'RUTAS'"] = ldtMante;

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                var loBoton = new BotonMante { _NombreMante = "RUTAS" };
                loBoton.Evento_Mantenimientos_Click(loBoton, EventArgs.Empty);
                return loBoton._oMante;
            });

            Assert.IsType<brinoria.cliente.Ruta>(loResultado.Estado);
            Assert.Empty(loResultado.Mensajes);
        }

        // 2. A notification's action S50.FUNC('ns.Clase.Metodo') runs that method.
        [Fact]
        public void AccionFuncDeUnaNotificacion_EjecutaSuMetodo()
        {
            int lnAntes = NewsControllerPrueba91._nLlamadas;

            new brinoria.ewbase.NewsController()._Execute("S50.FUNC('Tests.BrinoriaFunctions.NewsControllerPrueba91.Marcar')");

            Assert.Equal(lnAntes + 1, NewsControllerPrueba91._nLlamadas);
        }

        // 3. An e-invoice template's EJECUTARMETODO('form','trans','class','method') gives the
        // method's result to the value's SELECT. (Only the template's values are resolved: the
        // invoice its constructor loads needs a session.)
        [Fact]
        public void EjecutarMetodoDeUnaPlantilla_DaElResultadoDelMetodo()
        {
            object loFirma = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(brinoria.docsven.FirmaElectronica));

            Invocar(loFirma, "PlantillaObtenerValor", "InvoiceNumber", "EJECUTARMETODO('frmDocVenta','trans','Tests.BrinoriaFunctions.PlantillaPrueba91','Valor')", false, 0, null);

            Assert.Contains("SELECT 'X91' AS valor ", _lstSql);
        }

        // 4. A listing's option of kind "ewbutton" (FormListado's XML form) is the program's button.
        [Fact]
        public void OpcionBotonDeUnListado_SeCreaPorSuNombreCorto()
        {
            var ldtListado = new DataTable();
            ldtListado.Columns.Add("form");
            ldtListado.Rows.Add("<VFPData><curxmlform><objecte_base>ewbutton</objecte_base><nombre_filtro>ewbutton</nombre_filtro><caption>Ver</caption>" +
                                "<top>10</top><left>5</left><height>20</height><width>80</width><vdesde>Ver</vdesde></curxmlform></VFPData>");

            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.formul.Forms.FormListado { _PropiedadesListado = ldtListado.Rows[0] })
                {
                    Invocar(loForm, "_PrepararFormulario");
                    return new List<object>(loForm._Opciones.Values);
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.IsType<brinoria.objetos.ewbutton>(Assert.Single((List<object>)loResultado.Estado));
        }

        // 5. Installing an add-on checks that its references to the program's libraries are
        // signed: gardenix.gaped references the unsigned sage.50 of this build.
        [Fact]
        public void ReferenciasDeUnAddon_SinFirmarNoSeInstala()
        {
            var loSetup = new sage._50.SetupInstalAddons();
            Campo(loSetup, "_PresentarMsg", false);
            Campo(loSetup, "_FileLog", Path.Combine(_cCarpeta, "addons.log"));
            Campo(loSetup, "RutaLibreriaAddon", typeof(gardenix.gaped.gaped).Assembly.Location);

            Assert.False((bool)Invocar(loSetup, "LibreriaReferencias"));
            Assert.Contains("sage.50.dll", loSetup._tcMsgError);
        }

        // 6. The add-ons' manager loads an add-on's library from its bytes (another domain), so
        // its file is not held.
        [Fact]
        public void LibreriaDeUnAddon_SeCargaDesdeSusBytes()
        {
            string lcRuta = Libreria("librerias", "t91a" + Guid.NewGuid().ToString("N"), "1.0.0.0");

            var loAssembly = (Assembly)Invocar(new CallaBex.S50.Addons.AddonsManager(), "_GetAssembly", lcRuta, false, false);

            Assert.Equal("1.0.0.0", loAssembly.GetName().Version.ToString());
            Assert.Equal("", loAssembly.Location);
        }

        // 7. Updating an add-on loads the new version of its library, though the old one is loaded.
        [Fact]
        public void ActualizarUnAddon_CargaLaVersionNueva()
        {
            string lcNombre = "t91b" + Guid.NewGuid().ToString("N");
            brinoria.functions.FUNCTIONS._LoadAssembly(Libreria("v1", lcNombre, "1.0.0.0"));
            var loSetup = new sage._50.SetupInstalAddons();
            Campo(loSetup, "_FileLog", Path.Combine(_cCarpeta, "addons.log"));
            Campo(loSetup, "AddonLibreria", lcNombre);
            Campo(loSetup, "AddonNombre", "Addon");
            Campo(loSetup, "RutaLibreriaAddon", Libreria("_LibreriasAddon", lcNombre, "2.0.0.0"));

            Assert.True((bool)Invocar(loSetup, "LibreriaCargar"));
            Assert.Equal("2.0.0.0", Invocar(loSetup, "LibreriaObtenerDatos", "Firma"));
        }

        /// <summary>The update of a library, stopped once it has its folders.</summary>
        private class ActualizacionPrueba : brinoria.ewbase.Clases.UpdateBase
        {
            public override bool _GetFolderFTP(string lcVersion, ref string[] taVersion)
            {
                return false;
            }
        }

        // 8. An update whose server folder can't hold its logs keeps them in the temporary folder.
        [Fact]
        public void ActualizacionSinCarpetaEnElServidor_UsaLaTemporal()
        {
            File.WriteAllText(Path.Combine(_cCarpeta, "LOGS"), "");
            Global("wc_iniservidor", _cCarpeta);
            var loActualizacion = new ActualizacionPrueba { _FolderBaseLog = "t91upd" + Guid.NewGuid().ToString("N") };

            Assert.False(loActualizacion._CheckUpdates());

            Assert.Equal(Path.Combine(Path.GetTempPath(), loActualizacion._FolderBaseLog), loActualizacion._FolderLog);
            Directory.Delete(loActualizacion._FolderLog, true);
        }

        // 9. The certifying device's "get serial number" (the terminal's tab) asks the user for it
        // when the machine gives none (no WMI under Mono). Before the login the message is the
        // standard box, over the terminal's window.
        [Fact]
        public void NumeroDeSerieDelTerminalIlegible_SePideAlUsuario()
        {
            bool llLogin = EW_GLOBAL._lLoginFinalizado;
            EW_GLOBAL._lLoginFinalizado = false;
            VentanaPrograma.Resultado loResultado;
            try
            {
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    var loMante = new brinoria.tpv.Clases.Terminal();
                    var loTerminal = new gardenix.factucert.Negocio.Mantes.ManteExtEmpresaDesarrolladora(loMante, loMante);
                    using (var loVentana = new Form { Text = "Terminal" })
                    {
                        var loDatos = new gardenix.factucert.Visual.UserControls.DatosEmpresaDesarrolladora(loTerminal, loMante);
                        loVentana.Controls.Add(loDatos);
                        loVentana.Show();
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loDatos.Controls.Find("ewbuttonGetSerialNumber", true)[0], new object[] { EventArgs.Empty });
                        return loTerminal._N_Serie;
                    }
                });
            }
            finally
            {
                EW_GLOBAL._lLoginFinalizado = llLogin;
            }

            Assert.Empty(loResultado.Errores);
            Assert.Equal("", loResultado.Estado);
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Número de serie del terminal"));
        }

        // 21. A menu option's condition is C#: EW_GLOBAL._Bool("variable").
        [Fact]
        public void CondicionDeUnaOpcionDelMenu_SeEvaluaComoCSharp()
        {
            Global("wl_t91", true);

            Assert.True(brinoria.objetos.Menu50._EvaluarCondicion("EW_GLOBAL._Bool(\"wl_t91\")"));
        }
    }
}
