/*
 * Links sales quote lines to model serials in the MODELO table and undoes them when a line is
 * deleted. A delete enters through one of the two _Delete overloads. Both set _Serie and _oDocLin
 * and then call _Cancelar_Presupuesto_Venta, which reads those shared fields. That method either
 * warns about a linked line or, once the user confirms, removes the cost, purchase and history
 * records. _ConsultarModelos is the single query that every lookup and detail method goes through.
 * The remaining interface members return fixed values and do no work.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using static brinoria.docsven.Docsven;
using brinoria.docsven;
using brinoria.articulo;
using brinoria.functions;
using brinoria.interficies;
using System.Windows.Forms;
using System.Collections.Generic;

namespace brinoria.serie
{
    public class MontajeDocVentaPresupuesto : Montaje, ILinVenDetOperable, IVentasExtendidas
    {
        // Written from IVentasExtendidas, as clsSerieDocVenta does: serials follow header changes
        // only, a single line update is not supported.
        public bool _Update(brinoria.docsven.Docsven.IDocVentaLin toLinea)
        {
            throw new NotSupportedException();
        }

        #region "Constructor" 

        public MontajeDocVentaPresupuesto()
        { }

        public MontajeDocVentaPresupuesto(IDocumentLinea toLinea)
        {
            // Stored so that _Cancelar_Presupuesto_Venta can be called with no argument and still
            // find the line to work on.
            this._oDocLin = toLinea;

        }

        #endregion 

        #region "Instance"

        // Esta función se ejecutará de forma especifica en la clase de cada extensión cuando se requiera que tenga un comportamiento "especial"
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            return true;
        }

        // Estas funciones pertenecen solo a la clase del símbolo y para encapsular su comportamiento
        public bool _Delete(IDocVentaLin toLinea, bool tlAbono)
        {
            // Stays false for a null line and also when the model query fails.
            bool llRetorno = false;

            if (toLinea == null)
                return llRetorno;

            if (toLinea._oArticulo._EsMontaje)
            {
                DataTable ldtModelos = new DataTable();
                // Filtered to this line (by ASI, or by line number when ASI is blank), so only the
                // serials of this line are cancelled.
                llRetorno = this._ConsultarModelos(toLinea, ref ldtModelos, true);

                // If the query succeeds but finds no rows, the method returns true and cancels
                // nothing.
                if (llRetorno && ldtModelos.Rows.Count > 0)
                {
                    foreach (DataRow ldtrModelo in ldtModelos.Rows)
                    {
                        // The query returns the column as SERIE, and the DataRow indexer still
                        // finds it because name lookup falls back to a case-insensitive match.
                        // _Serie must be set before each cancel call, because the cancel queries
                        // and the confirmation prompt read it.
                        this._Serie = ldtrModelo["serie"].ToString().Trim();
                        // The && short-circuits, so after the first failure the remaining serials
                        // are not cancelled. The cast throws if the line is not a quote line.
                        llRetorno = llRetorno && _Cancelar_Presupuesto_Venta((obveVanLinPRESUP)toLinea);
                    }
                }
            }
            else
            {
                llRetorno = _Cancelar_Presupuesto_Venta((obveVanLinPRESUP)toLinea);
            }

            return llRetorno;
        }

        public bool _Cancelar_Presupuesto_Venta(obveVanLinPRESUP toLinea = null)
        {
            bool llRetorno = true;
            DataTable ldtCostemod = new DataTable();

            // An explicit argument replaces the stored line. Without one, the line stored by the
            // constructor or by _Delete(string, ...) is used.
            if (toLinea != null)
                this._oDocLin = toLinea;

            if (this._oDocLin == null)
                return false;

            if (toLinea == null)
                toLinea = this._oDocLin as obveVanLinPRESUP;

            if (toLinea == null)
                return false;

            // Handles lines whose trimmed _Escandal ends in "LIN", for example "123LIN", which
            // gives the prefix "123".
            if (!String.IsNullOrWhiteSpace(toLinea._Escandal) && (toLinea._Escandal).Trim().Length >= 3 && ((toLinea._Escandal).Trim().Substring(((toLinea._Escandal).Trim()).Length - 3)) == "LIN")
            {
                String ldExpediente = (toLinea._Escandal).Trim().Substring(0, ((toLinea._Escandal).Trim()).Length - 3);
                obveVanPRESUP loCabecera = (obveVanPRESUP)toLinea.DocVenta;

                // Looks for the first line of the same quote whose trimmed _Escandal equals the
                // prefix. The break stops after that first match, even when no warning is shown.
                foreach (obveVanLinPRESUP loLinea in loCabecera._Lineas)
                {
                    if ((loLinea._Escandal).Trim() == ldExpediente)
                    {
                        DB.SQLExec($"SELECT empresa, numero, letra, linia from {DB.SQLDatabase("GESTION", "D_PRESUV")} Where empresa = {DB.SQLString(loCabecera._Empresa)} and numero = {DB.SQLString(loCabecera._Numero, 10, ' ', true)} and letra = {DB.SQLString(loCabecera._Letra, 2)} and linia = {DB.SQLString(loLinea._LineaReal)} ", ref ldtCostemod);

                        // The user is only warned and nothing is deleted, so this branch returns
                        // true.
                        if (loLinea._UnidadesConSerie > 0 && ldtCostemod != null && ldtCostemod.Rows.Count > 0)
                        {
                            FUNCTIONS._MessageBox($"Se ha borrado una línea de un presupuesto, de un montaje generado. El montaje no se modificará.", "Presupuestos de venta", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }

                        break;
                    }
                }
            }
            else if (!String.IsNullOrWhiteSpace(toLinea._oArticulo._Modelo))
            {
                //PROTECCION PARA BORRAR EL MONTAJE SI YA LO HAN COMPRADO
                //SI TIENE ALGUNA COMPRA A TRVES DE COMPRAS POR SERIE (CANCELAMOS ESA OPERACION)
                llRetorno = llRetorno && DB.SQLExec(this.ObtenerQueryCompras(eOperacionesCompras.PRESUVE_Baja));

                // Button2 (No) is the default. When the answer is No, the result is just the
                // purchase query result from above.
                if (FUNCTIONS._MessageBox($"¿Desea borrar el montaje \"{this._Serie}\" asociado al presupuesto?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Counts model rows that are not marked "N", matched either by ASI or, when
                    // ASI is empty, by quote number, letter, line and year. Only the first grouped
                    // row is checked below, and ldtCostemod is reused for both queries.
                    DB.SQLExec($"SELECT codigo,COUNT(presuven) AS TOTAL  FROM {DB.SQLDatabase("COMUNES", "modelo")} WHERE codemp={DB.SQLString(toLinea._Empresa)} AND acceso <> {DB.SQLString("N")} AND (asi = {DB.SQLString(toLinea._Asi)} OR (asi=''  AND presuven={DB.SQLString(toLinea._Numero)}  AND letra={DB.SQLString(toLinea._Letra)}  AND linia={DB.SQLString(toLinea._LineaReal)}  AND YEAR(fec_presuv)=year({DB.SQLString(toLinea._Fecha)})))  GROUP BY codigo", ref ldtCostemod);

                    if (ldtCostemod.Rows.Count > 0 && ldtCostemod.Rows[0]["codigo"].ToString() != "")
                    {
                        DB.SQLExec($"Select modelo,serie,tipo,articulo,unidades,coste  FROM {DB.SQLDatabase("COMUNES", "COSTEMOD")} WHERE modelo={DB.SQLString(ldtCostemod.Rows[0]["codigo"].ToString())} and tipo={DB.SQLString(1)} and serie <> {DB.SQLString("")}", ref ldtCostemod);

                        // The cleanup below runs only when COSTEMOD has no type 1 rows with a
                        // serial for this model.
                        if (ldtCostemod.Rows.Count <= 0)
                        {
                            //BORRAMOS LOS REGISTROS EN COSTEMVE
                            llRetorno = llRetorno && this.ActualizarCostemod(eOperacionesCostemod.Borrar);

                            //BORRAMOS LOS REGISTROS DE COMPRAS (HAY UN NUMERO DE VENTA PARA LEER E IDENTIFICAR LO QUE HACER)
                            llRetorno = llRetorno && DB.SQLExec(this.ObtenerQueryCompras(eOperacionesCompras.PRESUVE_Delete));

                            //AÑADIMOS EL REGISTRO EN HISSERIE
                            llRetorno = llRetorno && DB.SQLExec(this.ObtenerQueryHisserie(eOperacionesHisserie.PRESUVE_Baja));

                            //BORRAMOS EL NUMERO DE MONTAJE EN EL CONTADOR, SIEMPRE Y CUANDO SEA 1 DE DIFERENCIA (EL ÚLTIMO)
                            FUNCTIONS._RestaNumero(toLinea._Empresa, Convert.ToInt32(this._Serie), "MODELO", "CONTADOR", "GESTION");
                        }
                    }
                }
            }

            return llRetorno;
        }

        public bool _Obtener_Detalle(IDocVentaLin toLinea, ref DataTable tdtResultados)
        {
            return this._ConsultarModelos(toLinea, ref tdtResultados, true);
        }
        
        /// <summary>
        /// toLinea is read through dynamic, so any object with _Empresa, _Numero and _Letra works,
        /// plus _Asi and _LineaReal when tlFiltrarLineas is true. A missing member fails at run
        /// time, not at compile time. MODELO is returned as a constant true column.
        /// </summary>
        public bool _ConsultarModelos(object toLinea, ref DataTable tdtResultado, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            String lcQuery = String.Empty;
            Boolean lnRetorno = false;

            if (toLinea == null)
                return lnRetorno;

            lcQuery = "SELECT ARTICULO, NUM_DEPO as DEPOSITO, CODEMP as EMPRESA, LETRA, LINIA as LINEA, " + DB.SQLTrue() + " as MODELO, PRESUVEN as NUMERO, CODIGO as SERIE, NUM_VENT as VENTA FROM " 
                + DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODEMP = " + DB.SQLString(((dynamic)toLinea)._Empresa)
                +" AND PRESUVEN  = " + DB.SQLString(((dynamic)toLinea)._Numero)
                +" AND LETRA   = " + DB.SQLString(((dynamic)toLinea)._Letra);

            if (tlFiltrarLineas)
            {
                // ASI takes priority over the line number. For example, a line with ASI "7" is
                // filtered by ASI alone and its LINIA is ignored.
                if (!String.IsNullOrWhiteSpace(((dynamic)toLinea)._Asi))
                {
                    lcQuery = lcQuery + " AND ASI = " + DB.SQLString(((dynamic)toLinea)._Asi);
                }
                else
                {
                    lcQuery = lcQuery + " AND LINIA = " + DB.SQLString(((dynamic)toLinea)._LineaReal);
                }
            }

            if (!String.IsNullOrWhiteSpace(tcSerie))
            {
                // A blank or whitespace-only tcSerie adds no serial filter.
                lcQuery = lcQuery + " AND CODIGO   = " + DB.SQLString(tcSerie);
            }

            lnRetorno = DB.SQLExec(lcQuery, ref tdtResultado);
            return lnRetorno;
        }
        
        public bool _Se_Puede_Borrar(IDocVentaLin toLinea)
        {
            return _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }

        public bool _Operacion_Permitida(IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref  string tcMensajeRespuesta)
        {
            // String.Compare is case-sensitive, so changing only the letter case also counts as a
            // change and is refused. The cast throws if toValue is not a string.
            if (teCampo == CampsDocVentaLin.Articulo && String.Compare(toLinea._Articulo, (String)toValue) != 0)
            {
                tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                return false;
            }

            return true;
        }

        public static bool _Comprobaciones_Borrado_Series(obveVanPRESUP toDocumento)
        {
            bool llRetorno = true;

            // Only lines that use serials are checked, and the loop stops at the first line that
            // fails.
            foreach (IDocVentaLin linea in toDocumento._Lineas)
            {
                if (linea._UsaSeries)
                {
                    llRetorno = llRetorno && _Comprobaciones_Borrado_Series_Lineal(linea);

                    if (!llRetorno)
                        break;
                }
            }

            return(llRetorno);
        }

        private static bool _Comprobaciones_Borrado_Series_Lineal(IDocVentaLin toLinea)
        {
            // Returns true for every line, so _Se_Puede_Borrar and _Comprobaciones_Borrado_Series
            // never block a delete.
            return true;
        }

        public bool _Show(IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            // Returns false and passes the inherited _Error_Message back to the caller.
            tcMensajeError = this._Error_Message;

            return false;
        }
        
        #region "IVentasExtendidas"

        public bool _ObtenerCosteLinea(IDocVentaLin toLinea)
        {
            return false;
        }

        /// <summary>
        /// The stored line must be an obveVanLinPRESUP, otherwise _Cancelar_Presupuesto_Venta
        /// returns false.
        /// </summary>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, Object sender = null)
        {
            this._Serie = tcSerie;
            this._oDocLin = toLinea;

            return this._Cancelar_Presupuesto_Venta();
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            // Gives the same result as _Obtener_Detalle: all serials of the line's quote, filtered
            // to that line.
            return this._ConsultarModelos(toLinea, ref tdtDatos, true);
        }

        public bool _ObtenerSeriesPermitidas(ref List<String> tlisSeriesValidas)
        {
            // The list is left unchanged, so no serial is added or removed from it.
            return true;
        }

        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, String tcValor, Boolean tlAbono, IDocumentLinea toLinea, ref String tcMensaje)
        {
            return true;
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, Object sender = null)
        {
            return true;
        }

        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, Object sender = null)
        {
            return true;
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, Object sender = null)
        {
            return true;
        }

        public bool _Show(Object toPadre, IDocumentLinea toLinea)
        {
            return true;
        }

        public bool _Show(Object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            return true;
        }

        #endregion

        #endregion
        
        #region "Static"

        /// <summary>
        /// Returns true without moving anything, so callers carry on as if the table position was
        /// updated.
        /// </summary>
        public override bool _ActualizarPosicionTabla(string tcNumero, IDocumentLinea toLinea)
        {
            return true;
        }
        
        #endregion
        
        /// <summary>
        /// Always reports success, so a header change never fails here.
        /// </summary>
        public bool _Update(IDocVentaCab toCabecera, IEnumerable<IDocVentaLin> toLineas, CampsDocVentaCab teCampo, object toValue)
        {
            return true;
        }
    }
}
