using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Grids, desktop, profile designer and lookup boxes: the grid's amount
    /// and masked columns and sort arrow, the desktop's widgets and add-on desktops, the listing's
    /// pending price changes, the profile designer and its property sheet, the profiles' images, and
    /// the document number, note and template boxes. Statements are captured and cancelled at
    /// DB._SQLEXEC_Before, except those a test answers from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class PerfilesRejillasEscritorioTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();
        private readonly List<KeyDiccionarioMascara> _lstMascaras = new List<KeyDiccionarioMascara>();
        private readonly List<string> _lstEsquemas = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly string _cPerfilCargado = EW_GLOBAL._CodiPerfilCarregat;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;
        private readonly bool _lEdicionPerfiles = EW_GLOBAL._EdicionPerfiles;

        public PerfilesRejillasEscritorioTests(ITestOutputHelper toSalida)
        {
            // The profile screens read the window's sizes from WPF, which Mono lacks: the stand-in
            // the profile tests give.
            RuntimeHelpers.RunClassConstructor(typeof(PerfilesPantallaTests).TypeHandle);
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[2024TPV].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wl_normal", true);
            Global("wl_designmode", false);
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_moneda", "000");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            // The company's field lengths and masks, which the program reads from the database.
            var loLongitudes = DiccionarioFactory.GetDiccionarioLenCampos();
            int lnLongitud;
            foreach (KeyDiccionarioLenCampos leCampo in Enum.GetValues(typeof(KeyDiccionarioLenCampos)))
                if (!loLongitudes.TryGetValue(leCampo, out lnLongitud))
                {
                    loLongitudes.SetValue(leCampo, leCampo == KeyDiccionarioLenCampos.wn_notas ? 3 : 10);
                    _lstLongitudes.Add(leCampo);
                }
            var loMascaras = DiccionarioFactory.GetDiccionarioMascaras();
            if (!loMascaras.ContainsKey(KeyDiccionarioMascara.wc_total))
            {
                loMascaras.SetValue(KeyDiccionarioMascara.wc_total, "99,999,999.99");
                _lstMascaras.Add(KeyDiccionarioMascara.wc_total);
            }
            // The profile has no style of its own (PERFILES.ESTILO 0).
            Responder("SELECT TOP 1 estilo FROM", Tabla("estilo", 0));
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            _lstEsquemas.ForEach(t => DB._DeleteSchema("GESTION", t));
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._CodiPerfilCarregat = _cPerfilCargado;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            EW_GLOBAL._EdicionPerfiles = _lEdicionPerfiles;
            _lstLongitudes.ForEach(l => DiccionarioFactory.GetDiccionarioLenCampos().Remove(l));
            _lstMascaras.ForEach(m => DiccionarioFactory.GetDiccionarioMascaras().Remove(m));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
            {
                if (loGlobal.Value == null)
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
                else
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = DiccionarioFactory.GetDiccionarioGlobal().TryGetValue(tcNombre, out object loValor) ? loValor : null;
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // A statement that begins as one a test answers is served by the query cache.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _dicRespuestas.Where(r => lcSql.StartsWith(r.Key)).Select(r => r.Value).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstEnCache) _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private void Responder(string tcInicio, DataTable tdt)
        {
            _dicRespuestas[tcInicio] = tdt;
        }

        // The widths of a GESTION table's columns ("column", width, ...), as the program reads them
        // from the database's schema.
        private void Anchura(string tcTabla, params object[] taCampos)
        {
            var ldt = new DataTable();
            ldt.Columns.Add("COLUMN_NAME");
            ldt.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(int));
            for (int i = 0; i < taCampos.Length; i += 2)
                ldt.Rows.Add(taCampos[i], taCampos[i + 1]);
            DB._dicCacheSchema["GESTION" + tcTabla] = new DB._TableInformationSchema("GESTION", tcTabla) { _INFORMATION_SCHEMA = ldt };
            _lstEsquemas.Add(tcTabla);
        }

        // A table of the given columns ("name" or "name:type") and row.
        private static DataTable Tabla(string tcColumnas, params object[] taFila)
        {
            var ldt = new DataTable("Perfil");
            foreach (string lcColumna in tcColumnas.Split(' '))
                ldt.Columns.Add(lcColumna.Split(':')[0], lcColumna.EndsWith(":int") ? typeof(int) : lcColumna.EndsWith(":bool") ? typeof(bool) : typeof(string));
            if (taFila.Length > 0)
                ldt.Rows.Add(taFila);
            return ldt;
        }

        // Runs the step on the program's UI thread (its boxes closed) and writes what happened.
        private VentanaPrograma.Resultado Ejecutar(Func<object> toPaso, bool tlCerrarVentanas = true)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso, tlCerrarVentanas);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.Distinct().ToList().ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static object Invocar(object toObjeto, string tcMetodo, params object[] taArgumentos)
        {
            for (Type ltTipo = toObjeto.GetType(); ; ltTipo = ltTipo.BaseType)
            {
                MethodInfo loMetodo = ltTipo.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == tcMetodo && m.GetParameters().Length == taArgumentos.Length);
                if (loMetodo != null)
                    return loMetodo.Invoke(toObjeto, taArgumentos);
            }
        }

        private static object Campo(object toObjeto, string tcNombre)
        {
            for (Type ltTipo = toObjeto.GetType(); ltTipo != null; ltTipo = ltTipo.BaseType)
            {
                FieldInfo loCampo = ltTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (loCampo != null)
                    return loCampo.GetValue(toObjeto);
            }
            throw new MissingFieldException(tcNombre);
        }

        private static void Asignar(object toObjeto, string tcNombre, object toValor)
        {
            for (Type ltTipo = toObjeto.GetType(); ltTipo != null; ltTipo = ltTipo.BaseType)
            {
                FieldInfo loCampo = ltTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (loCampo != null)
                {
                    loCampo.SetValue(toObjeto, toValor);
                    return;
                }
            }
            throw new MissingFieldException(tcNombre);
        }

        // 17. The gift-card payment's balance column takes the amount mask (grouping and decimals)
        // the screen gives it, not a format of the cells' own. A card line is added as the grid
        // asks for one, which binds the lines to the columns.
        [Fact]
        public void CobroConTarjetaRegalo_ElSaldoSeVeConLaMascaraDeImportes()
        {
            var loCobro = new gardenix.fideliza.Negocio.Clases.CobroRegalo();
            loCobro._lisDetalle.Add(new gardenix.fideliza.Negocio.Clases.CobroBaseLinea { _Tarjeta = "T1", _Saldo = 1234.5m, _Importe = 10m });

            var loResultado = Ejecutar(() =>
            {
                using (var loPantalla = new gardenix.fideliza.Visual.Forms.frmCobroRegalo(loCobro))
                {
                    loPantalla.Show();
                    Invocar(loPantalla, "ewgridTarjetas__DataSource_Row_New_Event", 1);
                    DataGridView loGrid = ((Mantegrid)Campo(loPantalla, "ewgridTarjetas"))._Grid;
                    return Tuple.Create(loGrid.Columns["_Saldo"].DefaultCellStyle.Format, Convert.ToString(loGrid.Rows[0].Cells["_Saldo"].FormattedValue));
                }
            });

            var loLeido = (Tuple<string, string>)loResultado.Estado;
            Assert.Equal(1234.5m.ToString(loLeido.Item1), loLeido.Item2);
        }

        // 18. A customer's holiday period is typed into its masked cell ("99/99"): the box is in
        // the grid and the digits typed take the mask's separator, which the
        // period's check requires.
        [Fact]
        public void VacacionesDelCliente_ElPeriodoTecleadoTomaElSeparadorDeLaMascara()
        {
            Anchura("VACA_CLI", "CLIENTE", 6, "INICIO", 5, "FINAL", 5);
            var loVacaciones = new brinoria.cliente.Cliente.Vacaciones("000001");

            var loResultado = Ejecutar(() =>
            {
                using (var loVentana = new Form())
                {
                    var loRejilla = new Mantegrid { Dock = DockStyle.Fill };
                    loVentana.Controls.Add(loRejilla);
                    loVentana.Show();
                    loVacaciones._Grid = loRejilla;
                    var loVacacion = loVacaciones._NewItem();
                    loVacaciones._Items.Add(loVacacion);
                    DataGridView loGrid = loRejilla._Grid;
                    loGrid.CurrentCell = loGrid.Rows[0].Cells["_Inicio"];
                    loGrid.BeginEdit(true);
                    loGrid.EditingControl.Text = "1508";
                    bool llEnRejilla = false;
                    for (Control loPadre = loGrid.EditingControl.Parent; loPadre != null; loPadre = loPadre.Parent)
                        llEnRejilla |= loPadre == loGrid;
                    loGrid.EndEdit();
                    return Tuple.Create(loVacacion._Inicio, llEnRejilla);
                }
            });

            Assert.Equal(Tuple.Create("15/08", true), loResultado.Estado);
        }

        // The main window (not shown), disposed after the step: Mono lacks the Windows call its
        // web browser makes on disposing (kernel32's GetCurrentProcess).
        private static object Principal(Func<sage._50.Forms.frmPrincipal, object> toPaso)
        {
            var loVentana = new sage._50.Forms.frmPrincipal(true);
            try
            {
                return toPaso(loVentana);
            }
            finally
            {
                try { loVentana.Dispose(); }
                catch (EntryPointNotFoundException) { }
            }
        }

        // A widget of the desktop that counts the reloads of its data it is asked for.
        class WidgetContador : UserControl, brinoria.interficies.IElemento
        {
            public int _nRecargas;
            public bool _AplicarEstilos { get; set; }
            public int _X { get; set; }
            public int _Y { get; set; }
            public int _Alto { get; set; }
            public int _Ancho { get; set; }
            public string _NombreID { get; set; } = "Contador";
            public bool _Editando { get; set; }
            public bool _Refrescar { get; set; } = true;
            public int _Intervalo { get; set; }
            public brinoria.objetos.ControladorDesktop _ControladorDesktop { get; set; }
            public bool _Escalable { get; set; }
            public bool _Loading(Dictionary<string, string> tdictPersonalizado) { return true; }
            public Dictionary<string, string> _Saving() { return new Dictionary<string, string>(); }
            public bool _Deleting() { return true; }
            public bool _OnShow() { _nRecargas++; return true; }
            public bool _OnRefresh() { _nRecargas++; return true; }
            public bool _Filtrar(bool tlBefore = false) { return true; }
        }

        // 19. Resizing the main window repaints its widgets; a widget that refreshes itself
        // (a listing) does not run its data again for it.
        [Fact]
        public void VentanaPrincipal_AlRedimensionarseNoRecargaLosWidgets()
        {
            var loWidget = new WidgetContador { Size = new Size(200, 100) };

            var loResultado = Ejecutar(() =>
            {
                return Principal(loVentana =>
                {
                    // The program's own run (not the projects' one), where widgets are refreshed.
                    Asignar(loVentana, "_lEjecucionProyectoNET", false);
                    var loElemento = new brinoria.objetos.Widgets.UserElementoDesktop();
                    loElemento._AddWidget(loWidget);
                    ((Control)Campo(loVentana, "ewpanelContenedorWidgets")).Controls.Add(loElemento);
                    Invocar(loVentana, "frmPrincipal_Resize", loVentana, EventArgs.Empty);
                    return loWidget._nRecargas;
                });
            });

            Assert.Equal(0, loResultado.Estado);
        }

        // 20. The pending price changes of the rate lists fill their choice when the listing shows
        // them, after the listing restored its saved filters: the rate list the user saved stays.
        [Fact]
        public void CambiosDePrecioPendientes_AlCargarseNoBorranLaTarifaGuardada()
        {
            var loResultado = Ejecutar(() =>
            {
                using (var loVentana = new Form())
                {
                    var loTarifas = new txtTarifaDesdeHasta();
                    var loPendientes = new ctModifPvpPendientes();
                    var loListado = new brinoria.listados.Listados.ModifPvpTarifasManuales();
                    loListado._SetDefaultValues(new Dictionary<string, object> { { "txtTarifaDesdeHasta", loTarifas } },
                        new Dictionary<string, object> { { "ctModifPvpPendientes", loPendientes } });
                    loVentana.Controls.Add(loTarifas);
                    loVentana.Show();
                    // The user's saved filter (FormListado: _SetListUserValues), then the options
                    // come up (their OnLoad).
                    loTarifas._SetValuesFrom_ConfiguradorFiltroVisual(new brinoria.listados.Clases.ConfiguradorFiltroVisual { _Unico = "02" });
                    loVentana.Controls.Add(loPendientes);
                    return Tuple.Create(loTarifas._Todos, loTarifas._Desde);
                }
            });

            Assert.Equal(Tuple.Create(false, "02"), loResultado.Estado);
        }

        // 21. The column a lookup is sorted by (its "_ShowGlifoOrder" mark) shows the sort arrow
        // in its header.
        [Fact]
        public void ColumnaOrdenada_SuCabeceraMuestraLaFlecha()
        {
            var loResultado = Ejecutar(() =>
            {
                using (var loVentana = new Form { Size = new Size(400, 200) })
                {
                    var loGrid = new brinoria.objetos.ewgrid { Dock = DockStyle.Fill };
                    loGrid.Columns.Add(new Mantegrid.ewDataGridViewTextBoxColumn { Name = "NOMBRE", HeaderText = "", Width = 150 });
                    loVentana.Controls.Add(loGrid);
                    loVentana.Show();
                    Func<Bitmap> loPintar = () =>
                    {
                        var loImagen = new Bitmap(loGrid.Width, loGrid.Height);
                        loGrid.DrawToBitmap(loImagen, new Rectangle(Point.Empty, loGrid.Size));
                        return loImagen;
                    };
                    Rectangle loCabecera = loGrid.GetCellDisplayRectangle(0, -1, true);
                    using (Bitmap loSinOrden = loPintar())
                    {
                        // As the lookups mark the column they sort by (BrowserUserControl.MostrarGlifoColumna).
                        brinoria.functions.ExtensionesFUNCTIONS.__SetValue(loGrid.Columns["NOMBRE"], "_ShowGlifoOrder", SortOrder.Ascending);
                        try
                        {
                            using (Bitmap loOrdenada = loPintar())
                            {
                                int lnDistintos = 0;
                                for (int x = loCabecera.Left; x < loCabecera.Right; x++)
                                    for (int y = loCabecera.Top; y < loCabecera.Bottom; y++)
                                        if (loSinOrden.GetPixel(x, y) != loOrdenada.GetPixel(x, y))
                                            lnDistintos++;
                                return lnDistintos;
                            }
                        }
                        finally
                        {
                            brinoria.functions.ExtensionesFUNCTIONS.__RemoveValue(loGrid.Columns["NOMBRE"], "_ShowGlifoOrder");
                        }
                    }
                }
            });

            Assert.True((int)loResultado.Estado > 0);
        }

        // 30. Choosing in the menu a module with no desktop linked to it (no USRDESKADD row) finds
        // none, so the module changes on the desktop shown; the user's default desktop (the first
        // base one here) is not taken for the module's.
        [Fact]
        public void ModuloSinEscritorioPropio_NoTomaElEscritorioPorDefecto()
        {
            Responder("SELECT id FROM [COMU0001].dbo.USRDESKTOP WHERE usuario = ''", Tabla("id:int", 3));

            var loResultado = Ejecutar(() =>
            {
                return Principal(loVentana =>
                {
                    Asignar(loVentana, "_oDesktop", new sage._50.Desktop(loVentana));
                    int lnIdDesktop = 0;
                    bool llBase = false;
                    // As the menu asks when a module is chosen (Menu50.ChangeDesktopAddon).
                    new brinoria.objetos.ControladorDesktop(loVentana)._GetIdDesktopAddon(
                        new Dictionary<string, object> { { "ADDON", "Contabilidad" }, { "MENU50", true } }, ref lnIdDesktop, ref llBase);
                    return lnIdDesktop;
                });
            });

            Assert.Equal(0, loResultado.Estado);
        }

        // Builds the box (or the range filter, whose "from" end is used) on a window, and types
        // tcTexto into it or, with tlElegir, hands it tcTexto as its browser does on accepting a
        // row. Gives the box's code.
        private string Teclear(Func<Control> toCaja, string tcTexto, bool tlElegir = false)
        {
            var loResultado = Ejecutar(() =>
            {
                using (var loVentana = new Form())
                {
                    Control loControl = toCaja();
                    loVentana.Controls.Add(loControl);
                    loVentana.Show();
                    var loCaja = loControl as ewtxtcodlabel ?? ((txtFiltroBase)loControl)._oFiltroDesde;
                    loCaja._Mostrar_Mensaje = false;
                    if (tlElegir)
                    {
                        loCaja._btBrowser._Codigo = tcTexto;
                        ((Delegate)typeof(brinoria.botones.btBrowser).GetField("_Click_After", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loCaja._btBrowser)).DynamicInvoke(true);
                    }
                    else
                    {
                        loCaja._GetTextBox().Text = tcTexto;
                        loCaja.ewtextbox_Validated(loCaja._GetTextBox(), EventArgs.Empty);
                    }
                    return loCaja._Codigo;
                }
            });
            Assert.Empty(loResultado.Errores);
            return (string)loResultado.Estado;
        }

        // 31. Mass printing of tickets: the number range looks tickets up among the delivery notes
        // of GESTION, which hold their date and customer.
        [Fact]
        public void ImpresionMasivaDeTickets_ElNumeroSeBuscaEnLosAlbaranes()
        {
            Global("wl_depositos", true);

            Teclear(() =>
            {
                var loNumero = new txtNumeroDocDesdeHasta();
                var loTipo = new brinoria.objetos.ewcombobox();
                loTipo.Items.AddRange(new object[] { "Albarán", "Ticket" });
                loTipo.SelectedIndex = 1;
                new brinoria.listados.Listados.ImpresionMasivaVenta()._SetDefaultValues(new Dictionary<string, object> { { "txtNumeroDocDesdeHasta", loNumero } },
                    new Dictionary<string, object> { { "cmbPresupuestoDeposi", loTipo } });
                return loNumero;
            }, "T1");

            Assert.Contains(_lstSql, s => s.Contains(" FROM [2024AB].dbo.C_ALBVEN WHERE NUMERO = "));
            Assert.DoesNotContain(_lstSql, s => s.Contains("[2024TPV]"));
        }

        // 32. A note's code typed short is padded with zeros, as the notes' maintenances pad them.
        [Theory]
        [InlineData(typeof(txtNotas), "SELECT CODIGO, TEXTO FROM [2024AB].dbo.DEFPRES WHERE CODIGO = '001'")]
        [InlineData(typeof(txtNotasMen), "SELECT CODIGO, nombre FROM [2024AB].dbo.NOTASMEM WHERE CODIGO = '01'")]
        public void UnaNotaTecleadaCorta_SeBuscaRellenaConCeros(Type ttCaja, string tcBusqueda)
        {
            Anchura("NOTASMEM", "CODIGO", 2);

            Teclear(() => (Control)Activator.CreateInstance(ttCaja), "1");

            Assert.Contains(_lstSql, s => s.StartsWith(tcBusqueda));
        }

        // 33. The RGPD settings' template boxes take the template codes of PLTCOMU ("RGPD01")
        // chosen in their list.
        [Fact]
        public void PlantillaDeComunicadoRgpd_TomaElCodigoEntero()
        {
            Anchura("PLTCOMU", "CODIGO", 6);
            var ldtFila = Tabla("CODIGO nombre", "RGPD01", "Acceso");
            Responder("SELECT CODIGO, nombre FROM [2024AB].dbo.PLTCOMU WHERE CODIGO = 'RGPD01'", ldtFila);

            string lcCodigo = Teclear(() => new txtPlantillaComunicado(), "RGPD01", true);

            Assert.Equal("RGPD01", lcCodigo);
        }
        #region Perfiles

        private static Tuple<string, Action<DataRow>> Elemento(string tcClase, Action<DataRow> toFila = null)
        {
            return Tuple.Create(tcClase, toFila);
        }

        // The user's profile of the screen (PERFILES.PANTALLA: the header, then one element per
        // class with the values the test gives it) and the objects it places (COMUNES.OBJETOS).
        private void Perfil(params Tuple<string, Action<DataRow>>[] taElementos)
        {
            DataTable ldtDet = Tabla("Clase Nombre_Objeto Texto BackColor ForeColor Fuente Menu Imagen Padre Tipo_Visual Defecto Filtrar Columnas Borde Alineacion "
                + "Alineacion_Texto Estilo_Paginas Articulo Propdoc Tooltip Tipo_Calculo TeclaRapida NombreListado NombreMante PosicionUnidades TipoScrollBars Orientacion "
                + "Nombre AplicarEstilos Visibilidad Contorno TabIndex:int X:int Y:int Ancho:int Alto:int Orden_Menu:int Paginas:int Grid_Columnas:int Alto_Filas:int "
                + "Id_Perfil:int Tipodoc_Perfil:int Separacion:int OrdenZ:int Tabulacion:bool Tabulable:bool Obligatorio:bool Imagen_y_Texto:bool Zoom:bool Galeria:bool "
                + "InformacionContextual:bool");
            foreach (DataColumn loColumna in ldtDet.Columns)
                loColumna.DefaultValue = loColumna.DataType == typeof(string) ? "" : loColumna.DataType == typeof(int) ? 0 : false;
            ldtDet.Columns["Tipo_Visual"].DefaultValue = "Estandar";
            ldtDet.Columns["TipoScrollBars"].DefaultValue = "Normal";
            ldtDet.Columns["AplicarEstilos"].DefaultValue = ldtDet.Columns["Contorno"].DefaultValue = "True";
            ldtDet.Columns["Fuente"].DefaultValue = "Arial; 12.5pt";
            DataTable ldtObjetos = Objetos();
            foreach (var loElemento in taElementos)
            {
                string[] laPartes = loElemento.Item1.Split('.');
                string lcNombre = laPartes[laPartes.Length - 1];
                DataRow loFila = ldtDet.NewRow();
                loFila["Clase"] = loFila["Nombre_Objeto"] = lcNombre;
                loFila["Y"] = 30 * ldtDet.Rows.Count;
                loFila["Ancho"] = 300;
                loFila["Alto"] = 25;
                loElemento.Item2?.Invoke(loFila);
                ldtDet.Rows.Add(loFila);
                Objeto(ldtObjetos, loElemento.Item1);
            }
            string lcPantalla = "<CABECERA>" + Xml(Tabla("Resolucion Control Backcolor")) + "</CABECERA>" + Xml(ldtDet);
            DataTable ldtUsuarios = Tabla("perfil:int nombre usuario nombre_user cuenta_sage predet:bool tipodoc:int resolucion pantalla", 1, "Perfil", "SAGESYSTEM", "", "", false, 11, "1024x768", lcPantalla);
            Responder("select p.codigo as perfil, p.nombre,", ldtUsuarios);
            Responder("select pantalla as perfil,nombre from", Tabla("perfil nombre", lcPantalla, "Perfil"));
            AlbaranCompra._dtObjetos_Perfil = ldtObjetos;
        }

        // The objects catalogue (COMUNES.OBJETOS) and a row of it for the class "library.[folder.]class".
        private static DataTable Objetos()
        {
            return Tabla("clase nombre libreria carpeta opcaviso tooltip titulo propdoc obligar:int paralel:bool reqcaja:bool");
        }

        private static void Objeto(DataTable tdtObjetos, string tcClase)
        {
            string[] laPartes = tcClase.Split('.');
            string lcNombre = laPartes[laPartes.Length - 1];
            tdtObjetos.Rows.Add(lcNombre, lcNombre, laPartes[0] + "." + laPartes[1], laPartes.Length > 3 ? laPartes[2] : "", "", "", "", "", 0, false, false);
        }

        private static string Xml(DataTable tdt)
        {
            using (var loEscritor = new StringWriter())
            {
                tdt.WriteXml(loEscritor, XmlWriteMode.WriteSchema);
                return loEscritor.ToString();
            }
        }

        // The purchase delivery note screen. Its objects catalogue (COMUNES.OBJETOS, read with
        // parameters, which a test can't answer) is the test's, given as the screen starts loading.
        class AlbaranCompra : brinoria.docscompra.Forms.frmDocCompraAlbaran
        {
            public static DataTable _dtObjetos_Perfil;

            protected override void Suscripcion_Eventos()
            {
                base.Suscripcion_Eventos();
                _dtObjetos = _dtObjetos_Perfil;
                foreach (DataRow loFila in _dtObjetos.Rows)
                    _dictObjetos[(string)loFila["clase"]] = loFila;
            }
        }

        // Opens the screen on the program's UI thread and reads it before it is closed.
        private T Abrir<T, F>(Func<F> toPantalla, Func<F, T> toLeer) where F : Form
        {
            return (T)Ejecutar(() =>
            {
                using (F loPantalla = toPantalla())
                    return toLeer(loPantalla);
            }).Estado;
        }

        // The profile designer of the screen, with no profile stored for it yet, on a UI thread
        // whose boxes toResponder answers (false: the box is closed, as a cancel); the classes
        // given go to its objects catalogue. With tlPrincipal it is opened from a window of the
        // program, which its messages need (FormBase._MessageBox), beside another one: a dialog
        // closing over one window alone re-enables the host window through user32's EnableWindow
        // (FormBase_FormClosing; the stand-in in stubs/user32 here).
        private VentanaPrograma.Resultado Disenyador(string tcPantalla, Func<brinoria.perfiles.Forms.frmGestionPerfil, object> toPaso, Func<Form, bool> toResponder = null, bool tlPrincipal = false, params string[] taObjetos)
        {
            Responder("select p_u.perfil, p.nombre,", Tabla("perfil:int nombre usuario nombre_user cuenta_sage predet:bool tipodoc:int resolucion pantalla"));
            Responder("select p_u.perfil, p_u.usuario", Tabla("perfil:int usuario predet:bool tipodoc:int nombre_user cuenta_sage existe_user"));
            Responder("select pantalla as perfil,nombre from", Tabla("perfil nombre"));
            DataTable loTitulos = brinoria.perfiles.PROFILES.dtTitulos, loTeclas = brinoria.perfiles.PROFILES.dtTeclasRapidasUsadas;
            int lnTipodoc = brinoria.perfiles.PROFILES._Tipodoc;
            try
            {
                return Ejecutar(() =>
                {
                    var loTimer = new System.Windows.Forms.Timer { Interval = 300 };
                    loTimer.Tick += (s, e) =>
                    {
                        foreach (Form loCaja in Application.OpenForms.Cast<Form>().Where(v => v.Visible && v.Modal).ToList())
                            if (toResponder == null || !toResponder(loCaja))
                                loCaja.Close();
                    };
                    loTimer.Start();
                    try
                    {
                        using (var loPrincipal = new Form { Text = "Principal" })
                        using (var loOtra = new Form { Text = "Otra" })
                        using (var loDisenyador = Mostrada(tlPrincipal ? new[] { loPrincipal, loOtra } : new Form[0], () => new brinoria.perfiles.Forms.frmGestionPerfil(tcPantalla)))
                        {
                            var ldtObjetos = (DataTable)Campo(loDisenyador, "_dtObjetos");
                            if (ldtObjetos.Columns.Count == 0)
                                foreach (DataColumn loColumna in Objetos().Columns)
                                    ldtObjetos.Columns.Add(loColumna.ColumnName, loColumna.DataType);
                            foreach (string lcClase in taObjetos)
                                Objeto(ldtObjetos, lcClase);
                            return toPaso(loDisenyador);
                        }
                    }
                    finally
                    {
                        loTimer.Stop();
                        loTimer.Dispose();
                    }
                }, false);
            }
            finally
            {
                brinoria.perfiles.PROFILES.dtTitulos = loTitulos;
                brinoria.perfiles.PROFILES.dtTeclasRapidasUsadas = loTeclas;
                brinoria.perfiles.PROFILES._Tipodoc = lnTipodoc;
            }
        }

        private static T Mostrada<T>(Form[] taVentanas, Func<T> toCrear)
        {
            foreach (Form loVentana in taVentanas)
                loVentana.Show();
            return toCrear();
        }

        private static List<DataRow> FilasPerfil(brinoria.perfiles.Forms.frmGestionPerfil toDisenyador)
        {
            return ((DataTable)Campo(toDisenyador, "_dtPerfil")).Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
        }

        // A control of the class placed on the profile as the designer adds one it requires
        // (Nuevo_Control_A_Partir_De_Una_Clase, from the objects catalogue).
        private static Control Colocar(brinoria.perfiles.Forms.frmGestionPerfil toDisenyador, string tcClase)
        {
            Invocar(toDisenyador, "Nuevo_Control_A_Partir_De_Una_Clase", "Incluir_Nuevo_Control", tcClase);
            return toDisenyador.Controls.Cast<Control>().Last(c => c.GetType().Name == tcClase);
        }

        // The property sheet of the control, as its menu's "Propiedades" opens it; toEditar edits
        // the sheet and accepts it (true) or cancels it (false).
        private static void Propiedades(brinoria.perfiles.Forms.frmGestionPerfil toDisenyador, Control toControl)
        {
            Asignar(toDisenyador, "_ctrObjeto_Propiedades", toControl);
            Invocar(toDisenyador, "Ver_Propiedades", toDisenyador, EventArgs.Empty);
        }

        private static Func<Form, bool> Hoja(Func<dynamic, bool> toEditar)
        {
            return loCaja =>
            {
                if (!(loCaja is brinoria.perfiles.Forms.frmPropiedades))
                    return false;
                bool llAceptar = toEditar(((brinoria.perfiles.Forms.frmPropiedades)loCaja).SelectedObjecte);
                Invocar(loCaja, llAceptar ? "btAceptar_Click" : "btCancelar_Click", loCaja, EventArgs.Empty);
                return true;
            };
        }

        // 22. A control double-clicked in the designer's tree (its node named
        // "library|class[|folder]", as the tree lists the objects) is placed on the profile.
        [Fact]
        public void Disenyador_ColocaElControlElegidoEnElArbol()
        {
            var loResultado = Disenyador("albatpv", f =>
            {
                // A stored profile (only then are controls placed).
                Asignar(f, "_nEstado", 4);
                var loArbol = (TreeView)Campo(f, "TreeViewElementos");
                loArbol.SelectedNode = loArbol.Nodes.Add("nivel0", "Etiquetas").Nodes.Add("brinoria.objetos|ewlabel", "Etiqueta");
                Invocar(f, "treeViewElementos_DoubleClick", loArbol, EventArgs.Empty);
                return FilasPerfil(f).Select(r => Convert.ToString(r["Clase"])).ToList();
            }, null, true);

            Assert.Contains("ewlabel", (List<string>)loResultado.Estado);
        }

        // 23. A lookup shown as a grid in its profile ("Grid", as the profile stores it) keeps its
        // columns and row height.
        [Fact]
        public void AlbaranDeCompra_UnSelectorEnCuadriculaTomaSusColumnas()
        {
            Perfil(Elemento("brinoria.txtbox.UserControls.txtAlmacen", r => { r["Tipo_Visual"] = "Grid"; r["Grid_Columnas"] = 3; r["Alto_Filas"] = 100; r["Alto"] = 240; }));

            int lnColumnas = Abrir(() => new AlbaranCompra(), f => ((ewtxtcodlabel)f.Controls["txtAlmacen"])._Grid_Columnas);

            Assert.Equal(3, lnColumnas);
        }

        // 24. A profile with a button that has its own image (its default image, kept in the
        // profile's table) is saved.
        [Fact]
        public void Disenyador_GuardaUnPerfilConUnBotonConImagen()
        {
            var loResultado = Disenyador("albacom", f =>
            {
                f._Codigo = 1001;
                Asignar(f, "_nEstado", 4);
                Colocar(f, "btPeso");
                return Invocar(f, "Guardar_Perfil", "cmdGuardar_Click", "", "", false);
            }, null, true, "brinoria.botones.UserControls.btPeso");

            Assert.Contains(_lstSql, s => s.StartsWith("update [COMU0001].dbo.perfiles set nombre = ") && s.Contains("btPeso"));
        }

        // 25. Unticking "Mostrar rejilla de diseño" leaves the design area with a plain fill.
        [Fact]
        public void Disenyador_SinRejillaElAreaDeDisenoSigue()
        {
            var loResultado = Disenyador("albatpv", f =>
            {
                f.Show();
                ((CheckBox)Campo(f, "chkRejilla")).Checked = false;
                dynamic loRejilla = Campo(f, "rsRejilla");
                return Tuple.Create((bool)loRejilla.Visible, Convert.ToString(loRejilla.FillStyle));
            });

            Assert.Equal(Tuple.Create(true, "Solid"), loResultado.Estado);
        }

        // 26. A new profile whose number can't be read is not created; a new profile left with its
        // changes not stored is deleted when they are discarded.
        [Fact]
        public void Disenyador_UnPerfilNuevoSinNumeroNoSeCreaYSinGuardarSeBorra()
        {
            var loResultado = Disenyador("albatpv", f =>
            {
                // "Nuevo": its name is given, the next number can't be read here.
                Invocar(f, "cmdNuevo_Click", f, EventArgs.Empty);
                // A new profile left with changes not stored (as Nuevo_Perfil leaves it), whose
                // changes are discarded (the question closed).
                f._Codigo = 1001;
                Type ltEstados = typeof(brinoria.perfiles.Forms.frmGestionPerfil).GetNestedType("_Estados", BindingFlags.NonPublic);
                Invocar(f, "Cambiar_Estado_Perfil", (int)Enum.Parse(ltEstados, "Modificado"), false);
                return Invocar(f, "Guardar_Perfil", "Nuevo_Perfil_Cambios_Pendientes", "", "", true);
            }, loCaja =>
            {
                // The new profile's name (frmPerfil).
                if (!(loCaja is brinoria.perfiles.Forms.frmPerfil))
                    return false;
                ((Control)Campo(loCaja, "txtPerfil")).Text = "Nuevo";
                Invocar(loCaja, "cmdAceptar_Click", loCaja, EventArgs.Empty);
                return true;
            }, true);

            Assert.DoesNotContain(_lstSql, s => s.StartsWith("insert into [COMU0001].dbo.perfiles"));
            Assert.Contains("delete from [COMU0001].dbo.perfiles where codigo = 1001 and tipodoc = 1", _lstSql);
        }

        // 27. The company data box of a profile shows the logo the profile names, from the
        // server's folder of the profiles' images (UserGraf).
        [Fact]
        public void AlbaranDeCompra_LosDatosDeEmpresaMuestranSuLogo()
        {
            string lcServidor = Path.Combine(Path.GetTempPath(), "h111b_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(lcServidor, "UserGraf"));
            try
            {
                using (var loLogo = new Bitmap(20, 10))
                    loLogo.Save(Path.Combine(lcServidor, "UserGraf", "logo.png"), System.Drawing.Imaging.ImageFormat.Png);
                Global("wc_iniservidor", lcServidor);
                Perfil(Elemento("brinoria.txtbox.UserControls.txtDatosEmpresa", r => { r["Imagen"] = "logo.png|True"; r["BackColor"] = "#FFFFFF"; r["Alto"] = 120; }));

                string lcImagen = Abrir(() => new AlbaranCompra(), f => (string)((dynamic)f.Controls["txtDatosEmpresa"])._Imagen);

                Assert.EndsWith("logo.png", lcImagen);
            }
            finally
            {
                Directory.Delete(lcServidor, true);
            }
        }

        // 28. The "..." of a till profile's classifications opens their maintenance with its
        // records.
        [Fact]
        public void Clasificaciones_SeAbrenConSuMantenimiento()
        {
            var loResultado = Ejecutar(() => new brinoria.perfiles.tipoClasificaciones().EditValue(null, null, "C"));

            Assert.Empty(loResultado.Errores);
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Mantenimiento de clasificaciones"));
        }

        // 29. The property sheet. The navigation buttons' sheet keeps the buttons' background with
        // the control's, as the profile reads them ("control|buttons").
        [Fact]
        public void HojaDePropiedades_LaNavegacionGuardaLosDosFondos()
        {
            var loResultado = Disenyador("albatpv", f =>
            {
                Propiedades(f, Colocar(f, "btNavegacionOrden"));
                return Tuple.Create(Convert.ToString(FilasPerfil(f).Single(r => Convert.ToString(r["Clase"]) == "btNavegacionOrden")["BackColor"]),
                    (string)Invocar(f, "Color_To_Html", Color.Blue));
            }, Hoja(h => { h._BackColorBotones = Color.Blue; return true; }), false, "brinoria.botones.UserControls.btNavegacionOrden");

            var loLeido = (Tuple<string, string>)loResultado.Estado;
            Assert.EndsWith("|" + loLeido.Item2, loLeido.Item1);
        }

        // 29. A button that doesn't apply the styles (its _PropiedadesDeEstilos) shows so on its sheet.
        [Fact]
        public void HojaDePropiedades_UnBotonSinEstilosLoMuestra()
        {
            object loAplicar = null;
            Disenyador("albatpv", f =>
            {
                var loBoton = (brinoria.objetos.ewbutton)Colocar(f, "ewbutton");
                loBoton._PropiedadesDeEstilos._AplicarEstilos = false;
                Propiedades(f, loBoton);
                return null;
            }, Hoja(h => { loAplicar = h._AplicarEstilos; return false; }), false, "brinoria.objetos.ewbutton");

            Assert.Equal("No", Convert.ToString(loAplicar));
        }

        // 29. The tab control's sheet, after its titles dialog (whose rows leave Borrar empty), gives
        // its tabs as buttons sharing the control's width.
        [Fact]
        public void HojaDePropiedades_LasPestanasComoBotonesRepartenElAncho()
        {
            var loResultado = Disenyador("albatpv", f =>
            {
                var loPestanas = (TabControl)Colocar(f, "ewtabcontrol");
                Invocar(f, "Nueva_Pagina_TabControl", "Incluir_Nuevo_Control", loPestanas.Name, 1, 2);
                loPestanas.Width = 408;
                Propiedades(f, loPestanas.TabPages[0]);
                return loPestanas.ItemSize.Width;
            }, Hoja(h =>
            {
                h._Estilo_Paginas = brinoria.perfiles._Tipos_Estilos_Paginas.Botones;
                h._Tabulacion = brinoria.perfiles._Tipos_Si_No.Si;
                // The titles dialog (frmPerfilTitulos.Actualizar_Cambios) writes the rows again.
                foreach (DataRow loFila in brinoria.perfiles.PROFILES.dtTitulos.Rows)
                    loFila["Borrar"] = DBNull.Value;
                return true;
            }), false, "brinoria.objetos.ewtabcontrol");

            Assert.Empty(loResultado.Errores);
            Assert.Equal((408 - 2 * 4) / 2, loResultado.Estado);
        }

        // 29. Unticking "Mostrar orden de introducción" hides the tab-order marks of the controls
        // on a tab control's pages too.
        [Fact]
        public void Disenyador_SinOrdenDeIntroduccionLasPestanasOcultanSusMarcas()
        {
            var loResultado = Disenyador("albatpv", f =>
            {
                var loPestanas = (TabControl)Colocar(f, "ewtabcontrol");
                Invocar(f, "Nueva_Pagina_TabControl", "Incluir_Nuevo_Control", loPestanas.Name, 1, 2);
                Control loAlmacen = Colocar(f, "txtAlmacen");
                loPestanas.TabPages[0].Controls.Add(loAlmacen);
                f.Show();
                Control loMarca = loAlmacen.Controls["ewImagen_Tabulacion"];
                bool llAntes = loMarca.Visible;
                ((CheckBox)Campo(f, "chkPresentar_Orden")).Checked = false;
                return Tuple.Create(llAntes, loMarca.Visible);
            }, null, false, "brinoria.objetos.ewtabcontrol", "brinoria.txtbox.UserControls.txtAlmacen");

            Assert.Equal(Tuple.Create(true, false), loResultado.Estado);
        }

        // 29. A control added to a document screen after its profile (an add-on's) keeps the
        // profile's buttons' hotkeys.
        [Fact]
        public void AlbaranDeCompra_UnControlAnadidoConservaLasTeclasRapidas()
        {
            Perfil(Elemento("brinoria.objetos.ewbutton", r => r["TeclaRapida"] = "Control_B"));

            var loTeclas = Abrir(() => new AlbaranCompra(), f =>
            {
                // As changing the profile leaves the screen (_Cambiar_Perfil_Click).
                Invocar(f, "GestionControlAddded");
                f.Controls.Add(new Label());
                return ((Dictionary<string, object>)Campo(f, "ldicBotons")).Keys.ToList();
            });

            Assert.Contains("Control_B", loTeclas);
        }

        #endregion

        #region Diálogos del perfil

        // "Enviar al fondo" in the control's menu: the control sent last lies behind those sent
        // before it, and the others keep their order.
        [Fact]
        public void Disenyador_ElUltimoEnviadoAlFondoQuedaDetras()
        {
            var loResultado = Disenyador("albatpv", f =>
            {
                for (int i = 0; i < 3; i++)
                    Colocar(f, "ewlabel");
                Control[] laEtiquetas = FilasPerfil(f).Where(r => Convert.ToString(r["Clase"]) == "ewlabel").Select(r => f.Controls[Convert.ToString(r["Nombre_Objeto"])]).ToArray();
                foreach (Control loEtiqueta in laEtiquetas.Concat(new[] { laEtiquetas[0] }))
                {
                    Asignar(f, "_ctrObjeto_Propiedades", loEtiqueta);
                    Invocar(f, "AsignarOrdenZ", new ToolStripMenuItem("Enviar al fondo"), EventArgs.Empty);
                }
                // From the back to the front.
                return string.Join(" ", laEtiquetas.OrderByDescending(c => f.Controls.GetChildIndex(c)).Select(c => Array.IndexOf(laEtiquetas, c)));
            }, null, false, "brinoria.objetos.ewlabel");

            Assert.Equal("0 2 1", loResultado.Estado);
        }

        // Ticking a user's "Predet" in the profile's users reads that box.
        [Fact]
        public void UsuariosDelPerfil_SeMarcaElPredeterminado()
        {
            DataTable loUsuarios = brinoria.perfiles.PROFILES.dtUsuarios;
            brinoria.perfiles.PROFILES.dtUsuarios = Tabla("Usuario Nombre_user Cuenta_sage Predet:bool", "ANA", "Ana", "ana@correo.es", false);
            try
            {
                var loResultado = Ejecutar(() =>
                {
                    using (var loDialogo = new brinoria.perfiles.Forms.frmPerfilUsuarios())
                    {
                        loDialogo.Show();
                        DataGridView loGrid = ((Mantegrid)Campo(loDialogo, "mantegrid"))._Grid;
                        loGrid.CurrentCell = loGrid.Rows[0].Cells["Predet"];
                        loGrid.CurrentCell.Value = true;
                        return loGrid.CurrentCell.Value;
                    }
                });

                Assert.Empty(loResultado.Errores);
                Assert.Equal(true, loResultado.Estado);
            }
            finally
            {
                brinoria.perfiles.PROFILES.dtUsuarios = loUsuarios;
            }
        }

        // In the dialog that loads a profile, an invoice's profile is switched to a delivery
        // note's.
        [Fact]
        public void CargarPerfil_DeFacturaSePasaAAlbaran()
        {
            int lnTipodocPerfil = brinoria.perfiles.PROFILES._Tipodoc_Perfil;
            brinoria.perfiles.PROFILES._Tipodoc_Perfil = (int)brinoria.perfiles.Devolver_TipoDoc.Factura;
            try
            {
                var loResultado = Ejecutar(() =>
                {
                    using (var loDialogo = new brinoria.perfiles.Forms.frmPerfilCargar())
                    {
                        loDialogo.Show();
                        // Its Shown checks the invoice.
                        Application.DoEvents();
                        ((RadioButton)Campo(loDialogo, "ewRdbAlbaran")).Checked = true;
                        return Tuple.Create((int)Campo(loDialogo, "_nTipodoc_Perfil"), ((RadioButton)Campo(loDialogo, "ewRdbFactura")).Checked);
                    }
                });

                Assert.Equal(Tuple.Create((int)brinoria.perfiles.Devolver_TipoDoc.Albaran, false), loResultado.Estado);
            }
            finally
            {
                brinoria.perfiles.PROFILES._Tipodoc_Perfil = lnTipodocPerfil;
            }
        }

        // The profile's default values, sorted by a column header: the field chosen offers its
        // own presets.
        [Fact]
        public void ValoresPorDefecto_OrdenadosOfrecenLosDelCampoElegido()
        {
            DataTable loDefecto = brinoria.perfiles.PROFILES.dtDefecto;
            DataTable ldtDefecto = Tabla("Clase PropDoc Clave Nombre Defecto Definicion Incluido:bool", "txtAlmacen", "", "", "Almacén", "", "", false);
            ldtDefecto.Rows.Add("txtFormaPago", "", "", "Forma de pago", "", "", false);
            brinoria.perfiles.PROFILES.dtDefecto = ldtDefecto;
            try
            {
                var loResultado = Ejecutar(() =>
                {
                    using (var loDialogo = new brinoria.perfiles.Forms.frmPerfilDefecto())
                    {
                        loDialogo.Show();
                        var loGrid = (DataGridView)Campo(loDialogo, "grManteGrid");
                        loGrid.Sort(loGrid.Columns["Nombre"], System.ComponentModel.ListSortDirection.Descending);
                        loGrid.CurrentCell = loGrid.Rows[0].Cells["Defecto"];
                        return string.Join("|", ((ListBox)Campo(loDialogo, "listBoxDefecto")).Items.Cast<object>());
                    }
                });

                Assert.Equal("Forma de pago del cliente", loResultado.Estado);
            }
            finally
            {
                brinoria.perfiles.PROFILES.dtDefecto = loDefecto;
            }
        }

        #endregion
    }
}
