/*
 * Holds one message for the IMensaje interface: a description text, empty by default, and a
 * TipoMensaje type, Info by default.
 */
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.ewbase
{
    public class Mensaje: IMensaje
    {

        string _cDescripcion = "";
        TipoMensaje _eTipo = TipoMensaje.Info;

        public string _Descripcion { get => _cDescripcion; set => _cDescripcion = value; }
        public TipoMensaje _Tipo { get => _eTipo; set => _eTipo = value; }


    }

}
