using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Sales documents, till, serials, prices and the new year, run from their
    /// first-commit callers. Statements are captured at DB._SQLEXEC_Before; those SQL Server would
    /// answer are answered from the program's query cache (DB._SetTimeCacheTo), the rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class DocumentosSeriesEjercicioTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();

        public DocumentosSeriesEjercicioTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[TPV2024].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wo_lotesconfig", new LotesConfig());
            // The boxes don't load their look-ups, as before the start sets it off (one test sets it).
            Global("wl_designmode", true, true);
            // No company loaded: one another test leaves may lack its POS settings (obveVan's constructor reads them).
            EW_GLOBAL._Empresa = null;
            // The session's user as the start builds it (SAGESYSTEM is taken without reading its row).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            // The number separators the program reads from the system on start; the numeric boxes take them.
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            // The answers given here are forgotten.
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            // A variable that read as nothing is taken out again: kept as null, it would hide the
            // default its readers pass (txtFecha's period).
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                if (loGlobal.Value == null)
                    brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
                else
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        // toSinValor: what the program reads when the variable is not set.
        private void Global(string tcNombre, object toValor, object toSinValor = null)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre, toSinValor);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private static DataTable Tabla(string tcColumnas, params object[] taFila)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila);
            return ldt;
        }

        // What SQL Server would answer to the statement.
        private DataTable Respuesta(string tcSql, string tcColumnas, params object[] taFila)
        {
            DataTable ldt = Tabla(tcColumnas, taFila);
            _lstRespuestas.Add(tcSql);
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            return ldt;
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        private void Escribir()
        {
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        // 11. A customer's delivery on account invoiced from its invoice-date dialog, as the
        // deliveries page opens it (ClientesPaginaEntregas._MenuEntregas_FacturarEntrega): the
        // dialog's posting data page (the one 024 finds by name) shows the delivery's additional
        // invoice data, which OK hands to the invoicing in _EntregaFacturaImpresion.
        [Fact]
        public void FacturarEntrega_LosDatosAdicionalesDeLaEntregaVanALaFactura()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            var loEntrega = new brinoria.ewbase.EntregasFactura.Entrega();
            object loPanel = null;
            brinoria.interficies.IDatosAdicionalesFactura loDatosPanel = null, loDatos = null;

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.docsven.Forms.frmFechaFacturaVenta())
                {
                    loForm._Entrega = loEntrega;
                    loForm._FechaFactura = new DateTime(2024, 5, 10);
                    loForm._SerieDefecto = "";
                    loForm.Show();
                    Application.DoEvents();
                    loPanel = loForm.Controls.Find("datosFacturaContabilizacionEnt", true).SingleOrDefault();
                    loDatosPanel = (loPanel as brinoria.contabilidad.UserControls.DatosFacturaContabilizacion)?._DatosAdicionalesFactura;
                    ((Button)loForm.Controls.Find("btDocAceptar1", true).Single()).PerformClick();
                    loDatos = loForm._EntregaFacturaImpresion._DatosAdicionalesFactura;
                }
                return null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.NotNull(loPanel);
            Assert.True(((brinoria.contabilidad.UserControls.DatosFacturaContabilizacion)loPanel)._ModoEntregas);
            Assert.NotNull(loDatos);
            Assert.Same(loDatos, loDatosPanel);
            Assert.Same(loEntrega, loDatos._Entrega);
            Assert.Equal(brinoria.contabilidad.eOrigenDatosAdicionalesFactura.Entregas, loDatos._OrigenDatos);
        }

        // 12. An order's deposit taken in dollars (100 EUR, 120 USD) carried to a delivery note of
        // 60 USD (obveVanPED.Traspasar_Entregas, as the order's transfer calls it): the note
        // receives 60 USD of it, 50 EUR.
        [Fact]
        public void EntregaEnDivisa_SeTraspasaHastaElTotalDelAlbaranEnSuDivisa()
        {
            Respuesta("SELECT e.empresa, SUM(ISNULL(E.IMPORTE, 0)) as importe,  SUM(ISNULL(E.IMPORTEDIV, 0)) as importediv, e.ped_num, e.ped_letra, e.linea, e.asi, MAX(e.cambio) AS cambio, MAX(e.divisa) AS divisa  FROM [2024AB].dbo.ENTREGAS e  INNER JOIN [2024AB].dbo.C_ALBVEN c  ON e.empresa=c.empresa AND e.albaran=c.numero AND e.letra=c.letra WHERE E.EMPRESA   = '01'  AND  E.PED_NUM   = '         1'  AND  E.PED_LETRA = 'A '  AND  C.CLIENTE   = ''  GROUP BY E.EMPRESA , E.PED_NUM, E.PED_LETRA, E.LINEA, E.ASI ",
                      "empresa,importe,importediv,ped_num,ped_letra,linea,asi,cambio,divisa");
            DataTable ldtEntregas = Tabla("empresa,numero,letra,linea,concepto,importe,importediv,cambio,divisa,asi", "01", "         1", "A ", 1, "ENTREGA", 100m, 120m, 1.2m, "USD", "ASI1");
            var loPedido = new brinoria.docsven.obveVanPED { _Empresa = "01", _Numero = "1" };
            var loEntrega = new brinoria.docsven.EntregaPedido(ldtEntregas.Rows[0]) { _Documento = loPedido };
            loPedido._Entregas = new System.ComponentModel.BindingList<brinoria.interficies.IEntregasDoc> { loEntrega };
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "7" };
            object loPie = loAlbaran._Pie;
            loPie.GetType().GetField("_nTotalDocumento", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(loPie, 60m);

            typeof(brinoria.docsven.obveVanPED).GetMethod("Traspasar_Entregas", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loPedido, new object[] { loAlbaran, 0m });
            Escribir();

            string lcInsert = _lstSql.Single(s => s.StartsWith("INSERT INTO [2024AB].dbo.ENTREGAS"));
            Assert.Contains(" VALUES ('01','7',1,50,60,'USD',1.2,'ASI1',", lcInsert);
        }

        // 13. "Información" on a saved count of the counts query (ConsultaArqueos fills the counts'
        // _Numeros; frmArqueo.btInformacion_Click shows frmArqueoDetalle): the count's saved header
        // is listed.
        [Fact]
        public void InformacionDeUnArqueoConsultado_ListaSuCabeceraGuardada()
        {
            Respuesta("SELECT TOP 1 * FROM [TPV2024].dbo.arqueos WHERE empresa = '01' AND ejercicio = '2024' AND numero = '4'", "numero,caja,fecha", "4", "C1", "2024-05-10");
            foreach (string lcVariable in new[] { "wl_divisa", "wl_factser", "wl_netoffline", "wl_Torbetro", "wl_ejercicioautomatico" })
                Global(lcVariable, false);
            Respuesta("SELECT TOP 1 DESGFAM FROM [TPV2024].dbo.CONFTPV WHERE EMPRESA = '01'", "DESGFAM", false);
            var loArqueo = new brinoria.tpv.ArqueoTpvConsulta();
            loArqueo._Numeros = new Dictionary<string, string> { { "4", "4" } };
            var loPantalla = (brinoria.tpv.Forms.frmArqueo)FormatterServices.GetUninitializedObject(typeof(brinoria.tpv.Forms.frmArqueo));
            loPantalla._Arqueo = loArqueo;
            var llstFilas = new List<string>();

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loTimer = new Timer { Interval = 200 })
                {
                    loTimer.Tick += (s, e) =>
                    {
                        var loDetalle = Application.OpenForms.OfType<brinoria.tpv.Forms.frmArqueoDetalle>().FirstOrDefault(f => f.Visible);
                        if (loDetalle == null)
                            return;
                        var loGrid = (DataGridView)loDetalle.Controls.Find("gridDetalle", true).Single();
                        llstFilas.AddRange(loGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));
                        loDetalle.Close();
                    };
                    loTimer.Start();
                    typeof(brinoria.tpv.Forms.frmArqueo).GetMethod("btInformacion_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPantalla, new object[] { null, EventArgs.Empty });
                }
                return null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new[] { "numero=4", "caja=C1", "fecha=2024-05-10" }, llstFilas);
        }

        // 14. A serial entered in the initial stock (SerieDocStockInicial, as the initial stock's
        // serials screen saves it) gets its purchase record; one counted out in an inventory
        // (SerieDocStockInventario) leaves stock there.
        [Fact]
        public void SeriesDeStockInicialEInventario_EscribenSuRegistroDeCompras()
        {
            var loLineaInicial = new velnetor.StockINI.ArticuloStockINI(new velnetor.StockINI()) { _Linea = 1 };
            var loLineaInventario = new velnetor.StockInventario.ArticuloStockInventario(new velnetor.StockInventario()) { _Linea = 1 };
            var loBaja = new brinoria.serie.LinVenDetSeries { _Baja = true };
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "COSTE", 0m);
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S2'", "COSTE", 0m);

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                new brinoria.serie.SerieDocStockInicial()._Save_NullToValue("S1", loLineaInicial);
                _lstSql.Add("--");
                new brinoria.serie.SerieDocStockInventario()._Save_NullToValue("S2", loLineaInventario, loBaja);
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();

            List<string> llstInicial = _lstSql.TakeWhile(s => s != "--").ToList();
            List<string> llstInventario = _lstSql.SkipWhile(s => s != "--").ToList();
            Assert.Contains(llstInicial, s => s.Contains("INSERT INTO [COMU0001].dbo.COMPRAS (USUARIO,SERIE,ARTICULO,NOMBRE,COSTE,FAMILIA,GARANTIA,FECHA,ALBARAN,EMPRESA,LINEA,ALMACEN,CODEMP,ALMAINI,PROVEEDOR) Values('', 'S1', "));
            Assert.Contains(llstInventario, s => s.Contains("UPDATE [COMU0001].dbo.COMPRAS SET BAJA = 'S', FBAJA = ") && s.Contains(" WHERE SERIE = 'S2'"));
        }

        // 16. The automatic price list of a brand, a family or the company (their screens bind
        // _TarifaAutomatica._Codigo to _TCP) is a code of COMUNES.TCP: the box looks it up there.
        [Fact]
        public void TarifaAutomatica_EsUnaConfiguracionDeCOMUNES_TCP()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            // The program's boxes load their look-up once the start has set wl_designmode off.
            Global("wl_designmode", false);
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Form())
                using (var loPanel = new brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas())
                {
                    loForm.Controls.Add(loPanel);
                    loForm.Show();
                    var loEmpresa = new brinoria.empresa.Empresa();
                    loPanel._TarifaAutomatica.DataBindings.Add("_Codigo", loEmpresa, "_TCP", true);
                    loPanel._TarifaAutomatica._Codigo = "01";
                    Application.DoEvents();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();

            Assert.Contains(_lstSql, s => s.Contains("[COMU0001].dbo.TCP") && s.Contains("'01'"));
            Assert.DoesNotContain(_lstSql, s => s.Contains(".TARIFAS"));
        }

        // 17. The new year's temporary folder that can't be created (NuevoEjercicio.CreateFolder,
        // first step of _Execute: here a file stands where the folder goes) stops with a message.
        [Fact]
        public void NuevoEjercicioSinCarpetaTemporal_DiceElMotivo()
        {
            string lcFichero = System.IO.Path.GetTempFileName();
            string lcCarpeta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Sage50NuevoEjercicio");
            string lcApartada = lcCarpeta + "_" + Guid.NewGuid().ToString("N");
            bool llApartada = System.IO.Directory.Exists(lcCarpeta);
            Global("wc_iniservidor", lcFichero);
            var loNuevo = new CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicio(null);
            string lcMensajeAnterior = CallaBex.S50.NuevoEjercicio.Clases.Functions._Error_Message;
            object llOk;
            try
            {
                if (llApartada)
                    System.IO.Directory.Move(lcCarpeta, lcApartada);
                System.IO.File.WriteAllText(lcCarpeta, "");
                llOk = typeof(CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicio).GetMethod("CreateFolder", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loNuevo, null);
            }
            finally
            {
                System.IO.File.Delete(lcCarpeta);
                if (llApartada)
                    System.IO.Directory.Move(lcApartada, lcCarpeta);
                System.IO.File.Delete(lcFichero);
                CallaBex.S50.NuevoEjercicio.Clases.Functions._Error_Message = lcMensajeAnterior;
            }
            _oSalida.WriteLine("message: " + loNuevo._Error_Message);

            Assert.Equal(false, llOk);
            Assert.Contains(lcCarpeta, loNuevo._Error_Message);
        }
        // 18. The new-year wizard's documents list filtered by a company, loaded again (its
        // CargarDetalle, as choosing the kind or refreshing does): it still lists only that
        // company's documents.
        [Fact]
        public void DocumentosDelNuevoEjercicio_FiltradosPorEmpresa_SiguenFiltradosAlRecargar()
        {
            var ldicDocumentos = new Dictionary<CallaBex.S50.NuevoEjercicio.Config.eTipoDato, List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle>>(CallaBex.S50.NuevoEjercicio.Config._dicDocumentos);
            CallaBex.S50.NuevoEjercicio.GrupoEmpConfig loConfigAnterior = CallaBex.S50.NuevoEjercicio.Config._GrupoEmpConfig;
            var leTipo = CallaBex.S50.NuevoEjercicio.Config.eTipoDato.AlbaranVenta;
            var llstEmpresas = new List<string>();
            try
            {
                // The group's transfer settings list the sales delivery notes, with their documents of two companies.
                var loConfig = (CallaBex.S50.NuevoEjercicio.GrupoEmpConfig)FormatterServices.GetUninitializedObject(typeof(CallaBex.S50.NuevoEjercicio.GrupoEmpConfig));
                loConfig._TraspasoDatos = new CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos();
                loConfig._TraspasoDatos._Items.Add(new CallaBex.S50.NuevoEjercicio.GrupoEmpConfig.TraspasoDatos.Dato { _Clave = leTipo.ToString(), _PresentarDetalle = 1, _Traspasar = 1, _Nombre = "Albaranes de venta" });
                CallaBex.S50.NuevoEjercicio.Config._GrupoEmpConfig = loConfig;
                CallaBex.S50.NuevoEjercicio.Config._dicDocumentos[leTipo] = new List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle>
                {
                    new CallaBex.S50.NuevoEjercicio.Clases.DocDetalle { _clave = leTipo, _empresa = "01", _documento = "1", _fecha = new DateTime(2024, 3, 1) },
                    new CallaBex.S50.NuevoEjercicio.Clases.DocDetalle { _clave = leTipo, _empresa = "02", _documento = "2", _fecha = new DateTime(2024, 3, 1) },
                };
                var loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new Form())
                    using (var loDetalle = new CallaBex.S50.NuevoEjercicio.UserControls.AsistenteDatosDetalle())
                    try
                    {
                        loForm.Controls.Add(loDetalle);
                        loForm.Show();
                        Application.DoEvents();
                        MethodInfo loCargar = typeof(CallaBex.S50.NuevoEjercicio.UserControls.AsistenteDatosDetalle).GetMethod("CargarDetalle", BindingFlags.Instance | BindingFlags.NonPublic);
                        // .NET's grid widens a column to the minimum width set on it; Mono's doesn't,
                        // so the detail columns' default widths the control keeps are raised so.
                        var loG = (DataGridView)VentanaPrograma.Campo(loDetalle, "ewGridDetalle");
                        foreach (var loColumna in (List<CallaBex.S50.NuevoEjercicio.Interficies.ColumnDetalle>)VentanaPrograma.Campo(loDetalle, "_listColumnDetalleBase"))
                            if (loG.Columns.Contains(loColumna._nombre))
                                loColumna._width = Math.Max(loColumna._width, loG.Columns[loColumna._nombre].MinimumWidth);
                        // The kind chosen in the list loads its documents; company 02 is chosen; the kind is loaded again.
                        var loTipos = (DataGridView)VentanaPrograma.Campo(loDetalle, "ewgridTipoDato");
                        loTipos.CurrentCell = loTipos.Rows[0].Cells["nombre"];
                        ((ComboBox)loDetalle.Controls.Find("ewcomboEmpresa", true).Single()).SelectedItem = "02";
                        loCargar.Invoke(loDetalle, null);
                        llstEmpresas.AddRange(((IEnumerable<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle>)loG.DataSource).Select(d => d._empresa));
                    }
                    finally
                    {
                        // The kinds' reselection is held while the control goes, as the control does it (Mono's grid clears its selection on disposing).
                        typeof(CallaBex.S50.NuevoEjercicio.UserControls.AsistenteDatosDetalle).GetField("_Updatesel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loDetalle, true);
                    }
                    return null;
                }, false);
                VentanaPrograma.Escribir(_oSalida, loResultado);
                Assert.Empty(loResultado.Errores);
            }
            finally
            {
                CallaBex.S50.NuevoEjercicio.Config._GrupoEmpConfig = loConfigAnterior;
                CallaBex.S50.NuevoEjercicio.Config._dicDocumentos.Clear();
                foreach (var loPar in ldicDocumentos)
                    CallaBex.S50.NuevoEjercicio.Config._dicDocumentos[loPar.Key] = loPar.Value;
            }

            Assert.Equal(new[] { "02" }, llstEmpresas);
        }

        // 19. Choosing a year in the last purchases form (frmUltimasComprasProveedor; the program
        // leaves wc_grupo blank): the year's dates are read from the common database's EJERCICI.
        [Fact]
        public void UltimasCompras_ElegirUnEjercicio_LeeSusFechasDeLosComunes()
        {
            Global("wc_grupo", "");
            Respuesta("SELECT * FROM [COMU0001].dbo.EJERCICI", "any,periodoini,periodofin", "2024", "2024-01-01", "2024-12-31");
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmUltimasComprasProveedor())
                {
                    typeof(brinoria.docscompra.Forms.frmUltimasComprasProveedor).GetMethod("configurarComboEjercicios", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, null);
                    ((ComboBox)VentanaPrograma.Campo(loForm, "cmbEjercicios")).SelectedItem = "TODOS";
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();

            Assert.Contains("SELECT * FROM [COMU0001].dbo.EJERCICI WHERE [ANY] = @any", _lstSql);
        }

        // A line of an article with sizes and colours whose price is the same for all of them
        // (PreciosDistintos 1), priced for two sizes and colours with scaled discounts on and no
        // discount rule found: each size and colour takes the rate's price (EW_PRECIOS._PrecioVenta).
        [Fact]
        public void PrecioPorTallasYColores_SinPreciosPorColor_CadaTallaYColorTomaElDeLaTarifa()
        {
            Global("wl_color", true);
            Global("wl_escalado", true);
            Global("wl_obra", false);
            Global("wl_cajas", false);
            Global("wn_valbdtos", 2);
            Global("wc_tarifapret", "01");
            var loLongitudes = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos();
            var llstLongitudes = new List<brinoria.@global.Diccionarios.KeyDiccionarioLenCampos>();
            foreach (var leCampo in new[] { brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo, brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla, brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color })
                if (!loLongitudes.TryGetValue(leCampo, out int lnLongitud))
                {
                    loLongitudes.SetValue(leCampo, 10);
                    llstLongitudes.Add(leCampo);
                }
            bool llMensajes = brinoria.docsven.EW_PRECIOS._lMostrarMensajes;
            brinoria.docsven.EW_PRECIOS._lMostrarMensajes = false;
            DataTable ldtResposta = null, ldtRegalo = null;
            try
            {
                string lcArticulo = DB.SQLString("CAMISA".PadRight(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo)));
                Respuesta("select iva_inc,moneda from [2024AB].dbo.tarifas where codigo='01'", "iva_inc,moneda", false, "000");
                Respuesta("select * from [2024AB].dbo.pvp  where articulo=" + lcArticulo + " and tarifa='01'", "pvp", 20m);
                Respuesta("select pvp,talla,color from [2024AB].dbo.pvpcol  where articulo=" + lcArticulo + " and tarifa='01'", "pvp,talla,color");
                var loArticulo = new brinoria.articulo.Articulo("CAMISA");
                foreach (var loCampo in new Dictionary<string, object> { { "NOMBRE", "Camisa" }, { "TIPO_IVA", "03" }, { "BAJA", false }, { "TIPO", 1 }, { "LCOLOR", true }, { "ACTUA_COLO", 1 } })
                    loArticulo._Campo(loCampo.Key, loCampo.Value);
                var loCliente = new brinoria.cliente.Cliente("C1");
                foreach (var loCampo in new Dictionary<string, object> { { "DESCU1", 0m }, { "DESCU2", 0m }, { "LIN_DES", "" }, { "OFERTA", false }, { "TARIFA", "" } })
                    loCliente._Campo(loCampo.Key, loCampo.Value);
                DataTable ldtTallasColores = Tabla("talla,color");
                ldtTallasColores.Columns.Add("unidades", typeof(decimal));
                ldtTallasColores.Rows.Add("S", "AZUL", 1m);
                ldtTallasColores.Rows.Add("M", "ROJO", 2m);

                Assert.Equal(2, brinoria.docsven.EW_PRECIOS._PrecioVenta(loCliente, loArticulo, new DateTime(2024, 5, 10), ref ldtResposta, ref ldtRegalo, "000", 3m, tdtCurTc: ldtTallasColores));
            }
            finally
            {
                brinoria.docsven.EW_PRECIOS._lMostrarMensajes = llMensajes;
                llstLongitudes.ForEach(l => loLongitudes.Remove(l));
                Escribir();
            }

            Assert.Equal(new[] { 20m, 20m }, ldtResposta.AsEnumerable().Select(r => r.Field<decimal>("precio")));
        }

        // 20. Deleting the shipping charges of a delivery note of an earlier fiscal year (its pie's
        // charges, as the note's deletion and its transfer to another company delete them): the
        // delete goes to that year's database, where their save and load keep them.
        [Fact]
        public void PortesDeUnAlbaranDeOtroEjercicio_SeBorranDeLaBaseDeSuEjercicio()
        {
            DB._oAliasDB["2023"] = "[2023AB].dbo.";
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "7", _Letra = "A " };
            // As _Load(empresa, numero, letra, "2023") leaves a note of 2023.
            typeof(brinoria.docventatpv.obveVanTPV).GetField("_llDocumentoEjercicioAnterior", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(loAlbaran, true);
            typeof(brinoria.docventatpv.obveVanTPV).GetField("_cEjercicioDB", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(loAlbaran, "2023");

            loAlbaran._Pie._Portes._Delete();
            Escribir();

            Assert.Contains(_lstSql, s => s.StartsWith("delete from [2023AB].dbo.portes where empresa='01'"));
        }

        // 21. The last sales form opened without a customer (frmUltimasVentasCliente loads no
        // data then, so its grid has no selection column yet): the form shows.
        [Fact]
        public void UltimasVentasSinCliente_LaPantallaSeMuestra()
        {
            // The VAT box loads its two choices, as in the program.
            Global("wl_designmode", false);
            Global("wc_grupo", "");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            // The code widths the company's load sets; the form's customer and article boxes take them.
            var loAnchos = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos();
            var ldicAnteriores = new Dictionary<brinoria.@global.Diccionarios.KeyDiccionarioLenCampos, int?>();
            foreach (var loAncho in new[] { Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos, 9), Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo, 15),
                                            Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo, 50), Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_barras, 13) })
            {
                ldicAnteriores[loAncho.Item1] = loAnchos.TryGetValue(loAncho.Item1, out int lnAncho) ? lnAncho : null;
                loAnchos.SetValue(loAncho.Item1, loAncho.Item2);
            }
            VentanaPrograma.Resultado loResultado;
            try
            {
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new brinoria.docventatpv.Forms.frmUltimasVentasCliente())
                    {
                        loForm.Show();
                        loForm.Close();
                    }
                    return null;
                });
            }
            finally
            {
                foreach (var loAnterior in ldicAnteriores)
                {
                    if (loAnterior.Value.HasValue)
                        loAnchos.SetValue(loAnterior.Key, loAnterior.Value.Value);
                    else
                        loAnchos.Remove(loAnterior.Key);
                }
            }
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
        }

        // 22. The first date given to a numbered ticket's header (its field holds no date yet)
        // in a closed month: the header takes the first day of the next open month.
        [Fact]
        public void PrimeraFechaDeUnTicketEnMesCerrado_PasaAlMesAbierto()
        {
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            Global("wl_albaven", false);
            Global("wl_albtan", false);
            Global("wo_Meses", new Dictionary<int, bool> { { 5, true } });
            DateTime? ldFecha = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loTicket = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "1", _Letra = "A" };
                loTicket._Cabecera._Fecha = new DateTime(2024, 5, 10);
                ldFecha = loTicket._Cabecera._Fecha;
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Equal(new DateTime(2024, 6, 1), ldFecha);
        }

        // 23. A line of an article with sizes and colours that holds units and a colour but no
        // size of the article, opening its sizes and colours dialog as the line does
        // (DocsvenLin._Show_Unidades_Tallas_Colores passes the line's size, colour and units): the
        // dialog opens with editing at the first size of the first colour.
        [Fact]
        public void TallasYColoresDeUnaLineaConColorSinTalla_LaPantallaSeAbre()
        {
            Global("wl_colorgrupem", false);
            Global("wl_torbetro", false);
            Global("wl_cajas", false);
            Respuesta("SELECT a.talla as codigo, t.nombre FROM [COMU0001].dbo.ART_TALL a INNER JOIN [COMU0001].dbo.TALLAS t ON t.codigo=a.talla WHERE a.articulo = 'CAMISA' ORDER BY t.orden ", "codigo,nombre", "S", "Pequeña")
                .Rows.Add("M", "Mediana");
            Respuesta("SELECT a.color as codigo, c.nombre, c.rgb FROM [COMU0001].dbo.ART_COLO a INNER JOIN [COMU0001].dbo.COLORES c ON c.codigo=a.color WHERE a.articulo = 'CAMISA' ORDER BY c.nombre ", "codigo,nombre,rgb", "AZUL", "Azul", "16711680")
                .Rows.Add("ROJO", "Rojo", "255");
            var loArticulo = new brinoria.articulo.Articulo("CAMISA");
            loArticulo._Campo("NOMBRE", "Camisa");
            string lcCelda = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.formul.Forms.frmUnidadesTallasColores(loArticulo, out bool llMostrar))
                {
                    loForm._Talla = "";
                    loForm._Color = "ROJO";
                    loForm._Unidades = 3m;
                    // Show loads it (its grid is built in OnLoad).
                    loForm.Show();
                    var loGrid = (DataGridView)VentanaPrograma.Campo(loForm, "gridTyC");
                    lcCelda = loGrid.CurrentCell?.OwningColumn.Name + "," + loGrid.CurrentCell?.RowIndex;
                    // Closed by the program as a forced close (a user close warns that a size and a colour are needed).
                    loForm.EsUnCierreForzado = true;
                    loForm.Close();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();

            Assert.Empty(loResultado.Errores);
            Assert.Equal("uni2,0", lcCelda);
        }

        // A stock transfer line of article ART1 for 2 units, its code and units as the line holds them.
        private static velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso LineaDeTraspaso()
        {
            var loLinea = new velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso(new velnetor.StockAlbTraspaso()) { _Linea = 1 };
            foreach (var loValor in new[] { Tuple.Create("_cArticulo", (object)"ART1"), Tuple.Create("_nUnidades", (object)2m) })
                for (Type loTipo = loLinea.GetType(); loTipo != null; loTipo = loTipo.BaseType)
                {
                    FieldInfo loCampo = loTipo.GetField(loValor.Item1, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                    if (loCampo == null)
                        continue;
                    ((brinoria.ewbase.ewCampo)loCampo.GetValue(loLinea))._NewVal = loValor.Item2;
                    break;
                }
            return loLinea;
        }

        // 24. The assemblies dialog of a line that has none yet, opened as the transfer's
        // assemblies open it (MontajeDocStockTraspaso._Show): the dialog is prepared.
        [Fact]
        public void MontajesDeUnaLineaSinMontajes_LaPantallaSePrepara()
        {
            var loDetalle = new brinoria.docventatpv.LinVenDet<brinoria.serie.LinVenDetSeriesMontajes> { _Lineas = LineaDeTraspaso() };
            // The companies the article's stock is read from.
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "01" });
            // The code widths the company's load sets; the article's stock, read for its picture, takes them.
            var loAnchos = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos();
            var ldicAnteriores = new Dictionary<brinoria.@global.Diccionarios.KeyDiccionarioLenCampos, int?>();
            foreach (var loAncho in new[] { Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo, 15), Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_almacen, 2),
                                            Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla, 3), Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color, 3) })
            {
                ldicAnteriores[loAncho.Item1] = loAnchos.TryGetValue(loAncho.Item1, out int lnAncho) ? lnAncho : null;
                loAnchos.SetValue(loAncho.Item1, loAncho.Item2);
            }
            VentanaPrograma.Resultado loResultado;
            try
            {
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new brinoria.serie.Forms.frmVentaSeriesMontajes { _LinVenDetSeries = loDetalle })
                    {
                        loForm.Show();
                        loForm.Close();
                    }
                    return null;
                });
            }
            finally
            {
                foreach (var loAnterior in ldicAnteriores)
                {
                    if (loAnterior.Value.HasValue)
                        loAnchos.SetValue(loAnterior.Key, loAnterior.Value.Value);
                    else
                        loAnchos.Remove(loAnterior.Key);
                }
            }
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();

            Assert.Empty(loResultado.Errores);
        }

        // 25. The multiple selection of serials (frmVentaSeries.BtSeleccionMultiple_Click opens it)
        // of a line worked in another warehouse (LinVenDet._AlmacenOperaciones), where no serial
        // is available: the dialog opens, its candidates read from that warehouse.
        [Fact]
        public void SeleccionMultipleSinSeriesDisponibles_LaPantallaSeAbreConLasDelAlmacenDeOperaciones()
        {
            // The period its purchase date boxes offer.
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            var loLinea = LineaDeTraspaso();
            var loDetalle = new brinoria.docventatpv.LinVenDet<brinoria.serie.LinVenDetSeries> { _Lineas = loLinea, _AlmacenOperaciones = "OPS" };
            loDetalle._lisCodigos.Add((brinoria.serie.LinVenDetSeries)Activator.CreateInstance(typeof(brinoria.serie.LinVenDetSeries), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { loLinea, "", 1 }, null));
            Respuesta("SELECT cast(0 as bit) AS SELECTED, SERIE, ARTICULO, NOMBRE, COSTE, BAJA, GARANTIA, VENTA, MODELO, FECHA, ALBARAN, PROVEEDOR, ALB_VENTA, FEC_VENTA, DEVOLUCION, TECNICO, EMPRESA FROM [COMU0001].dbo.COMPRAS WHERE BAJA = '' AND ARTICULO = 'ART1' AND ALMACEN = 'OPS'" + Environment.NewLine + Environment.NewLine + " ORDER BY SELECTED DESC, SERIE ASC ",
                "SELECTED,SERIE,ARTICULO,NOMBRE,COSTE,BAJA,GARANTIA,VENTA,MODELO,FECHA,ALBARAN,PROVEEDOR,ALB_VENTA,FEC_VENTA,DEVOLUCION,TECNICO,EMPRESA");
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new brinoria.serie.Forms.frmSeleccionMultipleSeries(loDetalle))
                {
                    loForm.Show();
                    loForm.Close();
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Escribir();

            Assert.Empty(loResultado.Errores);
            Assert.Contains(_lstSql, s => s.Contains("FROM [COMU0001].dbo.COMPRAS WHERE BAJA = '' AND ARTICULO = 'ART1' AND ALMACEN = 'OPS'"));
        }

        // 26. An assembly's transfer cancelled after the assembly was transferred again by another
        // document (the latest movement of its history; MontajeDocStockTraspaso._Cancelar_Traspaso_Serie,
        // as the transfer line's deletion calls it): the assembly stays in the warehouse of that
        // later transfer, in MODELO as in COMPRAS.
        [Fact]
        public void TraspasoDeMontajeCanceladoTrasOtroTraspaso_ElMontajeSigueEnSuAlmacen()
        {
            Respuesta("SELECT SERIE,CAST(FECHA as DATE) as FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,MODELO, VISTA,EMPRESA,UBICA,LOTE,COALESCE(FECHADOC,FECHA) AS FECHADOC  FROM [COMU0001].dbo.HISSERIE WHERE MODELO= 'M1' AND MOVIMIENTO IN ('A','B','M') ",
                      "serie,fecha,hora,documento,numero,movimiento,observa,empresa,fechadoc", "", "2024-05-10", "2024-05-10 10:00:00", "TRASPASO", "         9  ", "M", "Traspaso serie almacén A2 a A3", "01", "2024-05-10");
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.MODELO WHERE CODIGO = 'M1'", "COSTE", 0m);
            var loMontaje = new brinoria.serie.MontajeDocStockTraspaso("M1", LineaDeTraspaso());

            loMontaje._Cancelar_Traspaso_Serie();
            Escribir();

            Assert.Contains(_lstSql, s => s.Contains("DELETE FROM [2024AB].dbo.TRASPSER"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("UPDATE [COMU0001].dbo.MODELO"));
        }

        // 27. The credit of a customer's deposited assembly deleted (MontajeDocVentaDeposito._Delete
        // of the credit line, as the deposit's assemblies call it): the assembly goes back to the
        // deposit it left, and so is no longer free.
        [Fact]
        public void AbonoDeUnMontajeEnDepositoBorrado_ElMontajeVuelveAlDepositoNoLibre()
        {
            // The assembly's history: the deposit it left with, then the credit that brought it back.
            Respuesta("SELECT SERIE,CAST(FECHA as DATE) as FECHA,HORA,DOCUMENTO,NUMERO,CUENTA,MOVIMIENTO,USUARIO,COSTE,PRECIO,OBSERVA,ORDENADOR,MODELO, VISTA,EMPRESA,UBICA,LOTE,COALESCE(FECHADOC,FECHA) AS FECHADOC  FROM [COMU0001].dbo.HISSERIE WHERE MODELO= 'M1' AND MOVIMIENTO IN ('A','B') ",
                      "serie,fecha,hora,documento,numero,movimiento,observa,empresa,fechadoc", "", "2024-05-01", "2024-05-01 10:00:00", "DEPOSITO", "         5A ", "B", "", "01", "2024-05-01")
                .Rows.Add("", "2024-05-10", "2024-05-10 10:00:00", "DEPOSITO", "         6A ", "A", "", "01", "2024-05-10");
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.MODELO WHERE CODIGO = 'M1'", "COSTE", 0m);
            var loDeposito = new brinoria.docsven.obveVanDEPOSITO { _Empresa = "01", _Numero = "6", _Letra = "A" };
            var loLinea = new brinoria.docsven.obveVanLinDEPOSITO(loDeposito);

            new brinoria.serie.MontajeDocVentaDeposito()._Delete("M1", loLinea, true);
            Escribir();

            string lcLote = _lstSql.Single(s => s.Contains("UPDATE [COMU0001].dbo.MODELO"));
            string lcModelo = lcLote.Substring(lcLote.IndexOf("UPDATE [COMU0001].dbo.MODELO"));
            lcModelo = lcModelo.Substring(0, lcModelo.IndexOf("WHERE CODIGO = 'M1'"));
            Assert.Contains("NUM_DEPO = '         5A'", lcModelo);
            Assert.Contains("ACCESO= 'N'", lcModelo);
        }

        // 28. A broken-down component of an assembly, made of a serial-tracked part (2 per unit)
        // and a plain one (3 per unit), written for two assemblies as _Crear_Montajes writes it
        // (Montaje._Afegir_Articulos_Montaje with the component's one entry): for each assembly,
        // each unit of the serial part gets its line and the plain part 3 units, both under the
        // broken-down article.
        [Fact]
        public void ComponenteDesglosadoDeUnMontaje_SusPartesSeEscribenPorUnidad()
        {
            DataTable ldtEscandallo = Respuesta("select * from [2024AB].dbo.ESCANDAL where articulo='P' order by linia", "articulo,linia,componente", "P", 1, "C1");
            ldtEscandallo.Rows.Add("P", 2, "C2");
            ldtEscandallo.Columns.Add("UNIDADES", typeof(decimal));
            ldtEscandallo.Columns.Add("VENSERIE", typeof(bool));
            ldtEscandallo.Rows[0]["UNIDADES"] = 2m;
            ldtEscandallo.Rows[0]["VENSERIE"] = true;
            ldtEscandallo.Rows[1]["UNIDADES"] = 3m;
            ldtEscandallo.Rows[1]["VENSERIE"] = false;
            Respuesta("SELECT TOP 1 DESGLOSE FROM [2024AB].dbo.ARTICULO WHERE CODIGO = 'C1'", "DESGLOSE", 0);
            Respuesta("SELECT TOP 1 DESGLOSE FROM [2024AB].dbo.ARTICULO WHERE CODIGO = 'C2'", "DESGLOSE", 0);
            Respuesta("SELECT TOP 1 DESGLOSE FROM [2024AB].dbo.ARTICULO WHERE CODIGO = 'P'", "DESGLOSE", 1);
            var ldicComponente = new Dictionary<string, object> { { "modelo", "M1" }, { "linea", 1 }, { "articulo", "P" }, { "definicion", "Placa" }, { "coste", 0m }, { "precio", 0m }, { "unidades", 1m }, { "venserie", false } };

            // The companies and code widths the parts' stock, read as they load, takes.
            Global("wa_consolid", new[] { "01" });
            Global("wa_empstock", new[] { "01" });
            var loAnchos = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos();
            var ldicAnteriores = new Dictionary<brinoria.@global.Diccionarios.KeyDiccionarioLenCampos, int?>();
            foreach (var loAncho in new[] { Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo, 15), Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_almacen, 2),
                                            Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla, 3), Tuple.Create(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color, 3) })
            {
                ldicAnteriores[loAncho.Item1] = loAnchos.TryGetValue(loAncho.Item1, out int lnAncho) ? lnAncho : null;
                loAnchos.SetValue(loAncho.Item1, loAncho.Item2);
            }
            try
            {
                // Two assemblies, each loading the component's article from its entry, as _Crear_Montajes does.
                foreach (string lcModelo in new[] { "M1", "M2" })
                {
                    ldicComponente["modelo"] = lcModelo;
                    ldicComponente["linea"] = 1;
                    var loArticulo = new brinoria.articulo.Articulo { _Codigo = Convert.ToString(ldicComponente["articulo"]) };
                    loArticulo._Load();
                    typeof(brinoria.serie.Montaje).GetMethod("_Afegir_Articulos_Montaje", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new brinoria.serie.Montaje(), new object[] { loArticulo, ldicComponente });
                }
            }
            finally
            {
                foreach (var loAnterior in ldicAnteriores)
                {
                    if (loAnterior.Value.HasValue)
                        loAnchos.SetValue(loAnterior.Key, loAnterior.Value.Value);
                    else
                        loAnchos.Remove(loAnterior.Key);
                }
                Escribir();
            }

            // Each insert's line, code, article, name, cost, type, price and units: the same for both assemblies.
            var llstLineas = _lstSql.Where(s => s.StartsWith("insert into [COMU0001].dbo.COSTEMOD")).Select(s => s.Substring(s.IndexOf("getdate(), ") + 11)).ToList();
            var laMontaje = new[]
            {
                "1, 'C-P', 'P', 'Placa', 0, 1, 0, 1, '', '', '' )", "1, 'C-C1', 'C1', 'Placa', 0, 0, 0, 1, '', '', '' )",
                "1, 'C-P', 'P', 'Placa', 0, 1, 0, 1, '', '', '' )", "1, 'C-C1', 'C1', 'Placa', 0, 0, 0, 1, '', '', '' )",
                "1, 'C-P', 'P', 'Placa', 0, 0, 0, 3, '', '', '' )", "1, 'C-C2', 'C2', 'Placa', 0, 0, 0, 3, '', '', '' )",
            };
            Assert.Equal(laMontaje.Concat(laMontaje), llstLineas);
        }
    }
}
