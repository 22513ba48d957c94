using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.usuario.Clases;
using brinoria.usuario.Forms;
using brinoria.usuario.UserControls;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The user screens of usuario/Forms and usuario/UserControls: the new-user and unification
    /// wizards and their pages, and the menu permissions dialog, run as their callers run them.
    /// Statements are captured at DB._SQLEXEC_Before; those a test answers are served from the
    /// program's query cache, the rest cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class UsuarioPantallasTests : IDisposable
    {
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly ITestOutputHelper _oSalida;

        public UsuarioPantallasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // The session's user is not SUPERVISOR.
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_nameproducto", "Sage 50");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            if (_lstRespuestas.Count > 0)
                DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(c => MemoryCache.Default.Remove(c));
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            brinoria.usuario.Usuario._This = _oUsuario;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
        }

        // Sets a global of the session for this test; Dispose puts the value it had back.
        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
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
                _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The statements that meet toSi get tdtFilas from the program's query cache (DB._SetTimeCacheTo).
        private void Responder(Func<string, bool> toSi, DataTable tdtFilas)
        {
            _lstRespuestas.Add(Tuple.Create(toSi, tdtFilas));
            DB._SetTimeCacheTo(1);
        }

        // A table of the given columns ("name" or "name:type") and rows.
        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(' '))
                ldt.Columns.Add(lcColumna.Split(':')[0], lcColumna.EndsWith(":int") ? typeof(int) : lcColumna.EndsWith(":bool") ? typeof(bool) : typeof(string));
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        private static object Campo(object toObjeto, string tcNombre)
        {
            return toObjeto.GetType().GetField(tcNombre, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(toObjeto);
        }

        // The user screen opens the new-user wizard for a new code and shows it (Usuario.ValidacionPassword.cs);
        // a user who may not create users is refused by its preliminary check, and the wizard
        // then closes as it is shown: the caller's ShowDialog answers Cancel instead of failing
        // on a window already disposed.
        [Fact]
        public void AsistenteDeAltaRechazado_SeCierraAlMostrarseSinFallar()
        {
            var loResultado = ConVentanaPrincipal(() => new frmAsistenteNuevoUsuario("PEPE").ShowDialog());
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(DialogResult.Cancel, loResultado.Estado);
            // Over the main window only the refusal was shown; the wizard was never left up.
            Assert.Equal(new[] { "Principal: ", "Asistente de alta de usuario de Sage 50: " }, loResultado.Mensajes);
        }

        // The Sage account page of the user screen opens the unification wizard when a user is
        // marked as student and shows it (CuentaSageMante.cs); only SUPERVISOR may unify, so the
        // wizard's preliminary check refuses the session's user, and the wizard closes as it is
        // shown instead of failing the caller's ShowDialog.
        [Fact]
        public void AsistenteDeUnificacionRechazado_SeCierraAlMostrarseSinFallar()
        {
            var loResultado = ConVentanaPrincipal(() => new frmAsistenteUnificacionUsuarios("ANA", "0001", brinoria.enumerations.eTipoAsistenteUnificacion.AsistenteUnificacion).ShowDialog());
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal(DialogResult.Cancel, loResultado.Estado);
            Assert.Equal(new[] { "Principal: ", "Unificación de usuarios de Sage 50: " }, loResultado.Mensajes);
        }

        // Runs toPaso with a window of the program open, as the main window is while the user
        // works, so the program's messages are shown (and closed as they come up).
        private static VentanaPrograma.Resultado ConVentanaPrincipal(Func<object> toPaso)
        {
            return VentanaPrograma.Abrir(() =>
            {
                using (var loPrincipal = new Form { Text = "Principal" })
                {
                    loPrincipal.Show();
                    return toPaso();
                }
            });
        }

        // Each page of the new-user wizard binds its boxes to the wizard's data when it is shown;
        // shown again (back, then next), it reads the data as they stand now.
        [Fact]
        public void PaginasDelAsistenteDeAlta_VueltasAMostrar_LeenLosDatosDelAlta()
        {
            var loNegocio = new NuevoUsuarioBU { Codigo = "PEPE" };
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var laTextos = new List<string>();
                using (var loVentana = new Form())
                {
                    var loInicio = new AsistenteNuevoUsuarioConfiguracionNuevoPaso1UC { _Negocio = loNegocio };
                    var loDatos = new AsistenteNuevoUsuarioConfiguracionNuevoPaso2UC { _Negocio = loNegocio };
                    var loInicioAlta = new AsistenteNuevoUsuarioInicioAltaUC { _Negocio = loNegocio };
                    var loDatosAlta = new AsistenteNuevoUsuarioConfiguracionAltaUC { _Negocio = loNegocio };
                    loVentana.Controls.AddRange(new Control[] { loInicio, loDatos, loInicioAlta, loDatosAlta });
                    loVentana.Show();
                    loInicio.Binding();
                    loDatos.Binding();
                    loInicioAlta.Binding();
                    loDatosAlta.Binding();

                    loNegocio.Nombre = "Pepe";
                    loNegocio.NombrePersona = "José";
                    loNegocio.Pregunta = "Color";
                    loNegocio.Direccion = "Calle Mayor 1";
                    loInicio.Binding();
                    loDatos.Binding();
                    loInicioAlta.Binding();
                    loDatosAlta.Binding();
                    laTextos.Add(((Control)Campo(loInicio, "txtNombre")).Text);
                    laTextos.Add(((Control)Campo(loDatos, "txtNombre")).Text);
                    laTextos.Add(((Control)Campo(loInicioAlta, "txtPregunta")).Text);
                    laTextos.Add(((Control)Campo(loDatosAlta, "txtDireccion")).Text);
                }
                return string.Join("|", laTextos);
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("Pepe|José|Color|Calle Mayor 1", loResultado.Estado);
        }

        // The unification wizard's configuration page for a user in two groups, of which the
        // second (0002) is the principal one: the personal and address data are read from that
        // group's common database, and showing the page again reads them again.
        [Fact]
        public void ConfiguracionDeUnificacion_ConElGrupoPrincipal_LeeSusDatosAlMostrarseDosVeces()
        {
            var loResultado = PaginaConfiguracionUnificacion(new object[] { "0001", true, false, true }, new object[] { "0002", true, true, false });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("Ana|Calle Mayor 1", loResultado.Estado);
            var laLecturas = _lstSql.Where(s => s.Contains(".dbo.[usuarios]")).ToList();
            Assert.Equal(4, laLecturas.Count);
            Assert.All(laLecturas, s => Assert.Contains("[COMU0002].dbo.[usuarios]", s));
        }

        // The same page for a user in two groups that are both principal ones: the data are read
        // from the lower of them (0002).
        [Fact]
        public void ConfiguracionDeUnificacion_ConDosGruposPrincipales_LeeLosDatosDelMenor()
        {
            var loResultado = PaginaConfiguracionUnificacion(new object[] { "0002", true, true, true }, new object[] { "0003", true, true, false });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            var laLecturas = _lstSql.Where(s => s.Contains(".dbo.[usuarios]")).ToList();
            Assert.Equal(4, laLecturas.Count);
            Assert.All(laLecturas, s => Assert.Contains("[COMU0002].dbo.[usuarios]", s));
        }

        // The unification wizard's configuration page (AsistenteUnificacionConfiguracion) for
        // user ANA in the groups given (grupo, activo, pripal, usarpass, as UnificacionUsuarios
        // leaves them), loaded twice as the wizard loads it each time it is shown; it answers
        // the name and address boxes.
        private VentanaPrograma.Resultado PaginaConfiguracionUnificacion(params object[][] taGrupos)
        {
            Responder(s => s.Contains("u.nombreper"), Tabla("nombreper apellidos telefono foto rol:int", new object[] { "Ana", "Ruiz", "600000000", "", 0 }));
            Responder(s => s.Contains("direccion, codpost"), Tabla("direccion codpost poblacion provincia pais", new object[] { "Calle Mayor 1", "", "Madrid", "Madrid", "" }));
            var loNegocio = new UnificacionUsuarios();
            loNegocio._DatosUsuario = new DatosUsuarioUnificacion { _Usuario = "ANA", _Grupos = Tabla("grupo activo:bool pripal:bool usarpass:bool", taGrupos) };
            return VentanaPrograma.Abrir(() =>
            {
                using (var loVentana = new Form())
                {
                    var loPagina = new AsistenteUnificacionConfiguracion();
                    typeof(AsistenteUnificacionConfiguracion).GetField("_negocioUnificacion", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loPagina, loNegocio);
                    loVentana.Controls.Add(loPagina);
                    loVentana.Show();
                    loPagina.LoadIni();
                    loPagina.LoadIni();
                    var loPersonales = (Control)Campo(loPagina, "datosPersonalesUsuario");
                    var loDireccion = (Control)Campo(loPagina, "datosDireccionUsuario");
                    return ((Control)Campo(loPersonales, "txtNombre")).Text + "|" + ((Control)Campo(loDireccion, "txtDireccion")).Text;
                }
            });
        }

        // The menu permissions of a user on a node of the user centre that names no company:
        // the dialog has no menus to show, and every editing control, Accept among them, is
        // disabled, so Accept can't be pressed over an empty list.
        [Fact]
        public void PermisosDeMenusSinEmpresa_DeshabilitaAceptar()
        {
            Responder(s => s.Contains("USUARIOS") && s.Contains("'ANA'"), Tabla("codigo nombre visible:bool", new object[] { "ANA", "Ana", true }));
            var loAcceso = new brinoria.usuario.Usuario.AccesoMultigrupo { CodigoGrupo = "0001", CodigoEmpresa = "", CodigoUsuario = "ANA", BaseDeDatosComunes = "COMU0001", BaseDeDatosGestion = "2024AB" };
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loUsuario = new brinoria.usuario.Usuario { _Codigo = "ANA" };
                using (var loDialogo = new frmUsuarioMenus(loUsuario, loAcceso))
                {
                    loDialogo.Show();
                    var loAceptar = (Control)Campo(loDialogo, "btDocAceptar1");
                    return loDialogo.Visible + "|" + loAceptar.Enabled;
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("True|False", loResultado.Estado);
        }
    }
}
