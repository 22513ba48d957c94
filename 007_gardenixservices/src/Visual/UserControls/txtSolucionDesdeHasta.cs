/*
 * Makes a from/to solution range filter from two txtSolucion inputs, under the filter variable
 * solucion.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.txtbox.Clases;

namespace gardenix.services.Visual.UserControls {
	public class txtSolucionDesdeHasta : txtFiltroBase {
		public txtSolucionDesdeHasta() {
			_Init();
		}
		/// <summary>
		/// Hands tlEditando to the base; a call with no argument goes to the parameterless
		/// constructor instead.
		/// </summary>
		public txtSolucionDesdeHasta(bool tlEditando = false) : base(tlEditando) {
			_Init();
		}
		public override void _Init() {
			base._Init();
			_VariableFiltro = "solucion";
			_oFiltroDesde = new txtSolucion();
			_oFiltroHasta = new txtSolucion();
			// Last step, so it runs once both txtSolucion inputs are in place.
			_Parametrizacion_Demorada();
		}
	}
}
