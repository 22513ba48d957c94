/*
 * Serializes the tax record entities to XML files, validates such files against XSD schemas stored
 * beside the assembly, converts files to and from Base64, and wraps or unwraps SOAP 1.1 envelopes.
 * GenerateXMLFile picks the serializer set-up from the object's type: event records get no
 * namespace prefixes, queries get the ConsultaLR and SuministroInformacion prefixes, and every
 * other type goes through the invoice path. The static Error property holds the last failure and
 * is shared by all callers. Most methods clear it on entry and report failure by returning false
 * or null, while AddSoapEnvelope leaves it alone and lets exceptions propagate.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

using System.Xml.Serialization;
using System.Xml.Schema;
using static CallaBex.Verifactu.Entities.Process;
using CallaBex.Verifactu.Entities.XSDGenerated.V1_0;
using CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF;
using CallaBex.Verifactu.Tools;
using System.Text;






namespace CallaBex.Verifactu.Tools
{
    public static class Xml
	{
		#region members
		private static ErrorInfo _oError;
		#endregion

		#region properties
		public static ErrorInfo Error { get => _oError; private set => _oError = value; }
		#endregion

		#region public methods

		/// <summary>
		/// A null object, a null type or a blank path sets Error and returns false without writing
		/// anything.
		/// </summary>
		public static bool GenerateXMLFile( object o, Type type, string path, eModoOperacion modoOperacion )
		{
			if ( o == null || type == null || string.IsNullOrWhiteSpace( path ) )
			{
				Error = ErrorManagement.ErrorDeXml( "No se han proporcionado los parámetros necesarios para generar el documento XML." );
				return false;
			}
			if ( type == typeof( RegistroEvento ) || type == typeof( EventoType ) )
				return GenerateXMLEventFile( o, type, path );
			else if ( type == typeof( ConsultaFactuSistemaFacturacionType ) )
				return GenerateXmlConsultaFile( o, type, path, modoOperacion );
			else 
				return GenerateXMLInvoiceFile( o, type, path, modoOperacion );

		}
		/// <summary>
		/// For RegFactuSistemaFacturacion the root gets the SuministroLR namespace with the prefix
		/// sum, while every other type has no root namespace. The sum1 prefix for
		/// SuministroInformacion is declared in both cases.
		/// </summary>
		private static bool GenerateXMLInvoiceFile( object o, Type type, string path, eModoOperacion modoOperacion )
		{
			XmlSerializer oXmlSerializer = null;
			bool lbOK = false;
			Error = null;

			try
			{

				string rootNamespace = string.Empty;
				bool lbEsFacturacion = false;

				if ( type == typeof( RegFactuSistemaFacturacion ) )
					lbEsFacturacion = true;

				XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
				if ( lbEsFacturacion )
				{
					rootNamespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroLR.xsd";
					ns.Add( "sum", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroLR.xsd" );
				}
				ns.Add( "sum1", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd" );

				oXmlSerializer = new XmlSerializer( type, rootNamespace );

				// StringWriterUtf8 makes the XML declaration say utf-8 rather than the utf-16 that
				// a plain StringWriter reports. That matches the UTF-8 that File.WriteAllText
				// writes by default.
				using ( var writer = new StringWriterUtf8() )
				{
					oXmlSerializer.Serialize( writer, o, ns );
					var sXml = writer.ToString();

					// These replacements put the sum prefix on the root's opening and closing
					// tags. If the serializer already wrote a prefix, the unprefixed patterns do
					// not match and the text stays as it is.
					if ( lbEsFacturacion )
					{
						sXml = sXml.Replace( "</RegFactuSistemaFacturacion>", "</sum:RegFactuSistemaFacturacion>" );
						sXml = sXml.Replace( "<RegFactuSistemaFacturacion", "<sum:RegFactuSistemaFacturacion" );
					}

					File.WriteAllText( path, sXml );
					lbOK = true;
				}

			}
			catch ( Exception ex )
			{
				lbOK = false;
				Error = ErrorManagement.ErrorDeXml( "No se ha podido generar el documento XML. ", ex );
			}
			finally
			{
				if ( oXmlSerializer != null )
				{
					oXmlSerializer = null;
				}
			}

			return lbOK;
		}

		private static bool GenerateXmlConsultaFile( object o, Type type, string path, eModoOperacion modoOperacion )
		{
			XmlSerializer oXmlSerializer = null;
			bool lbOK = false;
			Error = null;

			try
			{
				string rootNamespace = "";

				XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
				ns.Add("sfLRC", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd");
				ns.Add("sf", "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd");

				oXmlSerializer = new XmlSerializer(type, rootNamespace);

				using (var writer = new StringWriterUtf8())
				{
					oXmlSerializer.Serialize(writer, o, ns);
					var sXml = writer.ToString();
					
					File.WriteAllText(path, sXml);
					lbOK = true;
				}
			}
			catch (Exception ex)
			{
				lbOK = false;
				Error = ErrorManagement.ErrorDeXml("No se ha podido generar el documento XML. ", ex);
			}
			finally
			{
				if ( oXmlSerializer != null )
				{
					oXmlSerializer = null;
				}
			}

			return lbOK;
		}

		/// <summary>
		/// Serializes with the type's own mappings and no extra namespace declarations.
		/// </summary>
		private static bool GenerateXMLEventFile( object o, Type type, string path )
		{
			XmlSerializer oXmlSerializer = null;
			bool lbOK = false;
			Error = null;

			try
			{

				oXmlSerializer = new XmlSerializer( type );
				using ( var writer = new StringWriterUtf8() )
				{
					oXmlSerializer.Serialize( writer, o );
					File.WriteAllText( path, writer.ToString() );
					lbOK = true;
				}
			}
			catch ( Exception ex )
			{
				lbOK = false;
				Error = ErrorManagement.ErrorDeXml( "No se ha podido generar el documento XML. ", ex );
			}
			finally
			{
				if ( oXmlSerializer != null )
				{
					oXmlSerializer = null;
				}
			}

			return lbOK;
		}

		/// <summary>
		/// VersionXsd must not be null, because it is used before the try block. Errors met while
		/// the validating reader loads the file throw into the catch and give false, and so does a
		/// schema path that does not exist when Schemas.Add runs. Problems reported by
		/// document.Validate go to ValidationEventHandler, which records them in Error instead of
		/// throwing, so Error can be set even when the return is true.
		/// </summary>
		public static bool ValidateXml( string pathXml, string VersionXsd, eModoOperacion modoOperacion )
		{
			Error = null;
			var esquemasValidacion = ObtenerEsquemasValidacion( VersionXsd, modoOperacion );
			string filePath = pathXml;
			bool lbOK = false;
			XmlReader reader = null;

			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();

				foreach ( var esquema in esquemasValidacion )
				{
					settings.Schemas.Add( esquema.Key, esquema.Value );
				}
				settings.ValidationType = ValidationType.Schema;

				reader = XmlReader.Create( filePath, settings );

				XmlDocument document = new XmlDocument();
				document.Load( reader );
				var validationEventHandler = new ValidationEventHandler( ValidationEventHandler );

				document.Validate( validationEventHandler );
				lbOK = true;

				reader.Close();
			}
			catch ( Exception ex )
			{
				if ( reader != null )
					reader.Close();
				lbOK = false;
				Error = ErrorManagement.ErrorDeEsquema( "No se ha podido validar esquema.", ex );
			}

			return lbOK;
		}

		/// <summary>
		/// Maps each schema's target namespace to a file path. Worked example: "Version10" with
		/// Registro first tries the assembly folder's XSD\V1-0\SuministroInformacion.xsd, then
		/// SuministroInformacion.xsd directly in the assembly folder, and keeps the versioned path
		/// if neither exists. Signature.xsd for XML-DSig is added in every mode through a two-place
		/// lookup that falls back to the unversioned path.
		/// </summary>
		private static Dictionary<string, string> ObtenerEsquemasValidacion( string VersionXsd, eModoOperacion modoOperacion )
		{
			Dictionary<string, string> esquemaFiles = new Dictionary<string, string>();
			
			if ( VersionXsd.Equals( "Version10" ) )
				VersionXsd = "V1-0";

			// The folder that holds this dll.
			string assemblyFolder = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location );
			string esquemaFile = string.Empty;
			string filePath = string.Empty;
			string filePath2 = string.Empty;
			string esquemaKey = string.Empty;


			if ( modoOperacion.Equals( eModoOperacion.Operacion ) ) 
			{
				filePath = Path.Combine( assemblyFolder, "XSD\\" + VersionXsd , "SuministroLR.xsd" );   
                filePath2 = Path.Combine( assemblyFolder, "SuministroLR.xsd" ); 
                esquemaKey = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroLR.xsd";
			}
			if ( modoOperacion.Equals( eModoOperacion.Registro ) )
			{
				filePath = Path.Combine( assemblyFolder, "XSD\\" + VersionXsd, "SuministroInformacion.xsd" );
                filePath2 = Path.Combine( assemblyFolder, "SuministroInformacion.xsd" ); 
                esquemaKey = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/SuministroInformacion.xsd";
			}
			if ( modoOperacion.Equals( eModoOperacion.Eventos ) )
			{
				filePath = Path.Combine( assemblyFolder, "XSD\\" + VersionXsd, "EventosSIF.xsd" );
                filePath2 = Path.Combine( assemblyFolder, "EventosSIF.xsd" ); 
                esquemaKey = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/EventosSIF.xsd";
			}
            if ( File.Exists( filePath ) )
            {
                esquemaFile = filePath;
            }else if ( File.Exists( filePath2 ) )
            {
                esquemaFile = filePath2;
            }
            else
            {
                esquemaFile = filePath;
            }

            // In Consulta mode none of the three branches above run, so both paths are empty,
            // esquemaFile stays empty and this entry is skipped. ConsultaLR is added below
            // instead.
            if ( !string.IsNullOrWhiteSpace( esquemaFile ) )
                esquemaFiles.Add( esquemaKey, esquemaFile );


            if ( modoOperacion.Equals(eModoOperacion.Consulta) )
            {
                filePath = Path.Combine(assemblyFolder, "XSD\\" + VersionXsd, "ConsultaLR.xsd");
                filePath2 = Path.Combine(assemblyFolder, "ConsultaLR.xsd");
                esquemaKey = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/ConsultaLR.xsd";
                if (File.Exists(filePath))
                {
                    esquemaFiles.Add(esquemaKey, filePath);
                }
                else
                {
                    esquemaFiles.Add(esquemaKey, filePath2);
                }
                
            }

            filePath = Path.Combine( assemblyFolder, "XSD\\" + VersionXsd, "Signature.xsd" );
            filePath2 = Path.Combine(assemblyFolder, "Signature.xsd");
            esquemaKey = "http://www.w3.org/2000/09/xmldsig#";
			if (File.Exists(filePath))
			{
                esquemaFiles.Add(esquemaKey, filePath);
            }
			else
			{
                esquemaFiles.Add(esquemaKey, filePath2);
            }

			return esquemaFiles;
		}

		/// <summary>
		/// Encodes the file's raw bytes, so the Base64 keeps whatever encoding and declaration the
		/// file has.
		/// </summary>
		public static string ConvertToBase64( string fileName )
		{
			string oXML = null;
			Error = null;

			try
			{
				oXML = Convert.ToBase64String( File.ReadAllBytes( fileName ) );
			}
			catch ( Exception ex )
			{
				Error = ErrorManagement.ErrorDeXml( " No se ha podido convertir el archivo XML format Base64 despues de firmarlo. ", ex );
				oXML = null;
			}

			return oXML;
		}

		/// <summary>
		/// Takes a path, not the Base64 text. The file content is decoded from Base64 and the
		/// resulting bytes are read as UTF-8. A missing file or text that is not valid Base64
		/// returns null with Error set.
		/// </summary>
		public static string Base64Decode( string fileName )
		{
			Error = null;
			string sResponse = null;

			try
			{
				sResponse = System.IO.File.ReadAllText( fileName );
				byte[] data = System.Convert.FromBase64String( sResponse );
				sResponse = System.Text.Encoding.UTF8.GetString( data );
			}
			catch ( Exception ex )
			{
				Error = ErrorManagement.ErrorDeXml( " No se ha podido convertir el archivo XML format Base64 despues de firmarlo. " + Environment.NewLine + "Archivo " + fileName + Environment.NewLine + "Exception: " + ex.Message );
				sResponse = null;
			}

			return sResponse;
		}

		/// <summary>
		/// Deserializes the SOAP body as a RespuestaRegFactuSistemaFacturacionType whose root
		/// element is RespuestaRegFactuSistemaFacturacion in the RespuestaSuministro namespace.
		/// Parse or mapping failures return null, with Error holding the message and any inner
		/// message.
		/// </summary>
		public static object GenerateComFromResponseString( string response, Type tipoDatos )
		{
			object oRespuestaAEAT = null;
			Error = null;
			try
			{
				string sResponse = ExtractSoapBody( response );

				var serializer = new XmlSerializer( typeof( RespuestaRegFactuSistemaFacturacionType ), new XmlRootAttribute( "RespuestaRegFactuSistemaFacturacion" ) { Namespace = "https://www2.agenciatributaria.gob.es/static_files/common/internet/dep/aplicaciones/es/aeat/tike/cont/ws/RespuestaSuministro.xsd" } );
				using ( StringReader reader = new StringReader( sResponse ) )
				{
					oRespuestaAEAT = (RespuestaRegFactuSistemaFacturacionType)serializer.Deserialize( reader );
				}
			}
			catch ( Exception ex )
			{
				Error = ErrorManagement.ErrorDeXml( "No se ha podido crear el archivo con la respuesta." + Environment.NewLine + "Exception: " + ex.Message + Environment.NewLine + (ex.InnerException != null ? "InnerException: " + ex.InnerException?.Message : "") );
				oRespuestaAEAT = null;
			}

			return oRespuestaAEAT;
		}

		/// <summary>
		/// Builds an env:Envelope with an empty Header and puts the file's root element into Body.
		/// Only DocumentElement is imported, so the file's own XML declaration and anything outside
		/// the root are dropped. Read or parse failures throw to the caller.
		/// </summary>
		public static string AddSoapEnvelope( string xmlFilePath )
		{
			// Leer el contenido del archivo XML
			string xmlContent = File.ReadAllText( xmlFilePath );

			// Crear un nuevo documento XML
			XmlDocument soapDocument = new XmlDocument();

			// Crear el elemento Envelope
			XmlElement envelopeElement = soapDocument.CreateElement( "env", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/" );
			// Crear el elemento Header
			XmlElement headerElement = soapDocument.CreateElement( "env", "Header", "http://schemas.xmlsoap.org/soap/envelope/" );

			// Crear el elemento Body
			XmlElement bodyElement = soapDocument.CreateElement( "env", "Body", "http://schemas.xmlsoap.org/soap/envelope/" );

			// Agregar el Envelope al documento
			soapDocument.AppendChild( envelopeElement );

			// Agregar el Header y el Body al Envelope
			envelopeElement.AppendChild( headerElement );
			envelopeElement.AppendChild( bodyElement );

			// Crear un nuevo documento XML con el contenido del archivo XML
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml( xmlContent );

			// Copiar el contenido del archivo XML dentro del elemento Body
			XmlNode importedBodyContent = soapDocument.ImportNode( xmlDocument.DocumentElement, true );
			bodyElement.AppendChild( importedBodyContent );

			// Escribir el documento SOAP
			using ( StringWriter stringWriter = new StringWriter() )
			{
				using ( XmlTextWriter xmlTextWriter = new XmlTextWriter( stringWriter ) )
				{
					soapDocument.WriteTo( xmlTextWriter );

					// Obtener la cadena SOAP dentro del bloque using
					return stringWriter.ToString();
				}
			}
		}

		/// <summary>
		/// Returns the inner XML of the first SOAP 1.1 Body anywhere in the document. Without such
		/// a Body, bodyNode is null and the resulting exception is caught by
		/// GenerateComFromResponseString.
		/// </summary>
		private static string ExtractSoapBody( string xmlString )
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.LoadXml( xmlString );

			// Establecer el espacio de nombres SOAP si es necesario
			XmlNamespaceManager nsManager = new XmlNamespaceManager( xmlDocument.NameTable );
			nsManager.AddNamespace( "env", "http://schemas.xmlsoap.org/soap/envelope/" );

			// Seleccionar el elemento Body
			XmlNode bodyNode = xmlDocument.SelectSingleNode( "//env:Body", nsManager );

			// Devolver el contenido del elemento Body
			return bodyNode.InnerXml;
		}
		#endregion

		#region private methods
		/// <summary>
		/// Each warning or error overwrites Error, so after validation only the last reported issue
		/// remains.
		/// </summary>
		private static void ValidationEventHandler( Object sender, ValidationEventArgs e )
		{
			string msgError = "No se ha podido validar esquema" + Environment.NewLine;
			switch ( e.Severity )
			{
				case XmlSeverityType.Error:
					msgError += "Exception: Error " + e.Message;
					Error = ErrorManagement.ErrorDeEsquema( msgError );
					break;
				case XmlSeverityType.Warning:
					msgError += "Exception: Warning " + e.Message;
					Error = ErrorManagement.ErrorDeEsquema( msgError );
					break;
			}
		}

		#endregion
	}

    /// <summary>
    /// StringWriter reports UTF-16 by default. This override changes only the reported encoding,
    /// which XmlSerializer writes into the declaration, and not how the text is held in memory.
    /// </summary>
    public class StringWriterUtf8 : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
