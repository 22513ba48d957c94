/*
 * Removes from the LTPEDVE table of the LOTES database the lot rows for one document line and one
 * lot and location, by building a single DELETE statement and running it through DB.SQLExec.
 */
using brinoria.db;
using System.Management;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteTraspasoDepVenta : LoteTraspaso
    {
        /// <summary>
        /// The document line's keys come from _oDocLin, while only the lot code and location come
        /// from the detail passed in.
        /// </summary>
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            string sSQL = string.Empty;
            // Size and colour also come from the line, so rows with the same lot under another
            // size or colour stay.
            sSQL = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") + "   WHERE EMPRESA = " + DB.SQLString(this._oDocLin._Empresa) + " "
                                                                    + " AND NUMERO = " + DB.SQLString(this._oDocLin._Numero) + " "
                                                                    + " AND LETRA = " + DB.SQLString(this._oDocLin._Letra) + " "
                                                                    + " AND LINIA = " + DB.SQLString(this._oDocLin._LineaReal) + " "
                                                                    + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " "
                                                                    + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " "
                                                                    + " AND TALLA = " + DB.SQLString(this._oDocLin._Talla) + " "
                                                                    + " AND COLOR = " + DB.SQLString(this._oDocLin._Color) + " ";

            DB.SQLExec(sSQL);
        }
    }
}
