using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Visual.UserControls;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// The certified-invoicing add-on's screens and panels, run from their callers.
    /// Statements are captured at DB._SQLEXEC_Before; those the test answers go on to the query
    /// cache, the rest are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class FactucertControlesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<KeyValuePair<string, DataTable>> _lstRespuestas = new List<KeyValuePair<string, DataTable>>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wc_usuario" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public FactucertControlesTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[FACT01].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        /// <summary>A statement containing tcTexto gets these rows (columns typed as the first row's values).</summary>
        private void Responder(string tcTexto, string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            string[] laColumnas = tcColumnas.Split(',');
            for (int i = 0; i < laColumnas.Length; i++)
                ldt.Columns.Add(laColumnas[i], taFilas.Length == 0 ? typeof(string) : taFilas[0][i].GetType());
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            _lstRespuestas.Add(new KeyValuePair<string, DataTable>(tcTexto, ldt));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key)).Value;
            if (ldt != null)
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            tlOk = ldt != null;
        }

        private static T Campo<T>(object toObjeto, string tcNombre)
        {
            return (T)toObjeto.GetType().GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(toObjeto);
        }

        // DetalleEventos03y05NoVerifactu: the detail page of an anomaly-detection event (03, 05), as
        // the event screen builds it (frmEventoNoVerifactu.DetalleEvento), whose data leave out a
        // record count (that check was not run): it shows with that count blank.
        [Fact]
        public void EventoDeAnomalias_SinUnRecuento_SeMuestraConElRecuentoEnBlanco()
        {
            var loEvento = new EventosDTO
            {
                Tipoevento = "05",
                Detalle = "{\"RealizadoProcesoSobreIntegridadHuellasRegEvento\":\"S\",\"NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas\":\" 12 \",\"RealizadoProcesoSobreIntegridadFirmasRegEvento\":\"N\"}"
            };

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loDetalle = new DetalleEventos03y05NoVerifactu { _Evento = loEvento, _ReadOnly = true })
                {
                    loDetalle.CreateControl();
                    return new[] { "ewtxtIntegridadHuellas", "ewtxtNumRegIntegridadHuellas", "ewtxtIntegridadFirmas", "ewtxtNumRegIntegridadFirmas" }
                        .Select(c => Campo<Control>(loDetalle, c).Text).ToArray();
                }
            });
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { "Si", "12", "No", "" }, (string[])loResultado.Estado);
        }

        // AsistenteImportacionValidacionFactuCert(Facturas|Tickets)._Save: the import wizard moves on
        // from the validation page of invoices or tickets whose files could not be read (their folder
        // is gone); the page answers "not valid" with the reading's error, which the wizard shows.
        [Fact]
        public void ValidacionDeCertificados_SinPoderLeerLosFicheros_NoSeDaPorBuena()
        {
            string lcRuta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var loImportacion = new gardenix.factucert.Negocio.Clases.ImportarXDiarioFactuCert
            {
                _ImportarFacturas = true, _RutaFacturas = lcRuta, _ImportarTickets = true, _RutaTickets = lcRuta
            };

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loFacturas = new AsistenteImportacionValidacionFactuCertFacturas())
                using (var loTickets = new AsistenteImportacionValidacionFactuCertTickets())
                {
                    loFacturas._ImportaXDiarioFactuCert = loImportacion;
                    loTickets._ImportaXDiarioFactuCert = loImportacion;
                    // The pages read their files from a timer once shown.
                    DateTime ldFin = DateTime.Now.AddMilliseconds(600);
                    while (DateTime.Now < ldFin)
                        Application.DoEvents();
                    return new object[] { loFacturas._Save(), loFacturas._ErrorMessage.Contains("no existe"),
                                          loTickets._Save(), loTickets._ErrorMessage.Contains("no existe") };
                }
            });
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new object[] { false, true, false, true }, (object[])loResultado.Estado);
        }

        // ConfigModelo: in the models tab of the company's certified-invoicing set-up, the user picks
        // the SII period for model 240: the data start date, shown for that period, can be edited.
        [Fact]
        public void Modelo240_AlElegirElPlazoSII_LaFechaDeInicioDeDatosSeEdita()
        {
            var loConfig = new gardenix.factucert.Negocio.Clases.ConfigFactuCert();
            var loModelos = new gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo("01")
            {
                _Modelo = "240", _Plazo = gardenix.factucert.Negocio.Enums.PlazoEnvio.Trimestral, _RutaExportacion = "exportacion"
            };
            typeof(gardenix.factucert.Negocio.Clases.ConfigFactuCert).GetField("_oConfigFactuCertModelo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loConfig, loModelos);

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loPestana = new ConfigModelo())
                {
                    loPestana.CreateControl();
                    loPestana._FactuCerConfig = loConfig;
                    loPestana._Binding();
                    loPestana._BloquearControles(false);
                    Campo<ComboBox>(loPestana, "ewCmbPlazo").SelectedValue = gardenix.factucert.Negocio.Enums.PlazoEnvio.SII;
                    return Campo<Control>(loPestana, "ewFechaDatos").Enabled;
                }
            });
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loResultado.Estado);
        }

        // AsistenteImportacionFicherosFactuCertCertificados._Save: in the import wizard's step of
        // certified documents, the folder given for the tickets' XML files does not exist (it was
        // moved or is unreachable): the step is refused with its message, and the wizard goes on.
        [Fact]
        public void ImportacionDeTicketsCertificados_ConUnaCarpetaQueNoExiste_SeRechazaConSuMensaje()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = new gardenix.factucert.Negocio.Clases.ConfigFactuCert { _Activar = true, _Territorio = 3 };
            // The series allowed for tickets certified by others and not sent.
            Responder("fc.ter_no_env = 1", "CODIGO,NOMBRE", new object[] { "T1", "Tickets" });
            string lcRuta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loPaso = new AsistenteImportacionFicherosFactuCertCertificados())
                {
                    Campo<CheckBox>(loPaso, "chkTickets").Checked = true;
                    Campo<brinoria.txtbox.UserControls.txtSerie>(loPaso, "txtSerieCertTercerosNoEnvTicket")._Codigo = "T1";
                    Campo<brinoria.txtbox.UserControls.txtSelDirectorio>(loPaso, "txtSelDirectorioTickets")._Text = lcRuta;
                    return new object[] { loPaso._Save(), loPaso._ErrorMessage };
                }
            });
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new object[] { false, "No existen ficheros XML en la ruta seleccionada para la importación de tickets" }, (object[])loResultado.Estado);
        }

        // DatosAcuerdosFacturaVeriFactu: in the SII data of an accounting entry's invoice (whose
        // agreement codes are empty), the user picks the invoicing agreement: it is the one the
        // entry's invoice data keep, to be saved.
        [Fact]
        public void AsientoConFactura_ElAcuerdoElegidoQuedaEnSusDatos()
        {
            var loConfig = new gardenix.factucert.Negocio.Clases.ConfigFactuCert { _Activar = true };
            typeof(gardenix.factucert.Negocio.Clases.ConfigFactuCert).GetField("_oConfigFactuCertModelo", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(loConfig, new gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo("01"));
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = loConfig;
            // The company's agreements.
            Responder("VERIFAUTOR", "empresa,tipo,predet,codigo", new object[] { "01", 1, false, "AC1" });
            var loAsiento = new brinoria.contabilidad.Asientos();
            var loExtension = new gardenix.factucert.Negocio.Documentos.ExtensionAsientos { _Documento = loAsiento };
            loAsiento._Addons["FACTUCERT"] = loExtension;
            // The invoice data the entry has loaded.
            var loDatos = new gardenix.factucert.Negocio.Clases.DatosAdicionalesFacturarAlbaran();
            typeof(gardenix.factucert.Negocio.Documentos.ExtensionAsientos).GetField("_oDatosAdi", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loExtension, loDatos);

            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Form())
                {
                    var loPanel = new DatosAcuerdosFacturaVeriFactu();
                    loForm.Controls.Add(loPanel);
                    loPanel._Documento = loAsiento;
                    loPanel._Binding();
                    loForm.Show();
                    var loCombo = Campo<ComboBox>(loPanel, "ewcmbAcuerdoFacturacion");
                    loCombo.Focus();
                    loCombo.SelectedValue = "AC1";
                    // The user leaves the list.
                    loForm.ActiveControl = Campo<ComboBox>(loPanel, "ewcmbAcuerdoSistemaInformatico");
                    return loDatos._ModAutoriz;
                }
            });
            Tests.Brinoria.VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("AC1", loResultado.Estado);
        }
    }
}
