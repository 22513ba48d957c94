/*
 * Combines two txtEstServ inputs into a from/to range filter for service states under the filter
 * variable estserv.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.txtbox.Clases;

namespace gardenix.services.Visual.UserControls {
	public class txtEstServDesdeHasta : txtFiltroBase {
		public txtEstServDesdeHasta() {
			_Init();
		}
		/// <summary>
		/// Passes tlEditando to the base; the parameterless constructor above is the one chosen
		/// when no argument is given.
		/// </summary>
		public txtEstServDesdeHasta(bool tlEditando = false) : base(tlEditando) {
			_Init();
		}
		public override void _Init() {
			base._Init();
			_VariableFiltro = "estserv";
			_oFiltroDesde = new txtEstServ();
			_oFiltroHasta = new txtEstServ();
			// Called last, so it sees the two new txtEstServ inputs rather than anything
			// base._Init left.
			_Parametrizacion_Demorada();
		}
	}
}
