using System;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.@global;
using System.Windows.Forms;
using System.Resources;
using CallaBex.S50.ValidationsAttribute;
using log4net;

// S50-15673: Traspaso de Divisa

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        //------------------------
        // Clase Capsalera Compra
        //------------------------
        public partial class ewDocCompraCab : IDocCompraCab
        {

            #region "Propiedades"

            #region "Proveedor"

            /// <summary>
            /// Rutina de control de cambio del campo Proveedor
            /// </summary>
            protected virtual void _Cambios_Proveedor()
            {
                // Only a numbered document whose supplier field has changed is saved and
                // refreshed, so a new, unnumbered header or an unchanged supplier does nothing
                // here.
                if (!string.IsNullOrWhiteSpace(_oDocumentoRef._Numero) && _ewCampoProveedor._Changed())
                {
                    // Tarea S50-6280 - Si se ha modificado el proveedor, recalcular los precios de las líneas según las tarifas del proveedor
                    _oDocumentoRef._Save_Capsalera(true);
                    // The form is refreshed after the header is saved, so it shows the saved
                    // state.
                    _oDocumentoRef._Refrescar_Form();
                }
            }

            /// <summary>
            /// Recalcula los precios de las líneas del documento en función de las tarifas del proveedor del documento
            /// </summary>
            protected virtual void _RecalculoPreciosLineas()
            {
                // Tarea S50-6459 Recalcular precios líneas para multidivisa
                if (_oDocumentoRef._Multidivisa && (!_oDocumentoRef._Documento_Vacio()))
                {
                    // Only for a multi-currency document with lines: each line recalculates its
                    // own price. Otherwise the form is only refreshed and no line prices change.
                    foreach (var loLinea in _oDocumentoRef._Lineas)
                        ((ewDocCompraLin)loLinea)._ComprobacionesCalculoPreciosLinea();
                }
                else
                    _oDocumentoRef._Refrescar_Form();
            }
            #endregion

            #region "Tratamiento invocado desde Traspaso Divisa"
            /// <summary>
            /// Establece divisa y cambio a nivel de cabecera
            /// </summary>
            /// <param name="tcDivisa">Divisa a establecer</param>
            /// <param name="tnCambio">Cambio a establecer</param>
            public virtual void _TraspasoEstablecerDivisa(string tcDivisa, decimal tnCambio)
            {
                // The currency and the rate are set as given, with no check that the rate belongs
                // to that currency.
                _Divisa = tcDivisa;
                _Cambio = tnCambio;
            }

            /// <summary>
            /// Establece el cambio correcto, relacionado con la divisa y la fecha al destino
            /// </summary>
            /// <param name="tlSoloRecalculo">Si se conservan cambios, tipos de cambio, etc</param>
            /// <param name="tdFecha">Fecha del documento destino</param>
            public virtual void _TraspasoRecalcularCambioLineas(bool tlSoloRecalculo, DateTime tdFecha)
            {
                // When true, the current rate and rate type are kept and only the line prices are
                // recalculated. When false, the rate is replaced and the line prices are not
                // recalculated here.
                if (tlSoloRecalculo)
                {
                    _RecalculoPreciosLineas();
                }
                else
                {
                    // Si el documento destino requiere el recalculo de cambios y de precios de lineas
                    // traspasar el cambio de la divisa en la fecha destino
                    eTipoCambio leTipo=eTipoCambio.Indeterminado;
                    // The rate is the supplier's agreed rate for the header's current currency on
                    // the destination date. So the currency should already be set, for example by
                    // _TraspasoEstablecerDivisa.
                    _Cambio=_oProveedor._CambioPactado(_Divisa, tdFecha, out leTipo);
                    // leTipo starts as Indeterminado, and _CambioPactado overwrites it through the
                    // out argument before it is stored.
                    _TipoCambio=leTipo;
                }
            }
            #endregion

            #region "Sellos"
            /// <summary>
            /// Mostrar sellos correspondientes al documento en función del atributo de sello
            /// </summary>
            protected internal virtual void _Mostrar_Sellos()
            {

                // Without a linked form there are no stamps to show, so nothing is done.
                if (_oDocumentoRef._LinkForm!=null)
                {
                    this._Mostrar_Sellos(_TipoSello.Facturado, !string.IsNullOrEmpty(this._cFactura));
                    this._Mostrar_Sellos(_TipoSello.TraspEjer, this._lTraspasadoEjercicio);
                }
            }

            /// <summary>
            /// Mostrar en función de un tipo de sello
            /// </summary>
            /// <param name="teSello">Tipo de sello a activar</param>
            /// <param name="tlActivo">Si se activa o desactiva el sello</param>
            protected internal virtual void _Mostrar_Sellos(_TipoSello teSello, bool tlActivo)
            {
                if (_oDocumentoRef._LinkForm!=null)
                {
                    // Any stamp type other than the two handled here is ignored.
                    switch (teSello)
                    {
                        // FACTURADO
                        case _TipoSello.Facturado:
                            // Compruebo si el sello está cargado
                            if (this._loSelloFacturado == null) this._Cargar_Sellos();
                            // Activa el sello correspondiente
                            this._loSelloFacturado.Visible = tlActivo;
                            // The stamps are loaded lazily on first use, so a null reference
                            // triggers _Cargar_Sellos before Visible is set.
                            break;
                        // TRASPASADO EJERCICIO
                        case _TipoSello.Traspasado:
                            // Compruebo si el sello está cargado
                            if (this._loSelloTraspEjer == null) this._Cargar_Sellos();
                            // Activa el sello correspondiente
                            this._loSelloTraspEjer.Visible = tlActivo;
                            break;
                    }
                }
            }
            #endregion
            #endregion
    }
}
}
