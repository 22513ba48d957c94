/*
 * Form settings for a _Usuario and _Pantalla pair, with load, save and delete each returning a
 * bool.
 */
namespace brinoria.interficies
{
    public interface IUserFormConfig
    {
        string _Usuario { get; set; }
        string _Pantalla { get; set; }

        bool                       _Load();
        bool                       _Save();
        bool                       _Delete();
    }
}
