using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using ICSharpCode.SharpZipLib.Zip;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// Shared members of FUNCTIONS, SageZip and the reports as their first-commit callers use them.
    /// Statements are captured and cancelled at DB._SQLEXEC_Before; the windows
    /// run on a UI thread under Xvfb and are closed.
    /// </summary>
    [Collection("Sesion108")]
    public class MiembrosCompartidosFunctionsTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_usuario", "wc_empresa", "wc_any", "wo_lotesconfig", "wc_cliente" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t108_" + Guid.NewGuid().ToString("N"));

        public MiembrosCompartidosFunctionsTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
            EW_GLOBAL._Empresa = null;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Directory.CreateDirectory(_cCarpeta);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oSesion;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            Directory.Delete(_cCarpeta, true);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toPaso)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            return loResultado;
        }

        // 4. A deposit note (not in C_ALBVEN) paid by a method other than cash prints the
        // customer's default bank account (BANC_CLI.ORDEN = 1).
        [Fact]
        public void DepositoImpreso_LlevaElBancoPredeterminadoDelCliente()
        {
            Abrir(() =>
            {
                var loDeposito = new brinoria.docsven.obveVanDEPOSITO { _Empresa = "01", _Numero = "         1" };
                loDeposito._Cabecera._FormaPago = "01";
                var ldicFiltros = new Dictionary<string, object>();
                loDeposito._Obtener_Filtros_SageReports_Banco(ref ldicFiltros);
                return null;
            });

            Assert.Contains("SELECT * FROM [2024AB].dbo.BANC_CLI WHERE cliente = @cliente AND orden = 1", _lstSql);
            Assert.DoesNotContain(_lstSql, s => s.Contains("BANC_CLI") && s.Contains("C_ALBVEN"));
        }

        // 5. Mailing recipients imported from JSON keep each value as the file gives it, as the
        // recipients' grid reads them (Convert.ToString of each cell).
        [Fact]
        public void DestinatariosDeJson_ConservanCadaValor()
        {
            string lcFichero = Path.Combine(_cCarpeta, "destinatarios.json");
            File.WriteAllText(lcFichero, "[{\"tel\":600111222,\"cp\":\"08001\",\"dto\":2.5},{\"tel\":\"n/d\",\"cp\":\"28001\",\"dto\":3}]");
            var loImportar = new CallaBex.S50.Comunicados.Negocio.Clases.ImportarDestinatariosBase { _TipoFichero = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.json };

            Assert.True(loImportar._ValidarFichero(lcFichero), loImportar._Mensaje_Error);

            Assert.Equal(new[] { "600111222", "08001", "2.5", "n/d", "28001", "3" },
                         loImportar._ImportarDatos._dtInfo.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))));
        }

        // Mailing recipients imported from Excel keep each value in its column when a cell in the
        // middle is left empty (the file then has no cell for it).
        [Fact]
        public void DestinatariosDeExcel_ConUnaCeldaVaciaCadaValorQuedaEnSuColumna()
        {
            string lcFichero = Path.Combine(_cCarpeta, "destinatarios.xlsx");
            using (var loLibro = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(lcFichero, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var loParte = loLibro.AddWorkbookPart();
                loParte.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
                var loHoja = loParte.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
                var loDatos = new DocumentFormat.OpenXml.Spreadsheet.SheetData();
                loHoja.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(loDatos);
                loParte.Workbook.AppendChild(new DocumentFormat.OpenXml.Spreadsheet.Sheets(
                    new DocumentFormat.OpenXml.Spreadsheet.Sheet { Id = loParte.GetIdOfPart(loHoja), SheetId = 1, Name = "Hoja1" }));
                Func<string, string, DocumentFormat.OpenXml.Spreadsheet.Cell> loCelda = (r, v) => new DocumentFormat.OpenXml.Spreadsheet.Cell
                    { CellReference = r, DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.String, CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(v) };
                loDatos.Append(new DocumentFormat.OpenXml.Spreadsheet.Row(loCelda("A1", "codigo"), loCelda("B1", "nombre"), loCelda("C1", "email")) { RowIndex = 1 });
                // The name (B2) is left empty.
                loDatos.Append(new DocumentFormat.OpenXml.Spreadsheet.Row(loCelda("A2", "C1"), loCelda("C2", "ana@example.com")) { RowIndex = 2 });
            }
            var loImportar = new CallaBex.S50.Comunicados.Negocio.Clases.ImportarDestinatariosBase { _TipoFichero = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.excel };

            Assert.True(loImportar._ValidarFichero(lcFichero), loImportar._Mensaje_Error);

            DataRow loFila = Assert.Single(loImportar._ImportarDatos._dtInfo.Rows.Cast<DataRow>());
            Assert.Equal("C1", Convert.ToString(loFila["codigo"]));
            Assert.Equal("", Convert.ToString(loFila["nombre"]));
            Assert.Equal("ana@example.com", Convert.ToString(loFila["email"]));
        }

        // 6. The "incompatible computers" notice opens the generic grid screen over the terminals'
        // grid (gridTerminalNoCompatible, as the admin console shows it) with its message. (With no
        // session user its first close stops where FormBase reads the user's options; the next
        // one closes it.)
        [Fact]
        public void AvisoOrdenadoresNoCompatibles_MuestraLaRejillaDeTerminales()
        {
            var loPantallas = new List<string>();
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                var loTimer = new Timer { Interval = 300 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        var loGrid = loVentana is brinoria.formul.Forms.frmGridSimpleGenerico ? ((brinoria.formul.Forms.frmGridSimpleGenerico)loVentana)._Grid : null;
                        loPantallas.Add(loVentana.GetType().Name + " " + loVentana.Text + ": " + (loGrid == null ? "" : string.Join(",", loGrid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name))) +
                                        " | " + string.Join(" ", loVentana.Controls.Find("label1", true).Select(c => c.Text)));
                        loVentana.Close();
                    }
                };
                loTimer.Start();
                var loAviso = new brinoria.functions.FileFormNotifica();
                typeof(brinoria.functions.RecuperadorNotificaciones).GetField("_oNotificacion", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(loAviso, new brinoria.functions.Notificacion { _Datos = "<form>ordenadoresnocompatibles</form>" });
                loAviso._Show();
                loTimer.Dispose();
                return null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            loPantallas.ForEach(p => _oSalida.WriteLine("window: " + p));

            string lcPantalla = Assert.Single(loPantallas.Distinct());
            Assert.StartsWith("frmGridSimpleGenerico Ordenadores no compatibles: Fecha,Terminal,UltUsuario,UltGrupo,EstFramework48,VerWindows,VerSage50,EstadoAccion | Ordenadores no compatibles que han accedido", lcPantalla);
            Assert.Contains(_lstSql, s => s.Contains("FROM [zallaviasys].dbo.FWORK FWORK"));
        }

        // 7. The offline sync unzips its package with its own password (clsOffLine.Fichero_Descomprimir:
        // Password set, PromptPassword left on): no password dialog, the files come out. Here the
        // sync stops before it, at the access rules it gives the output folder (Mono has none), so
        // its SageZip is set and run as it sets and runs it.
        [Fact]
        public void PaqueteOffline_SeDescomprimeConSuContrasena()
        {
            Directory.CreateDirectory(Path.Combine(_cCarpeta, "in"));
            File.WriteAllText(Path.Combine(_cCarpeta, "in", "datos.xml"), "<datos/>");
            new FastZip { Password = "<zip-password>" }.CreateZip(Path.Combine(_cCarpeta, "paquete.zip"), Path.Combine(_cCarpeta, "in"), false, null);

            VentanaPrograma.Resultado loResultado = Abrir(() =>
            {
                var loZip = new Sage.Zip.SageZip();
                loZip.FileName = Path.Combine(_cCarpeta, "paquete.zip");
                loZip.Password = "<zip-password>";
                loZip.RestoreDateTimeOnExtract = true;
                return loZip.Extract(Path.Combine(_cCarpeta, "out"), (byte)FastZip.Overwrite.Always, "", "");
            });

            Assert.Empty(loResultado.Mensajes);
            Assert.Equal(1, loResultado.Estado);
            Assert.Equal("<datos/>", File.ReadAllText(Path.Combine(_cCarpeta, "out", "datos.xml")));
        }

        // 8. A bank remittance prints through DocPrintDocument, whose Tabular report keeps its
        // templates where a module's are (ReportModuloPath, to which it gives its add-on's name; with
        // none, the reports' root). The print then goes on to the remittance's data, which stop
        // here with no server (an empty remittance's blank line has no amount).
        [Fact]
        public void RemesaImpresa_PasaDeLaRutaDeSuInformeASusDatos()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            // The customers' accounts' prefix (the collections' grid of the remittance takes it).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_cliente", "4300");
            VentanaPrograma.Resultado loResultado = Abrir(() =>
            {
                // As RemesaBancaria._Show_Print and then the print: the options' panel, then the report.
                var loImpresion = (brinoria.contabilidad.DocPrintRemesaBancaria)new brinoria.contabilidad.RemesaBancariaCobro()._DocPrint;
                Assert.NotNull(loImpresion._UserControlAdicional);
                return loImpresion._CrearReport();
            });

            Exception loParada = Assert.Single(loResultado.Errores);
            Assert.Contains("at brinoria.contabilidad.RemesaBancaria._Obtener_Datos_SageReports", loParada.StackTrace);
        }
    }
}
