using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.interficies;
using CallaBex.S50.Addons;
using gardenix.factucert.Negocio.Clases;
using Xunit;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// The certified-invoicing add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.factucert.dll and creates gardenix.factucert.factucert.
    /// </summary>
    public class GardenixFactucertLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t024_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixFactucertLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.factucert.factucert).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.factucert.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, out string tcError)
        {
            Assembly loCore = typeof(AddonsManager).Assembly;
            Type ltData = loCore.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.factucert");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.factucert");
            ltData.GetProperty("Clase").SetValue(loData, "factucert");
            ltData.GetProperty("Nombre").SetValue(loData, "FACTUCERT");
            ltData.GetProperty("Nombre2").SetValue(loData, "Facturación certificada");
            ltData.GetProperty("NombreConex").SetValue(loData, "FACTUCERT");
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

        [Fact]
        public void ElGestorDeAddons_CreaLaClaseFactucertDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.factucert.factucert", loModulo.GetType().FullName);
            Assert.Equal("FACTUCERT", loModulo._Nombre);
            Assert.Same(loModulo, loManager.GetAddons()["FACTUCERT"]);
        }
    }

    /// <summary>
    /// The answer of the tax agency to a send is matched back to the pending documents it names
    /// (CertificationAdapterVerifactu.GestionarRespuesta): by the invoice number or by the record's
    /// external reference.
    /// </summary>
    public class GardenixFactucertEnviosTests
    {
        private static EnvioPendiente Pendiente(string tcLetra, string tcNumero, string tcIdFc, string tcSiiframod = null)
        {
            var loTabla = new DataTable();
            foreach (string lcColumna in new[] { "LETRA", "NUMERO", "USUARIO", "BORRADOR", "HUELLA", "ID_FC" })
                loTabla.Columns.Add(lcColumna, typeof(string));
            loTabla.Columns.Add("Territorio", typeof(int));
            loTabla.Columns.Add("HORA", typeof(DateTime));
            foreach (string lcColumna in new[] { "ESTICKET", "ESANULACION", "INCIDENCIA" })
                loTabla.Columns.Add(lcColumna, typeof(bool));
            if (tcSiiframod != null) loTabla.Columns.Add("SIIFRAMOD", typeof(string));

            DataRow loFila = loTabla.NewRow();
            loFila["LETRA"] = tcLetra; loFila["NUMERO"] = tcNumero; loFila["USUARIO"] = "U"; loFila["BORRADOR"] = "";
            loFila["HUELLA"] = ""; loFila["ID_FC"] = tcIdFc; loFila["Territorio"] = 4; loFila["HORA"] = new DateTime(2026, 1, 2, 10, 0, 0);
            loFila["ESTICKET"] = false; loFila["ESANULACION"] = false; loFila["INCIDENCIA"] = false;
            if (tcSiiframod != null) loFila["SIIFRAMOD"] = tcSiiframod;
            return new EnvioPendiente(loFila);
        }

        [Fact]
        public void LaRespuestaSeAsignaAlDocumentoPorSuNumeroSinEspacios()
        {
            EnvioPendiente loPendiente = Pendiente("A ", "   1234", "REF-1");

            Assert.True(loPendiente.CorrespondeConFactura("A1234"));
            Assert.False(loPendiente.CorrespondeConFactura("A12345"));
            Assert.False(loPendiente.CorrespondeConFactura(""));
        }

        [Fact]
        public void UnaRectificadaSeReconocePorLaFacturaQueModifica()
        {
            EnvioPendiente loPendiente = Pendiente("R ", "     7", "REF-2", "A1234");

            Assert.True(loPendiente.CorrespondeConFactura("A1234"));
        }

        [Fact]
        public void LaRespuestaSeAsignaPorLaReferenciaExterna_NuncaAUnaReferenciaEnBlanco()
        {
            EnvioPendiente loPendiente = Pendiente("A ", "1", "REF-1");
            EnvioPendiente loSinReferencia = Pendiente("A ", "2", "");

            Assert.True(loPendiente.CorrespondeConRefExterna("REF-1"));
            Assert.False(loPendiente.CorrespondeConRefExterna("REF-9"));
            Assert.False(loSinReferencia.CorrespondeConRefExterna(""));
        }
    }

    /// <summary>
    /// For TicketBAI in Álava and Gipuzkoa the add-on adds to the invoice and ticket list previews the
    /// entry of the certified documents still to be sent.
    /// </summary>
    public class GardenixFactucertListasPreviasTests
    {
        private sealed class ListaPrevia : IListasPreviasDocumento
        {
            public readonly List<ToolStripItem> _Insertados = new List<ToolStripItem>();
            public bool _InsertarObjetoAddon(ToolStripItem toControl) { _Insertados.Add(toControl); return true; }
            public string Pantalla { get; set; }
            public void Nuevo() { }
            public void Editar() { }
            public void Borrar() { }
            public void Filtrar() { }
            public void Imprimir() { }
            public void Exportar() { }
            public void Refresco() { }
            public void Opciones() { }
            public void Dispose() { }
        }

        [Fact]
        public void LaListaPreviaRecibeLaEntradaDeDocumentosPendientesDeEnvio()
        {
            var loLista = new ListaPrevia();

            new gardenix.factucert.Visual.UserControls.ListaPreviaFacturaTicket_ext(loLista);

            ToolStripItem loEntrada = Assert.Single(loLista._Insertados);
            Assert.Equal("Documentos certificados pendientes de envío", loEntrada.Text);
        }
    }

    /// <summary>The stamp a sent certified invoice shows on its screen, with its image, under Xvfb.</summary>
    public class GardenixFactucertSellosTests
    {
        [Fact]
        public void ElSelloDeFacturaCertificadaEnviadaSeCreaConSuImagen()
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    using (var loSello = new gardenix.factucert.Visual.UserControls.SelloFactCertifEnv())
                    {
                        Assert.NotNull(loSello._Imagen);
                        Assert.False(loSello.Visible);
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            Assert.Null(loError);
        }
    }

    /// <summary>The module's windows and pages read their designer resources (blank images, empty code lists) as they are built.</summary>
    public class GardenixFactucertPantallasTests
    {
        [Fact]
        public void SeConstruyenSusVentanasYPaginas()
        {
            Assert.Equal("", Tests.Brinoria.Pantallas.Construir(
                () => new gardenix.factucert.Visual.Forms.frmCertificadoSage(),
                () => new gardenix.factucert.Visual.Forms.frmFicherosEnviados(),
                () => new gardenix.factucert.Visual.Forms.frmOpcionesEmpresaFacturacion(),
                () => new gardenix.factucert.Visual.UserControls.AsistenteImportacionFicherosFactuCertCertificados(),
                () => new gardenix.factucert.Visual.UserControls.TabDocAddonVenta()));
        }
    }

    /// <summary>
    /// Statements of the add-on's configuration, captured and cancelled at DB._SQLEXEC_Before, and
    /// the operation kinds of 108 (eTipoOperacionEmitidasSII) as the Verifactu adapter groups them.
    /// </summary>
    public class GardenixFactucertConfigTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasAnterior = brinoria.db.DB._oAliasDB;

        public GardenixFactucertConfigTests()
        {
            brinoria.db.DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "FACTUCERT", "[FACT01].dbo." } };
            brinoria.db.DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            brinoria.db.DB._SQLEXEC_Before -= Capturar;
            brinoria.db.DB._oAliasDB = _oAliasAnterior;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        [Fact]
        public void LosRegistrosVerifactuSeBuscanPorElNumeroDelSistema()
        {
            new ConfigFactuCert { _Empresa = "01" }._RegistrosVerifactuEnviados();

            string lcSql = Assert.Single(_lstSql, s => s.Contains("FCFACTUVEN"));
            Assert.Contains("sistema = 2 ", lcSql);
            Assert.DoesNotContain("'VeriFactu'", lcSql);
        }

        /// <summary>The invoice's keys the extension reads (108's obveVanFRA is built only in a session).</summary>
        public sealed class Factura
        {
            public string _Empresa = "01", _Letra = "A ", _Numero = "         1";
            public Cabecera _Cabecera = new Cabecera();
        }

        public sealed class Cabecera
        {
            public string _Ejercicio = "2024";
        }

        [Fact]
        public void ElEstadoDeUnaFacturaCertificadaSeGrabaConSusValoresComoParametros()
        {
            // What the add-XML control (UserControlAnadirXml) does to an invoice the agency rejected.
            var loExtension = new gardenix.factucert.Negocio.Documentos.ExtensionFacturaVenta { _Documento = new Factura() };

            loExtension._CambiarEstadoRechazada();

            Assert.Equal("UPDATE [FACT01].dbo.FCFACTUVEN SET estado = @Valor WHERE EMPRESA = @Empresa AND EJERCICIO = @Ejercicio AND NUMERO = @Numero",
                Assert.Single(_lstSql, s => s.StartsWith("UPDATE")));
        }

        private sealed class Adaptador : CertificationAdapterVerifactu
        {
            public bool Sujeta(brinoria.contabilidad.eTipoOperacionEmitidasSII teTipo) => EsSujeta(teTipo);
            public bool NoSujeta(brinoria.contabilidad.eTipoOperacionEmitidasSII teTipo) => EsNoSujeta(teTipo);
        }

        [Fact]
        public void LasOperacionesSujetasYNoSujetasSeCuentanEnCasaEnLaUEYFuera()
        {
            var loAdaptador = new Adaptador();

            Assert.True(loAdaptador.NoSujeta(brinoria.contabilidad.eTipoOperacionEmitidasSII.ComunitariaNoSujeta));
            Assert.True(loAdaptador.NoSujeta(brinoria.contabilidad.eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta));
            Assert.True(loAdaptador.Sujeta(brinoria.contabilidad.eTipoOperacionEmitidasSII.ComunitariaSujetaExenta));
            Assert.False(loAdaptador.Sujeta(brinoria.contabilidad.eTipoOperacionEmitidasSII.NacionalNoSujeta));
        }
    }
}
