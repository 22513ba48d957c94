/*
 * Node kinds numbered 0 to 4: four levels, then Cuenta.
 */
namespace brinoria.contabilidad.UserControls
{
    internal enum eTipoNodo
    {
        Nivel1=0,
        Nivel2 = 1,
        Nivel3=2,
        Nivel4=3,
        Cuenta=4,
    }
}
