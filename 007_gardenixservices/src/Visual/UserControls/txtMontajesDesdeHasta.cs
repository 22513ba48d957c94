using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.txtbox.Clases;

namespace gardenix.services.Visual.UserControls {
	/// <summary>
	/// Permite la selección de código de montaje desde y hasta
	/// </summary>
	public class txtMontajesDesdeHasta : txtFiltroBase {
		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public txtMontajesDesdeHasta() {
			// Both constructors run _Init, so either path gets both boxes.
			_Init();
		}
		public txtMontajesDesdeHasta(bool tlEditando = false) : base(tlEditando) {
			_Init();
		}

		/// <summary>
		/// Iinicializa la variable de filtro y publica los txt's locales desde cualquier lugar.
		/// </summary>
		public override void _Init() {
			base._Init();
			_VariableFiltro = "montajes";
			_oFiltroDesde = new txtMontajes();
			_oFiltroHasta = new txtMontajes();
			// The maintenance button is hidden on both ends, matching the empty _Mante of
			// txtMontajes.
			_oFiltroDesde._Mostrar_Mante = false;
			_oFiltroHasta._Mostrar_Mante = false;
			// Called last so the deferred setup sees the hidden maintenance buttons.
			_Parametrizacion_Demorada();
		}
	}
}
