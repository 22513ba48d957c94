/*
 * Moves a serial number's sales-line link to another document, and finds serial numbers by prefix.
 * The transfer builds one SQL script: it updates the VENSER row that matches the current line
 * `_oDocLin` and `_Serie`, then appends purchase and history statements from helper builders. The
 * whole script then runs in a single `DB.SQLExec` call. The search reads distinct `SERIE`,
 * `ARTICULO` and `NOMBRE` rows whose serial starts with a given prefix.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante , IOperacionesExtendidas, IArticulosExtendidos
    {
        public bool _Traspasar_Empresa(brinoria.docsven.Docsven.IDocVentaLin toDocVentaLin)
        {
            string lcQuery = string.Empty;
            // Numbers are padded on the left to width 10 in both the new values and the filter, so
            // "123" becomes seven spaces followed by "123".
            lcQuery += " Update " + DB.SQLDatabase("GESTION", "VENSER") + " Set EMPRESA = " + DB.SQLString(toDocVentaLin._Empresa) + 
                ", ALBARAN = " + DB.SQLString(toDocVentaLin._Numero.PadLeft(10)) +
                ", LETRA = " + DB.SQLString(toDocVentaLin._Letra) + 
                ", LINEA = " + DB.SQLString(toDocVentaLin._LineaReal)+
                " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + 
                " AND ALBARAN = " + DB.SQLString(_oDocLin._Numero.PadLeft(10))+
                " AND LETRA = " + DB.SQLString(_oDocLin._Letra) +
                " AND LINEA = " + DB.SQLString(_oDocLin._LineaReal) +
                " AND SERIE = " + DB.SQLString(_Serie) + "; ";
            
            //Cambia en compras
            lcQuery += ObtenerQueryCompras(eOperacionesCompras.Cambiar_Documento, _Serie, 
                toDocVentaLin._Empresa, toDocVentaLin._Numero, toDocVentaLin._Letra);

            // The history statement comes after the update and the purchase change.
            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Traspaso_Empresa, 0, "");

            // Returns whatever `DB.SQLExec` reports for the whole script.
            return DB.SQLExec(lcQuery);
        }

        public bool _GetSeriesSegunPatron(string tcPatron, ref DataTable tdtResults)
        {
            DataTable ldtRetorno = new DataTable();

            // Prefix "AB" matches any serial starting with "AB". A `%` inside `tcPatron` also acts
            // as a wildcard.
            string lcQuery = "select distinct SERIE, ARTICULO, NOMBRE  from " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                " where SERIE like " + DB.SQLString(tcPatron + "%") + " order by SERIE ";
          
            DB.SQLExec(lcQuery, ref ldtRetorno);

            // On zero rows, `tdtResults` keeps its prior value and the method returns false.
            if (ldtRetorno != null && ldtRetorno.Rows.Count > 0)
            {
                tdtResults = ldtRetorno;
                return true;
            }

            return false;
        }
    }
}
