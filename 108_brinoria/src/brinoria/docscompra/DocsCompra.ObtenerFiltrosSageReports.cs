using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using brinoria.ewbase;
using brinoria.cliente;

namespace brinoria.docscompra
{
    /// <summary>
    /// Documentación de compras
    /// </summary>
    public partial class DocsCompra
    {
        /// <summary>
        /// Documento de compra cabecera
        /// </summary>
        public partial class ewDocCompraCab : IDocCompraCab
        {
            #region Implementación de ISageReportsFilterProvider


            /// <summary>
            /// Devuelve un diccionario con el nombre y la información adicional de la forma de pago y la fecha del documento.
            /// </summary>
            /// <returns></returns>
            public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
            {

                Dictionary<string, object> _wdicFiltros = new Dictionary<string, object>();
                string _wcFP = string.Empty;
                string _wcInfoAdiFP = string.Empty;

                // With no payment method code, both payment method filters stay empty strings
                // instead of being left out.
                if (!string.IsNullOrEmpty(_FormaPago))
                {
                    // The code is read from the referenced document's header through dynamic, so a
                    // missing member fails only at runtime.
                    var _wFormaDePago = new FormaDePago(((dynamic)_oDocumentoRef)._Cabecera._FormaPago);
                    _wcFP = _wFormaDePago._Nombre;
                    _wcInfoAdiFP = _wFormaDePago._Info_adi;
                }

                // These three keys are always added, so report headers can rely on them being
                // present.
                _wdicFiltros.Add("wc_FPAG", _wcFP);
                _wdicFiltros.Add("wc_InfoAdiFPAG", _wcInfoAdiFP);
                // Two-digit day, month and year. The "/" becomes the current culture's date
                // separator, because no format provider is passed.
                _wdicFiltros.Add("wc_Fecha", String.Format("{0:dd/MM/yy}", _Fecha));

                return _wdicFiltros;
            }


            #endregion


        }

    }
}
