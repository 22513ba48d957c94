/*
 * Moves focus forward from the number step of the document form, only when not in management mode:
 * a document with both number and customer filled goes to the grid, otherwise the enabled number
 * control takes focus.
 */
using System.Windows.Forms;
using brinoria.formul;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using brinoria.db;


namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        public virtual void _Pasar_Foco_Numero()
        {
            if (!_lGestion)
            {
                if (!string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero) && !string.IsNullOrWhiteSpace(((dynamic)_Documento)._Cabecera._Cliente)) { _PasarFocoGrid("_Pasar_Foco_Numero"); return; }
                dynamic txtNum = Devolver_Control_Del_Perfil(Devolver_Clase_Documento("numero"));
                // Nothing happens if no number control is found or it is disabled.
                if (txtNum != null && txtNum.Enabled == true) { txtNum._Pasar_Foco_Numero(); }
            }
        }
    }
}
