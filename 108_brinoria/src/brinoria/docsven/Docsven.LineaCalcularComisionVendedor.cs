/*
 * Computes a sales line's salesperson commission percentage and amount, storing them in _Comision
 * and _ImpCom. It first turns the line's two discounts into one effective discount. It then looks
 * up the salesperson's commission rule for the article, currency, discount and customer. A base is
 * chosen from the line amount, a price lookup or units times price. Percentage, discount-linked
 * and per-unit parts are added, and the result is rounded with the document currency's amount
 * mask.
 */
namespace brinoria.docsven {
    using System;
    using brinoria.db;
    using Microsoft.VisualBasic;
    using System.Data;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;
    
    public partial class Docsven {

        public partial class obveVanLin : Docsven.IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable {
            private void _Calcular_Comision_Vendedor(string tcVendedor, bool tlComiPersonalizada = false, decimal tnPorcenComision = 0.0m) {
				decimal lnDto = 0.0m;
				decimal lnBase = 0.0m;
				decimal lnImpCom = 0.0m;
				DataTable ldt = new DataTable();
				DataTable ldt2 = new DataTable();
				DataTable ldt3 = new DataTable();
				// Both outputs are reset first, so they stay zero when no commission rule is
				// found.
				_Comision = 0.0m;
				_ImpCom = 0.0m;
				bool llMenosComi = Convert.ToBoolean(_oDocVentaRef._Informacion_Vendedor(tcVendedor)["menoscomi"]);
				ldt = brinoria.db.DBfunctions._Crear_DtTable(new object[,] { { "comision", "decimal", 0, "y" }, { "com_dto", "decimal", 0, "y" }, { "unitat", "decimal", 0, "y" }, { "dto", "decimal", 0, "y" }, { "IncComi", "boolean", 0, "y" } });
				// Weight replaces units only when the document works by weight and this line has a
				// nonzero weight.
				decimal lnUnidades = (_oDocVentaRef._llPeso && _Peso != 0.0m ? _Peso : _Unidades);
				if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo)) {
					// PRODUCTO CON TIPO DE PVP A CAJAS (FORMATO NUEVO)
					if (_oArticulo._Tipo_PVP == 2) {
						lnUnidades = (_Cajas != 0.0m ? _Cajas : lnUnidades);
					}
				}

				// Guards the division below against a zero gross amount, leaving lnDto at zero.
				if ((lnUnidades * _Precio) != 0m) {
					decimal lnNeto = lnUnidades * _Precio * (1 - _Dto1 / new Decimal(100)) * (1 - _Dto2 / new Decimal(100));
					// Example: Dto1 10 and Dto2 5 give a net factor of 0.9 × 0.95 = 0.855, so
					// lnDto is 14.5.
					lnDto = new Decimal(100) - lnNeto / (lnUnidades * _Precio) * new Decimal(100);
					lnDto = brinoria.functions.FUNCTIONS._Round(lnDto, 2);
				}
				string lcDivisiCli = (!string.IsNullOrEmpty(_oDocVentaRef._Cabecera._Divisa) ? _oDocVentaRef._Cabecera._Divisa : EW_GLOBAL._Moneda._Codigo);
				// On success, row 0 of ldt holds the rule's percentage, fixed amounts and IncComi
				// flag.
				if (_Comision_Vendedor(tcVendedor, _oArticulo, lcDivisiCli, lnDto, ref ldt, _oDocVentaRef._Cabecera._Cliente)) {
					decimal lnComision = Convert.ToDecimal(ldt.Rows[0]["Comision"]);

					if (tlComiPersonalizada) {
						// A custom percentage overrides the rule's percentage and, below, also
						// drops the fixed and per-unit add-ons.
						lnComision = tnPorcenComision;
					}

					if (Convert.ToBoolean(ldt.Rows[0]["IncComi"])) {
						if (_Importe != decimal.Zero) {
							// Example: amount 200 with a prompt-payment discount of 2 gives a base
							// of 196.
							lnBase = _Importe - _Importe * _oDocVentaRef._Pie._DtoPP / 100;
						} else {
							int lnBusca = (!string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? _oDocVentaRef._DonaPreu(_oDocVentaRef._Cabecera._oCliente, _oArticulo, _oDocVentaRef._Cabecera._Fecha, ref ldt2, ref ldt3, lcDivisiCli, tnUnidades: _Unidades, tnCajasReales: _Cajas, tcCodigoAgrupacion: _Agrupacion) : 0);
							// The looked-up price becomes the base only with the menoscomi flag
							// set, a lookup result of 2 and at least one returned row.
							if (llMenosComi && lnBusca == 2 && ldt2.Rows.Count > 0) {
								lnBase = Convert.ToDecimal(ldt2.Rows[0][1]);
							} else {
								lnBase = 0.0m;
							}
						}
						// With _llComiBen set, commission is charged on margin, so the line cost
						// is subtracted.
						if (_oDocVentaRef._llComiBen) {
							lnBase -= _Coste_Lineal;
						}

						lnImpCom = lnBase * lnComision / new Decimal(100);
						if (!tlComiPersonalizada) {
							lnImpCom = lnImpCom + Convert.ToDecimal(ldt.Rows[0]["com_dto"]) + lnUnidades * Convert.ToDecimal(ldt.Rows[0]["unitat"]);
						}
					} else {
						lnBase = lnUnidades * _Precio;
						if (_oDocVentaRef._llComiBen) {
							lnBase -= _Coste_Lineal;
						}

						lnImpCom = lnBase * lnComision / new Decimal(100);
						if (!tlComiPersonalizada) {
							lnImpCom = lnImpCom + Convert.ToDecimal(ldt.Rows[0]["com_dto"]) + lnUnidades * Convert.ToDecimal(ldt.Rows[0]["unitat"]);
						}
					}
					// On zero-amount lines, menoscomi makes a positive base yield a negative
					// commission; otherwise no commission is paid.
					if (_Importe == 0m) {
						if (llMenosComi) {
							lnImpCom = Convert.ToDecimal(lnBase > decimal.Zero ? -1 : 1) * lnImpCom;
						} else {
							lnComision = 0.0m;
							lnImpCom = 0.0m;
						}
					}
					_Comision = lnComision;
					_ImpCom = _oDocVentaRef._Cabecera._oDivisa._MascaraImporte.Redondeo(lnImpCom);
				}
				// Tables are disposed whether or not a rule was found.
				brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldt);
				brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldt2);
				brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldt3);
			}
		}
	}
}
