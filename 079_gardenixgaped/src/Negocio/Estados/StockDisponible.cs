using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.db;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Estados
{
  /// <summary>
  /// Line state DI: stock available. Units can be reduced freely, and any increase not covered by
  /// stock goes to a new duplicated line.
  /// </summary>
  public class StockDisponible : EstadoDeLinea
  {
    // The state's code, as GestorDeEstados reads it (written from its callers).
    public const string CODIGO = "DI";
    public StockDisponible() : base("DI", "Stock disponible") { }

    public StockDisponible(Mantes.estados estado) : base(estado) { }

    /// <summary>
    /// Estado actual DI.
    /// Solo se pueden pedir menos unidades. En caso de querer pedir más se creará una línea nueva.
    /// </summary>
    public override IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
    {
      // Lines tied to served purchase orders cannot change units, except during a transfer.
      if (!linea._Traspasando && linea.EstaRelacionadoConCompras())
      {
        return CrearErrorDeCambioDeUnidades();
      }
      var resultado = new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = this };
      if (Convert.ToDecimal(linea._LineaDocumento._Unidades) < 0) { return resultado; }
      // The line's current units are added back to the stock, because the difference is measured
      // against them.
      var stockCalculado        = linea._Get_Stock_Articulo_Linea() + unidadesDiferencia;
      var unidadesLineaInicial  = linea._LineaDocumento._Unidades;
      if (unidadesLineaInicial == 0) { resultado.ObjetoResultado = new SinEstado(); return resultado; }
      var stockUtilizableArticulo = Math.Min(stockCalculado, unidadesDiferencia);
      if (unidadesDiferencia != 0)
      {
        // Only when stock cannot cover the increase does this line shrink to what stock covers.
        // The shortfall then goes to a new line.
        if (stockCalculado < unidadesDiferencia) //Si stock disponible el procentaje correspondiente.
        {
          if ((unidadesLineaInicial - (unidadesDiferencia - stockUtilizableArticulo)) > 0)
          {
            var unidadesResultantes = unidadesLineaInicial - (unidadesDiferencia - stockUtilizableArticulo);
            if (linea._oArticulo._Con_Cajas && ((obveVanLinPED)linea._LineaDocumento)._Cajas != 0 && linea._oArticulo._Unicaja != 0)
            {
              decimal CajasResultantes = Math.Truncate((unidadesResultantes / (linea._oArticulo._Unicaja)));
              // If the result is under one box, the line keeps 1 box, becomes order-from-supplier,
              // and no extra line is created.
              if (CajasResultantes == 0)
              {
                CajasResultantes = 1;
                resultado.ObjetoResultado = new PedirAlProveedor();
                unidadesDiferencia = 0;
              }
              else
              {
                unidadesDiferencia += unidadesResultantes - (CajasResultantes * linea._oArticulo._Unicaja);
              }
              unidadesResultantes = (CajasResultantes * linea._oArticulo._Unicaja);
              linea._SetCajasLinea((obveVanLinPED)linea._LineaDocumento, CajasResultantes, false);

            }
            linea._SetUnidadesLinea((obveVanLinPED)linea._LineaDocumento, unidadesResultantes, false);
            unidadesDiferencia -= stockUtilizableArticulo;
          }
          else
          {
            // If the line would drop to zero or below, the whole line becomes order-from-supplier
            // and no split happens.
            resultado.ObjetoResultado = new PedirAlProveedor();
            return resultado;
          }
        }
        else
        {
          //asignas las unidades del main.cs, las que el usario a seleccionado en la tabla. Uds Cajas o Peso dependiendo de cual ha cambiado.
          unidadesDiferencia = 0;
        }
      }
      // The remaining shortfall becomes a separate duplicated line, which is saved at once.
      if (unidadesDiferencia > 0) //Si queda piezas pendientes, siempre añadimos línea, porque no sabemos que estados hay en el resto de esta línea
      {
        obveVanLinPED NT_DocLin = linea._Duplicar_Linia_Pedido(unidadesDiferencia);
        _Extension_Lin_PV NT_Lin = (_Extension_Lin_PV)linea._Parent._Get_Linea_Ext(NT_DocLin);
        NT_DocLin._Save();
      }
      return resultado;
    }

    /// <summary>
    /// Estado actual DI.
    /// El stock no se mueve, porque aún no se ha pasado a pendiente de entrega.
    /// </summary>
    public override IResultadoCambioEstado _CambiarEstadoA_Servida()
    {
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new Servida() };
    }

    /// <summary>
    /// Estado actual DI.
    /// </summary>
    public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
    {
      var message = "La línea está relacionada con un pedido de compra ya recibido (DI). Se borrará el enlace de la línea.";
      var resultado = new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new Anulada() };
      // Shown only in interactive mode and only when a purchase order number is linked. The link
      // is removed either way.
      if (!linea._RealizarAccion.HasValue && !string.IsNullOrWhiteSpace(linea._Rel_Num_d_pedivees))
      {
        ((dynamic)linea._Documento)._MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
      }
      linea._DesenlazarLinea();
      return resultado;
    }

    private IResultadoCambioEstado CrearErrorDeCambioDeUnidades()
    {
      var motivoDelError = "No es posible modificar las unidades/cajas/peso de líneas relacionadas con pedidos de compra ya servidos." +
      Environment.NewLine +
      "Para indicar más unidades/cajas/peso para el artículo deberá añadir una nueva línea en el pedido. ";
      return new ResultadoCambioEstado { Resultado = false, Motivo = motivoDelError, ObjetoResultado = this };
    }
  }
}
