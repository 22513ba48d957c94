// Written from its callers (the designers of the screens that place it, which give it its image):
// no file held it.
using brinoria.objetos.UserControls;

namespace brinoria.objetos
{
    /// <summary>
    /// Sello de imagen que marca los comunicados cerrados.
    /// </summary>
    public class ewSelloCerrado : ewSello
    {
        public ewSelloCerrado()
        {
            this.Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
        }
    }
}
