using System;
using System.Threading;
using brinoria.@global;
using Xunit;

namespace Tests.GardenixServices
{
    /// <summary>
    /// The add-on's maintenance screens (108's FormMante, with its toolbar and navigation bar)
    /// are built under Xvfb; showing one reads the session's user, which the login loads from SQL Server.
    /// </summary>
    public class GardenixServicesMantenimientosTests
    {
        public GardenixServicesMantenimientosTests()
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
        public void ElMantenimientoDeProblemasSeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.services.Visual.Forms.frmProblema())
                {
                    Assert.Equal("frmProblema", loForm.Name);
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void ElMantenimientoDeServiciosDeAsistenciaTecnicaSeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.services.Visual.Forms.frmSerAtTec())
                {
                    Assert.Equal("frmSerAtTec", loForm.Name);
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void ElMantenimientoDeTecnicosSeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.services.Visual.Forms.frmTecnicos())
                {
                    Assert.Equal("frmTecnicos", loForm.Name);
                }
            });
            Assert.Null(loError);
        }
    }
}
