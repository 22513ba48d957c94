/*
 * Makes a from/to range filter for technical assistance services from two txtSerAtTec inputs,
 * under the filter variable serattec.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.txtbox.Clases;

namespace gardenix.services.Visual.UserControls {
	public class txtSerAtTecDesdeHasta : txtFiltroBase {
		public txtSerAtTecDesdeHasta() {
			_Init();
		}
		/// <summary>
		/// Forwards tlEditando to the base; the parameterless constructor above is the one used
		/// when no argument is given.
		/// </summary>
		public txtSerAtTecDesdeHasta(bool tlEditando = false) : base(tlEditando) {
			_Init();
		}
		public override void _Init() {
			base._Init();
			_VariableFiltro = "serattec";
			_oFiltroDesde = new txtSerAtTec();
			_oFiltroHasta = new txtSerAtTec();
			// Placed after both inputs exist, so it acts on these instances.
			_Parametrizacion_Demorada();
		}
	}
}
