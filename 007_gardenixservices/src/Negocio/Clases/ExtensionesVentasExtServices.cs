/*
 * Extension methods on a sales document line. Each one builds a fresh VentasExtendidasServices for
 * the line and forwards to its matching method, so that class and its constructor decide what is
 * done: delete, detail, showing units, or checking an article change. No state is kept between
 * calls.
 */
using gardenix.services.Negocio.Clases;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using System.Data;

namespace gardenix.services.Negocio.Clases
{
    public static class ExtensionesVentasExtServices
    {
        public static bool __Delete_Extendido(this IDocVentaLin toLinea, bool tlAbono)
        {
            return new VentasExtendidasServices(toLinea)._Delete(toLinea, tlAbono);
        }

        public static bool __Obtener_Detalle(this IDocVentaLin toLinea, ref DataTable tdtResultados)
        {
            VentasExtendidasServices loVentasExtendidas = new VentasExtendidasServices(toLinea);
            return loVentasExtendidas._Obtener_Detalle(toLinea, ref tdtResultados);
        }


        public static bool __Show(this IDocVentaLin toLinea, object toValue)
        {
            string tcMensajeError = string.Empty;
            VentasExtendidasServices loVentasExtendidas = new VentasExtendidasServices(toLinea);
            // The field is fixed to units and no restrictions are passed. Any error message
            // written by the handler is dropped, so callers only see the boolean.
            return loVentasExtendidas._Show(toLinea, CampsDocVentaLin.Unidades, toValue, null, ref tcMensajeError);
        }

        public static bool __Gestion_Delegada_Ext_Articulo_Before_Check(this IDocVentaLin toLinea, CampsDocVentaLin teCampo, object toValue, ref string tcMensajeError)
        {
            VentasExtendidasServices loVentasExtendidas = new VentasExtendidasServices(toLinea);
            return loVentasExtendidas._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
        }
    }
}
