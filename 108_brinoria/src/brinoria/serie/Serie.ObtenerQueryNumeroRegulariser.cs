/*
 * Builds, as text, a parenthesised SQL subquery giving the next NUMERO among REGULARISER rows that
 * match the current document line.
 */
namespace brinoria.serie
{
    public partial class Serie : ewbase.ewMante, interficies.IOperacionesExtendidas, interficies.IArticulosExtendidos
    {
        private string ObtenerQuery_Numero_Regulariser()
        {
            // With no matching rows, MAX is NULL, so COALESCE yields 1. Otherwise a maximum of 3
            // gives 4, which STR right-pads to five characters.
            return "(SELECT STR(COALESCE(MAX(REGULARISERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "REGULARISER") + " REGULARISERNUM WHERE REGULARISERNUM.EMPRESA = " + brinoria.db.DB.SQLString(_oDocLin._Empresa) + " AND REGULARISERNUM.ALMACEN  = " + brinoria.db.DB.SQLString(_oDocLin._Almacen) + " AND REGULARISERNUM.FECHA  = " + brinoria.db.DB.SQLString(_oDocLin._Fecha) + " AND REGULARISERNUM.DOCUMENTO  = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND REGULARISERNUM.ARTICULO  = " + brinoria.db.DB.SQLString(_oDocLin._Articulo) + " AND REGULARISERNUM.LINEA   = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + ") ";
        }
    }
}
