/*
 * Certifies the current sales document as a ticket. It runs a chain of guard checks that log and
 * return early, then validates the lock state, the configuration and the ticket itself. After that
 * it builds the certified ticket, signs the draft and finalizes, logging every failure and
 * carrying the result in a single flag. When the activation check fails, or the ticket date is not
 * after the activation date, it returns true. When the other guards fail, it returns false. On
 * overall success it launches anomaly detection for the document number.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.db;
using brinoria.docventatpv;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using System;
using System.Data;

namespace gardenix.factucert.Negocio.Documentos
{
	public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
	{
		public bool _CertificarTicket(DatosTicketExento toUCDatosExento, DatosTicketNoSujeto toUCDatosNoSujeto, DatosTicketRectificado toUCDatosRecti)
		{
			bool flag = true;
			string text = "";
			obveVanTPV obveVanTPV = null;
			TipoRegistroCertif tipoRegistroCertif = TipoRegistroCertif.CertificacionOk;
            string text2 = string.Empty;
			if (base._Documento != null)
			{
				// Suffix added to every log line below; it stays empty when there is no document.
				text2 = ", ticket serie " + base._Documento._Letra + ", numero " + base._Documento._Numero;
			}
			if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
			{
                DB.Escribir_En_Log_Analisis("CERTIFTICKET: factura certificada no activada" + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                // Returning true here reports success even though nothing was certified.
                return true;
			}
			if (!FunctionsFactuCert._ObligadoEnvioAPROenVerifactu_mensaje())
			{
                DB.Escribir_En_Log_Analisis("CERTIFTICKET: _ObligadoEnvioAPROenVerifactu_mensaje() devuelve false" + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                return false;
			}
			if (FACTUCERT._SerieCertificadaConBajaCaducada(base._Documento._Letra))
			{
                DB.Escribir_En_Log_Analisis("CERTIFTICKET: serie certificada con baja caducada" + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                return false;
			}
			if (!FunctionsFactuCert.FechaFacturaPosterior(base._Documento._Fecha))
			{
                DB.Escribir_En_Log_Analisis("CERTIFTICKET: fecha ticket es anterior a fecha activación certificacíón" + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                return true;
			}
			// The `text` variable gathers error messages by ref through the validation calls.
			flag = ValidarBloqueoCertificacion(ref text, true);
			if (flag)
			{
				flag = FunctionsFactuCert._MessageboxIncidenciasErrores(FunctionsFactuCert._ValidarConfiguracionCertificacion(), ref text);
			}
            if (!flag)
            {
                DB.Escribir_En_Log_Analisis("CERTIFTICKET: ValidarBloqueoCertificacion() o _ValidarConfiguracionCertificacion() devuelve false, error " + text + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
            }

            // A failure in the lock or configuration checks marks the record as `ErrorValidacion`.
            // A failure in the ticket check below leaves the type unchanged.
            if (flag)
			{
				DataTable dataTable = new DataTable();
				if (toUCDatosRecti != null)
				{
					// Without the rectification control, an empty table is passed, so the ticket
					// check never receives null.
					dataTable = toUCDatosRecti._DatosRectificaciones();
				}
				flag = FunctionsFactuCert._MessageboxIncidenciasErrores(FunctionsFactuCert._ValidarCertificacionTicket(base._Documento, dataTable), ref text);
				if (!flag)
				{
                    DB.Escribir_En_Log_Analisis("CERTIFTICKET: _ValidarCertificacionTicket() devuelve false, error " + text + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                }
            }
			else
			{
				tipoRegistroCertif = TipoRegistroCertif.ErrorValidacion;
			}
			if (flag)
			{
				// This is cleared so that messages from the validation steps do not mix into the
				// errors of the certification steps.
				text = string.Empty;
				flag = ObtenerTicketCertificado(toUCDatosExento, toUCDatosNoSujeto, toUCDatosRecti, base._Documento, ref obveVanTPV, ref text, ref tipoRegistroCertif);
                // The suffix is rebuilt after `ObtenerTicketCertificado` has run with the
                // document, so the log lines below show its current serie and number.
                text2 = ", ticket serie " + base._Documento._Letra + ", numero " + base._Documento._Numero;
                if (!flag)
                {
                    DB.Escribir_En_Log_Analisis("CERTIFTICKET: ObtenerTicketCertificado() devuelve false, error " + text + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                }
				else
				{
					flag = this.Firmar(_BorradorTicket, base._Documento._Numero, ref text, ref tipoRegistroCertif, false);
					if (!flag)
					{
                        DB.Escribir_En_Log_Analisis("CERTIFTICKET: fallo en generación de XML, Firmar() devuelve false, _BorradorTicket=" + _BorradorTicket + ", error " + text + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                    }
				}
				// `FinalizarCertificacion` receives the current flag, so it runs even when
				// obtaining or signing failed. Its result replaces the flag.
				flag = FinalizarCertificacion(flag, base._Documento, obveVanTPV, ref text, ref tipoRegistroCertif);
				if (!flag)
				{
                    DB.Escribir_En_Log_Analisis("CERTIFTICKET: fallo en FinalizarCertificacion() devuelve false, error " + text + text2, DB.Modo_Analisis.Diario, 0m, 0m, "");
                }
                // Validation errors do not overwrite `_Mensaje_Error`. Other failures store the
                // collected text there for display.
                if (!flag && tipoRegistroCertif != TipoRegistroCertif.ErrorValidacion)
				{
					_Mensaje_Error = text;
				}
				// The counter is unlocked on every path that passed validation, whether
				// certification succeeded or not.
				FunctionsFactuCert._DesbloquearContadorFacturaCertificacion();
				// The prefix is added only when there is a message, so it never stands alone.
				if (!flag && !string.IsNullOrWhiteSpace(_Mensaje_Error))
				{
					_Mensaje_Error = "Documento no certificado." + Environment.NewLine + Environment.NewLine + _Mensaje_Error;
				}
			}
			if (flag)
			{
				FunctionsFactuCert._LanzarProcesoDeteccionAnomaliasFacturacion(base._Documento._Numero);
			}
			return flag;
		}
    }
}
