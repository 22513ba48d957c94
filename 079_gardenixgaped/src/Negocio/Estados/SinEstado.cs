/*
 * First state of an order line, with an empty code. Its unit change sorts the line by the
 * article's stock. Negative units move the line to stock available (DI), and no stock moves it to
 * ordering from the supplier. With some stock, the line is cut down to that stock, rounded down to
 * whole boxes when the article is sold in boxes. Any remaining units are moved to a duplicated
 * line. Discounts and price are read before the units are written and put back if writing the
 * units changed them.
 */
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Collections.Generic;

namespace gardenix.gaped.Negocio.Estados
{
  public class SinEstado : EstadoDeLinea
  {
    public SinEstado() : base("", "Sin estado") { }
    public SinEstado(Mantes.estados estado) : base(estado) { }

    /// <summary>
    /// Estado actual sin estado.
    /// Estado final -> steck disponible o pedir al proveedor. Depende del stock actual.
    /// Modificar unidades de la línea en función del stock.
    /// </summary>
    public override IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
    {
      var resultado = new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = this };
      var unidadesLinea = linea._LineaDocumento._Unidades;
      // With zero units the line is left as it is and stays without state.
      if (unidadesLinea == 0)
      {
        return resultado;
      }

      if (Convert.ToDecimal(unidadesLinea) < 0)
      {
        resultado.ObjetoResultado = new StockDisponible();
        return resultado;
      }

      // Stock is capped at the line's units, so 5 in stock for a 3-unit line uses 3.
      var stockDisponible = Math.Min(linea._Get_Stock_Articulo_Linea(), unidadesLinea);
      // With no usable stock, only the resulting state changes. The units stay as they are and the
      // line is not split.
      if (stockDisponible <= 0) { resultado.ObjetoResultado = new PedirAlProveedor(); }
      else
      {
        if (stockDisponible > 0) //Si hay stock disponible
        {
          resultado.ObjetoResultado = new StockDisponible();
          // Box rounding applies only when the article uses boxes, the line's box count is nonzero
          // and the units per box are nonzero. This also avoids division by zero. Example: 17
          // usable, 20 units, 6 per box gives 2 boxes. The line becomes 12 units, and the 8
          // remaining units go to a new line.
          if (linea._oArticulo._Con_Cajas && ((obveVanLinPED)linea._LineaDocumento)._Cajas != Decimal.Zero && linea._oArticulo._Unicaja != 0)
          {
            var cajasDisponibles = Math.Truncate((stockDisponible / (linea._oArticulo._Unicaja)));
            // When not even one whole box fits, the line keeps its own box count and the result
            // becomes ordering from the supplier. The line's units minus that box count times
            // units per box then decides whether a new line is added.
            if (cajasDisponibles == 0)
            {
              cajasDisponibles = ((obveVanLinPED)linea._LineaDocumento)._Cajas;
              resultado.ObjetoResultado = new PedirAlProveedor();
            }
            stockDisponible = cajasDisponibles * linea._oArticulo._Unicaja;
            linea._Set_LineaDocumento_Property_Value("_Cajas", cajasDisponibles);
          }
          var escandal = ((obveVanLinPED)linea._LineaDocumento)._Escandal.Trim();
          // An empty value, or one holding neither "LIN" nor "AMP", writes the units through
          // _AssignarUnidadesLineaPedido. Any other value sets the property directly and always
          // restores the price.
          if (string.IsNullOrEmpty(escandal) || (!escandal.Contains("LIN") && !escandal.Contains("AMP")))
          {
            //Fijar dto1, dto2 i precio
            var dto1 = ((obveVanLinPED)linea._LineaDocumento)._Dto1;
            var dto2 = ((obveVanLinPED)linea._LineaDocumento)._Dto2;
            var precio = ((obveVanLinPED)linea._LineaDocumento)._Precio;
            // In this branch the price is restored only when the WL_AVISALB global converts to
            // false.
            var bPrecioArticulo = !Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_AVISALB"));
            linea._AssignarUnidadesLineaPedido(linea, "_Unidades", stockDisponible);
            if (((obveVanLinPED)linea._LineaDocumento)._Dto1 != dto1)
            {
              linea._AssignarUnidadesLineaPedido(linea, "_Dto1", dto1);
            }
            if (((obveVanLinPED)linea._LineaDocumento)._Dto2 != dto2)
            {
              linea._AssignarUnidadesLineaPedido(linea, "_Dto2", dto2);
            }
            if (bPrecioArticulo && ((obveVanLinPED)linea._LineaDocumento)._Precio != precio)
            {
              linea._AssignarUnidadesLineaPedido(linea, "_Precio", precio);
            }
          }
          else
          {
            var obveVanLineaPed = (obveVanLinPED)linea._LineaDocumento;
            var dto1 = obveVanLineaPed._Dto1;
            var dto2 = obveVanLineaPed._Dto2;
            var precio = obveVanLineaPed._Precio;
            linea._Set_LineaDocumento_Property_Value("_Unidades", stockDisponible);
            if (obveVanLineaPed._Dto1 != dto1)
            {
              linea._AssignarUnidadesLineaPedido(linea, "_Dto1", dto1);
            }
            if (obveVanLineaPed._Dto2 != dto2)
            {
              linea._AssignarUnidadesLineaPedido(linea, "_Dto2", dto2);
            }
            if (obveVanLineaPed._Precio != precio)
            {
              linea._AssignarUnidadesLineaPedido(linea, "_Precio", precio);
            }
            // A zero price with a positive importe has its importe set to zero.
            if (obveVanLineaPed._Precio == 0 && obveVanLineaPed._Importe > 0)
            {
              linea._AssignarUnidadesLineaPedido(linea, "_Importe", 0);
            }
          }
          // The new state code is stored on the line before the save, so the saved record carries
          // it.
          linea._Estado_d_pedivees = ((IEstado)resultado.ObjetoResultado).Codigo;
          ((obveVanLinPED)linea._LineaDocumento)._Save();
          unidadesLinea -= stockDisponible;
        }
        // The remainder is the line's units minus what stayed on this line.
        if (unidadesLinea > 0) //Si queda piezas pendientes, siempre añadimos línea, porque no sabemos que estados hay en el resto de esta línea
        {
          // The duplicate takes the remaining units. Its price is forced to the original's through
          // _UpdateSilent with old and new set to the same value. A zero price also zeroes its
          // importe before the save.
          var newObveVanLineaPed = linea._Duplicar_Linia_Pedido(unidadesLinea);
          if (((obveVanLinPED)linea._LineaDocumento)._Precio != newObveVanLineaPed._Precio)
          {
            var precio = new ewCampo { _OldVal = ((obveVanLinPED)linea._LineaDocumento)._Precio, _NewVal = ((obveVanLinPED)linea._LineaDocumento)._Precio };
            var updatePrecio = new Dictionary<string, object> { { "_nPrecio", precio } };
            newObveVanLineaPed._UpdateSilent(updatePrecio);
          }
          if (newObveVanLineaPed._Precio == Decimal.Zero)
          {
            var importe = new ewCampo { _OldVal = Decimal.Zero, _NewVal = Decimal.Zero };
            var updateImporte = new Dictionary<string, object> { { "_nImporte", importe } };
            newObveVanLineaPed._UpdateSilent(updateImporte);
          }
          newObveVanLineaPed._Save();
        }
      }
      return resultado;
    }

    public override IResultadoCambioEstado _PuedoCambiarArticulo()
    {
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = this };
    }

    public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
    {
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new Anulada() };
    }

    public override IResultadoCambioEstado _CambiarEstadoA_StockDisponible()
    {
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new StockDisponible() };
    }

    /// <summary>
    /// Estado actual sin estado.
    /// Estado final -> La línea ya no se mostraría en pantalla.
    /// Flujo para marcar manualmente una línea como servida.
    /// </summary>
    public override IResultadoCambioEstado _CambiarEstadoA_Servida()
    {
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new Servida() };
    }
  }
}
