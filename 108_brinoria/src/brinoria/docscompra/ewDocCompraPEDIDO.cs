/*
 * Implements the purchase-order document on top of the generic purchase document, fixing its
 * access code, form type and document type. Read-only state combines the base rule with the
 * header's transferred and cancelled flags. _Marca_Documento_Traspasado marks a fully transferred
 * order as transferred and saves it, and it lifts that header-based lock while doing so.
 */
using System;
using brinoria.docsven;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using brinoria.db;

namespace brinoria.docscompra
{
    public partial class ewDocCompraPEDIDO : DocsCompra.ewDocCompra<ewDocCompraCabPEDIDO, ewDocCompraLinPEDIDO, ewDocCompraPiePEDIDO>, interficies.IDocumentoMarcas
    {
        protected internal string _lcTerminal = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_terminal"));
        public ewDocCompraPEDIDO() : base()
        {

            _cFormAcceso = "PEDICOM";
            _FormDocumentoBaseType = typeof(Forms.frmDocCompraPedido);
        }
        public ewDocCompraPEDIDO(object toForm) : base()
        {

            _cFormAcceso = "PEDICOM";
            _oForm = toForm;
            _FormDocumentoBaseType = typeof(Forms.frmDocCompraPedido);
        }

        /// <summary>
        /// The marks object is created on first access and then reused.
        /// </summary>
        public interficies.IMarcas _MarcasDocumento 
        { 
        get 
        { 
            if (_oMarcas == null)
                _oMarcas = new MarcasPedidoCompra(this); 

            return _oMarcas; 
        }
        }

        public bool _Solo_Lectura_disabled = false;
        public bool _Solo_Lectura
        {
            get
            {
                // Because && binds tighter than ||, the disabled flag masks only the transferred
                // and cancelled states, never base._Solo_Lectura.
                return (base._Solo_Lectura || (_Cabecera._Traspasado && !_Solo_Lectura_disabled || _Cabecera._Cancelado && !_Solo_Lectura_disabled));
            }
        }



        public override eTipoDocumento _TipoDocumento
        {
            get
            {
                return eTipoDocumento.PedidoCompra;
            }
        }

        protected internal void _Marca_Documento_Traspasado(bool tlPregunta = true)
        {
            if (!_Cabecera._Traspasado && _Documento_Traspasado_Totalmente())
            {
                // Starts as Yes, so passing tlPregunta false marks the document without asking.
                DialogResult loRes = DialogResult.Yes;
                if (tlPregunta)
                {
                    loRes = _MessageBox("El documento tiene todas las líneas traspasadas" + Environment.NewLine + "¿Desea marcar el documento como traspasado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                }
                if (loRes == DialogResult.No)
                    return;
                // This lifts the header-based read-only state while the transferred flag is set
                // and saved.
                _Solo_Lectura_disabled = true;
                _Cabecera._Traspasado = true;
                _Save();
                _Solo_Lectura_disabled = false;
                _Refrescar_Form();
            }
        }
    }
}
