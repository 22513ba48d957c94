/*
 * A tag's text and line number, with save, delete and cloning.
 */
namespace gardenix.gestdoc.Negocio.Interfices
{
    public interface ITag
    {
        string _Cadena { get; set; }
        int _Linea { get; set; }
        bool _Save();
        bool _Delete();
        ITag _Clonar(ITag toTag);

    }
}
