// Written from its callers (RgpdConfig.garantizarCarpetasDeTrabajoRgpd and
// Visual/UserControls/rgpdConfig.obtenerDatosDeCarpetas): the RGPD working folders in the document
// manager, a root folder and the folders keyed 20 (solicitudes), 30 (supresión) and 40 (derecho de
// acceso) that RgpdConfig._IdCarpetaConsentimiento, _IdCarpetaSupresion and _IdCarpetaAcceso read.
namespace gardenix.rgpd.Negocio
{
    using System.Collections.Generic;
    using System.Linq;
    using brinoria.interficies;

    internal class GestorCarpetas
    {
        /// <summary>
        /// One RGPD folder: its key in the module, its name and the id the document manager gives it.
        /// </summary>
        internal class CarpetaRgpd
        {
            internal int _IdRgpd;
            internal int _IdRgpdPadre;
            internal string _Nombre;
            internal int _Id;

            internal bool _IsRoot()
            {
                return _IdRgpdPadre == 0;
            }
        }

        private IRgpdGestdocOperationProvider _oModulo;
        private List<CarpetaRgpd> _lisCarpetas = new List<CarpetaRgpd>();

        /// <summary>
        /// With no document manager there are no folders.
        /// </summary>
        internal GestorCarpetas(IRgpdGestdocOperationProvider toModulo)
        {
            _oModulo = toModulo;
            if (_oModulo != null)
            {
                _lisCarpetas.Add(new CarpetaRgpd() { _IdRgpd = 10, _IdRgpdPadre = 0, _Nombre = "RGPD" });
                _lisCarpetas.Add(new CarpetaRgpd() { _IdRgpd = 20, _IdRgpdPadre = 10, _Nombre = "Solicitudes" });
                _lisCarpetas.Add(new CarpetaRgpd() { _IdRgpd = 30, _IdRgpdPadre = 10, _Nombre = "Supresión y bloqueo" });
                _lisCarpetas.Add(new CarpetaRgpd() { _IdRgpd = 40, _IdRgpdPadre = 10, _Nombre = "Derecho de acceso" });
            }
        }

        internal List<CarpetaRgpd> _Carpetas { get { return _lisCarpetas; } }

        /// <summary>
        /// Asks the document manager for each folder, the root first (under folder 1, "Documentos",
        /// where the manager creates and looks for it), each one under its parent's id; the manager
        /// creates the folders that do not exist and returns their ids.
        /// </summary>
        internal void _GarantizarCarpetasRgpd()
        {
            foreach (CarpetaRgpd loCarpeta in _lisCarpetas)
            {
                CarpetaRgpd loPadre = _lisCarpetas.FirstOrDefault(loEle => loEle._IdRgpd == loCarpeta._IdRgpdPadre);
                string lcNombre = loCarpeta._Nombre;
                int lnId = loCarpeta._Id;
                _oModulo.RgpdGarantizarDirectorio(ref lcNombre, ref lnId, loPadre == null ? 1 : loPadre._Id);
                loCarpeta._Nombre = lcNombre;
                loCarpeta._Id = lnId;
            }
        }

        /// <summary>
        /// Folder key to document-manager id.
        /// </summary>
        internal Dictionary<int, int> _ToDictionary()
        {
            return _lisCarpetas.ToDictionary(loEle => loEle._IdRgpd, loEle => loEle._Id);
        }
    }
}
