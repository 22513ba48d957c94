/*
 * Completes a retention line once the base pattern has accepted it. It fills a blank description,
 * writes the rounded retention into the debit or credit field for the line's currency mode, and
 * copies account, invoice, base, code, percentage, date and mode into the line's retention data.
 * It then records the retention action. Nothing is changed when the base _Execute returns false.
 */
using System;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.contabilidad
{
   public class PatronFacturaRetencion : PatronFacturaBaseRetencion
   {
      public PatronFacturaRetencion()
      {
      }

      public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         bool llRet = base._Execute(toAsiento, toLineaAsiento);

         if (llRet)
         {
            bool llMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion))
               toLineaAsiento._Definicion = _Definicion;

            // At most one amount field is set; in multicurrency mode the currency fields are used
            // instead of _Debe and _Haber.
            if (!llMultidivisa && _EsDebe) toLineaAsiento._Debe = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
            else if (!llMultidivisa && _EsHaber) toLineaAsiento._Haber = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
            else if (llMultidivisa && _EsDebe) toLineaAsiento._DebeDiv = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);
            else if (llMultidivisa && _EsHaber) toLineaAsiento._HaberDiv = FUNCTIONS._Round(_Retencion, toAsiento._oDivisa._Decimales);

            // The stored retention takes its sign from the base amount, not from _Retencion: with
            // _Importe -200 and _Retencion 30 at two decimals, 30.00 * -1 gives -30.
            int nSigno = _Importe < 0 ? -1 : 1;
            toLineaAsiento._DatosRetencion._Cuenta = _Cuenta;
            toLineaAsiento._Factura = _Factura;
            // Base and retention go to the currency fields in multicurrency mode, and to the plain
            // fields otherwise.
            if (llMultidivisa) toLineaAsiento._DatosRetencion._BaseDiv = _Importe;
            else toLineaAsiento._DatosRetencion._Base = _Importe;
            toLineaAsiento._DatosRetencion._CodigoRetencion = _CodigoRetencion;
            toLineaAsiento._DatosRetencion._PorcenRetencion = _PorcenRetencion;
            if (llMultidivisa) toLineaAsiento._DatosRetencion._RetencionDiv = FUNCTIONS._Round(Math.Abs(_Retencion), toAsiento._oDivisa._Decimales) * nSigno;
            else toLineaAsiento._DatosRetencion._Retencion = FUNCTIONS._Round(Math.Abs(_Retencion), toAsiento._oDivisa._Decimales) * nSigno;
            toLineaAsiento._DatosRetencion._Fecha = Convert.ToDateTime(_Fecha);
            toLineaAsiento._DatosRetencion._ModoRetencion = _ModoRetencion;

            if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
               _AsignarAccion(toAsiento, eAccionAsientos.RetencionRepercutida);
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)
               _AsignarAccion(toAsiento, eAccionAsientos.RetencionSoportada);
         }
         return llRet;

      }
   }
}
