/*
 * Removes one lot and location entry of a deposit purchase document line from the LTDEPCO table,
 * first keeping that entry's CREATED value in _dOldCreated.
 */
using System;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompraDeposito : Lote, interficies.IComprasExtendidas, ILinVenDetOperable
    {
        #region Methods

        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // Every clause starts with AND so the same filter can follow "1=1" in both the lookup
            // and the delete, keeping both on the same rows.
            string szSelect =
            " AND PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
            " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " +
            " AND PROVEEDOR = " + DB.SQLString(_oDocLin._Proveedor) + " " +
            " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " " +
            " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " +
            " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " +
            " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " " +
            " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " ";

            // CREATED is read before deleting, because the row no longer exists afterwards.
            _dOldCreated = Convert.ToDateTime(DB.SQLValor("LTDEPCO", "1=1 " + szSelect + " AND '' ", "", "CREATED", "LOTES"));
            // The delete removes every row matching the filter, not just the first.
            szSelect = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") + " WHERE 1=1 " + szSelect;
            DB.SQLExec(szSelect);
        }
        #endregion
    }
}
