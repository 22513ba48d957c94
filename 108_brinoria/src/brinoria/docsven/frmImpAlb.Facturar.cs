/*
 * Invoices the current sales document through one of two paths. If the ask-for-number box is
 * checked, a dialog supplies the invoice number and letter and the invoice object invoices the
 * document. Otherwise the document invoices itself under the chosen series and date. Both paths
 * first apply the exchange rate and the operation date, then copy accounting and
 * corrective-invoice data onto the object doing the work. On failure the document's original type
 * is saved back. On success the invoice is reloaded for printing when printing, e-invoicing or the
 * send option needs it.
 */
using CallaBex.ERP.SEPA;
using brinoria.@global;
using brinoria.cliente;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using CallaBex.Controls;
using Sage.OneDriveManagement;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace brinoria.docsven
{
	public partial class frmImpAlb : FormPrintDialog
	{
		private bool _Facturar(bool llRectificativa, bool llPresentaPrevis, bool llContabilizarCobro, bool llVencimOperacion, bool llContabilizarFactura, bool llConta, bool llRecti)
		{
			bool flag = false;
			string llNumero = "";
			string llLetra = "";
			string llEmpresa = "";
			string llNumeroDoc = "";
			string llLetraDoc = "";
			// Keeps the document type from before invoicing, so that a failed attempt can restore
			// it at the end.
			int crDoc = 0;
			CentrosAdministrativosFactura originalFacturaCentrosAdministrativosConfig = null;
			_AsignarPropiedadesAddons(true);
			if (!_Comprobaciones_Facturar())
				return false;
			_cPDF_Email = _DestinoEmail;
			_cPDF_File = _DestinoFichero;
			llEmpresa = _Documento._Empresa;
			llNumeroDoc = _Documento._Numero;
			llLetraDoc = _Documento._Letra;
			crDoc = _Documento._Cabecera._Tipo_Doc;
			// Stays null unless the document is in a foreign currency whose stored rate differs
			// from the current currency rate. In that case the new rate is written to the header
			// and passed to invoicing.
			decimal? llCambio = null;
			if (!_EsDivisaEmpresa && decimal.Compare(_Documento._Cambio, _oDivisaDocumentos._Cambio) != 0)
			{
				llCambio = _oDivisaDocumentos._Cambio;
				_Documento._Cabecera._Cambio = llCambio.Value;
			}
			FacturarFechaOperacion();
			if (chSolicitarFactura.Checked)
			{
				// The series code is trimmed and padded to two characters, so "A" becomes "A ".
				frmNumeroFactura frmNumero = new frmNumeroFactura(txtSerie._Codigo.Trim().PadRight(2));
				frmNumero._FacturaRectificativa = llRectificativa;
				frmNumero._EnabledLetra = false;
				frmNumero._ShowDialog();
				if (frmNumero.DialogResult == DialogResult.OK)
				{
					llNumero = frmNumero._NumeroFactura;
					llLetra = frmNumero._LetraFactura;
				}
				else
				{
					// Cancelling the dialog also unticks the option before leaving with false.
					chSolicitarFactura.Checked = false;
					return false;
				}
				_Factura._Cabecera._FechaFac = dtFecha.Value.Date;
				_Factura._FacturaRectificativa = llRectificativa;
				_Factura._PresentarPrevisiones = llPresentaPrevis;
				_Factura._ContabilizarCobro = llContabilizarCobro;
				_Factura._ContabilizarFactura = llContabilizarFactura;
				if (llConta)
				{
					_Factura._DatosAdicionalesFactura._Clonar(this.datosFacturaContabilizacionImp._DatosAdicionalesFactura);
					_Factura._Cabecera._DescFac = this.datosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._DescFac;
				}
				if (llRecti)
					_Factura._DatosAdicionalesFactura._DatosRectificativa._Clonar(this.datosFacturaRectificativaImp._DatosRectificativa);
				if (llConta | llRecti)
					_Factura._DatosAdicionalesFactura._Save();
				if (EW_GLOBAL._Empresa._EFactura && this.chFacturaElectronicaDoc._Activado)
				{
					// Snapshots the administrative-centre settings before invoicing, so they can
					// be put back after the invoice is created.
					originalFacturaCentrosAdministrativosConfig = new CentrosAdministrativosFactura(_Factura);
					originalFacturaCentrosAdministrativosConfig._Load();
				}
				obveVanFRA llFactura = _Factura;
				List<string> llDocumentos = new List<string>();
				// The document key is its number followed by its letter, and it is the only entry
				// in the list.
				llDocumentos.Add(_Documento._Numero + _Documento._Letra);
				flag = llFactura._Facturar(llDocumentos, llNumero, llLetra, chVencimPorOperacion.Checked, llCambio);
				// The else branch also runs when invoicing failed without a message, so the
				// document is reloaded in that case too.
				if (!flag && !String.IsNullOrWhiteSpace(_Factura._Mensaje_Error))
				{
					_MessageBox(_Factura._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					_Factura._Mensaje_Error = "";
				}
				else
				{
					_Documento._DescargarDatos();
					_Documento._Load(llEmpresa, llNumeroDoc, llLetraDoc);
				}
			}
			else
			{
				if (llConta)
				{
					_Documento._DatosAdicionalesFactura._Clonar(this.datosFacturaContabilizacionImp._DatosAdicionalesFactura);
					_Documento._Cabecera._DescFac = this.datosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._DescFac;
				}
				if (llRecti)
					_Documento._DatosAdicionalesFactura._DatosRectificativa._Clonar(this.datosFacturaRectificativaImp._DatosRectificativa);

				// GUARDAMOS LOS DATOS ADICIONALES -> DOCUMENTOS FACTURACION
				if (llConta | llRecti)
					_Documento._DatosAdicionalesFactura._Save();
				if (EW_GLOBAL._Empresa._EFactura && this.chFacturaElectronicaDoc._Activado)
				{
					originalFacturaCentrosAdministrativosConfig = new CentrosAdministrativosFactura(_Factura);
					originalFacturaCentrosAdministrativosConfig._Load();
				}
				_Documento._ContabilizarFactura = llContabilizarFactura;
				llNumero = _Documento._Facturar(txtSerie._Codigo.Trim().PadRight(2), dtFecha.Value.Date, llVencimOperacion, llPresentaPrevis, llRectificativa, llContabilizarCobro, tnCambio: llCambio);
				// In this path an empty returned number is the only sign of failure.
				flag = !String.IsNullOrWhiteSpace(llNumero);
				if (!flag && !String.IsNullOrWhiteSpace(_Documento._Mensaje_Error))
				{
					_MessageBox(_Documento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					_Documento._Mensaje_Error = "";
				}
			}
			// After a failure the saved header gets back its original type, whatever invoicing
			// changed.
			if (!flag)
			{
				_Documento._Cabecera._Tipo_Doc = crDoc;
				_Documento._Save();
			}
			// A send-option index below 2 also forces the invoice to be loaded, even when printing
			// is off.
			if (flag && (chImprimirFactura.Checked || (EW_GLOBAL._Empresa._EFactura && this.chFacturaElectronicaDoc._Activado) || ewcmbEnvioSageConnect.SelectedIndex < 2))
			{
				if (_lSerDoc && _lSerFac)
				{
					// When both the document and invoice series are in use, the key splits into a
					// two-character letter and an eight-character number. For example, "A
					// 00000123" gives the letter "A " and the number "00000123".
					llLetra = _Documento._Cabecera._Factura.Substring(0, 2);
					llNumero = _Documento._Cabecera._Factura.Substring(2, 8);
				}
				else
				{
					llLetra = string.Empty;
					llNumero = _Documento._Cabecera._Factura;
				}
				// Restablecemos la opcion CA segun la configuracion actual en empresa
				this._RestablecerCentrosAdministrativos(_Factura, originalFacturaCentrosAdministrativosConfig);
				_Factura._DescargarDatos();
				if (this._Factura._Load(_Documento._Empresa, llNumero, llLetra))
				{
					_ImprimirFactura(_Factura);
					if (_RecargarDoc)
					{
						_Documento._DescargarDatos();
						_Documento._Load(llEmpresa, llNumeroDoc, llLetraDoc);
						_RecargarDoc = false;
					}
					// The loaded invoice is dropped after printing, so a later call starts without
					// it.
					_Factura = null;
				}
			}
			else if (chImprimirFactura.Checked)
			{
				// Printing was requested but did not run, so the document is not marked as
				// printed.
				_marcarDocumentoImpreso = false;
			}
			_AsignarPropiedadesAddons(true);
			if (flag)
			{
				// Add-on tab data is saved only after successful invoicing, and its errors are
				// ignored.
				ewTabImpr.Save(AddOnsUserControlController.ActionType.IgnoreErrors);
			}
			return true;
		}
	}
}
