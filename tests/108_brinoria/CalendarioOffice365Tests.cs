using System;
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
