using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Sales and purchase documents, the till, lots and postal codes followed from their
    /// first-commit callers. Statements are captured at DB._SQLEXEC_Before; those
    /// given an answer are answered from the program's query cache (DB._SetTimeCacheTo), the rest
    /// cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class DocumentosTpvLotesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstCache = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<Tuple<string, string>> _lstEsquemas = new List<Tuple<string, string>>();
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicAnchos = new Dictionary<KeyDiccionarioLenCampos, int?>();
        private readonly List<Action> _lstRestaurar = new List<Action>();

        private readonly Xunit.Abstractions.ITestOutputHelper _oSalida;

        public DocumentosTpvLotesTests(Xunit.Abstractions.ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE2024].dbo." }, { "TPV", "[TPV2024AB].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wo_lotesconfig", new LotesConfig());
            // No company loaded: obveVan's constructor reads the company's till settings.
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
            _lstRestaurar.ForEach(a => a());
            DB._SetTimeCacheTo(0);
            _lstCache.ForEach(q => MemoryCache.Default.Remove(q));
            _lstEsquemas.ForEach(e => DB._DeleteSchema(e.Item1, e.Item2));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loAncho in _dicAnchos)
            {
                if (loAncho.Value.HasValue)
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loAncho.Key, loAncho.Value.Value);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loAncho.Key);
            }
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        // The add-ons as the program's start leaves them (main_s50: AddonsManager._CargarAddOns with
        // its libraries folder), none installed here: the counters' add-on hooks let 108 number.
        private void AddonsCargados()
        {
            var loAddons = (CallaBex.S50.Addons.AddonsManager)Campo(typeof(CallaBex.S50.Addons.MethodManager), "oAddons").GetValue(CallaBex.S50.Addons.AddonsController.Instance.Methods);
            FieldInfo loFunciones = Campo(typeof(CallaBex.S50.Addons.AddonsManager), "oFunctions");
            object loAnteriores = loFunciones.GetValue(loAddons);
            _lstRestaurar.Add(() => loFunciones.SetValue(loAddons, loAnteriores));
            loFunciones.SetValue(loAddons, new CallaBex.S50.Addons.FunctionsDependencies { GetSage50PathLibrerias = () => System.IO.Path.GetTempPath() });
            // Certified invoicing's counters (024), if another test left it loaded, stay out.
            Global("wl_noutilizarcontadorborrador", true);
        }

        // The width of a code, which the company's load sets.
        private void Ancho(KeyDiccionarioLenCampos teCampo, int tnAncho)
        {
            var loAnchos = DiccionarioFactory.GetDiccionarioLenCampos();
            if (!_dicAnchos.ContainsKey(teCampo))
                _dicAnchos[teCampo] = loAnchos.TryGetValue(teCampo, out int lnAnterior) ? lnAnterior : null;
            loAnchos.SetValue(teCampo, tnAncho);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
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

        // What SQL Server would answer to the statements that hold tcClave.
        private void Respuesta(string tcClave, string tcColumnas, params object[][] taFilas)
        {
            _dicRespuestas[tcClave] = Tabla(tcColumnas, taFilas);
        }

        // The columns of a table, as INFORMATION_SCHEMA gives them to DB's schema cache.
        private void Esquema(string tcAlias, string tcBd, string tcTabla, params string[] taColumnas)
        {
            DB._DeleteSchema(tcAlias, tcTabla);
            _lstEsquemas.Add(Tuple.Create(tcAlias, tcTabla));
            Respuesta("FROM [" + tcBd + "].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + tcTabla + "'", "COLUMN_NAME,DATA_TYPE,CHARACTER_MAXIMUM_LENGTH,NUMERIC_PRECISION,COLUMN_DEFAULT",
                taColumnas.Select(c => c.Split(':')).Select(c => new object[] { c[0], c[1], c[1] == "char" ? c[2] : null, c[1] == "char" ? null : "18", null }).ToArray());
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            foreach (KeyValuePair<string, DataTable> loRespuesta in _dicRespuestas)
                if (tcSql.Contains(loRespuesta.Key))
                {
                    _lstCache.Add(tcSql);
                    MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
                    return;
                }
            tlOk = false;
        }

        private static FieldInfo Campo(Type toTipo, string tcNombre)
        {
            for (; toTipo != null; toTipo = toTipo.BaseType)
            {
                FieldInfo loCampo = toTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (loCampo != null)
                    return loCampo;
            }
            return null;
        }

        private static object Valor(object toObjeto, string tcCampo)
        {
            return Campo(toObjeto.GetType(), tcCampo).GetValue(toObjeto);
        }

        // 1. The weighings of a lot line sold by boxes (frmAsignacionLotes opens them with the
        // line's Cajas): a weighing is saved with its units and gross weight, so the units stay
        // on screen beside the boxes.
        [Fact]
        public void PesadasDeUnaLineaConCajas_MuestranUnidadesYCajas()
        {
            Respuesta("from [LOTE2024].dbo.PESADAS where asi = '00000000000001'", "unidades,bruto,tara1,tara2,peso,cajas,linia", new object[] { 24m, 130m, 10m, 0.5m, 118m, 4m, 1 });
            var laVisibles = new Dictionary<string, bool>();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var ldicParametros = new Dictionary<string, object>
                {
                    { "Articulo", "ART1" }, { "Definicion", "MANZANA" }, { "Unidades", 24m }, { "Peso", 118m }, { "Lote", "L1" }, { "Almacen", "00" },
                    { "Asi", "00000000000001" }, { "Stock", 100m }, { "Stockpeso", 500m }, { "Docentrada", false }, { "Cajas", 4m }
                };
                using (var loForm = new brinoria.lote.Forms.frmLotesPesadas(ldicParametros))
                {
                    foreach (DataGridViewColumn loColumna in ((DataGridView)VentanaPrograma.Campo(loForm, "ewgridPesadas")).Columns)
                        laVisibles[loColumna.Name] = loColumna.Visible;
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.True(laVisibles["_Unidades"]);
            Assert.True(laVisibles["_Cajas"]);
            Assert.False(laVisibles["_Asi"]);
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

        // 2. A postal-code field's maintenance button (MANTES' CODPOS) given the bare code of the
        // field: the screen's postal code takes it with its lowest line (CODPOS is keyed by code
        // and line; none stored here, so 00000).
        [Fact]
        public void BotonDeCodigoPostal_CargaElCodigoConSuLinea()
        {
            Respuesta("FROM [COMU0001].dbo.mantes WHERE pantalla = 'CODPOS'", "pantalla,clase,libreria,nombre,menu,lista", new object[] { "CODPOS", "brinoria.cliente.CPostal", "sage.50", "Códigos postales", "Código postal", false });
            Esquema("GESTION", "2024AB", "CODPOS", "CODIGO:char:10", "LINEA:char:5", "POBLACION:char:40", "PROVINCIA:char:30");

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loBoton = new BotonMante { _NombreMante = "CODPOS", _Codigo = "28001" };
                loBoton.Evento_Mantenimientos_Click(loBoton, EventArgs.Empty);
                return loBoton._oMante;
            });

            var loPostal = Assert.IsType<brinoria.cliente.CPostal>(loResultado.Estado);
            Assert.Equal("28001|00000", loPostal._Codigo);
            Assert.Contains("SELECT MIN(linea) AS linea FROM [2024AB].dbo.CODPOS WHERE CODIGO = @codigo", _lstSql);
        }

        // 3. The article screen's advanced page notifies a weight typed in its box to the
        // traceability page (frmArticulo subscribes it): the "lot only by weight" box is offered
        // once the article has a weight.
        [Fact]
        public void PesoDelArticulo_HabilitaLoteSoloPeso()
        {
            Esquema("GESTION", "2024AB", "ARTICULO", "CODIGO:char:15", "NOMBRE:char:50", "PESO:numeric");
            // The company's name for lots, which the traceability page titles itself with.
            Global("wc_DefLote", "lote");
            bool? llHabilitado = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loArticulo = new brinoria.articulo.Articulo { _Codigo = "ART1" };
                using (var loAvanzadas = new brinoria.articulo.UserControls.ArticulosPaginaGeneralAvanzadas(loArticulo))
                using (var loTraza = new brinoria.articulo.UserControls.ArticulosPaginaModulosTraza(loArticulo))
                {
                    loAvanzadas.Subscribe(loTraza);
                    // An article without weight: the box is off.
                    loTraza._BloquearControles(false);
                    ((NumericUpDown)VentanaPrograma.Campo(loAvanzadas, "ewTxtPeso")).Value = 5;
                    llHabilitado = ((Control)VentanaPrograma.Campo(loTraza, "ewchkLoteSoloPeso")).Enabled;
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.True(llHabilitado);
        }

        // 4. The item's last cost after a size/colour line of a purchase delivery note changes
        // (ewDocCompraLinALBARAN._Referpro_Documento_Update) has no test: the chain stops before it
        // at the parametrised REFERPRO query, which only SQL Server answers.

        // 5. A ticket numbered by series (wl_Factser): the new ticket takes the series' ticket
        // counter, SERIES.TIPODOC 6 as the company's counters screen keeps it.
        [Fact]
        public void TicketPorSeries_TomaElContadorDeTicketsDeLaSerie()
        {
            Global("wl_Factser", true);
            AddonsCargados();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loTicket = new brinoria.docventatpv.obveVanTPV();
                loTicket._Cabecera._Tipo_Doc = 1;
                return loTicket._New("01", "A", "");
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Contains(_lstSql, s => s.StartsWith("UPDATE [2024AB].dbo.SERIES SET  contador = contador + 1") && s.Contains("tipodoc = 6"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("SERIES") && s.Contains("tipodoc = 1"));
        }

        // 6. The commissions of a delivery note worked by weight (wl_Peso): a line's profit
        // percentage is that of the line, its cost by weight (4 kg at 20 on 100: 20 %).
        [Fact]
        public void ComisionDeLineaPorPeso_BeneficioPorElPeso()
        {
            Global("wl_Peso", true);
            var loDoc = new brinoria.docventatpv.obveVanTPV();
            var loLinea = new brinoria.docventatpv.obveVanLinTPV(loDoc);
            foreach (var loValor in new[] { Tuple.Create("_nUnidades", 2m), Tuple.Create("_nPeso", 4m), Tuple.Create("_nImporte", 100m) })
                ((brinoria.ewbase.ewCampo)Valor(loLinea, loValor.Item1))._NewVal = loValor.Item2;
            Campo(loLinea.GetType(), "_nCoste").SetValue(loLinea, 20m);
            Campo(loLinea.GetType(), "_cTipoIva").SetValue(loLinea, "03");
            loDoc._Lineas.Add(loLinea);

            Assert.Equal(20m, Assert.Single(loDoc._Comisiones)._BeneficioTPC);
        }

        // 7. The deposits screen of a delivery note (frmEntregasCuenta, as btVerEntregasACuenta
        // opens it) shows the note's total, and a deposit's breakdown asks for the till rows
        // that took it (TPV.TIKETS of its note, type and entry).
        [Fact]
        public void EntregasDeUnAlbaran_MuestranElTotalYPidenSuDesgloseDeCaja()
        {
            DataTable ldtEntregas = Tabla("empresa,numero,letra,linea,concepto,importe,importediv,asi", new object[] { "01", "         7", "A ", 1, "ENTREGA", 50m, 50m, "ASI0001" });
            string lcImporte = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "7" };
                Campo(loAlbaran._Pie.GetType(), "_nTotalDocumento").SetValue(loAlbaran._Pie, 121m);
                loAlbaran._Entregas = new BindingList<brinoria.interficies.IEntregasDoc> { new brinoria.docventatpv.EntregaAlbaran(ldtEntregas.Rows[0]) };
                using (var loForm = new brinoria.formul.Forms.frmEntregasCuenta { _Documento = loAlbaran })
                {
                    // The till rows come from a parametrised query only SQL Server answers: the
                    // breakdown grid then stops on their columns.
                    try { loForm.Show(); } catch (NullReferenceException) { }
                    lcImporte = ((Control)VentanaPrograma.Campo(loForm, "ewtxtImporte")).Text;
                }
                return null;
            });

            Assert.Equal(new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total)).StringFormatNet(121m), lcImporte);
            Assert.Contains(_lstSql, s => s.Contains("FROM [TPV2024AB].dbo.TIKETS t") && s.Contains("t.tipo = @tipo AND t.asi = @asi"));
        }

        // 8. An internal order's reception of an article with serials (DocPedIntLinAlbReg._Show_Series,
        // as the order's reception opens it): the grid's new row is a new entry of that
        // reception, numbered, and its serial is saved under the order, its line and reception.
        [Fact]
        public void RecepcionDePedidoInterno_AnadeSeriesDesdeLaRejilla()
        {
            // The code widths the company's load sets; the order's screen sizes its columns by them.
            foreach (var loAncho in new[] { Tuple.Create(KeyDiccionarioLenCampos.wn_articulo, 15), Tuple.Create(KeyDiccionarioLenCampos.wn_barras, 13), Tuple.Create(KeyDiccionarioLenCampos.wn_nombrearticulo, 50),
                                            Tuple.Create(KeyDiccionarioLenCampos.wn_talla, 3), Tuple.Create(KeyDiccionarioLenCampos.wn_color, 3) })
                Ancho(loAncho.Item1, loAncho.Item2);
            var loPedido = new brinoria.docsven.DocPedInt { _Empresa = "01", _Numero = "77" };
            var loLineaPedido = new brinoria.docsven.DocPedIntLinea(loPedido);
            Campo(loLineaPedido.GetType(), "_nLinea").SetValue(loLineaPedido, 3);
            var loRecepcion = new brinoria.docsven.DocPedIntLinAlbReg(loLineaPedido) { _Linea = 2 };

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loTimer = new Timer { Interval = 100 })
                {
                    loTimer.Tick += (s, e) =>
                    {
                        var loForm = Application.OpenForms.OfType<brinoria.docsven.Forms.frmDocPedIntSeries>().FirstOrDefault(f => f.Visible);
                        if (loForm == null) return;
                        loTimer.Stop();
                        var loGrid = (DataGridView)loForm.Controls.Find("gridSeries", true).Single();
                        // The user goes to the grid's new row: the grid asks its list for a new
                        // entry. (Mono's grid asks twice and does not carry text typed in its
                        // cells to the entry, so the serial is given to the first entry below.)
                        if (loGrid.NewRowIndex >= 0)
                            loGrid.CurrentCell = loGrid.Rows[loGrid.NewRowIndex].Cells[1];
                        loForm.Close();
                    };
                    loTimer.Start();
                    loRecepcion._Show_Series();
                }
                return null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);

            var loSerie = loRecepcion._DocPedIntLinSeries.First();
            loSerie._Serie = "S-1";
            Assert.Equal(1, loSerie._Linea);
            loSerie._Save();
            Assert.Contains(_lstSql, s => s.StartsWith("Insert into [COMU0001].dbo.pedint_lin") && s.Contains("Values( '01', '        77', 3, 2, 1, 'S-1', 0)"));
        }

        // 9. A deposit transferred to a ticket (frmTraspaso passes tipodoc 1): the new document
        // is a ticket, numbered with the till's ticket counter.
        [Fact]
        public void DepositoTraspasadoATicket_CreaUnTicket()
        {
            Global("wl_Factser", false);
            AddonsCargados();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loDeposito = new brinoria.docsven.obveVanDEPOSITO { _Empresa = "01", _Numero = "5" };
                return loDeposito._To_Albaran(new Dictionary<string, object> { { "tipodoc", 1 }, { "fecha", new DateTime(2024, 5, 6) }, { "cliente", "430000001" }, { "letra", "A" } });
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Contains(_lstSql, s => s.StartsWith("UPDATE [TPV2024AB].dbo.CONFTICK SET tickets = tickets + 1"));
        }

        // 10. A quote's line (its table D_PRESUV has no commission nor source-document columns)
        // is saved with the columns its table has.
        [Fact]
        public void LineaDePresupuesto_GuardaSoloLasColumnasDeSuTabla()
        {
            Esquema("GESTION", "2024AB", "D_PRESUV", "EMPRESA:char:2", "NUMERO:char:10", "LETRA:char:2", "LINIA:numeric", "ARTICULO:char:15", "UNIDADES:numeric", "PRECIO:numeric",
                    "IMPORTE:numeric", "CODAGRUP:char:10", "UNIAGRUP:numeric", "LOTE:bit", "GUID_ID:char:50", "CREATED:datetime", "MODIFIED:datetime");
            var loPresupuesto = new brinoria.docsven.obveVanPRESUP { _Empresa = "01", _Numero = "1" };

            new brinoria.docsven.obveVanLinPRESUP(loPresupuesto)._Save();

            string lcInsert = Assert.Single(_lstSql, s => s.StartsWith("INSERT INTO [2024AB].dbo.D_PRESUV"));
            Assert.Contains("codagrup", lcInsert);
            Assert.Contains("unidades", lcInsert);
            Assert.DoesNotContain("comision", lcInsert);
            Assert.DoesNotContain("doc_num", lcInsert);
        }

        // 11. Printing a numbered deposit that has no lines (btImprimirDocVenta calls _Show_Print):
        // it is refused, so the empty deposit is neither saved, printed nor marked as printed.
        [Fact]
        public void DepositoVacio_NoSeGuardaNiSeImprime()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loDeposito = new brinoria.docsven.obveVanDEPOSITO { _Empresa = "01", _Numero = "5" };
                return loDeposito._Show_Print(1);
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("sql: " + s));

            Assert.Empty(loResultado.Errores);
            Assert.Equal(false, loResultado.Estado);
            // Its header (C_ALBDEP) is neither rewritten nor marked as printed.
            Assert.DoesNotContain(_lstSql, s => s.Contains(".dbo.C_ALBDEP"));
        }

        // 12. A transferred order converted to a delivery note (frmTraspaso) whose new note cannot
        // be created (no number is given and the counter is not updated): nothing is transferred,
        // and the order is read-only again after.
        [Fact]
        public void PedidoAAlbaranQueNoSeCrea_ElPedidoVuelveASerDeSoloLectura()
        {
            Global("wl_Factser", false);
            AddonsCargados();
            brinoria.docsven.obveVanPED loPedido = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                loPedido = new brinoria.docsven.obveVanPED { _Empresa = "01", _Numero = "1" };
                loPedido._Cabecera._Traspasado = true;
                return loPedido._To_Albaran(new Dictionary<string, object> { { "fecha", new DateTime(2024, 5, 6) }, { "cliente", "430000001" }, { "letra", "A" } });
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("", loResultado.Estado);
            Assert.True(loPedido._Solo_Lectura);
        }

        // 13. A delivery note moved to another company (obveVanTPV._Albaran_to_albaran) that works
        // without the colour option (WL_COLOR) this company works with: the transfer is refused.
        [Fact]
        public void AlbaranAOtraEmpresaSinLaOpcionDeColor_NoSeTraspasa()
        {
            // The option's row in each company, with the checksum its stored row carries.
            string lcChecksum = brinoria.functions.Clases.Criptografia.GenerarChecksumOpciones("WL_COLOR", "");
            Respuesta("E.TIPO_OPC  AND E.EMPRESA = '01'", "empresa,tipo_opc,estado,variable,condicion,checksum", new object[] { "01", "COLOR", true, "WL_COLOR", "", lcChecksum });
            Respuesta("E.TIPO_OPC  AND E.EMPRESA = '02'", "empresa,tipo_opc,estado,variable,condicion,checksum", new object[] { "02", "COLOR", false, "WL_COLOR", "", lcChecksum });
            AddonsCargados();
            bool? llTraspasado = null;
            string lcMensaje = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "7", _Letra = "A" };
                // The note's company is the session's.
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                llTraspasado = loAlbaran._Albaran_to_albaran("02");
                // A note on no screen keeps its message.
                lcMensaje = loAlbaran._Mensaje_Error;
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.False(llTraspasado);
            Assert.Contains("ambas empresas no trabajan con las mismas opciones", lcMensaje);
        }

        // 14. A till withdrawal (frmRetiros saves its line through Retiros._Save) whose row is not
        // stored: the save says so, and accepting again inserts the line again, numbered among the
        // lines of the withdrawal's own day (COB_PAGO is keyed by its date).
        [Fact]
        public void RetiroQueNoSeGuarda_SeInsertaDeNuevoEnSuDia()
        {
            var ldtMaxima = new DataTable();
            ldtMaxima.Columns.Add("LINEA", typeof(int));
            ldtMaxima.Rows.Add(4);
            _dicRespuestas["SELECT MAX(LINEA) AS LINEA FROM [TPV2024AB].dbo.COB_PAGO"] = ldtMaxima;
            var laGuardados = new List<bool>();
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loRetiro = new brinoria.tpv.Retiros { _Empresa = "01", _Caja = "01", _Fecha = new DateTime(2024, 5, 6) };
                var loLinea = new brinoria.tpv.RetirosLinea(loRetiro) { _Importe = 20m, _Concepto = "BANCO" };
                laGuardados.Add(loRetiro._Save(loLinea));
                laGuardados.Add(loRetiro._Save(loLinea));
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("sql: " + s));

            Assert.Equal(new[] { false, false }, laGuardados);
            Assert.Equal(2, _lstSql.Count(s => s.StartsWith("Insert Into [TPV2024AB].dbo.COB_PAGO")));
            Assert.DoesNotContain(_lstSql, s => s.StartsWith("UPDATE [TPV2024AB].dbo.COB_PAGO"));
            Assert.All(_lstSql.Where(s => s.StartsWith("SELECT MAX(LINEA)")), s => Assert.Contains(DB.SQLString(new DateTime(2024, 5, 6)), s));
        }
    }
}
