/*
 * Fills the header and footer of a target purchase document for this deposit document, using the
 * values passed in. For a new target, most header fields are overwritten, and the footer's
 * prompt-payment discount and withholding percentage come from this document's own footer. For an
 * existing target, a field is set only when it is blank and the incoming value is not. Type 2 also
 * handles work and payment method, and work depends on the global "wl_obra" flag. The method
 * returns true at its end.
 */
using brinoria.@global;
using System;

namespace brinoria.docscompra
{
    public partial class ewDocCompraDEPOSITO : DocsCompra.ewDocCompra<ewDocCompraCabDEPOSITO, ewDocCompraLinDEPOSITO, ewDocCompraPieDEPOSITO>
    {
        private bool To_Documento_Cabecera_Destino(int tnTipoDoc, DateTime tdFecha, dynamic toDocCompra, bool tlEsNuevo, string tcProveedor, string tcOperario = "", string tcObra = "", string tcAlmacen = "", string tcFormaPago = "", string tcEncargado = "")
        {
            // Read once here so that both branches apply the same global work setting.
            bool llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));

            if (DBNull.Value.Equals(tdFecha))
            {
                tdFecha = DateTime.Today;
            }

            // The time part is dropped, so a value of 14:30 on a given day becomes midnight of
            // that day, and a value already at midnight passes through unchanged.
            var ltTime = tdFecha.TimeOfDay;
            if (ltTime.TotalSeconds > 0)
            {
                tdFecha = tdFecha.Date;
            }

            // The existing document keeps its date, and any non-blank field is never replaced.
            if (!tlEsNuevo)
            {
                dynamic lDoc = toDocCompra._Cabecera;

                if (string.IsNullOrWhiteSpace(lDoc._Proveedor) && !string.IsNullOrWhiteSpace(tcProveedor))
                {
                    lDoc._Proveedor = tcProveedor;
                }

                // The operator is handled only when the instance flag _llOperario is set, in both
                // branches.
                if (_llOperario)
                {
                    lDoc = toDocCompra._Cabecera;

                    if (string.IsNullOrWhiteSpace(lDoc._Operario) && !string.IsNullOrWhiteSpace(tcOperario))
                    {
                        lDoc._Operario = tcOperario;
                    }
                }

                lDoc = toDocCompra._Cabecera;

                if (string.IsNullOrWhiteSpace(lDoc._Almacen) && !string.IsNullOrWhiteSpace(tcAlmacen))
                {
                    lDoc._Almacen = tcAlmacen;
                }

                lDoc = toDocCompra._Cabecera;

                if (string.IsNullOrWhiteSpace(lDoc._Encargado) && !string.IsNullOrWhiteSpace(tcEncargado))
                {
                    lDoc._Encargado = tcEncargado;
                }

                // Only document type 2 carries work and payment method.
                if (tnTipoDoc == 2)
                {
                    if (llObra) // Obra.
                    {
                        lDoc = toDocCompra._Cabecera;

                        if (string.IsNullOrWhiteSpace(lDoc._Obra) && !string.IsNullOrWhiteSpace(tcObra))
                        {
                            lDoc._Obra = tcObra;
                        }
                    }

                    lDoc = toDocCompra._Cabecera;

                    if (string.IsNullOrWhiteSpace(lDoc._FormaPago) && !string.IsNullOrWhiteSpace(tcFormaPago))
                    {
                        lDoc._FormaPago = tcFormaPago;
                    }
                }
            }
            else
            {
                // These fields are overwritten even with the empty-string defaults.
                toDocCompra._Cabecera._Fecha = tdFecha;
                toDocCompra._Cabecera._Proveedor = tcProveedor;
                if (_llOperario)
                {
                    toDocCompra._Cabecera._Operario = tcOperario;
                }
                toDocCompra._Cabecera._Almacen = tcAlmacen;
                toDocCompra._Cabecera._Encargado = tcEncargado;

                toDocCompra._Pie._DtoPP = _Pie._DtoPP;
                // The withholding goes through the target's own method rather than direct
                // assignment.
                toDocCompra._Pie._AplicarRetencionFiscal(_Pie._RetencionPorcen);

                if (tnTipoDoc == 2)
                {
                    if (llObra) // Obra.
                    {
                        dynamic lDoc = toDocCompra._Cabecera;

                        // Unlike the other fields in this branch, work is filled only when it is
                        // blank.
                        if (string.IsNullOrWhiteSpace(lDoc._Obra) && !string.IsNullOrWhiteSpace(tcObra))
                        {
                            lDoc._Obra = tcObra;
                        }
                    }

                    toDocCompra._Cabecera._FormaPago = tcFormaPago;
                }
            }

            // Remarks from this document's header are copied only into a new target.
            if (tlEsNuevo)
            {
                toDocCompra._Cabecera._Observacio = _Cabecera._Observacio;
            }

            return true;
        }
    }
}
