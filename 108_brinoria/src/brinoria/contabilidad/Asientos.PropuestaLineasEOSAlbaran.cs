using brinoria.articulo;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.@global;
using brinoria.interficies;
using brinoria.tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
  public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
  {
    /// <summary>
    /// Obtener las lineas de gastos EOS.
    /// Criterios compra:
    /// + Tiene concepto EOS.
    /// + Esta en el Debe del asiento.
    /// o
    /// + Tiene concepto EOS.
    /// + No esta en el Debe del asiento.
    /// + Es entrega del Proveedor porque el asiento se genero desde ENTREGAS PROVEEDOR.
    /// 
    /// Criterios venta:
    /// + Tiene concepto EOS.
    /// + Esta en el Haber del asiento.
    /// o
    /// + Tiene concepto EOS.
    /// + No esta en el Haber del asiento.
    /// + Es entrega del Cliente porque el asiento se genero desde ENTREGAS CLIENTE.
    /// </summary>
    /// <param name="teTipoCuenta">Tipo de la Cuenta.GastosEOS | EntregasEOS</param>
    /// <param name="toLinAsiEOS">Lineas de Gastos EOS de los Asientos</param>
    /// <returns>Lineas de Gastos EOS del Asiento seleccionado</returns>
    private void LineasEOSEntregas(eTipoCuenta teTipoCuenta, ref IEnumerable<IAsientosLinea> toLinAsiEOS)
    {
      // Advance-payment entries already build their own advance-payment accounts, so no EOS lines
      // are added for them.
      if (_TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaCompraEntregaCuenta
        || _TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta)
        return;     //!! DEV 3.0.504 - 28/01/23 EntregaACuenta -> crea el asiento de las cuentas de ENTREGAS. No se debe crear EOS.

      IEnumerable<IAsientosLinea> loLinAstEOS;
      if (teTipoCuenta == eTipoCuenta.GastosEOS)
      {
        loLinAstEOS = _Lineas
         .Where(lin => !String.IsNullOrWhiteSpace(lin._oCuenta._ConceptoEOS) && CONTABILIDAD._EsEntregaProveedor(lin._Cuenta));
      }
      else
      {
        loLinAstEOS = _Lineas
         .Where(lin => !String.IsNullOrWhiteSpace(lin._oCuenta._ConceptoEOS) && CONTABILIDAD._EsEntregaCliente(lin._Cuenta));
      }

      if (loLinAstEOS != null && loLinAstEOS.Count() > 0)
      {
        // The new lines are added to what the caller already collected and ordered by account. A
        // null input starts from an empty sequence.
        toLinAsiEOS = (toLinAsiEOS ?? Enumerable.Empty<IAsientosLinea>())
                      .Concat(loLinAstEOS ?? Enumerable.Empty<IAsientosLinea>())
                      .OrderBy(lin => lin._Cuenta);
      }
    }

    /// <summary>
    /// Proponer las Cuentas EOS en las lineas del Albarán para que se repartan entre las 
    /// cuentas de ventas las opergaciones gravadas y exentas dentro del albarán
    /// </summary>
    /// <param name="toLinAsiEOS">Lineas de Gastos EOS del Asientos</param>
    /// <param name="toLinIVAS">Totales de IVA por tipo</param>
    /// <param name="toLinIVASEx">Totales de IVA Exento por tipo</param>
    /// <returns>Lineas de Asiento EOS</returns>
    private void ProponerLineasEOS(IEnumerable<IAsientosLinea> toLinAsiEOS,
                                   IEnumerable<IAsientosDatosIva> toLinIVAS,
                                     List<IAsientosDatosIvaExento> toLinIVASEx,
                                       List<IAsientosDatosRetencion> toLinReten,
                                         ref List<IAsientosDatosEOS> toListLineasEOS)
    {
      Dictionary<string, decimal> loDicAcumDist = new Dictionary<string, decimal>();
      IAsientosDatosEOS loLinEOS = null;
      decimal lnImpEOS = 0;
      int lnLineaEOS = 0;
      bool lbAbonoContadoPartcial = false;
      List<LineaGestionEOS> loLinAlb = null;

      /*
        LAS ENTREGAS ACTUAN DE MODO CONTRARIO AL RESTO DE CUENTAS EOS !!!!!!!
            COMPRA: ENTREGAS -> Debe - Haber
            VENTA:  ENTREGAS -> Haber - Debe
        */
      bool lbEntregasPortes = _TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaCompraEntregaCuenta
                              || _TipoMovimientoAsiento == eTipoMovimientoAsiento.FacturaVentaEntregaCuenta;
      // EOS advance payments are handled whenever the entry is not itself an advance-payment
      // entry.
      bool lbEntregasEOS = !lbEntregasPortes;

      /*
        Si es un pago contado obtenemos las lineas del albarán y el nombre de la cuenta
      */
      if (!_MultiFactura)
      {
        // Invoice lines are read only for an entry of a single invoice. With several invoices,
        // loLinAlb stays null and the albaran split is never used.
        if (_lGeneradorGestion || this.ExisteFacturaCompraVenta(false, true))
          lbAbonoContadoPartcial = this.ObtenerLineasAlbaranEOS(ref loLinAlb);
      }

      foreach (var loLinAst in toLinAsiEOS)
      {
        // Obtenemos el Importe Total de Gasto sin IVA
        if (loLinAst._TipoLinea == eTipoCuenta.GastosEOS || (lbEntregasEOS && CONTABILIDAD._EsEntregaProveedor(loLinAst._Cuenta)))
        {
          // This is the sign rule. Expense lines and supplier advance payments are taken as Debe
          // minus Haber. Everything else, including customer advance payments, is taken as Haber
          // minus Debe.
          lnImpEOS = loLinAst._Debe - loLinAst._Haber;
        }
        else
        {
          lnImpEOS = loLinAst._Haber - loLinAst._Debe;
        }

        /*
          FACTURA FIN PERIODO
        */
        if (toLinIVAS != null
            && toLinIVAS.Count() > 0
            && toLinIVAS.First()._ProrrataAplicar)
        {
          // When the first VAT line applies a prorrata, the prorrata split takes precedence over
          // all other splits.
          RepartirLineasProrrataEOS(toLinAsiEOS: loLinAst,
                                     toLinIVAS: toLinIVAS,
                                      toLinAlb: loLinAlb,
                                      tnImporteEOS: lnImpEOS,
                                       tnLineaEOS: ref lnLineaEOS,
                                        toListLineasEOS: ref toListLineasEOS);
        }
        else
        {


          /*
            ABONO METALICO CONTADO Y PARCIAL
          */
          if (lbAbonoContadoPartcial)
          {
            RepartirLineasAlbaranEOS(toLinAsiEOS: loLinAst,
                                     toLinIVAS: toLinIVAS,
                                      toLinIVASEx: toLinIVASEx,
                                       toLinAlb: loLinAlb,
                                        toListLineasEOS: ref toListLineasEOS);
          }
          else
          {
            // Repartimos el importe de la cuenta de Gasto dentro de las IVAs e IVAs Excentos
            // que existan en el asiento coger los sumatorios los totales y restar al importe del gasto
            ProponerLineasEOSIva(toLinAsiEOS: loLinAst,
                                  toLinIVAS: toLinIVAS,
                                   tnImporteEOSTotal: ref lnImpEOS,
                                    tnLineaEOS: ref lnLineaEOS,
                                       toDicIvasPdtes: ref loDicAcumDist,
                                        toListLineasEOS: ref toListLineasEOS);

            // lnImpEOS is passed by ref and reduced by each step. Exempt VAT and then withholdings
            // only receive what is still left, and are skipped once it reaches 0.
            if (lnImpEOS != 0
                && toLinIVASEx != null
              && toLinIVASEx.Count() > 0)
            {
              ProponerLineasEOSIvaExento(toLinAsiEOS: loLinAst,
                                         toLinIVASEx: toLinIVASEx,
                                          tnImporteEOSTotal: ref lnImpEOS,
                                           tnLineaEOS: ref lnLineaEOS,
                                              toDicIvasPdtes: ref loDicAcumDist,
                                               toListLineasEOS: ref toListLineasEOS);
            }

            if (lnImpEOS != 0
              && toLinReten != null
              && toLinReten.Count() > 0)
            {
              ProponerLineasEOSRetencion(toLinAsiEOS: loLinAst,
                                         toLinReten: toLinReten,
                                          tnImporteEOSTotal: ref lnImpEOS,
                                           tnLineaEOS: ref lnLineaEOS,
                                            toDicIvasPdtes: ref loDicAcumDist,
                                             toListLineasEOS: ref toListLineasEOS);
            }

            /*
                PAGO POR DIFERENCIAS
            */
            if (lnImpEOS != 0 && !ExisteProntoPago())
            {
              // Whatever is still left, and is not zero, becomes one extra proposed line. This
              // does not happen when the entry has an early-payment discount line.
              lnLineaEOS++;
              if (!lbEntregasPortes)
              {
                // Without a VAT line, the remainder is proposed with no VAT data.
                IAsientosDatosIva loLinIVASNula = null;
                loLinEOS = new AsientosDatosEOS(toAsiento: this, toLineaAsiEOS: loLinAst, toLineaIVA: loLinIVASNula, tnImporteEOS: lnImpEOS);
                loLinEOS._Linea = lnLineaEOS;
                loLinEOS._Propuesta = true;
                toListLineasEOS.Add(loLinEOS);
              }
              else
              {
                // When there are no VAT lines, no remainder line is added on this path.
                if (toLinIVAS != null && toLinIVAS.Count() > 0)
                {
                  var loLinAstIva = toLinIVAS.First();
                  loLinEOS = new AsientosDatosEOS(toAsiento: this,
                                                   toLineaAsiEOS: loLinAst,
                                                    toLineaIVA: loLinAstIva,
                                                     tnImporteEOS: lnImpEOS);
                  loLinEOS._BaseImponible = lnImpEOS;
                  if (loLinEOS._TpcIVA > 0)
                  {
                    // Worked example: a remainder of 500 at 21% gives a VAT quota of 105. Any rate
                    // of 0 or less gives a quota of 0.
                    loLinEOS._CuotaIVA = lnImpEOS * loLinEOS._TpcIVA / 100;
                  }
                  else
                  {
                    loLinEOS._CuotaIVA = 0;
                  }
                  // Recargo de Equivalencia
                  if (loLinEOS._TpcRecargo > 0)
                  {
                    loLinEOS._CuotaRecargo = lnImpEOS * loLinEOS._TpcRecargo / 100;
                  }
                  else
                  {
                    loLinEOS._CuotaRecargo = 0;
                  }
                  loLinEOS._Linea = lnLineaEOS;
                  loLinEOS._Propuesta = true;
                  toListLineasEOS.Add(loLinEOS);
                }
              }

            }
          }
        }
      }
    }

    /// <summary>
    /// Reparte las LineaAsiento EOS según el % de prorrata especial
    /// </summary>
    /// <param name="toLinAsiEOS">Linea Asiento</param>
    /// <param name="toLinIVAS">Clase que contiene información de IVA</param>
    /// <param name="toLinAlb">Líneas del albarán</param>
    /// <param name="tnImporteEOS">Importe de la Línea del Asiento</param>
    /// <param name="tnLineaEOS">
    ///   Puntero que me permite ajustar el número de línea del asiento 
    ///     a la hora de generar el nuevo gasto.
    /// </param>
    /// <param name="toListLineasEOS">Retorna líneas EOS</param>
    private void RepartirLineasProrrataEOS(IAsientosLinea toLinAsiEOS,
                                             IEnumerable<IAsientosDatosIva> toLinIVAS,
                                               List<LineaGestionEOS> toLinAlb,
                                                 decimal tnImporteEOS,
                                                   ref int tnLineaEOS,
                                                     ref List<IAsientosDatosEOS> toListLineasEOS)
    {
      List<string> loLstTipoIva = null;
      AsientosDatosEOS loDatosEOS = null;
      IAsientosDatosIva loLinIva = null;
      decimal lnImporteEOS = 0;

      // Obtenemos los tipos de iva solo del importe correspondiente al albarán
      // Aprovechamos el método creado previamente para obtener los tipos de IVA
      // del Albarán desde las lineas EOS
      if (toLinAlb != null && toLinAlb.Count() > 0)
      {
        // The VAT type is narrowed to the one of the first matching invoice line only. If nothing
        // matches, all types of the entry are used below.
        IEnumerable<LineaGestionEOS> loLinAlbEspecial = ObtenerLineaAlbaranEspecial(toLinAsiEOS: toLinAsiEOS, toLinAlb: toLinAlb);
        if (loLinAlbEspecial != null && loLinAlbEspecial.Count() > 0)
        {
          // Obtenemos los tipos de IVA solo de las líneas, que son parte del importe en el asiento
          loLstTipoIva = toLinIVAS
                          .Where(lin => lin._TipoIva == loLinAlbEspecial.First()._TipoIva)
                          .Select(X => X._TipoIva)
                          .Distinct()
                          .ToList();
        }
      }

      // Si no se ha obtenido porque no lo hemos encontrado "ObtenerLineaAlbaranEspecial",
      // obtenemos todos los tipos de IVA
      if ((loLstTipoIva == null)
          || loLstTipoIva != null && loLstTipoIva.Count() <= 0)
      {
        // Obtenemos todos los tipos de IVA
        loLstTipoIva = toLinIVAS
                        .Select(X => X._TipoIva)
                        .Distinct()
                        .ToList();
      }

      int lnNumTipoIva = loLstTipoIva.Count();
      decimal lnImporte = tnImporteEOS;

      // The company object is read dynamically. _Prorrata_Prc is a percentage, so 80 means 80%.
      dynamic lcEmpresa = EW_GLOBAL._Empresa;
      decimal lnProrrataEspecial = lcEmpresa._Prorrata_Prc;

      foreach (var lcTipo in loLstTipoIva)
      {
        // Obtenemos las líneas con el Tipo Iva correspondiente
        List<IAsientosDatosIva> loLstLinIva = toLinIVAS.Where(lin => lin._TipoIva == lcTipo).ToList();

        // Con más de un tipo de IVA el importe es la base imponible del tipo
        if (lnNumTipoIva > 1)
        {
          // With several VAT types, the expense amount passed in is not used. Each type is split
          // on the sum of its own _Bimpo instead. With a single type, the amount received in
          // tnImporteEOS is split as is.
          lnImporte = 0;
          foreach (var lin in loLstLinIva)
            lnImporte += lin._Bimpo;
        }

        loLinIva = loLstLinIva.First();

        // Añadimos una línea EOS por el % del Prorrata Especial, con la cuenta de ventas corresponddiente
        tnLineaEOS++;
        // Worked example: a base of 1000 with a special prorrata of 80 gives 800 here and 200 in
        // the second line. Both lines together always add up to the full base of the type.
        lnImporteEOS = lnImporte * (lnProrrataEspecial / 100);
        loDatosEOS = new AsientosDatosEOS(toAsiento: this, toLineaAsiEOS: toLinAsiEOS, toLineaIVA: loLinIva, tnImporteEOS: lnImporteEOS);
        loDatosEOS._Linea = tnLineaEOS;
        loDatosEOS._ProNoDedu = false;
        toListLineasEOS.Add(loDatosEOS);

        // Por si acso hubiera más de una línea con el tipo de IVA,
        // obtenemos la siguiente si existiera, sino la misma, para añadirla con la cuenta en contra
        if (loLstLinIva.Count > 1)
          loLinIva = loLstLinIva[1];

        // Añadimos una segunda línea EOS por el 100% menos el Prorrata Especial con la cuenta en contra
        tnLineaEOS++;
        // This is the part that is not deductible, flagged with _ProNoDedu = true. It is the rest
        // of the 100% after the prorrata part above.
        lnImporteEOS = lnImporte * ((100 - lnProrrataEspecial) / 100);
        loDatosEOS = new AsientosDatosEOS(toAsiento: this, toLineaAsiEOS: toLinAsiEOS, toLineaIVA: loLinIva, tnImporteEOS: lnImporteEOS);
        loDatosEOS._Linea = tnLineaEOS;
        loDatosEOS._ProNoDedu = true;
        toListLineasEOS.Add(loDatosEOS);
      }
    }

    /// <summary>
    /// Establece si Existe Prónto Pago.
    /// </summary>
    /// <returns>Existe Prónto Pago</returns>
    private bool ExisteProntoPago()
    {
      // Early payment is detected by any entry line on the purchase or sales discount account.
      var loBorra = _Lineas.Where(lin => lin._Cuenta == this._cCuentaDtosCompra
                                          || lin._Cuenta == _cCuentaDtosVenta);
      return (loBorra != null && loBorra.Count() > 0);
    }

    /// <summary>
    /// Obtiene los datos necesarios del albarán
    /// </summary>
    /// <param name="toLinAlb">Retorna las líneas del albarán para compra y venta</param>
    /// <returns>Existen las líneas</returns>
    private bool ObtenerLineasAlbaranEOS(ref List<LineaGestionEOS> toLinAlb)
    {
      // This needs at least one invoice in _Facturas. Only the first one is used.
      IAsientosBaseDatosIva loFra = this._Facturas.First();

      // "C" means purchase, and any other value is treated as sales.
      if (loFra._Tipo == "C")
      {
        ObtenerLineasAlbaranCompraEOS(loFra, ref toLinAlb);
      }
      else
      {
        ObtenerLineasAlbaranVentaEOS(loFra, ref toLinAlb);
      }

      return (toLinAlb != null && toLinAlb.Count > 0);
    }

    private void ObtenerLineasAlbaranVentaEOS(IAsientosBaseDatosIva toFactura, ref List<LineaGestionEOS> toLinAlb)
    {
      var loFraVta = new obveVanFRA();
      // If the invoice cannot be loaded, toLinAlb is left as it was. The caller then reports
      // whether any lines exist.
      if (!loFraVta._Load(_Empresa, toFactura._Factura))
        return;

      foreach (var loLin in loFraVta._Lineas)
      {
        // Only lines with a VAT type get their account worked out again. The others are dropped
        // when grouping anyway.
        if (!string.IsNullOrWhiteSpace(loLin._TipoIva))
        {
          loLin._Cuenta = ObtenerContrapartida("V", loFraVta._Cabecera._oCliente._Contrapartida, loLin._Cuenta, loLin._oArticulo);
        }
      }

      /*
        Agrupando por Cuenta de Ventas
      */
      toLinAlb = loFraVta._Lineas
                    .Where(d => !string.IsNullOrWhiteSpace(d._Cuenta)
                              && !string.IsNullOrWhiteSpace(d._TipoIva))
                    .GroupBy(d => new { d._Cuenta, d._TipoIva })
                    .Select(g => new LineaGestionEOS
                    {
                      _Factura = loFraVta._Cabecera._Factura,
                      _Cuenta = g.Key._Cuenta,
                      _TipoIva = g.Key._TipoIva,
                      _Importe = g.Sum(x => x._Importe)
                    })
                    .ToList<LineaGestionEOS>();

      // PORTES
      if (loFraVta._Pie._Portes != null && !string.IsNullOrWhiteSpace(loFraVta._Pie._Portes._Tipo_Iva))
      {
        LineaGestionEOS loPortes = new LineaGestionEOS();
        loPortes._Factura = loFraVta._Cabecera._Factura;
        // "PORTES" is a name used only for grouping, not an account code. Shipping is kept apart
        // from the article accounts.
        loPortes._Cuenta = "PORTES";
        loPortes._Importe = loFraVta._Pie._Portes._Importe;
        loPortes._TipoIva = loFraVta._Pie._Portes._Tipo_Iva;
        if (loFraVta._Pie._Portes._Iva_Incluido && !string.IsNullOrWhiteSpace(loPortes._TipoIva))
        {
          Decimal loTpcIVA = Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", loPortes._TipoIva, "IVA", "GESTION"));
          // Shipping with VAT included is brought back to a net base so it compares with the net
          // line amounts. Worked example: 121 at 21% becomes 121 / 1.21 = 100.
          loPortes._Importe = loPortes._Importe / (1 + (loTpcIVA / 100));
        }
        toLinAlb.Add(loPortes);
      }

      /*
        Caso especial que que se apliquen Descuentos de Pronto Pago a la venta,
        en este caso debemos de cambiar el importe con el descuento aplicado.
        */
      if (loFraVta._Pie._TotalPP != 0)
      {
        foreach (var loLin in toLinAlb)
        {
          // This runs after shipping is added, so shipping is reduced by the early-payment
          // discount as well. Worked example: a DtoPP of 2 turns 100 into 98. The finance charge
          // below is added afterwards and is never reduced.
          loLin._Importe *= (1 - (loFraVta._Pie._DtoPP / 100));
        }
      }

      /*
        Recargo financiero (RECFINAN)
      */
      if (loFraVta._Pie._TotalRecFinan != 0)
      {
        // The finance charge goes under the account name "RECFINAN" with an empty VAT type. An
        // empty type matches no IVA line by type.
        LineaGestionEOS loRECFINAN = new LineaGestionEOS();
        loRECFINAN._Factura = loFraVta._Cabecera._Factura;
        loRECFINAN._Cuenta = "RECFINAN";
        loRECFINAN._Importe = loFraVta._Pie._TotalRecFinan;
        loRECFINAN._TipoIva = "";
        toLinAlb.Add(loRECFINAN);
      }
    }

    private void ObtenerLineasAlbaranCompraEOS(IAsientosBaseDatosIva toFactura, ref List<LineaGestionEOS> toLinAlb)
    {
      var loFraCom = new ewDocCompraFACTURA();
      if (!loFraCom._Load(_Empresa, toFactura._Factura, toFactura._Cuenta, "GESTION"))
        return;

      foreach (var loLin in loFraCom._Lineas)
      {
        if (!string.IsNullOrWhiteSpace(loLin._TipoIva))
        {
          loLin._Cuenta = ObtenerContrapartida("C", loFraCom._Cabecera._oProveedor._Contrapartida, loLin._Cuenta, loLin._oArticulo);
        }
      }

      /*
        Agrupando por Cuenta de Compras
      */
      toLinAlb = loFraCom._Lineas
                  .Where(d => !string.IsNullOrWhiteSpace(d._Cuenta)
                            && !string.IsNullOrWhiteSpace(d._TipoIva))
                  .GroupBy(d => new { d._Cuenta, d._TipoIva })
                  .Select(g => new LineaGestionEOS
                  {
                    _Factura = loFraCom._Cabecera._Factura,
                    _Cuenta = g.Key._Cuenta,
                    _TipoIva = g.Key._TipoIva,
                    _Importe = g.Sum(x => x._Importe)
                  })
                  .ToList<LineaGestionEOS>();

      // PORTES
      if (loFraCom._Pie._Portes != null && !string.IsNullOrWhiteSpace(loFraCom._Pie._Portes._Tipo_Iva))
      {
        LineaGestionEOS loPortes = new LineaGestionEOS();
        loPortes._Factura = loFraCom._Cabecera._Factura;
        loPortes._Cuenta = "PORTES";
        loPortes._Importe = loFraCom._Pie._Portes._Importe;
        loPortes._TipoIva = loFraCom._Pie._Portes._Tipo_Iva;
        if (loFraCom._Pie._Portes._Iva_Incluido && !string.IsNullOrWhiteSpace(loPortes._TipoIva))
        {
          Decimal loTpcIVA = Convert.ToDecimal(DB.SQLValor("TIPO_IVA", "CODIGO", loPortes._TipoIva, "IVA", "GESTION"));
          loPortes._Importe = loPortes._Importe / (1 + (loTpcIVA / 100));
        }
        toLinAlb.Add(loPortes);
      }

      /*
        Caso especial que que se apliquen Descuentos de Pronto Pago a la compra,
        en este caso debemos de cambiar el importe con el descuento aplicado.
        */
      if (loFraCom._Pie._TotalPP != 0)
      {
        foreach (var loLin in toLinAlb)
        {
          // Same as in sales: the discount is applied after shipping is added, so shipping is
          // reduced too. Purchases add no finance-charge line.
          loLin._Importe *= (1 - (loFraCom._Pie._DtoPP / 100));
        }
      }
    }

    /// <summary>
    /// Obtiene la contrapartida con la siguiente prioriadad:
    /// 1 En venta, si el artículo es de suplidos, la cuenta del concepto de suplidos
    /// 2 Contrapartida de la cabecera
    /// 3 Con artículo: si es servicio la cuenta de la línea, si no la cuenta de la Familia;
    ///   si está vacía, la Variable Compra/Venta
    /// 4 Sin artículo: la cuenta de la línea
    /// 5 Contrapartida de la Variable Compra/Venta en dolares
    /// 6 Contrapartida de la Variable Compra/Venta
    /// </summary>
    /// <param name="tcTipo">Venta / Compra</param>
    /// <param name="tcContraCabecera">Contrapartida de la cabecera</param>
    /// <param name="tcContraLinea">Contrapartida de la línea</param>
    /// <param name="toArticulo">Artículo</param>
    /// <returns></returns>
    private string ObtenerContrapartida(string tcTipo, string tcContraCabecera, string tcContraLinea, Articulo toArticulo)
    {
      string loCta = "";
      string loWcCompraVenta = "";
      string loWcCompraVentaDolar = "";

      //1-Con artículo y tipoconcepto = suplido
      if (tcTipo == "V" && !string.IsNullOrWhiteSpace(toArticulo._Codigo) && toArticulo._Suplidos)
      {
        // Supplied items in sales win over every other source, including the header counterpart.
        return ObtenerContrapartidaSuplido(toArticulo);
      }

      //2-Con contrapartida de cabecera
      if (!string.IsNullOrWhiteSpace(tcContraCabecera))
      {
        return tcContraCabecera;
      }

      if (tcTipo == "C")
      {
        loWcCompraVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra"));
        loWcCompraVentaDolar = Convert.ToString(EW_GLOBAL._GetVariable("wc_cdolar"));
      }
      else
      {
        loWcCompraVenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta"));
        loWcCompraVentaDolar = Convert.ToString(EW_GLOBAL._GetVariable("wc_vdolar"));
      }

      if (!string.IsNullOrWhiteSpace(toArticulo._Codigo))
      {
        //3-Cta Artículo
        if (toArticulo._Tipo == (int)brinoria.articulo.Articulo.eTiposArticulo.ConceptoFacturable)
        {
          loCta = tcContraLinea;
        }
        else
        {
          var loFamilia = new Familia(toArticulo._Familia);
          loCta = (tcTipo == "C" ? loFamilia._CtaCompra : loFamilia._CtaVenta);
        }

        // For an article, an empty service line account or family account falls back to the
        // purchase or sales variable.
        if (string.IsNullOrWhiteSpace(loCta))
        {
          loCta = loWcCompraVenta;
        }
      }
      else
      {
        //4-Cta Lineas
        if (!string.IsNullOrWhiteSpace(tcContraLinea))
        {
          loCta = tcContraLinea;
        }
        else if (!string.IsNullOrWhiteSpace(loWcCompraVentaDolar))
        {
          // 5-Compra en dolares
          loCta = loWcCompraVentaDolar;
        }
        else
        {
          loCta = loWcCompraVenta;
        }
      }

      return loCta;
    }

    private string ObtenerContrapartidaSuplido(Articulo toArticulo)
    {
      string loCta = "";
      string loSuplCtaConce = "";

      // The global supplied-items account is the default. It is replaced only when the item's
      // concept has an account.
      loCta = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctasuplidos"));
      loSuplCtaConce = toArticulo._ConceptoSuplidos;

      if (!string.IsNullOrWhiteSpace(loSuplCtaConce))
      {
        string loCtaConce = Convert.ToString(DB.SQLValor("SUPLIDOS", "CODIGO", loSuplCtaConce, "CUENTA", "COMUNES"));
        if (!string.IsNullOrWhiteSpace(loCtaConce))
        {
          loCta = loCtaConce;
        }
      }

      return loCta;
    }

    /// <summary>
    /// Repartir EOS del las cuentas de Ventas sujetas o exentas con los datos
    /// recogidos desde el albarán directamente
    /// </summary>
    /// <param name="toLinAsiEOS">Línea del asiento</param>
    /// <param name="toLinIVAS">Líneas del Iva</param>
    /// <param name="toLinIVASEx">Líneas del IVA Exento</param>
    /// <param name="toLinAlb">Líneas del albarán</param>
    /// <returns>Retorna las líneas de las cuentas con los datos del albarán</returns>
    private void RepartirLineasAlbaranEOS(IAsientosLinea toLinAsiEOS,
                                           IEnumerable<IAsientosDatosIva> toLinIVAS,
                                            List<IAsientosDatosIvaExento> toLinIVASEx,
                                             List<LineaGestionEOS> toLinAlb,
                                              ref List<IAsientosDatosEOS> toListLineasEOS)
    {
      bool lbHayLineasIgual = false;
      bool lbEntregasPortes = false;
      AsientosDatosEOS loAstDatosEOS = null;
      IEnumerable<IAsientosDatosIva> loLinIVA = null;
      IEnumerable<IAsientosDatosIvaExento> loLinIVAEx = null;

      //Revisar líneas del albarán para las cuentas de ENTREGAS
      lbEntregasPortes = this.RevisarLineasAlbaranEOSConEntregasPortes(toLinIVAS: toLinIVAS, toLinAlb: ref toLinAlb);

      //Obtener línea del albarán
      IEnumerable<LineaGestionEOS> loLinAlbEOS = toLinAlb.Where(lin => lin._Cuenta == toLinAsiEOS._Cuenta);
      //Si no obtenemos la línea normal, buscamos la línea especial
      if (loLinAlbEOS == null || loLinAlbEOS.Count() <= 0)
      {
        // The flag marks a match through the special lookup. For such lines the prorrata branch
        // below is skipped.
        lbHayLineasIgual = true;
        loLinAlbEOS = ObtenerLineaAlbaranEspecial(toLinAsiEOS, toLinAlb);
      }
      if (loLinAlbEOS == null || loLinAlbEOS.Count() <= 0)
      {
        return;
      }
      //Repartir dentro de la cuenta con los datos del albarán
      foreach (var loLinAlb in loLinAlbEOS)
      {

        // Buscamos el tipo de IVA que este en el documento
        loLinIVA = toLinIVAS.Where(lin => lin._TipoIva == loLinAlb._TipoIva);
        // Si lo encontramos, calculamos el reparto con IVA
        if (loLinIVA != null && loLinIVA.Count() >= 1)
        {
          // Si el documento tiene % para Prorrata
          if (!lbHayLineasIgual && loLinIVA.First()._ProrrataAplicar)
          {
            foreach (IAsientosDatosIva loIva in loLinIVA)
            {
              // Under prorrata, one line with amount 0 is added per IVA line. The prorrata
              // handling supplies the amounts.
              loAstDatosEOS = new AsientosDatosEOS(toAsiento: this,
                                                   toLineaAsiEOS: toLinAsiEOS,
                                                   toLineaIVA: loIva,
                                                   tnImporteEOS: 0);

              toListLineasEOS.Add(loAstDatosEOS);
            }
            continue;
          }

          loAstDatosEOS = new AsientosDatosEOS(toAsiento: this, toLineaAsiEOS: toLinAsiEOS, toLinAlbEOS: loLinAlb, toLinIVA: loLinIVA.First(), tlEntregasConPortes: lbEntregasPortes);

        }
        else
        {
          loLinIVAEx = toLinIVASEx.Where(lin => lin._TipoIva == loLinAlb._TipoIva);
          if (loLinIVAEx != null && loLinIVAEx.Count() >= 1)
          {
            var loLinEOSE = _Lineas.Where(lin => CONTABILIDAD._EsEntregaCliente(lin._Cuenta) || CONTABILIDAD._EsEntregaProveedor(lin._Cuenta));
            if (loLinEOSE != null && loLinEOSE.Count() > 0)
            {
              // The amount of the first advance-payment line, Debe plus Haber, is taken off the
              // exempt line of the invoice.
              loLinAlb._Importe = loLinAlb._Importe - (loLinEOSE.First()._Debe + loLinEOSE.First()._Haber);
            }

            loAstDatosEOS = new AsientosDatosEOS(toAsiento: this, toLineaAsiEOS: toLinAsiEOS, toLinAlbEOS: loLinAlb, toLinIVAEx: loLinIVAEx.First());
          }
          else
          {
            // This is used when the VAT type matches neither the VAT nor the exempt lines, for
            // example the finance charge line with its empty type. It uses the constructor that
            // takes the invoice line first.
            loAstDatosEOS = new AsientosDatosEOS(toAsiento: this, toLinAlbEOS: loLinAlb, toLineaAsiEOS: toLinAsiEOS);
          }
        }

        toListLineasEOS.Add(loAstDatosEOS);
      }
    }
  }
}
