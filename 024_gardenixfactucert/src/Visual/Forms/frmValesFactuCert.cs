/*
 * Extends the voucher payment form for certified invoicing. On init it may lock the form for
 * read-only certified tickets and hooks the accept button. When the feature is active for a
 * certified series, it also records the amount to collect and adds rectified, exempt and
 * not-subject data controls. On accept, the amount must be fully collected and the ticket is then
 * certified, or only reviewed for a non-certified series; a false result cancels the click. The
 * controls created at init are passed into certification, so init must run before accept.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.db;
using brinoria.tpv;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.objetos;
using brinoria.functions;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.@global;

using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Visual.UserControls;
using brinoria.tpv.Forms;
using brinoria.docsven.Forms;


namespace gardenix.factucert.Visual.Forms
{
	public class frmValesFactuCert: frmBaseFactuCert
	{

		private frmVales _oFormMiClase = null;
		private DatosTicketExento _oUCDatosExento = null;
		private DatosTicketNoSujeto _oUCDatosNoSujeto = null;
		private DatosTicketRectificado _oUCDatosRecti = null;
		private txtImporte _oTxtImporte = null;
		private decimal _nImporteTotal = 0;

		public frmValesFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

		public override void _Init()
		{
			// Every later step reads the voucher through this field, so it is set first.
			_oFormMiClase = (frmVales)_oForm;

			FormularioReadonly();

			SubscripcionEventosInvalidate();

			AddDatosEnVales();
		}

		private void FormularioReadonly()
		{
			if (_oForm is frmVales)
			{
				dynamic loDoc = _oFormMiClase._Vales._Documento;
				if (loDoc == null)
					return;
				// Only sales delivery notes that are already read-only are examined, and the form
				// is locked only when their extension reports a certified ticket.
				if (loDoc._TipoDocumento == eTipoDocumento.AlbaranVenta)
				{
					bool lbReadOnly = false;
					if (loDoc._Solo_Lectura)
					{
						IExtensionBase loExt = FunctionsFactuCert._ExtensionBaseDocumento(loDoc);
						if (loExt is ExtensionAlbaranVenta)
							lbReadOnly = ((ExtensionAlbaranVenta)loExt)._IsTicketCERTIFICADO();
					}
					if (lbReadOnly)
						_oForm._ReadOnly = true;
				}
			}
		}

		private void SubscripcionEventosInvalidate()
		{
			_oFormMiClase._Aceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(_Aceptar_OnClickInvalidate);
		}

		#region Métodos Personalizados
		private void _Aceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
		{
			// The accept click goes through only when CertificarTicket returns true; a failed
			// collection check or certification cancels it.
			tlCancel = !CertificarTicket();
		}

		private bool CertificarTicket()
		{
			bool out_boCertificada = true;
			dynamic loDoc = _oFormMiClase._Vales._Documento;

			if (loDoc != null)
			{
				// Read-only documents are accepted as they are, with no collection check or
				// certification.
				if (loDoc._Solo_Lectura)
					return true;

				if (!ComprobarCobroTotal())
					return false;

				IExtensionBase loExt = FunctionsFactuCert._ExtensionBaseDocumento(loDoc);

				if (loExt != null)
				{
					// Series that are not certified are only reviewed; otherwise the three data
					// controls are passed in, each of which may still be null if init did not add
					// it.
					if (FACTUCERT.SerieNoCertificada(loDoc._Letra))
						out_boCertificada = ((ExtensionAlbaranVenta)loExt)._RevisarTicketVeriFactu();
					else
					{
						out_boCertificada = ((ExtensionAlbaranVenta)loExt)._CertificarTicket(_oUCDatosExento, _oUCDatosNoSujeto, _oUCDatosRecti);
						if (out_boCertificada)
							_oFormMiClase._Vales._Ticket = loDoc._Numero;
					}

					if (!out_boCertificada)
						FUNCTIONS._MessageBox(loExt._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
				}
			}

			return out_boCertificada;
		}

		private bool ComprobarCobroTotal()
		{
			// With a total of 50 and 40 typed, a warning is shown and false is returned; if no
			// amount box was found at init, the check always passes.
			if (_oTxtImporte != null && _oTxtImporte.Value < _nImporteTotal)
			{
				FUNCTIONS._MessageBox("El ticket debe ser cobrado en su totalidad porque tiene activado el Add-on de Facturación Certificada."
					, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);

				return false;
			}

			return true;
		}

		private void AddDatosEnVales()
		{
			// Both the configuration flag and the global variable wl_serFact must be true before
			// anything is added.
			if (FACTUCERT._FactuCertConfig._Activar && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
			{
				if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
				{
					return;
				}

				var loVales =  ((frmVales)_oForm)._Vales;
				if (loVales == null)
					return;

				if (FACTUCERT.SerieNoCertificada(loVales._Letra))
					return;
				// The total is taken once here, so later changes to the voucher amount are not
				// seen by ComprobarCobroTotal.
				_nImporteTotal = loVales._Importe;
				var lo_Control = _FindControl("txtImporte1");
				if (lo_Control != null)
					_oTxtImporte = (txtImporte)lo_Control;

				var loDoc = loVales._Documento;
				if (loDoc != null)
				{
					if(AddDatosRectiEnVales(loDoc))
					{
						_oUCDatosRecti = new DatosTicketRectificado();
						_oUCDatosRecti._Documento = loDoc;
						_oForm._AddonsAddCustomObject(_oUCDatosRecti);
					}

					bool lbAddExentos = false;
					bool lbAddNoSujetos = false;
					AddDatosExentosNoSujetosEnVales(loDoc, ref lbAddExentos, ref lbAddNoSujetos);

					if (lbAddExentos)
					{
						_oUCDatosExento = new DatosTicketExento();
						_oUCDatosExento._Documento = loDoc;
						_oForm._AddonsAddCustomObject(_oUCDatosExento);
					}

					if (lbAddNoSujetos)
					{
						_oUCDatosNoSujeto = new DatosTicketNoSujeto();
						_oUCDatosNoSujeto._Documento = loDoc;
						_oForm._AddonsAddCustomObject(_oUCDatosNoSujeto);
					}
				}
			}
		}

		private bool AddDatosRectiEnVales(obveVanTPV toDoc)
		{
			bool lbFactRect = false;

			// Only a document with a number whose series letter is marked as rectifying gets the
			// rectified data control.
			if (toDoc != null && !string.IsNullOrWhiteSpace(toDoc._Numero))
			{
				var loLetra = new Letras(toDoc._Letra);
				lbFactRect = loLetra._Fact_Rect;
			}

			return lbFactRect;
		}

        private void AddDatosExentosNoSujetosEnVales(obveVanTPV toDoc, ref bool tlAddExentos, ref bool tlAddNoSujetos)
        {
            // With no VAT table, neither flag changes and no exempt or not-subject control is
            // added.
            if (toDoc._Pie._Iva != null)
            {
                foreach (DataRow loRow in toDoc._Pie._Iva.Rows)
                {
                    var lnTipo = Convert.ToDecimal(loRow["iva_tan"]);

                    // Only zero-rate rows count: a code whose _IVA_Exento is false turns on the
                    // exempt control, one whose _IVA_Exento is true turns on the not-subject
                    // control, and once a flag is true it stays true.
                    if (lnTipo == 0)
                    {
                        var loTipoIva = new brinoria.articulo.TipoIVA();
                        loTipoIva._Codigo = Convert.ToString(loRow["codigo"]);
                        if(!tlAddExentos)
                            tlAddExentos = loTipoIva._IVA_Exento == false;
                        if(!tlAddNoSujetos)
                            tlAddNoSujetos = loTipoIva._IVA_Exento == true;
                    }
                }
            }
        }

		#endregion
	}
}
