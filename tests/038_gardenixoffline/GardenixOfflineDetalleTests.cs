using System;
using System.Threading;
using Xunit;

namespace Tests.GardenixOffline
{
    /// <summary>
    /// The communication detail window (on 108's FormSalir) is built under Xvfb; showing it reads
    /// the session's user, which the login loads from SQL Server.
    /// </summary>
    public class GardenixOfflineDetalleTests
    {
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
        public void ElDetalleDeUnaComunicacionSeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.offline.Visual.Forms.frmDetalleComunicacion("ART", "Artículos", "3 artículos enviados"))
                {
                    Assert.False(loForm._MostrarGestionAccesos);
                }
            });
            Assert.Null(loError);
        }
    }
}
