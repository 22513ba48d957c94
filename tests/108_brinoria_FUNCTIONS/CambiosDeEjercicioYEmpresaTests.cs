using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
    /// Changing year, company page and group, and the company options and usage data those changes
    /// touch, followed from the program's callers; statements are captured and cancelled at
    /// DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class CambiosDeEjercicioYEmpresaTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public CambiosDeEjercicioYEmpresaTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_any", "2024");
            Global("wc_empresa", "01");
            // The session's user (the program's own one: no row of it is read here).
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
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
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static object Pulsar(Type toTipo, string tcClick, object toSender)
        {
            object loControl = FormatterServices.GetUninitializedObject(toTipo);
            GC.SuppressFinalize(loControl);
            return toTipo.GetMethod(tcClick, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loControl, new[] { toSender, EventArgs.Empty });
        }

        [Fact]
        public void CambioDeEjercicioDelMenu_ConUnaPantallaAbierta_SeRechazaConSuAviso()
        {
            var loResultado = Abrir(() =>
            {
                var loPantalla = new brinoria.formul.FormBase { Text = "Clientes" };
                loPantalla.Show();
                return Pulsar(typeof(brinoria.objetos.Menu50), "MenuEjerClickHandler", new ToolStripMenuItem("2025"));
            });

            // The menu asks FUNCTIONS whether no screen is open and warns by itself.
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Cambio ejercicio:"));
            Assert.DoesNotContain(loResultado.Mensajes, m => m.StartsWith("Pantallas abiertas"));
            Assert.Equal("2024", EW_GLOBAL._GetVariable("wc_any"));
        }

        [Fact]
        public void CambioDeEjercicioDeLaBarra_EsLaSeleccionDeEjerciciosDelUsuario()
        {
            Abrir(() => Pulsar(typeof(brinoria.objetos.BarraInferior), "CambiarEjercicio_Click", null));

            // Usuario._Show_Ejercicios opens the program's browser on COMUNES.EJERCICI, which first
            // reads the user's layout of it (it stops there: that row is only in SQL Server).
            Assert.Contains(_lstSql, s => s.Contains("BROWSEREXTPOS Where Tabla = 'EJERCICI'"));
        }

        [Fact]
        public void EnlaceAUnaPaginaDeLaEmpresa_AbreLaFichaDeLaEmpresaEnEsaPagina()
        {
            // A desktop link EMPRESA("tpModulos,FACTUCERT"), as the anti-fraud screen's buttons,
            // outside the program's main window (wl_sage50 off: the screen opens as a dialog).
            Global("wl_sage50", false);
            Type loNavegacion = typeof(brinoria.objetos.Widgets.WidgetsNavigateClass).Assembly.GetType("brinoria.objetos.Widgets.WidgetsNavigateClassImpl");
            object loImpl = Activator.CreateInstance(loNavegacion, true);
            string lcPagina = null;
            var loHilo = new System.Threading.Thread(() =>
            {
                // Its messages are answered; the company screen is noted as it opens and closed a
                // second after it shows (the session's user has no access rights here, which only
                // SQL Server holds, so it may close by itself).
                var loMirar = new Timer { Interval = 100 };
                int lnVisible = 0;
                loMirar.Tick += (s, e) =>
                {
                    Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                    var loFicha = Application.OpenForms.OfType<brinoria.empresa.Forms.frmEmpresa>().FirstOrDefault();
                    if (loFicha != null && lcPagina == null)
                        lcPagina = loFicha._Empresa._Codigo + ":" + loFicha._Empresa._TabSeleccionado + "," + loFicha._Empresa._SubPaginaSeleccion;
                    if (loFicha != null && loFicha.Visible && ++lnVisible == 10)
                        loFicha.Dispose();
                };
                loMirar.Start();
                try
                {
                    loNavegacion.GetMethod("ejecutarNavegacionEspecial", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loImpl, new object[] { "EMPRESA(\"tpModulos,FACTUCERT\")" });
                }
                catch (Exception ex)
                {
                    _oSalida.WriteLine(ex.ToString());
                }
                loMirar.Stop();
                foreach (Form loVentana in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
                    loVentana.Dispose();
            }) { IsBackground = true };
            loHilo.SetApartmentState(System.Threading.ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000), "the company screen did not close");

            Assert.Equal("01:tpModulos,FACTUCERT", lcPagina);
        }

        [Fact]
        public void EmpresaCargada_RevisaSuOpcionDeCriterioDeCajaEnLasOpcionesDeEmpresa()
        {
            new brinoria.empresa.Empresa("01").Dispose();

            // COMUNES.OPCEMP, one row per company and option, holds the option's ESTADO.
            Assert.Contains(_lstSql, s => s.StartsWith("IF EXISTS (SELECT 1 FROM [COMU0001].dbo.OPCEMP WHERE empresa = @empresa AND tipo_opc = @opcion) UPDATE [COMU0001].dbo.OPCEMP SET estado = @estado"));
        }

        [Fact]
        public void CargaDeGlobales_SinGrupoPrincipal_BuscaElGrupoMarcadoComoPrincipal()
        {
            // The company's globals name the main group's common database (wc_ComunesPripal). The
            // load reaches it only past the company's row, which only SQL Server holds, so its step
            // is run by itself.
            var loCargador = new brinoria.functions.Clases.DiccionariosLoader.DiccionarioGlobalLoader(new brinoria.global.Diccionarios.DiccionarioGlobal());
            Assert.Equal("", loCargador.GetType().GetMethod("GetComunesPrincipal", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loCargador, null));

            // With no main group recorded for this one, the groups are read with their mark.
            Assert.Contains(_lstSql, s => s.StartsWith("SELECT codigo, nombre, codpripal, pripal FROM") && s.Contains("GRUPOSEMP"));
        }
    }
}
