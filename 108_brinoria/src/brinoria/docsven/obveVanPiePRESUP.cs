namespace brinoria.docsven
{
    /// <summary>
    /// Quotation footer; adds no behaviour of its own beyond linking to its parent document.
    /// </summary>
    public class obveVanPiePRESUP : Docsven.obveVanPie
    {
        #region Constructores
        /// <summary>
        /// Constructor.
        /// </summary>
        public obveVanPiePRESUP() : base () {

        }

        /// <summary>
        /// Constructor con ejemplar de objeto heredado del documento de venta..
        /// </summary>
        public obveVanPiePRESUP(object toParent)
        {
            // Stores the owning quotation so the inherited footer logic can reach it.
            _oDocVentaRef = toParent;
        }
        #endregion
    }
}
