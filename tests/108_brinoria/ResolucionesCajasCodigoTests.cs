using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.txtbox.UserControls;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Profile resolutions and lookup boxes: the template box, the
    /// designer's resolutions of a new profile and of its form's property sheet, the deposit code
    /// box's pick and the analytic code box of "Mover analítica". Statements are captured and
    /// cancelled at DB._SQLEXEC_Before, except those a test answers from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class ResolucionesCajasCodigoTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();
        private readonly List<string> _lstEsquemas = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly string _cPerfilCargado = EW_GLOBAL._CodiPerfilCarregat;
        private readonly bool _lMostrarMensajes = EW_GLOBAL._lMostrarMensajes;

        public ResolucionesCajasCodigoTests(ITestOutputHelper toSalida)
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
            Global("wl_designmode", false);
            Global("wo_lotesconfig", new LotesConfig());
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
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
            _lstEsquemas.ForEach(t => DB._DeleteSchema("GESTION", t));
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._CodiPerfilCarregat = _cPerfilCargado;
            EW_GLOBAL._lMostrarMensajes = _lMostrarMensajes;
            _lstLongitudes.ForEach(l => DiccionarioFactory.GetDiccionarioLenCampos().Remove(l));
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

        // A statement a test answers (the first answer whose check it meets) is served by the
        // query cache.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstEnCache) _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private void Responder(string tcInicio, DataTable tdt)
        {
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.StartsWith(tcInicio), tdt));
        }

        // The width of a GESTION table's column, as the program reads it from the schema.
        private void Anchura(string tcTabla, string tcCampo, int tnAncho)
        {
            var ldt = new DataTable();
            ldt.Columns.Add("COLUMN_NAME");
            ldt.Columns.Add("CHARACTER_MAXIMUM_LENGTH", typeof(int));
            ldt.Rows.Add(tcCampo, tnAncho);
            DB._dicCacheSchema["GESTION" + tcTabla] = new DB._TableInformationSchema("GESTION", tcTabla) { _INFORMATION_SCHEMA = ldt };
            _lstEsquemas.Add(tcTabla);
        }

        // A table of the given columns ("name" or "name:type") and rows.
        private static DataTable Tabla(string tcColumnas, params object[] taFilas)
        {
            var ldt = new DataTable("Perfil");
            foreach (string lcColumna in tcColumnas.Split(' '))
                ldt.Columns.Add(lcColumna.Split(':')[0], lcColumna.EndsWith(":int") ? typeof(int) : lcColumna.EndsWith(":bool") ? typeof(bool) : typeof(string));
            for (int i = 0; i < taFilas.Length; i += ldt.Columns.Count)
                ldt.Rows.Add(taFilas.Skip(i).Take(ldt.Columns.Count).ToArray());
            return ldt;
        }

        // Runs the step on the program's UI thread and writes what happened.
        private VentanaPrograma.Resultado Ejecutar(Func<object> toPaso, bool tlCerrarVentanas = true)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso, tlCerrarVentanas);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.Distinct().ToList().ForEach(s => _oSalida.WriteLine("SQL: " + s));
            Assert.Empty(loResultado.Errores);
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

        // The largest screen present, as "width x height".
        private static Size MayorPantalla()
        {
            return Screen.AllScreens.Select(s => s.Bounds.Size).OrderByDescending(s => s.Width * s.Height).First();
        }

        // The profile designer of the albatpv screen, with no profile stored for it yet; its modal
        // boxes are closed, the form's property sheet accepted as it comes.
        private object Disenyador(Func<brinoria.perfiles.Forms.frmGestionPerfil, object> toPaso)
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
                        {
                            if (loCaja is brinoria.perfiles.Forms.frmPropiedades)
                                Invocar(loCaja, "btAceptar_Click", loCaja, EventArgs.Empty);
                            else
                                loCaja.Close();
                        }
                    };
                    loTimer.Start();
                    try
                    {
                        using (var loDisenyador = new brinoria.perfiles.Forms.frmGestionPerfil("albatpv"))
                        {
                            // Its objects catalogue (COMUNES.OBJETOS), empty.
                            var ldtObjetos = (DataTable)Campo(loDisenyador, "_dtObjetos");
                            if (ldtObjetos.Columns.Count == 0)
                                foreach (DataColumn loColumna in Tabla("clase nombre libreria carpeta opcaviso tooltip titulo propdoc obligar:int paralel:bool reqcaja:bool").Columns)
                                    ldtObjetos.Columns.Add(loColumna.ColumnName, loColumna.DataType);
                            return toPaso(loDisenyador);
                        }
                    }
                    finally
                    {
                        loTimer.Stop();
                        loTimer.Dispose();
                    }
                }, false).Estado;
            }
            finally
            {
                brinoria.perfiles.PROFILES.dtTitulos = loTitulos;
                brinoria.perfiles.PROFILES.dtTeclasRapidasUsadas = loTeclas;
                brinoria.perfiles.PROFILES._Tipodoc = lnTipodoc;
            }
        }

        // 1. A communication template (PLTCOMU, codes 6 wide: "900002") chosen in its list is taken whole.
        [Fact]
        public void PlantillaDeComunicado_TomaElCodigoElegidoEntero()
        {
            Anchura("PLTCOMU", "CODIGO", 6);
            Responder("SELECT CODIGO, nombre FROM [2024AB].dbo.PLTCOMU WHERE CODIGO = '900002'", Tabla("CODIGO nombre", "900002", "Factura electrónica"));

            object loCodigo = Ejecutar(() =>
            {
                using (var loVentana = new Form())
                {
                    var loCaja = new txtPlantillasComunicados();
                    loVentana.Controls.Add(loCaja);
                    loVentana.Show();
                    loCaja._Mostrar_Mensaje = false;
                    // As its browser hands the row accepted.
                    loCaja._btBrowser._Codigo = "900002";
                    ((Delegate)typeof(brinoria.botones.btBrowser).GetField("_Click_After", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loCaja._btBrowser)).DynamicInvoke(true);
                    return loCaja._Codigo;
                }
            }).Estado;

            Assert.Equal("900002", loCodigo);
        }

        // 2. A new profile is designed at a size the largest screen present shows.
        [Fact]
        public void Disenyador_PerfilNuevoCabeEnLaPantalla()
        {
            string lcResolucion = (string)Disenyador(f => (string)Campo(f, "_cResolucion"));

            string[] laPartes = lcResolucion.Split('x');
            Size loPantalla = MayorPantalla();
            Assert.True(int.Parse(laPartes[0]) <= loPantalla.Width && int.Parse(laPartes[1]) <= loPantalla.Height, lcResolucion + " > " + loPantalla);
        }

        // 3. Accepting the form's property sheet with a listed resolution leaves the profile
        // sized by the screen (no custom size: not fixed).
        [Fact]
        public void HojaDelFormulario_AceptadaNoFijaElPerfil()
        {
            var loTamanyo = (Tuple<int, int>)Disenyador(f =>
            {
                // The profile's document types and header, as loading a profile sets them; then
                // the form's own menu opens its properties.
                Asignar(f, "_cTipo_Documento", "Albarán|");
                Invocar(f, "Actualizar_Datatable_Cabecera_Perfil", "");
                Asignar(f, "_ctrObjeto_Propiedades", f);
                Invocar(f, "Ver_Propiedades", f, EventArgs.Empty);
                return Tuple.Create((int)Campo(f, "_nPersonalizada_Ancho"), (int)Campo(f, "_nPersonalizada_Alto"));
            });

            Assert.Equal(Tuple.Create(0, 0), loTamanyo);
        }

        // 15. A deposit code of several design lines, picked among them, gives the design its
        // corporate tax code too (what the balance designs read after a pick).
        [Fact]
        public void CodigoDeposito_ElegidoDaSuCodigoIS()
        {
            Anchura("ANUALES", "CODIGODC", 10);
            Responder("SELECT CODIGODC", Tabla("CODIGODC DEFINICIO CODIGOIS", "11000", "Capital", "IS110", "11000", "Capital", "IS111"));

            object loCodigoIS = Ejecutar(() =>
            {
                using (var loVentana = new Form())
                {
                    var loCaja = new txtCodigoDC();
                    loVentana.Controls.Add(loCaja);
                    loVentana.Show();
                    loCaja._Mostrar_Mensaje = false;
                    loCaja._GetTextBox().Text = "11000";
                    loCaja.ewtextbox_Validated(loCaja._GetTextBox(), EventArgs.Empty);
                    // The user picks the second line in the menu the box shows.
                    ContextMenuStrip loMenu = loCaja.ContextMenuStrip;
                    loMenu.Items[1].PerformClick();
                    loMenu.Close();
                    return loCaja._CodigosDiccionario != null && loCaja._CodigosDiccionario.ContainsKey("CODIGOIS") ? loCaja._CodigosDiccionario["CODIGOIS"] : null;
                }
            }).Estado;

            Assert.Equal("IS111", loCodigoIS);
        }

        // 16. "Mover analítica": once a plan is chosen, the analytic code box takes only that
        // plan's codes.
        [Fact]
        public void MoverAnalitica_ElCodigoDeOtroPlanNoSeAcepta()
        {
            Global("wl_SecVenAlm", false);
            Global("wl_Amor_Sec", false);
            Global("wn_TipoProd", 1);
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.Contains("CONTACNF"), Tabla("IMPUTAR_AN:int", 0)));
            // The plan lines: A.1 of plan 01, B.1 of plan 02.
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.Contains(".PLAN_D") && s.Contains("p.codigo = '01'"), Tabla("codigo nombre", "A.1", "Uno")));
            _lstRespuestas.Add(Tuple.Create<Func<string, bool>, DataTable>(s => s.Contains(".PLAN_D"), Tabla("codigo nombre", "A.1", "Uno", "B.1", "Otro")));

            object loCodigo = Ejecutar(() =>
            {
                using (var loVentana = new Form())
                {
                    var loPlan = new txtPlanAnaliticoDesdeHasta();
                    var loCodigos = new txtCodAnaliticoDesdeHasta();
                    loVentana.Controls.Add(loPlan);
                    loVentana.Controls.Add(loCodigos);
                    new brinoria.contabilidad.Procesos.MoverAnalitica()._SetDefaultValues(
                        new Dictionary<string, object> { { "txtPlanAnaliticoDesdeHasta", loPlan }, { "txtCodAnaliticoDesdeHasta", loCodigos } },
                        new Dictionary<string, object>());
                    loVentana.Show();
                    // Plan 01 is chosen and the plan box left.
                    loPlan._Desde = "01";
                    Invocar(loPlan, "OnValidated", EventArgs.Empty);
                    var loCaja = loCodigos._oFiltroHasta;
                    loCaja._Mostrar_Mensaje = false;
                    loCaja._GetTextBox().Text = "B.1";
                    loCaja.ewtextbox_Validated(loCaja._GetTextBox(), EventArgs.Empty);
                    return loCaja._Codigo.Trim();
                }
            }).Estado;

            Assert.Equal("", loCodigo);
        }

        // 17. A postal code, whose look-up reads the whole browser key (code, line, town,
        // province) before its name, shows the town as its name, not the line.
        [Fact]
        public void CodigoPostal_MuestraLaPoblacion()
        {
            Responder("SELECT CODIGO,LINEA,POBLACION,PROVINCIA, POBLACION FROM", Tabla("CODIGO LINEA POBLACION PROVINCIA POBLACION1", "08201", "1", "Sabadell", "Barcelona", "Sabadell"));

            object loNombre = Ejecutar(() =>
            {
                using (var loVentana = new Form())
                {
                    var loCaja = new txtCodPos();
                    loVentana.Controls.Add(loCaja);
                    loVentana.Show();
                    loCaja._Mostrar_Mensaje = false;
                    loCaja._GetTextBox().Text = "08201";
                    loCaja.ewtextbox_Validated(loCaja._GetTextBox(), EventArgs.Empty);
                    return loCaja._DescripcionCodigo;
                }
            }).Estado;

            Assert.Equal("Sabadell", loNombre);
        }

        // 18. An invoice range from 9 to 15 of one series stays as given when the filter checks it.
        [Fact]
        public void RangoDeFacturas_SeMantiene()
        {
            object loHasta = Ejecutar(() =>
            {
                using (var loFiltro = new txtNumeroFACDesdeHasta())
                {
                    loFiltro._oFiltroDesde._Numero = "9";
                    loFiltro._oFiltroHasta._Numero = "15";
                    Asignar(loFiltro, "_lAntes_del_Load", false);
                    Invocar(loFiltro, "_ValidarFiltro");
                    return loFiltro._oFiltroHasta._Numero;
                }
            }).Estado;

            Assert.Equal("15", loHasta);
        }

        // 19. The desktop's company panel of a company with no second name, address, postal code,
        // town, province or phone leaves those lines blank.
        [Fact]
        public void DatosEmpresa_SinDatosQuedanEnBlanco()
        {
            object loTextos = Ejecutar(() =>
            {
                using (var loPanel = new txtDatosEmpresa())
                    return string.Join("|", new[] { "ewlabelNombre2", "ewlabelDireccion", "ewlabelCodigoPostal", "ewlabelPoblacion", "ewlabelProvincia", "ewlabelTelefono" }
                        .Select(n => ((Control)Campo(loPanel, n)).Text));
            }).Estado;

            Assert.Equal("|||||", loTextos);
        }
    }
}
