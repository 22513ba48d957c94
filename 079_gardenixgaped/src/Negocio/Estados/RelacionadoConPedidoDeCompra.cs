/*
 * Models an order line linked to a purchase order, state code "PC". Each transition returns a
 * ResultadoCambioEstado. Resultado says whether the change is allowed, and ObjetoResultado holds
 * the next state, or this state when the change is refused. Cancelling deletes either the purchase
 * order line or only its link, depending on the user's answer or a preset value, and then unlinks
 * the line. Changing units copies the sales line's boxes or units onto the linked purchase line,
 * unless the purchase document is printed, cancelled or transferred.
 */
using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Estados
{
  public class RelacionadoConPedidoDeCompra : EstadoDeLinea
  {
    // The state's code, as GestorDeEstados reads it (written from its callers).
    public const string CODIGO = "PC";
    public RelacionadoConPedidoDeCompra() : base("PC", "Relacionado con pedido de compra") { }

    public RelacionadoConPedidoDeCompra(Mantes.estados  estado) : base(estado) { }

    /// <summary>
    /// El estado actual es PC.
    /// Estado final -> La línea ya no se mostraría en pantalla.
    /// </summary>
    public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
    {
      var result = new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new Anulada() };
      var resultDialog     = false;
      // When _RealizarAccion has no value, the user is asked through the document's _MessageBox,
      // called by dynamic dispatch. Otherwise the preset value decides and no dialog is shown.
      if (linea._RealizarAccion == null)
      {
        // Only a Yes answer counts as true. The message shows the line number and the trimmed
        // purchase order number.
        resultDialog = (DialogResult)((dynamic)linea._Documento)._MessageBox("La línea " + linea._LineaDocumento._Linea.ToString() + " está relacionada con el pedido de compra " + linea._Rel_Num_d_pedivees.Trim() + " (PC)." + Environment.NewLine + "¿Desea borrar el pediddo de compra?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.Yes;
      }
      else
      {
        resultDialog = Convert.ToBoolean(linea._RealizarAccion);
      }
      // True deletes the purchase order line and false removes only the link. In both cases the
      // sales line is then unlinked and the result is Anulada.
      if (resultDialog)
      {
        linea._BorrarLinea_PedidoDeCompra();
      }
      else
      {
        linea._BorrarEnlace_PedidoDeCompra();
      }
      linea._DesenlazarLinea();
      return result;
    }

    /// <summary>
    /// El estado actual es PC.
    /// Estado final -> PD.
    /// </summary>
    public override IResultadoCambioEstado _CambiarEstadoA_PendienteDeEntrega()
    {
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new PendienteDeEntrega() };
    }

    /// <summary>
    /// El estado actual es PC.
    /// Estado final -> La línea ya no se mostraría en pantalla.
    /// </summary>
    public override IResultadoCambioEstado _CambiarEstadoA_Servida()
    {
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new Servida() };
    }

    public override IResultadoCambioEstado _CambiarEstadoA_SinEstado()
    {
      // This is refused, so the line stays in PC with the reason in Motivo.
      return new ResultadoCambioEstado { Resultado = false, Motivo = "El estado actual de la línea (PC) no permite pasar a sin estado.", ObjetoResultado = this };
    }

    /// <summary>
    /// unidadesDiferencia is not used here. The purchase line always takes the sales line's current
    /// values, not a difference.
    /// </summary>
    public override IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
    {
      var resultado = new ResultadoCambioEstado() { Resultado = true, Motivo = "", ObjetoResultado = this };
      if (!String.IsNullOrWhiteSpace(linea._Relacion_d_pedivees))
      {
        ewDocCompraPEDIDO docCompra = null;
        // docCompra is filled through the ref argument. If no linked purchase line is found, the
        // result stays successful and nothing is changed.
        var extensionLineaCompra = GAPED._GetPedCompraExtLin(linea, ref docCompra);
        if (extensionLineaCompra != null)
        {
          string mensajeError;
          if (DocumentoDeCompraNoModificable(docCompra, out mensajeError))
          {
            resultado.Resultado = false;
            resultado.Motivo = mensajeError;
          }
          else
          {
            var linCompra = (ewDocCompraLinPEDIDO)extensionLineaCompra._LineaDocumento;
            var linVenta = (obveVanLinPED)linea._LineaDocumento;
            // The permission flag is opened only around the assignment and closed again before the
            // purchase line is saved.
            extensionLineaCompra._PermitirModificarUnidadesCajasPeso = true;
            // Boxes take precedence when the article is sold in boxes and the sales line has a
            // nonzero box count. For example, 3 boxes are copied as 3 boxes; otherwise the unit
            // count is copied.
            if (linVenta._oArticulo._Con_Cajas && linVenta._Cajas != Decimal.Zero)
            {
              linCompra._Cajas = linVenta._Cajas;
            }
            else
            {
              linCompra._Unidades = linVenta._Unidades;
            }
            extensionLineaCompra._PermitirModificarUnidadesCajasPeso = false;
            linCompra._Save();
          }
        }
      }
      else
      {
        // A PC line with a blank relation value is reported as a failure, and the state does not
        // change.
        resultado.Resultado = false;
        resultado.Motivo = "El estado es PC pero no hay vículo con documento de compra";
      }

      return resultado;
    }

    /// <summary>
    /// Checks printed, then cancelled, then transferred, and stops at the first one that holds. If
    /// none holds, it returns false with an empty message.
    /// </summary>
    private Boolean DocumentoDeCompraNoModificable(ewDocCompraPEDIDO documentoDeCompra, out string mensajeError)
    {
      mensajeError = string.Empty;
      if (documentoDeCompra._Cabecera._Impreso)
      {
        mensajeError = "La operación no se puede completar, el documento de compra relacionado está impreso.";
        return true;
      }
      if (documentoDeCompra._Cabecera._Cancelado)
      {
        mensajeError = "La operación no se puede completar, el documento de compra relacionado está cancelado.";
        return true;
      }
      if (documentoDeCompra._Cabecera._Traspasado)
      {
        mensajeError = "La operación no se puede completar, el documento de compra relacionado está traspasado.";
        return true;
      }
      return false;
    }
  }
}
