using System;
using gardenix.gestdoc.Negocio.Clases;
using Xunit;

namespace Tests.GardenixGestDoc
{
    /// <summary>
    /// The property screens of a folder and of a document (on 108's Mantegrid) are built under Xvfb
    /// for the object they edit.
    /// </summary>
    public class GardenixGestDocPropiedadesTests : EnElPrograma
    {
        [Fact]
        public void LasPropiedadesDeUnaCarpetaSeConstruyenConSuNombre()
        {
            Programa._CargarGestDoc(out _);
            Exception loError = Programa.EnHiloUI(() =>
            {
                using (var loForm = new gardenix.gestdoc.Visual.Forms.frmPropCarpeta(new Carpeta { _Id = 1, _Nombre = "Facturas" }))
                {
                    Assert.Equal("Propiedades de la carpeta Facturas", loForm.Text);
                }
            });
            Assert.Null(loError);
        }

        [Fact]
        public void LasPropiedadesDeUnDocumentoSeConstruyen()
        {
            Programa._CargarGestDoc(out _);
            Exception loError = Programa.EnHiloUI(() =>
            {
                using (var loForm = new gardenix.gestdoc.Visual.Forms.frmPropDocumento(new Documento()))
                {
                    Assert.StartsWith("Propiedades del documento", loForm.Text);
                }
            });
            Assert.Null(loError);
        }
    }
}
