using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.txtbox.Clases;

namespace gardenix.services.Visual.UserControls {
    public class txtGrupTipGasDesdeHasta : txtFiltroBase {

		/// <summary>
		/// Both constructors call _Init so the two boxes always exist.
		/// </summary>
		public txtGrupTipGasDesdeHasta() {
			_Init();
		}

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public txtGrupTipGasDesdeHasta(bool tlEditando = false) : base(tlEditando) {
			_Init();
		}

		/// <summary>
		/// Iinicializa la variable de filtro y publica los txt's locales desde cualquier lugar.
		/// </summary>
		public override void _Init() {
			// The base part runs first, then the filter name and the boxes are set.
			base._Init();
			_VariableFiltro = "gruptipgas";
			_oFiltroDesde = new txtGrupTipGas();
			_oFiltroHasta = new txtGrupTipGas();
			// Deferred setup runs once both boxes are created.
			_Parametrizacion_Demorada();
		}
	}
}
