using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.functions;
using gardenix.imexasi.Visual.Forms;
using Xunit;

namespace Tests.GardenixImexasi
{
    /// <summary>The journal import wizard's pages, as the wizard defines them.</summary>
    public class AsistenteImportacionTests
    {
        // The wizard opens on its first page (pgInicio), which FormWizard creates from the class name
        // the page gives (CargarPaginaWizard: FUNCTIONS._GetType, Activator.CreateInstance). The
        // whole window can't be built here: without a licence the screen is read-only, and the
        // wizard's _RevisarControles then reads a null page.
        [Fact]
        public void LaPrimeraPaginaDelAsistenteSeCreaPorSuNombreDeClase()
        {
            var loAsistente = (frmAsistenteImportacion)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmAsistenteImportacion));
            loAsistente._ListaPaginas = new System.Collections.Generic.List<PaginaPasoWizard>();
            typeof(frmAsistenteImportacion).GetMethod("DefinirPasosAsistente", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loAsistente, null);
            PaginaPasoWizard loPagina = loAsistente._ListaPaginas.First();

            string lcTipo = null;
            var loHilo = new Thread(() =>
            {
                Type loClase = FUNCTIONS._GetType(loPagina._ClasePagina, false);
                if (loClase != null)
                    using (var loControl = (Control)Activator.CreateInstance(loClase))
                        lcTipo = loControl.GetType().Name;
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));

            Assert.Equal("pgInicio", loPagina._NombrePagina);
            Assert.Equal("AsistenteImportacionInicio", lcTipo);
        }
    }
}
