/// <summary>
/// Documento de compra cabecera
/// </summary>
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.ComponentModel;
//Ha de ser la última instrucción de USING. Patch VS2013
using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraCab : IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            /// <summary>
            /// Setting a supplier runs a fixed chain only when the normalized code differs from the
            /// stored one and the new code resolves to a Proveedor with a non-blank _Codigo; any
            /// rejection returns before _Cambios_Proveedor runs.
            /// </summary>
            public virtual string _Proveedor
            {

                get
                {
                    // A null value is written back as an empty string, so the getter also changes
                    // state and never returns null.
                    if (_ewCampoProveedor._NewVal == null)
                    {
                        _ewCampoProveedor._NewVal = "";
                    }
                    return Convert.ToString(_ewCampoProveedor._NewVal);
                }
                set
                {

                    if (_ewCampoProveedor._NewVal == null)
                    {
                        _ewCampoProveedor._NewVal = string.Empty;
                    }

                    // The previous code is copied to _OldVal before any check, so _OldVal is
                    // overwritten even when the change is later rejected.
                    _ewCampoProveedor._OldVal = _ewCampoProveedor._NewVal;
                    string cCodOld = Convert.ToString(_ewCampoProveedor._OldVal);
                    // The incoming value goes through two FUNCTIONS helpers, and only their result
                    // is compared and stored.
                    string cCodNew = FUNCTIONS._Numero_A_Codigo_Proveedor(value);
                    cCodNew = FUNCTIONS._Punto_Por_Ceros(cCodNew);
                    if (cCodNew != cCodOld)
                    {
                        ewCampo ewCampoNew = new ewCampo(cCodOld, cCodNew);

                        // Both suppliers are built here so the before and after processing steps
                        // receive the old and new Proveedor objects.
                        var oProvOld = new Proveedor(cCodOld);
                        var oProvNew = new Proveedor(cCodNew);

                        if (!string.IsNullOrWhiteSpace(oProvNew._Codigo))
                        {
                            // A document that is not empty needs Puedo_Continuar to approve the
                            // new code, while an empty document skips that check.
                            if (
                                    !_oDocumentoRef._Documento_Vacio()
                                    && !Puedo_Continuar(cCodNew)
                                    )
                            {
                                return;
                            }

                            // A handler of the before event can cancel the change by returning
                            // false, and nothing has been stored at this point.
                            if (!_oDocumentoRef._Dispara_Event_Cab_Before(CampsDocCompraCab.Proveedor, ewCampoNew))
                            {
                                return;
                            }

                            _oDocumentoRef._Procesos_Cambio_Proveedor_Antes(oProvOld, oProvNew);

                            // The new code is assigned only after both checks pass, keeping
                            // _oProveedor and the field value in step.
                            _oProveedor._Codigo = cCodNew;
                            _ewCampoProveedor._NewVal = cCodNew;

                            // _Condicion_Consulta runs after the new code is stored, so it sees
                            // the new supplier.
                            _oDocumentoRef._Condicion_Consulta();

                            _oDocumentoRef._Procesos_Cambio_Proveedor_Despues(oProvOld, oProvNew);

                            RetencionFiscalProveedor();

                            // Addons and the after event are notified only once the
                            // supplier-dependent processing has finished.
                            _oDocumentoRef._Addons_CodigoCambiado(TipoExecute.After, CampsDocCompraCab.Proveedor, ewCampoNew);
                            _oDocumentoRef._Dispara_Event_Cab_After(CampsDocCompraCab.Proveedor, ewCampoNew);

                            _oDocumentoRef.CambioProveedorCamposAdicionales(cCodNew, false);

                            CambioProveedorLotesSeries(ewCampoNew);
                        }
                        else
                        {
                            return;
                        }
                    }
                    // This also runs when the normalized code equals the stored one.
                    _Cambios_Proveedor();
                }
            }

            public Proveedor _oProveedor
            {
                get
                {
                    return _oProv;
                }
                set
                {
                    _oProv = value;
                }
            }

            public virtual string _Factura
            {
                get
                {
                    return _cFactura;
                }
                set
                {
                    _cFactura = value;
                    // The Facturado stamp is shown only when both the invoice and the document
                    // number are non-blank, so an empty invoice hides it.
                    _Mostrar_Sellos(_TipoSello.Facturado, !string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(_oDocumentoRef._Numero));

                }
            }

            public bool _Traspasado
            {
                get
                {
                    return _lTraspasado;
                }
                set
                {
                    _lTraspasado = value;
                    // The Traspasado stamp is shown or hidden to match the new value.
                    _Mostrar_Sellos(_TipoSello.Traspasado, value);
                }
            }

            public virtual string _Encargado
            {
                get
                {
                    return _cEncargado;
                }
                set
                {
                    _cEncargado = value;
                }
            }
        }


    }
}
