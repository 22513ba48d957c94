/*
 * Header logic for a sales document. When the client changes, it resets the seller, delivery and
 * route and takes the payment form from the new client. It also checks by reflection whether a
 * member exists, offers an overridable seal hook, and asks each add-on whether a cancel mark may
 * go ahead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab :IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            public virtual bool _Cambiar_Caracteristicas_Cliente(cliente.Cliente toClienteNuevo, bool tlPresentarMensaje = true)
            {
                // When the prompt is shown, answering No leaves every field unchanged and returns
                // false.
                if (tlPresentarMensaje)
                {
                    if ((DialogResult)this._oDocVentaRef._MessageBox("¿Desea cambiar las características del " + this._oDocVentaRef._Nombre_Documento() + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico((string)this._oDocVentaRef._FormDocumento?._Pantalla, "57C1CA9B-6092-456E-B45B-6DF268460375")) == System.Windows.Forms.DialogResult.No)
                    {
                        return false;
                    }
                }

                // These fields belong to the previous client, so they are cleared before the new
                // client's payment form is loaded.
                this._Vendedor = "";
                this._Env_cli = 0;
                this._Ruta = "";
                this._cFormaPago = this._Forma_Pago_Cliente(toClienteNuevo);
                return true;
            }
            public Boolean _Has_Property(String tcPropertyName)
            {

                Boolean llResultado = false;

                // GetMember matches fields, methods and events as well as properties, so any
                // member with this name makes the result true.
                if (Type.GetType(this.GetType().AssemblyQualifiedName).GetMember(tcPropertyName).Count() > 0)
                {
                    llResultado = true;
                }
                return llResultado;
            }
            /// <summary>
            /// The base implementation does nothing; derived headers override it to react to a seal
            /// being switched on or off.
            /// </summary>
            public virtual void _Activar_Sello(_TipoSello teSello, bool tlActivo)
            {
            }
            protected internal bool _AddOns_MarcaCancelar(TipoExecute toTipo, bool tlCancelar)
            {
                bool llCancelar = true;
                if (this._oDocVentaRef != null)
                {
                    foreach (KeyValuePair<string, object> oAddOn in this._oDocVentaRef._Addons)
                    {
                        try
                        {
                            if (oAddOn.Value is IExtensionDocsDocumento)
                            {
                                IExtensionDocsDocumento oExtension = (IExtensionDocsDocumento)oAddOn.Value;
                                // The phase is set on each extension before its call, so the
                                // extension knows whether it runs before or after the cancel.
                                oExtension._eBeforeAfter = toTipo;
                                llCancelar = oExtension._MarcaCancelar(tlCancelar);
                                // In the Before phase the first extension that returns false stops
                                // the loop. In the After phase every extension runs and the last
                                // one's answer is returned.
                                if (toTipo == TipoExecute.Before && llCancelar == false)
                                {
                                    return false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing add-on is reported and skipped. The result keeps the value
                            // from the previous extension, or true if none had run.
                            this._oDocVentaRef._Addons_Messagebox(oAddOn.Key, "_MarcaCancelar", ex.Message);
                        }
                    }
                }
                return llCancelar;
            }
        }
    }
}
