using System.Windows.Forms;
using System.Data;
using brinoria.db;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Implementación de la interface IStockExt para devolver la info
    /// necesaria de los lotes en documentos de stock inicial.
    /// </summary>
    public partial class LoteDocStockINI : Lote, brinoria.interficies.IStockExt, ILinVenDetOperable
    {
        #region Propiedades protegidas

        /// <summary>
        /// Returns ARTICULO and LOTE for each batch on this initial-stock line; the caller's
        /// lcConsulta is appended straight after LOTE, so it must start with a comma when it adds
        /// columns.
        /// </summary>
        protected override DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            DataTable loRes = new DataTable();

            // Rows with an empty LOTE are excluded, so a line without batches yields an empty
            // table rather than null.
            DB.SQLExec(
                "SELECT ARTICULO,LOTE" + lcConsulta + " FROM " +
                DB.SQLDatabase("LOTES", "LTSTINI") +
                " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " " +
                " AND ALMACEN = " + DB.SQLString(_oDocLin._Almacen) + " " +
                " AND FECHA = " + DB.SQLString(_oDocLin._Fecha) +
                " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) +
                " AND LOTE!='' ", ref loRes);

            return loRes;

        }

        #endregion
    }
}
