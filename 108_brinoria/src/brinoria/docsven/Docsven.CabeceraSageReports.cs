/*
 * Part of a sales document header: it sets the fiscal withholding in the referenced sales
 * document's footer from the customer's settings, builds the parameter values a report run
 * receives, and raises property-change events. The withholding step reads the customer and a
 * lookup on the referenced document, then writes the result to that document's footer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.interficies;
using System.Windows.Forms;
using System.Security.Cryptography;
using brinoria.cliente;
using System.IO.MemoryMappedFiles;
using brinoria.empresa;
using System.Web.Configuration;
using System.Windows.Forms.DataVisualization.Charting;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            private void RetencionFiscalCliente()
            {
                // With withholding on and a non-blank type, the rate is the lookup's "retencion"
                // entry; a null or empty lookup leaves the footer as it was.
                if (_oCliente._RetencionFiscal == true && !String.IsNullOrWhiteSpace(_oCliente._RetencionTipo))
                {
                    Dictionary<string, object> dic = _oDocVentaRef._InformacionRetencion(_oCliente._RetencionTipo);

                    if (dic != null && dic.Count > 0)
                    {
                        _oDocVentaRef._Pie._AplicarRetencionFiscal(Convert.ToDecimal(dic["retencion"]), _oCliente._RetencionBaseFactura);
                    }

                }
                else
                {
                    // Any other customer resets the footer to a zero rate and zero base.
                    _oDocVentaRef._Pie._AplicarRetencionFiscal(0.0m, 0);
                }
            }

            #region Implementaciones ISageReportsFilterProvider
            public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
            {
 
                string sTotalSuplidos = "";

                DocPrintVenta oDocPrintVenta = _oDocVentaRef._DocPrint as DocPrintVenta;


                Dictionary<string, object> dicParametros = new Dictionary<string, object>();

                // The payment-method name is sent only when a payment code is set; otherwise it is
                // an empty string.
                dicParametros.Add("wc_FPAG", String.IsNullOrEmpty(_FormaPago) ? string.Empty : _FormaDePago._Nombre);
                dicParametros.Add("wc_Fecha", string.Format("{0:dd/MM/yy}", _Fecha));
                // The total uses the active currency's amount mask, or the print default mask; it
                // stays empty when suppliers are not tracked.
                if (_oDocVentaRef._llTrabajaSuplidos)
                    sTotalSuplidos = ((ewMascara)(oDocPrintVenta._DivisaActiva == true ? _oDocVentaRef._Cabecera._oDivisa._MascaraImporte : oDocPrintVenta._Mascara_Importes)).StringFormatNet(_TotalSuplidos);
                dicParametros.Add("wc_TotalSuplidos", sTotalSuplidos);

                return dicParametros;
            }
            #endregion


            #region Implementaciones INotifyPropertyChanged
            public event PropertyChangedEventHandler PropertyChanged;
            private void NotifyPropertyChanged(String info)
            {
                // A null event means no subscribers, so nothing is raised.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }
            #endregion
        }
    }
}
