/*
 * One property line: key, name, value and line number, with save, delete and cloning.
 */
namespace gardenix.gestdoc.Negocio.Interfices
{
    public interface IPropiedad
    {
        string _Propiedad { get; set; }
        string _Nombre { get;}
        string _Valor { get; set; }
        int _Linea { get; set; }

        bool _Save();
        bool _Delete();
        IPropiedad _Clonar(IPropiedad toPropiedad);
    }
}
