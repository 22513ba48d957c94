/*
 * Shows a fixed "Operario:" caption whose visibility is set only when a document is assigned
 * through _Documento. The choice depends on flags read through _GetVariable and on the document's
 * general type.
 */
using System;
using brinoria.@global;
using brinoria.interficies;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.objetos
{
    public class lblOperario : ewlabel, IObjetoDocumento
    {
        private dynamic _oDocumento;
        public lblOperario()
        {
            this.Text = "Operario:";
        }

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set 
            { 
                _oDocumento = value;
                // A null document, or a false wl_sage50 flag, leaves Visible as it was.
                if (!(_oDocumento == null))
                {
                    if (Convert.ToBoolean(_GetVariable("wl_sage50")))
                    {
                        // Sales documents follow wl_Operari, and every other general type follows
                        // wl_Opercomp.
                        if (_oDocumento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
                        {
                            this.Visible = Convert.ToBoolean(_GetVariable("wl_Operari"));
                        }
                        else
                        {
                            this.Visible = Convert.ToBoolean(_GetVariable("wl_Opercomp"));
                        }
                    }
                }
            }
        }

    }
}
