using gardenix.abd;
using gardenix.services.Modelo;
using gardenix.services.Modelo.Models;
using gardenix.services.Negocio.Clases;
using gardenix.services.Negocio.Granjas;
using gardenix.services.Negocio.Mantes;
using gardenix.services.Negocio.SQL;
using gardenix.services.Negocio.SQL.SQLServices;
using gardenix.services.Negocio.SQL.TiposSQL;
using gardenix.services.Util;
using gardenix.services.Util.Enums;
using gardenix.services.Vistas;
using gardenix.services.Vistas.Mantes;
using gardenix.services.Vistas.Ventanas;
using brinoria;
using brinoria.agrarios;
using brinoria.api;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.clientepv;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.eco;
using brinoria.ewbase;
using brinoria.ewbase.Interfases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.serie;
using brinoria.sql;
using brinoria.sql.ewClass;
using brinoria.util;
using brinoria.util.MathParser;
using brinoria.util.query;
using brinoria.util.ui;
using brinoria.wform;
using brinoria.wform.ClasesForm;
using brinoria.wform.Ventanas;
using brinoria.wform.Ventanas._Dialogs;
using brinoria.wform.Ventanas.Consultas;
using brinoria.wform.Ventanas.Selector;
using brinoria.wform.Ventanas.VentanaErrores;
using brinoria.wform.Ventanas.VentanasMensaje;
using brinoria.wform.Ventanas.Varios;
using brinoria.wform.Ventanas.Varios.ProgressBar;
using brinoria.wform.Ventanas.VisorPDF;
using brinoria.wform.Ventanas.W8;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using brinoria.docscom;
using gardenix.vencimagricolas.Negocio.Clases;
using brinoria.settings;
using gardenix.services.Negocio.Clases.PDA;
using gardenix.services.Negocio.Clases.PDA.SQLPDA;
using gardenix.services.Negocio.SQL._SqlServices;

namespace gardenix.services.Negocio.Documentos
{
	public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
	{
		/// <summary>
		/// Raised once a state change has been applied; carries only the sender, so handlers must
		/// read the new state from it.
		/// </summary>
		public delegate void DelegarEstadoCambiadoAfter(object sender);

		/// <summary>
		/// Raised before a state change with the candidate value; a handler vetoes the change by
		/// setting tlOk to false through the ref parameter.
		/// </summary>
		public delegate void DelegarEstadoCambiadoBefore(object sender, string tcValorCandidato, ref bool tlOk);

		/// <summary>
		/// Selects which recipient an email is addressed to: the customer, the notifying technician
		/// or the destination technician.
		/// </summary>
		private enum DestinoEmail
		{
			Cliente,
			TecnicoAviso,
			TecnicoDestino
		}
	}
}
