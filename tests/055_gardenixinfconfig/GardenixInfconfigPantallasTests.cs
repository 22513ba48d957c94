using System;
using System.Threading;
using brinoria.@global;
using Xunit;

namespace Tests.GardenixInfconfig
{
    /// <summary>
    /// The run screen of the configurable reports (108's FormSalir) is built under Xvfb from its own
    /// resources; naming the screen then reads the session's user, which the login loads from SQL Server.
    /// </summary>
    public class GardenixInfconfigPantallasTests
    {
        public GardenixInfconfigPantallasTests()
        {
            // The number separators the program reads from the system on start; the numeric boxes take them.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
        }

        private static Exception EnHiloUI(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toAccion(); }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }

        [Fact]
        public void LaPantallaDeEjecucionSeConstruye_HastaElUsuarioDeLaSesion()
        {
            Exception loError = EnHiloUI(() => new gardenix.infconfig.Visual.Forms.frmEjecucionInformesConfigurables().Dispose());

            // Past InitializeComponent (its images and code lists): it stops at the user's access level.
            Assert.IsType<NullReferenceException>(loError);
            Assert.Equal("determinarNivelAccesoDelUsuario", loError.TargetSite.Name);
        }
    }
}
