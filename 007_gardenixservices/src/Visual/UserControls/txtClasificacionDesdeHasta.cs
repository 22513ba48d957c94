/*
 * Builds a from/to classification range filter out of two txtClasificacion inputs, published under
 * the filter variable clasificacion.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.txtbox.Clases;

namespace gardenix.services.Visual.UserControls {
	public class txtClasificacionDesdeHasta : txtFiltroBase {
		/// <summary>
		/// A plain new txtClasificacionDesdeHasta() binds here, because C# prefers an overload that
		/// needs no omitted optional arguments.
		/// </summary>
		public txtClasificacionDesdeHasta() {
			_Init();
		}
		public txtClasificacionDesdeHasta(bool tlEditando = false) : base(tlEditando) {
			_Init();
		}
		public override void _Init() {
			base._Init();
			_VariableFiltro = "clasificacion";
			_oFiltroDesde = new txtClasificacion();
			_oFiltroHasta = new txtClasificacion();
			// Runs only after both inputs are assigned, so it works on these instances.
			_Parametrizacion_Demorada();
		}
	}
}
