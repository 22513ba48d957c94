/*
 * Behaviour of a purchase-document line: loading it from a data row, setting and recalculating its
 * amounts, deriving its weight from the article, and follow-up work after deletion. _Load fills
 * each tracked field with equal old and new values, then asks the owning document for a row
 * snapshot of the loaded line. _Recalcular_Importe sets only new amount values, has the document
 * retotal, runs extra line processes, saves when the document is linked to a form, and finally
 * refreshes the form.
 */
namespace brinoria.docscompra
{
	using System;
	using System.Data;

	using brinoria.interficies;
	using brinoria.ewbase;

	public partial class DocsCompra
	{
		public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			public void _Calcular_Peso(decimal tnPeso = 0)
			{
				// Weight is only handled when the owning document enables it; otherwise the stored
				// weight is left untouched.
				if (_oDocumentoRef._llPeso == true)
				{
					decimal lnPeso = 0.1M;
					// A blank article code yields an empty string, which sends control to the
					// branch that zeroes the weight.
					string lcPeso = string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? "" : Convert.ToString(_oArticulo._Campo("peso"));
					if (!string.IsNullOrWhiteSpace(lcPeso))
					{
						// A non-zero argument leaves the stored weight unchanged.
						if (tnPeso == 0)
						{
							// Cambio coma por punto.
							lcPeso = lcPeso.Replace(',', '.');
							// Convierto el valor del campo peso del artículo a tipo decimal.
							lnPeso = decimal.Parse(lcPeso, System.Globalization.CultureInfo.InvariantCulture);
							// When this flag is set, the parsed article weight is not stored.
							if (!_bBarrasPeso)
							{
								// Se guarda el peso y se toma en cuenta las unidades también para calcular el peso.
								_nPeso._OldVal = _nPeso._NewVal = lnPeso * _Unidades;
							}
						}
					}
					else
					{
						_nPeso._OldVal = _nPeso._NewVal = 0;
					}
				}
			}

			public virtual bool _Delete_After(bool tlDeleteLinea = true)
			{
				_Gestion_Servidas(true);
				if (tlDeleteLinea)
				{
					// Associated lines are only removed when the caller asks for it; the
					// served-quantity handling above runs in every case.
					DeleteLineasAsociadas(true);
				}
				return true;
			}

			public void _Importe_Linias(decimal tnImporte, decimal tnImporteDivisa)
			{
				// Both old and new values get the same amount, unlike _Recalcular_Importe, which
				// sets only the new value.
				_nImporte._NewVal = _nImporte._OldVal = tnImporte;
				_nImporteDivisa._NewVal = _nImporteDivisa._OldVal = tnImporteDivisa;
			}

			public virtual void _Recalcular_Importe(bool tlRevisarPrecio = true)
			{
				_nImporte._NewVal = Calcular_Importe("IMPORTE");
				_nImporteDivisa._NewVal = Calcular_Importe("IMPORTEDIV");
				// Only the base amount is flagged as changed; the currency amount is not.
				_nImporte._Changed();
				_oDocumentoRef._Totalizar();
				// Procesos adicionales de lineas.
				_Recalcular_Importe_Procesos_Adicionales();
				if (_oDocumentoRef._LinkForm == true)
				{
					_Save();
				}
				_oDocumentoRef._Refrescar_Form();
			}

			public virtual void _Load(DataRow tdrLinea)
			{
				_Load_Linea(tdrLinea);
				// The snapshot is taken after every field has been loaded, so it reflects the
				// stored state of the line.
				_drLineaCopia = _oDocumentoRef._DatarowLinea(this);
			}

			protected virtual void _Load_Linea(DataRow tdrLinea)
			{
				_ewCampoArticulo._NewVal = _ewCampoArticulo._OldVal = tdrLinea["articulo"].ToString().Trim();
				_cDefinicion = tdrLinea["definicion"].ToString();
				// A DBNull in a numeric column makes Convert throw an InvalidCastException.
				_nUnidades._NewVal = _nUnidades._OldVal = Convert.ToDecimal(tdrLinea["unidades"]);
				_nPrecio._NewVal = _nPrecio._OldVal = Convert.ToDecimal(tdrLinea["precio"]);
				_nDto1._NewVal = _nDto1._OldVal = Convert.ToDecimal(tdrLinea["dto1"]);
				_nDto2._NewVal = _nDto2._OldVal = Convert.ToDecimal(tdrLinea["dto2"]);
				_cTipoIva = tdrLinea["tipo_iva"].ToString();
				_nCoste._NewVal = _nCoste._OldVal = Convert.ToDecimal(tdrLinea["coste"]);
				_cCuenta = tdrLinea["cuenta"].ToString();
				_nLinea = Convert.ToInt32(tdrLinea["linia"]);
				_nCajas._NewVal = _nCajas._OldVal = Convert.ToDecimal(tdrLinea["cajas"]);
				_nPrecioDivisa._NewVal = _nPrecioDivisa._OldVal = Convert.ToDecimal(tdrLinea["preciodiv"]);
				_nPeso._NewVal = _nPeso._OldVal = Convert.ToDecimal(tdrLinea["peso"]);
				_cColor._NewVal = _cColor._OldVal = tdrLinea["color"].ToString();
				_cTalla._NewVal = _cTalla._OldVal = tdrLinea["talla"].ToString();
				_cAsi = tdrLinea["asi"].ToString();
				// Discounts 3 to 6 are read from columns dto4 to dto7, each one column number
				// higher.
				_nDto3._NewVal = _nDto3._OldVal = Convert.ToDecimal(tdrLinea["dto4"]);
				_nDto4._NewVal = _nDto4._OldVal = Convert.ToDecimal(tdrLinea["dto5"]);
				_nDto5._NewVal = _nDto5._OldVal = Convert.ToDecimal(tdrLinea["dto6"]);
				_nDto6._NewVal = _nDto6._OldVal = Convert.ToDecimal(tdrLinea["dto7"]);
				_cEscandal = tdrLinea["escandal"].ToString();
				_cCliente = tdrLinea["cliente"].ToString();
				_cNombreCliente = tdrLinea["nombrecliente"].ToString();
				_nTipoPrec = Convert.ToInt32(tdrLinea["tipoprec"]);
				_nDoc = Convert.ToInt32(tdrLinea["doc"]);
				_nDoc_Lin = Convert.ToInt32(tdrLinea["doc_lin"]);
				_cDoc_Num = tdrLinea["doc_num"].ToString();
				_nDoc_Unid = Convert.ToDecimal(tdrLinea["doc_unid"]);
				_nDoc_Caja = Convert.ToDecimal(tdrLinea["doc_caja"]);
				_cGuid_Id = Convert.ToString(tdrLinea["guid_iddet"]);
				_dCreated = Convert.ToDateTime(tdrLinea["createddet"]);
				_dModified = Convert.ToDateTime(tdrLinea["modifieddet"]);
				// Amounts are loaded last, followed by the stock values.
				_Importe_Linias(Convert.ToDecimal(tdrLinea["importe"]), Convert.ToDecimal(tdrLinea["importediv"]));
				_Cargar_Valores_Stock();
			}
		}
	}
}
