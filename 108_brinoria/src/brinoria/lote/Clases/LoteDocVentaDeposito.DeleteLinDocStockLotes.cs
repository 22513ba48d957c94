/*
 * Deletes the deposit-sale lot rows that match one document line and one lot and location, after
 * first saving their CREATED value in _dOldCreated.
 */
using System;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.lote.Clases
{
    public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
    {
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // The filter begins with AND so it can follow the "1=1" in both the lookup and the
            // DELETE. The lot and location come from the detail; every other key comes from the
            // document line.
            string sSQL = "" +
                    " AND PERIODO = " + DB.SQLString(this._cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                    " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " +
                    " AND LETRA = " + DB.SQLString(_oDocLin._Letra) + " " +
                    " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " " +
                    " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " +
                    " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " +
                    " AND TALLA = " + DB.SQLString(_oDocLin._Talla) + " " +
                    " AND COLOR = " + DB.SQLString(_oDocLin._Color) + " ";
            // This runs before the delete because the matching row, and its CREATED value, no
            // longer exist afterwards.
            _dOldCreated = Convert.ToDateTime(DB.SQLValor("LTDEPVE", "1=1 " + sSQL + " AND '' ", "", "CREATED", "LOTES"));
            sSQL = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + " WHERE 1=1 " + sSQL;
            DB.SQLExec(sSQL);
        }

    }
}
