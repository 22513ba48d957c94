using System;
using System.Windows.Forms;
using static brinoria.docscompra.DocsCompra;
using brinoria.docsven;

namespace brinoria.docscompra
{
    public partial class ewDocCompraPROPUESTA : ewDocCompra<ewDocCompraCabPROPUESTA, ewDocCompraLinPROPUESTA, ewDocCompraPiePROPUESTA>, brinoria.interficies.IDocumentoMarcas
    {
        #region Virtuales
        bool To_Documento_Cabecera_Destino(int tnTipoDoc, DateTime tdFecha, dynamic toDocCompra, Boolean tlEsNuevo, String tcProveedor, String tcOperario = "", String tcObra = "", String tcAlmacen = "", String tcFormaPago = "", String tcEncargado = "", String tcNota = "")
        {
            Boolean llCompraObra = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra"));

            //Calculo días de entrega.
            if (System.DBNull.Value.Equals(tdFecha))
            {
                tdFecha = DateTime.Today;
            }
            TimeSpan horaDoc = tdFecha.TimeOfDay;

            if (horaDoc.TotalSeconds > 0)
            {
                // Any time of day is dropped so the header date and the delivery date worked out
                // from it are whole days.
                tdFecha = tdFecha.Date;
            }

            // An existing target keeps every header value it already has; a passed value is
            // written only where the field is blank and the value itself is not blank.
            if (!tlEsNuevo)
            {
                if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._Proveedor) && !String.IsNullOrWhiteSpace(tcProveedor)) toDocCompra._Cabecera._Proveedor = tcProveedor;
                if (_llOperario)
                    if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._Operario) && !String.IsNullOrWhiteSpace(tcOperario)) toDocCompra._Cabecera._Operario = tcOperario;
                if (llCompraObra)
                    if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._Obra) && !String.IsNullOrWhiteSpace(tcObra)) toDocCompra._Cabecera._Obra = tcObra;
                
                //Se copian los datos de forma de pago,almacen y encargado del proveedor, si no se ha informado alguno de ellos.
                if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._FormaPago) && !String.IsNullOrWhiteSpace(tcFormaPago)) toDocCompra._Cabecera._FormaPago = tcFormaPago;
                if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._Almacen) && !String.IsNullOrWhiteSpace(tcAlmacen)) toDocCompra._Cabecera._Almacen = tcAlmacen;
                if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._Encargado) && !String.IsNullOrWhiteSpace(tcEncargado)) toDocCompra._Cabecera._Encargado = tcEncargado;

                // The remark note is copied only when the target is a purchase.
                if (tnTipoDoc == (int)RESERVA_ALBARAN_PEDIDO.PEDIDO)
                {
                    if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._Nota) && !String.IsNullOrWhiteSpace(tcNota)) toDocCompra._Cabecera._Nota = tcNota;
                }
            }
            else
            {
                //Original
                toDocCompra._Cabecera._Fecha = tdFecha;                
                    
                //General
                toDocCompra._Cabecera._Proveedor = tcProveedor;

                //Se copian los datos de obra del proveedor, si no se ha informado la obra.
                if (llCompraObra)
                    if (String.IsNullOrWhiteSpace(toDocCompra._Cabecera._Obra) && !String.IsNullOrWhiteSpace(tcObra)) toDocCompra._Cabecera._Obra = tcObra;

                // A new target takes these values as passed, even when they are empty.
                toDocCompra._Cabecera._FormaPago = tcFormaPago;
                toDocCompra._Cabecera._Almacen = tcAlmacen;
                toDocCompra._Cabecera._Encargado = tcEncargado;

                if (tnTipoDoc == (int)RESERVA_ALBARAN_PEDIDO.PEDIDO)
                {
                    toDocCompra._Cabecera._Nota = tcNota;
                }

                //Pie
                //Aplicacion de Retenciones de empresa.
                toDocCompra._Pie._DtoPP = _Pie._DtoPP;
                // The withholding percentage of this proposal's footer is applied through the
                // target footer's own method rather than copied as a field.
                toDocCompra._Pie._AplicarRetencionFiscal(_Pie._RetencionPorcen);
                
                if (_llOperario)
                    toDocCompra._Cabecera._Operario = tcOperario;

                //En las compras el tiempo de entrega del pedido parte de la fecha del alabarán, no de la fecha de liquidación. En las órdenes de compras partiría de la fecha del pedido.
                if (tnTipoDoc == (int)RESERVA_ALBARAN_PEDIDO.PEDIDO)
                {
                    int nDiasEnt = 0;    
                    // Delivery days come from the supplier record loaded on the target header, so
                    // this runs after _Proveedor is set; a supplier with 10 days and a header date
                    // of 3 March gives delivery 13 March.
                    nDiasEnt = Convert.ToInt32(toDocCompra._Cabecera._oProveedor._Campo("dias_ent"));
                    
                    // Zero lead time leaves _Entrega as the target already has it instead of
                    // setting it equal to the document date.
                    if (nDiasEnt != 0)
                        toDocCompra._Cabecera._Entrega = Convert.ToDateTime(toDocCompra._Cabecera._Fecha).AddDays(nDiasEnt);
                }
            }

            //El campo observaciones no se copiará en edición, este campo sólo interesa copiar cuando el documento es creación nueva.
            //Original
            if (tlEsNuevo) { 
                toDocCompra._Cabecera._Observacio = _Cabecera._Observacio;
            }

            // Every path returns true; the result carries no failure.
            return true;
        }
        #endregion Virtuales
    }
}
