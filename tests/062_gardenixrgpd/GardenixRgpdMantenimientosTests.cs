using System;
using System.Threading;
using brinoria.@global;
using Xunit;

namespace Tests.GardenixRgpd
{
    /// <summary>
    /// The add-on's maintenance screens (108's FormMante, with its toolbar and navigation bar)
    /// are built under Xvfb; showing one reads the session's user, which the login loads from SQL Server.
    /// </summary>
    public class GardenixRgpdMantenimientosTests
    {
        public GardenixRgpdMantenimientosTests()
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
        public void ElMantenimientoDeBasesLegalesSeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.rgpd.Visual.Forms.frmbaselegal())
                {
                    Assert.Equal("frmbaselegal", loForm.Name);
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void ElMantenimientoDeTratamientosSeConstruye()
        {
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new gardenix.rgpd.Visual.Forms.frmtratamientos())
                {
                    Assert.Equal("frmtratamientos", loForm.Name);
                }
            });
            Assert.Null(loError);
        }

        // The configuration page reads its designer resources and the company group from the common
        // database's name, which the login sets.
        [Fact]
        public void LaPaginaDeConfiguracionSeConstruye()
        {
            string lcDbComunes = brinoria.db.DB.DbComunes;
            brinoria.db.DB.DbComunes = "COMU0001";
            try
            {
                Assert.Equal("", Tests.Brinoria.Pantallas.Construir(() => new gardenix.rgpd.Visual.UserControls.rgpdConfig()));
            }
            finally
            {
                brinoria.db.DB.DbComunes = lcDbComunes;
            }
        }
    }
}
