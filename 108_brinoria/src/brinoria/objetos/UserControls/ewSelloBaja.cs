// Written from its callers (the designers of the screens that place it, which give it its image):
// no file held it.
namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Sello de imagen que marca las fichas dadas de baja (clientes, artículos, conceptos).
    /// </summary>
    public class ewSelloBaja : ewSello
    {
        public ewSelloBaja()
        {
            this.Size = new System.Drawing.Size(200, 200);
            _TipoSello = ewSello.enumTipoSellos.Imagen;
        }
    }
}
