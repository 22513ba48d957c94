/*
 * Models a purchase proposal document built on the generic purchase-document base, tied to the
 * "PRECOM" access code and its own form type. Editing is locked when the base says so, or when the
 * header is transferred or cancelled, unless a bypass flag is raised. The document can mark itself
 * transferred once every line is transferred, asking first if wanted, saving and refreshing the
 * form.
 */
using brinoria.@global;/*Brinoria.EW_REFERENCES*/
using brinoria.interficies;/*Brinoria.EW_REFERENCES*/
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.docscompra.Forms;

namespace brinoria.docscompra
{
    public partial class ewDocCompraPROPUESTA : DocsCompra.ewDocCompra<ewDocCompraCabPROPUESTA, ewDocCompraLinPROPUESTA, ewDocCompraPiePROPUESTA>, IDocumentoMarcas
    {

        /// <summary>
        /// While true, a transferred or cancelled header no longer forces read-only mode.
        /// </summary>
        public bool _Solo_Lectura_disabled;

        /// <summary>
        /// Read from the global variables each time an instance is created, before the constructor
        /// body runs.
        /// </summary>
        protected internal string _lcTerminal = Convert.ToString( EW_GLOBAL._GetVariable("wc_terminal"));

        public ewDocCompraPROPUESTA()
        {

            _cFormAcceso = "PRECOM";
            _FormDocumentoBaseType=typeof(frmDocCompraPropuesta);
        }

        public ewDocCompraPROPUESTA(object  toForm)
        {

            _cFormAcceso = "PRECOM";
            this._oForm=toForm;
            _FormDocumentoBaseType=typeof(frmDocCompraPropuesta);
        }

        public IMarcas _MarcasDocumento
        {
            get
            {
                // Created on first access and reused afterwards.
                if (_oMarcas == null)
                {
                    _oMarcas = new MarcasPropuestaCompra(this);
                }

                return _oMarcas;
            }
        }

        /// <summary>
        /// Declared with new, so callers holding a base-type reference get only the base value.
        /// </summary>
        public new bool _Solo_Lectura
        {
            get
            {
                //Si el documento es un traspaso definitivo deshabilitamos la edicion
                //Si ya tiene la marca de traspaso definitivo manualmente deshabilitamos la edicion
                return base._Solo_Lectura ||
                     ( ( _Cabecera._Traspasado && !_Solo_Lectura_disabled)
                        || (_Cabecera._Cancelado && !_Solo_Lectura_disabled));

            }
        }

        public override eTipoDocumento _TipoDocumento
        {
            // Fixed for every instance.
            get { return eTipoDocumento.PropuestaCompra; }
        }

        public override IDocCompra<ewDocCompraCabPROPUESTA, ewDocCompraLinPROPUESTA, ewDocCompraPiePROPUESTA> _NuevaInstanciaDocumento()
        {
             // Built with the parameterless constructor, so no form object is attached.
             return new ewDocCompraPROPUESTA();
        }

        protected internal void _Marca_Documento_Traspasado(bool tlPregunta = true)
        {
            //Si el documento no esta traspaso y tiene todas las líneas aptas para traspaso preguntamos
            //si queremos marcalo como traspasado completamente
            if (!this._Cabecera._Traspasado)
            {
                // Nothing happens if the header is already transferred or some line is not yet
                // transferred.
                if (_Documento_Traspasado_Totalmente())
                {
                    // Starts as Yes so that with tlPregunta false the marking goes ahead without a
                    // prompt.
                    DialogResult tlRes = DialogResult.Yes;
                    if (tlPregunta)
                    {
                        tlRes = _MessageBox("El documento tiene todas las líneas traspasadas" + Environment.NewLine + "¿Desea marcar el documento como traspasado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                    }
                    if(tlRes == DialogResult.No)
                    {
                        return;
                    }
                    //Deshabilitamos el _Solo_Lectura
                    _Solo_Lectura_disabled = true;
                    // The bypass flag raised just before keeps the transferred header from making
                    // the document read-only while it is saved.
                    _Cabecera._Traspasado = true;
                    _Save();
                    // Cleared after saving, so the now transferred document reads as read-only
                    // again.
                    _Solo_Lectura_disabled = false;
                    _Refrescar_Form();
                }
            }
        }

    }
}
