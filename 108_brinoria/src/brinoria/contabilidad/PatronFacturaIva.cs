/*
 * Computes an IVA line's amount through _ImporteLineaAsientoIVA and, when that succeeds, records
 * the entry action for input or output IVA.
 */
using brinoria.interficies;

namespace brinoria.contabilidad
{
   public class PatronFacturaIva : PatronEntradaLineaAsientoBase
   {
      public PatronFacturaIva()
      {
      }

      public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         bool llRet = _ImporteLineaAsientoIVA(toAsiento, toLineaAsiento);

         // Lines of other types keep the computed amount but get no action.
         if (llRet)
         {
            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)
               _AsignarAccion(toAsiento, eAccionAsientos.IvaSoportado);
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido)
               _AsignarAccion(toAsiento, eAccionAsientos.IvaRepercutido);
         }
         
         return llRet;
      }
   }
}
