/*
 * Holds the settings of one table source: a database name, a table name, an exemption flag and a
 * list of InformacionModelos values, each exposed by a plain get/set property with no checks or
 * trimming.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.functions;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos
{
    public class LibroTabla : ILibroTabla
    {
        private string _cBD = string.Empty;
        private string _cTabla = string.Empty;
        private bool _llExento = false;
        /// <summary>
        /// Starts null until assigned, and the property hands out this same list, so callers change
        /// it in place.
        /// </summary>
        private List<InformacionModelos> _eOrigenInformacionModelos;

        public string _BD
        {
            get { return _cBD; }
            set { this._cBD = value; }
        }

        public string _Tabla
        {
            get { return _cTabla; }
            set { this._cTabla = value; }
        }

        public bool _Exento
        {
            get { return _llExento; }
            set { this._llExento = value; }
        }

        public List<InformacionModelos> _OrigenInformacionModelos
        {
            get { return _eOrigenInformacionModelos; }
            set { this._eOrigenInformacionModelos = value; }
        }
    }
}
