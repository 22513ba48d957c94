/*
 * Handles a sales document header's change of customer and currency. AsignarDivisa sets the
 * document currency to a copy of either the given currency or the global one. The three
 * CambioCliente methods pass the new customer code on to the series, assembly and lot extensions
 * of the lines, and to the additional-fields list. They also refresh the sales channel from the
 * customer record, falling back to the POS till.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using System.Linq;
using brinoria.enumerations;
using CallaBex.ERP.SEPA;
using CallaBex.SII.Interfaces;
using System.Windows.Forms.VisualStyles;
using System.Runtime.CompilerServices;
using System.Net.Http;
using DocumentFormat.OpenXml;
using System.Runtime.ExceptionServices;
using CallaBex.ERP.SignXAdES;
using System.ComponentModel;
using brinoria.interficies;
using System.Net.Http.Headers;
using brinoria.botones;
using Newtonsoft.Json;
using brinoria;
using System.Linq.Expressions;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Class obveVanCab
        /// </summary>
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            #region Propiedades

            private void AsignarDivisa(String tcDivisa)
            {
                // The code comparison trims both sides but is case-sensitive. A blank code, or one
                // equal to the global currency, falls through to the else branch.
                if (!String.IsNullOrWhiteSpace(tcDivisa) && EW_GLOBAL._Moneda._Codigo.Trim() != tcDivisa.Trim())
                {
                    // The temporary Divisa is disposed when the using block ends. Only its clone
                    // is kept in _oDivisa.
                    using (brinoria.ewbase.Divisa loDivisa = new brinoria.ewbase.Divisa())
                    {
                        loDivisa._Codigo = tcDivisa;
                        _oDivisa = loDivisa._Clonar();
                    }
                }
                else
                {
                    _oDivisa = EW_GLOBAL._Moneda._Clonar();
                }
            }

            #endregion


            private void CambioClienteLotesSeries(string tcCliente)
            {
                if (_oDocVentaRef._Contiene_Series())
                {
                    // Series lines are split by whether their article is an assembly. Non-assembly
                    // lines go to the series extension and assembly lines to the montajes
                    // extension, so no series line is handled twice.
                    List<IDocVentaLin> loLineas = (_oDocVentaRef._Lineas as IEnumerable<IDocVentaLin>).Where(loLinea => loLinea._UsaSeries && !loLinea._oArticulo._EsMontaje).ToList();
                    ExtensionesVentasExt.__Gestion_Delegada_Ext_Cliente(this, eTipoExtension.series, loLineas, tcCliente);

                    List<IDocVentaLin> loLinMontajes = (_oDocVentaRef._Lineas as IEnumerable<IDocVentaLin>).Where(loLinea => loLinea._UsaSeries && loLinea._oArticulo._EsMontaje).ToList();
                    ExtensionesVentasExt.__Gestion_Delegada_Ext_Cliente(this, eTipoExtension.montajes, loLinMontajes, tcCliente);
                }

                if (_oDocVentaRef._Contiene_Lotes())
                {
                    // This check is separate from the series check, so a line that uses both
                    // series and lots is also passed to the lots extension.
                    List<IDocVentaLin> loLineas = (_oDocVentaRef._Lineas as IEnumerable<IDocVentaLin>).Where(loLinea => loLinea._UsaLotes).ToList();
                    ExtensionesVentasExt.__Gestion_Delegada_Ext_Cliente(this, eTipoExtension.lotes, loLineas, tcCliente);
                }
            }

            private void CambioClienteCamposAdicionales(string tcCliente)
            {
                // Both conditions must hold: the document must be linked to a form and the
                // WL_MCAMPOS2 variable must convert to true. Otherwise the additional fields keep
                // the previous customer.
                if ((_oDocVentaRef._LinkForm) && (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_MCAMPOS2"))))
                {
                    _oDocVentaRef._ListCamposAdicionales._ClienteProveedor = tcCliente;
                    if (_oDocVentaRef._ListCamposAdicionales._PreguntarAutomaticamente)
                    {
                        // Clicking the button in code opens the additional-fields prompt for this
                        // document without user action.
                        new brinoria.botones.btCamposAdicionales() { _Documento = _oDocVentaRef }.PerformClick();
                    }
                }
            }

            private void CambioClienteCanal()
            {
                // Buscamos el canal de venta, el seleccionado por defecto, si no el que yaesté seleccionado, o el de la caja

                _cCanal = _oCliente._Campo("canal").ToString();

                // Hay que mirar si estamos en la ventana de TPV y eligen la caja, con ello tendria el canal que ha seleccionado en ella
                // y con ello estaríamos usando el cambiado en la ventana de TPV

                if (string.IsNullOrWhiteSpace(_Canal))
                {
                    string lcCaja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString();
                    if (!string.IsNullOrWhiteSpace(lcCaja))
                    {
                        // Reads the canal column of the cajas row whose codigo equals the current
                        // till code.
                        _cCanal = Convert.ToString(DB.SQLValor("cajas", "codigo", lcCaja, "canal", "tpv"));
                    }
                }
            }

        }// FIN clas
    }
}// FIN namespace
