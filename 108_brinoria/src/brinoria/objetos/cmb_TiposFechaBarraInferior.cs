/*
 * Property-grid drop-down that lists the Description text of each TiposFechaBarraInferior value in
 * declaration order: No, Fecha, Hora, Fecha y hora.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.objetos.Widgets;
using brinoria.functions;

namespace brinoria.objetos
{
    public class cmb_TiposFechaBarraInferior : cmb_List
    {
        #region TiposFechaBarraInferior

        /// <summary>
        /// The Description attributes, not the member names, supply the text shown, so FechaYHora
        /// appears as "Fecha y hora".
        /// </summary>
        internal enum TiposFechaBarraInferior
        {
            [Description("No")]
            No,
            [Description("Fecha")]
            Fecha,
            [Description("Hora")]
            Hora,
            [Description("Fecha y hora")]
            FechaYHora,
        }

        #endregion TiposFechaBarraInferior

        public override List<String> _CargarDatos(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                List<String> datos = new List<string>();
                foreach (TiposFechaBarraInferior value in Enum.GetValues(typeof(TiposFechaBarraInferior)))
                {
                    datos.Add(FUNCTIONS._GetEnumDescription(value));
                }
                return datos;
            }
            // Without an instance and a property descriptor in the context, the list comes from
            // the base cmb_List instead.
            return base._CargarDatos(context);
        }
    }
}
