/*
 * Declares three delegate types nested in obveVanPRESUP, one for each document area (header,
 * lines, footer), as signatures for field-change handlers; each passes the field's identifier and
 * its ewCampo.
 */
using System.Data.Common;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.docventatpv;

using brinoria.db;

using System.Xml.Serialization;
using System.Security.Cryptography;
using static brinoria.docsven.Docsven;
namespace brinoria.docsven {
	public partial class obveVanPRESUP : obveVan <obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.IDocumentoMarcas, brinoria.interficies.IDocumentoImprimibleVFP, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.ISageReportsFilterProvider {
		/// <summary>
		/// Header handler signature, keyed by a CampsDocVentaCab value.
		/// </summary>
		public delegate void _Event_Camps_Cab_Presup_Change_Handler (CampsDocVentaCab teCampo
																						  , ewCampo toewCampo);
		/// <summary>
		/// Also receives the affected line, typed only as object, so handlers must cast it
		/// themselves.
		/// </summary>
		public delegate void _Event_Camps_Lin_Presup_Change_Handler (CampsDocVentaLin teCampo
																						  , object toLinia
																						  , ewCampo toewCampo);
		/// <summary>
		/// Footer counterpart, keyed by CampsDocVentaPie.
		/// </summary>
		public delegate void _Event_Camps_Pie_Presup_Change_Handler (CampsDocVentaPie teCampo
																						, ewCampo toewCampo);
	}
}
