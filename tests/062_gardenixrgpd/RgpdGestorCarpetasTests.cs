using System;
using System.Collections.Generic;
using System.Reflection;
using brinoria.interficies;
using CallaBex.S50.Addons;
using gardenix.rgpd;
using Xunit;

namespace Tests.GardenixRgpd
{
    /// <summary>
    /// GestorCarpetas, written since the first commit, against the document manager whose folders
    /// it asks for (gestdoc's RgpdGarantizarDirectorio).
    /// </summary>
    public class RgpdGestorCarpetasTests : IDisposable
    {
        // The module keeps the document manager and the folder ids once found; put back after.
        private static readonly FieldInfo _oCampoCarpetas = typeof(RgpdConfig).GetField("diccionarioCarpetas", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly FieldInfo _oCampoGestor = typeof(RgpdConfig).Assembly.GetType("gardenix.rgpd.Negocio.RgpdGestdocOperation").GetField("_oGestdocManager", BindingFlags.Static | BindingFlags.NonPublic);
        private readonly object _oCarpetas = _oCampoCarpetas.GetValue(null), _oGestor = _oCampoGestor.GetValue(null);
        private static readonly FieldInfo _oCampoManager = typeof(AddonsController).GetField("_addonsManager", BindingFlags.Instance | BindingFlags.NonPublic);
        private readonly object _oManager = _oCampoManager.GetValue(AddonsController.Instance);

        /// <summary>The document manager add-on, noting the parent each folder is asked under.</summary>
        private class GestdocPadres : IRgpdGestdocOperationProvider
        {
            public readonly Dictionary<string, int> Padres = new Dictionary<string, int>();

            public void RgpdGarantizarDirectorio(ref string tnNombre, ref int tnIdCarperta, int tnParentId = 0)
            {
                Padres[tnNombre] = tnParentId;
                tnIdCarperta = 100 + Padres.Count;
            }

            public int RgpdUploadFile(object sender, IRgpdFileInfo toInfoFichero) { return 0; }
            public void RgpdShowFile(object sender, IRgpdFileInfo toInfoFichero) { }
        }

        public RgpdGestorCarpetasTests()
        {
            _oCampoCarpetas.SetValue(null, null);
            _oCampoGestor.SetValue(null, null);
        }

        public void Dispose()
        {
            _oCampoCarpetas.SetValue(null, _oCarpetas);
            _oCampoGestor.SetValue(null, _oGestor);
            _oCampoManager.SetValue(AddonsController.Instance, _oManager);
        }

        // The folder of consent documents (what attaching a consent stores into) is found under the
        // RGPD root, which the document manager creates under folder 1 ("Documentos") and looks up
        // there (gestdoc.ModuloYProveedorRgpd.cs: PARENT = the parent asked for).
        [Fact]
        public void CarpetaDeConsentimientos_LaRaizRgpdSePideEnLaCarpetaDocumentos()
        {
            var loGestdoc = new GestdocPadres();
            var loManager = new AddonsManager(new AddonsDARgpd());
            loManager.GetAddons()["GESTDOC"] = loGestdoc;
            AddonsController.Instance.AddonsManager = loManager;

            int lnCarpeta = RgpdConfig._IdCarpetaConsentimiento;

            Assert.Equal(1, loGestdoc.Padres["RGPD"]);
            Assert.Equal(101, loGestdoc.Padres["Solicitudes"]);
            Assert.Equal(102, lnCarpeta);
        }
    }
}
