using System;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            #region < Protected >
            #region Métodos
            /// <summary>
            /// Validaciones a realizar de Tipo de líneas IVA en Compras. Antes de ejecutar la de Ventas
            /// </summary>
            /// <param name="tcTipoIva"></param>
            /// <returns></returns>
            protected virtual bool _Validaciones_Tipo_Iva(string tcTipoIva, ref string tcTipoIvaCEE)
            {
                // The supplier's "comunitari" field selects the case: 1 needs a self-charged
                // invoice article, 2 is always special, 3 depends on the VAT type. Any other value
                // returns false.
                int lnComunitari = Convert.ToInt16(((dynamic)_oDocumentoRef)._Cabecera._oProveedor._Campo("comunitari"));
                bool llTipoCEE_Inmovil = (lnComunitari == 1 && this._oArticulo._Factura_Autorepercutida);
                // Short-circuit: the VAT-type lookup only runs when the supplier is of kind 3.
                bool llTipoCEE_Servicios = (lnComunitari == 3 && this._Importaciones_Servicios(tcTipoIva, ref tcTipoIvaCEE));
                bool llTipoCEE_Exento = (lnComunitari == 2);
                return (llTipoCEE_Inmovil || llTipoCEE_Exento || llTipoCEE_Servicios);
            }

            /// <summary>
            /// Determina si el tipo CEE afecta a Importación de Servicios
            /// </summary>
            /// <returns></returns>
            protected bool _Importaciones_Servicios(string tcTipoIva, ref string tcTipoIvaCEE)
            {
                bool llValidez = false;
                // The line's own type is looked up even when an EC type is given, though its
                // result then only matters if the EC type is blank.
                bool llTipoIva = Convert.ToBoolean(((dynamic)_oDocumentoRef)._Informacion_Tipo_Iva(tcTipoIva)["inmovil"]);
                // A blank or whitespace EC type falls back to the line's VAT type.
                if (string.IsNullOrWhiteSpace(tcTipoIvaCEE) && llTipoIva == true)
                {
                    llValidez = true;
                }
                else if (!string.IsNullOrWhiteSpace(tcTipoIvaCEE))
                {
                    //Depende del tipo de iva que informe del deducible o no lo será
                    llValidez = Convert.ToBoolean(((dynamic)_oDocumentoRef)._Informacion_Tipo_Iva(tcTipoIvaCEE)["inmovil"]);
                }

                return llValidez;
            }

            protected void _Establecer_Propiedades(string tcArticulo, string tcTalla, string tcColor, decimal tnUnidades = 1, decimal tnPrecio = 0, bool tlPreguntarTallaColor = true)
            {
                // Passes true as the extra final argument to the longer overload.
                _Establecer_Propiedades(tcArticulo, tcTalla, tcColor, tnUnidades, tnPrecio, tlPreguntarTallaColor, true);
            }
            #endregion

            #endregion
        }
    }
}
