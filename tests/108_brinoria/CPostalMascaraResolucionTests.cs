using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.cliente.DataAccess.Clases;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Postal codes added by the imports and profiles made for a larger screen (the masked cell of a profile is checked in PerfilesRejillasEscritorioTests). Statements are
    /// captured at DB._SQLEXEC_Before; those a test answers are served from the program's query
    /// cache, the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class CPostalMascaraResolucionTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<KeyDiccionarioLenCampos> _lstLongitudes = new List<KeyDiccionarioLenCampos>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;

        public CPostalMascaraResolucionTests(ITestOutputHelper toSalida)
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
            foreach (KeyDiccionarioLenCampos leCampo in Enum.GetValues(typeof(KeyDiccionarioLenCampos)))
                if (!loLongitudes.TryGetValue(leCampo, out int lnLongitud))
                {
                    loLongitudes.SetValue(leCampo, 10);
                    _lstLongitudes.Add(leCampo);
                }
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB._DeleteSchema("GESTION", "CODPOS");
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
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

        private void Responder(Func<string, bool> toSi, DataTable tdt)
        {
            _lstRespuestas.Add(Tuple.Create(toSi, tdt));
        }

        private static DataTable Tabla(string tcColumnas, params object[] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(' '))
                ldt.Columns.Add(lcColumna.Split(':')[0], lcColumna.EndsWith(":int") ? typeof(int) : typeof(string));
            for (int i = 0; i < taFilas.Length; i += ldt.Columns.Count)
                ldt.Rows.Add(taFilas.Skip(i).Take(ldt.Columns.Count).ToArray());
            return ldt;
        }

        private VentanaPrograma.Resultado Ejecutar(Func<object> toPaso)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.Distinct().ToList().ForEach(s => _oSalida.WriteLine("SQL: " + s));
            Assert.Empty(loResultado.Errores);
            return loResultado;
        }

        /// <summary>What SQL Server answers for code 28001, stored at lines 00001 and 00002 (CPostalDA's
        /// statements take parameters, which the query cache can't answer).</summary>
        private class LineasCodigo : CPostalDA, ICPostalDA
        {
            string ICPostalDA.ObtenerLineaMin(string tcCodigoPostal) { return "00001"; }
            string ICPostalDA.ObtenerSiguienteLinea(string tcCodigoPostal) { return "00003"; }
        }

        // 3. 033's imports create a code and town pair not stored yet (ImportacionBase.CodigoPostal):
        // 28001 is stored with MADRID at its lowest line, so ALCOBENDAS goes to its next free line
        // and MADRID's line stays.
        [Fact]
        public void ImportacionCodigoPostal_NuevaPoblacionEnLaSiguienteLinea()
        {
            DB._DeleteSchema("GESTION", "CODPOS");
            Responder(s => s.Contains("INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'CODPOS'"), Tabla("COLUMN_NAME DATA_TYPE CHARACTER_MAXIMUM_LENGTH:int NUMERIC_PRECISION COLUMN_DEFAULT",
                "CODIGO", "char", 10, null, null, "LINEA", "char", 5, null, null, "POBLACION", "char", 40, null, null, "PROVINCIA", "char", 30, null, null));
            Responder(s => s.StartsWith("SELECT") && s.Contains("CODPOS") && s.Contains("'00001'"), Tabla("CODIGO LINEA POBLACION PROVINCIA", "28001", "00001", "MADRID", "MADRID"));

            Ejecutar(() =>
            {
                // As the import does (ImportacionBase.TelefonosYCuentasBancarias.cs, ImportacionPartidasInven.cs).
                var datosCP = new brinoria.cliente.CPostal(null, null, new LineasCodigo())
                {
                    _Codigo = "28001",
                    _Poblacion = "ALCOBENDAS",
                    _Provincia = "MADRID"
                };
                return datosCP._Save();
            });

            Assert.Contains(_lstSql, s => s.Contains("INSERT INTO") && s.Contains("CODPOS") && s.Contains("'00003'") && s.Contains("'ALCOBENDAS'"));
            Assert.DoesNotContain(_lstSql, s => s.Contains("UPDATE") && s.Contains("CODPOS"));
        }

        // 5. A profile made for a larger screen than the largest present, loaded in the designer
        // (Cambiar_Resolucion, as Cargar_Perfil calls it): the user is warned and the profile takes
        // a listed size, which the screen shows.
        [Fact]
        public void PerfilDePantallaMayor_AvisaYTomaUnaResolucionDeLaPantalla()
        {
            Size loPantalla = Screen.AllScreens.Select(s => s.Bounds.Size).OrderByDescending(s => s.Width * s.Height).First();
            Responder(s => s.StartsWith("SELECT TOP 1 estilo FROM"), Tabla("estilo:int", 0));
            Responder(s => s.StartsWith("select p_u.perfil, p.nombre,"), Tabla("perfil:int nombre usuario nombre_user cuenta_sage predet tipodoc:int resolucion pantalla"));
            Responder(s => s.StartsWith("select p_u.perfil, p_u.usuario"), Tabla("perfil:int usuario predet tipodoc:int nombre_user cuenta_sage existe_user"));
            Responder(s => s.StartsWith("select pantalla as perfil,nombre from"), Tabla("perfil nombre"));
            DataTable loTitulos = brinoria.perfiles.PROFILES.dtTitulos, loTeclas = brinoria.perfiles.PROFILES.dtTeclasRapidasUsadas;
            int lnTipodoc = brinoria.perfiles.PROFILES._Tipodoc;
            try
            {
                VentanaPrograma.Resultado loResultado = Ejecutar(() =>
                {
                    using (var loVentana = new Form())
                    using (var loDisenyador = new brinoria.perfiles.Forms.frmGestionPerfil("albatpv"))
                    {
                        // A window open, as the designer is: its question is shown (and closed).
                        loVentana.Show();
                        Type ltTipo = typeof(brinoria.perfiles.Forms.frmGestionPerfil);
                        ltTipo.GetField("_cResolucion", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loDisenyador, (loPantalla.Width + 640) + "x" + (loPantalla.Height + 360));
                        ltTipo.GetMethod("Cambiar_Resolucion", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loDisenyador, new object[] { "Cargar_Perfil", true });
                        return ltTipo.GetField("_cResolucion", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loDisenyador);
                    }
                });

                // The question "El perfil seleccionado ha sido diseñado para una resolución de pantalla
                // superior a la actual..." (Mono draws its text: the box's caption is seen).
                Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Gestión de perfiles:"));
                string[] laPartes = ((string)loResultado.Estado).Split('x');
                Assert.True(int.Parse(laPartes[0]) <= loPantalla.Width && int.Parse(laPartes[1]) <= loPantalla.Height, loResultado.Estado + " > " + loPantalla);
            }
            finally
            {
                brinoria.perfiles.PROFILES.dtTitulos = loTitulos;
                brinoria.perfiles.PROFILES.dtTeclasRapidasUsadas = loTeclas;
                brinoria.perfiles.PROFILES._Tipodoc = lnTipodoc;
            }
        }

        // The designer's properties sheet, loading a profile made for a larger screen
        // (Pasar_Datos while _Cargando, as Ver_Propiedades_Preparar_Formulario does), keeps its
        // resolution; the fit is the designer lookup's concern alone.
        [Fact]
        public void PropiedadesDelPerfil_ConservanUnaResolucionMayorQueLaPantalla()
        {
            Size loPantalla = Screen.AllScreens.Select(s => s.Bounds.Size).OrderByDescending(s => s.Width * s.Height).First();
            string lcResolucion = (loPantalla.Width + 640) + "x" + (loPantalla.Height + 360);
            List<string> loLista = brinoria.perfiles.PROFILES.listResoluciones;
            DataTable loUsuarios = brinoria.perfiles.PROFILES.dtUsuarios;
            try
            {
                var loPropiedades = new brinoria.perfiles.EWPropiedades_Perfil_Formulario_Base { _Cargando = true };
                loPropiedades.Pasar_Datos("Ver_Propiedades_Preparar_Formulario", new List<string>(), new DataTable(), lcResolucion);
                Assert.Equal(lcResolucion, loPropiedades._Resolucion);
            }
            finally
            {
                brinoria.perfiles.PROFILES.listResoluciones = loLista;
                brinoria.perfiles.PROFILES.dtUsuarios = loUsuarios;
            }
        }
    }
}
