using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixOffline
{
    /// <summary>
    /// Four steps of the offline add-on as the first commit meant them: statements are captured and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixOfflineSentidoTests : IDisposable
    {
        private static readonly Assembly _oOffline = typeof(gardenix.offline.offline).Assembly;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly object _oCodUsuario = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t038o_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixOfflineSentidoTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "OFFLINE", "[OFFL0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", Path.GetTempPath());
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oCodUsuario);
            brinoria.usuario.Usuario._This = _oUsuario;
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        /// <summary>The site's file transfer (IOfflineUpAndDown), recording what is asked of it.</summary>
        private class Transferencia : RealProxy
        {
            public readonly List<string> Descargas = new List<string>();
            public Transferencia(Type toInterfaz) : base(toInterfaz) { }

            public override IMessage Invoke(IMessage toMensaje)
            {
                var loLlamada = (IMethodCallMessage)toMensaje;
                if (loLlamada.MethodName == "Descargar_Fichero")
                    Descargas.Add(loLlamada.Args[1] + " " + loLlamada.Args[4]);
                object loRetorno = ((MethodInfo)loLlamada.MethodBase).ReturnType == typeof(bool) ? false : null;
                return new ReturnMessage(loRetorno, null, 0, loLlamada.LogicalCallContext, loLlamada);
            }
        }

        // A branch reads the central site's control tables (SUCURALM first): reading leaves them on
        // the server for the next branch.
        [Fact]
        public void LasTablasDeControl_SeLeenSinBorrarlasDelServidor()
        {
            Type loInterfaz = _oOffline.GetType("gardenix.offline.Negocio.Clases.IOfflineUpAndDown", true);
            Type loBase = _oOffline.GetType("gardenix.offline.Negocio.Clases.OfflineUpAndDown", true);
            var loTransferencia = new Transferencia(loInterfaz);
            object loProxy = loTransferencia.GetTransparentProxy();
            Delegate loFabrica = Expression.Lambda(typeof(Func<>).MakeGenericType(loInterfaz), Expression.Constant(loProxy, loInterfaz)).Compile();
            var loImplementaciones = (IDictionary)loBase.GetField("_dicImplementaciones", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            loImplementaciones[0] = Activator.CreateInstance(typeof(Lazy<>).MakeGenericType(loInterfaz), loFabrica);
            loBase.GetProperty("IdConf").SetValue(null, 0);
            try
            {
                try
                {
                    _oOffline.GetType("gardenix.offline.Negocio.Clases.OfflineDownloader", true)
                        .GetMethod("Download_Control_Files_And_Get_Sucursales", BindingFlags.Static | BindingFlags.NonPublic)
                        .Invoke(null, new object[] { 0, "01" });
                }
                catch (TargetInvocationException)
                {
                    // Without SQL Server the tables it did read are not stored.
                }

                Assert.Equal("SUCURALM.XML.zip False", loTransferencia.Descargas.First());
                Assert.All(loTransferencia.Descargas, d => Assert.EndsWith(" False", d));
            }
            finally
            {
                loImplementaciones.Remove(0);
            }
        }

        // The wizard raises "finish succeeded" also after a failed finish (FormWizard._LanzarFinalizar);
        // the program is quit when the wizard's form closes, not then.
        [Fact]
        public void TrasUnFinalFallidoDelAsistente_ElProgramaSigueAbierto()
        {
            bool llSalida = false;
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                // Quitting the program (Application.Exit) closes its windows: this one notices.
                var loCentinela = new System.Windows.Forms.Form();
                loCentinela.FormClosing += (s, e) =>
                {
                    if (e.CloseReason == System.Windows.Forms.CloseReason.ApplicationExitCall)
                    {
                        llSalida = true;
                        e.Cancel = true;
                    }
                };
                // The wizard's own start stops here at its checks, which read the database.
                object loAsistente = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(gardenix.offline.Visual.Forms.frmAsistenteOffline));
                loCentinela.Show();
                typeof(gardenix.offline.Visual.Forms.frmAsistenteOffline).GetMethod("_RevisarControles", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(loAsistente, new object[] { brinoria.ewbase.Forms.FormWizard.eOrigenRevisarControles.FinalizarFinOk,
                        new brinoria.ewbase.Clases.PaginaPasoWizard { _NombrePagina = "pgGrupo" } });
                loCentinela.Dispose();
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.False(llSalida);
        }

        /// <summary>The communications log, recording the entries written to it.</summary>
        internal class Registro : gardenix.offline.DataAccess.Repository.ILog_comoffRepository
        {
            public readonly List<gardenix.offline.DataAccess.Dto.Log_comoffDto> Entradas = new List<gardenix.offline.DataAccess.Dto.Log_comoffDto>();
            public void Insert(gardenix.offline.DataAccess.Dto.Log_comoffDto logDto) => Entradas.Add(logDto);
            public gardenix.offline.DataAccess.Dto.Log_comoffDto GetDto(gardenix.offline.Negocio.Clases.OfflineDatosComunicaciones datos) => new gardenix.offline.DataAccess.Dto.Log_comoffDto();
            public IEnumerable<gardenix.offline.DataAccess.Model.log_comoff> Get(Expression<Func<gardenix.offline.DataAccess.Model.log_comoff, bool>> filter = null) => throw new NotSupportedException();
            public IQueryable<gardenix.offline.DataAccess.Model.log_comoff> Find(Expression<Func<gardenix.offline.DataAccess.Model.log_comoff, bool>> predicate) => throw new NotSupportedException();
            public IQueryable<gardenix.offline.DataAccess.Model.log_comoff> Queryable() => throw new NotSupportedException();
            public gardenix.offline.DataAccess.Model.log_comoff GetByPk(params object[] keyValues) => throw new NotSupportedException();
            public void Insert(gardenix.offline.DataAccess.Model.log_comoff entity) => throw new NotSupportedException();
            public void InsertRange(IEnumerable<gardenix.offline.DataAccess.Model.log_comoff> entities) => throw new NotSupportedException();
            public void Update(gardenix.offline.DataAccess.Model.log_comoff entity) => throw new NotSupportedException();
            public void Delete(gardenix.offline.DataAccess.Model.log_comoff entity) => throw new NotSupportedException();
            public void Delete(Expression<Func<gardenix.offline.DataAccess.Model.log_comoff, bool>> predicate) => throw new NotSupportedException();
        }

        // Sending a table whose secondary database the site lacks skips it with a trace entry (1,
        // the first commit's debug entry), not a warning (2, "Con avisos").
        [Fact]
        public void UnaTablaSinSuBaseDeDatosSecundaria_SeRegistraComoTraza()
        {
            var loFila = new DataTable();
            loFila.Columns.Add("empresa");
            loFila.Columns.Add("empresecun");
            loFila.Rows.Add("01", "01");
            var loRegistro = new Registro();
            object[] laArgumentos =
            {
                loFila.Rows[0], new gardenix.offline.Negocio.Clases.OfflineDatosComunicaciones(),
                new gardenix.offline.Negocio.Clases.RegistroTabRel { _Clave = "ARTICULO", _DBSecundaria = "NOEXISTE" }, "01", false,
                new Dictionary<string, bool>(), new Dictionary<string, DataTable>(), null, loRegistro
            };

            _oOffline.GetType("gardenix.offline.Negocio.Clases.OfflineUploader", true)
                .GetMethod("TratarTablasEnvio", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, laArgumentos);

            var loEntrada = Assert.Single(loRegistro.Entradas);
            Assert.Equal("No existe la base de datos NOEXISTE.", loEntrada.Detalle);
            Assert.Equal(1, loEntrada.Resultado);
        }

        // The add-on manager runs each add-on's install (After) as it loads one newly installed,
        // the only pass it is called with: the offline install's settings step runs then.
        [Fact]
        public void LaInstalacionDelAddon_HaceSusAjustes()
        {
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(_oOffline.Location, Path.Combine(_cLibrerias, "gardenix.offline.dll"));
            var loManager = new AddonsManager();
            Type ltData = typeof(AddonsManager).Assembly.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            foreach (var loValor in new Dictionary<string, object> { { "PathServerLib", _cLibrerias }, { "Libreria", "gardenix.offline" }, { "LibreriaModulo", "gardenix.offline" },
                         { "Clase", "offline" }, { "Nombre", "OFFLINE" }, { "NombreConex", "OFFLINE" }, { "Tipo", 1 }, { "Checksum", "" } })
                ltData.GetProperty(loValor.Key).SetValue(loData, loValor.Value);
            typeof(AddonsManager).GetMethod("_CargarNuevoAddon", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loManager, new object[] { loData, "", false, true, false });
            var loModulos = new DataTable();
            loModulos.Columns.Add("nombre");
            loModulos.Columns.Add("INSTALL", typeof(bool));
            loModulos.Rows.Add("OFFLINE", true);
            string lcError = "";
            _lstSql.Clear();

            loManager._CargarAddonInstalado(loModulos.Rows[0], ref lcError);

            Assert.Contains(_lstSql, s => s.Contains("variables"));
        }

        // Cancelling the wizard and renaming a configuration change only that configuration's
        // MULTCONF row, not every configuration's.
        [Fact]
        public void LaConfiguracionCancelada_SoloCambiaSuFila()
        {
            var loDatos = new gardenix.offline.DataAccess.Clases.AsistenteOfflineDA(null);
            _lstSql.Clear();

            loDatos.Cancel_MultConf();
            loDatos.EditComunicaciones_MultConf("03", 3);

            var laSql = _lstSql.Where(s => s.Contains("MULTCONF")).ToList();
            Assert.Equal(2, laSql.Count);
            Assert.All(laSql, s => Assert.Contains("WHERE idconf", s.Substring(s.IndexOf("UPDATE", StringComparison.Ordinal))));
        }

        // Renumbering one company's journal entries leaves another company's control rows with the
        // same numbers alone.
        [Fact]
        public void LaRenumeracionDeAsientos_SoloTocaSuEmpresa()
        {
            var loDatos = new gardenix.offline.DataAccess.ExtensionAsientosDA();
            _lstSql.Clear();

            loDatos.RenumeracionTablaControl("01", "2024", new Dictionary<int, string> { { 5, "A5" } });

            string lcSql = _lstSql.First(s => s.Contains("ejercicio"));
            string lcUpdate = lcSql.Substring(lcSql.LastIndexOf("WHERE numero", StringComparison.Ordinal));
            Assert.Contains("empresa = '01'", lcUpdate);
        }

        /// <summary>The wizard's data access (IAsistenteOfflineDA), serving the saved variables.</summary>
        private class DatosAsistente : RealProxy
        {
            private readonly DataTable _dtVariables;
            public DatosAsistente(DataTable tdtVariables) : base(typeof(gardenix.offline.DataAccess.Interfaz.IAsistenteOfflineDA)) { _dtVariables = tdtVariables; }

            public override IMessage Invoke(IMessage toMensaje)
            {
                var loLlamada = (IMethodCallMessage)toMensaje;
                object loRetorno = loLlamada.MethodName == "GetVariables" ? _dtVariables
                    : ((MethodInfo)loLlamada.MethodBase).ReturnType == typeof(DataTable) ? new DataTable() : null;
                return new ReturnMessage(loRetorno, null, 0, loLlamada.LogicalCallContext, loLlamada);
            }
        }

        // A head office's saved wizard settings load back as head office, with the communication
        // type it saved (Save_Variables writes SKYDRIVE or FTP).
        [Fact]
        public void LasVariablesDeUnaCentral_SeCarganComoCentral()
        {
            var loVariables = new DataTable();
            loVariables.Columns.Add("VARIABLE");
            loVariables.Columns.Add("VALOR");
            loVariables.Rows.Add("TIPOOFFLINE", "CENTRAL");
            loVariables.Rows.Add("TIPOCOMUNICACION", "SKYDRIVE");
            Type ltRegla = _oOffline.GetType("gardenix.offline.Negocio.Clases.AsistenteOfflineBizRule", true);
            object loRegla = Activator.CreateInstance(ltRegla, new DatosAsistente(loVariables).GetTransparentProxy());

            ltRegla.GetMethod("Cargar_Variables").Invoke(loRegla, new object[] { null });

            Assert.True((bool)ltRegla.GetProperty("IsCentral").GetValue(loRegla));
            Assert.True((bool)ltRegla.GetProperty("IsOneDrive").GetValue(loRegla));
        }
    }
}
