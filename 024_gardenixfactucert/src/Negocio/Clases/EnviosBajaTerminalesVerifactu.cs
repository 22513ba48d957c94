/*
 * Sends a withdrawal (baja) communication to the Verifactu system for each terminal of the current
 * company that has certified records and no withdrawal row yet. It first pushes pending
 * certification records through a massive send. Then, for each terminal, it takes the later of the
 * accepted certified invoice and ticket and certifies a modification of that document with the
 * description "COMUNICACIÓN BAJA". It then sends that terminal's records and stores the outcome
 * through ICertificationDA. The document helpers switch the working fiscal year when the
 * document's year differs from the global one, and restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Documentos;
using brinoria.functions.Clases;
using brinoria.global;
using brinoria.usuario;

namespace gardenix.factucert.Negocio.Clases
{
    public class EnviosBajaTerminalesVerifactu
    {
		/// <summary>
		/// Data-access object behind every query and insert here; the parameterless constructor
		/// supplies a CertificationDA, the other lets a caller inject one.
		/// </summary>
		private ICertificationDA _accesoDatos;
		public EnviosBajaTerminalesVerifactu() : this(new CertificationDA()) { }
		public EnviosBajaTerminalesVerifactu(ICertificationDA certificationDA)
        {
			_accesoDatos = certificationDA;
        }

		private bool registrosCertificacionCualquierTerminalPendientesEnvio(string tcEmpresa)
        {
			return _accesoDatos.ExistenRegistrosCertificacionCualquierTerminalPendientesEnvio(tcEmpresa);
        }
		/// <summary>
		/// Runs a massive send of all pending records through the Verifactu adapter; the out list
		/// is only created empty here, so the caller's Contains check against it finds no terminal.
		/// </summary>
		private void forzarEnvioRegistrosCertificacionPendientesEnvio(string tcEmpresa, out List<string> lstTerminalesBajaEnviada)
        {
			lstTerminalesBajaEnviada = new List<string>();
			CertificationAdapterVerifactu oAdaptadorVerifactu = new CertificationAdapterVerifactu();
			oAdaptadorVerifactu.ExecuteMassiveSend(false);
        }
		/// <summary>
		/// Loads the sale invoice by company and number, builds a modification whose description is
		/// replaced by the withdrawal text, and certifies it for the given terminal through the
		/// invoice's FACTUCERT add-on; returns that certification's result.
		/// </summary>
		private bool generarModificacionFacturaCertificar(string terminal, string tcEjercicio, string factura)
        {
			string ejercicioVariable = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
			brinoria.functions.Clases.CambioEjercicio cambioDeEjercicio = null;
			// tcEjercicio is compared untrimmed against the trimmed global year, so a value with
			// padding spaces counts as different and switches to its trimmed form.
			if (tcEjercicio != ejercicioVariable)
			{
				cambioDeEjercicio = new brinoria.functions.Clases.CambioEjercicio();
				cambioDeEjercicio._Cambiar(tcEjercicio.Trim());
			}
			brinoria.docsven.obveVanFRA docventa = new brinoria.docsven.obveVanFRA();
			docventa._Load(EW_GLOBAL._Empresa._Codigo, factura);
			RegistroModFactura registromod = new RegistroModFactura();
			registromod._Documento = docventa;
			registromod._ModifDocuCertifVerifactu = registromod._GetModifDocuCertifVerifactu(Enums.TipoDocumentoCertificar.Factura, tcEjercicio, EW_GLOBAL._Empresa._Codigo, factura);
			// The clone keeps the certification data as it was before the description change, so
			// the modification carries both the initial and the altered state.
			registromod._ModifDocuCertifVerifactuDatosIniciales = new ModifDocuCertifVerifactu();
			registromod._ModifDocuCertifVerifactuDatosIniciales._Clonar(registromod._ModifDocuCertifVerifactu);
			registromod._ModifDocuCertifVerifactu.Descripcion_Factura = "COMUNICACIÓN BAJA";

			bool success = ((ExtensionFacturaVenta)docventa._Addons["FACTUCERT"])._CertificarModificacionFactura(registromod, false,terminal);

			// Restores the global year only when it was switched above; the same condition
			// guarantees cambioDeEjercicio was created.
			if (tcEjercicio != ejercicioVariable)
			{
				cambioDeEjercicio._Restablecer();
			}
			return success;
		}
		/// <summary>
		/// Ticket counterpart of the invoice helper: tickets are keyed by number and letter and are
		/// certified through ModificacionTicketsCertificados instead of a document add-on.
		/// </summary>
		private bool generarModificacionTicketCertificar(string terminal,string tcEjercicio,string numero,string letra)
        {
			string ejercicioVariable = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
			brinoria.functions.Clases.CambioEjercicio cambioDeEjercicio = null;
			if (tcEjercicio != ejercicioVariable)
			{
				cambioDeEjercicio = new brinoria.functions.Clases.CambioEjercicio();
				cambioDeEjercicio._Cambiar(tcEjercicio.Trim());
			}
			brinoria.docventatpv.obveVanTPV docventa = new brinoria.docventatpv.obveVanTPV();
			docventa._Load(EW_GLOBAL._Empresa._Codigo, numero,letra);
			RegistroModFactura registromod = new RegistroModFactura();
			registromod._Documento = docventa;
			registromod._ModifDocuCertifVerifactu = registromod._GetModifDocuCertifVerifactu(Enums.TipoDocumentoCertificar.Ticket, tcEjercicio, EW_GLOBAL._Empresa._Codigo, numero,letra);
			registromod._ModifDocuCertifVerifactuDatosIniciales = new ModifDocuCertifVerifactu();
			registromod._ModifDocuCertifVerifactuDatosIniciales._Clonar(registromod._ModifDocuCertifVerifactu);
			registromod._ModifDocuCertifVerifactu.Descripcion_Factura = "COMUNICACIÓN BAJA";



			ModificacionTicketsCertificados modificacionTicketsCertificados = new ModificacionTicketsCertificados(tcEjercicio,EW_GLOBAL._Empresa._Codigo,registromod);
			bool success = modificacionTicketsCertificados._CertificarModificacionTicket(terminal);

			if (tcEjercicio != ejercicioVariable)
			{
				cambioDeEjercicio._Restablecer();
			}
			return success;
		}

		public List<string> _TerminalesConRegistrosCertificadosEnSistemaVerifactu(string tcEmpresa)
        {
			return _accesoDatos.TerminalesConRegistrosCertificadosEnSistemaVerifactu(tcEmpresa);
        }
		public DateTime? _ObtenerFecBajave(string tcEmpresa)
        {
			return _accesoDatos.ObtenerFecBajave(tcEmpresa);
        }
		public bool _ExisteFacturaCertificadaNoAnuladaEnviadaAceptadaEnTerminal(string tcTerminal, string tcEmpresa, out DataTable tdtDatosFactura)
        {
			// The empty table is replaced by the data layer's out argument; the send loop reads
			// the chosen document from its first row.
			tdtDatosFactura = new DataTable();
			return _accesoDatos.ExisteFacturaCertificadaNoAnuladaEnviadaAceptadaEnTerminal(tcTerminal, tcEmpresa, out tdtDatosFactura);
        }
		public bool _ExisteTicketCertificadoEnviadoAceptadoEnTerminal(string tcTerminal, string tcEmpresa, out DataTable tdtDatosTicket)
        {
			tdtDatosTicket = new DataTable();
			return _accesoDatos.ExisteTicketCertificadoEnviadoAceptadoEnTerminal(tcTerminal, tcEmpresa, out tdtDatosTicket);
        }
		/// <summary>
		/// Pending records of any terminal are flushed first, before any withdrawal modification is
		/// generated.
		/// </summary>
		public void _EnviarBajaTerminalesVerifactu()
        {
			bool tlregenerarDocCorreccion = false;
			List<string> lstTerminalesBajaEnviada = new List<string>();
			if (registrosCertificacionCualquierTerminalPendientesEnvio(EW_GLOBAL._Empresa._Codigo))
            {
				forzarEnvioRegistrosCertificacionPendientesEnvio(EW_GLOBAL._Empresa._Codigo, out lstTerminalesBajaEnviada);
            }
			List<string> lstTerminales = _accesoDatos.TerminalesConRegistrosCertificadosEnSistemaVerifactu(EW_GLOBAL._Empresa._Codigo);
			
			bool tlExiteCertificacionFactura = false;
			bool tlExiteCertificacionTicket = false;
			bool tlEsDocumentoFacturaPosterior = false;
			bool tlEsDocumentoTicketPosterior = false;
			DataTable tdtDatosFactura = null;
			DataTable tdtDatosTicket = null;

			foreach (string terminal in lstTerminales)
            {
				tlExiteCertificacionFactura = false;
				tlExiteCertificacionTicket = false;
				tlEsDocumentoFacturaPosterior = false;
				tlEsDocumentoTicketPosterior = false;
				// A terminal is processed only when no withdrawal row is stored for it, so a
				// terminal already handled in an earlier run is skipped.
				if (!lstTerminalesBajaEnviada.Contains(terminal.Trim()) && !_accesoDatos.ExisteRegistroEnviosBaja(EW_GLOBAL._Empresa._Codigo, terminal))
                {

                    if (_accesoDatos.ExisteFacturaCertificadaNoAnuladaEnviadaAceptadaEnTerminal(terminal, EW_GLOBAL._Empresa._Codigo, out tdtDatosFactura))
                    {
                        tlExiteCertificacionFactura = true;
					}
					if (_accesoDatos.ExisteTicketCertificadoEnviadoAceptadoEnTerminal(terminal, EW_GLOBAL._Empresa._Codigo, out tdtDatosTicket))
					{
						tlExiteCertificacionTicket = true;
					}

					// Picks the document to withdraw with: whichever exists alone, or the later
					// one when both exist.
					if(tlExiteCertificacionFactura && !tlExiteCertificacionTicket)
                    {
						tlEsDocumentoFacturaPosterior = true;
					}
					else if(!tlExiteCertificacionFactura && tlExiteCertificacionTicket)
                    {
						tlEsDocumentoTicketPosterior = true;
					}
					else if(tlExiteCertificacionFactura && tlExiteCertificacionTicket)
                    {
						// Both dates come from the first row of each table. The later fecha wins;
						// on equal fecha the later created value decides, e.g. invoice created
						// 10:05 and ticket 09:30 selects the invoice. Equal created values select
						// the ticket because the comparison is strict.
						DateTime ldtFechaFactura = Convert.ToDateTime(tdtDatosFactura.Rows[0]["fecha"]);
						DateTime ldtFechaTicket = Convert.ToDateTime(tdtDatosTicket.Rows[0]["fecha"]);
						if (ldtFechaFactura == ldtFechaTicket)
						{
							DateTime ldtCreatedFactura = Convert.ToDateTime(tdtDatosFactura.Rows[0]["created"]);
							DateTime ldtCreatedTicket = Convert.ToDateTime(tdtDatosTicket.Rows[0]["created"]);
								tlEsDocumentoFacturaPosterior = ldtCreatedFactura > ldtCreatedTicket;
						}
						else
						{
							tlEsDocumentoFacturaPosterior = ldtFechaFactura > ldtFechaTicket;
						}
						tlEsDocumentoTicketPosterior = !tlEsDocumentoFacturaPosterior;

					}

					if (tlEsDocumentoFacturaPosterior)
                    {
						tlregenerarDocCorreccion = generarModificacionFacturaCertificar(terminal, tdtDatosFactura.Rows[0]["EJERCICIO"].ToString(), tdtDatosFactura.Rows[0]["FACTURA"].ToString());
					}
					else if(tlEsDocumentoTicketPosterior)
                    {
						tlregenerarDocCorreccion = generarModificacionTicketCertificar(terminal, tdtDatosTicket.Rows[0]["EJERCICIO"].ToString(), tdtDatosTicket.Rows[0]["NUMERO"].ToString(), tdtDatosTicket.Rows[0]["LETRA"].ToString());
					}
					else
                    {
						// No accepted document on this terminal: a row with codes 2 and 3 and no
						// withdrawal date is stored, and nothing is sent.
						_accesoDatos.InsertarRegistroEnviosBaja(brinoria.usuario.Usuario._This._Codigo, EW_GLOBAL._Empresa._Codigo, terminal, 2, 3, DateTime.Now, null);
					}
					

					// True only when one of the document helpers ran above, so
					// tlregenerarDocCorreccion holds that helper's certification result.
					if (tlExiteCertificacionFactura || tlExiteCertificacionTicket)
                    {
                        if (tlregenerarDocCorreccion)
                        {
							CertificationAdapterVerifactu oAdaptadorVerifactu = new CertificationAdapterVerifactu();
							bool llEnviada = oAdaptadorVerifactu.ExecuteMassiveSend(false,terminal);
							// On success the row stores codes 1 and 1 and the company's withdrawal
							// date from ObtenerFecBajave; a send that did not start stores the 2 and 3 row.
							_accesoDatos.InsertarRegistroEnviosBaja(brinoria.usuario.Usuario._This._Codigo, EW_GLOBAL._Empresa._Codigo, terminal, llEnviada ? 1 : 2, llEnviada ? 1 : 3, DateTime.Now, llEnviada ? _accesoDatos.ObtenerFecBajave(EW_GLOBAL._Empresa._Codigo) : null);
						}
                        else
                        {
							// Certifying the withdrawal modification failed, so no send is
							// attempted and the row with codes 2 and 3 and no date is stored.
							_accesoDatos.InsertarRegistroEnviosBaja(brinoria.usuario.Usuario._This._Codigo, EW_GLOBAL._Empresa._Codigo, terminal, 2, 3, DateTime.Now, null);
						}
						
                    }
                }
            }
        }
    }
}
