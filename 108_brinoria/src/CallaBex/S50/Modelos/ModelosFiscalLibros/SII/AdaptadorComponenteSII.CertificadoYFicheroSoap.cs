/*
 * Finds a certificate in the current user's personal store by subject and issuer, and writes SII
 * book data as XML files in per-type folders under _cRutaSii. Failures are reported through the
 * shared _cErrorMessage field together with a false or empty return value, not by throwing. Both
 * file writers first make sure the folder exists through CrearDirectorio and then build a
 * timestamped file name. GuardarFicheroSII serializes the object straight to disk, while
 * GenerarFicheroSIISoapLevel1 checks that the book serializes and then passes it to a SOAP writer
 * chosen by tcTipo and the tlBaja flag.
 */
namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	
	public partial class AdaptadorComponenteSII
	{
		/// <summary>
		/// Returns the lowercase thumbprint of the first certificate whose subject and issuer
		/// simple names contain the given texts, or an empty string.
		/// </summary>
		private string ObtenerCertificadoAEAT(string tcCertNombre, string tcCertEmisor)
		{

			string cEmisor = "";
			string cSubject = "";
			string cThumprint = "";

			// The inputs and the certificate names are all upper-cased, so the substring match
			// ignores case. An empty filter matches any certificate.
			tcCertNombre =tcCertNombre.ToUpper().Trim();
			tcCertEmisor = tcCertEmisor.ToUpper().Trim();

			try
			{
				System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
				store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

				foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 item in store.Certificates)
				{
					cSubject = item.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false).ToUpper();
					cEmisor = item.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, true).ToUpper();

					// Comprobamos el titular del certificado.
					if (cSubject.Contains(tcCertNombre) == true && cEmisor.Contains(tcCertEmisor) == true)
					{

						cThumprint = item.Thumbprint.ToLower();

						//Informacion de debug, por si interesa saber las fechas de vigencia del certificado.
						item.GetEffectiveDateString();
						item.GetExpirationDateString();

						// The loop stops at the first match, so the store's order decides between
						// several certificates that fit.
						break;
					}

				}
			}
			catch (Exception ex)
			{
				_cErrorMessage = "Error en la obtención del certificado AEAT." + Environment.NewLine + ex.Message;
				cThumprint = "";
			}

			// The not-found message is set only when _cErrorMessage is still blank, so a message
			// already stored there, such as one from the catch block, is kept.
			if (string.IsNullOrWhiteSpace(cThumprint) && string.IsNullOrWhiteSpace(_cErrorMessage))
			{
				_cErrorMessage = "No se ha encontrado el certificado especificado.";
			}

			return cThumprint;
		}


		private bool CrearDirectorio(string tcPath)
		{
			try
			{
				if(!System.IO.Directory.Exists(tcPath)) System.IO.Directory.CreateDirectory(tcPath);
			}
			catch(Exception ex)
			{
				this._cErrorMessage = "No ha sido posible crear el directorio " + tcPath + ". " + Environment.NewLine + ex.Message;
				return false;
			}
			return true;
		}


		private bool GuardarFicheroSII(string tcTipo, bool tlRespuesta, object toLibro)
		{
			string cCarpeta = "";
			string cFileName = "";

			// For example, tcTipo "PAGOS" gives the folder _cRutaSii\PAGOS\ and, with tlRespuesta,
			// a file such as sii_pagos_<timestamp>_resp.xml. The milliseconds part separates files
			// written within the same second.
			cCarpeta = System.IO.Path.Combine(this._cRutaSii, tcTipo + @"\");

			if (CrearDirectorio(cCarpeta) == false) return false;

			try
			{

				cFileName = "sii_" + tcTipo.ToLower().Trim() + "_" + DateTime.Now.ToString("ddMMyyyy_hhmmss_fff") + (tlRespuesta ? "_resp" : "") + ".xml";
				cCarpeta = System.IO.Path.Combine(cCarpeta, cFileName);

				// Only response files store their name in _cFicheroRespuesta.
				if(tlRespuesta)_cFicheroRespuesta = cFileName;

				this._Sii.Serializer.ToXmlFile(toLibro, cCarpeta);

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				this._cErrorMessage = "No se ha podido generar el fichero del libro:" + tcTipo + Environment.NewLine + ex.Message;
				return false;
			}

			return true;
		}

		private bool GenerarFicheroSIISoapLevel1(string tcTipo, dynamic toLibro, bool tlBaja = false)
		{
			string cCarpeta = "";

			cCarpeta = System.IO.Path.Combine(this._cRutaSii, tcTipo + @"\");

			if (CrearDirectorio(cCarpeta) == false) return false;

			try
			{
				cCarpeta = System.IO.Path.Combine(cCarpeta, "sii_" + tcTipo.ToLower().Trim() + "_" + DateTime.Now.ToString("ddMMyyyy_hhmmss_fff") + ".xml");

				// The book is serialized here first to check that it converts to XML before any
				// SOAP file is written. On null, only the message is set.
				if (this._Sii.Serializer.ToXml(toLibro) == null)
				{
					this._cErrorMessage = "No se ha podido generar el fichero del libro:" + tcTipo;
				}
				else
				{

					// tlBaja selects the removal writer, which receives the same book, full file
					// path and type as the creation writer.
					if (tlBaja == true)
					{
						GenerarFicheroSIISoapLevel1Baja(toLibro, cCarpeta, tcTipo);
					}
					else
					{
						GenerarFicheroSIISoapLevel1Alta(toLibro, cCarpeta, tcTipo);
					}
				}


			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				this._cErrorMessage = "No se ha podido generar el fichero del libro:" + tcTipo + Environment.NewLine + ex.Message;
				return false;
			}

			return true;
		}


		private void GenerarFicheroSIISoapLevel1Alta(dynamic toLibro, string tcRuta, string tcTipo)
		{

			switch (tcTipo)
			{
				case "RECIBIDAS":

					this._Sii.AltaFacturasRecibidasXmlSoap(toLibro, tcRuta);

					break;

				case "INTRACOM":

					this._Sii.AltaIntracomunitariasXmlSoap(toLibro, tcRuta);
					break;

				case "PAGOS":

					this._Sii.AltaPagosRecibidasXmlSoap(toLibro, tcRuta);

					break;

				case "COBROS":

					this._Sii.AltaCobrosEmitidasXmlSoap(toLibro, tcRuta);
					break;

				case "SEGUROS":

					this._Sii.AltaOperacionesSegurosXmlSoap(toLibro, tcRuta);
					break;


				case "METALICO":
					this._Sii.AltaCobrosMetalicosXmlSoap(toLibro, tcRuta);

					break;

				case "INMUEBLES":

					this._Sii.AltaInmueblesAdicionalesXmlSoap(toLibro, tcRuta);

					break;

				case "BIENES":

					this._Sii.AltaBienesInversionXmlSoap(toLibro, tcRuta);

					break;

				// Any type not listed above, including an unexpected value, is written as issued
				// invoices.
				default:

					this._Sii.AltaFacturasEmitidasXmlSoap(toLibro, tcRuta);

					break;
			}

		}
	}
}
