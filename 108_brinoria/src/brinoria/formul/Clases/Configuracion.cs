/*
 * Wraps one saved configuration row. It reads its id, NOMBRE and PUBLICO columns when built, and
 * keeps the row so the current public flag can be compared with, and written back to, the row's
 * stored PUBLICO value.
 */
using System;
using System.Data;


namespace brinoria.formul.Clases
{
    public class Configuracion
    {
        int _nCodigo;
        string _cNombre;
        Boolean _lPublica;
        DataRow _oConfig;

        public int _Codigo
        {
            get { return _nCodigo; }
        }

        public string _Nombre
        {
            get { return _cNombre; }
        }

        public Boolean _Publica
        {
            get { return _lPublica; }
            set { _lPublica = value; }
        }

        public Boolean _PublicaInicial
        {
            // Reads the row itself, so it reflects the value last written by
            // _RefreshConfigInicial, not the live _Publica.
            get { return (_oConfig == null) ? false : Convert.ToBoolean(_oConfig["PUBLICO"]); }
        }

        public Configuracion()
        {
            // -1 marks a configuration not built from a row.
            _nCodigo = -1;
        }

        public Configuracion(DataRow toConfig)
        {
            _oConfig = toConfig;
            if (toConfig != null)
            {
                _nCodigo = Convert.ToInt32(toConfig["id"]);
                _cNombre = Convert.ToString(toConfig["NOMBRE"]);
                _lPublica = Convert.ToBoolean(toConfig["PUBLICO"]);
            }
        }


        public void _RefreshConfigInicial()
        {
            if(_oConfig != null)
            {
                _oConfig["PUBLICO"] = _lPublica;
            }
        }


    }
}
