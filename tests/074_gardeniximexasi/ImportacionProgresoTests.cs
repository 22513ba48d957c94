using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Visual.Forms;
using gardenix.imexasi.Visual.UserControls;
using Xunit;

namespace Tests.GardenixImexasi
{
    /// <summary>The journal import wizard's import step while the import runs.</summary>
    public class ImportacionProgresoTests
    {
        // The wizard hands its import to the import page (LoadPaginaImportacion); each line the
        // import writes (one per entry) reaches the page's summary.
        [Fact]
        public void LasLineasDeLaImportacion_LleganAlResumenDelPaso()
        {
            string lcResumen = null;
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    var loImportacion = (ImportacionXDiario)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImportacionXDiario));
                    var loAsistente = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmAsistenteImportacion));
                    typeof(frmAsistenteImportacion).GetField("_oImportaXDiario", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loAsistente, loImportacion);
                    using (var loVentana = new Form())
                    {
                        var loPaso = new AsistenteImportacionProceso();
                        loVentana.Controls.Add(loPaso);
                        loVentana.Show();
                        typeof(frmAsistenteImportacion).GetMethod("LoadPaginaImportacion", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loAsistente, new object[] { loPaso });
                        loImportacion._TextStepDetalle = "Asiento 1 importado";
                        loImportacion._TextStepDetalle = "Asiento 2 importado";
                        lcResumen = loPaso.Controls.Find("txtDetalle", true)[0].Text;
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));
            Assert.Null(loError);

            Assert.Contains("Asiento 1 importado", lcResumen);
            Assert.Contains("Asiento 2 importado", lcResumen);
        }
    }
}
