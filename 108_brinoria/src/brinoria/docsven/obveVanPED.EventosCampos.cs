/*
 * Declares the delegate types that handlers must match to react to a change in a header, line or
 * footer field of this document class.
 */
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docsven
{
	public partial class obveVanPED : obveVan< obveVanCabPED, obveVanLinPED, obveVanPiePED >, 
		IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
	{
		#region Events y delegados de los campos de la clase obveVanCabPED
		public delegate void _Event_Camps_Cab_Ped_Change_Handler(CampsDocVentaCab teCampo, ewCampo toewCampo);
		/// <summary>
		/// Only the line handler also receives the affected line, typed as object, so subscribers
		/// must cast it themselves.
		/// </summary>
		public delegate void _Event_Camps_Lin_Ped_Change_Handler(CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo);
		public delegate void _Event_Camps_Pie_Ped_Change_Handler(CampsDocVentaPie teCampo, ewCampo toewCampo);
		#endregion
	}
}
