/*
 * Reads transformation records for the lot movement history listing with one SQL query over the
 * LOTES tables LTCTRAN and LTDTRAN and the GESTION article table. It returns one row per header
 * and matching detail, with blank or zero columns padded to fixed widths.
 */
namespace gardenix.trazabilidad.Negocio.Listados
{
    using System.Data;

    using brinoria.@global;
    using brinoria.listados;
    using brinoria.listados.Clases;

    public partial class LotesHistoricoMovimientos : brinoria.listados.Clases.Listados
    {
                #region Transacciones

        /// <summary>
        /// Header rows come from LTCTRAN with tipo 'ST', limited by the company consolidation
        /// condition, _cFiltro and nonzero units.
        /// </summary>
        private DataTable _Transformacio_Sortida()
        {
            var dt = new DataTable();

            // Because the lot and article limits sit in the LEFT JOIN's ON clause, a header with
            // no matching detail still appears once, with the COALESCE defaults in the component
            // columns. A header with three matching details gives three rows.
            brinoria.db.DB.SQLExec("" +
        " SELECT c.fecha,space(2) as letra,'ST' as tipo,space(" + _nDigitos + ") as cuenta, space(50) as nomcuen, " +
        " c.periodo,c.empresa,c.numero,c.articulo,c.lote,c.caducidad, c.unidades, c.peso, c.talla, c.color, a.nombre, " +


        " COALESCE(d.articulo,space(" + _nDigitos + ")) as componente, " +
        " COALESCE(b.nombre, space(50)) as comnombre, " +
        " COALESCE(d.lote, space(" + _nLotes + ")) as comlot, " +
        " COALESCE(d.caducidad,null) as comcad, " +
        " COALESCE(d.almacen,'') as almacen, " +
        " COALESCE(d.unidades,0.00) as comuni, " +
        " COALESCE(d.peso,0.00) as compeso, " +
        " COALESCE(d.talla,'') as comtalla, " +
        " COALESCE(d.color,'') as comcolor, " +


        " space(" + _nDigitos + ") as componente2, " +
        " space(50) as comnombre2, " +
        " space(" + _nLotes + ") as comlot2, " +
        " 000000000000.000000 as comuni2, " +
        " 000000000000.000000 as compeso2, " +
        " space(" + _nTalla + ") as comtalla2, " +
        " space(" + _nColor + ") as comcolor2 " +
        " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTCTRAN") + " c " +
        " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " a " +
        " ON c.articulo=a.codigo " +
        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "LTDTRAN") + " d " +
        " ON c.periodo=d.periodo and c.empresa=d.empresa and c.numero=d.numero " +
        (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cLote) ? " AND d.lote = " + brinoria.db.DB.SQLString(_cLote) : "") +
        (_lExcluirRelacionados && !string.IsNullOrWhiteSpace(_cArticulo) ? " AND d.articulo = " + brinoria.db.DB.SQLString(_cArticulo) : "") +
        " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "ARTICULO") + " b " +
        " ON d.articulo=b.codigo " +
        " WHERE " + EW_GLOBAL._Consolida("c.Empresa", false) + _cFiltro +
        " AND c.unidades<>0 ", ref dt);

            // The table returned is the one passed by ref to SQLExec.
            return dt;
        }

        #endregion
    }
}
