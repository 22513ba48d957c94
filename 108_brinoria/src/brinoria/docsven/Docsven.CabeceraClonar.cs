/*
 * Copies the header state of another sales document header into this one. _Clonar reads the source
 * through a dynamic reference, clones the cash data, the currency list and, when the full-clone
 * flag is set, the client and operator objects. Tracked fields get the same source value as both
 * new and old value, while plain fields are assigned directly. When a global variable allows it,
 * the owning document's additional info and extra fields are rebuilt from the source document.
 */
using System;
using System.ComponentModel;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region INTERFACES
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            /// <summary>
            /// Because toCabecera is dynamic, its members are resolved at run time, so a source
            /// lacking any of them fails only when this runs.
            /// </summary>
            public virtual void _Clonar(dynamic toCabecera)
            {
                // The cash data clone needs this header's owning document and its type, so without
                // either one the previous _oDatosContado stays in place.
                if ((toCabecera._DatosContado != null) && (_oDocVentaRef != null))
                    _oDatosContado = toCabecera._DatosContado._Clonar(_oDocVentaRef, _oDocVentaRef._TipoDoc);

                // Without the full-clone flag, the existing client and operator objects are kept.
                if (_lClonarTodasPropCabecera)
                {
                    if (toCabecera._oCliente != null)
                        _oCli = toCabecera._oCliente._Clonar();
                    if (toCabecera._oOper != null)
                        _oOper = toCabecera._oOper._Clonar();
                }

                // The currency list is cloned whether or not the full-clone flag is set.
                if (toCabecera._loDivisa != null)
                    _loDivisa = toCabecera._loDivisa._Clonar();

                // Setting new and old value together leaves the field with no difference between
                // them after the copy.
                _ewCampoCliente._NewVal = _ewCampoCliente._OldVal = toCabecera._Cliente;
                _ewCampoClienteERP._NewVal = _ewCampoClienteERP._OldVal = toCabecera._ClienteERP;
                _ewCampoAlmacen._NewVal = _ewCampoAlmacen._OldVal = toCabecera._Almacen;
                _ewCampoCambio._NewVal = _ewCampoCambio._OldVal = toCabecera._Cambio;
                _ewCampoOperario._NewVal = _ewCampoOperario._OldVal = toCabecera._Operario;
                _lComms = toCabecera._Comms;
                _ewCampoDivisa._NewVal = _ewCampoDivisa._OldVal = toCabecera._Divisa;

                _nEnv_cli = toCabecera._Env_cli;
                _ewCampoFecha._NewVal = _ewCampoFecha._OldVal = toCabecera._Fecha;
                _cFormaPago = toCabecera._FormaPago;
                _nImporte = toCabecera._Importe;
                _nImpDivisa = toCabecera._ImpDivisa;
                _cTarifa = toCabecera._Tarifa;
                _lIvaInc = toCabecera._IvaInc;
                _nLitros = toCabecera._Litros;
                _cObra = toCabecera._Obra;
                _cObservacio = toCabecera._Observacio;
                _Peso = toCabecera._Peso;
                _cRuta = toCabecera._Ruta;
                _ewCampoStockCoef._NewVal = _ewCampoStockCoef._OldVal = toCabecera._Stock_Coef;
                _ewCampoVendedor._NewVal = _ewCampoVendedor._OldVal = toCabecera._Vendedor;
                _cFactura = toCabecera._Factura;
                _ewCampoOperario._OldVal = _ewCampoOperario._NewVal = toCabecera._Operario;
                _cCanal = toCabecera._Canal;
                _ewCampoCPostal._NewVal = _ewCampoCPostal._OldVal = toCabecera._CPostal;
                _nCalculoDivisaSegunBase = toCabecera._CalculoDivisaSegunBase;

                // Both headers need an owning document, or none of the document-level data below
                // is copied.
                if ((_oDocVentaRef != null) && (toCabecera._oDocVentaRef != null))
                {
                    // Convert.ToBoolean returns false for a null variable, which skips the extra
                    // data.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2")))
                    {
                        if ((_lClonarTodasPropCabecera) || (toCabecera._oDocVentaRef._oInfoAdicional != null))
                        {
                            // The new info object is keyed by this document's company, number and
                            // letter but uses the source's table.
                            _oDocVentaRef._oInfoAdicional = new ewInfoAdicional(_oDocVentaRef._Empresa, _oDocVentaRef._Numero, _oDocVentaRef._Letra, toCabecera._oDocVentaRef._InfoAdicional._Tabla);
                            _oDocVentaRef._oInfoAdicional._CopyInfo(toCabecera._oDocVentaRef._InfoAdicional);
                        }

                        if ((_lClonarTodasPropCabecera) || (toCabecera._oDocVentaRef._oListCamposAdicionales != null))
                        {
                            // This relies on _Cliente having already been copied above, so the
                            // extra fields belong to the source's client.
                            _oDocVentaRef._oListCamposAdicionales = new ListCamposAdicionales(_oDocVentaRef._TipoDocumento, _oDocVentaRef._Empresa, _oDocVentaRef._Numero, _oDocVentaRef._Letra, _Cliente);
                            _oDocVentaRef._oListCamposAdicionales._CopyInfo(toCabecera._oDocVentaRef._ListCamposAdicionales);
                        }
                    }

                    // This copy runs even when the global variable turns the extra data off.
                    _oDocVentaRef._cAsi = toCabecera._oDocVentaRef._Asi;
                }
            }
        }
        #endregion INTERFACES
    }
}
