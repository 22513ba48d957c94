using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Addons;
using gardenix.gestdoc.Negocio.Clases;
using gardenix.gestdoc.Negocio.Interfices;
using Xunit;

namespace Tests.GardenixGestDoc
{
    /// <summary>
    /// What the program does before the document add-on is used: its types registered, the add-on
    /// GESTDOC loaded by 108's add-on manager from a librerias folder (as the add-on table names it:
    /// gardenix.gestdoc.dll, class gestdoc), the server folder set, and the module row that
    /// COMUNES.MODULOS holds for it cached.
    /// </summary>
    internal static class Programa
    {
        private static readonly object _oLock = new object();
        internal static readonly string _cRaiz = Path.Combine(Path.GetTempPath(), "t067_" + Guid.NewGuid().ToString("N"));
        private static IModulo _oModulo;
        private static string _cError;

        internal static string _Librerias { get { return Path.Combine(_cRaiz, "librerias"); } }

        internal static IModulo _CargarGestDoc(out string tcError)
        {
            lock (_oLock)
            {
                // Other tests put a new add-on manager in place, so the module is loaded again
                // when the current one does not hold it.
                if (_oModulo == null || AddonsController.Instance.AddonsManager.GetAddon("GESTDOC") != _oModulo)
                {
                    new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
                    Directory.CreateDirectory(_Librerias);
                    AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(_cRaiz, true); } catch (IOException) { } };
                    File.Copy(typeof(gardenix.gestdoc.gestdoc).Assembly.Location, Path.Combine(_Librerias, "gardenix.gestdoc.dll"), true);
                    _oModulo = CargarNuevoAddon((AddonsManager)AddonsController.Instance.AddonsManager, _Librerias, out _cError);
                    // The add-on keeps the instance it found last; it is asked to look again.
                    if (_oModulo != null) gardenix.gestdoc.GESTDOC._Get_Objeto_GestDoc(true);
                }
                tcError = _cError;
                return _oModulo;
            }
        }

        /// <summary>108's own loader step: CallaBex.S50.Addons.AddonsManager._CargarNuevoAddon.</summary>
        internal static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, out string tcError)
        {
            Type ltData = typeof(AddonsManager).Assembly.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.gestdoc");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.gestdoc");
            ltData.GetProperty("Clase").SetValue(loData, "gestdoc");
            ltData.GetProperty("Nombre").SetValue(loData, "GESTDOC");
            ltData.GetProperty("Nombre2").SetValue(loData, "Gestión documental");
            ltData.GetProperty("NombreConex").SetValue(loData, "GESTDOC");
            ltData.GetProperty("Tipo").SetValue(loData, 1);
            ltData.GetProperty("Checksum").SetValue(loData, "");

            MethodInfo loCargar = typeof(AddonsManager).GetMethod("_CargarNuevoAddon", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] laArgs = { loData, "", false, true, false };
            try
            {
                object loModulo = loCargar.Invoke(toManager, laArgs);
                tcError = (string)laArgs[1];
                return (IModulo)loModulo;
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        internal static Exception EnHiloUI(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toAccion(); }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }
    }

    /// <summary>
    /// The session's settings the add-on reads (server folder, user, common database of the group,
    /// the GESTDOC module row), set for one test and put back after it.
    /// </summary>
    public abstract class EnElPrograma : IDisposable
    {
        private readonly object _oIniServidor = brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor");
        private readonly object _oUsuario = brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario");
        private readonly string _cDbComunes = brinoria.db.DB.DbComunes;

        protected EnElPrograma()
        {
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", Programa._cRaiz);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SUPERVISOR");
            brinoria.db.DB.DbComunes = "COMU0001";
            brinoria.db.DB._dicCacheModulos["gestdoc"] = new brinoria.db.DB._ModuloSchema { _Nombre = "GESTDOC", _Visible = true, _Instalado = true, _Activo = true };
        }

        public void Dispose()
        {
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _oIniServidor);
            brinoria.@global.EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oUsuario);
            brinoria.db.DB.DbComunes = _cDbComunes;
            brinoria.db.DB._dicCacheModulos.Remove("gestdoc");
        }
    }

    /// <summary>A record of the program that keeps documents (a form with the documents button).</summary>
    public class RegistroConDocumentos : IGestionDocumental
    {
        public string _DataBase { get { return "GESTION"; } }
        public string _Tabla { get { return "C_ALBVEN"; } }
        public bool _GestEjercicio { get { return true; } }
        public Dictionary<string, string> _Keys { get { return new Dictionary<string, string>(); } }
        public void _Show() { }
        public brinoria.formul.FormBase _FormDocumento { get; set; }
    }

    /// <summary>A user line of a folder's access list, as a grid row hands it over.</summary>
    internal class LineaUsuario : IUsuario
    {
        public string _Usuario { get; set; }
        public int _Nivel { get; set; }
        public string _Nombre { get { return _Usuario; } }
        public int _Linea { get; set; }
        public bool _Save() { return true; }
        public bool _Delete() { return true; }
        public IUsuario _Clonar(IUsuario toUsuario) { return this; }
    }

    public class GardenixGestDocLoaderTests : EnElPrograma
    {
        [Fact]
        public void ElGestorDeAddons_CreaLaClaseGestdocDesdeLaCarpetaDeLibrerias_YLasClasesQue108CreaPorNombre()
        {
            IModulo loModulo = Programa._CargarGestDoc(out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.gestdoc.gestdoc", loModulo.GetType().FullName);
            Assert.Same(loModulo, AddonsController.Instance.AddonsManager.GetAddon("GESTDOC"));
            // The add-on's own lookup (GESTDOC._Get_Objeto_GestDoc) finds it under its name.
            Assert.Same(loModulo, gardenix.gestdoc.GESTDOC._Get_Objeto_GestDoc());

            // FUNCTIONS reaches DocumentosGestDoc by name; FormBase leaves usercontrolGestDoc out by name.
            Assert.NotNull(FUNCTIONS._GetType("gardenix.gestdoc.Negocio.Clases.DocumentosGestDoc", false));
            Type ltPanel = loModulo.GetType().Assembly.GetType("gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc");
            Assert.True(typeof(UserControl).IsAssignableFrom(ltPanel));
        }

        [Fact]
        public void SinLaLibreriaEnLaCarpeta_ElAddonNoSeCargaYLoDice()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = Programa.CargarNuevoAddon(loManager, Programa._cRaiz, out string lcError);

            Assert.Null(loModulo);
            Assert.Contains("Librería no encontrada", lcError);
        }

        [Fact]
        public void ElNucleo_HabilitaElBotonDeDocumentosDelRegistro_ATravesDeDocumentosGestDoc()
        {
            Programa._CargarGestDoc(out _);
            Exception loError = Programa.EnHiloUI(() =>
            {
                using (var loForm = new brinoria.formul.FormBase())
                {
                    var loBoton = new Button { Name = "ButtonDocumentoGestDoc", Enabled = false };
                    loForm.Controls.Add(loBoton);

                    FUNCTIONS._EnabledGestionDocumental(new RegistroConDocumentos { _FormDocumento = loForm });

                    Assert.True(loBoton.Enabled);
                }
            });
            Assert.Null(loError);
        }
    }

    /// <summary>The add-on hands each screen of the core its document-management extension.</summary>
    public class GardenixGestDocExtensionesTests
    {
        [Fact]
        public void CadaDocumentoRecibeSuExtension_SinDistinguirMayusculas()
        {
            var loGestDoc = new gardenix.gestdoc.gestdoc();

            Assert.IsType<ExtDocVenta_GestDoc>(loGestDoc._Extension(" FacturaVenta "));
            Assert.IsType<ExtDocCompra_GestDoc>(loGestDoc._Extension("ALBARANCOMPRA"));
            Assert.IsType<ManteExtUsuarios_GestDoc>(loGestDoc._Extension("usuarios"));
        }

        [Fact]
        public void DuranteUnaImportacion_NoSeAnadeExtension()
        {
            var loGestDoc = new gardenix.gestdoc.gestdoc();
            loGestDoc._TipoProceso = ProcesosEnEjecucion.PROCESO_IMPORT;

            Assert.Null(loGestDoc._Extension("facturaventa"));
        }
    }

    /// <summary>Folders and documents: their rules up to where they reach the licence and SQL Server.</summary>
    public class GardenixGestDocCarpetasTests : EnElPrograma
    {
        [Fact]
        public void SinLicencia_LaCarpetaNuevaNoSeCrea_LaSuscripcionNoEstaActiva()
        {
            Programa._CargarGestDoc(out _);
            var loCarpeta = new Carpeta();

            Assert.False(loCarpeta._New(1));
            Assert.Contains("La susbcripción no está activa", loCarpeta._Error_message);
        }

        [Fact]
        public void RenombrarSoloEnMayusculas_NoGuardaNada()
        {
            var loCarpeta = new Carpeta { _Nombre = "Facturas" };

            Assert.True(loCarpeta._Rename(" FACTURAS.. "));
            Assert.Equal("Facturas", loCarpeta._Nombre);
            Assert.Equal("", loCarpeta._Error_message);
        }

        [Fact]
        public void RenombrarSinNombre_SeRechaza()
        {
            var loCarpeta = new Carpeta { _Nombre = "Facturas" };

            Assert.False(loCarpeta._Rename(" . "));
            Assert.Contains("Es necesario indicar el nombre", loCarpeta._Error_message);
        }

        [Fact]
        public void ElAccesoDeCadaUsuario_SaleDeSuLinea_SupervisorTotal_SinLineaDenegado()
        {
            var loCarpeta = new Carpeta();
            loCarpeta._AddUsuario(new LineaUsuario { _Usuario = "ANA", _Nivel = 1 });
            loCarpeta._AddUsuario(new LineaUsuario { _Usuario = "LUIS", _Nivel = 2 });

            Assert.Equal(eTipoAcceso.SoloLectura, loCarpeta._AccesoUsuario("ANA"));
            Assert.Equal(eTipoAcceso.Completo, loCarpeta._AccesoUsuario("LUIS"));
            Assert.Equal(eTipoAcceso.Denegado, loCarpeta._AccesoUsuario("PEPE"));
            Assert.Equal(eTipoAcceso.Completo, loCarpeta._AccesoUsuario("SUPERVISOR"));
            Assert.Equal(2, loCarpeta._Usuarios[1]._Linea);
        }

        [Fact]
        public void LaCarpetaRaiz_EsElDirectorioDocumentosDelGrupo()
        {
            Programa._CargarGestDoc(out _);
            var loCarpeta = new Carpeta { _Id = 1 };

            string lcEsperado = Path.Combine(Programa._cRaiz, "Modulos", "GestDoc", "Docs" + FUNCTIONS._Grupo_Actual(), "Documentos");
            Assert.Equal(lcEsperado, loCarpeta._FullPath);
        }

        [Fact]
        public void ElPanelDeLaGestionDocumentalSeCrea_ConLaCarpetaRaizSeleccionada()
        {
            Programa._CargarGestDoc(out _);
            Exception loError = Programa.EnHiloUI(() =>
            {
                using (var loPanel = new gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc())
                {
                    TreeView loArbol = (TreeView)loPanel.Controls.Find("ArbolGestDoc", true)[0];
                    Assert.NotNull(loPanel._FiltrosGestDoc);
                    // The tree starts at the root folder 1, whose row (GESTDOC.CARPETAS) only SQL
                    // Server holds: the node is there, with no name and no id loaded.
                    Assert.Single(loArbol.Nodes);
                    Assert.Equal(0, loArbol.Nodes[0].Tag);
                    Assert.Same(loArbol.Nodes[0], loArbol.SelectedNode);
                }
            });
            Assert.Null(loError);
        }
    }

    /// <summary>
    /// Folders, properties and the document panel in the program's session. There is no SQL
    /// Server here: the add-on's statements are captured at DB._SQLEXEC_Before, those a test
    /// answers come from the program's query cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixGestDocSesionTests : EnElPrograma, IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = brinoria.db.DB._oAliasDB;

        public GardenixGestDocSesionTests()
        {
            brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GESTDOC", "[GESTDOC].dbo." }, { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            brinoria.db.DB._SetTimeCacheTo(1);
            brinoria.db.DB._SQLEXEC_Before += Capturar;
        }

        void IDisposable.Dispose()
        {
            brinoria.db.DB._SQLEXEC_Before -= Capturar;
            brinoria.db.DB._SetTimeCacheTo(0);
            brinoria.db.DB._oAliasDB = _oAliasDB;
            _lstRespondidas.ForEach(s => MemoryCache.Default.Remove(s));
            Dispose();
        }

        /// <summary>A statement that holds the text of an answer gets that answer; the others are cancelled.</summary>
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
            foreach (KeyValuePair<string, DataTable> loRespuesta in _dicRespuestas)
            {
                if (tcSql.Contains(loRespuesta.Key))
                {
                    MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
                    _lstRespondidas.Add(tcSql);
                    tlOk = true;
                }
            }
        }

        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        // A saved property line whose code is changed is stored with the new code, not with the
        // old code and the value cleared for the new one.
        [Fact]
        public void UnaPropiedadGuardadaALaQueSeCambiaElCodigo_SeGuardaConElCodigoNuevo()
        {
            Programa._CargarGestDoc(out _);
            var loCarpeta = new Carpeta { _Id = 7 };
            _dicRespuestas["CARP_PROP"] = Tabla("PROPIEDAD,VALOR,GUID_ID,LINEA", new object[] { "COLOR", "Rojo", "g-1", "1" });
            loCarpeta._LoadPropiedades();
            _dicRespuestas.Clear();
            var loLinea = (Propiedad)Assert.Single(loCarpeta._Propiedades);

            loLinea._Clonar(new Propiedad(loCarpeta, Tabla("PROPIEDAD,VALOR,LINEA", new object[] { "TALLA", "", "1" }).Rows[0]));
            loLinea._Save();

            string lcUpdate = Assert.Single(_lstSql, s => s.TrimStart().StartsWith("UPDATE") && s.Contains("CARP_PROP"));
            Assert.Contains("PROPIEDAD =", lcUpdate);
        }

        // The RGPD folder that cannot be made again because it exists is looked for under the root
        // folder (id 1), where a folder without a given parent is made.
        [Fact]
        public void LaCarpetaDelRgpdQueYaExiste_SeBuscaEnLaCarpetaRaiz()
        {
            var loGestDoc = (gardenix.gestdoc.gestdoc)Programa._CargarGestDoc(out _);
            _dicRespuestas["WHERE PARENT = 1 AND"] = Tabla("ID,NOMBRE,PARENT", new object[] { "12", "RGPD", "1" });
            string lcNombre = "RGPD";
            int lnId = 0;

            loGestDoc.RgpdGarantizarDirectorio(ref lcNombre, ref lnId);

            Assert.Equal(12, lnId);
        }

        // Hiding the filters tab of the document panel and showing it again brings back the tab
        // with its filters, once.
        [Fact]
        public void LaPestanyaDeFiltrosOcultaYMostrada_VuelveConSusFiltros()
        {
            Programa._CargarGestDoc(out _);
            int lnAntes = 0, lnDespues = 0, lnControles = 0;
            Exception loError = Programa.EnHiloUI(() =>
            {
                using (var loPanel = new gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc())
                {
                    var loPestanyas = (TabControl)loPanel.Controls.Find("ewtcGestionDoc", true)[0];
                    lnAntes = loPestanyas.TabPages.Count;
                    loPanel._MostrarPaginaFiltros = false;
                    loPanel._MostrarPaginaFiltros = true;
                    loPanel._MostrarPaginaFiltros = true;
                    lnDespues = loPestanyas.TabPages.Count;
                    lnControles = loPestanyas.TabPages["tpFiltros"].Controls.Count;
                }
            });

            Assert.Null(loError);
            Assert.Equal(lnAntes, lnDespues);
            Assert.NotEqual(0, lnControles);
        }
    }
}
