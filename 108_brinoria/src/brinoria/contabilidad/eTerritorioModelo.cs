/*
 * Territory for a model: 1 Común, 2 Canarias; 0 is undefined.
 */
namespace brinoria.contabilidad
{
    public enum eTerritorioModelo
    {
        [System.ComponentModel.Description("Territorio Común")]
        TerritorioComun = 1,
        [System.ComponentModel.Description("Canarias")]
        Canarias = 2,
    }
}
