/*
 * Part of the Serie maintenance class: it finds the warehouse for a serial number and counts the
 * serial numbers in a sales document. The counts come from two sides: the serials actually
 * recorded in VENSER for a delivery note, and the units that need serials, summed from lines whose
 * article uses serials, taken either from D_ALBVEN or from an in-memory TPV sale.
 * _UltimoMovimiento checks whether the first history row returned by _ConsultarHisserie belongs to
 * a given document line and movement type.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using brinoria.docventatpv;
using brinoria.ewbase;

namespace brinoria.serie
{
    /****************************************
                Clase Serie
     ***************************************/
    /// <summary>
    /// Clase con las funcionalidades básicas de serie
    /// </summary>
    public partial class Serie : brinoria.ewbase.ewMante, IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        #region "propiedades"

        #region GetAlmacen
        /// <summary>
        /// The current document line's warehouse wins. If there is none, the warehouse is read from
        /// the serial's own SerieInfo, and an empty string is returned when neither is available.
        /// </summary>
        protected string GetAlmacen()
        {
            if ((object)_oDocLin != null && _oDocLin is brinoria.interficies.IDocumentLinea &&
                ((brinoria.interficies.IDocumentLinea)_oDocLin)._Almacen != null)
            {
                return ((brinoria.interficies.IDocumentLinea)_oDocLin)._Almacen;
            }

            if (!string.IsNullOrWhiteSpace(_Serie))
            {
                SerieInfo oSerie = new SerieInfo(_Serie);
                return oSerie._Almacen;
            }

            return "";
        }
        #endregion

        #endregion

        #region "metodos"

        /// <summary>
        /// Metodo que obtiene el numero de series en documento others.
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcNumero">Numero de series en documento others</param>
        /// <param name="tcLetra">Letra</param>
        /// <returns></returns>
        protected virtual Int32 _Series_en_documento(string tcEmpresa, string tcNumero, string tcLetra)
        {
            DataTable tbGetSeries = new DataTable();
            string lcnorep = String.Empty;
            int lnSerieslEnDocumento = 0;
            // Counts the serials stored for the delivery note with this company, number and
            // letter. The result stays 0 if the query fails or returns no rows.
            if (DB.SQLExec("SELECT COUNT(SERIE) AS SUMA FROM " + DB.SQLDatabase("GESTION", "VENSER") + " WHERE EMPRESA = " +
                DB.SQLString(tcEmpresa) + " AND ALBARAN  = " + DB.SQLString(tcNumero) + " AND LETRA    = " + DB.SQLString(tcLetra), ref tbGetSeries) && tbGetSeries.Rows.Count > 0)
            {
                lnSerieslEnDocumento = Convert.ToInt32(tbGetSeries.Rows[0]["SUMA"]);
            }

            return lnSerieslEnDocumento;
        }

        /// <summary>
        /// Metodo que obtiene el total de unidades del artículo que usa series teóricas
        /// </summary>
        /// <param name="tcEmpresa">Empresa</param>
        /// <param name="tcNumero">Numero de series en documento others</param>
        /// <param name="tcLetra">Letra</param>
        /// <returns></returns>
        private Int32 _Series_teoricas_en_documento(string tcEmpresa, string tcNumero, string tcLetra)  
        {
            DataTable dt = new DataTable();
            string lcnorep = string.Empty;
            int lnSeries = 0;

            // Sums the units of the note's lines whose article has VENSERIE = 1. The LEFT JOIN
            // combined with the A.VENSERIE filter drops lines that have no matching article.
            if (DB.SQLExec("SELECT SUM(D.UNIDADES) AS SUMA FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D LEFT JOIN "
                + DB.SQLDatabase("GESTION", "ARTICULO") + " A ON D.ARTICULO = A.CODIGO WHERE EMPRESA  = " + DB.SQLString(tcEmpresa)
                + " AND NUMERO    = " + DB.SQLString(tcNumero) + " AND LETRA     = " + DB.SQLString(tcLetra) + " AND A.VENSERIE = 1", ref dt) && dt.Rows.Count > 0)
            {
                // SUM yields NULL when no line matches, which ToString turns into an empty string,
                // so that case counts as 0 instead of making Convert throw.
                if (dt.Rows[0]["SUMA"] == null || string.IsNullOrWhiteSpace(dt.Rows[0]["SUMA"].ToString()))
                    lnSeries = 0;
                else
                    lnSeries = Convert.ToInt32(dt.Rows[0]["SUMA"]);
            }

            return lnSeries;
        }

        /// <summary>
        /// Same total as the database overload, but taken from the lines of a TPV sale that is
        /// still in memory.
        /// </summary>
        private Int32 _Series_teoricas_en_documento(obveVanTPV toDocVentaTpv)
        {
            Int32 lnSeries = 0;

            foreach(obveVanLinTPV toLin in toDocVentaTpv._Lineas)
            {
                // Assembly lines are skipped. Absolute values make returns count too, so lines of
                // -2 and 3 units give 5.
                if (toLin._oArticulo._UsaSeries && !toDocVentaTpv._EsLineaMontaje(toLin))
                    lnSeries += Math.Abs(Convert.ToInt32(toLin._Unidades));
                
            }

            return lnSeries;
        }

        protected virtual string ObtenerNumeroDeLaLinea(brinoria.interficies.IDocumentLinea toLinea)
        {
            // Right-aligns the number in 10 characters so it matches the history's numero format,
            // for example 123 becomes seven spaces followed by 123.
            return toLinea._Numero.ToString().TrimEnd().PadLeft(10);
        }

        protected bool _UltimoMovimiento(brinoria.interficies.IDocumentLinea toLinea, string tcTipoMov = "", bool obedecerIgnorar = false)
        {
            DataTable tbHisserie = new DataTable();
            bool lbResult = false;

            // se necesitan los campos [numero, empresa, movimiento] del sqlExec que desarrolla~_ConsultarHisserie()
            lbResult = _ConsultarHisserie(ref tbHisserie, false, obedecerIgnorar);

            if (lbResult && tbHisserie.Rows.Count > 0)
            {
                // Appends the letter, or two spaces when it is blank. For example, number 45 with
                // letter A gives eight spaces followed by 45A.
                String lcNumero = ObtenerNumeroDeLaLinea(toLinea) + (String.IsNullOrWhiteSpace(toLinea._Letra) ? "  " : toLinea._Letra.ToString().Trim());
                String lcEmpresa = toLinea._Empresa;
                String lcMovimiento = tcTipoMov;
                // En caso de llegar a este bloque de código sin tipo de movimiento especificado...
                // hay que comprobar de que se este desarrollando sobre una serie
                // para determinar el tipo de movimiento
                if (toLinea is IDocumentoLineaExtensiones)
                {
                    if (String.IsNullOrWhiteSpace(tcTipoMov))
                    {
                        // With no movement type given, a line that has units with serials is
                        // checked against a "B" movement, and otherwise against "A". Lines that do
                        // not implement the interface keep tcTipoMov as passed.
                        if (((IDocumentoLineaExtensiones)toLinea)._UnidadesConSerie > 0)
                        {
                            lcMovimiento = "B";
                        } else
                            lcMovimiento = "A";
                    } else
                        lcMovimiento = tcTipoMov;
                }

                // Only the first row returned is compared. The number is compared after trailing
                // spaces are removed, which absorbs the blank-letter padding, while the company
                // must match exactly.
                if (lcNumero.TrimEnd() != tbHisserie.Rows[0]["numero"].ToString().TrimEnd() || lcEmpresa != tbHisserie.Rows[0]["empresa"].ToString())
                {
                    lbResult = false;
                }
                else if (tbHisserie.Rows[0]["movimiento"].ToString() == lcMovimiento)
                {
                    // True only when the number, the company and the movement type all match.
                    lbResult = true;
                }
                else
                {
                    lbResult = false;
                }
            }
            else
            {
                lbResult = false;
            }

            return lbResult;
        }
        #endregion
    }
}
