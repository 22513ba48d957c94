/*
 * Checks that a sales document's issue date is not earlier than its operation date, letting the
 * user choose to continue, and captures a digital signature on an ePad device for TPV documents
 * that are not tickets. The date warning is remembered in the operation-date control's Tag.
 */
using System;
using System.Windows.Forms;
using brinoria.docventatpv;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.docsven
{
	public partial class frmImpAlb : FormPrintDialog
	{
		private bool ValidFechas()
		{
			bool ValidFechas = true;
			// The date check applies only when the repeat checkbox is hidden, the document has no
			// _Asi value, or the box is checked.
			if ((! ewCkRepetir.Visible || (string.IsNullOrWhiteSpace(_Documento._Asi) || ewCkRepetir.Checked)))
			{ // Doc en GUI o no repetido
				if (!(_oDocumento is obveVanFraAutoFactura))
				{   // No es factura autojustificativa
					if (dtFecha.Value.Date < ewdateFechaOperacion.Value.Date)
					{
						if (ewdateFechaOperacion.Tag == null || ewdateFechaOperacion.Tag is string && (Convert.ToString(ewdateFechaOperacion.Tag) != "ctrFechaOperPasado"))
						{   // Mensaje informativo que solo se muestra 1 vez por sesión (para todos los documentos)
							// The Tag is set before asking, so answering No still suppresses the
							// prompt on later calls.
							ewdateFechaOperacion.Tag = "ctrFechaOperPasado";
							if (FUNCTIONS._MessageBox("La fecha de emisión de la factura es anterior a la fecha de operación." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?", 
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
							{
								ValidFechas = false;
							}
						}
					}
				}
			}
			return ValidFechas;
		}

		private void _Imprimir_Firma(bool tbDespues)
		{
			if (_Documento is obveVanTPV)
			{
				if (_Documento._TipoDocumento != eTipoDocumento.Ticket)
				{
					if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fdigital")))
					{
						EscaneoFirma_ePad ePad = new EscaneoFirma_ePad();
						if (ePad._Activat)
						{
							// The signature step proceeds only when tbDespues equals the pad's
							// _FirmarDespuesImprimir setting.
							if (!(tbDespues && !ePad._FirmarDespuesImprimir || !tbDespues && ePad._FirmarDespuesImprimir))
							{
								ePad._Documento = _Documento;
								// The signature dialog opens only when _Te_Firma returns blank and
								// a signature path is configured.
								if (string.IsNullOrWhiteSpace(ePad._Te_Firma("")))
								{
									if (!string.IsNullOrWhiteSpace(ePad._RutaFirma))
									{
										epad.Forms.frm_ePad frm_ePad = new epad.Forms.frm_ePad();
										frm_ePad._ePad = ePad;
										frm_ePad.ShowDialog();
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
