using System;
using System.Windows.Forms;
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

    /// <summary>
    /// A property screen made read-only (read-only access to the screen, or the subscription
    /// cancelled) stays read-only for a user with full access to the document or folder.
    /// </summary>
    [Collection("Sesion108")]
    public class GardenixGestDocPropiedadesSoloLecturaTests : EnElPrograma
    {
        [Fact]
        public void LasPropiedadesEnSoloLectura_NoSeEditanConAccesoCompleto()
        {
            var loGestDoc = (gardenix.gestdoc.gestdoc)Programa._CargarGestDoc(out _);
            bool llBaja = loGestDoc._BajaSuscripcion;
            bool llDocumento = false, llCarpeta = false;
            Exception loError;
            // The subscription is active: the read-only state comes from the screen alone.
            loGestDoc._BajaSuscripcion = false;
            try
            {
                loError = Programa.EnHiloUI(() =>
                {
                    using (var loForm = new gardenix.gestdoc.Visual.Forms.frmPropDocumento(new Documento()))
                    {
                        loForm._ReadOnly = true;
                        llDocumento = ((TextBoxBase)loForm.Controls.Find("ewtxtNombre", true)[0]).ReadOnly;
                    }
                    using (var loForm = new gardenix.gestdoc.Visual.Forms.frmPropCarpeta(new Carpeta { _Id = 2, _Nombre = "Facturas" }))
                    {
                        loForm._ReadOnly = true;
                        llCarpeta = ((TextBoxBase)loForm.Controls.Find("ewtxtNombre", true)[0]).ReadOnly;
                    }
                });
            }
            finally
            {
                loGestDoc._BajaSuscripcion = llBaja;
            }

            Assert.Null(loError);
            Assert.True(llDocumento);
            Assert.True(llCarpeta);
        }
    }
}
