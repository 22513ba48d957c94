/*
 * Reports whether a purchase delivery note is locked for a date, either by a company setting or by
 * a closed month, records the reason in the referenced document's error message and can show it in
 * a dialog.
 */
using brinoria.interficies;
using brinoria.@global;
using brinoria.functions;
using System;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, IMarcaFacturable
    {
        protected internal bool
                _Control_Mes_Cerrado(DateTime tdtFecha, bool tlPresentarMensaje = false)
        {
            bool tlResultado;
            bool llAlbaranesCerrados = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albacom"));
            // A closed month counts only when wl_albctan is false and the referenced document
            // already has a number.
            bool llMesCerrado = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albctan")) &&
                    (bool)(!String.IsNullOrWhiteSpace(_oDocumentoRef._Numero) &&
                            FUNCTIONS._Comprovar_Mes_Cerrado(tdtFecha));
            if (llAlbaranesCerrados | llMesCerrado)
            {

                // If both conditions hold, the closed-month message wins.
                if (llMesCerrado)
                    _oDocumentoRef._Mensaje_Error = "El mes actual está cerrado.";
                else
                    _oDocumentoRef._Mensaje_Error = "Está activado Albaranes Cerrados en la configuración de empresa.";

                if (tlPresentarMensaje == true)
                    _oDocumentoRef._MessageBox(_oDocumentoRef._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // True means locked; the reason stays in _Mensaje_Error even when no dialog is
                // shown.
                tlResultado = true;
            }
            else
                tlResultado = false;
            return tlResultado;
        }
    }
}
