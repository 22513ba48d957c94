using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Screen profiles: a purchase delivery note loading its profile and the profile
    /// designer. Statements are captured and cancelled at DB._SQLEXEC_Before, except those a test
    /// answers from the program's query cache (the user's profile and its stored layout).
    /// </summary>
    [Collection("Sesion108")]
    public class PerfilesPantallaTests : IDisposable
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
        // Values a test stores in every element of its profile, by column.
        private readonly Dictionary<string, object> _dicElemento = new Dictionary<string, object>();

        // Mono has no WPF: the profile screens read the window's border and caption sizes from its SystemParameters.
        static PerfilesPantallaTests()
        {
            AssemblyBuilder loWpf = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("PresentationFramework"), AssemblyBuilderAccess.Run);
            TypeBuilder loTipo = loWpf.DefineDynamicModule("PresentationFramework").DefineType("System.Windows.SystemParameters", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            foreach (string lcNombre in new[] { "BorderWidth", "CaptionHeight", "VerticalScrollBarWidth" })
            {
                MethodBuilder loGet = loTipo.DefineMethod("get_" + lcNombre, MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.SpecialName, typeof(double), Type.EmptyTypes);
                ILGenerator loIl = loGet.GetILGenerator();
                loIl.Emit(OpCodes.Ldc_R8, 4.0);
                loIl.Emit(OpCodes.Ret);
                loTipo.DefineProperty(lcNombre, System.Reflection.PropertyAttributes.None, typeof(double), null).SetGetMethod(loGet);
            }
            loTipo.CreateType();
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) => new AssemblyName(e.Name).Name == "PresentationFramework" ? loWpf : null;
        }

        public PerfilesPantallaTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_empresa", "01");
            Global("wl_normal", true);
            Global("wo_lotesconfig", new LotesConfig());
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
                _lstEnCache.Add(lcSql);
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

        // The user's profile of the screen (PERFILES.PANTALLA: the header, then one element per
        // class, its texts in the font the designer writes) and the objects it places (COMUNES.OBJETOS).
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
            ldtDet.Columns["Fuente"].DefaultValue = "Arial; 12.5pt";
            DataTable ldtObjetos = Tabla("clase nombre libreria carpeta opcaviso tooltip titulo propdoc obligar:int paralel:bool");
            foreach (string lcClase in taClases)
            {
                string[] laPartes = lcClase.Split('.');
                string lcNombre = laPartes[laPartes.Length - 1];
                DataRow loFila = ldtDet.NewRow();
                loFila["Clase"] = loFila["Nombre_Objeto"] = lcNombre;
                loFila["Y"] = 30 * ldtDet.Rows.Count;
                loFila["Ancho"] = 300;
                loFila["Alto"] = 25;
                foreach (KeyValuePair<string, object> loValor in _dicElemento)
                    loFila[loValor.Key] = loValor.Value;
                ldtDet.Rows.Add(loFila);
                ldtObjetos.Rows.Add(lcNombre, lcNombre, laPartes[0] + "." + laPartes[1], laPartes.Length > 3 ? laPartes[2] : "", "", "", "", "", 0, false);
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

        // Opens the screen on the program's UI thread and reads it before it is closed.
        private T Abrir<T, F>(Func<F> toPantalla, Func<F, T> toLeer) where F : Form
        {
            T loValor = default(T);
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (F loPantalla = toPantalla())
                    loValor = toLeer(loPantalla);
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.Distinct().ToList().ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loValor;
        }

        // The profile designer of the till document, with no profile stored for it yet.
        private T Disenyador<T>(Func<brinoria.perfiles.Forms.frmGestionPerfil, T> toLeer)
        {
            Responder("select p_u.perfil, p.nombre,", Tabla("perfil:int nombre usuario nombre_user cuenta_sage predet:bool tipodoc:int resolucion pantalla"));
            Responder("select p_u.perfil, p_u.usuario", Tabla("perfil:int usuario predet:bool tipodoc:int nombre_user cuenta_sage existe_user"));
            Responder("select pantalla as perfil,nombre from", Tabla("perfil nombre"));
            return Abrir(() => new brinoria.perfiles.Forms.frmGestionPerfil("albatpv"), toLeer);
        }

        private static object Campo(object toObjeto, string tcNombre)
        {
            return typeof(brinoria.perfiles.Forms.frmGestionPerfil).GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(toObjeto);
        }

        // 1. A purchase screen's profile places the purchase article grid (it was cast to the sales one).
        [Fact]
        public void AlbaranDeCompra_CargaSuPerfilConLaRejillaDeCompra()
        {
            Perfil("brinoria.docscompra.UserControls.gridArtDocCompra");

            Control loRejilla = Abrir(() => new AlbaranCompra(), f => f.Controls["gridArtDocCompra"]);

            Assert.IsType<brinoria.docscompra.UserControls.gridArtDocCompra>(loRejilla);
        }

        // 3. The line chosen in the grid goes to the stocks panel.
        [Fact]
        public void AlbaranDeCompra_ElPanelDeStocksSigueLaLineaElegida()
        {
            Perfil("brinoria.docscompra.UserControls.gridArtDocCompra", "brinoria.formul.UserControls.ctStocks");

            bool llSigue = Abrir(() => new AlbaranCompra(), f =>
            {
                var loRejilla = (brinoria.docscompra.UserControls.gridArtDocCompra)f.Controls["gridArtDocCompra"];
                // The screen's document, handed to its grid as FormBase hands it to its controls.
                f._ControlDocumento(loRejilla, f._Documento);
                var loLinea = new brinoria.docscompra.ewDocCompraLinALBARAN(f._Documento);
                ((brinoria.docscompra.ewDocCompraALBARAN)f._Documento)._Lineas.Add(loLinea);
                loRejilla._Grid.CurrentCell = loRejilla._Grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                return ((brinoria.formul.UserControls.ctStocks)f.Controls["ctStocks"])._Linea == loLinea;
            });

            Assert.True(llSigue);
        }

        // 6. A label takes the font its profile stores ("Arial; 12.5pt").
        [Fact]
        public void AlbaranDeCompra_LaEtiquetaTomaLaFuenteDeSuPerfil()
        {
            Perfil("brinoria.objetos.ewlabel");

            float lnTamanyo = Abrir(() => new AlbaranCompra(), f => f.Controls["ewlabel"].Font.SizeInPoints);

            Assert.Equal(12.5f, lnTamanyo);
        }

        // The supplier box of a purchase document stores two back colours (the control's and the
        // offer's, which purchases don't show) and is placed all the same.
        [Fact]
        public void AlbaranDeCompra_ElProveedorConDosColoresDeFondoSeColoca()
        {
            // The program's font, which the box takes its family from.
            Global("wfnt_fuente", new System.Drawing.Font("Arial", 9f));
            _dicElemento["BackColor"] = "#FFFFFF|#F0F0F0";
            Perfil("brinoria.docscompra.UserControls.txtProveedorDocCompra");

            Control loProveedor = Abrir(() => new AlbaranCompra(), f => f.Controls["txtProveedorDocCompra"]);

            Assert.IsType<brinoria.docscompra.UserControls.txtProveedorDocCompra>(loProveedor);
        }

        // 2. The designer's nodes and objects are those of the document's module (1 sales, 2 purchases).
        [Fact]
        public void Disenyador_LeeLosObjetosDelModuloDelDocumento()
        {
            string lcModulo = Disenyador(f =>
            {
                ((ComboBox)Campo(f, "cmbDocumento")).SelectedIndex = 5;
                return (string)Campo(f, "_Modulo");
            });

            Assert.DoesNotContain("SELECT * FROM [COMU0001].dbo.nodos ORDER BY id", _lstSql);
            Assert.Equal("2", lcModulo);
        }

        // 4. The designer offers its options (export, import, duplicate, properties) as it sets the
        // profile's state. With no licence here the screen is read-only, which enables every button
        // of the designer (FormBase.setReadOnly): the button is put back as it is created.
        [Fact]
        public void Disenyador_OfreceSusOpciones()
        {
            bool llOpciones = Disenyador(f =>
            {
                var loOpciones = (Control)Campo(f, "cmdOpciones");
                loOpciones.Enabled = false;
                ((ComboBox)Campo(f, "cmbDocumento")).SelectedIndex = 1;
                return loOpciones.Enabled;
            });

            Assert.True(llOpciones);
        }

        // 5. A new profile is designed at the largest resolution: the largest screen's own size.
        [Fact]
        public void Disenyador_PerfilNuevoEnLaMayorResolucion()
        {
            string lcResolucion = Disenyador(f => (string)Campo(f, "_cResolucion"));

            System.Drawing.Size loPantalla = Screen.AllScreens.Select(s => s.Bounds.Size).OrderByDescending(s => s.Width * s.Height).First();
            Assert.Equal(loPantalla.Width + "x" + loPantalla.Height, lcResolucion);
        }

        // An image chosen in an image's property sheet is copied to the server's UserGraf folder,
        // and the profile stores the name of the copied file.
        [Fact]
        public void PropiedadesDeImagen_GuardanElNombreDelFicheroCopiado()
        {
            string lcServidor = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lcServidor);
            try
            {
                Global("wc_iniservidor", lcServidor + Path.DirectorySeparatorChar);
                string lcImagen = Path.Combine(lcServidor, "logo.png");
                using (var loImagen = new System.Drawing.Bitmap(50, 20))
                    loImagen.Save(lcImagen, System.Drawing.Imaging.ImageFormat.Png);
                var loHoja = new brinoria.perfiles.EWPropiedades_Perfil_Imagen();

                loHoja._Imagen = lcImagen;

                Assert.True(File.Exists(Path.Combine(lcServidor, "UserGraf", loHoja._Imagen)), loHoja._Imagen);
            }
            finally
            {
                Directory.Delete(lcServidor, true);
            }
        }

        // The values a screen keeps for the user as it closes (FormBase's last values) go the first
        // time to a new setup of the screen named and typed as the last-used one.
        [Fact]
        public void UltimosValoresDeLaPantalla_LaPrimeraVezCreanLaUltimaConfiguracion()
        {
            var loConfig = new brinoria.ewbase.Clases.ConfigUserForm("SAGESYSTEM", "ALBACOM", brinoria.objetos.ExtensionesControles.__GetDescription(brinoria.ewbase.Clases.ConfigUserForm.ConfigUserType.LastValuesConfig));
            loConfig._Save(new Dictionary<string, brinoria.ewbase.Clases.ConfigUserOption> { { "txtAlmacen", new brinoria.ewbase.Clases.ConfigUserOption("txtAlmacen", "01", true) } }, false, false);

            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            string lcInsert = Assert.Single(_lstSql, s => s.Contains("Insert Into [COMU0001].dbo.USROPTIDEF"));
            // Its name, not default, not public, of the last-used type (2).
            Assert.Matches(@"'Última configuración',\s*0,\s*0,\s*2,", lcInsert);
        }
    }
}
