/*
 * Marks an input IVA line as intra-community when the line's own _EsIVAEquivalente check accepts
 * its IVA type.
 */
using brinoria.interficies;

namespace brinoria.contabilidad
{
   public class PatronFacturaIntracomunitaria : PatronEntradaLineaAsientoBase
	{
      public PatronFacturaIntracomunitaria()
		{
		}

      public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         // Only IVASoportado lines are considered.
         if (toLineaAsiento._TipoLinea != eTipoCuenta.IVASoportado) return false;
         return base._Validar(toAsiento, toLineaAsiento);
      }

      public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         bool llRetVal = false;
         if (toLineaAsiento._DatosIva._Comunitari == false)
            toLineaAsiento._DatosIva._Comunitari = ((AsientosLinea)toLineaAsiento)._EsIVAEquivalente(toLineaAsiento._DatosIva._TipoIva);
         // Always returns false, so the flag update is the method's only effect.
         return llRetVal;
      }
   }
}
