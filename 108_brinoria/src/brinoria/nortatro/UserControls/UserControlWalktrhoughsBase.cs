// Written from its callers (UserControlWalktrhoughsNoticia and frmWalktrhoughs): the base of the
// walkthrough pages, holding what IUserControlWalktrhoughs exposes.
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.nortatro.UserControls
{
    public class UserControlWalktrhoughsBase : UserControl, IUserControlWalktrhoughs
    {
        protected int _nId;
        protected int _nPasoActual = 1;

        public int _Id => _nId;
        public string _Titulo { get; set; }
        public Size _Size { get; set; }
        public int _NumeroPasos { get; set; }
        public int _Paso => _nPasoActual;

        public virtual void _SeleccionarPaso(int tnNumPaso)
        {
            _nPasoActual = tnNumPaso;
        }

        /// <summary>
        /// The window tells the page which step it starts on.
        /// </summary>
        public virtual void _Seleccionado(int tnNumPaso)
        {
            _nPasoActual = tnNumPaso;
        }

        public virtual string _GetTituloPaso(int tnNumPaso)
        {
            return _Titulo;
        }
    }
}
