using System;
using System.Threading;
using brinoria.@global;
using Xunit;

namespace Tests.GardenixGaped
{
    /// <summary>
    /// The states maintenance (108's FormMante, with its toolbar and navigation bar)
    /// is built under Xvfb; showing it reads the session's user, which the login loads from SQL Server.
    /// </summary>
    public class GardenixGapedMantenimientosTests
    {
        public GardenixGapedMantenimientosTests()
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
        public void ElMantenimientoDeEstadosSeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.gaped.Visual.Forms.frmestados())
                {
                    Assert.Equal("estados", loForm.Name);
                }
            });
            Assert.Null(loError);
        }
    }
}
