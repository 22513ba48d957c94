/*
 * Represents one selectable row in a list of entries to undo. It holds a selection flag, a number,
 * a date kept as text, a type code, a text value _Asi and the undo definition that supplies the
 * row's type description.
 */
using System;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class RowAsi
    {
        private bool _bSel;
        private int _nNumero;
        /// <summary>
        /// Kept as a string, so no date parsing or formatting happens in this class.
        /// </summary>
        private String _cFecha;
        private int _nTipoAsiento;
        private String _cAsi;
        private IDefinicionDeshacer _oDefinicionDeshacer;
        public bool _Sel
        {
            set { _bSel = value; }
            get { return _bSel; }
        }
        public int _Numero
        {
            set { _nNumero = value; }
            get { return _nNumero; }
        }
        public string _Fecha
        {
            set { _cFecha = value; }
            get { return _cFecha; }
        }
        /// <summary>
        /// Stored independently of _DefinicionDeshacer, so setting one does not update the other.
        /// </summary>
        public int _Tipo
        {
            set 
            { 
                _nTipoAsiento = value;
            }
            get { return _nTipoAsiento; }
        }
        public IDefinicionDeshacer _DefinicionDeshacer
        {
            set { _oDefinicionDeshacer = value; }
            get { return _oDefinicionDeshacer; }
        }
        /// <summary>
        /// Reads the description from the assigned definition, so _DefinicionDeshacer must be set
        /// before this is read, or a NullReferenceException is thrown.
        /// </summary>
        public string _TipoAsiento
        {
            get { return _oDefinicionDeshacer._Descripcion; }
        }
        public string _Asi
        {
            set { _cAsi = value; }
            get { return _cAsi; }
        }
    }
}
