/*
 * Fills an IVA line from the IVA data of an earlier line in the same entry. _Execute takes its
 * source lines from _BuscarCuentaGastosIngresos or, failing that, from earlier IVA and retention
 * lines. InformacionIvaRetencion then picks the account, invoice and dates to copy.
 * Retention-typed lines that reach the copy step end with false.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.contabilidad
{
   public class PatronMismaFacturaOtroIva : PatronEntradaLineaAsientoBase
   {
      public PatronMismaFacturaOtroIva()
      {
      }

      public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         // && binds tighter than ||, so a line is rejected when it is already IVA or retention,
         // when its type is none of the four IVA and retention types, or when it is multicurrency
         // with currency debit plus credit of zero.
         if (toLineaAsiento._EsIva || toLineaAsiento._EsRetencion || toLineaAsiento._TipoLinea != eTipoCuenta.IVARepercutido && toLineaAsiento._TipoLinea != eTipoCuenta.IVASoportado && toLineaAsiento._TipoLinea != eTipoCuenta.RetencionRepercutida && toLineaAsiento._TipoLinea != eTipoCuenta.RetencionSoportada || ((AsientosLinea)toLineaAsiento)._Multidivisa && (toLineaAsiento._DebeDiv + toLineaAsiento._HaberDiv) == 0) return false;
         return base._Validar(toAsiento, toLineaAsiento);
      }

      public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
      {
         _InicializarPropiedades();
         bool llRet = true;
         List<IAsientosLinea> llstCuenComVen;
         bool llCuentaEncontrada = _BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out llstCuenComVen, false, false);

         bool llMirarIVA = false;
         if (!llCuentaEncontrada)
         {
            // Fallback source: earlier lines, by line number, already flagged as IVA or retention;
            // it is used only when at least one exists.
            llstCuenComVen = toAsiento._Lineas.Where(l => l._Linea < toLineaAsiento._Linea && (l._EsIva || l._EsRetencion)).ToList();
            llMirarIVA = !toLineaAsiento._EsIva && llstCuenComVen != null && llstCuenComVen.Count > 0;
         }

         if (llCuentaEncontrada || llMirarIVA)
         {
            string lcCuenta, lcFactura;
            DateTime? ldFechaFac, ldFechaOper, ldFechaReg;
            // On the fallback path the line's amounts are zeroed first; a retention-typed line
            // keeps them at zero.
            if (llMirarIVA) { toLineaAsiento._Debe = toLineaAsiento._Haber = 0.0M; }
            if (!InformacionIvaRetencion(toAsiento, toLineaAsiento, llstCuenComVen, out lcCuenta, out lcFactura, out ldFechaFac, out ldFechaOper, out ldFechaReg)) return false;

            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido || toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)
            {
               _ImporteLineaAsientoIVA(toAsiento, toLineaAsiento);
               if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion)) toLineaAsiento._Definicion = _Definicion;
               toLineaAsiento._DatosIva._Cuenta = lcCuenta;
               // Invoice and dates overwrite the line only when the source supplies them, while
               // the IVA account is copied even if empty.
               if (!string.IsNullOrWhiteSpace(lcFactura)) toLineaAsiento._Factura = lcFactura;
               if (ldFechaFac != null) toLineaAsiento._DatosIva._Fecha = Convert.ToDateTime(ldFechaFac);
               if (ldFechaOper != null) toLineaAsiento._DatosIva._FechaOper = Convert.ToDateTime(ldFechaOper);
               if (ldFechaReg != null) toLineaAsiento._DatosIva._FechaRegistro = Convert.ToDateTime(ldFechaReg);
               if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)
                  _AsignarAccion(toAsiento, eAccionAsientos.IvaSoportado);
               else if (toLineaAsiento._TipoLinea == eTipoCuenta.IVARepercutido)
                  _AsignarAccion(toAsiento, eAccionAsientos.IvaRepercutido);
            }
            else if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida || toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada)
               llRet = false;
         }
         return llRet;
      }

      /// <summary>
      /// Every out value starts empty or null, so each failing return leaves defined results. The
      /// search window runs from the lowest source line number up to, but not including, the
      /// current line.
      /// </summary>
      private bool InformacionIvaRetencion(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> llstCuenComVen, out string lcCuenta, out string lcFactura, out DateTime? ldFechaFac, out DateTime? ldFechaOper, out DateTime? ldFechaReg)
      {
         lcCuenta = string.Empty;
         lcFactura = string.Empty;
         ldFechaFac = null;
         ldFechaOper = null;
         ldFechaReg = null;

         // Min throws on an empty list; the fallback path only gets here with at least one
         // element.
         int lnMinLin = llstCuenComVen.Min(lin => lin._Linea);
         List<IAsientosLinea> llstIva;
         if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado || toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
         {
            List<IAsientosLinea> llstCuenComVenDentro = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea && _EsVenta(lin._Cuenta)).ToList();
            if (llstCuenComVenDentro != null && llstCuenComVenDentro.Count > 0) return false;
         }

         llstIva = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea && lin._EsIva).ToList();
         // IVA lines in the window win; only when there are none are retention lines used, and
         // those give no operation or registration date.
         if (llstIva == null || llstIva != null && llstIva.Count == 0)
         {
            llstIva = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea < toLineaAsiento._Linea && lin._EsRetencion).ToList();
            if (llstIva == null || llstIva != null && llstIva.Count == 0) return false;

            lcCuenta = llstIva.First()._DatosRetencion._Cuenta;
            lcFactura = llstIva.First()._DatosRetencion._Factura;
            ldFechaFac = llstIva.First()._DatosRetencion._Fecha;
         }
         else
         {
            IAsientosLinea llIVA = llstIva.First();
            // On purchase-invoice entries the first IVASoportado line is preferred over the first
            // IVA line in the window.
            if (((Asientos)toAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
               var iva = llstIva.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado);
               if (iva != null && iva.Count() > 0) llIVA = iva.First();
            }
            lcCuenta = llIVA._DatosIva._Cuenta;
            lcFactura = llIVA._DatosIva._Factura;
            ldFechaFac = llIVA._DatosIva._Fecha;
            ldFechaOper = llIVA._DatosIva._FechaOper;
            ldFechaReg = llIVA._DatosIva._FechaRegistro;
         }
         return true;
      }
   }
}
