/*
 * Step-based control with an id, title, size and step count. The current _Paso has no setter in
 * this contract, so steps are selected through the methods that take a step number, and
 * _GetTituloPaso returns a step's title.
 */
using System.Windows.Forms;

namespace brinoria.interficies
{
    public interface IUserControlWalktrhoughs
    {
        int       _Id { get; }
        string    _Titulo { get; set; }
        System.Drawing.Size _Size { get; set; }
        int       _NumeroPasos { get; set; }
        int       _Paso { get; }
        void      _SeleccionarPaso(int tnNumPaso);
        void      _Seleccionado(int tnNumPaso);
        string    _GetTituloPaso(int tnNumPaso);
    }
}
