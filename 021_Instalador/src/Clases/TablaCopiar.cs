/*
 * Groups one table's settings: database type, table name, key list, three flags that default to
 * false, and a field list, all set by the constructor.
 */
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class TablaCopiar
    {
        public TipoBd _tipobd;
        public bool _especial;
        public bool _ForzarContenido;
        public bool _Comprobar;
        public List<string> _Campos = new List<string>();
        public string _tabla = "";
        public List<string> _claves = new List<string>();

        public TablaCopiar(TipoBd tipoBd, string tcTabla, List<string> lstClaves, bool tlEspecial = false, bool tlForzar = false, bool tlComprobar = false, List<string> _tListCampos = null)
        {
            _tipobd = tipoBd;
            _tabla = tcTabla;
            _claves = lstClaves;
            _especial = tlEspecial;
            _ForzarContenido = tlForzar;
            _Comprobar = tlComprobar;
            // A null field list is replaced with a new empty one, so _Campos is never null
            // afterwards, while a given list is kept by reference.
            _Campos = _tListCampos == null ? new List<string>() : _tListCampos;
        }
    }
}
