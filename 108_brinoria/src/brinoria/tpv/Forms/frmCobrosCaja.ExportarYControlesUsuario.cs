using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
	public partial class frmCobrosCaja : FormSatelite
	{
		/// <summary>
		/// Metodo que lanza el formulario de exportacion del documento a Email/Fichero
		/// </summary>
		/// <param name="datosExportacion">Diccionario que representa los datos de exportacion:
		/// - Exportar: si se exporta o no el documento
		/// - TipoExportacion: Tipo de la exportación D: OXPS PDF: PDF
		/// - TipoDestinoExportacion: Tipo de destino de exportación: Comunicado email o documento a fichero.
		/// - DestinoEmail: Destino del email si se exporta a email, el email puede ser de la ficha o correspondiente a una zona.
		/// - DestinoFichero: Destino del fichero.
		/// - PlantillaComunicado: Si se exporta a email se debe extraer la plantilla de comunicado.
		/// - EnvioAutomatico: Envio automatico.
		/// </param>
		/// <returns>Retorna el dialogresult del formulario frmExportarDocumentos, para comprobar si se ha pulsado aceptar un cancelar</returns>
		private DialogResult showFormExportar(out Dictionary<string, object> datosExportacion)
		{
			// Created before the dialog opens so the out parameter is always assigned, even if
			// building or showing the dialog throws.
			datosExportacion = new Dictionary<string, object>();

			DialogResult dialogResult;
			using (frmExportarDocumentos frmExportarDocumentos = new frmExportarDocumentos())
			{
				frmExportarDocumentos._CodigoCliPro = (string)this._oCobrosCaja._Documento._Cabecera._Cliente;
				frmExportarDocumentos._NumeroDocumento = (string)this._oCobrosCaja._Documento._Numero;
				frmExportarDocumentos._LetraDocumento = (string)this._oCobrosCaja._Documento._Letra;
				frmExportarDocumentos._TipoDocumentoExportacion = ewTipoDocumentoExportacion.Ticket;
				frmExportarDocumentos._TipoExportacion = ewTiposExportacion.PDF;
				frmExportarDocumentos._TipoDestinoExportacion = ewTiposDestinoExportacion.Email;
				frmExportarDocumentos._Facturae = false;
				// The export folder sits under the server path from the global variable
				// "wc_iniservidor".
				frmExportarDocumentos._RutaExportacion = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "Docs_Sage\\Pdf");
				// Only walk-in customers get the extra address and name, as their data is not on a
				// customer record.
				if (this._oCobrosCaja._Documento._Cabecera._oCliente._ClienteContado)
				{
					// The null-conditionals stop at _DatosContado; a null _Email or _Nombre still
					// throws on Trim, because ?? only covers a null _DatosContado or _Cabecera.
					frmExportarDocumentos._EmailAdicionalNoFichaCliPro = (string)(this._oCobrosCaja._Documento._Cabecera?._DatosContado?._Email.Trim() ?? "");
					frmExportarDocumentos._NombreAsocEmailAdicionalNoFichaCliPro = (string)(this._oCobrosCaja._Documento._Cabecera?._DatosContado?._Nombre.Trim() ?? "");
				}
				frmExportarDocumentos._EnvioAutomatico = false;
				frmExportarDocumentos._ShowDialog();
				if (frmExportarDocumentos.DialogResult == DialogResult.OK)
				{
					datosExportacion.Add("Exportar", true);
					datosExportacion.Add("TipoExportacion", frmExportarDocumentos._TipoExportacion);
					datosExportacion.Add("TipoDestinoExportacion", frmExportarDocumentos._TipoDestinoExportacion);
					// The key set is one longer than the summary lists; "MarcarComoImpreso" is
					// filled in both branches.
					datosExportacion.Add("DestinoEmail", frmExportarDocumentos._DestinoEmail);
					datosExportacion.Add("DestinoFichero", frmExportarDocumentos._DestinoFichero);
					datosExportacion.Add("PlantillaComunicado", frmExportarDocumentos._PlantillaComunicado);
					datosExportacion.Add("EnvioAutomatico", frmExportarDocumentos._EnvioAutomatico);
					datosExportacion.Add("MarcarComoImpreso", frmExportarDocumentos._MarcarDocumentoComoImpreso);
				}
				else
				{
					// On cancel the dictionary still gets the same eight keys, so callers can
					// index any key without checking which branch ran.
					datosExportacion.Add("Exportar", false);
					datosExportacion.Add("TipoExportacion", ewTiposExportacion.PDF);
					datosExportacion.Add("TipoDestinoExportacion", ewTiposDestinoExportacion.Archivo);
					datosExportacion.Add("DestinoEmail", string.Empty);
					datosExportacion.Add("DestinoFichero", string.Empty);
					datosExportacion.Add("PlantillaComunicado", string.Empty);
					datosExportacion.Add("EnvioAutomatico", false);
					datosExportacion.Add("MarcarComoImpreso", false);
				}
				// Read while the dialog is still in the using block, before Dispose runs.
				dialogResult = frmExportarDocumentos.DialogResult;
			}
			return dialogResult;
		}

		/// <summary>
		/// Metodo que se encarga de cargar y activar propietades en los user controls que vienen por Add ons
		/// </summary>
		private void EwtcCobros__OnUserControlAdded(AddOnsUserControlController toSender, IAddOnsUserControl toUserControl)
		{
			// Load runs before Binding, so the add-on control is loaded before its properties are
			// bound.
			toUserControl.Load();
			toUserControl.Binding();
		}
	}
}
