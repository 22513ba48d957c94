/*
 * Contract for a stamp holder: an ewSello control plus two separate flags, _Mostrar and _Visible.
 */
using brinoria.objetos.UserControls;


namespace gardenix.factucert.Negocio.Clases
{
    public interface IStamp
    {
        bool _Mostrar { get; set; }
        ewSello _Control { get; set; }
        bool _Visible { get; set; }
    }
}
