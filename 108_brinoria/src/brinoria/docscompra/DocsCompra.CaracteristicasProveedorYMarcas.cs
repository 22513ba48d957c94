/*
 * Adds members to the purchase document header. Changing supplier reloads _FormaPago from the
 * supplier table. Cancel and transfer marks are passed on to the document's add-ons, and the
 * supplier property can be exported by name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.reports;
using brinoria.@global;
using System.Web;
using CallaBex.S50.CloudId;
using brinoria.docscompra;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding;
using Newtonsoft.Json;

namespace brinoria.docscompra {
    public partial class DocsCompra {
        public partial class ewDocCompraCab: IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades {

            public virtual bool _Cambiar_Caracteristicas_Proveedor(Proveedor toProveedorNuevo) {
                // Reads the fpag column of the proveed row whose codigo matches the new supplier,
                // from the GESTION database, and always returns true.
                _FormaPago = Convert.ToString(DB.SQLValor("proveed", "codigo", toProveedorNuevo._Codigo, "fpag", "GESTION"));
                return true;
            }

            /// <summary>
            /// Empty by default, so marks have no effect unless a subclass overrides this.
            /// </summary>
            public virtual void _Activar_Sello(_TipoSello teSello, bool tlActivo) { }
            protected internal bool _AddOns_MarcaCancelar(TipoExecute toTipo, bool tlCancelar) {
                bool llOk = true;

                // With no reference document there are no add-ons to ask, and the method returns
                // true.
                if (_oDocumentoRef != null) {
                    foreach (KeyValuePair<string, object> addon in _oDocumentoRef._Addons) {
                        try {
                            if (addon.Value is IExtensionDocsDocumento) {
                                IExtensionDocsDocumento ext = (IExtensionDocsDocumento)addon.Value;
                                // The phase is set before each call so the add-on knows whether it
                                // runs before or after the operation.
                                ext._eBeforeAfter = toTipo;
                                llOk = ext._MarcaCancelar(tlCancelar);
                                // In the Before phase the first refusal stops the loop. In the
                                // After phase every add-on still runs, and the result is the last
                                // add-on's answer.
                                if (toTipo == TipoExecute.Before && !llOk) { return false; }
                            }
                        } catch (Exception e) { _oDocumentoRef._Addons_Messagebox(addon.Key, "_MarcaCancelar", e.Message); }
                    }
                }
                // An add-on that throws is reported and skipped, so llOk keeps the previous
                // add-on's value.
                return llOk;
            }
            protected internal bool _AddOns_MarcaTraspasar(TipoExecute toTipo, bool tlTraspaso) {
                bool llOk = true;

                if (_oDocumentoRef != null) {
                    foreach (KeyValuePair<string, object> addon in _oDocumentoRef._Addons) {
                        try {
                            if (addon.Value is IExtensionDocsDocumento) {
                                IExtensionDocsDocumento ext = (IExtensionDocsDocumento)addon.Value;
                                ext._eBeforeAfter = toTipo;
                                // Same Before/After and exception handling as
                                // _AddOns_MarcaCancelar.
                                llOk = ext._MarcaTraspasar(tlTraspaso);
                                if (toTipo == TipoExecute.Before && !llOk) { return false; }
                            }
                        } catch (Exception e) { _oDocumentoRef._Addons_Messagebox(addon.Key, "_MarcaTraspasar", e.Message); }
                    }
                }
                return llOk;
            }

            public Dictionary<string, object> _GetPropiedades() {
                var nombresPropiedades = new List<string>() { "_oProveedor" };
                // Only _oProveedor is requested.
                return FUNCTIONS._GetPropiedades(this, nombresPropiedades, _oDocumentoRef);
            }

            /// <summary>
            /// Default hook that lets every supplier continue.
            /// </summary>
            protected virtual bool Puedo_Continuar(string tcProveedor) => true;

        }
    }
}
