/*
 * Updates the position tables for a serial number, with one internal method per operation kind,
 * and adds a lookup that fills a data table for a document line. Each update method follows the
 * same path. It optionally adopts the given line into the shared _oDocLin field, checks that a
 * line and _Serie are present, asks the matching query builder for its Actualizar SQL keyed by
 * tcNumero, and runs it through DB.SQLExec. Because _oDocLin is instance state, a line passed to
 * one call stays in effect for later calls that pass none.
 */
using System;
using brinoria.ewbase;
using brinoria.serie;
using System.Data;
using brinoria.db;
using System.Windows.Forms;
using System.Data.Common;
using brinoria.interficies;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        #region Regularizer
        internal Boolean _ActualizarPosicionTabla_Regulariser(String tcNumero, brinoria.interficies.IDocumentLinea toLinea = null)
        {
            String lcSql = "";
            Boolean lbQueryOk = true;

            // A non-null line replaces the shared _oDocLin. Passing null keeps the line set
            // earlier, so callers that omit the argument depend on that earlier assignment.
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // The update needs both a current line and a non-blank _Serie; if either is missing,
            // the result is forced to false.
            if ((((_oDocLin == null || string.IsNullOrWhiteSpace(_Serie)))))
            {
                lbQueryOk = false;
            }
            // The Actualizar query text is built even when the check above failed. Because lcSql
            // starts empty, += leaves exactly this one statement.
            lcSql += ObtenerQueryRegulariser(eOperacionesRegulariser.Actualizar, tcNumero);
            // The && short-circuits, so DB.SQLExec is not called when lbQueryOk is already false.
            // For example, a _Serie of spaces returns false without executing SQL; otherwise the
            // result is whatever DB.SQLExec reports.
            lbQueryOk = (lbQueryOk && DB.SQLExec(lcSql));
            return lbQueryOk;
        }
        #endregion

        #region Initialser
        internal Boolean _ActualizarPosicionTabla_Inicialser(String tcNumero, brinoria.interficies.IDocumentLinea toLinea = null)
        {
            String lcSql = "";
            Boolean lbQueryOk = true;

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if ((((_oDocLin == null || string.IsNullOrWhiteSpace(_Serie)))))
            {
                lbQueryOk = false;
            }
            // The validation and short-circuit execution match the method above; only the query
            // builder and its operation enum differ.
            lcSql += ObtenerQueryStockInicial(eOperacionesInicialSer.Actualizar, tcNumero);
            lbQueryOk = (lbQueryOk && DB.SQLExec(lcSql));
            return lbQueryOk;
        }
        #endregion

        #region Depser
        internal Boolean _ActualizarPosicionTabla_Depser(String tcNumero, brinoria.interficies.IDocumentLinea toLinea = null)
        {
            String lcSql = "";
            Boolean lbQueryOk = true;

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if ((((_oDocLin == null || string.IsNullOrWhiteSpace(_Serie)))))
            {
                lbQueryOk = false;
            }
            lcSql += ObtenerQueryDepser(eOperacionesDepser.Actualizar, tcNumero);
            lbQueryOk = (lbQueryOk && DB.SQLExec(lcSql));
            return lbQueryOk;
        }
        #endregion

        #region Depcser
        internal Boolean _ActualizarPosicionTabla_Depcser(String tcNumero, brinoria.interficies.IDocumentLinea toLinea = null)
        {
            String lcSql = "";
            Boolean lbQueryOk = true;

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if ((((_oDocLin == null || string.IsNullOrWhiteSpace(_Serie)))))
            {
                lbQueryOk = false;
            }
            // The same pattern is used here, with the query coming from ObtenerQueryDepcser.
            lcSql += ObtenerQueryDepcser(eOperacionesDepcser.Actualizar, tcNumero);
            lbQueryOk = (lbQueryOk && DB.SQLExec(lcSql));
            return lbQueryOk;
        }
        #endregion

        #region Transser
        internal Boolean _ActualizarPosicionTabla_Transser(String tcNumero, brinoria.interficies.IDocumentLinea toLinea = null)
        {
            String lcSql = "";
            Boolean lbQueryOk = true;

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if ((((_oDocLin == null || string.IsNullOrWhiteSpace(_Serie)))))
            {
                lbQueryOk = false;
            }
            lcSql += ObtenerQueryTransser(eOperacionesTransser.Actualizar, tcNumero);
            lbQueryOk = (lbQueryOk && DB.SQLExec(lcSql));
            return lbQueryOk;
        }
        #endregion

        #region Transer
        internal Boolean _ActualizarPosicionTabla_Transer(String tcNumero, brinoria.interficies.IDocumentLinea toLinea = null)
        {
            String lcSql = "";
            Boolean lbQueryOk = true;

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            if ((((_oDocLin == null || string.IsNullOrWhiteSpace(_Serie)))))
            {
                lbQueryOk = false;
            }
            lcSql += ObtenerQueryTranser(eOperacionesTranser.Actualizar, tcNumero);
            lbQueryOk = (lbQueryOk && DB.SQLExec(lcSql));
            return lbQueryOk;
        }
        #endregion

        #region iOperacionesExtendidas

        /// <summary>
        /// Obtiene los datos a grabar en la linea
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        /// <param name="tcLetra"></param>
        /// <param name="tnLinea"></param>
        /// <param name="toVenser"></param>
        /// <returns></returns>
        public virtual bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref System.Data.DataTable toVenser)
        {
            // Delegates entirely to _ConsultarVenser and returns its boolean unchanged. toVenser
            // is passed by ref, so that method may replace the caller's table.
            return this._ConsultarVenser(tcEmpresa, tcNumero, tcLetra, tnLinea, ref toVenser);
        }
            #endregion
    }
}
