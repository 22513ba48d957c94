/*
 * Wires purchase-document extensions to the header and line change events of the purchase document
 * they are attached to, and turns those events into overridable hooks. When the document is
 * assigned, the base assignment runs first, and then the same three private handlers are
 * subscribed for whichever of the five purchase document types it is. Each handler forwards to a
 * virtual method, which is where subclasses act. Load, new and query calls pass straight through
 * to the base class. A helper maps logical key names to the configured column names.
 */
using brinoria;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using System;
using System.CodeDom;
using System.Security.Policy;

namespace brinoria.ewbase
{
    public class _ExtensionDocCompraDocumento : _ExtensionDocumento, IExtensionDocCompraDocumento
    {
        // Propiedades dinámicas

        // Mapeo de campo de cabecera 3
        public string _CampoProveedor
        {
            get { return _CampoClave3; }
            set { _CampoClave3 = value; }
        }

        // ------------------------------------------------------------------------------------- 

        // Propiedades / Métodos a definir en las extensiones
        public override void _Documento_Asignado()
        {
            // The base assignment runs before any subscription. A null document skips all wiring,
            // so no event reaches the hooks below.
            base._Documento_Asignado();

            if (_Documento != null)
            {
                // The five type checks are separate if statements rather than else-if, and each
                // one attaches the same three handlers. Subscriptions are added with += and
                // nothing in this class removes them.
                if (_Documento is brinoria.docscompra.ewDocCompraALBARAN)
                {
                    var lDocumento = (ewDocCompraALBARAN)_Documento;
                    // Capturamos los eventos de la extensión aquí.
                    lDocumento._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    lDocumento._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    lDocumento._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                if (_Documento is brinoria.docscompra.ewDocCompraPROPUESTA)
                {
                    var lDocumento2 = (ewDocCompraPROPUESTA)_Documento;
                    // Capturamos los eventos de la extensión aquí.
                    lDocumento2._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    lDocumento2._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    lDocumento2._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                if (_Documento is brinoria.docscompra.ewDocCompraDEPOSITO)
                {
                    var lDocumento2 = (ewDocCompraDEPOSITO)_Documento;
                    // Capturamos los eventos de la extensión aquí.
                    lDocumento2._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    lDocumento2._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    lDocumento2._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                if (_Documento is brinoria.docscompra.ewDocCompraPEDIDO)
                {
                    var lDocumento2 = (ewDocCompraPEDIDO)_Documento;
                    // Capturamos los eventos de la extensión aquí.
                    lDocumento2._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    lDocumento2._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    lDocumento2._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                if (_Documento is brinoria.docscompra.ewDocCompraFACTURA)
                {
                    var lDocumento2 = (ewDocCompraFACTURA)_Documento;
                    // Capturamos los eventos de la extensión aquí.
                    lDocumento2._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    lDocumento2._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    lDocumento2._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }
            }
        }

        private void _Event_Camps_Lin_Ped_Change(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo)
        {
            _Camps_Lin_Change(teCampo, toLinia, toewCampo);
        }

        /// <summary>
        /// Line-change events from all five document types arrive here and go to the virtual hook.
        /// </summary>
        private void _Event_Camps_Lin_Change(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo)
        {
            _Camps_Lin_Change(teCampo, toLinia, toewCampo);
        }

        /// <summary>
        /// No-op by default. Override it to react to a line field change, given the field enum, the
        /// line object and the field wrapper.
        /// </summary>
        public virtual void _Camps_Lin_Change(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo)
        {

        }

        //Lo usaremos en las extensiones para evitar que se usen en el documento...
        private void _Event_Camps_Cab_Change_Before(CampsDocCompraCab teCampo, ewCampo toewCampo, ref bool tlOk)
        {
            // Evita el cambio del campo concreto... 
            if (tlOk)
            {
                tlOk = _Camps_Cab_Change_Before(teCampo, toewCampo);
            }
        }

        public virtual bool _Camps_Cab_Change_Before(CampsDocCompraCab teCampo, ewCampo toewCampo)
        {
            // The default allows every header change.
            return true;
        }

        //Lo usaremos en las extensiones para saber que ha cambiado el valor del campo y actualizar el formulario.
        private void _Event_Camps_Cab_Change_After(CampsDocCompraCab teCampo, ewCampo toewCampo)
        {
            // Runs after a header field has changed and forwards to the overridable hook.
            _Camps_Cab_Change_After(teCampo, toewCampo);
        }
        public virtual void _Camps_Cab_Change_After(CampsDocCompraCab teCampo, ewCampo toewCampo)
        {
            //Actualizar el formulario con el nuevo valor.
        }

        /// <summary>
        /// Returns true by default and leaves the duplicate reference untouched.
        /// </summary>
        public virtual bool _Clonar(IDocCompra<IDocCompraCab, IDocCompraLin, IDocCompraPie> toDocumento, ref IDocCompra<IDocCompraCab, IDocCompraLin, IDocCompraPie> toDocumentoDuplicado)
        {
            return true;
        }

        /// <summary>
        /// Pass-through. Overriding here lets an extension alter the query built from company,
        /// number and provider, which defaults to empty.
        /// </summary>
        public override string _SqlConculta(string tcEmpresa, string tcNumero, string tcProveedor = "")
        {
            return base._SqlConculta(tcEmpresa, tcNumero, tcProveedor);
        }

        public override bool _Load(string tcEmpresa, string tcNumero, string tcProveedor = "")
        {
            return base._Load(tcEmpresa, tcNumero, tcProveedor);
        }

        public override bool _New(string tcEmpresa, string tcNumero = "", string tcProveedor = "")
        {
            return base._New(tcEmpresa, tcNumero, tcProveedor);
        }

        //-------------------------------------------------------------------------------------
        //Ni el documento ni la extensión tienen que usar esta propiedad. Está para que la usemos desde el formulario cuando queramos.
        public virtual bool _CodigoCambiado(CampsDocCompraCab teCampo, ewCampo teValor)
        {
            // Always true by default. None of the code in this class calls it.
            return true;
        }
        //-------------------------------------------------------------------------------------

        #region Metodos Privados
        protected internal string _GetCampoBase(string tcCampo)
        {
            // The lookup uses a lowercased, trimmed copy. The return value is either the
            // configured column name or the original argument, untouched. For example, " Proveedor
            // " with _CampoProveedor set to "codprov" returns "codprov"; with _CampoProveedor
            // blank it returns " Proveedor " unchanged. Names outside the four cases fall through
            // to the same return. A null argument throws on ToLower.
            switch (tcCampo.ToLower().Trim())
            {
                case "empresa":
                    if (!string.IsNullOrWhiteSpace(this._CampoEmpresa))
                    {
                        return this._CampoEmpresa;
                    }
                    break;
                case "numero":
                    if (!string.IsNullOrWhiteSpace(this._CampoNumero))
                    {
                        return this._CampoNumero;
                    }
                    break;
                case "proveedor":
                    if (!string.IsNullOrWhiteSpace(this._CampoProveedor))
                    {
                        return this._CampoProveedor;
                    }
                    break;
                case "linea":
                    if (!string.IsNullOrWhiteSpace(this._CampoLinea))
                    {
                        return this._CampoLinea;
                    }
                    break;
            }
            return tcCampo;
        }
        #endregion
    }
}
