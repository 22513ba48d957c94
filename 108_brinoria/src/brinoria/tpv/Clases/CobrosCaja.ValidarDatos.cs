/*
 * Checks a payment entered against a document before it is recorded, choosing a path by comparing
 * the amount delivered with the document amount. A zero delivery clears the payment, unless a card
 * payment already went through or the document is exported. Mismatched signs and negative partial
 * payments are rejected. A short payment can become an on-account delivery or, after confirmation,
 * be accepted as full. Accepted paths call _CobrosReset and then _CobrosAsignar, and the ref flag
 * tlTotal tells the caller whether the document now counts as fully paid.
 */
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data.Common;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.tpv.Clases
{
    public partial class CobrosCaja : MovCaja , IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {

        /// <summary>
        /// Returns true when the payment may go ahead. Example: tnEntrega 50, tnImporte 80, _Tipo
        /// CobrosCaja and the user answers Yes, so _Tipo becomes EntregasAlbaranes, 50 is assigned,
        /// and tlTotal is false.
        /// </summary>
        public bool _Validar_Datos(decimal tnEntrega, decimal tnImporte, string tcFormaCobro, ref bool tlTotal)
		{
			bool val = true;
			// A zero delivery is treated as a request to clear the payment.
			if (tnEntrega == decimal.Zero)
			{
				// INICIO VALIDACION TICKETS PAYTEF
				bool val2 = true;
				if (_Admite_Cobro_PayTef() && _Hay_Cobro_Tarjeta_PayTef_Efectuado())
				{
					FUNCTIONS._MessageBox("No se puede modificar un cobro realizado por tarjeta de crédito.\n\nDebe realizar una devolución.");
					tlTotal = false;
					val = false;
					val2 = false;
				}
				// FIN VALIDACION TICKETS PAYTEF. 
				// INICIO VALIDACION QUE NO ESTE EXPORTADO POR CONTABILIDAD
				if (val2 && _Tipo != TipoCobro.CobrosPrevision && _Documento != null && ((dynamic)_Documento._Exportar)._Cabecera != null && _Entrega >= _Importe)
				{
					FUNCTIONS._MessageBox("El documento ya ha sido exportado. No se puede anular el cobro del documento");
					tlTotal = false;
					val = false;
					val2 = false;
				}
				// FIN VALIDACION QUE NO ESTE EXPORTADO POR CONTABILIDAD
				bool val3 = val2 && _Tipo == TipoCobro.CobrosPrevision && !_Cobrado && _Importe == decimal.Zero;
				bool val4 = true;
				// If the add-on check on the ticket returns false, the prompt is skipped too and
				// val stays as set above.
				if (_Documento != null && _Documento is obveVanTPV)
				{
					val4 = (bool)_Documento._Addons_Validar_Ticket0(TipoExecute.After);
				}
				if (val2 && !val3 && val4)
				{
                    DialogResult dialogResult;
                    // With this option active, deletion proceeds without asking.
                    if (FUNCTIONS._FactucertActivo())
						dialogResult = DialogResult.Yes;
					else
						dialogResult = FUNCTIONS._MessageBox("El importe cobrado es 0." + Environment.NewLine + Environment.NewLine + "¿ Desea borrar el cobro ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, DialogResult.No);
					if (dialogResult == DialogResult.No)
					{
						tlTotal = false;
						val = false;
					}
					else
					{
						// Deletion resets the payments and assigns the zero delivery, leaving the
						// document not fully paid.
						tlTotal = false;
						val = true;
						_CobrosReset();
						_CobrosAsignar(tcFormaCobro, tnEntrega);
					}
				}
			}
			else if (tnEntrega != tnImporte && tnEntrega > decimal.Zero && tnImporte < decimal.Zero)
			{
				FUNCTIONS._MessageBox("No se permite realizar un cobro con importe positivo en un documento negativo.");
				val = false;
			}
			else if (tnEntrega != tnImporte && tnEntrega < decimal.Zero && tnImporte > decimal.Zero)
			{
				FUNCTIONS._MessageBox("No se permite realizar un cobro con importe negativo en un documento positivo.");
				val = false;
			}
			else if (tnEntrega != tnImporte && tnEntrega < decimal.Zero)
			{
				FUNCTIONS._MessageBox("No se permite realizar un cobro parcial con importe negativo.");
				val = false;
			}
			else if (tnEntrega < tnImporte)
			{
				if (_Tipo == TipoCobro.CobrosCaja)
				{
					DialogResult dialogResult2 = DialogResult.Yes;
					string text = "No está cobrando el Total del documento." + Environment.NewLine + Environment.NewLine + "¿Desea convertir el documento en una Entrega a Cuenta?";
					if (_Documento != null && _Documento._FormDocumento != null)
					{
						dialogResult2 = _Documento._FormDocumento._MessageBox(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, DialogResult.No);
                    }
                    else
                    {
                        dialogResult2 = FUNCTIONS._MessageBox(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, DialogResult.No);
                    }
                    if (dialogResult2 == DialogResult.Yes)
					{
						// Changing _Tipo here sends the next check into the delivery branch.
						_Tipo = TipoCobro.EntregasAlbaranes;
					}
				}
				if (_Tipo == TipoCobro.EntregasAlbaranes || _Tipo == TipoCobro.EntregasPedidos)
				{
					// Existing payments are reset only when a payment method is given.
					if (!string.IsNullOrEmpty(tcFormaCobro))
					{
						_CobrosReset();
					}
					_CobrosAsignar(tcFormaCobro, tnEntrega);
					tlTotal = false;
					val = true;
				}
				else
				{
					// The currency's total mask formats the amounts shown in the prompt.
					Divisa eWDivisa = new Divisa(_Divisa);
					ewMascara mascara = new ewMascara(eWDivisa._GranTotal);
                    // Any answer other than Yes, from either this check or the prompt, ends in
                    // rejection.
                    var dialogResult = Validar_CobrosPrevision_EntregaCuentaCliente();
                    if (dialogResult == DialogResult.Yes)
					{
						string text2 = "Importe documento: " + tnImporte.ToString(mascara._Mascara_Net) + Environment.NewLine +
							"Importe cobrado: " + tnEntrega.ToString(mascara._Mascara_Net) + Environment.NewLine + Environment.NewLine;
						if (_Tipo == TipoCobro.CobrosPrevision)
						{
							text2 += "¿ Desea continuar ?";
						}
						else
						{
							text2 += "¿ Dar el documento por cobrado ?";
						}
                        dialogResult = FUNCTIONS._MessageBox(text2, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, DialogResult.No);
					}
					if (dialogResult == DialogResult.Yes)
					{
						if (!string.IsNullOrEmpty(tcFormaCobro))
						{
							_CobrosReset();
						}
						if (_Tipo == TipoCobro.CobrosPrevision || _Tipo == TipoCobro.CobrosCaja)
						{
							// Example: tnImporte 100 and tnEntrega 60 set _Importe to 60, so the
							// document counts as fully paid.
							_Importe = tnEntrega;
						}
						_CobrosAsignar(tcFormaCobro, tnEntrega);
						tlTotal = true;
						val = true;
					}
					else
					{
						tlTotal = false;
						val = false;
					}
				}
			}
			else if (!string.IsNullOrEmpty(tcFormaCobro) || _Multiple)
			{
				// Card-like methods with a differing amount need confirmation, while cash and
				// vouchers go straight to assignment.
				if (!string.IsNullOrEmpty(tcFormaCobro) && !_EsEfectivo(tcFormaCobro) && !_EsVale(tcFormaCobro) && tnImporte != tnEntrega)
				{
					if (FUNCTIONS._MessageBox("Importe documento: " + tnImporte.ToString(loMascaraImport._Mascara_Net) + Environment.NewLine + "Importe cobrado: " + tnEntrega.ToString(loMascaraImport._Mascara_Net) + Environment.NewLine + Environment.NewLine + "¿ Dar el documento por cobrado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
					{
						if (!string.IsNullOrEmpty(tcFormaCobro))
						{
							_CobrosReset();
						}
						// Recorded without working out change, unlike the other assignments.
						_CobrosAsignar(tcFormaCobro, tnEntrega, tlCambio: false);
						tlTotal = true;
						val = true;
					}
					else
					{
						tlTotal = false;
						val = false;
					}
				}
				else
				{
					if (!string.IsNullOrEmpty(tcFormaCobro))
					{
						_CobrosReset();
					}
					_CobrosAsignar(tcFormaCobro, tnEntrega);
					tlTotal = true;
					val = true;
				}
			}
			else
			{
				tlTotal = false;
				val = false;
			}
			return val;
		}
    }
}
