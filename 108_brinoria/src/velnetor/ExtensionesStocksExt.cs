using brinoria.interficies;
using brinoria.serie;
using brinoria.db;
using brinoria.lote;
using brinoria.lote.Clases;
using brinoria.enumerations;
using velnetor;

namespace velnetor
{
/// <summary>
/// Contiene los métodos de extensión de stocks para realizar una 
/// operación concreta.
/// </summary>
public static class ExtensionesStocksExt {

    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida la reserva para una 
    /// linea que involucra un peso.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Peso(this IDocStockLinea toLinea, object toValue, ref string tcMensajeError) {
        // Each call builds a new StocksExt, so the handler is looked up again on every operation.
        return new StocksExt(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Peso, toValue, ref tcMensajeError);
    }
    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida la reserva para una 
    /// linea que involucra unidades.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Unidades(this IDocStockLinea toLinea, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Unidades, toValue, ref tcMensajeError);
    }
    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida la reserva para una 
    /// linea que involucra unidades y cajas.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Cajas(this IDocStockLinea toLinea, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Cajas, toValue, ref tcMensajeError);
    }
    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida la reserva para 
    /// el cambio de talla en una
    /// linea que involucra unidades y cajas.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Talla(this IDocStockLinea toLinea, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Talla, toValue, ref tcMensajeError);
    }
    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida la reserva para 
    /// el cambio de color en una
    /// linea que involucra unidades y cajas.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Color(this IDocStockLinea toLinea, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Color, toValue, ref tcMensajeError);
    }

    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida la reserva para 
    /// el cambio de coste en una
    /// linea que involucra unidades y cajas.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Coste(this IDocStockLinea toLinea, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Coste, toValue, ref tcMensajeError);
    }

    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida al actualizar un artículo, 
    /// unidades, caja...
    /// </summary>
    public static bool __Update_Extendido(this IDocStockLinea toLinea) {
        return new StocksExt(toLinea)._Update(toLinea);
    }

    /// <summary>
    /// Actualiza una involucración del stock.
    /// Delega en la funcionalidad extendida al borrar el artículo ,
    /// unidades, caja...
    /// </summary>
    public static bool __Delete_Extendido(this IDocStockLinea toLinea) {
        return new StocksExt(toLinea)._Delete(toLinea);
    }
    /// <summary>
    /// Elimina la linea seleccionada.
    /// Delega en la funcionalidad de series la utilizacion 
    /// para un stock inicial
    /// </summary>
    public static bool __DarDeBajaTodo(this IDocStockLinea toLinea) {
        // si es un stock inicial con series,
        // se dan de baja las series del documento
        if (toLinea is StockINI.ArticuloStockINI && toLinea._UsaSeries) {
            using (Serie oSerie = new Serie()) {
                // Takes series dated on or before the line date, excluding those marked with
                // deposit 'D'.
                string wherefinal = " AND FECHA <= " + DB.SQLString(toLinea._Fecha);
                wherefinal += " AND DEPOSITO != 'D' ";

                System.Data.DataTable dt = oSerie._Obtener_Series(toLinea._Articulo, false, "", "", toLinea._Almacen, null, wherefinal);

                if (dt.Rows.Count > 0) {
                    OperationBroker oOpBroker = new OperationBroker();
                    // Every matching series is queued first, then all are executed in a single
                    // batch.
                    foreach (System.Data.DataRow dr in dt.Rows) {
                        // stock inicial sin la serie en cuestión
                        var serieExclusion = new BajaStockInicialOp(new Serie(dr["serie"].ToString().TrimEnd()
                                                                     , toLinea));
                        oOpBroker._AddOperacion(serieExclusion);
                    }
                    oOpBroker._EjecutarOperaciones();
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Devuelve si las unidades automáticas del documento son correctas.
    /// </summary>
    public static bool __UnidadesCorrectas(this IDocStockLinea toLinea) {
        // For automatic initial stock, the line units must equal the series or lots counted; for
        // example 5 units with 4 series registered returns false.
        if (toLinea is StockINI.ArticuloStockINI && ((StockINI.ArticuloStockINI)toLinea)._Automatico) {
            // Series take priority over lots when a line has both flags.
            if (toLinea._UsaSeries) {
                decimal wiUnidades = SerieDocStockInicial._RecuentoSeriesAltaLinea(toLinea);
                if (toLinea._Unidades != wiUnidades)
                    return false;
            }
            else if (toLinea._UsaLotes) {
                decimal wiUnidades = LoteDocStockINI._RecuentoLotesLinea(toLinea);
                if (toLinea._Unidades != wiUnidades)
                    return false;
            }
        }

        // For inventory lines this checks only whether series or lots exist, not whether the
        // counts match.
        if (toLinea is StockInventario.ArticuloStockInventario) {
            if (toLinea._UsaSeries) {
                //Si no tiene/tenia series el articulo, todo vale
                return SerieDocStockInventario._ExisteSeriesLinea(toLinea);
            }
            else if (toLinea._UsaLotes) {
                return LoteDocStockInventario._ExisteLotesLinea(toLinea);
            }
        }

        return true;
    }

    /// <summary>
    /// Obtiene los detalles de las lineas de los stocks para un calculo extendido
    /// </summary>
    public static bool __Obtener_Detalle(this IDocStockLinea toLinea, ref System.Data.DataTable tdtResultados) {
        return new StocksExt(toLinea)._Obtener_Detalle(toLinea, ref tdtResultados);
    }

    /// <summary>
    /// Indica si validar gestión delegada en el Check (Folio 32-486.0)en esta operacion
    /// </summary>
    /// <param name="toLinea">Línea con los datos</param>
    /// <param name="teCampo">Tipo de cálculo o modificación de unidades a realizar</param>
    /// <param name="toValue">Valor del campo a recibir</param>
    /// <param name="tcMensajeError">Sitio donde guardar cualquier error producido</param>
    public static bool __Gestion_Delegada_Ext_Articulo_Before_Check(this IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
    }
    /// <summary>
    /// Indica si validar gestión delegada en el Check (Folio 32-486.0)en esta operacion
    /// </summary>
    /// <param name="toLinea">Línea con los datos</param>
    /// <param name="teCampo">Tipo de cálculo o modificación de unidades a realizar</param>
    /// <param name="toValue">Valor del campo a recibir</param>
    /// <param name="tcMensajeError">Sitio donde guardar cualquier error producido</param>
    public static bool __Gestion_Delegada_Ext_Unidades_Before_Check(this IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
    }
    /// <summary>
    /// Indica si validar gestión delegada en el Check (Folio 32-486.0) en esta operacion
    /// </summary>
    /// <param name="toLinea">Línea con los datos</param>
    /// <param name="teCampo">Tipo de cálculo o modificación de unidades a realizar</param>
    /// <param name="toValue">Valor del campo a recibir</param>
    /// <param name="tcMensajeError">Sitio donde guardar cualquier error producido</param>
    public static bool __Gestion_Delegada_Ext_Valoracion_Before_Check(this IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError) {
        return new StocksExt(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
    }

    /// <summary>
    /// Comprueba si la línea tiene alguna restricción para poder ser
    /// borrada
    /// </summary>
    /// <param name="toLinea">Línea con los datos</param>
    /// <param name="tcMensajeError">Sitio donde guardar cualquier error producido</param>
    public static bool __Comprobaciones_Borrado_Extendido(this IDocStockLinea toLinea, out string tcMensajeError) {
        // On success the message is cleared; on failure it names series first, then lots, then a
        // generic reason.
        bool wlOk = new StocksExt(toLinea)._Se_Puede_Borrar(toLinea);

        if (wlOk) {
            tcMensajeError = "";
            return wlOk;
        }

        if (toLinea._UsaSeries) {
            tcMensajeError = "Esta línea contiene información de series que no puede ser borrada";
        }
        else if (toLinea._UsaLotes) {
            tcMensajeError = "Esta línea contiene información de lotes que no puede ser borrada";
        }
        else {
            tcMensajeError = "Esta línea contiene información que no puede ser borrada";
        }

        return wlOk;
    }

    /// <summary>
    /// Comprueba si el documento tiene alguna restricción para poder ser
    /// borrado
    /// </summary>
    /// <param name="toDocumento">Documento de inventario</param>
    /// <param name="tcMensajeError">Sitio donde guardar cualquier error producido</param>
    public static bool __Comprobaciones_Borrado_Extendido(this velnetor.StockInventario toDocumento, ref string tcMensajeError) {
        bool wlOk = true;

        // Only lines that use series are checked; the first failure stops the loop and replaces
        // the message with one that names the article.
        foreach (IDocStockLinea wLinea in toDocumento._Lineas) {
            if (wLinea._UsaSeries) {
                wlOk = wlOk && wLinea.__Comprobaciones_Borrado_Extendido(out tcMensajeError);
                if (!wlOk) {
                    tcMensajeError = string.Format("El documento contiene series del artículo {0} con operaciones posteriores. "
                                                    , wLinea._Articulo);
                    break;
                }
            }
        }

        return wlOk;
    }
}
}
