/*
 * Private helpers for re-certifying a sales delivery note issued as a ticket: one releases a
 * draft's in-use lock, one saves the document and logs the certification result, and one checks
 * whether a number already exists for the current company and letter. FinalizarReCertificacion
 * clears the draft and invoice state each time it runs.
 */
using Newtonsoft.Json;
using brinoria.db;
using gardenix.factucert.Negocio.Enums;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Documentos
{
	public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
	{
		#region "Métodos privados"
		private void DesbloquearTicketBorrador(string tcEjercicio, string tcEmpresa, string tcNumero, string tcLetra)
		{
			// Only the year is trimmed, so the other parts must match the key used when the lock
			// was taken.
			brinoria.ewbase.Clases.EnUso toEnUso = new brinoria.ewbase.Clases.EnUso
			{
				_Clave = tcEjercicio.Trim() + tcEmpresa + tcNumero + tcLetra,
				_Tipo = "C_ALBVEN"
			};
			toEnUso._Desbloquear();
		}


		private bool FinalizarReCertificacion(bool tlGuardar, dynamic toDocumento, ref string tcMensaje, ref TipoRegistroCertif toTipoReg)
		{
			// When tlGuardar is false nothing is saved and the caller's result type and message
			// are logged unchanged.
			if (tlGuardar)
			{
				tlGuardar = base._Documento._Save();
				if (!tlGuardar)
				{
					// A line break is added only when the message already has text.
					tcMensaje += (string.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + base._Documento._Mensaje_Error;
					toTipoReg = TipoRegistroCertif.ErrorCertificacion;
				}
				else
				{
					tcMensaje = "Certificación realizada correctamente.";
					toTipoReg = TipoRegistroCertif.CertificacionOk;
				}
			}



			// Logged whether the save succeeded, failed or was skipped.
			FACTUCERT._CrearRegistroCertificacion(base._Documento._Empresa, base._Documento._Cabecera._Ejercicio, base._Documento._Letra, base._Documento._Numero, this._BorradorTicket,
				TipoDocumentoCertificar.Ticket, toTipoReg, tcMensaje);

			FACTUCERT._Factura = null;
			this._BorradorTicket = "";
			return tlGuardar;
		}

		private bool ExisteDocumentoNuevo(string tcNewNumero)
		{
			bool lReturn = false;
			DataTable dt = new DataTable();
			// The inner join means a header without lines does not count as existing.
			string[] cSentenStrings = {
				"SELECT c.numero FROM ",
				DB.SQLDatabase("GESTION", "C_ALBVEN"),
				"  c  INNER JOIN ",
				DB.SQLDatabase("GESTION", "D_ALBVEN"),
				"  d On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra ",
				string.Format(" WHERE c.empresa= {0} AND c.letra= {1} ", DB.SQLString(base._Documento._Empresa, 1, '0'),
				DB.SQLString(base._Documento._Letra, 1, ' '))," AND c.numero= " , DB.SQLString(tcNewNumero, 10, ' '), " "
			};

			if(DB.SQLExec(string.Concat(cSentenStrings), ref dt))
			{
				lReturn = (dt.Rows.Count > 0 && !string.IsNullOrWhiteSpace(Convert.ToString(dt.Rows[0]["numero"])));
			}
			dt.Clear();
			dt = null;

			return lReturn;
		}

		#endregion
	}
}
