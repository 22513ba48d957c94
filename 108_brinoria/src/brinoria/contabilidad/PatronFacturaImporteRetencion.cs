/*
 * Turns an entry line into a retention line using the retention the base pattern works out.
 * _Validar rejects any line whose debit plus credit is nonzero, then defers to the base checks.
 * _Execute takes the base result or, failing that, _ImporteLineaAsientoRetencion, then writes the
 * rounded retention into the line and records the matching entry action.
 */
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.contabilidad
{
   public class PatronFacturaImporteRetencion : PatronFacturaBaseRetencion
   {
      public PatronFacturaImporteRetencion()
      {
      }

      public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         // Only lines that have no amount yet reach the base rules.
         if (toLineaAsiento._Debe + toLineaAsiento._Haber != 0) return false;
         return base._Validar(toAsiento, toLineaAsiento);
      }

      public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         bool llRet = base._Execute(toAsiento, toLineaAsiento);
         if (!llRet)
            llRet = _ImporteLineaAsientoRetencion(toAsiento, toLineaAsiento);
         // Even when a step succeeded, a zero retention means nothing is written and false is
         // returned.
         llRet = llRet && _Retencion != 0;
         if (llRet)
         {
            bool llMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion))
               toLineaAsiento._Definicion = _Definicion;

            // At most one of four amount fields is set, chosen by currency mode and side; if
            // neither _EsDebe nor _EsHaber holds, no amount is written but the action is still
            // assigned.
            if (!llMultidivisa && _EsDebe) toLineaAsiento._Debe = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
            else if (!llMultidivisa && _EsHaber) toLineaAsiento._Haber = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
            else if (llMultidivisa && _EsDebe) toLineaAsiento._DebeDiv = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
            else if (llMultidivisa && _EsHaber) toLineaAsiento._HaberDiv = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);

            if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
               _AsignarAccion(toAsiento, eAccionAsientos.RetencionRepercutida);
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)
               _AsignarAccion(toAsiento, eAccionAsientos.RetencionSoportada);
         }
         return llRet;

      }
   }
}
