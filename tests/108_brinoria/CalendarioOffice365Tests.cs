using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.@global;
using Sage.DriveManagement.Interfaces;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>The Office 365 calendar window that the event screen's calendar button opens.</summary>
    [Collection("Sesion108")]
    public class CalendarioOffice365Tests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly object _oCodigoUsuario = EW_GLOBAL._GetVariable("wc_usuario");
        private static readonly FieldInfo _oGestion = typeof(brinoria.o365.AppLauncher).GetField("_o365Management", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object _oGestionAnterior = _oGestion.GetValue(null);

        public CalendarioOffice365Tests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            // The session's user, whose Microsoft 365 account the calendar signs in with (the
            // program's own SAGESYSTEM user is taken without reading its row).
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            // The Microsoft 365 sign-in, whose window the user closed (no outside service is reached).
            _oGestion.SetValue(null, new SinSesion().GetTransparentProxy());
        }

        public void Dispose()
        {
            _oGestion.SetValue(null, _oGestionAnterior);
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oCodigoUsuario);
        }

        private class SinSesion : RealProxy
        {
            public SinSesion() : base(typeof(IManagement)) { }

            public override IMessage Invoke(IMessage toMensaje)
            {
                var loLlamada = (IMethodCallMessage)toMensaje;
                Type loTipo = ((MethodInfo)loLlamada.MethodBase).ReturnType;
                object loValor = loLlamada.MethodName == "get_MessageError" ? "No ha sido posible obtener el código de autenticación."
                    : loTipo.IsValueType && loTipo != typeof(void) ? Activator.CreateInstance(loTipo) : null;
                return new ReturnMessage(loValor, null, 0, loLlamada.LogicalCallContext, loLlamada);
            }
        }

        // The user's Microsoft 365 session, signed in, which keeps the events it is asked to create.
        private class ConSesion : RealProxy
        {
            public readonly List<object> _lstEventos = new List<object>();

            public ConSesion() : base(typeof(IManagement)) { }

            public override IMessage Invoke(IMessage toMensaje)
            {
                var loLlamada = (IMethodCallMessage)toMensaje;
                if (loLlamada.MethodName == "CreateEvent")
                    _lstEventos.Add(loLlamada.InArgs[0]);
                Type loTipo = ((MethodInfo)loLlamada.MethodBase).ReturnType;
                object loValor = loTipo == typeof(string) ? "token" : loTipo.IsValueType && loTipo != typeof(void) ? Activator.CreateInstance(loTipo) : null;
                return new ReturnMessage(loValor, null, 0, loLlamada.LogicalCallContext, loLlamada);
            }
        }

        // A new event with a location (frmNuevoEvento binds its fields to O365CalendarEntry and
        // creates it with _New): the event sent to the user's calendar carries the location.
        [Fact]
        public void EventoNuevoConUbicacion_SeCreaConLaUbicacion()
        {
            FieldInfo loCampo = typeof(brinoria.o365.o365consumer).GetField("_O365ManagementUser", BindingFlags.NonPublic | BindingFlags.Static);
            object loAnterior = loCampo.GetValue(null);
            var loSesion = new ConSesion();
            // No SQL Server: the shared calendar's settings are not found.
            brinoria.db.DB._SQLEXEC_Before_Delegate loSinBD = (ref string tcSql, ref bool tlOk) => tlOk = false;
            brinoria.db.DB._SQLEXEC_Before += loSinBD;
            loCampo.SetValue(null, loSesion.GetTransparentProxy());
            try
            {
                var loEntrada = new brinoria.o365.O365CalendarEntry { _CalendarId = "CAL1", _Subject = "Visita", _Location = "Sala 2", _StartDate = new DateTime(2024, 5, 6, 9, 0, 0), _EndDate = new DateTime(2024, 5, 6, 10, 0, 0) };
                loEntrada._New();
            }
            finally
            {
                loCampo.SetValue(null, loAnterior);
                brinoria.db.DB._SQLEXEC_Before -= loSinBD;
            }

            var loEvento = Assert.IsType<Sage.O365Management.Classes.OData.Event>(Assert.Single(loSesion._lstEventos));
            Assert.Equal("Sala 2", loEvento.Location.DisplayName);
        }

        // Without the Microsoft 365 sign-in (AppLauncher.Login gives the program's message) the
        // calendar window is not shown.
        [Fact]
        public void SinIniciarSesionEnMicrosoft365_ElCalendarioNoSeMuestra()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                // frmNuevoEvento._obtCalendario_Click
                frmOutlook frmCalendario = new frmOutlook();
                frmCalendario._Show();
                return frmCalendario;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.False(((Form)loResultado.Estado).Visible);
        }
    }
}
