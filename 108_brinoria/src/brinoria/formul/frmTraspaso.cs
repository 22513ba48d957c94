/*
 * Splits a purchase delivery note by customer and runs a transfer dialog for each one. The list of
 * distinct customer codes on its lines, leaving out the global default customer, is built once.
 * For each code, every line that does not belong to that customer is removed, and a new
 * frmTraspaso is shown with the trimmed note. The note is then reloaded so the next customer
 * starts from all its lines again. When the WL_LINCOCL setting is on, a read-only list of the
 * generated sales delivery notes is shown at the end.
 */
using Sage.Zip;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.images;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using brinoria.formul.Forms;

namespace brinoria.formul
{
namespace Forms{
	public partial class frmTraspaso: FormDialog,IProgresoObserver<ProgresoProceso>
	{
		#region  public functions

		public void _Convertir_En_Venta(string tcNumDocOrigen, bool tlConvertirEnVenta = false)
		{

			// Because of operator precedence, this returns when both the checkbox and the
			// parameter are off, or when the origin number is blank.
			if (!this.chkOpcConvertirEnVenta.Checked && !tlConvertirEnVenta || string.IsNullOrWhiteSpace(tcNumDocOrigen)) return;

			using (ewDocCompraALBARAN loDocumentoAlbaran = new ewDocCompraALBARAN())
			{
				// The origin number holds the account in its first _lnLenCuenta characters, then
				// one separator, then a 10-character number. For example, with _lnLenCuenta 8, the
				// account is characters 0–7 and the number is characters 9–18.
				loDocumentoAlbaran._Load(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), tcNumDocOrigen.Substring(this._lnLenCuenta + 1, 10),
										tcNumDocOrigen.Substring(0, this._lnLenCuenta), "GESTION");

				// The customer codes are taken from a ToList copy, so removing lines later does
				// not change what this loop iterates.
				foreach (var lcCliente in loDocumentoAlbaran._Lineas.ToList().Where(c => !string.IsNullOrWhiteSpace(c._CodigoCliente)
																					 && c._CodigoCliente != EW_GLOBAL._GetVariable("wc_cliente"))
																			  .Select(c => c._CodigoCliente).Distinct())
				{
					// The ToList snapshot lets lines be removed from _Lineas while this loop runs.
					foreach(ewDocCompraLinALBARAN lcLinea in loDocumentoAlbaran._Lineas.Where(c => string.IsNullOrWhiteSpace(c._CodigoCliente)
																						     || c._CodigoCliente != lcCliente
																							 || c._CodigoCliente == EW_GLOBAL._GetVariable("wc_cliente")).ToList())
					{
						loDocumentoAlbaran._Lineas.Remove(lcLinea);
					}

					using (frmTraspaso lfrmTraspaso = new frmTraspaso())
					{
						lfrmTraspaso._Documento = loDocumentoAlbaran;
						lfrmTraspaso._ShowDialog();

					}

					loDocumentoAlbaran._DescargarDatos();

					// The reload restores the lines removed for the previous customer.
					loDocumentoAlbaran._Load(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), tcNumDocOrigen.Substring(this._lnLenCuenta + 1, 10),
										tcNumDocOrigen.Substring(0, this._lnLenCuenta), "GESTION");
				}
				loDocumentoAlbaran._Documento_Traspasado(false);

	            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LINCOCL")))
	            {
	                DataTable dt = new DataTable();
	                if (loDocumentoAlbaran._Buscar_Documentos_Venta_Lineas(ref dt))
	                {
	                    // These extended properties make "Ver" a button with a search icon that
	                    // opens sales documents, and they hide the "empresa" column.
	                    dt.Columns["Ver"].ExtendedProperties.Add("Boton", true);
	                    dt.Columns["Ver"].ExtendedProperties.Add("Imagen", brinoria.images.Properties.Resources.search_16);
	                    dt.Columns["Ver"].ExtendedProperties.Add("Tipo", eTipoDocumentoGeneral.Ventas);
	                    dt.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);

	                    frmSeleccionarDocumentos lfrmSeleccionarDocumentosTemp = new frmSeleccionarDocumentos(false);
	                    lfrmSeleccionarDocumentosTemp._Boto_Aceptar = true;
	                    lfrmSeleccionarDocumentosTemp._Width = 748;
	                    lfrmSeleccionarDocumentosTemp._Height = 350;
	                    lfrmSeleccionarDocumentosTemp._Texto_Cancelar = "Salir";
	                    lfrmSeleccionarDocumentosTemp._Solo_lectura = true;
	                    lfrmSeleccionarDocumentosTemp._Redimensionable = false;
	                    lfrmSeleccionarDocumentosTemp._Titulo = "Albaranes de venta generados";
	                    dt.Columns["numero"].Caption = "Número";
	                    lfrmSeleccionarDocumentosTemp._Boto_Aceptar = false;
	                    lfrmSeleccionarDocumentosTemp._DataTable = dt;
	                    lfrmSeleccionarDocumentosTemp._ShowDialog();
	                }
	            }
			}
        }

		#endregion

	}

	}
}
