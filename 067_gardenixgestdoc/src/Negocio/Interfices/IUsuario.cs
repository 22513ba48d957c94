/*
 * A user entry with level, name and line number, supporting save, delete and cloning.
 */
namespace gardenix.gestdoc.Negocio.Interfices
{
    public interface IUsuario
    {
        string _Usuario { get; set; }
        int _Nivel { get; set; }
        string _Nombre { get;}
        int _Linea { get; set; }

        bool _Save();
        bool _Delete();
        IUsuario _Clonar(IUsuario toUsuario);
    }
}
