/*
 * Moves a serial number (serie) between the origin and destination warehouses of a stock-transfer
 * document line, and handles the series-list callbacks for that line. Transfer and cancel each
 * build one SQL batch from the COMPRAS, hisserie, TRASPSER and MODELO query builders and run it
 * with a single DB.SQLExec call. The query builders read the line from the shared _oDocLin field,
 * so that field must hold the right line before any query is built. The save and delete-by-serie
 * callbacks create new instances bound to a serie and a line, then call transfer or cancel on
 * them. When the units are edited, _Show opens the series list and sets the line's units to the
 * number of series entered.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.serie.Forms;
using brinoria.@global;
using brinoria.db;

namespace brinoria.serie
{
    /// <summary>
    /// Stock-transfer variant of Montaje; it also acts as the stock extension and the series-list
    /// operator for transfer lines.
    /// </summary>
    public class MontajeDocStockTraspaso : Montaje, IStockExt, ILinVenDetOperable
    {
        #region Constructores

        public MontajeDocStockTraspaso() : base() { }

        public MontajeDocStockTraspaso(string tcSerie, IDocumentLinea toDocVentaLin = null) : base(tcSerie, toDocVentaLin) { }

        #endregion

        #region IStockExt implementation + Miembros públicos

        /// <summary>
        /// Cancela el traspaso de serie entre los almacenes establecidos en la línea del documento, si no se pasa por parámetro una línea tomará la actual.
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public bool _Cancelar_Traspaso_Serie(IDocumentLinea toLinea = null)
        {
            string query = "";

            // A passed line replaces _oDocLin for this call and for later query builds on this
            // instance; with no argument, the line given at construction is used.
            if(toLinea != null)
            {
                _oDocLin = toLinea;
            }
            // COMPRAS and MODELO go back to the origin warehouse only when _UltimoMovimiento is
            // true for this line. Otherwise only the history and TRASPSER rows are undone, and the
            // warehouse recorded for the serie is left as it is.
            bool lUltimoMovimiento = _UltimoMovimiento(_oDocLin, "M");
            if (lUltimoMovimiento)
            {
                // Alta sets COMPRAS.ALMACEN back to the line's origin warehouse.
                query += ObtenerQueryCompras(eOperacionesCompras.Alta);
            }
            query += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Cancelar_Traspaso, 0, "", "", false);            
            query += ObtenerQueryTraspser(eOperacionesTraspser.Borrar);
            if (lUltimoMovimiento)
            {
                query += ObtenerQueryModelos(eOperacionesModelos.Alta);
            }
            // The whole concatenated batch goes in one call, and its result is this method's
            // result.
            return DB.SQLExec(query);
        }

        public bool _Traspasar_Serie(IDocumentLinea toLinea = null)
        {
            string query = "";

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            } 
            // Baja moves COMPRAS.ALMACEN to the destination warehouse. MODELO gets the same change
            // at the end of the batch.
            query += ObtenerQueryCompras(eOperacionesCompras.Baja);
            query += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Crear_Traspaso, 0, "", "", false);
            query += ObtenerQueryTraspser(eOperacionesTraspser.Insertar);
            query += ObtenerQueryModelos(eOperacionesModelos.Baja);
            return DB.SQLExec(query);
        }

        /// <summary>
        /// Builds an UPDATE of COMPRAS for the serie. Here the variable named query holds the
        /// chosen warehouse, not SQL. USUARIO is stamped as user#machine#OS user, with the first
        /// two upper-cased; for example "admin", "pc1" and "Op" give "ADMIN#PC1#Op".
        /// </summary>
        protected internal override string ObtenerQueryCompras(eOperacionesCompras teOperacion)
        {
            string query, cAlmacenEnCompras, cAlmacenEnCompras_Destino, cUsuario;
            query = cAlmacenEnCompras = cAlmacenEnCompras_Destino = string.Empty;
            cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper()
                            + "#" + Environment.MachineName.Trim().ToUpper()
                            + "#" + Environment.UserName.Trim();

            cAlmacenEnCompras = ((IDocStockLinea)_oDocLin)._Almacen;
            cAlmacenEnCompras_Destino = ((IDocStockLinea)_oDocLin)._AlmacenDestino;

            // An operation other than Baja or Alta leaves the warehouse as an empty string before
            // it reaches DB.SQLString.
            switch (teOperacion)
            {
                case eOperacionesCompras.Baja:
                    query = cAlmacenEnCompras_Destino;
                    break;

                case eOperacionesCompras.Alta:
                    query = cAlmacenEnCompras;
                    break;
            }            

            // The UPDATE is returned as built, without going through
            // ExtensionesSerie.__ToConcatenableQuery, unlike ObtenerQueryModelos.
            return "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET " +
                "ALMACEN = " + DB.SQLString(query) + ", " +
                "USUARIO= " + DB.SQLString(cUsuario) + " " + 
                "WHERE SERIE = " + DB.SQLString(_Serie);
        }

        /// <summary>
        /// Chooses the warehouse the same way as ObtenerQueryCompras (Baja gives the destination,
        /// Alta the origin), and updates the MODELO row whose CODIGO equals the serie.
        /// </summary>
        protected internal string ObtenerQueryModelos(eOperacionesModelos teOperacion)
        {
            string query, cAlmacenEnCompras, cAlmacenEnCompras_Destino, cAlmacen;
            query = cAlmacenEnCompras = cAlmacenEnCompras_Destino = cAlmacen = string.Empty;

            cAlmacenEnCompras = ((IDocStockLinea)_oDocLin)._Almacen;
            cAlmacenEnCompras_Destino = ((IDocStockLinea)_oDocLin)._AlmacenDestino;

            switch (teOperacion)
            {
                case eOperacionesModelos.Baja:
                    cAlmacen = cAlmacenEnCompras_Destino;
                    break;

                case eOperacionesModelos.Alta:
                    cAlmacen = cAlmacenEnCompras;
                    break;
            }
  
            query += "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + "  SET " +
                "ALMACEN = " + DB.SQLString(cAlmacen) + " " +
                "WHERE CODIGO = " + DB.SQLString(_Serie);

            // Wrapped so the text can be appended to the other builders' output in one batch.
            return ExtensionesSerie.__ToConcatenableQuery(query);
        }

        #endregion

        #region Miembros Heredados

        /// <summary>
        /// Cambiado para comprobar que la hisserie es del traspaso de serie.
        /// </summary>
        /// <param name="tdtHisserie"></param>
        /// <param name="tlIncluirModificaciones"></param>
        /// <param name="obedecerIgnorar"></param>
        /// <returns></returns>
        public override bool _ConsultarHisserie(ref DataTable tdtHisserie, bool tlIncluirModificaciones = false, bool obedecerIgnorar = false)
        {
            // The base query always runs with modifications included, whatever
            // tlIncluirModificaciones says. Only the first returned row is checked for the
            // transfer marker, and the check ignores case. If there are no rows or no observa
            // column, the base result is returned unchanged.
            bool tlRetorno = false;

            //Primero obtenemos la hisserie manualmente, incluyendo las secundarias:
            tlRetorno = base._ConsultarHisserie(ref tdtHisserie, true, obedecerIgnorar);
            //Luego la comprobamos, que solo debe haber una.
            if (tlRetorno && tdtHisserie.Rows.Count > 0 && tdtHisserie.Columns.Contains("observa"))
            {
                tlRetorno = tdtHisserie.Rows[0]["observa"].ToString().ToLower().Contains("traspaso serie almacén");
            }
            return tlRetorno;
        }
        

        /// <summary>
        /// The article comes from _oDocLin and not from a parameter. The line is matched against
        /// tnLinea, and tcLetra plays no part in the filter.
        /// </summary>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toVenser)
        {
            string cSQL = string.Empty;
            return DB.SQLExec(
                cSQL = "SELECT EMPRESA, ALBARAN, ARTICULO, EMPRESA, LINEA, MODELO, NUMERO, SERIE, LOTE, UBICA, UBIDEST, FECHALOG  FROM " + DB.SQLDatabase("GESTION", "TRASPSER") +
                " WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " AND ALBARAN  = " + DB.SQLString(tcNumero) + " AND ARTICULO   = " + DB.SQLString(_oDocLin._Articulo) +
                " AND LINEA   = " + DB.SQLString(tnLinea),
                ref toVenser);
        }

        #endregion

        #region Operaciones de stock

        /// <summary>
        /// Borra los registros de la traspaso de serie de una línea
        /// </summary>
        /// <param name="toLinea"></param>
        private bool _Eliminar_Series_Traspaso(IDocStockLinea toLinea)
        {
            // Loads every series row attached to the line, then deletes that loaded set.
            LinVenDet<LinVenDetSeriesMontajes>  loSeries = new LinVenDet<LinVenDetSeriesMontajes>();
            loSeries._Lineas = toLinea;
            loSeries._Load();
            return loSeries._Delete();
        }

        public bool _Delete(IDocStockLinea toLinea)
        {
            return _Eliminar_Series_Traspaso(toLinea);
        }

        /// <summary>
        /// Acts only on the Unidades field; any other field returns false and does nothing.
        /// </summary>
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool tlRetorno = false;
            if (teCampo == eCampoDocumentLinea.Unidades)
            {
                //Buscar series:
                LinVenDet<LinVenDetSeriesMontajes> loSeries = new LinVenDet<LinVenDetSeriesMontajes>();
                loSeries._Lineas = toLinea;
                loSeries._Load();
                loSeries._Show();
                // The sign follows the line's units. For example, units of -3 with two non-empty
                // codes entered gives a total of -2.
                int lnMultiplicadorSigno = 1;
                if (toLinea._Unidades < 0)
                {
                    lnMultiplicadorSigno = -1;
                }
                decimal lnTotal = (lnMultiplicadorSigno * loSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)));
                // The line is rewritten through _UpdateSilent only when its units differ from the
                // counted total. Old and new values both carry that total.
                if (toLinea._Unidades != lnTotal)
                {
                    Dictionary<string, object> loPropiedad = new Dictionary<string, object>();
                    ewCampo loCampo = new ewCampo();
                    loCampo._OldVal = loCampo._NewVal = lnTotal;
                    loPropiedad.Add("_nUnidades", loCampo);
                    toLinea._UpdateSilent(loPropiedad);
                }
                // Returns true even when an error message is present; the caller reads the message
                // from tcMensajeError.
                tcMensajeError = _Error_Message;
                tlRetorno = true;
            }
            return tlRetorno;
        }

        public bool _Update(IDocStockLinea toLinea)
        {
            bool tlRetorno = true; //ATENCIÓN: debe devolver verdadero siempre, si hay error ya se le pone el mensaje al método _Show.
            return tlRetorno;
        }

        /// <summary>
        /// Always allows deletion here. The method is virtual, so subclasses can add their own
        /// rules.
        /// </summary>
        public virtual bool _Se_Puede_Borrar(IDocStockLinea toLinea)
        {
            bool tlRetorno = true;

            return tlRetorno;
        }

        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            string cSQL = string.Empty;
            // Each TRASPSER row for the line becomes one detail row with 1 or -1 units, depending
            // on the sign of the line's units, and 0 weight. For example, a line with -2 units
            // yields rows of -1 each.
            return DB.SQLExec(
                "SELECT SERIE AS CODIGO, " +
                        (toLinea._Unidades >= 0 ? "1" : "-1") + " AS UNIDADES, " +
                        "0 AS PESO FROM " + DB.SQLDatabase("GESTION", "TRASPSER") +
                        " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                         " AND ALBARAN  = " + DB.SQLString(toLinea._Numero) +
                         " AND ARTICULO = " + DB.SQLString(toLinea._Articulo) +
                         " AND LINEA   = " + DB.SQLString(toLinea._LineaReal)
                , ref tdtResultados);
        }

        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            bool tlRetorno = true;
            // Only a change of article is refused; edits to every other field are allowed. The
            // compare is culture-sensitive and case-sensitive, so a change of case alone counts as
            // a different article.
            if (teCampo == eCampoDocumentLinea.Articulo)
            {
                if (String.Compare(toLinea._Articulo, (string)toValue) != 0)
                {
                    tlRetorno = false;
                    tcMensajeRespuesta = "No se permite modificar el artículo, trabaja con series. " + Environment.NewLine + "Pruebe a borrar el artículo e introducir uno de nuevo.";
                }
            }
            return tlRetorno;
        }


        /// <summary>
        /// Consulta los datos de las series traspasadas en el documento, filtrando por artículo y la línea.
        /// </summary>
        /// <param name="toLinea"></param>
        /// <param name="tdtDatos"></param>
        /// <param name="tlFiltrarLineas"></param>
        /// <returns></returns>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string cSQL = string.Empty;
            bool tlRetorno = false;

            // A null line returns false without running any query.
            if(toLinea == null)
            {
                return tlRetorno;
            }

            cSQL = "SELECT EMPRESA, ALBARAN, ARTICULO, EMPRESA, LINEA, MODELO, NUMERO, SERIE, LOTE, UBICA, UBIDEST, FECHALOG  FROM " + DB.SQLDatabase("GESTION", "TRASPSER") +
                " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                " AND ALBARAN  = " + DB.SQLString(toLinea._Numero);
            
            var lcArticulo = toLinea._Articulo;
            // If the line has no article, this instance's _Articulo is used instead, and it is
            // first looked up from _Codigo when it is blank too.
            if (string.IsNullOrWhiteSpace(lcArticulo))
            {
                if (string.IsNullOrWhiteSpace(_Articulo))
                {
                    _Obtener_Articulo(_Codigo);
                }
                lcArticulo = _Articulo;
            }
            cSQL = cSQL + " AND ARTICULO   = " + DB.SQLString(lcArticulo);
            // With tlFiltrarLineas false, the query returns every line of that article in the
            // document.
            if(tlFiltrarLineas)
            {
                cSQL = cSQL + " AND LINEA   = " + DB.SQLString(toLinea._LineaReal);
            }
            if(!string.IsNullOrWhiteSpace(tcSerie))
            {
                cSQL = cSQL + " AND SERIE   = " + DB.SQLString(tcSerie);
            }

            tlRetorno = DB.SQLExec(cSQL, ref tdtDatos);
            return tlRetorno;
        }

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            // Always returns false and leaves the list untouched.
            return false;
        }

        /// <summary>
        /// The checks run in order: the serie must belong to the line's article, it must sit in the
        /// line's origin warehouse, and it must be available. A null availability means the serie
        /// was not found. For a return (abono) the serie must be unavailable, and otherwise it must
        /// be available.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? tlDisponible = null;
            MontajeInfo loSerie = new MontajeInfo(tcValor);
            if (!loSerie._ValidarArticulo(toLinea))
            {
                tcMensaje = String.Format("La serie introducida no pertenece al artículo de la línea.{0}Serie: {1}", Environment.NewLine, tcValor);
                return false;
            }
            // String != compares values, so the check needs an exact, case-sensitive match between
            // warehouse codes.
            if (toLinea._Almacen != loSerie._Almacen)
            {
                tcMensaje = String.Format("La serie {0} está asignada al almacén {1}, no se puede traspasar.", loSerie._Codigo.Trim(), loSerie._Almacen);
                return false;
            }
            
            tlDisponible = loSerie._Disponible;
            if (tlDisponible != null)
            {
                if (tlAbono)
                {
                    if (tlDisponible == false)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "La serie introducida no está dada de baja.";
                        return false;
                    }
                }
                else
                {
                    if (tlDisponible == true)
                    {
                        return true;
                    }
                    else
                    {
                        tcMensaje = "La serie introducida está dada de baja.";
                        return false;
                    }
                }
            }
            else
            {
                tcMensaje = "La serie introducida no existe.";
                return false;
            }
        }

        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            // Cancels the transfer through a new instance bound to the given serie and line.
            using (MontajeDocStockTraspaso loMontaje = new MontajeDocStockTraspaso(tcSerie, toLinea))
            {
                return loMontaje._Cancelar_Traspaso_Serie();
            }
        }

        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarDatos(toLinea, ref tdtDatos, true);
        }

        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            using (MontajeDocStockTraspaso loMontaje = new MontajeDocStockTraspaso(tcSerie, toLinea))
            {
                return loMontaje._Traspasar_Serie(toLinea);
            }
        }

        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            // The old serie is cancelled first, and then the new one is transferred. The transfer
            // runs even if the cancel failed, because it is evaluated before the && and not after.
            // The result is true only when both succeed.
            using (MontajeDocStockTraspaso loMontajeNew = new MontajeDocStockTraspaso(toSeries._NewVal.ToString(), toLinea))
            {
                using (MontajeDocStockTraspaso loMontajeOld = new MontajeDocStockTraspaso(toSeries._OldVal.ToString(), toLinea))
                {
                    bool lbRetorno = false;
                    lbRetorno = loMontajeOld._Cancelar_Traspaso_Serie();
                    lbRetorno = loMontajeNew._Traspasar_Serie(toLinea) && lbRetorno;

                    return lbRetorno;
                }
            }
        }

        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {

            using (MontajeDocStockTraspaso loMontaje = new MontajeDocStockTraspaso(tcSerie, toLinea))
            {
                return loMontaje._Cancelar_Traspaso_Serie(toLinea);
            }
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea)
        {
            // toPadre must be a LinVenDet<LinVenDetSeriesMontajes>, or the cast throws
            // InvalidCastException. The method returns true whatever happens in the dialog.
            new frmVentaSeriesMontajes() { _LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre }._ShowDialog();
            return true;
        }

        public bool _Show(object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            new brinoria.serie.Forms.frmVentaSeriesMontajes() { _ReadOnly = tlReadOnly, _LinVenDetSeries = (LinVenDet<LinVenDetSeriesMontajes>)toPadre }._ShowDialog();
            return true;
        }

        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // Overwrites this instance's serie before the update, so later queries built on this
            // instance use the new value.
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Traspser(tcNumero, toLinea);
        }
        #endregion
    }
}
