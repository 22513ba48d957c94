/*
 * Declares a stored per-user screen configuration identified by user, screen and config name. Its
 * options are kept both as text and as a read-only dictionary. Load, save and delete return bool,
 * and _ListaConfiguraciones returns a list.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IConfigUserForm
    {
        string _Usuario { get; set; }

        string _Pantalla { get; set; }

        string _Config { get; set; }

        bool _Defecto { get; set; }

        string _Opciones { get; set; }

        string _MensajeError { get; set; }

        Dictionary<string, string> _dicOpciones { get; }

        bool _Load();
        bool _Load(string tcUsuario, string tcPantalla, string tcConfig);

        bool _Save();
        bool _Save(Dictionary<string, object> toOpciones);

        bool _Delete();

        List<IConfigUserForm> _ListaConfiguraciones();
    }
}
