// Written from its callers (the designers of the screens that place it, which give it its image):
// no file held it.
using brinoria.objetos.UserControls;

namespace brinoria.objetos
{
    /// <summary>
    /// Sello de imagen que marca las remesas y agrupaciones cerradas.
    /// </summary>
    public class ewSelloCerrada : ewSello
    {
        public ewSelloCerrada()
        {
            this.Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
        }
    }
}
