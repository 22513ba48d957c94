using brinoria.ewbase;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.interficies;
using brinoria.serie.Forms;
using velnetor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.serie
{
    /// <summary>
    /// SERIE DE STOCK - TRASPASO - GESTION
    /// </summary>
    public class SerieDocStockTraspaso : Serie, IStockExt, ILinVenDetOperable
    {
        #region "cStock_Insertar"

        public SerieDocStockTraspaso() { }

        public SerieDocStockTraspaso(string tcSerie, IDocumentLinea toDocVentaLin = null)
            : base(tcSerie, toDocVentaLin) { }

        /// <summary>
        /// Anular traspaso de series
        /// </summary>
        /// <returns></returns>
        public bool _Cancelar_Traspaso_Serie(IDocumentLinea toLinea = null)
        {
            string lcQuery = "";

            if (toLinea != null)
                _oDocLin = toLinea;

            // Only when _UltimoMovimiento returns true is the serial's COMPRAS warehouse put back
            // to the line's source warehouse. Otherwise only the history entry and the TRASPSER
            // row are handled, and the current warehouse stays as it is.
            if (_UltimoMovimiento(_oDocLin, "M"))
            {
                // The three statements are concatenated and sent in one SQLExec call. The COMPRAS
                // update, the history insert and the TRASPSER change travel together, and the
                // method returns the result of that single call.
                lcQuery += ObtenerQueryCompras(eOperacionesCompras.Alta);
                lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Cancelar_Traspaso, 0, "", "", false);
                lcQuery += ObtenerQueryTraspser(eOperacionesTraspser.Borrar, "");
            }
            else
            {
                lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Cancelar_Traspaso, 0, "", "", false);
                lcQuery += ObtenerQueryTraspser(eOperacionesTraspser.Borrar, "");
            }

            return DB.SQLExec(lcQuery);
        }

        /// <summary>
        /// Traspasar series entre almacenes
        /// </summary>
        /// <returns></returns>
        public bool _Traspasar_Serie(IDocumentLinea toLinea = null)
        {
            string lcQuery = "";

            if (toLinea != null)
                _oDocLin = toLinea;

            // Baja is what moves the serial to the destination warehouse. See ObtenerQueryCompras,
            // where Baja maps to _AlmacenDestino and Alta maps back to _Almacen.
            lcQuery += ObtenerQueryCompras(eOperacionesCompras.Baja);
            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.Stock_Crear_Traspaso, 0, "", "", false);
            lcQuery += ObtenerQueryTraspser(eOperacionesTraspser.Insertar, "");

            return DB.SQLExec(lcQuery);
        }

        /// <summary>
        /// Devuelve la query para modificar el almacen de la serie
        /// </summary>
        /// <param name="teOperacion"></param>
        /// <returns></returns>
        protected internal override string ObtenerQueryCompras(eOperacionesCompras teOperacion)
        {
            string lcAlmacen = "";
            string lcAlmacenTraspaso = "";
            string lcResult;
            // The user tag joins the application user, the machine and the Windows user, each
            // trimmed, with '#'. The first two are upper-cased. For example, app user "ana",
            // machine "pc01" and Windows user "Ana" give "ANA#PC01#Ana".
            string lcUsuario = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" + System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();

            // _oDocLin must be an IDocStockLinea here. The cast throws InvalidCastException for
            // any other IDocumentLinea.
            lcAlmacen = ((brinoria.interficies.IDocStockLinea)_oDocLin)._Almacen;
            lcAlmacenTraspaso = ((brinoria.interficies.IDocStockLinea)_oDocLin)._AlmacenDestino;
            
            //Seleccion de query
            switch (teOperacion)
            {
                // Baja writes the destination warehouse and Alta writes the source warehouse. A
                // transfer therefore uses Baja and a cancellation uses Alta.
                case eOperacionesCompras.Baja:
                    lcResult = lcAlmacenTraspaso;
                    break;

                case eOperacionesCompras.Alta:
                    lcResult = lcAlmacen;
                    break;

                default:
                    lcResult = "";
                    break;
            }

            // The WHERE filters only on SERIE, so every COMPRAS row with this serial code gets the
            // new warehouse and user.
            return "UPDATE " +
                   DB.SQLDatabase("COMUNES", "COMPRAS") +
                   "  SET ALMACEN = " + DB.SQLString(lcResult, 0, ' ', false) +
                   ", USUARIO= " + DB.SQLString(lcUsuario, 0, ' ', false) +
                   " WHERE SERIE = " + DB.SQLString(_Serie, 0, ' ', false);
        }

        #endregion "cStock_Insertar"

        /// <summary>
        /// [OVERRIDE] Método para consultar datos del histórico de una serie
        /// </summary>
        /// <param name="tdtHisserie">Tabla de retorno</param>
        /// <param name="tlIncluirModificaciones">[TRUE] Se incluyen los movimientos de Modificación; [FALSE] no se incluyen los movimientos de Modificación</param>
        /// <param name="obedecerIgnorar">[TRUE] incluye en los registros que no deben ser ignorados en el filtrado; [FALSE] ignoramos esta condición (Aunque también aplica la condición de si tiene estado activa)</param>
        /// <returns>[TRUE] éxito; [FALSE] error</returns>
        public override bool _ConsultarHisserie(ref DataTable tdtHisserie, bool tlIncluirModificaciones = false, bool obedecerIgnorar = false)
        {
            bool lResult = false;

            // Modifications are always requested from the base, whatever tlIncluirModificaciones
            // says. Cost-change rows are then removed by text below.
            lResult = base._ConsultarHisserie(ref tdtHisserie, true, obedecerIgnorar);
            if (lResult && tdtHisserie.Rows.Count > 0 && tdtHisserie.Columns.Contains("observa"))
            {
                // Matching rows are collected first and removed afterwards, because removing rows
                // from DataTable.Rows inside the foreach would invalidate the enumeration.
                List<DataRow> lDRows = new List<DataRow>();
                //Borramos de la tabla resultado, los que sean cambios de valores.
                foreach (DataRow item in tdtHisserie.Rows)
                {
                    if (item["observa"].ToString().ToLower().Contains("modificado coste en albaran"))
                        lDRows.Add(item);
                }
                foreach (DataRow item in lDRows)
                {
                    tdtHisserie.Rows.Remove(item);
                }
            }

            // After filtering, the call succeeds only if the first remaining history row is a
            // warehouse transfer entry. If no rows remain, the base result is returned unchanged.
            if (lResult && tdtHisserie.Rows.Count > 0 && tdtHisserie.Columns.Contains("observa"))
                lResult = tdtHisserie.Rows[0]["observa"].ToString().ToLower().Contains("traspaso serie almac\u00e9n");

            return lResult;
        }

        /// <summary>
        /// Consultar datos de series de un traspaso de albaranes.
        /// </summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcNumero">Número del documento</param>
        /// <param name="tcLetra">Letra del presupuesto</param>
        /// <param name="tnLinea">Número de linea</param>
        /// <param name="toVenser"></param>
        /// <returns></returns>
        public override bool _ConsultarDatos(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toVenser)
        {
            string lcQuery = string.Empty;

            // TRASPSER is filtered by company, document number, the current line's article and the
            // line number. tcLetra is not used in the filter.
            lcQuery += "SELECT EMPRESA, ALBARAN, ARTICULO, EMPRESA, LINEA, MODELO, NUMERO, SERIE, LOTE, UBICA, UBIDEST, FECHALOG " +
                             " FROM " + DB.SQLDatabase("GESTION", "TRASPSER") +
                             " WHERE EMPRESA = " + DB.SQLString(tcEmpresa, 0, ' ', false) +
                               " AND ALBARAN  = " + DB.SQLString(tcNumero, 0, ' ', false) +
                               " AND ARTICULO   = " + DB.SQLString(_oDocLin._Articulo, 0, ' ', false) +
                               " AND LINEA   = " + DB.SQLString(tnLinea, 0, ' ', false);

            return DB.SQLExec(lcQuery, ref toVenser);
        }

        #region "IStockExt"

        /// <summary>
        /// Elimina las series asociadas a una linea
        /// </summary>
        /// <param name="toLinea">Línea del documento</param>
        /// <returns></returns>
        private bool _Eliminar_Series_Traspaso(IDocStockLinea toLinea)
        {
            // The series detail is loaded before _Delete so that the delete works on the serials
            // actually stored for the line.
            LinVenDet<LinVenDetSeries> loLinDetSeries =
                    new LinVenDet<LinVenDetSeries>
                    {
                        _Lineas = toLinea
                    };
            loLinDetSeries._Load();
            return loLinDetSeries._Delete();
        }

        /// <summary>
        /// Elimina todas las series asociadas a la línea.
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public bool _Delete(IDocStockLinea toLinea)
        {
            bool lResult = true;
            // Deleting a line only deletes its serials through the series detail. No extra checks
            // are made here; callers are expected to use _Se_Puede_Borrar first.
            lResult = _Eliminar_Series_Traspaso(toLinea);
            return lResult;
        }

        /// <summary>
        /// Muestra el detalle de las series asociadas a la línea.
        /// </summary>
        /// <param name="toLinea">Líneas documento</param>
        /// <returns>Devuelve que se ha realizado de forma correcta el cambio</returns>
        /// 
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool lResult = false;
            switch (teCampo)
            {
                // After the grid closes, the line's units are brought in line with the number of
                // non-empty serial codes in it.
                case eCampoDocumentLinea.Unidades:
                    LinVenDet<LinVenDetSeries> loLinDetSeries = new LinVenDet<LinVenDetSeries>();
                    loLinDetSeries._Lineas = toLinea;
                    loLinDetSeries._Load();
                    loLinDetSeries._Show();

                    //Actualiza las unidades de la línea, en caso de que eliminen del grid las series.
                    int lnSigno = 1;
                    // The sign of the line's units is kept. For example, a line of -3 units with 2
                    // codes left in the grid becomes -2, and a line of 5 units with 4 codes
                    // becomes 4.
                    if (toLinea._Unidades < 0)
                        lnSigno = -1;

                    decimal ldTotal = (lnSigno * loLinDetSeries._lisCodigos.Count(loSerie => !string.IsNullOrEmpty(loSerie._Codigo)));

                    if (toLinea._Unidades != ldTotal)
                    {

                        Dictionary<string, object> lFields = new Dictionary<string, object>();
                        ewCampo lcampo = new ewCampo();
                        // Old and new values are both set to the total so that the silent update
                        // does not show up as a user change.
                        lcampo._OldVal = lcampo._NewVal = ldTotal;
                        lFields.Add("_nUnidades", lcampo);
                        toLinea._UpdateSilent(lFields);
                    }

                    tcMensajeError = _Error_Message;
                    lResult = true;

                    // With the new costing in use, the line cost is recalculated from the serials
                    // that remain after editing.
                    if (_llNuevoCalculo)
                    {
                        List<string> lcListSeries = new List<string>();
                        lcListSeries = loLinDetSeries._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo))
                           .Select(s => s._Codigo).ToList();

                        AplicarCostesEspecificosLinea(toLinea, lcListSeries, "_nCoste", true, true);

                    }

                    break;
                case eCampoDocumentLinea.Coste:

                    if (_llNuevoCalculo)
                    {
                        // Zero-unit lines are skipped, so the serials are not loaded and the
                        // specific cost is not applied.
                        if (!toLinea._Unidades.Equals(0m))
                        {
                            LinVenDet<LinVenDetSeries> loLinDetSeriesTemp = CargarDatosLinea(toLinea);
                            List<string> lcListSeries = new List<string>();
                            lcListSeries = loLinDetSeriesTemp._lisCodigos.Where(loSerie => !string.IsNullOrEmpty(loSerie._Codigo))
                               .Select(s => s._Codigo).ToList();

                            AplicarCostesEspecificosLinea(toLinea, lcListSeries, "_nCoste", true, true);
                        }
                    }
                    break;
                default:
                    break;
            }

            return lResult;
        }

        private LinVenDet<LinVenDetSeries> CargarDatosLinea(IDocStockLinea toLinea)
        {
            LinVenDet<LinVenDetSeries> loLinDetSeries = new LinVenDet<LinVenDetSeries>();
            loLinDetSeries._Lineas = toLinea;
            loLinDetSeries._Load();
            return loLinDetSeries;
        }

        /// <summary>
        /// Inserta los cambios realizados en las series asociadas a una línea
        /// </summary>
        /// <param name="toLinea">Líneas del documento</param>
        /// <returns>Devuelve que el proceso se finalizó de forma correcta</returns>
        public bool _Update(IDocStockLinea toLinea)
        {
            // Nothing is saved here. Serial changes are written one by one through the _Save_*
            // methods, so this always reports success.
            bool lResult = true;
            return lResult;
        }

        /// <summary>
        /// [Overrride] Comprobación previa a operaciones realizadas con una línea de stock
        /// </summary>
        /// <param name="toLinea"></param>
        /// <returns></returns>
        public virtual bool _Se_Puede_Borrar(IDocStockLinea toLinea)
        {
            bool llResult = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(toLinea);
            if (!llResult)
                _Error_Message = "Hay operaciones de series en curso. " + System.Environment.NewLine +
                                 "Debe esperar a que finalicen para proceder al borrado. ";


            // && short-circuits, so when a series process is still running the baja check is not
            // run at all. Only the in-progress message is set in that case. The baja check sets no
            // message of its own.
            return llResult && _Comprobaciones_Borrado_Series_Lineal(toLinea);
        }

        /// <summary>
        /// [Overrride] Metodo para el calculo de precios, series...
        /// </summary>
        /// <param name="toLinea"></param>
        /// <param name="tdtResultados"></param>
        /// <returns></returns>
        public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
        {
            string lcQuery = string.Empty;

            int lnSigno = 1;

            // Each serial returns one unit with the sign of the line, as 1 or -1, and a weight of
            // 0. The row count times the sign therefore equals the line units.
            if (toLinea._Unidades < 0) lnSigno = -1;

            lcQuery += "SELECT SERIE AS CODIGO, " + lnSigno + " AS UNIDADES, 0 AS PESO " +
                  " FROM " + DB.SQLDatabase("GESTION", "TRASPSER") +
                  " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                  " AND ALBARAN  = " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                  " AND ARTICULO = " + DB.SQLString(toLinea._Articulo, 0, ' ', false) +
                  " AND LINEA   = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false);

            return DB.SQLExec(lcQuery, ref tdtResultados);
        }

        /// <summary>
        /// [Overrride] Comprueba que la operación solicitada se permite. En este caso no se permite modificar el artículo y no se permite modificar unidades.
        /// </summary>
        /// <param name="toLinea">Líneas de detalle, líneas del documento</param>
        /// <param name="teCampo">Campo up disparado</param>
        /// <param name="toValue">Valor a informar en el campo</param>
        ///  <param name="tcMensajeRespuesta">Mensaje resultado, en caso de que no permita la modificación.</param>
        /// <returns>Retorna <see cref="bool"/>True si opera o disminuye, <see cref="bool"/>false si la operación es de aumento</returns>
        public bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {
            // Field value 0 is checked against the article. A different article string is
            // rejected, because the serials already assigned belong to the current one.
            if (teCampo == 0 && string.Compare(toLinea._Articulo, (string)toValue) != 0)
            {
                tcMensajeRespuesta = "No se permite modificar el articulo, trabaja con series. " + System.Environment.NewLine +
                                     "Pruebe a borrar el articulo e introducir uno de nuevo.";
                return false;
            }

            if (teCampo == eCampoDocumentLinea.Unidades)
            {
                //Si solicitan disminuir el numero de unidades, true.
                if (toLinea._Unidades >= 0 && (decimal)toValue >= toLinea._Unidades)
                    return true;
                //Comprobación si estan en curso las operaciones de series asociadas a la unidad...Operaciones posteriores a la.
                else if (!_Comprobaciones_Borrado_Series_Lineal(toLinea))
                {
                    tcMensajeRespuesta = "No se puede realizar la modificación porque la línea " +
                                                   "tiene asociadas series con operaciones posteriores." + System.Environment.NewLine +
                                                   System.Environment.NewLine +
                                                   "Puede realizar esta operación vaciando las series no deseadas" +
                                                   " desde el detalle de las series asociadas a la línea.  ";
                    return false;
                }
            }

            // With the new costing, only the average-price valuation (1, "P.M. Stock") is accepted. Any other
            // valuation code is rejected, while other fields pass through.
            if (teCampo == eCampoDocumentLinea.Valoracion && Convert.ToInt32(toValue) != 1 && _llNuevoCalculo)
            {
                tcMensajeRespuesta = "No se puede cambiar la valoración del artículo. El artículo trabaja con series, se informará como valor el precio medio de coste de las series asignadas en el documento." + System.Environment.NewLine + System.Environment.NewLine +
                    "Opción no disponible.";

                return false;
            }

            return true;
        }

        /// <summary>
        /// [Overrride]Permite la consulta de datos de las series asociadas al documento.
        /// </summary>
        /// <param name="toLinea">Línea del documento</param>
        /// <param name="tdtDatos">Datatable resultado</param>
        /// <param name="tlFiltrarLineas">True, devuelve las series de la línea enviada. False, devuelve las series del documento.</param>
        /// <param name="tcSerie">Serie a consultar</param>
        /// <returns>True, procesado correcto. False, error.</returns>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos, bool tlFiltrarLineas = true, string tcSerie = "")
        {
            string lcQuery = string.Empty;
            bool llResult = false;

            // A null line returns false without querying.
            if (toLinea == null)
                return llResult;

            lcQuery += "SELECT EMPRESA, ALBARAN, ARTICULO, EMPRESA, LINEA, MODELO, NUMERO, SERIE, LOTE, UBICA, UBIDEST, FECHALOG " +
                             " FROM " + DB.SQLDatabase("GESTION", "TRASPSER") +
                             " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                               " AND ALBARAN  = " + DB.SQLString(toLinea._Numero, 0, ' ', false);

            // When the line has no article, the serial's own article is used, and it is loaded
            // from _Codigo if it is not already known. Without this, ARTICULO would be compared
            // with an empty value and nothing would match.
            string lcArticulo = toLinea._Articulo;
            if (string.IsNullOrWhiteSpace(lcArticulo))
            {
                if (string.IsNullOrWhiteSpace(_Articulo))
                    _Obtener_Articulo(_Codigo);

                lcArticulo = _Articulo;
            }
            lcQuery += " AND ARTICULO   = " + DB.SQLString(lcArticulo, 0, ' ', false);

            // With tlFiltrarLineas set to false, all serials of the article in the document are
            // returned, not just those of this line.
            if (tlFiltrarLineas)
                lcQuery += " AND LINEA   = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false);

            // An empty or whitespace tcSerie adds no serial filter.
            if (!string.IsNullOrWhiteSpace(tcSerie))
                lcQuery += " AND SERIE   = " + DB.SQLString(tcSerie, 0, ' ', false);

            llResult = DB.SQLExec(lcQuery, ref tdtDatos);

            return llResult;
        }

        /// <summary>
        /// [Overrride] Si trabaja con casuisticas de series, este método trae las series prefijadas.
        /// </summary>
        /// <param name="tlisSeriesValidas">Lista donde se construye las series prefijadas.</param>
        /// <returns>True, datos válidos. False, no cargamos ninguna serie prefijada.</returns>
        public bool _ObtenerSeriesPermitidas(ref List<string> tlisSeriesValidas)
        {
            // false means there is no preset list, so any serial can be typed and is then checked
            // by _ComprobarValor.
            return false;
        }

        /// <summary>
        /// [Overrride] Realiza la comprobación pos informar una serie por grid en el proceso de linVenDetSeries.
        /// </summary>
        /// <param name="toLineaSerie">Línea resultado de la serie</param>
        /// <param name="tcValor">Serie a validar</param>
        /// <param name="tlAbono">True, es un abono. False, no es un abono</param>
        /// <param name="toLinea">Línea documento</param>
        /// <param name="tcMensaje">Mensaje resultado. En caso de que no se pueda informar la serie.</param>
        /// <returns>True, informada correctamente; False, error en la información de la serie</returns>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, String tcValor, bool tlAbono, IDocumentLinea toLinea, ref String tcMensaje)
        {
            bool? llDisponible = null;

            // The checks run in order: article, source warehouse, then availability. The first
            // failure sets tcMensaje and returns false.
            SerieInfo loSerie = new SerieInfo(tcValor);

            if (!loSerie._ValidarArticulo(toLinea))
            {
                tcMensaje = string.Format("La serie introducida no pertenece al artículo de la línea." + System.Environment.NewLine +
                                       "Serie: {0}", tcValor);
                return false;
            }

            // The serial must currently be in the line's source warehouse. A serial that was
            // already moved elsewhere cannot be transferred from this line.
            if (toLinea._Almacen != loSerie._Almacen)
            {
                tcMensaje = string.Format("La serie {0} está asignada al almacén {1}, no se puede traspasar."
                    ,loSerie._Codigo.Trim(), loSerie._Almacen);
                return false;
            }

            llDisponible = loSerie._Disponible;

            // A null _Disponible means the serial was not found. On a credit note (tlAbono) the
            // expected state is reversed, so the serial must already be de-registered.
            if (llDisponible != null)
            {
                if (!tlAbono)
                {

                    if (llDisponible == true)
                        return true;
                    else
                        tcMensaje = "La serie introducida está dada de baja.";
                }
                else
                {
                    if (llDisponible == false)
                        return true;
                    else
                        tcMensaje = "La serie introducida no está dada de baja.";
                }
            }
            else
            {
                tcMensaje = "La serie introducida no existe.";
            }

            return false;
        }

        /// <summary>
        /// [Overrride] Cancela el traspaso de la serie indicada.
        /// </summary>
        /// <param name="tcSerie">Serie a borrar</param>
        /// <param name="toLinea">Linea del documento</param>
        /// <param name="tlAbono">True, si el documento es un abono.</param>
        /// <returns>True éxito; False error</returns>
        public bool _Delete(string tcSerie, IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            bool llResult = false;
            // The new instance is bound to toLinea through its constructor, which is why the
            // cancel call needs no line argument. The instance is disposed once the call returns.
            using (SerieDocStockTraspaso loSerie = new SerieDocStockTraspaso(tcSerie, toLinea))
            {
                llResult = loSerie._Cancelar_Traspaso_Serie();
            }
            return llResult;
        }

        /// <summary>
        /// [Overrride] [SobreCargado] Obtiene la lista de las series de una línea del documento, utilizado por el transaccional de series.
        /// </summary>
        /// <param name="toLinea">Línea del documento</param>
        /// <param name="tdtDatos">Datatable resultado.</param>
        /// <returns></returns>
        public bool _ConsultarDatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            return _ConsultarDatos(toLinea, ref tdtDatos, true, "");
        }

        /// <summary>
        /// [Overrride] Traspasa la serie informada al almacén destino.
        /// </summary>
        /// <param name="tcSerie">Serie a informar</param>
        /// <param name="toLinea">Linea del documento</param>
        /// <returns>True éxito; False error</returns>
        public bool _Save_NullToValue(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            bool llResult = false;
            using (SerieDocStockTraspaso loSerie = new SerieDocStockTraspaso(tcSerie, toLinea))
            {
                llResult = loSerie._Traspasar_Serie(toLinea);
            }

            return llResult;
        }

        /// <summary>
        /// [Overrride] Cancela el traspaso de la serie anterior y traspasa la nueva serie.
        /// </summary>
        /// <param name="toSeries">Valores anterior y nuevo de la serie</param>
        /// <param name="toLinea">Linea del documento</param>
        /// <returns>True éxito; False error</returns>
        public bool _Save_ValueToValue(ewCampo toSeries, IDocumentLinea toLinea, object sender = null)
        {
            bool llResult = false;
            using (SerieDocStockTraspaso loSerieNew = new SerieDocStockTraspaso(toSeries._NewVal.ToString(), toLinea))
            {
                using (SerieDocStockTraspaso loSerieOld = new SerieDocStockTraspaso(toSeries._OldVal.ToString(), toLinea))
                {

                    //Anulamos el traspaso de la serie anterior
                    llResult = loSerieOld._Cancelar_Traspaso_Serie();
                    //Creamos el nuevo traspaso de la serie
                    llResult = loSerieNew._Traspasar_Serie(toLinea) && llResult;

                }
            }
            return llResult;
        }

        /// <summary>
        /// [Overrride] Cancela el traspaso de la serie indicada.
        /// </summary>
        /// <param name="tcSerie">Serie a cancelar el traspáso</param>
        /// <param name="toLinea">Linea del documento</param>
        /// <returns>True éxito; False error</returns>
        public bool _Save_ValueToNull(string tcSerie, IDocumentLinea toLinea, object sender = null)
        {
            bool llResult = false;
            using (SerieDocStockTraspaso loSerie = new SerieDocStockTraspaso(tcSerie, toLinea))
            {
                // This passes toLinea again, although the constructor already set it as the line.
                llResult = loSerie._Cancelar_Traspaso_Serie(toLinea);
            }

            return llResult;
        }

        /// <summary>
        /// [Overrride] Muestra la interface de asignación de series
        /// </summary>
        /// <param name="toPadre">Línea padre del detalle de series</param>
        /// <param name="toLinea">Líneas del documento</param>
        /// <returns></returns>
        public bool _Show(Object toPadre, IDocumentLinea toLinea)
        {
            frmVentaSeries lfrmVentaSeries = new frmVentaSeries();
            // toPadre must be a LinVenDet<LinVenDetSeries>, or the cast throws. The dialog is
            // modal, and true is returned whatever the user does in it.
            lfrmVentaSeries._LinVenDetSeries = ((LinVenDet<LinVenDetSeries>)toPadre);
            lfrmVentaSeries._ShowDialog();
            return true;
        }

        /// <summary>
        /// [Overrride] Muestra la interface de asignación de series.
        /// </summary>
        /// <param name="toPadre">Línea padre del detalle de series</param>
        /// <param name="tlReadOnly">True, la interface se muestra en modo solo lectura.</param>
        /// <param name="toLinea">Línea del documento.</param>
        /// <returns>True, operación correcta.</returns>
        public bool _Show(Object toPadre, bool tlReadOnly, IDocumentLinea toLinea)
        {
            frmVentaSeries lfrmVentaSeries = new frmVentaSeries();
            lfrmVentaSeries._ReadOnly = tlReadOnly;
            lfrmVentaSeries._LinVenDetSeries = ((LinVenDet<LinVenDetSeries>)toPadre);
            lfrmVentaSeries._ShowDialog();
            return true;
        }

        /// <summary>
        /// [Overrride] Si las series que manejamos se han leido en un mismo documento, es necesario llamar a este método para actualizar la posición de la serie.
        /// </summary>
        /// <param name="tcSerie">Serie a tratar y actualizar la posición</param>
        /// <param name="tcNumero">Documento al que pertenece la serie</param>
        /// <param name="toLinea">Línea del documento</param>
        /// <returns>True, exitoso o False error</returns>
        public bool _ActualizarPosicionTabla(string tcSerie, string tcNumero, IDocumentLinea toLinea)
        {
            // _Serie is set before the TRASPSER update, because the update works on the current
            // serial of this instance.
            _Serie = tcSerie;
            return _ActualizarPosicionTabla_Traspser(tcNumero, toLinea);
        }
        #endregion "IStockExt"

        /// <summary>
        /// Comprueba que no se pueda borrar el articulo con la linea en curso, porque esta en modificación (series en modificación...). También comprueba que las series no estan dadas de baja.
        /// </summary>
        /// <param name="toDocStock">Documento</param>
        /// <param name="tcMensaje">Mensaje resultado</param>
        /// <returns>True, correcto. False, error.</returns>
        public static bool _Comprobaciones_Borrado_Series(StockAlbTraspaso toDocStock, ref string tcMensaje)
        {
            bool llResult = true;
            List<string> llCodigos = new List<string>();
            //Comprobar si hay operaciones con series en curso...
            foreach (StockAlbTraspaso.ArticuloStockAlbTraspaso loLinea in toDocStock._Lineas)
            {
                if (loLinea._UsaSeries)
                {
                    // A true value here means no process is running, despite the variable's name.
                    // Lines that do not use series are skipped.
                    bool llProcesoActivo = ProcesosLinVen<LinVenDetSeries>._NoHayProcesosEnCurso(loLinea);
                    if (!llProcesoActivo)
                        tcMensaje = "Hay operaciones de series en curso. " + System.Environment.NewLine +
                                        "Debe esperar a que finalicen para proceder al borrado. ";

                    // Every line is checked, and failures do not stop the loop. That way all
                    // failing articles are gathered.
                    bool result = _Comprobaciones_Borrado_Series_Lineal(loLinea) && llProcesoActivo;
                    llResult &= result;

                    if (!result)
                        llCodigos.Add(loLinea._Articulo.TrimEnd());
                }
            }

            // On failure, the message is replaced by the failing article codes joined with ", ",
            // for example "ART1, ART2". This overwrites the in-progress text.
            if (!llResult)
                tcMensaje = string.Join(", ", llCodigos);

            return llResult;
        }

        /// <summary>
        /// Comprueba que las series de la linea no estan dadas de baja.
        /// </summary>
        /// <param name="toLinea">Línea a comprobar</param>
        /// <returns>True, correcto. False, error</returns>
        private static bool _Comprobaciones_Borrado_Series_Lineal(IDocStockLinea toLinea)
        {
            DataTable ldt = new DataTable();
            bool llResult = false;

            //Comprobar que las series no estan dadas de baja
            llResult = DB.SQLExec(
                        " SELECT COUNT(COMPRAS.EMPRESA) AS CONTA " +
                           " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "TRASPSER") +
                            " TRASPSER ON COMPRAS.SERIE = TRASPSER.SERIE " +
                        " WHERE TRASPSER.EMPRESA = " + DB.SQLString(toLinea._Empresa, 0, ' ', false) +
                            " AND TRASPSER.ALBARAN  = " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                            " AND TRASPSER.LINEA = " + DB.SQLString(toLinea._LineaReal, 0, ' ', false) + " " +
                            " AND COMPRAS.BAJA = 'S' "
                        , ref ldt);

            // The result is true only when the query succeeds and the count is 0. A failed query
            // returns false, which blocks the operation.
            if (llResult)
                llResult = Convert.ToInt32(ldt.Rows[0]["CONTA"]) == 0;

            return llResult;
        }
    }
}
