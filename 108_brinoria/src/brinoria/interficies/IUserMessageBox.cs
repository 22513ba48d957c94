/*
 * Message-box setting for a user and screen: the message, the question and an _AvisoActivo flag.
 * Its options are held both as a JSON string and as a BindingList of UserMessageBoxOpcion. It
 * follows the shape of IUserGenerales: _Load takes a DataRow, and _Deleted and _Modified flags sit
 * beside _Save and _Delete.
 */
using System.ComponentModel;
using System.Data;
using System.Web.Script.Serialization;
using brinoria.ewbase.Clases;

namespace brinoria.interficies
{
    public interface IUserMessageBox
    {
        string                        _Usuario { get; set; }
        string                        _Pantalla { get; set; }
        string                        _MsgBox { get; set; }
        string                        _Pregunta { get; set; }

        bool                          _AvisoActivo { get; set; }

        string                        _OpcionesJSON { get; set; }

        BindingList<UserMessageBoxOpcion> _Opciones { get; set; }

        bool                          _Deleted { get; set; }
        bool                          _Modified { get; set; }

        bool                          _Load(DataRow toRowMsg);
        bool                          _Save();
        bool                          _Delete();
    }
}
