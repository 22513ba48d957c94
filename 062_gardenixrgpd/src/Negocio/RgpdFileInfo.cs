/*
 * Describes an RGPD file by folder id, file id, path and identifying name behind IRgpdFileInfo,
 * with plain read/write properties. The three subclasses take the folder id from RgpdConfig
 * (consent, suppression, access), so callers give only the file id, path and name. Unset values
 * default to 0 and empty strings.
 */
namespace gardenix.rgpd.Negocio {
    internal abstract class RgpdFileInfo : brinoria.interficies.IRgpdFileInfo {
        private string _cRuta = string.Empty;
        private string _cNombreIndentificativo = string.Empty;
        private int _nIdCarpeta;
        private int _nIdFichero;
        public int _IdCarpeta {
            get => _nIdCarpeta;
            set => _nIdCarpeta = value;
        }
        public int _IdFichero {
            get => _nIdFichero;
            set => _nIdFichero = value;
        }
        public string _Ruta {
            get => _cRuta;
            set => _cRuta = value;
        }
        public string _NombreIndentificativo {
            get => _cNombreIndentificativo;
            set => _cNombreIndentificativo = value;
        }
        private RgpdFileInfo() { }
        public RgpdFileInfo(int tnIdCarpeta = 0, int tnIdFichero = 0, string tcRuta = "", string tcNombreIndentificativo = "") {
            _nIdCarpeta = tnIdCarpeta;
            _nIdFichero = tnIdFichero;
            _cRuta = tcRuta;
            _cNombreIndentificativo = tcNombreIndentificativo;
        }
    }
    internal class RgpdFileInfoConsentimiento : RgpdFileInfo {
        /// <summary>
        /// The folder id is read from RgpdConfig when the object is built. A later change to that
        /// setting does not affect existing instances, though _IdCarpeta can still be set directly.
        /// </summary>
        internal RgpdFileInfoConsentimiento(int tnIdFichero = 0, string tcRuta = "", string tcNombreIdentificativo = "") : base(RgpdConfig._IdCarpetaConsentimiento,tnIdFichero, tcRuta, tcNombreIdentificativo) { }
    }
    internal class RgpdFileInfoSupresion : RgpdFileInfo {
        internal RgpdFileInfoSupresion(int tnIdFichero = 0, string tcRuta = "", string tcNombreIdentificativo = "") : base(RgpdConfig._IdCarpetaSupresion, tnIdFichero, tcRuta, tcNombreIdentificativo) { }
    }
    internal class RgpdFileInfoAcceso : RgpdFileInfo {
        internal RgpdFileInfoAcceso(int tnIdFichero = 0, string tcRuta = "", string tcNombreIdentificativo = "") : base(RgpdConfig._IdCarpetaAcceso, tnIdFichero, tcRuta, tcNombreIdentificativo) { }
    }
}
