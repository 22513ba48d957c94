/*
 * Chart gallery types and colour palettes for listing graphs.
 */
namespace brinoria.objetos
{
    public enum eGaleriaGraficas
    {
        Puntos,
        Lineas,
        Barras,
        Area,
        Columnas,        
        /// <summary>
        /// Values run 0 to 4 implicitly; the explicit 6 leaves 5 unassigned.
        /// </summary>
        Circular = 6
    }

    public enum ePaletaGraficos
    {
        None,
        Bright,
        Grayscale,
        Excel,
        Light,
        Pastel,
        EarthTones,
        SemiTransparent,
        Berry,
        Chocolate,
        Fire,
        SeaGreen,
        BrightPastel
    }
}
