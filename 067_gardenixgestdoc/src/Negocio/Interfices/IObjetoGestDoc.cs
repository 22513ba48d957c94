/*
 * Common contract for folders and documents, told apart by _EsCarpeta: id and name, bindable user,
 * property and tag lists, creation data, persistence (new, save, cancel, load, delete, rename),
 * upload and download, moving, and an access-level query. Operations report success as bool, with
 * an _Error_message property alongside.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Clases;

namespace gardenix.gestdoc.Negocio.Interfices
{
    public interface IObjetoGestDoc
    {
        int _Id { get; set; }

        string _Nombre { get; set; }
        bool _EsCarpeta { get; }

        BindingList<IUsuario> _Usuarios { get; set; }
        BindingList<IPropiedad> _Propiedades { get; set; }
        BindingList<ITag> _Tags { get; set; }
        DateTime _FechaCreacion { get; set; }
        String _UsuarioCreacion { get; set; }
        string _NombreUsuarioCreacion { get; }
        string _FullPath { get; }
        string _Error_message { get; set; }

        bool _New(int tnIdParent);

        bool _Save();
        bool _Cancel();
        bool _Load();
        bool _Delete();

        bool _Rename(string tcNewName);

        void _DescargarDatos();
        bool _Upload(string tcPathOrigen);
        bool _Download(string tcPathDestino);


        // UI
        DialogResult _Show();
        bool _Move(int tnIdCarpeta);

        bool _DeletePropiedad(IPropiedad toPropiedad);

        bool _DeleteUsuario(IUsuario toUsuario);
        bool _DeleteTag(ITag toTag);

        /// <summary>
        /// Each _Add method for tags, properties and users comes as a parameterless overload and
        /// one taking the item to add.
        /// </summary>
        bool _AddTag();
        bool _AddTag(ITag toTag);

        bool _AddPropiedad();
        bool _AddPropiedad(IPropiedad toPropiedad);

        bool _AddUsuario();
        bool _AddUsuario(IUsuario toUsuario);

        /// <summary>
        /// Returns one of the three eTipoAcceso levels for the given user.
        /// </summary>
        eTipoAcceso _AccesoUsuario(string tcUsuario = "");
    }
}
