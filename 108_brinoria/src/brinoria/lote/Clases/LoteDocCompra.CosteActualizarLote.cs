using brinoria.db;
using brinoria.interficies;
using System.Windows.Forms;


namespace brinoria.lote.Clases
{
    /// <summary>
    /// Definición de propiedades e interficies dependientes del tipo del lote de documentos de compra 
    /// se define la interficie directamente como IDocCompra
    /// </summary>
    public partial class LoteDocCompra : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        #region IDocCompra Members

        /// <summary>
        /// Stamps the accounting entry reference lLcAsi on the batch line of the supplier delivery
        /// note that matches the period, company, number, supplier and real line of _oDocLin.
        /// </summary>
        protected override void _Coste_Actualizar_Lote(string lcAsi)
        {
            // The asi = '' filter only fills lines still without an entry, so a line already
            // posted keeps its first reference and a repeated call changes no rows.
            DB.SQLExec(
                " Update " + DB.SQLDatabase("LOTES", "LTALBCO") + " Set Asi = " + 
                                    DB.SQLString(lcAsi, 0, ' ', false) + 
                " WHERE PERIODO = " + DB.SQLString(_cPeriodo, 0, ' ', false) +
                "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa, 0, ' ', false) +
                " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero, 0, ' ', false) +
                " AND PROVEEDOR = " + DB.SQLString(_oDocLin._Proveedor, 0, ' ', false) +
                " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal, 0, ' ', false) + 
                " And asi = '' "
            );
        }

        #endregion

    }
}
