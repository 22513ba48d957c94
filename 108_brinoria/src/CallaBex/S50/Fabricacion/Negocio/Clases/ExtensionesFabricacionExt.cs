/*
 * Extension methods that give a production document line access to its additional records. Each
 * method builds a new ExtensionesFabricacion from the line, or from an extension type, and passes
 * the call to one of its operations, so no state carries over between calls. The field setters
 * pass a fixed eCampoDocumentLinea value, while the before-check methods pass the caller's field.
 * The deletion checks turn a negative answer into a message, either for one line or for a whole
 * AlbaranProduccion document.
 */
using brinoria.articulo;
using brinoria.interficies;
using System.Data;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
#region CONTROL_SUMA_TOTAL_LINEAS_EXTENDIDO

    public static class ExtensionesFabricacionExt
    {
        /// <summary>
        /// Actualiza Campos
        /// </summary>
        public static bool __Gestion_Delegada_Ext_Peso(this IDocLineaFabricacion toLinea, object toValue, ref string tcMensajeError)
        { return new ExtensionesFabricacion(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Peso, toValue, ref tcMensajeError); }
    /// <summary>
    /// Like Peso, each setter below differs only in the eCampoDocumentLinea value given to
    /// _Insertar. The bool result and tcMensajeError come directly from that call.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Unidades(this IDocLineaFabricacion toLinea, object toValue, ref string tcMensajeError)
    { return new ExtensionesFabricacion(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Unidades, toValue, ref tcMensajeError); }
    public static bool __Gestion_Delegada_Ext_Cajas(this IDocLineaFabricacion toLinea, object toValue, ref string tcMensajeError)
    { return new ExtensionesFabricacion(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Cajas, toValue, ref tcMensajeError); }
    public static bool __Gestion_Delegada_Ext_Talla(this IDocLineaFabricacion toLinea, object toValue, ref string tcMensajeError)
    { return new ExtensionesFabricacion(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Talla, toValue, ref tcMensajeError); }
    public static bool __Gestion_Delegada_Ext_Color(this IDocLineaFabricacion toLinea, object toValue, ref string tcMensajeError)
    { return new ExtensionesFabricacion(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Color, toValue, ref tcMensajeError); }

    /// <summary>
    /// The price setter writes the Coste field, not a field named after price.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Precio(this IDocLineaFabricacion toLinea, object toValue, ref string tcMensajeError)
    { return new ExtensionesFabricacion(toLinea)._Insertar(toLinea, eCampoDocumentLinea.Coste, toValue, ref tcMensajeError); }

    /// <summary>
    /// ACTUALIZA LOS REGISTROS DE LAS TABLAS ADICIONALES
    /// </summary>
    /// <param name="toLinea"></param>
    /// <returns></returns>
    public static bool __Update_Extendido(this IDocLineaFabricacion toLinea)
    { return new ExtensionesFabricacion(toLinea)._Update(toLinea); }

    /// <summary>
    /// ELIMINA LOS REGISTROS DE LAS TABLAS ADICIONALES
    /// </summary>
    /// <param name="toLinea"></param>
    /// <returns></returns>
    public static bool __Delete_Extendido(this IDocLineaFabricacion toLinea)
    { return new ExtensionesFabricacion(toLinea)._Delete(toLinea); }
    /// <summary>
    /// Da de baja la linea de fabricacion y todos sus registros adicionales y series o lotes
    /// </summary>
    /// <param name="toLinea"></param>
    /// <returns></returns>
    public static bool __DarDeBajaTodo(this IDocLineaFabricacion toLinea)
    {
        return true;
    }

    /// <summary>
    /// Obtiene un datatable con todos los registros adicionales que tenga la línea
    /// </summary>
    /// <param name="tdtResultados"></param>
    /// <returns></returns>
    public static bool __Obtener_Detalle(this IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
    {
        // tdtResultados is passed by ref so the callee can replace the table itself, not only fill
        // it.
        return new ExtensionesFabricacion(toLinea)._Obtener_Detalle(toLinea, ref tdtResultados);
    }

    public static bool __Gestion_Delegada_Ext_Articulo_Before_Check(this IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
    {
        return new ExtensionesFabricacion(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
    }

    /// <summary>
    /// This is the same check as the article variant. The field being tested comes from teCampo,
    /// not from the method name.
    /// </summary>
    public static bool __Gestion_Delegada_Ext_Unidades_Before_Check(this IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
    {
        return new ExtensionesFabricacion(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
    }

    public static bool __Suscripcion_Valida(this IDocLineaFabricacion toLinea, ref string toMensajeError)
    {
        return new ExtensionesFabricacion(toLinea)._Suscripcion_Valida(ref toMensajeError);
    }

    public static bool __Suscripcion_Valida(this IDocLineaFabricacion toLinea, ArticulosExtendidos.eTipoExtension teTipo, ref string toMensajeError)
    {
        // This overload ignores toLinea and builds the checker from the extension type alone, so
        // the result does not depend on any line's data.
        return new ExtensionesFabricacion(teTipo)._Suscripcion_Valida(ref toMensajeError);
    }

    public static bool __Comprobaciones_Borrado_Extendido(this IDocLineaFabricacion toLinea, out string tcMensajeError)
    {
        // The out parameter has to be assigned before any return. The else branch below assigns
        // the same empty value again.
        tcMensajeError = "";
        bool lbOk = new ExtensionesFabricacion(toLinea)._Se_Puede_Borrar(toLinea);

        if (!lbOk)
        {
            // Series take priority over lots when choosing the message, so a line that uses both
            // reports series.
            if (toLinea._UsaSeries)
                tcMensajeError = "Esta línea contiene información de series que no puede ser borrada";
            else if (toLinea._UsaLotes)
                tcMensajeError = "Esta línea contiene información de lotes que no puede ser borrada";
            else
                tcMensajeError = "Esta línea contiene información que no puede ser borrada";
        }
        else
            tcMensajeError = "";
        return lbOk;
    }

    public static bool __Comprobaciones_Borrado_Extendido(this CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion toDocumento, ref string tcMensajeError)
    {
        bool lbOk = true;
        // Only lines with _UsaSeries are checked. Lines that use only lots, or neither, never
        // reach the line-level check.
        foreach (IDocLineaFabricacion loLinea in toDocumento._Detalle._Items)
        {
            if (loLinea._UsaSeries)
            {
                // The out argument overwrites tcMensajeError on each checked line. A run that
                // finds no failure leaves it empty if any series line was seen, and leaves the
                // caller's text unchanged if none was.
                lbOk = lbOk && loLinea.__Comprobaciones_Borrado_Extendido(out tcMensajeError);

                if (!lbOk)
                {
                    // The line-level text is replaced by one that names the article. The break
                    // stops at the first failing line, so only that article is reported.
                    tcMensajeError = string.Format("El documento contiene series del artículo {0} con operaciones posteriores. ", loLinea._Articulo);
                    break;
                }
            }
        }
        // The result is true when the document has no series lines or when every series line
        // passes.
        return lbOk;
    }

    public static bool __ObtenerCosteLineaDesdeExtensiones(this IDocLineaFabricacion toLinea)
    {
        return new ExtensionesFabricacion(toLinea)._ObtenerCosteLinea(toLinea);
    }

    /// <summary>
    /// deshacerCierre is passed on unchanged and is false by default.
    /// </summary>
    public static bool __OperacionesDeCierreDesdeExtensiones(this IDocLineaFabricacion toLinea, bool deshacerCierre = false)
    {
        return new ExtensionesFabricacion(toLinea)._OperacionesDeCierre(toLinea, deshacerCierre);
    }

    public static bool __ComprobarAperturaPermitidaExtensiones(this IDocLineaFabricacion toLinea, bool hayFormulario = false)
    {
        // hayFormulario is passed on unchanged and is false by default.
        return new ExtensionesFabricacion(toLinea)._SePuedeAbrir(toLinea, hayFormulario);
    }
}

#endregion
}
