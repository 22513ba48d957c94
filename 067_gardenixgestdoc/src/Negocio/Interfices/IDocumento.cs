/*
 * Contract for a document that extends the common object contract with title, version number and
 * version list, folder id, encryption flag, extension, observation, editing user, modification
 * date, local path and size.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.interficies;

namespace gardenix.gestdoc.Negocio.Interfices
{
    public interface IDocumento : IObjetoGestDoc
    {
        List<IVersion> _Versiones { get; set; }

        string _Titulo { get; set; }

        int _Version { get; set; }
        int _Carpeta { get; }
        bool _Encripta { get; set; }
        string _Extension { get; set; }
        string _Observacion { get; set; }
        string _UsuarioEdicion { get; }
        string _NombreUsuarioEdicion { get; }
        DateTime _FechaModificacion { get; }
        string _RutaLocal { get;}
        decimal _Bytes { get;}

        IGestionDocumental _Enlace { get; set; }

        /// <summary>
        /// Overload of the base _New(int) that also takes an IGestionDocumental, the same type as
        /// the _Enlace property.
        /// </summary>
        bool _New(int tnIdParent, IGestionDocumental toEnlace);
        bool _View(int tnVersion = 0);
        bool _SaveDoc();
        bool _CancelDoc();
        bool _Delete(int tnVersion);
        bool _Open(string tcPathDestino);

        // UI
        bool _ShowDocumentoEnlace();
    }
}
