/*
 * Deletes the transformation-document lot row that matches a document line's period, company,
 * number, lot, location, size and colour from the LOTES LTCTRAN table. Before deleting, it can
 * store the planned quantity and it records the row's creation date in fields.
 */
using brinoria.db;
using brinoria.interficies;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteDocTransformacionCabecera : Lote, IFabricacionExtendidas
    {
        protected override void _DeleteLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            // With yield display enabled, _Previstas gets the stored PREVISTAS value, or the
            // detail's own units when no row matches.
            if (_oLotesConfig._Mostrar_Rendimiento)
            {
                DataTable lotes = new DataTable();
                DB.SQLExec("SELECT PREVISTAS FROM " + DB.SQLDatabase("LOTES", "LTCTRAN") + "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) + "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " + " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " + " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " + " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " + " AND TALLA = " + DB.SQLString(toDetCodigo._Talla) + " " + " AND COLOR = " + DB.SQLString(toDetCodigo._Color) + " ", ref lotes, 0, false);
                if (lotes != null && lotes.Rows.Count > 0)
                {
                    _Previstas = Convert.ToDecimal(lotes.Rows[0]["PREVISTAS"]);
                }
                else
                {
                    _Previstas = toDetCodigo._Unidades;
                }
            }
            // The same filter serves both the date lookup and the delete, so both act on the same
            // rows.
            String cFiltro = " AND PERIODO = " + DB.SQLString(_cPeriodo) +
                    "  AND EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                    " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " " +
                    " AND LOTE = " + DB.SQLString(toDetCodigo._Codigo) + " " +
                    " AND UBICA = " + DB.SQLString(toDetCodigo._Ubicacion) + " " +
                    " AND TALLA = " + DB.SQLString(toDetCodigo._Talla) + " " +
                    " AND COLOR = " + DB.SQLString(toDetCodigo._Color) + " ";
            // The creation date must be read here, because the row no longer exists after the
            // delete.
            _dOldCreated = Convert.ToDateTime(DB.SQLValor("LTCTRAN", "1=1 " + cFiltro + " AND '' ", "", "CREATED", "LOTES"));
            // The filter starts with AND, so the "1=1" lets it be appended directly.
            cFiltro = "DELETE FROM " + DB.SQLDatabase("LOTES", "LTCTRAN") + " WHERE 1=1 " + cFiltro;
            DB.SQLExec(cFiltro);
        }
    }
}
