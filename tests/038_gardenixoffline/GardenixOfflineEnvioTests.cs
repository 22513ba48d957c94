using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using gardenix.offline.DataAccess.Dto;
using Xunit;

namespace Tests.GardenixOffline
{
    /// <summary>
    /// Steps of the offline send and transfer: the shifted hours of a migrated
    /// configuration, the send log's detail, the OneDrive download and the default owners of the
    /// data groups.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixOfflineEnvioTests
    {
        private static readonly Assembly _oOffline = typeof(gardenix.offline.offline).Assembly;

        public GardenixOfflineEnvioTests()
        {
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            new gardenix.offline.RegisterTypesAddon().RegisterTypes();
        }

        /// <summary>An interface whose methods answer from a table by name and record their calls.</summary>
        private class Doble : RealProxy
        {
            public readonly List<string> Llamadas = new List<string>();
            private readonly Dictionary<string, object> _oRespuestas;
            public Doble(Type toInterfaz, Dictionary<string, object> toRespuestas) : base(toInterfaz) { _oRespuestas = toRespuestas; }

            public override IMessage Invoke(IMessage toMensaje)
            {
                var loLlamada = (IMethodCallMessage)toMensaje;
                Llamadas.Add(loLlamada.MethodName);
                _oRespuestas.TryGetValue(loLlamada.MethodName, out object loRetorno);
                return new ReturnMessage(loRetorno, null, 0, loLlamada.LogicalCallContext, loLlamada);
            }
        }

        // The migration moves the send hour 15 minutes before the reception hour: a result on the
        // full hour keeps that hour.
        [Fact]
        public void UnaHoraDesplazadaAlMinutoCero_QuedaEnLaHoraEntera()
        {
            MethodInfo loModificar = _oOffline.GetType("gardenix.offline.Negocio.Clases.OfflineUpAndDown", true)
                .GetMethod("Modificar_Hora", BindingFlags.Static | BindingFlags.NonPublic);

            Assert.Equal("10:00", loModificar.Invoke(null, new object[] { "10:15", -15 }));
            Assert.Equal("10:00", loModificar.Invoke(null, new object[] { "10:00", 0 }));
        }

        // A series history of sales delivery notes lists the notes it sends in the log's detail.
        [Fact]
        public void ElHistoricoDeSeriesDeAlbaranes_DetallaLosDocumentosEnElRegistro()
        {
            var loCatalogo = new DataTable();
            loCatalogo.Columns.Add("titulo");
            loCatalogo.Columns.Add("id", typeof(int));
            loCatalogo.Columns.Add("clave");
            loCatalogo.Rows.Add("Albaranes de venta", 68, "C_ALBVEN");
            var loDatos = new DataTable();
            loDatos.Columns.Add("empresa");
            loDatos.Columns.Add("letra");
            loDatos.Columns.Add("numero");
            loDatos.Rows.Add("01", "SC", "      12");
            var loRegistro = new GardenixOfflineSentidoTests.Registro();

            _oOffline.GetType("gardenix.offline.Negocio.Clases.OfflineUploader", true)
                .GetMethod("RegistroDatos", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new gardenix.offline.Negocio.Clases.OfflineDatosComunicaciones(), loCatalogo.Rows[0],
                    "COMUNES", "COMUNES", "HISSERIE", loDatos, "_CREATED", loRegistro });

            Assert.Contains("01 - SC -       12", Assert.Single(loRegistro.Entradas).Detalle);
        }

        // With the source to be deleted, a OneDrive file that did not download stays on OneDrive.
        [Fact]
        public void UnaDescargaFallidaDeOneDrive_NoBorraElOrigen()
        {
            Type loTipo = _oOffline.GetType("gardenix.offline.Negocio.Clases.OfflineUpAndDownOneDrive_Impl", true);
            object loOneDrive = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(loTipo);
            var loDialogo = new Doble(typeof(brinoria.interficies.IFileDialog365), new Dictionary<string, object> { { "_DownLoadFile", false }, { "_DeleteFile", true } });
            loTipo.GetField("_oFileDialog365", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loOneDrive, loDialogo.GetTransparentProxy());
            string lcLocal = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t038_" + Guid.NewGuid().ToString("N") + ".zip");

            object loResultado = loTipo.GetMethod("DescargarArchivoOneDrive", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loOneDrive, new object[] { @"01\DATOS.zip", lcLocal, true, true });

            Assert.Equal(false, loResultado);
            Assert.DoesNotContain("_DeleteFile", loDialogo.Llamadas);
        }

        // A data group with no stored owner shows its default one: branch-owned purchases read
        // "Sucursal", head-office articles "Central".
        [Fact]
        public void UnGrupoSinPrioridadGuardada_TomaSuPropietarioPorDefecto()
        {
            var loGrupos = new List<TabrelnetDto>
            {
                new TabrelnetDto { Id = 1, Nombre = "Pedidos de compra", Clave = "C_PEDICO", Visible = true },
                new TabrelnetDto { Id = 2, Nombre = "Artículos", Clave = "ARTICULO", Visible = true },
            };
            var loTabrelnet = new Doble(typeof(gardenix.offline.DataAccess.Repository.ITabrelnetRepository),
                new Dictionary<string, object> { { "GetTabrelnetsVisibles", loGrupos }, { "GetAll", loGrupos } });
            var loPrioridad = new Doble(typeof(gardenix.offline.DataAccess.Repository.IPrioridadRepository),
                new Dictionary<string, object> { { "GetPrioridades", new List<PrioridadDto>() } });
            var loUnidad = new Doble(typeof(gardenix.offline.DataAccess.UnitOfWork.IOfflineUnitOfWork), new Dictionary<string, object>
            {
                { "get_TabrelnetRepository", loTabrelnet.GetTransparentProxy() },
                { "get_PrioridadRepository", loPrioridad.GetTransparentProxy() },
            });
            var loReglas = new gardenix.offline.Negocio.Clases.PrioridadesBizRule((gardenix.offline.DataAccess.UnitOfWork.IOfflineUnitOfWork)loUnidad.GetTransparentProxy());

            loReglas.FillData();

            Assert.Equal(new[] { "Sucursal", "Central" }, loReglas.ListaPrioridadesEnvio.Select(t => t.Prioridad));
        }
    }
}
