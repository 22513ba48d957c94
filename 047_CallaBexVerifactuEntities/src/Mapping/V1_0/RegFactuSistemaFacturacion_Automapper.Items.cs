using System;
using CallaBex.Verifactu.Tools;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Entities.XSDGenerated.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;

// The item converters the maps of RegFactuSistemaFacturacion_Automapper call and the tree lacked:
// the choice in a tax breakdown line and the choice in a record's chaining.
namespace CallaBex.Verifactu.Entities.Mapping.V1_0
{
    public static partial class RegFactuSistemaFacturacion_Automapper
    {
        private static object ClaveRegimen_Map(object value)
        {
            object retVal = value;

            if (value == null)
                return null;

            try
            {
                // The COM and schema value lists are declared in the same order.
                if (value.GetType() == typeof(CalificacionOperacionEnum))
                    retVal = (CalificacionOperacionType)(CalificacionOperacionEnum)value;
                else if (value.GetType() == typeof(OperacionExentaEnum))
                    retVal = (OperacionExentaType)(OperacionExentaEnum)value;
            }
            catch (Exception ex)
            {
                string msgError = "Error al mapear un objeto CalificacionOperacion u OperacionExenta. " + ex.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }

        private static object EncadenamientoItem_Map(object value)
        {
            object retVal = value;

            if (value == null)
                return null;

            try
            {
                if (value.GetType() == typeof(PrimerRegistroCadenaEnum))
                    retVal = (PrimerRegistroCadenaType)(PrimerRegistroCadenaEnum)value;
                else if (value.GetType() == typeof(EncadenamientoFacturaAnteriorCom))
                {
                    retVal = new EncadenamientoFacturaAnteriorType
                    {
                        IDEmisorFactura = ((EncadenamientoFacturaAnteriorCom)value).IDEmisorFactura,
                        NumSerieFactura = ((EncadenamientoFacturaAnteriorCom)value).NumSerieFactura,
                        FechaExpedicionFactura = ((EncadenamientoFacturaAnteriorCom)value).FechaExpedicionFactura,
                        Huella = ((EncadenamientoFacturaAnteriorCom)value).Huella
                    };
                }
            }
            catch (Exception ex)
            {
                string msgError = "Error al mapear un objeto PrimerRegistroCadena o RegistroAnterior. " + ex.Message;
                TraceUtils.TraceError(msgError);
                throw new Exception(msgError);
            }
            return retVal;
        }
    }
}
