/*
 * Holds the data every undo definition shares: a numeric code, a description, a display order and
 * a visibility flag, all readable and writable through properties. Subclasses either pass code and
 * description straight to the base constructor or use the order-only constructor and then fill
 * code and description through the setters.
 */
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public abstract class DefinicionAsientoDeshacer : IDefinicionDeshacer
    {
        private int _nCodigo;
        private int _nOrden;
        private string _cDescripcion;
        /// <summary>
        /// Starts as true, so every constructor produces a visible definition until the setter
        /// changes it.
        /// </summary>
        private bool _bVisible = true;
        #region IDefinicionDeshacer Members

        public int _Codigo
        {
            set { _nCodigo = value; }
            get { return _nCodigo; }
        }
        public string _Descripcion
        {
            set { _cDescripcion = value; }
            get { return _cDescripcion; }
        }
        public int _Orden
        {
            set { _nOrden = value; }
            get { return _nOrden; }
        }
        public bool _Visible
        {
            set { _bVisible = value; }
            get { return _bVisible; }
        }

        #endregion

        public DefinicionAsientoDeshacer(int tcCodigo, string tcDescripcion, int tnOrden = 0)
        {
            _nCodigo = tcCodigo;
            _cDescripcion = tcDescripcion;
            _nOrden = tnOrden;
        }
        /// <summary>
        /// Leaves the code at 0 and the description null, so subclasses must assign both
        /// afterwards.
        /// </summary>
        protected DefinicionAsientoDeshacer(int tnOrden)
        {
            _nOrden = tnOrden;
        }
        public DefinicionAsientoDeshacer()
        {
        }
    }
}
