/*
 * Builds a from/to problem range filter from two txtProblema inputs, tied to the filter variable
 * problema.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.txtbox.Clases;

namespace gardenix.services.Visual.UserControls {
	public class txtProblemaDesdeHasta: txtFiltroBase {
		public txtProblemaDesdeHasta() {
			_Init();
		}
		/// <summary>
		/// With no argument, callers reach the parameterless constructor, which leaves the base to
		/// its own default.
		/// </summary>
		public txtProblemaDesdeHasta(bool tlEditando = false) : base(tlEditando) {
			_Init();
		}
		public override void _Init() {
			base._Init();
			_VariableFiltro = "problema";
			_oFiltroDesde = new txtProblema();
			_oFiltroHasta = new txtProblema();
			// Comes after both inputs are created so that it configures these two.
			_Parametrizacion_Demorada();
		}
	}
}
