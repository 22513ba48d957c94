/*
 * Gathers header values into a keyed dictionary and hands it, with the form's _DocumentoOrigen as
 * the destination, to the passed document's _To_Albaran. The transfer configuration that the
 * passed document returns for the albaran destination decides which optional keys are added.
 */
using log4net;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo
    {
		private void EjecutarTraspsasoDocumento(dynamic documentoOrigen)
		{
			var parDatos = new Dictionary<string, dynamic>();
			string respuesta = string.Empty;
			parDatos.Add("fecha", DateTime.Today);
			parDatos.Add("proveedor", _DocumentoOrigen._Cabecera._Proveedor);
			ConfiguradorTraspasoAlbaran configuracion = documentoOrigen._Obtener_Config_Traspaso_DocDestino(ConfiguradorTraspasoAlbaran._DestinosTraspaso.albaran);
			// Operario and forma de pago follow one rule: keep the value already on
			// _DocumentoOrigen; if it is blank or whitespace, take the passed document's value and
			// write it back, so later transfers reuse it.
			if (configuracion._Control_Operario)
			{
				string operario = _DocumentoOrigen._Cabecera._Operario;
				if (string.IsNullOrWhiteSpace(operario))
				{
					operario = documentoOrigen._Cabecera._Operario;
					_DocumentoOrigen._Cabecera._Operario = operario;
				}
				parDatos.Add("operario", operario);
			}
			// Obra is copied into _DocumentoOrigen and sent only while _obraTraspasada is false;
			// setting it below makes later calls on this form skip obra.
			if (configuracion._Control_Obra && _traspasarObra && DocumentoConObra(documentoOrigen) && !_obraTraspasada)
			{
				parDatos.Add("obra", _DocumentoOrigen._Cabecera._Obra = documentoOrigen._Cabecera._Obra);
				_obraTraspasada = true;
			}
			if (configuracion._Control_FormaPago)
			{
				string formadepago = _DocumentoOrigen._Cabecera._FormaPago;
				if (string.IsNullOrWhiteSpace(formadepago))
				{
					formadepago = documentoOrigen._Cabecera._FormaPago;
					_DocumentoOrigen._Cabecera._FormaPago = formadepago;
				}
				parDatos.Add("formapago", formadepago);
			}
			if (configuracion._Control_Almacen)
			{
				parDatos.Add("almacen", _DocumentoOrigen._Cabecera._Almacen);
			}
			parDatos.Add("numero", _DocumentoOrigen._Numero);
			if (_UsarDivisa)
			{
				parDatos.Add("divisa", DivisaDocumento());
				parDatos.Add("cambio", _DocumentoOrigen._Cabecera._Cambio);
				parDatos.Add("actualizarcambio", false);
			}
			parDatos.Add("docudestino", _DocumentoOrigen);
			// Extension handling runs on the passed document before the conversion reads it.
			this.TratamientoExtensiones(documentoOrigen);
			respuesta = documentoOrigen._To_Albaran(parDatos);
		}
	}
}
