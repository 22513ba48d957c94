/*
 * Contract for one stored version of a document: id, version number, observation, last read and
 * last write users with names and dates, the _Compress and _OneDrive flags, _Ordenador,
 * _RutUserAct, the editing user, size in bytes and _Sel.
 */
using System;

namespace gardenix.gestdoc.Negocio.Interfices
{
    public interface IVersion
    {
        int _Id { get; set; }

        string _Observacion { get; set; }
        int _Version { get; set; }
        string _UltUserLectura { get; set; }
        string _NombreUltUserLectura { get; set; }
        DateTime _UltLecturaDate { get; set; }
        string _UltUserWrite { get; set; }
        string _NombreUltUserWrite { get; set; }
        DateTime _UltWriteDate { get; set; }
        bool _Compress { get; set; }
        string _Ordenador { get; set; }
        string _RutUserAct { get; set; }
        string _UsuarioEdicion { get; set; }
        string _NombreUsuarioEdicion { get; set; }
        bool _OneDrive { get; set; }

        decimal _Bytes { get; set; }

        bool _Sel { get; set; }
    }
}
