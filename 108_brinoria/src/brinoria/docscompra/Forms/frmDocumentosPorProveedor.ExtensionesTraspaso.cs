/*
 * Prepares purchase document lines flagged for transfer into a purchase delivery note. Each
 * flagged line is offered its full quantity, and the result of the extended automatic-transfer
 * step decides whether the line stays. Lines whose extension settles less than the full quantity
 * are cancelled and unflagged, with a warning. A separate check compares supplier codes between
 * documents.
 */
using brinoria.interficies;
using brinoria.formul.Forms;
using System;
using System.Windows.Forms;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding;
using System.Web.Script.Serialization;
using brinoria.docsven;
using Control = System.Windows.Forms.Control;


namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo
    {

        private void TratamientoExtensiones(dynamic documentoOrigen)
        {
            // Each line is handled on its own, so a warning appears once for every line that gets
            // rejected.
            foreach (dynamic linea in documentoOrigen._Lineas)
            {
                if (linea._TraspasarLinea)
                {
                    // dcValor starts at the full units and may be changed by the extension call.
                    // For example, with 10 units, if the call returns 6, then 6 != 10 and the line
                    // is reset to 0 and unflagged.
                    decimal dcValor = linea._Unidades;

                    linea._Traspaso = dcValor;

                    //Extensiones Traspaso Automatico, aplica lo mismo para cestas que para lineas simples
                    ExtensionesTraspasoAutomatico(linea, ((ewDocCompraALBARAN)_DocumentoOrigen)._Cabecera._Almacen, ((ewDocCompraALBARAN)_DocumentoOrigen)._Fecha, ref dcValor);

                    if (dcValor != linea._Unidades)
                    {
                        this.ExtensionesCancelar(linea);
                        linea._Traspaso = decimal.Zero;
                        linea._TraspasarLinea = false;
                        this._MessageBox("Sólo se permite traspasar las líneas informadas en su totalidad.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1);
                    }
                }
            }
        }


        //Extensiones Cancelar, aplica lo mismo para cestas que para lineas simples
        private void ExtensionesCancelar(IDocCompraLin toLinea)
        {
            // Cancellation applies only to articles managed by lots or series, and only to
            // deposit, order or proposal lines.
            if (toLinea._oArticulo._Con_Lotes(toLinea._Fecha) || toLinea._oArticulo._UsaSeries)
            {
                if (toLinea is ewDocCompraLinDEPOSITO || toLinea is ewDocCompraLinPEDIDO || toLinea is ewDocCompraLinPROPUESTA)
                {
                    new TraspasoComprasExtendido(toLinea)._CancelarTraspaso(toLinea);
                }
            }
        }

        private void ExtensionesTraspasoAutomatico(IDocCompraLin toLinea, String tcAlmacen, DateTime tdFecha, ref decimal toValor)
        {
            // With no tax code, toValor stays unchanged, so the caller's full-quantity check
            // passes.
            if (String.IsNullOrWhiteSpace(toLinea._TipoIva))
                return; //No es necesario validar extensiones si el CodImpuesto está vacio, es un extra

            toValor = toLinea.__TraspasoAutomatico_Extendido_Compras(
                         new ParametrosTraspasosExtendidos(toValor,
                                                           tcAlmacen,
                                                           tdFecha,
                                                           eTipoDocumento.AlbaranCompra));
        }

        private Boolean ValidarMismoProveedor(dynamic documentoOrigen, Object documentoDestino)
        {
            // Trailing spaces are trimmed so that padded supplier codes still match; the ==
            // comparison is case-sensitive.
            return documentoOrigen._Cabecera._Proveedor.TrimEnd() == _DocumentoOrigen._Cabecera._Proveedor.TrimEnd();
        }
    }
}
