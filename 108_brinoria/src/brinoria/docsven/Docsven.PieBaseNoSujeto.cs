/*
 * Sums the base of a sales document's lines whose VAT type is flagged "exento", or flagged
 * "inmovil" when the customer is Comunitario, returning that sum and passing the matching VAT
 * amount out through a parameter.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.cliente;
using System.Xml.Serialization;
using brinoria.interficies;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.images;
using System.Transactions;
using System.ServiceModel;
using System.Web;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Clase obveVanPie

        public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, IGetPropiedades
        {
            public decimal _ObtenerBaseIvaNoSujeto(out decimal tnCuotaIvaNoSujeto)
            {
                var lcTipoIva = "";
                var lnBaseIvaNoSujeto = 0.0M;
                var llEx = false;
                var llInmovil = false;
                tnCuotaIvaNoSujeto = 0.0M;

                // A null line collection leaves both the returned base and the out amount at zero.
                if (_oDocVentaRef._Lineas != null)
                {
                    foreach (var loDocLin in _oDocVentaRef._Lineas)
                    {
                        lcTipoIva = Convert.ToString(loDocLin._TipoIva);

                        llEx = _oDocVentaRef._Informacion_Tipo_Iva(lcTipoIva)["exento"];
                        llInmovil = _oDocVentaRef._Informacion_Tipo_Iva(lcTipoIva)["inmovil"];

                        // An "inmovil" VAT type counts as exempt only for Comunitario customers;
                        // for any other customer the "exento" flag alone decides.
                        if (llInmovil && _oDocVentaRef._Cabecera._oCliente._TipoCliente == Cliente.TipoCliente.Comunitario)
                        {
                            llEx = true;
                        }

                        if (llEx)
                        {
                            lnBaseIvaNoSujeto += Convert.ToDecimal(loDocLin._Importe);

                            // The line's amount is the difference _ImporteIva minus _Importe, so
                            // 121 and 100 add 21.
                            tnCuotaIvaNoSujeto += Convert.ToDecimal(loDocLin._ImporteIva - loDocLin._Importe);
                        }
                    }
                }

                return lnBaseIvaNoSujeto;
            }
        }

        #endregion
    }
}
