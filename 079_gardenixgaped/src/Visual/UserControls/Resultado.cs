/*
 * Carries a boolean result and a message, both writable after construction, together with an
 * IDocumentLinea and an _Extension_Lin_PV that are fixed once passed in and exposed read-only.
 */
using gardenix.gaped.Negocio.Clases;
using brinoria.interficies;

namespace gardenix.gaped.Visual.UserControls
{
    internal class Resultado
    {
        private bool _bResult;
        private string _cMessage;
        private _Extension_Lin_PV _oLineaExt;
        private IDocumentLinea _oLinea;
        public bool _Result
        {
            get
            {
                return _bResult;
            }
            set
            {
                _bResult = value;
            }
        }
        public string _Message
        {
            get
            {
                return _cMessage;
            }
            set
            {
                _cMessage = value;
            }
        }
        public _Extension_Lin_PV _LineaExt
        {
            get
            {
                return _oLineaExt;
            }
        }
        public IDocumentLinea _Linea
        {
            get
            {
                return _oLinea;
            }
        }

        /// <summary>
        /// No null checks are made, so either line reference may be null and code reading _Linea or
        /// _LineaExt must allow for that.
        /// </summary>
        public Resultado(bool toResult, string tcMessage, _Extension_Lin_PV toLinExt, IDocumentLinea toLin)
        {
            _bResult = toResult;
            _cMessage = tcMessage;
            _oLineaExt = toLinExt;
            _oLinea = toLin;
        }
    }
}
