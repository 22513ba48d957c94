/*
 * Applies a change to an already certified TPV ticket, then generates and signs the modification
 * XML and records it, undoing earlier steps when a later one fails. _CertificarModificacionTicket
 * runs the steps in a fixed order: write the modified data onto the ticket, generate the XML, save
 * a MODOCERT row, add an ESTVERICER line keyed by that row's modification number, update
 * FCTICKETS, and log a certification record. Each failure after the ticket update calls
 * revertirCambios with a reason that selects how much to undo. Every step reads the document and
 * both data snapshots (initial and modified) from the shared _DatosModifTicket.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using brinoria.contabilidad;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Clases
{
    public class ModificacionTicketsCertificados
    {
		/// <summary>
		/// Company and fiscal year passed as keys to every record this class creates, updates or
		/// deletes.
		/// </summary>
		private string _cEmpresa;
		private string _cAny;
		
		/// <summary>
		/// Holds the document being modified plus its initial and modified data; reverting copies
		/// the initial data back over the modified data.
		/// </summary>
		public RegistroModFactura _DatosModifTicket;

		/// <summary>
		/// Each value names the step that failed; revertirCambios undoes everything completed
		/// before that step, so later values undo more.
		/// </summary>
		public enum RevertirCambiosMotivos {
			CreacionXmlFallida,
			CreacionRegistroModoCerFallida,
			CreacionRegistroEstVericerFallida,
			ActualizacionRegistroFcTicketsFallido
		}

		public ModificacionTicketsCertificados(string tcEjercicio, string tcEmpresa, RegistroModFactura toDatosModifTiket) {
			_cEmpresa = tcEmpresa;
			_cAny = tcEjercicio;
			_DatosModifTicket = toDatosModifTiket;
		}

		/// <summary>
		/// Returns true only when the XML and the MODOCERT, ESTVERICER and FCTICKETS records all
		/// succeed. terminalBajaVerifactu goes both to XML generation and to the MODOCERT terminal,
		/// where an empty value falls back to the session terminal.
		/// </summary>
		public bool _CertificarModificacionTicket(string terminalBajaVerifactu = "") {
			bool llResultado = true;

			// Modificar ticket
			llResultado = _DatosModifTicket._ActualizarCambiosFacturaTicket(TipoDocumentoCertificar.Ticket,
				_DatosModifTicket._ModifDocuCertifVerifactuDatosIniciales, _DatosModifTicket._ModifDocuCertifVerifactu);
			// The ticket update is the first step, so there is nothing to revert yet.
			if (!llResultado) {
				return false;
			}

			// The casts assume the document is an obveVanTPV and carries an ExtensionAlbaranVenta
			// under the add-on name.
			obveVanTPV TPVdocumento = (obveVanTPV)_DatosModifTicket._Documento;
			ExtensionAlbaranVenta oExtensionAlbaranVenta = (ExtensionAlbaranVenta) TPVdocumento._Addons[FACTUCERT._NombreAddOn];
			
			// Cleared so that the message read in the else branch comes only from this XML
			// generation attempt.
			oExtensionAlbaranVenta._Mensaje_Error = String.Empty;


			// Generar XML

			DatosModificablesFraCertifVerifactu oDatos = new DatosModificablesFraCertifVerifactu();
			oDatos._RazonSocialEmpresa = _DatosModifTicket._ModifDocuCertifVerifactu.Razon_Social_Empresa;
			oDatos._NombreEmpresa = _DatosModifTicket._ModifDocuCertifVerifactu.Nombre_Empresa;
			oDatos._CifEmpresa = _DatosModifTicket._ModifDocuCertifVerifactu.NIF_Empresa;
			oDatos._NombreCliente = _DatosModifTicket._ModifDocuCertifVerifactu.Nombre_Cliente;
			oDatos._TipoIdentificacionFiscalCliente = (TipoIdentificacionFiscal)_DatosModifTicket._ModifDocuCertifVerifactu.Tipo_Identificacion_Fiscal;
			oDatos._CifCliente = _DatosModifTicket._ModifDocuCertifVerifactu.NIF_Cliente;
			oDatos._PaisCliente = _DatosModifTicket._ModifDocuCertifVerifactu.Pais_Cliente;
			
			llResultado = oExtensionAlbaranVenta._GenerarXmlFirmarModificacionTicketVerifactu(TPVdocumento,
				oDatos, terminalBajaVerifactu, out DatosDevueltosCertificacionVerifactu loDatosDevueltosCertifModifFraVerifactu);

			if (llResultado) {
				// Crear registro en FACTUCERT!MODOCERT
				ModoCertDTO oModoCertDto = crearRegistroModoCert(loDatosDevueltosCertifModifFraVerifactu, terminalBajaVerifactu);
				
				// crearRegistroModoCert signals failure with _Modificado 0. No row was saved, so
				// this reason only removes the XML and reverts the ticket.
				if (oModoCertDto._Modificado <= 0) {
					revertirCambios(RevertirCambiosMotivos.CreacionRegistroModoCerFallida, oModoCertDto, loDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml);
					return false;
				}

				// Crear registro en FACTUCERT!ESTVERICER
				llResultado = crearRegistroEstVericer(oModoCertDto._Modificado, loDatosDevueltosCertifModifFraVerifactu, out int lnLineaEstVericer);

				if (!llResultado) {
					revertirCambios(RevertirCambiosMotivos.CreacionRegistroEstVericerFallida, oModoCertDto, loDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml);
					return false;
				}

				// Actualizar registro de FACTUCERT!FCTICKETS
				llResultado = actualizarRegistroFcTickets();

				if (!llResultado) {
					// Passing the line number lets the revert delete exactly the ESTVERICER line
					// created above.
					revertirCambios(RevertirCambiosMotivos.ActualizacionRegistroFcTicketsFallido, oModoCertDto, loDatosDevueltosCertifModifFraVerifactu._RutaFicheroXml, lnLineaEstVericer);
					return false;
				}

				// Logs the successful modification; its outcome does not affect the returned
				// value.
				crearRegistroFcRegCert(true);
				
			} else {
				string lcMensajeError = oExtensionAlbaranVenta._Mensaje_Error;
				// The error record is written with the raw add-on message, possibly empty, before
				// the user-facing text is built around it.
				crearRegistroFcRegCert(false, lcMensajeError);
				
				if (string.IsNullOrWhiteSpace(lcMensajeError)) {
					lcMensajeError = "No se ha podido crear el fichero XML de certificación " +
					                 "de modificación de ticket." + System.Environment.NewLine +
					                 System.Environment.NewLine + "Error indeterminado.";
				} else {
					lcMensajeError = "No se ha podido crear el fichero XML de certificación " +
					                 "de modificación de ticket." + System.Environment.NewLine +
					                 System.Environment.NewLine + lcMensajeError;
				}

				FUNCTIONS._MessageBox(lcMensajeError, "Modificación de documento certificado", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				// No DTO or path is passed because this reason only restores the ticket data.
				revertirCambios(RevertirCambiosMotivos.CreacionXmlFallida);
				
				llResultado = false;
			}
			
			return llResultado;
		}

		/// <summary>
		/// The reason picks the undo steps cumulatively. Example:
		/// ActualizacionRegistroFcTicketsFallido deletes the MODOCERT row, the ESTVERICER line and
		/// the XML file, then reverts the ticket. CreacionRegistroModoCerFallida only deletes the
		/// XML and reverts the ticket. toModoCertDto must be non-null for the two reasons that
		/// reach the deletions.
		/// </summary>
		private void revertirCambios(RevertirCambiosMotivos teMotivo, ModoCertDTO toModoCertDto = null, string tcRutaFicheroXml = "", int tnLineaEstVericer = 0) {
			if (teMotivo ==
			    RevertirCambiosMotivos.CreacionRegistroEstVericerFallida ||
			    teMotivo ==
			    RevertirCambiosMotivos.ActualizacionRegistroFcTicketsFallido) {
				eliminarRegistroModoCert(toModoCertDto._Modificado);
			}

			if (teMotivo ==
			    RevertirCambiosMotivos.ActualizacionRegistroFcTicketsFallido) {
				// The row's _Guid_Id together with the stored line number identifies the
				// ESTVERICER line to remove.
				eliminarRegistroEstVeriCer(toModoCertDto._Guid_Id, tnLineaEstVericer);
			}

			if (teMotivo == RevertirCambiosMotivos.CreacionRegistroModoCerFallida ||
			    teMotivo ==
			    RevertirCambiosMotivos.CreacionRegistroEstVericerFallida ||
			    teMotivo ==
			    RevertirCambiosMotivos.ActualizacionRegistroFcTicketsFallido) {
				borrarFicheroXml(tcRutaFicheroXml);
			}

			if (teMotivo == RevertirCambiosMotivos.CreacionXmlFallida
			    ||
			    teMotivo == RevertirCambiosMotivos.CreacionRegistroModoCerFallida ||
			    teMotivo ==
			    RevertirCambiosMotivos.CreacionRegistroEstVericerFallida ||
			    teMotivo ==
			    RevertirCambiosMotivos.ActualizacionRegistroFcTicketsFallido) {
				// Reached for every reason, so any failed certification restores the ticket's
				// initial data.
				revertirCambiosTicket();
			}
		}

		private void borrarFicheroXml(string tcFicheroXml) {
			// File.Exists returns false for an empty or null path, so the default "" leaves the
			// disk untouched.
			if (File.Exists(tcFicheroXml)) {
				File.Delete(tcFicheroXml);
			}
		}

		/// <summary>
		/// Same call as the first step in _CertificarModificacionTicket with the two snapshots
		/// swapped, writing the initial data back. A failure here is only shown to the user and is
		/// not reported to the caller.
		/// </summary>
		private void revertirCambiosTicket() {
			if (!_DatosModifTicket._ActualizarCambiosFacturaTicket(TipoDocumentoCertificar.Ticket,
				    _DatosModifTicket._ModifDocuCertifVerifactu,
				    _DatosModifTicket._ModifDocuCertifVerifactuDatosIniciales)) {
				FUNCTIONS._MessageBox("No se pudieron revertir los cambios en el ticket.",
					"Modificación de documento certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Exceptions are logged through DB.Registrar_Error and turned into false. The warning
		/// appends the error text only when it is not blank.
		/// </summary>
		private bool actualizarRegistroFcTickets() {
			obveVanTPV TPVdocumento = (obveVanTPV)_DatosModifTicket._Documento;
			string lcMensajeError = String.Empty;
			bool lResultadoCorrecto = true;

			try {
				lResultadoCorrecto = _DatosModifTicket._ActualizarRegistroFcTickets(_cAny, _cEmpresa,
					TPVdocumento._Numero, TPVdocumento._Letra, out lcMensajeError);
			} catch (Exception e) {
				lcMensajeError = e.Message;
				lResultadoCorrecto = false;
				DB.Registrar_Error(e);
			}

			if (!lResultadoCorrecto) {
				FUNCTIONS._MessageBox("No se ha podido actualizar correctamente el registro en " +
				                      "FACTUCERT!FCTICKETS." +
				                      (!string.IsNullOrWhiteSpace(lcMensajeError) ? System.Environment.NewLine +
				                       System.Environment.NewLine + "Mensaje de error: " + lcMensajeError :
					                      ""),
					"Modificación de ticket certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			return lResultadoCorrecto;
		}

		/// <summary>
		/// On success the record gets a fixed description; on failure it stores tcMensajeError as
		/// given. The draft number of the FACTUCERT add-on is passed as the record's whocres value.
		/// </summary>
		private void crearRegistroFcRegCert(bool tlXmlGeneradoOk, string tcMensajeError = "") {
			obveVanTPV TPVdocumento = (obveVanTPV)_DatosModifTicket._Documento;
			string lcWhocres = ((ExtensionAlbaranVenta) TPVdocumento._Addons["FACTUCERT"])._NumeroBorrador;

			TipoRegistroCertif loTipoRegistro = tlXmlGeneradoOk ? TipoRegistroCertif.DocumentoCertificadoModificado : TipoRegistroCertif.ErrorCertificacion;
			string lcMensaje = tlXmlGeneradoOk
				? "Modificación automática de ticket certificado " +
				  "para notificar la baja en VERI*FACTU a la AEAT"
				: tcMensajeError;

			FACTUCERT._CrearRegistroCertificacion(_cEmpresa, _cAny, TPVdocumento._Letra, TPVdocumento._Numero, lcWhocres,
				TipoDocumentoCertificar.Ticket, loTipoRegistro, lcMensaje);
		}

		/// <summary>
		/// tnLineaEstVericer is set to 0 before the try so the out parameter is assigned even when
		/// an exception skips the call.
		/// </summary>
		private bool crearRegistroEstVericer(int tnModificacion, DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu, out int tnLineaEstVericer) {
			obveVanTPV TPVdocumento = (obveVanTPV)_DatosModifTicket._Documento;
			bool llResultado = true;
			string lcMensajeError = string.Empty;
			tnLineaEstVericer = 0;
			
			try {
				// Uses the same key as crearRegistroModoCert (leading 2, year, company, number,
				// letter) plus the new modification number, then reloads the saved row so
				// ESTVERICER is built from stored values.
				ModoCertDTO oModoCertDto = new ModoCertDTO(2, _cAny, _cEmpresa, TPVdocumento._Numero, TPVdocumento._Letra, tnModificacion);
				oModoCertDto._Load();
				
				llResultado = _DatosModifTicket._CrearRegistroEstVericer(TPVdocumento, oModoCertDto,
					_DatosModifTicket._ModifDocuCertifVerifactu.Registro_Acuerdo_Facturacion,
					_DatosModifTicket._ModifDocuCertifVerifactu.Acuerdo_Sistema_Informatico,
					_DatosModifTicket._ModifDocuCertifVerifactu.NIF_Empresa,
					toDatosDevueltosCertifModifFraVerifactu, out tnLineaEstVericer, out lcMensajeError);
			} catch (Exception e) {
				lcMensajeError = e.Message;
				llResultado = false;
				DB.Registrar_Error(e);
			}

			// Like the other record helpers, the failure is shown here, so the caller only needs
			// to revert.
			if (!llResultado) {
				FUNCTIONS._MessageBox(
					"No se ha podido crear correctamente el registro en " +
					"FACTUCERT!ESTVERICER." +
					(!string.IsNullOrWhiteSpace(lcMensajeError) ? System.Environment.NewLine +
					 System.Environment.NewLine + "Mensaje de error: " + lcMensajeError :
						""),
					"Modificación de documento certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return llResultado;
		}

		/// <summary>
		/// Always returns the DTO. Failure is signalled by _Modificado being 0, which the caller
		/// checks with &lt;= 0.
		/// </summary>
		private ModoCertDTO crearRegistroModoCert(DatosDevueltosCertificacionVerifactu toDatosDevueltosCertifModifFraVerifactu, string terminal) {
			obveVanTPV TPVdocumento = (obveVanTPV)_DatosModifTicket._Documento;
			ModoCertDTO oModoCertDto = new ModoCertDTO(2, _cAny, _cEmpresa, TPVdocumento._Numero, TPVdocumento._Letra, 0);
			string lcMensajeError = string.Empty;
			bool llResultado = true;
			
			try {
			
				// Detail and carriage text are stored empty for a ticket modification.
				string lcDetalle = string.Empty;
				string lcPortes = string.Empty;
				string lcDatosAdic = string.Empty;

				// The document's additional invoice data is serialised and stored whole in
				// _DatosAdici.
				lcDatosAdic = ((brinoria.contabilidad.DatosAdicionalesFactura) TPVdocumento._DatosAdicionalesFactura)._Serialize();
				// JSON list of before/after pairs for every modifiable field, built by
				// obtenerDatosModificables.
				string lcDatosModif = obtenerDatosModificables(_DatosModifTicket._ModifDocuCertifVerifactuDatosIniciales,
					_DatosModifTicket._ModifDocuCertifVerifactu);

				oModoCertDto._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
				oModoCertDto._ModAnula = false;
				// Set to 0 before saving; the positive number the caller needs comes from the
				// reload after a successful _Save.
				oModoCertDto._Modificado = 0;
				oModoCertDto._Fecha = _DatosModifTicket._ModifDocuCertifVerifactu.Hora;
				oModoCertDto._Cliente = TPVdocumento._Cabecera._Cliente;
				oModoCertDto._NombreCli = _DatosModifTicket._ModifDocuCertifVerifactu.Nombre_Cliente;
				oModoCertDto._Divisa = TPVdocumento._Cabecera._Divisa;
				oModoCertDto._TotalDoc = TPVdocumento._Pie._TotalImporte;
				oModoCertDto._TotalDiv = TPVdocumento._Pie._TotalImporteDivisa;
				oModoCertDto._Detalle = lcDetalle;
				oModoCertDto._Portes = lcPortes;
				oModoCertDto._Sistema = FACTUCERT._FactuCertConfig._Sistema;
				oModoCertDto._Territorio = 4;
				oModoCertDto._TipoCert = 2;
				oModoCertDto._Firma = string.Empty;
				oModoCertDto._Huella = toDatosDevueltosCertifModifFraVerifactu._Huella;
				oModoCertDto._Estado = 1;
				oModoCertDto._HuellaAnt = toDatosDevueltosCertifModifFraVerifactu._Huella_Ant;
				oModoCertDto._Hora = toDatosDevueltosCertifModifFraVerifactu._HoraCertificacion;
				oModoCertDto._HusoHora = FunctionsFactuCert._GetHusoHora();
				oModoCertDto._IDFcFactu = _DatosModifTicket._ModifDocuCertifVerifactu.GuidFcFactuven;
				oModoCertDto._SiifraMod =   TPVdocumento._DatosAdicionalesFactura._DatosGenerales._SIIFraMod;
				oModoCertDto._SiiNumDer =   TPVdocumento._DatosAdicionalesFactura._SIINumDER;
				oModoCertDto._Operacion =   TPVdocumento._DatosAdicionalesFactura._DatosGenerales._Operacion;
				oModoCertDto._DatosAdici = lcDatosAdic;
				oModoCertDto._QrVerifac = toDatosDevueltosCertifModifFraVerifactu._QrVerifac;
				// An explicit terminal takes priority; a blank one falls back to the session
				// variable wc_terminal.
				oModoCertDto._Terminal = string.IsNullOrWhiteSpace(terminal) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")) : terminal;
				oModoCertDto._DatosMod = lcDatosModif;
				// Any environment other than "PRE" gives 2.
				oModoCertDto._TipoEnvio = FunctionsFactuCert._GetEntorno().Equals("PRE") ? 1 : 2;

				// _Guid_Id is overwritten only when the XML step returned an external reference;
				// otherwise the DTO keeps its own value.
				if (!string.IsNullOrWhiteSpace(
					    toDatosDevueltosCertifModifFraVerifactu._RefExterna)) {
					oModoCertDto._Guid_Id = toDatosDevueltosCertifModifFraVerifactu._RefExterna;
				}

				llResultado = oModoCertDto._Save();
				// Forcing _Modificado to 0 makes the caller's <= 0 check trigger the revert.
				if (!llResultado) {
					oModoCertDto._Modificado = 0;
					lcMensajeError = oModoCertDto._MensajeError;
				} else {
					// Reload so the returned DTO holds the values as stored, including the
					// modification number and _Guid_Id used by later steps.
					oModoCertDto._Load();
				}
			} catch (Exception e) {
				llResultado = false;
				lcMensajeError = e.Message;
				// Also zeroed here so an exception raised after a successful save still reads as a
				// failure to the caller.
				oModoCertDto._Modificado = 0;
				DB.Registrar_Error(e);
			}

			if (!llResultado) {
				FUNCTIONS._MessageBox(
					"No se ha podido crear correctamente el " +
					"registro de la modificación en FACTUCERT!MODOCERT." +
					(!string.IsNullOrWhiteSpace(lcMensajeError) ? System.Environment.NewLine +
					 System.Environment.NewLine + "Mensaje de error: " + lcMensajeError :
						""),
					"Modificación de documento certificado", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			

			return oModoCertDto;
		}

		/// <summary>
		/// Uses the same key as the row saved in crearRegistroModoCert. revertirCambios ignores the
		/// returned bool.
		/// </summary>
		private bool eliminarRegistroModoCert(int tnModificacion) {
			obveVanTPV TPVdocumento = (obveVanTPV)_DatosModifTicket._Documento;
			return _DatosModifTicket._EliminarRegistroModoCert(2, _cAny, _cEmpresa, TPVdocumento._Numero,
				TPVdocumento._Letra, tnModificacion);
		}

		private bool eliminarRegistroEstVeriCer(string tcId_Fc, int tnLineaEstVericer) {
			obveVanTPV TPVdocumento = (obveVanTPV)_DatosModifTicket._Documento;
			return _DatosModifTicket._EliminarRegistroEstVericer(_cAny, _cEmpresa, TPVdocumento._Numero,
				TPVdocumento._Letra, tcId_Fc, tnLineaEstVericer);
		}

		/// <summary>
		/// Adds one entry per modifiable field, 13 in a fixed order: company, client, description,
		/// agreements, rectification and no-subject or exempt causes. Each entry holds the initial
		/// and the current value, and all are added whether or not they differ. The list is
		/// returned as indented JSON.
		/// </summary>
		internal static string obtenerDatosModificables(ModifDocuCertifVerifactu toDatosIniciales, ModifDocuCertifVerifactu toDatosActuales) {
			string lcRetorno = string.Empty;

			List<DatosModificadosCertificacionVerifactu> loDatosModificables = new List<DatosModificadosCertificacionVerifactu>();
			// Datos modificables de la empresa
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Empresa_Razon_Social,
				toDatosIniciales.Razon_Social_Empresa, toDatosActuales.Razon_Social_Empresa));
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Empresa_Nombre,
				toDatosIniciales.Nombre_Empresa, toDatosActuales.Nombre_Empresa));
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Empresa_NIF,
				toDatosIniciales.NIF_Empresa, toDatosActuales.NIF_Empresa));

			// Datos modificables del cliente
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Cliente_Nombre,
				toDatosIniciales.Nombre_Cliente, toDatosActuales.Nombre_Cliente));
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Cliente_Tipo_Identificacion_Fiscal,
				toDatosIniciales.Tipo_Identificacion_Fiscal, toDatosActuales.Tipo_Identificacion_Fiscal));
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Cliente_NIF,
				toDatosIniciales.NIF_Cliente, toDatosActuales.NIF_Cliente));
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Cliente_Pais,
				toDatosIniciales.Pais_Cliente, toDatosActuales.Pais_Cliente));

			// Descripción
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Descripcion_Factura,
				toDatosIniciales.Descripcion_Factura, toDatosActuales.Descripcion_Factura));

			// Información adicional obligatoria de ciertos tipos de facturas
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Registro_Acuerdo_Facturacion,
				toDatosIniciales.Registro_Acuerdo_Facturacion, toDatosActuales.Registro_Acuerdo_Facturacion));
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Acuerdo_Sistema_Informatico,
				toDatosIniciales.Acuerdo_Sistema_Informatico, toDatosActuales.Acuerdo_Sistema_Informatico));

			// Motivo de rectificación
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Motivo_Rectificacion,
				toDatosIniciales.Motivo_Rectificacion, toDatosActuales.Motivo_Rectificacion));

			// Causa al operación no sujeta
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Causa_Operacion_No_Sujeta,
				toDatosIniciales.Causa_Operacion_No_Sujeta, toDatosActuales.Causa_Operacion_No_Sujeta));

			// Causa al operación exenta
			loDatosModificables.Add(new DatosModificadosCertificacionVerifactu(DatoModificadoVeriFactu.Causa_Operacion_Exenta,
				toDatosIniciales.Causa_Operacion_Exenta, toDatosActuales.Causa_Operacion_Exenta));

			// StringEnumConverter writes enum values by name instead of number, so an entry shows
			// "Empresa_NIF" rather than its integer.
			var serializerSettings = new JsonSerializerSettings();
			serializerSettings.Formatting = Newtonsoft.Json.Formatting.Indented;
			serializerSettings.Converters.Add(new StringEnumConverter());

			lcRetorno = JsonConvert.SerializeObject(loDatosModificables, serializerSettings);

			return lcRetorno;
		}
	}
}
