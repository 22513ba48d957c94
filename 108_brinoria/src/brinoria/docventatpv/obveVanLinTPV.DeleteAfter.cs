/*
 * Removes a deleted TPV sales line's row from D_ALBVEN, marks documents with series for
 * revalidation, and refreshes the article's last sale date before the base cleanup.
 */
using System.Windows.Forms;
using System.Linq;
using brinoria.db;
using static brinoria.docsven.Docsven;

namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : obveVanLin
    {
        public override bool _Delete_After(bool tlPresentarMensaje = true)
        {

            // A read-only document without delete permission returns false at once, so no row is
            // removed and the base step never runs.
            if (_oDocVentaRef.SoloLecturaSinOpcionDeBorrado())
                return false;

            string lcSQLQuery = "delete from " + DB.SQLDatabase("TPV", "D_ALBVEN") +
                   " where ejercicio = " + DB.SQLString(_lc_Any) +
                   " and empresa = " + DB.SQLString(_oDocVentaRef._Empresa) +
                   " and  " + "numero = " + DB.SQLString(_oDocVentaRef._Numero) + 
                   " and  " + "linea = " + DB.SQLString(_Linea) +
                   " and " + "letra = " + DB.SQLString(_oDocVentaRef._Letra);
            DB.SQLExec(lcSQLQuery);

            if (_lSeries && _UsaSeries)
                _oDocVentaRef._Validar_Facturable = true;

            // Recompute only when this document's date equals the article's stored last sale date;
            // other dates cannot change it.
            if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo)
                && _oDocVentaRef._Cabecera._Fecha == _oArticulo._FechaUltimaVenta)
            {
                _oArticulo._Actualizar_Ultima_Fecha_Venta();
            }

            return base._Delete_After(tlPresentarMensaje);
        }
    }
}
