/*
 * Copies the yes/no style flag from a properties object onto the control held in
 * _ctrObjeto_Propiedades and into the first data row, either directly or through its nested style
 * properties.
 */
using System;
using System.Data;
using System.Windows.Forms;

 using brinoria.perfiles;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria;
using System.Web;
using System.Web.UI.WebControls;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : FormBase
	{

		#region --- Recarga de objetos para que recoja las propiedades del usuario ---

		/// <summary>
		/// tlAplicarEstilos returns the source flag; it stays unchanged for "ewTabPage" or when
		/// neither property is reported. tdrObjeto_Actual needs at least one row.
		/// </summary>
		private void Ver_Propiedades_Actualizar_AplicarEstilos(String tcTipo, dynamic tCtrlBase_Propiedades, DataRow [] tdrObjeto_Actual, ref bool tlAplicarEstilos){
			if(tcTipo != "ewTabPage" && this.Control_Tiene_Propiedad(_ctrObjeto_Propiedades, "_AplicarEstilos"))
			{
				tlAplicarEstilos = tCtrlBase_Propiedades._AplicarEstilos==_Tipos_Si_No.Si;
				// Writing only on a change leaves the row untouched when values already match.
				if(_ctrObjeto_Propiedades._AplicarEstilos  != tlAplicarEstilos){
					_ctrObjeto_Propiedades._AplicarEstilos = tlAplicarEstilos;
					tdrObjeto_Actual[0]["AplicarEstilos"] = tlAplicarEstilos;
				}
			}
			// Not an else: a control reporting both properties gets both updated.
			if(tcTipo != "ewTabPage" && this.Control_Tiene_Propiedad(_ctrObjeto_Propiedades, "_PropiedadesDeEstilos"))
			{
				tlAplicarEstilos = tCtrlBase_Propiedades._AplicarEstilos==_Tipos_Si_No.Si;
				if(_ctrObjeto_Propiedades._PropiedadesDeEstilos._AplicarEstilos  != tlAplicarEstilos){
					_ctrObjeto_Propiedades._PropiedadesDeEstilos._AplicarEstilos = tlAplicarEstilos;
					tdrObjeto_Actual[0]["AplicarEstilos"] = tlAplicarEstilos;
				}
			}
		}

		#endregion
	}
}
