/*
 * Fills the empty code slots of a line's montaje list with codes from Montaje's query, in list
 * order. _Montajes_Automaticos first counts the empty slots and, when the automatic minimum is on
 * and no start code is set, seeds _Inicial from the list's lowest element. It then excludes codes
 * already present, queries by article, sign of the units, range and optionally warehouse, and
 * writes one returned code into each empty slot until none remain. _Lista must be set before the
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.serie
{
    class GeneradorMontajes
    {
        private string _cIni = "";
        private string _cFin = "";
        private string _cPrefijo = "";

        private BindingList<LinVenDetSeriesMontajes> _lisLista;

        public BindingList<LinVenDetSeriesMontajes> _Lista
        {
            get { return _lisLista; }
            set { _lisLista = value; }
        }
        private bool _lMontajeMinimaAutomatica;

        public bool _MontajeMinimoAutomatico
        {
            get { return _lMontajeMinimaAutomatica; }
            set { _lMontajeMinimaAutomatica = value; }
        }

        private IDocumentLinea _oLineaDocumento;

        private Montaje oMontaje = new Montaje();
        /// <summary>
        /// Number of slots still without a code; set by _ComprobacionesInicialesOk and decremented
        /// as each code is assigned.
        /// </summary>
        private int _nRequeridas;
        /// <summary>
        /// Defaults to true, so the warehouse filter applies unless it is turned off.
        /// </summary>
        private bool _lFiltrarAlmacen = true;

        public string _Inicial { get { return _cIni; } set { _cIni = value; } }
        public string _Final { get { return _cFin; } set { _cFin = value; } }
        public string _Prefijo { get { return _cPrefijo; } set { _cPrefijo = value; } }
        public bool _FiltrarAlmacen { get { return _lFiltrarAlmacen; } set { _lFiltrarAlmacen = value; } }

        /// <summary>
        /// Created lazily and only ever appended to, so codes from earlier runs on the same
        /// instance stay excluded.
        /// </summary>
        private List<string> _llisExclusiones;

        private List<string> _ListaExclusiones
        {
            get
            {
                if (_llisExclusiones == null)
                {
                    _llisExclusiones = new List<string>();
                }
                return _llisExclusiones;
            }
            set { _llisExclusiones = value; }
        }
        public GeneradorMontajes(IDocumentLinea toLinea)
        {
            _oLineaDocumento = toLinea;
        }
        /// <summary>
        /// Returns false for an empty article or when the query yields no rows. It returns true
        /// when nothing is missing, and also when fewer codes come back than there are empty slots.
        /// </summary>
        public bool _Montajes_Automaticos()
        {
            if (!_ComprobacionesInicialesOk())// Quedan las comprobaciones de la lista de codigos generados
            {
                return false;
            }

            if (_nRequeridas == 0)//Quedan vacios si se busca el siguiente - No ejeuctamos la consulta
            {
                return true;
            }

            string lcArticulo = _oLineaDocumento._Articulo.Trim();
            // Units are converted to int before the sign test, and a negative result is passed to
            // the query as lbEsAbono.
            bool lbEsAbono = (Convert.ToInt32(_oLineaDocumento._Unidades) < 0);                      
            string lcAlmacen = string.Empty;
            // An empty warehouse string is passed when filtering is off.
            if (_FiltrarAlmacen)
            {
                lcAlmacen = _oLineaDocumento._Almacen.Trim();
            }
            CrearListaExclusiones();

            bool lbOk = false;

            DataTable ldtMontajes = oMontaje._Obtener_Montajes(lcArticulo, lbEsAbono, _Inicial, _Final, lcAlmacen, _ListaExclusiones);

            if (ldtMontajes.Rows.Count > 0)
            {
                lbOk = true;
                foreach (DataRow ldrUser in ldtMontajes.Rows)
                {
                    // An empty slot always exists here, because _nRequeridas equals the empty
                    // count and the loop stops when it reaches zero, so First() cannot fail.
                    int primerVacio = _PrimerElementoVacio();                    
                    // Only the first column of each returned row is used as the code.
                    _Lista[primerVacio]._Codigo = ldrUser[0].ToString();
                    _nRequeridas--;
                    if (_nRequeridas == 0)
                    {
                        break;
                    }
                }
            }
            else
            {
                lbOk = false;
            }

            return lbOk;
        }

        /// <summary>
        /// First() throws when no slot is empty, so callers must check _nRequeridas beforehand.
        /// </summary>
        private int _PrimerElementoVacio()
        {
            return
            _Lista.IndexOf(
                _Lista.
                    Where(loObj => string.IsNullOrEmpty(loObj._Codigo)).First());
        }

        private int _Cuantos_montajes_faltan()
        {
            return _Lista.Where(loObj => string.IsNullOrEmpty(loObj._Codigo)).Count();
        }

        private bool _ComprobacionesInicialesOk()
        {
            if (string.IsNullOrEmpty(_oLineaDocumento._Articulo))
            {
                return false;
            }
            // A line without an article has already returned false above.
            _nRequeridas = _Cuantos_montajes_faltan();

            if (_nRequeridas == 0) //Quedan vacios - sino se busca el siguiente
            {
                return true;
            }
            if (string.IsNullOrWhiteSpace(_Inicial) && _MontajeMinimoAutomatico)//Si no tiene un código inicial fijado y se ha seleccionado buscar el mínimo en la lista
            {
                // Takes the element that LINQ Min ranks lowest under the element type's own
                // ordering; the list is non-empty here because at least one slot is missing.
                _Inicial = _Lista[_Lista.IndexOf(_Lista.Min())]._Codigo;
            }

            return true;
        }

        /// <summary>
        /// Codes are trimmed before they are added, and blank codes are skipped.
        /// </summary>
        private void CrearListaExclusiones()
        {
            foreach (LinVenDetSeriesMontajes loElem in _Lista)
            {
                if (!string.IsNullOrWhiteSpace(loElem._Codigo))
                {
                    _ListaExclusiones.Add(loElem._Codigo.Trim());
                }
            }
        }
    }
}
