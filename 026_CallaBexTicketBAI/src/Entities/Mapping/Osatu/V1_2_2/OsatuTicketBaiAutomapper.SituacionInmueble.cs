using System;
using CallaBex.TicketBAI.Entities.XSDGenerated.Osatu.V1_2_2;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Osatu.V1_0;

namespace CallaBex.TicketBAI.Entities.Mapping.Osatu.V1_2_2
{
    public static partial class OsatuTicketBaiAutomapper
    {
        private static SituacionInmuebleType SituacionInmueble_Map(SituacionInmuebleEnumCom value)
        {
            try
            {
                return (SituacionInmuebleType)value;
            }
            catch (Exception ex)
            {
                string msgerr = "Error al mapear un tipo SituacionInmuebleType. " + ex.Message;
                Tools.TraceUtils.TraceError(msgerr);
                throw new Exception(msgerr);
            }
        }
    }
}
