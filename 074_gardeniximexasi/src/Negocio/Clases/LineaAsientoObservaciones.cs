/*
 * Holds one text line tied to an entry: a file line number, an entry number, a line number, the
 * text and a validation state. Each value sits behind a plain get/set property with no checks.
 */
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    public class LineaAsientoObservaciones : ILineaAsientoObservaciones
    {
        /// <summary>
        /// The int fields start at 0 until set.
        /// </summary>
        private int _nLineaFichero;
        private int _nAsiento;
        private int _nLinea;
        /// <summary>
        /// Backs _Texto and starts empty, not null, until a caller stores null.
        /// </summary>
        private string _nTexto = string.Empty;
        /// <summary>
        /// Starts at TipoValidacion.Ok, so the line counts as valid until a caller changes it.
        /// </summary>
        private TipoValidacion _eValidacion = TipoValidacion.Ok;

        #region Accesor
        public int _LineaFichero
        {
            get { return _nLineaFichero; }
            set { _nLineaFichero = value; }
        }

        public int _Asiento
        {
            get { return _nAsiento; }
            set { _nAsiento = value; }
        }

        public int _Linea
        {
            get { return _nLinea; }
            set { _nLinea = value; }
        }

        public string _Texto
        {
            get { return _nTexto; }
            set { _nTexto = value; }
        }

        public TipoValidacion _Validacion
        {
            get { return _eValidacion; }
            set { _eValidacion = value; }
        }
        #endregion
    }
}
