using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// FUNCTIONS.Aplicacion against its first-commit callers: each member is
    /// reached through a caller's chain; the statements are captured and cancelled at
    /// DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    public class RevisionAplicacionLlamadoresTests : IDisposable
    {
        private const BindingFlags Privado = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        // Read before wc_usuario is set (the first read of Usuario makes the session's user).
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly List<string> _lstEsquemas = new List<string>();
        private DataTable _dtTablasGestion;

        public RevisionAplicacionLlamadoresTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[TPV0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            // The program's own user, whose row the database need not hold.
            Global("wc_usuario", "SAGESYSTEM");
            Global("wo_lotesconfig", new LotesConfig());
            // No company loaded: a screen built by an earlier test may leave a blank one (FormBase).
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            _lstEsquemas.ForEach(k => DB._dicCacheSchema.Remove(k));
            if (_dtTablasGestion != null)
                DB._DBsInformationSchema("GESTION")._Tablas = _dtTablasGestion;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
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
            lock (_lstSql) _lstSql.Add(tcSql);
            _oSalida.WriteLine("SQL: " + tcSql);
            tlOk = false;
        }

        private object EnVentana(Func<object> toPaso)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Assert.Empty(loResultado.Errores);
            return loResultado.Estado;
        }

        private static DataTable Tabla(string tcColumna, params string[] taFilas)
        {
            var ldt = new DataTable();
            ldt.Columns.Add(tcColumna);
            foreach (string lcFila in taFilas)
                ldt.Rows.Add(lcFila);
            return ldt;
        }

        [Fact]
        public void ValidCheck_LaCabeceraYLaLineaDeCompraLlevanSuValorConUnSoloSeparador()
        {
            // The tables have the check column (their schema, as the server would give it).
            foreach (string lcTabla in new[] { "C_DEPCOM", "D_DEPCOM" })
            {
                var loEsquema = new DB._TableInformationSchema("GESTION", lcTabla) { _INFORMATION_SCHEMA = Tabla("COLUMN_NAME", "VALIDCHECK") };
                DB._dicCacheSchema["GESTION" + lcTabla] = loEsquema;
                _lstEsquemas.Add("GESTION" + lcTabla);
            }
            var loDocumento = new brinoria.docscompra.ewDocCompraDEPOSITO { _Numero = "7" };
            typeof(brinoria.docscompra.ewDocCompraDEPOSITO).GetMethod("_Save_Capsalera", Privado | BindingFlags.Public).Invoke(loDocumento, new object[] { false });
            new brinoria.docscompra.DocsCompra.ewDocCompraLin(loDocumento)._Save(true);

            List<string> laInserts = _lstSql.Where(s => s.StartsWith("Insert Into [2024AB].dbo.C_DEPCOM") || s.StartsWith("INSERT INTO [2024AB].dbo.D_DEPCOM")).ToList();
            Assert.Equal(2, laInserts.Count);
            Assert.All(laInserts, s => Assert.Contains(", VALIDCHECK)", s));
            Assert.All(laInserts, s => Assert.Matches(@"[^, ], '[^',]+'\)$", s));
        }

        [Fact]
        public void DocumentoElegido_SeCompruebaEnLasTablasDelPedidoConSuSerieYNumero()
        {
            // The picked order is checked for a header without lines in C_PEDIVE/D_PEDIVE.
            DB._DBInformationSchema loTablas = DB._DBsInformationSchema("GESTION");
            _dtTablasGestion = loTablas._Tablas;
            loTablas._Tablas = Tabla("TABLE_NAME", "C_PEDIVE", "D_PEDIVE");
            var loElegido = (brinoria.docventatpv.Forms.frmDocumentosPorCliente)FormatterServices.GetUninitializedObject(typeof(brinoria.docventatpv.Forms.frmDocumentosPorCliente));
            GC.SuppressFinalize(loElegido);
            loElegido._Empresa = "01";
            loElegido._Numero = "       125";
            loElegido._Letra = "  ";
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loBoton = new brinoria.botones.Clases.btPedidosCliente { _Documento = new brinoria.docsven.obveVanPED() })
                    return typeof(brinoria.botones.Clases.btDocVenta).GetMethod("GestionFormularioRetorno", Privado).Invoke(loBoton, new object[] { loElegido });
            });
            // Then the order is loaded, which needs the field lengths the database gives.
            Assert.All(loResultado.Errores, e => Assert.Contains("obveVanPED._Consulta_Load", e.StackTrace));
            Assert.Contains("SELECT COUNT(*) FROM [2024AB].dbo.C_PEDIVE WHERE letra + numero = @doc OR numero = @doc", _lstSql);
            Assert.Contains("SELECT COUNT(*) FROM [2024AB].dbo.D_PEDIVE WHERE letra + numero = @doc OR numero = @doc", _lstSql);
        }

        [Fact]
        public void TraspasoDeTicketsAFacturas_BuscaFacturasPosterioresEnLasSeriesElegidas()
        {
            Global("wl_factser", true);
            Global("wl_serfact", true);
            var ldtTickets = new DataTable();
            ldtTickets.Columns.Add("sel", typeof(bool));
            foreach (string lcColumna in new[] { "letra", "vale", "ALBARAN", "FACTURA", "NUMERO", "CLIENTE" })
                ldtTickets.Columns.Add(lcColumna);
            ldtTickets.Rows.Add(true, "A", "1", "", "", "1", "");
            bool llMensaje = false;

            new brinoria.listados.Procesos.TraspasoTickets2Facturas()._Traspasar(ref ldtTickets, true, new DateTime(2024, 3, 1), ref llMensaje);

            Assert.Contains(_lstSql, s => s.StartsWith("SELECT COUNT(*) FROM [2024AB].dbo.C_ALBVEN WHERE empresa = @empresa") && s.EndsWith(" AND ( factura like 'A%')"));
        }

        [Fact]
        public void AjusteMargenBrutoREBU_SeAdmiteSiLaEmpresaTrabajaConSeriesDeFacturas()
        {
            Global("wl_series", false);
            Global("wl_serfact", true);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            object[] laArgumentos = { 38, null, null, true };
            Assert.True((bool)typeof(brinoria.contabilidad.Asientos).GetMethod("_ValidacionTipoOperacion", Privado).Invoke(new brinoria.contabilidad.Asientos(), laArgumentos));
            Assert.Equal("", laArgumentos[1]);
        }

        [Fact]
        public void SerieRectificativa_ListaSoloLasRectificativasYLaSerieTodas()
        {
            EnVentana(() =>
            {
                using (var loRectificativa = new brinoria.txtbox.UserControls.txtSerieRectificativa())
                    loRectificativa._MostrarCodigoNombreEnDescripcion();
                using (var loSerie = new brinoria.txtbox.UserControls.txtSerie())
                    loSerie._MostrarCodigoNombreEnDescripcion();
                return null;
            });
            Assert.Equal(new[]
            {
                "SELECT codigo, nombre FROM [COMU0001].dbo.LETRAS WHERE fact_rect = 1 ORDER BY codigo",
                "SELECT codigo, nombre FROM [COMU0001].dbo.LETRAS ORDER BY codigo"
            }, _lstSql.Where(s => s.Contains(".LETRAS")));
        }

        [Fact]
        public void TicketAFactura_NoSeHaceSinPermitirAlbaranesYFacturasEnElTPVDeLaEmpresa()
        {
            var loTicket = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "         1", _Letra = "  " };
            loTicket._Cabecera._Tipo_Doc = 1;
            // Two lines: a ticket with one blank line is an empty document.
            loTicket._Lineas.Add(new brinoria.docventatpv.obveVanLinTPV(loTicket));
            loTicket._Lineas.Add(new brinoria.docventatpv.obveVanLinTPV(loTicket));

            Assert.Null(loTicket._TicketToFactura(null));
            Assert.StartsWith("No está seleccionada la opción de: Permitir generar albaranes y facturas", loTicket._Mensaje_Error);
            Assert.Contains("SELECT credito FROM [TPV0001].dbo.CONFTPV WHERE empresa = @empresa", _lstSql);
        }

        [Fact]
        public void ArqueoPorFamilias_DescuentaElProntoPagoDeLasVentas()
        {
            // The count as its screen has it: its currency (the settings it reads need SQL Server).
            var loArqueo = (brinoria.tpv.ArqueoTpv)FormatterServices.GetUninitializedObject(typeof(brinoria.tpv.ArqueoTpv));
            typeof(brinoria.tpv.ArqueoTpv).GetField("_lcMoneda_Empresa", Privado).SetValue(loArqueo, "EUR");
            typeof(brinoria.tpv.ArqueoTpv).GetField("_dicMonedas", Privado).SetValue(loArqueo, new Dictionary<string, Dictionary<string, object>> { { "EUR", new Dictionary<string, object> { { "grantotal", "#,##0.00" } } } });
            typeof(brinoria.tpv.ArqueoTpv).GetField("_dicCotizacion", Privado).SetValue(loArqueo, new Dictionary<string, decimal> { { "EUR", 1m } });
            loArqueo._Numeros = new Dictionary<string, string>();
            loArqueo._dtDesg_Familias = new DataTable();
            loArqueo._dtDesg_Familias.Columns.Add("descripcion");
            loArqueo._dtDesg_Familias.Columns.Add("moneda");
            loArqueo._dtDesg_Familias.Columns.Add("importe", typeof(decimal));
            loArqueo._dtDesg_Familias.Columns.Add("importediv", typeof(decimal));
            // The count's query (ArqueoTpv.9): a sale of 100 with 10 % prompt payment.
            var ldtVentas = new DataTable();
            foreach (string lcColumna in new[] { "familia", "nombre", "divisa" })
                ldtVentas.Columns.Add(lcColumna);
            foreach (string lcColumna in new[] { "importediv", "importe", "pronto", "precio", "preciodiv" })
                ldtVentas.Columns.Add(lcColumna, typeof(decimal));
            ldtVentas.Rows.Add("F1", "Bebidas", "EUR", 100m, 100m, 10m, 100m, 100m);

            typeof(brinoria.tpv.ArqueoTpv).GetMethod("DesgloseFamilias", Privado).Invoke(loArqueo, new object[] { ldtVentas });

            Assert.Equal(90m, loArqueo._dtDesg_Familias.Rows[0]["importediv"]);
        }

        [Fact]
        public void BotonDeMantenimientos_LosOrdenaPorNombre()
        {
            EnVentana(() =>
            {
                using (var loBoton = new brinoria.objetos.ButtonMenu { _TipoNavegacion = "Mantenimientos" })
                    return typeof(brinoria.objetos.ButtonMenu).GetMethod("_CargarDatos", Privado, null, Type.EmptyTypes, null).Invoke(loBoton, null);
            });
            Assert.Contains("SELECT * FROM [COMU0001].dbo.MANTES ORDER BY nombre", _lstSql);
        }

        [Fact]
        public void AccesoAUnWidget_LoNombraComoElCatalogoDeObjetosASuClase()
        {
            object loControlador = EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            try
            {
                EnVentana(() =>
                {
                    var loPrincipal = new sage._50.Forms.frmPrincipal(true);
                    var loWidget = new brinoria.objetos.Texto { _NombreID = "W1" };
                    var loElemento = new brinoria.objetos.Widgets.UserElementoDesktop();
                    loElemento._AddWidget(loWidget);
                    ((Control)typeof(sage._50.Forms.frmPrincipal).GetField("ewpanelContenedorWidgets", Privado).GetValue(loPrincipal)).Controls.Add(loElemento);
                    EW_GLOBAL.ValorEnClave_VarGlob("wo_ControladorDesktop", new brinoria.objetos.ControladorDesktop(loPrincipal));
                    using (var loAcceso = new brinoria.usuario.Forms.frmAccesoWidget("SAGESYSTEM", loWidget, 1))
                        typeof(brinoria.usuario.Forms.frmAccesoWidget).GetMethod("frmAccesoWidget_Shown", Privado).Invoke(loAcceso, new object[] { loAcceso, EventArgs.Empty });
                    return null;
                });
            }
            finally
            {
                EW_GLOBAL.ValorEnClave_VarGlob("wo_ControladorDesktop", loControlador);
            }
            Assert.Contains("SELECT TOP 1 nombre FROM [COMU0001].dbo.OBJETOS WHERE clase = @clase", _lstSql);
        }

        [Fact]
        public void AyudaDelBuscador_DiceQueSeAbreConF4OLaTeclaMas()
        {
            Assert.Equal("Consultar formas de cobro (Pulse F4 o tecla \"+\" para mostrar el cuadro de dialogo para buscar entre los registros)", EnVentana(() =>
            {
                // Its properties load as in the program (in the tests' design mode, on reload).
                using (var loCodigo = new brinoria.txtbox.UserControls.txtFormaCobro())
                {
                    loCodigo._Reload_propiedades();
                    return loCodigo._btBrowser._Tooltip;
                }
            }));
        }

        [Fact]
        public void ModulosDelBoton_SonLosMenusDelUsuario()
        {
            // The companies whose menus count (the session's consolidation).
            Global("wa_consolid", new[] { "01" });
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loBoton = new brinoria.objetos.ButtonMenu())
                    return loBoton._Modulos.ToList();
            });
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT DISTINCT p.nombre as 'Nombre Menú', m.ACCESO as Acceso, p.Comando ") && s.Contains("AND m.ACCESO = 1"));
            // Then the add-ons' menus are read, whose table only SQL Server gives.
            Assert.All(loResultado.Errores, e => Assert.Contains("AddonsManager._GetAddonsModulos", e.StackTrace));
        }

        [Fact]
        public void DesmarcarLiquidarPorFechaDeExpedicion_LoQuitaDeLaOpcionGeneralS50()
        {
            bool llLogin = EW_GLOBAL._lLoginFinalizado;
            EW_GLOBAL._lLoginFinalizado = false;
            try
            {
                // The question is answered Yes; a window of the program is open, as in the program.
                VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
                {
                    var loTimer = new Timer { Interval = 200 };
                    loTimer.Tick += (s, e) =>
                    {
                        foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text != "Empresa").ToList())
                            loVentana.DialogResult = DialogResult.Yes;
                    };
                    using (var loAbierta = new Form { Text = "Empresa" })
                    using (var loPagina = new brinoria.empresa.UserControls.EmpresaPaginaOpciones())
                    {
                        loAbierta.Show();
                        loTimer.Start();
                        DataTable ldtOpcion = new DataTable();
                        ldtOpcion.Columns.Add("CODIGO", typeof(int));
                        try { return typeof(brinoria.empresa.UserControls.EmpresaPaginaOpciones).GetMethod("operacionesEspeciales", Privado).Invoke(loPagina, new object[] { ldtOpcion.Rows.Add(30050), false }); }
                        finally { loTimer.Stop(); }
                    }
                }, false);
                VentanaPrograma.Escribir(_oSalida, loResultado);
                Assert.Empty(loResultado.Errores);
                Assert.Equal(true, loResultado.Estado);
            }
            finally
            {
                EW_GLOBAL._lLoginFinalizado = llLogin;
            }
            Assert.Contains("UPDATE [COMU0001].dbo.OPCFLAG SET s50 = @valor WHERE codigo = @opcion", _lstSql);
        }
    }
}
