using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Document screens and profiles: closing a document screen, a header's notes, the
    /// credit button, the purchase invoice's due-dates dialog, purchase profiles' numbers, buttons
    /// that follow the line, the serial information screen. Statements are captured and cancelled at
    /// DB._SQLEXEC_Before, except those a test answers from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class PantallasDocumentoPerfilesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly string _cPerfilCargado = EW_GLOBAL._CodiPerfilCarregat;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;

        public PantallasDocumentoPerfilesTests(ITestOutputHelper toSalida)
        {
            // The profile screens read the window's sizes from WPF, which Mono lacks: the stand-in
            // the profile tests give.
            RuntimeHelpers.RunClassConstructor(typeof(PerfilesPantallaTests).TypeHandle);
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wl_normal", true);
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
            // The company's field lengths (the article grid sizes its columns by them).
            var loLongitudes = DiccionarioFactory.GetDiccionarioLenCampos();
            int lnLongitud;
            foreach (KeyDiccionarioLenCampos leCampo in Enum.GetValues(typeof(KeyDiccionarioLenCampos)))
                if (!loLongitudes.TryGetValue(leCampo, out lnLongitud))
                {
                    loLongitudes.SetValue(leCampo, 10);
                    _lstLongitudes.Add(leCampo);
                }
            // The profile has no style of its own (PERFILES.ESTILO 0).
            Responder("SELECT TOP 1 estilo FROM", Tabla("estilo", 0));
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._CodiPerfilCarregat = _cPerfilCargado;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            _lstLongitudes.ForEach(l => DiccionarioFactory.GetDiccionarioLenCampos().Remove(l));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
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

        private static string Xml(DataTable tdt)
        {
            using (var loEscritor = new StringWriter())
            {
                tdt.WriteXml(loEscritor, XmlWriteMode.WriteSchema);
                return loEscritor.ToString();
            }
        }

        // The user's purchase delivery note profile (PERFILES.PANTALLA: the header, then one element
        // per class) and the objects it places (COMUNES.OBJETOS).
        private void Perfil(params string[] taClases)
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
            ldtDet.Columns["Fuente"].DefaultValue = "Arial; 9.5pt";
            DataTable ldtObjetos = Tabla("clase nombre libreria carpeta opcaviso tooltip titulo propdoc obligar:int paralel:bool reqcaja:bool");
            foreach (string lcClase in taClases)
            {
                string[] laPartes = lcClase.Split('.');
                string lcNombre = laPartes[laPartes.Length - 1];
                DataRow loFila = ldtDet.NewRow();
                loFila["Clase"] = loFila["Nombre_Objeto"] = lcNombre;
                loFila["Y"] = 30 * ldtDet.Rows.Count;
                loFila["Ancho"] = 300;
                loFila["Alto"] = 25;
                ldtDet.Rows.Add(loFila);
                ldtObjetos.Rows.Add(lcNombre, lcNombre, laPartes[0] + "." + laPartes[1], laPartes.Length > 3 ? laPartes[2] : "", "", "", "", "", 0, false, false);
            }
            string lcPantalla = "<CABECERA>" + Xml(Tabla("Resolucion Control Backcolor")) + "</CABECERA>" + Xml(ldtDet);
            DataTable ldtUsuarios = Tabla("perfil:int nombre usuario nombre_user cuenta_sage predet:bool tipodoc:int resolucion pantalla", 1, "Perfil", "SAGESYSTEM", "", "", false, 11, "1024x768", lcPantalla);
            Responder("select p.codigo as perfil, p.nombre,", ldtUsuarios);
            Responder("select pantalla as perfil,nombre from", Tabla("perfil nombre", lcPantalla, "Perfil"));
            AlbaranCompra._dtObjetos_Perfil = ldtObjetos;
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

        // Runs a step on the program's UI thread (its windows and message boxes closed as they
        // show) and writes what it showed, the errors and the statements sent.
        private VentanaPrograma.Resultado Ejecutar(Func<object> toPaso, bool tlCerrarVentanas = true)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso, tlCerrarVentanas);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.Distinct().ToList().ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static FieldInfo Campo(Type toTipo, string tcNombre)
        {
            for (Type loTipo = toTipo; loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null)
                    return loCampo;
            }
            return null;
        }

        private static object Valor(object toObjeto, string tcNombre)
        {
            return Campo(toObjeto.GetType(), tcNombre).GetValue(toObjeto);
        }

        // 1. Closing a purchase delivery note screen disposes its document.
        [Fact]
        public void AlbaranDeCompra_AlCerrarseLiberaSuDocumento()
        {
            Perfil("brinoria.objetos.ewlabel");
            object loDocumento = null;

            VentanaPrograma.Resultado loResultado = Ejecutar(() =>
            {
                using (var loPantalla = new AlbaranCompra())
                    loDocumento = loPantalla._Documento;
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.NotNull(loDocumento);
            Assert.True((bool)Valor(loDocumento, "disposedValue"));
        }

        // 2. Notes edited from an invoice (btDocObserv) reach its delivery notes' headers.
        [Fact]
        public void FacturaDeVenta_LasObservacionesLleganAlAlbaran()
        {
            // No company loaded (the documents' constructors read its till settings).
            EW_GLOBAL._Empresa = null;
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            var loFactura = new brinoria.docsven.obveVanFRA { _Empresa = "01", _Numero = "1" };
            var loAlbaran = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "         7", _Letra = "AB" };
            ((Dictionary<string, brinoria.docventatpv.obveVanTPV>)Valor(loFactura, "_dicAlbaranes"))["AB         7"] = loAlbaran;

            loFactura._UpdateObservaciones(new Dictionary<string, string> { { "ALBARÁN AB         7", "Entregar por la tarde" } });

            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            Assert.Equal("Entregar por la tarde", loAlbaran._Cabecera._Observacio);
        }

        // 3. The credit button of an order, on a screen the user may only read, warns through the
        // order.
        [Fact]
        public void AbonoEnPantallaDeSoloLectura_AvisaPorElDocumento()
        {
            VentanaPrograma.Resultado loResultado = Ejecutar(() =>
            {
                EW_GLOBAL._Empresa = null;
                // An order read with its customer and lines.
                var loPedido = new brinoria.docsven.obveVanPED { _Empresa = "01", _Numero = "1" };
                ((brinoria.ewbase.ewCampo)Valor(loPedido._Cabecera, "_ewCampoCliente"))._NewVal = "43000001";
                loPedido._Lineas.Add(new brinoria.docsven.obveVanLinPED(loPedido));
                loPedido._Lineas.Add(new brinoria.docsven.obveVanLinPED(loPedido));
                using (var loPantalla = new brinoria.formul.FormBase())
                {
                    var loBoton = new brinoria.botones.btAbonos { _Documento = loPedido };
                    loPantalla.Controls.Add(loBoton);
                    loPantalla._ReadOnly = true;
                    loBoton.btAbonos_Click(loBoton, EventArgs.Empty);
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
        }

        // 4. A purchase invoice posted with the dates and due-dates prompt opens its dialog, which
        // shows the supplier invoice's date.
        [Fact]
        public void FacturaDeCompra_ElDialogoDeVencimientosMuestraLaFecha()
        {
            DateTime? ldFecha = null;
            Ejecutar(() =>
            {
                var loFactura = new brinoria.docscompra.ewDocCompraFACTURA { _Empresa = "01" };
                loFactura._Cabecera._FechaFac = new DateTime(2024, 3, 15);
                var loDialogo = new brinoria.docscompra.Forms.frmFacturaCompraCalculoVencimientos();
                loDialogo._Documento = loFactura;
                using (var loTimer = new Timer { Interval = 200 })
                {
                    loTimer.Tick += (s, e) =>
                    {
                        if (!loDialogo.Visible) return;
                        ldFecha = (DateTime?)((dynamic)Valor(loDialogo, "ewFechaFactura")).Value;
                        loDialogo.Close();
                    };
                    loTimer.Start();
                    loDialogo._ShowDialog();
                }
                return null;
            }, false);

            Assert.Equal(new DateTime(2024, 3, 15), ldFecha);
        }

        // 5. A new profile of a purchase delivery note, its document chosen in the designer, is
        // numbered as a purchase delivery note (11), not as a till document.
        [Fact]
        public void PerfilNuevoDeAlbaranDeCompra_EsDeCompra()
        {
            Responder("select p_u.perfil, p.nombre,", Tabla("perfil:int nombre usuario nombre_user cuenta_sage predet:bool tipodoc:int resolucion pantalla"));
            Responder("select p_u.perfil, p_u.usuario", Tabla("perfil:int usuario predet:bool tipodoc:int nombre_user cuenta_sage existe_user"));
            Responder("select pantalla as perfil,nombre from", Tabla("perfil nombre"));
            int lnTipodoc = 0;

            Ejecutar(() =>
            {
                int lnTipodocDisenyador;
                using (var loDisenyador = new brinoria.perfiles.Forms.frmGestionPerfil("albatpv"))
                {
                    ((ComboBox)Valor(loDisenyador, "cmbDocumento")).SelectedIndex = 5;
                    lnTipodocDisenyador = loDisenyador._Tipodoc;
                }
                // The designer's new profile (Nuevo_Perfil) asks its name in frmPerfil.
                using (var loPerfil = new brinoria.perfiles.Forms.frmPerfil("Nuevo", lnTipodocDisenyador, 0))
                {
                    ((Control)Valor(loPerfil, "txtPerfil")).Text = "Compras";
                    typeof(brinoria.perfiles.Forms.frmPerfil).GetMethod("cmdAceptar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPerfil, new object[] { loPerfil, EventArgs.Empty });
                    lnTipodoc = loPerfil._Tipodoc;
                }
                return null;
            });

            Assert.Equal(11, lnTipodoc);
        }

        // 6. The pending-to-receive button of a purchase delivery note gets the article of the line
        // chosen in the grid.
        [Fact]
        public void AlbaranDeCompra_ElBotonDePendientesSigueElArticuloDeLaLinea()
        {
            Perfil("brinoria.docscompra.UserControls.gridArtDocCompra", "brinoria.botones.btPendRecibirArticulo");
            string lcArticulo = null;

            Ejecutar(() =>
            {
                using (var loPantalla = new AlbaranCompra())
                {
                    var loRejilla = (brinoria.docscompra.UserControls.gridArtDocCompra)loPantalla.Controls["gridArtDocCompra"];
                    // The screen's document, handed to its grid as FormBase hands it to its controls.
                    loPantalla._ControlDocumento(loRejilla, loPantalla._Documento);
                    // A line read with its article.
                    var loLinea = new brinoria.docscompra.ewDocCompraLinALBARAN(loPantalla._Documento);
                    ((brinoria.ewbase.ewCampo)Valor(loLinea, "_ewCampoArticulo"))._NewVal = "ART1";
                    ((brinoria.docscompra.ewDocCompraALBARAN)loPantalla._Documento)._Lineas.Add(loLinea);
                    loRejilla._Grid.CurrentCell = loRejilla._Grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    lcArticulo = ((brinoria.botones.btPendRecibirArticulo)loPantalla.Controls["btPendRecibirArticulo"])._Articulo;
                }
                return null;
            });

            Assert.Equal("ART1", lcArticulo);
        }

        // 7. The information of a serial the caller passes (Serie._Show) is shown read-only.
        [Fact]
        public void InformacionDeUnaSerie_NoSeEdita()
        {
            bool? llSoloLectura = null;

            Ejecutar(() =>
            {
                using (var loTimer = new Timer { Interval = 100 })
                {
                    loTimer.Tick += (s, e) =>
                    {
                        var loForm = Application.OpenForms.OfType<brinoria.serie.Forms.frmSeries>().FirstOrDefault(f => f.Visible);
                        if (loForm == null) return;
                        llSoloLectura = ((TextBox)loForm.Controls.Find("ewtbSERIE", true).Single()).ReadOnly;
                        loForm.Close();
                    };
                    loTimer.Start();
                    new brinoria.serie.Serie("S1")._Show();
                }
                return null;
            }, false);

            Assert.True(llSoloLectura);
        }
    }
}
