/*
 * Builds a new dictionary of named line styles for purchase-document lines. Each style pairs two
 * colours with a Spanish description and is keyed by its _Nombre. Nine styles are added on every
 * call. A tenth, LoteNavidad, depends on a global variable read at call time. Each call creates
 * new style objects, so callers get their own dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using brinoria.@global;
using brinoria.objetos;

namespace brinoria.docscompra.UserControls
{
    public static class EstilosLineasCompra
    {
        /// <summary>
        /// Keys come from each style's _Nombre, so Dictionary.Add would throw ArgumentException if
        /// two styles shared a name; the names used here are all distinct.
        /// </summary>
        public static Dictionary<string, ewEstiloLineaVenta> _EstilsLiniesVenda()
        {
            var estilos = new Dictionary<string, global::brinoria.objetos.ewEstiloLineaVenta>();
            global::brinoria.objetos.ewEstiloLineaVenta estilo = new global::brinoria.objetos.ewEstiloLineaVenta("Comentario", System.Drawing.SystemColors.Window, System.Drawing.Color.Blue, "Línea de comentario");
            estilos.Add(estilo._Nombre, estilo);

            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("ConSerie", System.Drawing.Color.PaleGreen, System.Drawing.SystemColors.ControlText, "Línea con todas las series de artículo");
            estilos.Add(estilo._Nombre, estilo);

            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("SinSerie", System.Drawing.Color.Salmon, System.Drawing.SystemColors.ControlText, "Línea sin ninguna serie de artículo");
            estilos.Add(estilo._Nombre, estilo);

            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("AlgunaSerie", System.Drawing.Color.Moccasin, System.Drawing.SystemColors.ControlText, "Línea a la que le faltan series de artículo");
            estilos.Add(estilo._Nombre, estilo);

            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("Negativa", System.Drawing.SystemColors.Window, System.Drawing.Color.Red, "Línea negativa");
            estilos.Add(estilo._Nombre, estilo);

            // FromArgb(0, 128, 0) gives an opaque colour, with alpha 255, red 0, green 128 and
            // blue 0.
            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("Invitacion", System.Drawing.Color.WhiteSmoke, System.Drawing.Color.FromArgb(0, 128, 0), "Línea invitación");
            estilos.Add(estilo._Nombre, estilo);

            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("Servidas", System.Drawing.Color.LightGreen, System.Drawing.SystemColors.ControlText, "Línea pedido totalmente servida");
            estilos.Add(estilo._Nombre, estilo);

            // The three-argument FromArgb always yields full alpha, so this colour and the ones
            // below are opaque.
            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("Reservado", System.Drawing.Color.FromArgb(255, 255, 185), System.Drawing.SystemColors.ControlText, "Línea reservada");
            estilos.Add(estilo._Nombre, estilo);

            estilo = new global::brinoria.objetos.ewEstiloLineaVenta("Entregado", System.Drawing.Color.FromArgb(192, 255, 255), System.Drawing.SystemColors.ControlText, "Línea entregada");
            estilos.Add(estilo._Nombre, estilo);

            // The gift hamper style is added only when the wl_torbetro variable converts to false, so
            // callers must not assume the LoteNavidad key exists.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                // Reached when the variable converts to false, including when it is null, since
                // Convert.ToBoolean returns false for null. A string other than "true" or "false"
                // (any case) throws FormatException at the check instead.
                estilo = new global::brinoria.objetos.ewEstiloLineaVenta("LoteNavidad", System.Drawing.Color.FromArgb(210, 233, 255), System.Drawing.SystemColors.ControlText, "Línea que contiene lotes de navidad");
                estilos.Add(estilo._Nombre, estilo);
            }

            // The dictionary holds 10 entries when the variable converts to false and 9 when it
            // converts to true.
            return estilos;
        }
    }
}
