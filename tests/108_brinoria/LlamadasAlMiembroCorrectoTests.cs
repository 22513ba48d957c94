using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// First-commit jobs whose names an edit had pointed at members of another meaning.
    /// Statements are captured through DB._SQLEXEC_Before; what the cache holds is answered from it.
    /// </summary>
    [Collection("Sesion108")]
    public class LlamadasAlMiembroCorrectoTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly bool _lLenFactCompra;
        private readonly int _nLenFactCompra;

        public LlamadasAlMiembroCorrectoTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            Global("wc_empresa", "01");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            _lLenFactCompra = brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, out _nLenFactCompra);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            if (_lLenFactCompra)
                brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, _nLenFactCompra);
            else
                brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().Remove(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra);
            _lstRespuestas.ForEach(s => MemoryCache.Default.Remove(s));
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private bool _lTRelVacias;

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            // The lines of a customer's or document's sub-tables, which the program loads by their columns: none.
            var loTRel = System.Text.RegularExpressions.Regex.Match(tcSql, @"^Select (\w+\.\w+(, \w+\.\w+)*) From .* Order By ");
            if (_lTRelVacias && loTRel.Success && !MemoryCache.Default.Contains(tcSql))
                Respuesta(tcSql, string.Join(",", loTRel.Groups[1].Value.Split(',').Select(c => c.Split('.')[1])));
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        private void Respuesta(string tcSql, string tcColumnas, params object[][] taFilas)
        {
            _lstRespuestas.Add(tcSql);
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
                ldt.Columns.Add(lcColumna);
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
        }

        // 1. 108 numbers a ticket with the counter Tickets (obveVanTPV.3); certified invoicing's counters call it DocumentoBorrador: draft tickets are counted as tipodoc 6.
        [Fact]
        public void ElContadorDeTicketsDe108_NumeraLosBorradoresDeFacturacionCertificada()
        {
            string lcNumero = "";
            new gardenix.factucert.Negocio.Clases.ContadoresDocumentos()._ContadoresDocumentos(brinoria.enumerations.eTipoContadorDocumentos.Tickets, brinoria.enumerations.eTipoOperacion.Suma, "01", "A", ref lcNumero);
            Assert.Contains(_lstSql, s => s.Contains("SET contador = contador + 1") && s.Contains("tipodoc = 6"));
        }

        // 3. Ticking the closing entry on the undo screen also ticks the closing exchange differences (TIPO_MOV 26).
        [Fact]
        public void DeshacerCierre_SeleccionaLasDiferenciasDeCambioDelCierre()
        {
            Global("wl_normal", true);
            List<brinoria.contabilidad.RowAsi> laFilas = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                Respuesta("SELECT NUMERO, FECHA, ASI, TIPO, TIPO_MOV FROM [2024AB].dbo.ASIENTOS WHERE EMPRESA = '01' AND (TIPO = 5 OR TIPO = 8 OR TIPO = 6 OR TIPO = 7 OR TIPO = 2 OR TIPO = 3 OR TIPO_MOV = 18 OR TIPO_MOV = 19 OR TIPO_MOV = 26 OR TIPO_MOV = 25 OR TIPO_MOV = 34) ORDER BY NUMERO ",
                    "NUMERO,FECHA,ASI,TIPO,TIPO_MOV", new object[] { 1, "2024-12-31", "A1", 3, 0 }, new object[] { 2, "2024-12-31", "A2", 0, 26 });
                var loDeshacer = new brinoria.contabilidad.AsientoCierreDeshacer();
                var loForm = new brinoria.contabilidad.Form.frmDeshacerCierre(loDeshacer);
                loForm.Show();
                var loGrid = (System.Windows.Forms.DataGridView)VentanaPrograma.Campo(loForm, "ewgriddetalle");
                loGrid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Single(r => ((brinoria.contabilidad.RowAsi)r.DataBoundItem)._Asi == "A1").Cells[0].Value = true;
                laFilas = loDeshacer._Asientos;
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Assert.True(laFilas.Single(f => f._Asi == "A2")._Sel);
        }

        // 4. Ordered by account and grouped by plan, the plan totals go to their own column.
        [Fact]
        public void ExtractoPlanesAnaliticos_PorCuentaYPlan_ImprimeLosTotalesDelPlan()
        {
            Respuesta("SELECT TOP 1 IMPUTAR_AN FROM [2024AB].dbo.CONTACNF WHERE EMPRESA = '01'", "IMPUTAR_AN", new object[] { 0 });
            var loListado = new brinoria.contabilidad.ExtractoPlanesAnaliticos();
            loListado._Opciones = new Dictionary<string, object> { { "nCuentacontablePla", 0 }, { "nSinagruparPlanana", 1 } };
            Assert.Equal("extractoplananalitico.opc2.report", loListado._ReportFile);
            var ldt = new DataTable();
            ldt.Columns.Add("multiejercicio");
            ldt.Columns.Add("GroupSageReports", typeof(int));
            ldt.Rows.Add("TOTAL PLAN P1", 0);
            loListado._PrintPersonalize(ldt);
            Assert.Equal("TOTAL PLAN P1", ldt.Rows[0]["totalplan"]);
        }

        // 5. While a new grouping is entered, changing its supplier moves its forecasts to the new one.
        [Fact]
        public void AgrupacionPrevisionesPago_NuevaConOtroProveedor_MueveSusPrevisiones()
        {
            Global("wc_any", "2024");
            Global("wc_proveed", "4000000");
            Global("wc_acreed", "4100000");
            Global("wc_remupenpag", "4650000");
            brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, 10);
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loForm = new brinoria.contabilidad.Form.frmAgrupacionPrevisionesPago();
                ((brinoria.contabilidad.AgrupacionPrevisiones)loForm.Documento)._EstadoAgrupacion = brinoria.contabilidad.AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo;
                var loProveedor = (brinoria.txtbox.UserControls.txtProveed)VentanaPrograma.Campo(loForm, "txtProveedor");
                loProveedor.Tag = "400000001";
                loProveedor._Codigo = "400000002";
                loForm.GetType().GetMethod("txtProveedor__Codigo_Cambiado", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, null);
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Assert.Contains(_lstSql, s => s.StartsWith("Update [COMU0001].dbo.PREVIS set proveedor='400000002'") && s.Contains("proveedor='400000001'"));
        }

        // 6. A line of a sales invoice takes the invoice's date from its withholding line (RetencionSoportada).
        [Fact]
        public void AsientoFacturaVenta_TomaLaFechaDeSuLineaDeRetencion()
        {
            Global("wc_any", "2024");
            Global("wc_moneda", "");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var loAsiento = new brinoria.contabilidad.Asientos(brinoria.contabilidad.eTipoOrigenAsiento.EntradaAsientos) { _oForm = new brinoria.formul.FormBase() };
            typeof(brinoria.contabilidad.Asientos).GetField("_eTipoAsiento", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loAsiento, brinoria.contabilidad.eTipoAsiento.AsientoFacturaVenta);
            var loLinea = new LineaRetencionSoportada(loAsiento, 1);
            var loRetencion = (brinoria.contabilidad.AsientosDatosRetencion)loLinea._DatosRetencion;
            loRetencion._Fecha = new DateTime(2024, 3, 5);
            loAsiento._Lineas.Add(loLinea);
            loAsiento._Lineas.Add(new LineaRetencionSoportada(loAsiento, 2));
            loLinea._Factura = "F1";
            Assert.Equal(new DateTime(2024, 3, 5), loAsiento._FechaFactura(loRetencion._Factura, false, 2));
        }

        // 8. A supplementary 111 carries the earlier generation's result; with no result box it carries nothing.
        [Fact]
        public void Modelo111Complementaria_SinResultadoAnterior_NoArrastraNada()
        {
            _lTRelVacias = true;
            var loModelo = new CallaBex.S50.Modelos.Modelo111 { _Ejercicio = "2024", _Periodo = 2, _TipoDeclaracion = brinoria.contabilidad.eTipoDeclaracion.Complementaria };
            loModelo._Business = new CallaBex.S50.Modelos.Business();
            loModelo._HistoricoModelo._Items.Add(new CallaBex.S50.Modelos.HistoricoModelo.Generacion { _Version = 1, _Ejercicio = 2024, _Periodo = 2, _Calculations = "{\"ResultadosDeclaracion\":\"{}\"}" });
            typeof(CallaBex.S50.Modelos.ModeloFiscal).GetMethod("_BusinessAdditionalData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loModelo, null);
            Assert.Null(loModelo._Business._ReSubmissionTotalPayments);
        }

        // 9. An assembly on a sales line keeps its position in MODELO, the assemblies' table.
        [Fact]
        public void MontajeDeUnaLineaDeVenta_TrabajaSobreLaTablaDeModelos()
        {
            var loDet = (brinoria.serie.LinVenDetSeriesMontajes)Activator.CreateInstance(typeof(brinoria.serie.LinVenDetSeriesMontajes), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { new brinoria.docventatpv.obveVanLinTPV(), "M1", 1 }, null);
            loDet._Posicion = 2;
            Record.Exception(() => loDet._Save());
            Assert.Contains(_lstSql, s => s.Contains(".MODELO"));
            Assert.DoesNotContain(_lstSql, s => s.Contains(".COMPRAS"));
        }

        // 10. A transfer line without article moves the serial of the serial's own article.
        [Fact]
        public void TraspasoDeSerie_SinArticuloEnLaLinea_UsaElArticuloDeLaSerie()
        {
            var loLinea = new velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso(new velnetor.StockAlbTraspaso()) { _Linea = 1 };
            Respuesta("SELECT ARTICULO FROM[COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "ARTICULO", new object[] { "ART1" });
            Respuesta("SELECT TOP 1 COSTE FROM [COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "COSTE", new object[] { 0 });
            var loSerie = new brinoria.serie.SerieDocStockTraspaso("S1", loLinea);
            loSerie._Obtener_Articulo();
            var ldtDatos = new DataTable();
            loSerie._ConsultarDatos(loLinea, ref ldtDatos, true, "");
            Assert.Contains(_lstSql, s => s.Contains("AND ARTICULO   = 'ART1'"));
        }

        // 11. A serial on a production line whose subscription has ended (no licence here) clears the line's units.
        [Fact]
        public void SerieEnLineaDeProduccion_SinSuscripcion_DejaLaLineaSinUnidades()
        {
            var loLinea = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia();
            typeof(CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion.AlbaranProduccionDetalle.Linia).GetField("_privateUnidades", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loLinea, 5m);
            Respuesta("SELECT ARTICULO FROM[COMU0001].dbo.COMPRAS WHERE SERIE = 'S1'", "ARTICULO", new object[] { "ART1" });
            Respuesta("SELECT TOP 1 BAJA FROM [2024AB].dbo.ARTICULO WHERE CODIGO = 'ART1'", "BAJA", new object[] { "False" });
            var loResultado = VentanaPrograma.Abrir(() => new brinoria.serie.Serie()._Validar_Candidato_Extension(loLinea, "S1"));
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Assert.Equal(0m, loLinea._Unidades);
        }

        // 12. The button without an article warns through its document's message box.
        [Fact]
        public void PendientesDeServirSinArticulo_AvisaPorElDocumento()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = null;
                var loBoton = new brinoria.botones.btPendServArticulo { _Documento = new brinoria.docsven.obveVanPED() };
                loBoton.btPendServArticulo_Click(loBoton, EventArgs.Empty);
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Assert.Empty(loResultado.Errores);
        }

        // 13. Leaving the address box of a shown supplier keeps the address.
        [Fact]
        public void ProveedorMostrado_AlSalirDeLaDireccion_LaConserva()
        {
            string lcTexto = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loProveedor = new brinoria.docscompra.Proveedor();
                var loPagina = new brinoria.docscompra.UserControls.ProveedorPaginaGeneralDatosContacto(loProveedor);
                loProveedor._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro;
                var loDireccion = (System.Windows.Forms.TextBox)VentanaPrograma.Campo(loPagina, "ewtxtDireccion");
                loDireccion.Text = "Calle Mayor 1";
                typeof(System.Windows.Forms.Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loDireccion, new object[] { EventArgs.Empty });
                lcTexto = loDireccion.Text;
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            Assert.Equal("Calle Mayor 1", lcTexto);
        }

        // 14. The ticket layout reads the unit total and the print flags as Filtro.<key> fields.
        [Fact]
        public void ReportDelTicket_PasaSusValoresComoFiltrosEspeciales()
        {
            brinoria.reports.Report loReport = null;
            _lTRelVacias = true;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                EW_GLOBAL._Empresa = null;
                var loCobro = new brinoria.tpv.Clases.CobrosCaja { _Documento = new brinoria.docventatpv.obveVanTPV { _Empresa = "01" } };
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
                EW_GLOBAL._Empresa._ConfigTPV = new brinoria.empresa.Empresa.ConfigTPV("01");
                ((dynamic)loCobro._Documento)._DocPrint._Valorado = false;
                loReport = new brinoria.tpv.Clases.DocPrintVentaTicket(loCobro)._CrearReport();
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            foreach (string lcClave in new[] { "wn_TotalUnidades", "wl_ImprimirDireccionEnvio", "wl_ImprimirFormasCobro", "wl_ImprimirIva" })
                Assert.Equal(brinoria.reports.FilterReportBase.TypeFilter.Especial, loReport._Filtros.Single(f => f._Key == lcClave)._TypeFilter);
        }

        private class LineaRetencionSoportada : brinoria.contabilidad.AsientosLinea
        {
            public LineaRetencionSoportada(brinoria.contabilidad.Asientos toAsiento, int tnLinea) : base(toAsiento)
            {
                _eTipoLinea = brinoria.contabilidad.eTipoCuenta.RetencionSoportada;
                _Linea = tnLinea;
                _llEsRetencion = true;
                _Factura = "F1";
            }
        }
    }
}
