/*
 * Posts a stock movement for a deposit line and prints the deposit document, either through a .NET
 * dialog or through VFP routines. Actualizar_Deposito fills an Update_Stocks request from the
 * destination line and applies it at once. The two print paths log exceptions with
 * DB.Registrar_Error and return false instead of throwing, except for the failed DocPrint cast in
 * _PrintVFP.
 */
using log4net;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;
using System;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace brinoria.docsven {
	public partial class obveVanDEPOSITO: Docsven.obveVan<obveVanCabDEPOSITO, obveVanLinDEPOSITO, obveVanPieDEPOSITO>, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IDocumentoImprimibleVFP {

		#region Private Methods
		/// <summary>
		/// Each key field gets the same old and new value, so the update sees no change of
		/// warehouse, date, article, color or size. Only the units differ, which makes the movement
		/// equal to tnUnidades.
		/// </summary>
		private void Actualizar_Deposito(IDocumentLinea toLinDestino, decimal tnUnidades) {
			Update_Stocks loActualizarStock = new Update_Stocks();
			loActualizarStock._Documento = Update_Stocks._TipoDocumento.AlbadepTraspaso;

			loActualizarStock._Almacen = new ewCampo();
			loActualizarStock._Almacen._OldVal = loActualizarStock._Almacen._NewVal = toLinDestino._Almacen;

			loActualizarStock._Fecha = new ewCampo();
			loActualizarStock._Fecha._OldVal = loActualizarStock._Fecha._NewVal = toLinDestino._Fecha;

			loActualizarStock._Articulo = new ewCampo();
			loActualizarStock._Articulo._OldVal = loActualizarStock._Articulo._NewVal = toLinDestino._Articulo;

			loActualizarStock._Color = new ewCampo();
			loActualizarStock._Color._OldVal = loActualizarStock._Color._NewVal = toLinDestino._Color;

			loActualizarStock._Talla = new ewCampo();
			loActualizarStock._Talla._OldVal = loActualizarStock._Talla._NewVal = toLinDestino._Talla;

			loActualizarStock._Importe1 = new ewCampo();
			loActualizarStock._Importe1._OldVal = loActualizarStock._Importe1._NewVal = 0;

			loActualizarStock._Importe2 = new ewCampo();
			loActualizarStock._Importe2._OldVal = loActualizarStock._Importe2._NewVal = 0;

			loActualizarStock._CosteExtendido = new ewCampo();
			loActualizarStock._CosteExtendido._OldVal = loActualizarStock._CosteExtendido._NewVal = 0;

			loActualizarStock._Servidas = new ewCampo();
			loActualizarStock._Servidas._OldVal = loActualizarStock._Servidas._NewVal = 0;

			loActualizarStock._Coef = new ewCampo();
			loActualizarStock._Coef._OldVal = loActualizarStock._Coef._NewVal = 1;

			loActualizarStock._Unidades = new ewCampo();
			// With an old value of 0 and tnUnidades = 5, the update sees a change of 5 units, the
			// whole quantity.
			loActualizarStock._Unidades._OldVal = 0;
			loActualizarStock._Unidades._NewVal = tnUnidades;

			loActualizarStock._Update();
			loActualizarStock = null;
		}
		#endregion Private Methods


		#region Interface Implementations
		bool brinoria.interficies.IDocumentoImprimible._Show_Print(int tnAbrirEn) {
			object[] vaReportParams = null;
			bool lbVistaPrevia = true;

			// Only mode 2 opens the .NET print form, and it returns true only when the user closes
			// it with OK. Every other value goes to the VFP form.
			if (tnAbrirEn == 2)	{ //2.ShowIm1, 4.ShowIm2
				frmImprimirDocVenta loForm = new frmImprimirDocVenta(this);
                loForm._ShowDialog();

                lbVistaPrevia = loForm.DialogResult == DialogResult.OK;
			}
			else {
				try {
					// The VFP form receives the currency, the customer and the document number
					// joined with its series letter, in that order.
					vaReportParams = new object[]{_Cabecera._Divisa, _Cabecera._Cliente, _Numero + _Letra};

					if (vaReportParams != null) {
						brinoria.netvfp.NETVFP._Abrir_Formulario_VFP("IMP_DEPV" , vaReportParams);
					}
					vaReportParams = null;
				} catch (Exception e) {
					brinoria.db.DB.Registrar_Error(e);
					lbVistaPrevia = false;
				}
			}

			return lbVistaPrevia;
		}

		bool brinoria.interficies.IDocumentoImprimibleVFP._PrintVFP() {
			bool lbPrint = true;
			// The as cast yields null when _DocPrint is not a DocPrintVentaDeposito.
			DocPrintVentaDeposito loDocPrintDeposIG = _DocPrint as DocPrintVentaDeposito;

			// This throw sits outside the try, so it reaches the caller rather than being logged
			// and turned into false.
			if (loDocPrintDeposIG == null)	throw new System.NullReferenceException("_PrintVFP: No se ha podido convertir IDocPrint a ewDocPrintDeposito.");

			try {
				// The arguments are positional, and their order must match what REPORT_VENTAS
				// expects. Inserting, removing or reordering one shifts every later value into the
				// wrong parameter.
				object[] vaReportParams = new object[]{
					"DEPOVEN"											  // Document Name FieldName(aDevolver)
					, _Numero + _Letra									  // Document Number with the Series FieldName(cLlavePadre)
					, _Cabecera._Divisa									  // Currency Code FieldName(cDivisa)
					, _Cabecera._Cliente								  // Customer Code FieldName(cClipro)
					, _DocPrint._IVA_Desglosado							  // IVA breakdown FieldName(lImprimirIva)
					, _DocPrint._Valorado								  // Valued FieldName(lValorado)
					, _DocPrint._Numero_Copias							  // Number of copies FieldName(nCopias)
					, loDocPrintDeposIG._Tipo_Report					  // Type of report FieldName(nTipoReport)
					, loDocPrintDeposIG._Proforma						  // Pro forma invoice FieldName(lProforma)
					, loDocPrintDeposIG._Idioma							  // Language FieldName(cIdioma)
					, loDocPrintDeposIG._Imprimir_Series				  // Print series FieldName(lSeries)
					, _Letra											  // Series FieldName(cSerie)
					, _Cabecera._IvaInc								      // IVA Included FieldName(llIvaInc)
					, loDocPrintDeposIG._Destinatario_Email				  // Email recipient FieldName(cCc)
                    , loDocPrintDeposIG._Ruta_Fichero						  // File Path FieldName(cRutaFic)
					, false												  // Show Form VFP FieldName(lFrmvfp, , .f.)
					, loDocPrintDeposIG._Agrupar_Articulo                   // Group by article FieldName(lPieRel9V,, .f.)
					, loDocPrintDeposIG._EmailAut                        // Automatic email FieldName(cEmailAut)
					, _DocPrint._Vista_Preliminar                        // Preview FieldName(lVistaPrevia, , .f.)
				};

				brinoria.netvfp.NETVFP._Ejecutar_Funcion_VFP("REPORT_VENTAS", vaReportParams, false);
			} catch (Exception e) {
				// Errors from building the parameters or running the VFP function are logged, and
				// the method returns false.
				brinoria.db.DB.Registrar_Error(e);
				lbPrint = false;
			}

			return lbPrint;
		}
		#endregion Interface Implementations
	}
}
