using brinoria.ewbase.UserControls;

namespace gardenix.services.Visual.UserControls {
	public partial class txtReportSelectorServicios : txtReportSelector {
		/// <summary>
		/// Constructor de la clase
		/// </summary>
		public txtReportSelectorServicios() {
			// Only designer setup; all behaviour comes from txtReportSelector.
			InitializeComponent();
		}
	}
}
