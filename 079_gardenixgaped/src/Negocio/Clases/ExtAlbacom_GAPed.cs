/*
 * Handles purchase delivery note lines tied to orders. When a line is deleted, it follows the line
 * back through its purchase order line to the sales order line. If that sales line is in state
 * "DI", it resets it to "PE" or "PC" depending on whether the purchase order is printed, then
 * saves the sales order. Changing the units of a line copied from another document is refused with
 * a message.
 */
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Data;
using System.Windows.Forms;
using ewDocCompraLin = brinoria.docscompra.DocsCompra.ewDocCompraLin;
using ewDocCompraCab = brinoria.docscompra.DocsCompra.ewDocCompraCab;

namespace gardenix.gaped.Negocio.Clases
{
   public class ExtAlbacom_GAPed : _ExtensionDocCompraDocumento
    {
        public string _Error_Message = "";


        // REDEFINIMOS EL DELETE PARA QUE ACTUALICE EL ESTADO DE LA LINEA DEL PEDIDO DE VENTA
        // CUANDO ES DE GAPED
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento){
            // Only the before phase does any work; the after phase returns true straight away.
            if (base._eBeforeAfter == TipoExecute.After) return true;
            bool lb_pParams = true;
            ewDocCompraLinALBARAN toLineaAlbaran = (ewDocCompraLinALBARAN)toLineaDocumento;

            // Only lines with _Doc equal to 1 and a non-blank _Doc_Num are followed; any other
            // line is deleted with no state change.
            if (toLineaAlbaran._Doc != 1 || String.IsNullOrWhiteSpace(toLineaAlbaran._Doc_Num))
            {
                return lb_pParams;
            }

            ewDocCompraPEDIDO pedidoCompra = null;
            // pedidoCompra is filled through ref and is read below for its printed flag.
            _Extension_Lin_PC lxeLinPedCompra = GAPED._GetPedCompraExtLin(toLineaAlbaran._Empresa,
                toLineaAlbaran._Doc_Num,
                toLineaAlbaran._Proveedor,
                toLineaAlbaran._Doc_Lin,
                ref pedidoCompra);

            // If a link is missing, the deletion goes ahead with no change.
            if (lxeLinPedCompra == null)
            {
                return lb_pParams;
            }

            obveVanPED pedidoVenta = null;
            _Extension_Lin_PV lxeLinPedVenta = GAPED._GetPedVentaExtLin(lxeLinPedCompra, ref pedidoVenta);

            if (lxeLinPedVenta == null)
            {
                return lb_pParams;
            }            

            if (lxeLinPedVenta._Estado.CodigoEstado == "DI" )
            {
                if (pedidoCompra._Cabecera._Impreso)
                {
                    lxeLinPedVenta._Estado._SetEstadoPorCodigo("PE");
                }
                else
                {
                    lxeLinPedVenta._Estado._SetEstadoPorCodigo("PC");
                }

                // Copies the new state code into the stored field so it matches the state object
                // before saving.
                lxeLinPedVenta._Estado_d_pedivees = lxeLinPedVenta._Estado.CodigoEstado;

                // GUARDAMOS EL PEDIDO DE VENTA
                pedidoVenta._Save();
            }

            // This always returns true, so this method never blocks a deletion.
            return lb_pParams;
        }


        // SI LA LINEA PROVIENE DE OTRO DOCUMENTO NO SE PERMITE MODIFICAR LAS UNIDADES:
        // SE AVISA AL USUARIO Y SE DEVUELVE FALSE
        public override bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento)
        {
            // Refuses only when both the origin flag is set and the lookup returned at least one
            // row.
            if (tlOrigenUnidades && toResultados.Rows.Count > 0)
            {
                _Mensaje_Error = "Esta línea proviene de otro documento, no se permite modificarla. Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.";
                _Documento._MessageBox(_Mensaje_Error, MessageBoxButtons.OK,
                                        MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }
    }
}
