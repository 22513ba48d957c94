/*
 * Answers the base Lote class's questions for a purchase document: whether it is an entry
 * document, the article name from its line, whether lots may be auto-created per the purchase
 * setting, and the lot cost rows stored for that line.
 */
using brinoria.db;
using brinoria.interficies;
using System.Data;
using System.Windows.Forms;
using brinoria.images;
using CallaBex.FaceB2B.Interfaces;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompra : Lote,IComprasExtendidas, ILinVenDetOperable
    {
        protected override bool _Es_Documento_Entrada()
        {
            return _lDocEntrada;
        }
        protected override string _Obtener_Nombre_Articulo()
        {
            return _oDocLin._Definicion;
        }
        protected override bool _Autocreacion()
        {
            return _oLotesConfig._Crear_Compra;
        }
        protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            DataTable lodtFetches = new DataTable();
            // lcConsulta is appended straight after LOTE, so it must be empty or begin with a
            // comma; rows are matched on period, company, number, supplier and real line, and rows
            // with an empty LOTE are skipped.
            DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta 
                + " FROM " + DB.SQLDatabase("LOTES", "LTALBCO")
                + " WHERE PERIODO = " + DB.SQLString(this._cPeriodo)
                + "  AND EMPRESA   = " + DB.SQLString(_oDocLin._Empresa) 
                + " AND NUMERO    = " + DB.SQLString(_oDocLin._Numero)
                + " AND PROVEEDOR = " + DB.SQLString(_oDocLin._Proveedor) 
                + " AND LINIA     = " + DB.SQLString(_oDocLin._LineaReal)
                + " AND LOTE!='' "
                , ref lodtFetches);
            return lodtFetches;
        }
    }
}
