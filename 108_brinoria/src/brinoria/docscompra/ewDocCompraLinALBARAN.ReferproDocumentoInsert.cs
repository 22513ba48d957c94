/*
 * Saves a purchase delivery-note line's price, discounts and costs as the supplier's tariff row
 * for the article, size, colour and currency, then refreshes the article's last cost. The method
 * checks the line, decides from the document flags whether the tariff may be written, and gets the
 * additional expense and cost values. It then either replaces the referpro row by a delete and
 * insert, or updates the row in place. The last-cost refresh follows every path except the early
 * return and a failed delete.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Data.SqlTypes;
using System.Data.Linq;
using System.Data.Linq.Mapping;

using Newtonsoft.Json.Linq;  
using brinoria.db;
using brinoria.reports;
using brinoria.interficies;

using CallaBex.S50.ValidationsAttribute;
using System.Data.SqlClient;
using Microsoft.VisualBasic;



namespace brinoria.docscompra
{
	public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, IDocCompraLin, IDocumentLinea
	{

		/// <summary>
		/// tlActualizar picks an in-place update over delete-and-insert; tlPregActTar counts only
		/// when the document asks whether to update tariffs.
		/// </summary>
		protected internal void _Referpro_Documento_Insert(bool tlActualizar = false, bool tlPregActTar = false)
		{

			bool llGraba = false;
			decimal Neto;
			Neto = 0;
			bool tlAlta = false;

			// An empty article or supplier, or a negative price or unit count, leaves everything
			// untouched, including the last cost.
			if (string.IsNullOrWhiteSpace(_Articulo) || _PrecioDivisa < 0 || _Unidades < 0 || string.IsNullOrWhiteSpace(_Proveedor)) { return; }

			// Tariff writing is on unless the document turns off automatic updates. When the
			// document asks, the caller's answer replaces that, so _llNoActAutoTar true with
			// _llPregActTar and tlPregActTar true still gives tlAlta true.
			tlAlta = !_oDocumentoRef._llNoActAutoTar;
			if (_oDocumentoRef._llPregActTar)
				tlAlta = tlPregActTar;

			// Neto is this line's additional expense amount. It is stored as gasto and passed to
			// the last-cost updates.
			Neto = _oDocumentoRef._Cabecera._oGastosAdicionales._ReferproGastoAdicional(_Proveedor, _Numero, _oDocumentoRef._Cabecera._Factura, _Articulo, _Talla, _Color, "");
			decimal oRedondeo;
			oRedondeo = 0;
			decimal oCoste;
			oCoste = 0;

			// Filled by reference. oRedondeo is written to the coste column and oCoste to c_base.
			ObtenerCosteArticuloDocumento(ref oRedondeo, ref oCoste, Neto);
			if (_PrecioDivisa > 0)
			{
				if (tlAlta)
				{ // Caso Alta
					if (!tlActualizar)
					{
                        // Both values are computed before the row is removed, because they go into
                        // the new row.
                        string TarProv = _oArticulo._Referencia(_Proveedor);
                        bool PredetTarp = Referpro_Predeterminado(_Proveedor);

                        // The insert runs only if the delete reports success. Otherwise llGraba
                        // stays false and the last cost is not refreshed.
                        if (DB.SQLExec("DELETE FROM " + DB.SQLDatabase("gestion", "referpro") +
							" where proveedor = " + DB.SQLString(_Proveedor) +
							" AND articulo=" + DB.SQLString(_Articulo) +
							" AND talla=" + DB.SQLString(_Talla) +
							" AND color=" + DB.SQLString(_Color) +
							" AND moneda=" + DB.SQLString(_oDocumentoRef._Cabecera._Divisa)))
						{
							// Inserta o actualiza relaci n proveedor tarifa y si es tarifa queda como  nica tarifa
							DB.SQLExec("Insert into " + DB.SQLDatabase("GESTION", "REFERPRO") + "(articulo, proveedor, pcompra, dto1, dto2, fecha_ult, moneda, dto4, dto5, dto6, dto7,gasto,albejer,albnum,empresa,referencia,talla,color,predet,cambio,coste,c_base) Values ( " +
							DB.SQLString(_Articulo) + ", " +
							DB.SQLString(_Proveedor) + ", " +
							DB.SQLString(_PrecioDivisa) + ", " +
							DB.SQLString(_Dto1) + ", " +
							DB.SQLString(_Dto2) + ", " +
                            DB.SQLString(_oDocumentoRef._Cabecera._Fecha) + ", " +
                            DB.SQLString(_oDocumentoRef._Cabecera._Divisa) + ", " +
							DB.SQLString(_Dto3) + ", " +
							DB.SQLString(_Dto4) + ", " +
							DB.SQLString(_Dto5) + ", " +
							DB.SQLString(_Dto6) + ", " +
							DB.SQLString(Neto) + ", " +
                            DB.SQLString(_oDocumentoRef._Cabecera._lcAny) + ", " +
							DB.SQLString(_Numero) + ", " +
							DB.SQLString(_Empresa) + ", " +
				            DB.SQLString(TarProv) + ", " +
				            DB.SQLString(_Talla) + ", " +
				            DB.SQLString(_Color) + ", " +
				            DB.SQLString(PredetTarp) + ", " +
                            DB.SQLString(_oDocumentoRef._Cabecera._Cambio) + ", " +
							DB.SQLString(oRedondeo) + ", " + DB.SQLString(oCoste) + ")");
							llGraba = true;


						}
                    }
					else
					{ // Caso actualiza
						// Discounts map to the same columns as the insert (dto3 to dto4 and so
						// on). The result is not checked, so the last cost is refreshed either
						// way.
						DB.SQLExec("UPDATE " + DB.SQLDatabase("gestion", "referpro") + "  Set pcompra = " + DB.SQLString(_PrecioDivisa) +
							",  dto1 = " + DB.SQLString(_Dto1) +
							",  dto2 = " + DB.SQLString(_Dto2) +
							",  dto4 = " + DB.SQLString(_Dto3) +
							",  dto5 = " + DB.SQLString(_Dto4) +
							",  dto6 = " + DB.SQLString(_Dto5) +
							",  dto7 = " + DB.SQLString(_Dto6) +
							",  gasto = " + DB.SQLString(Neto) +
							",  fecha_ult = " + DB.SQLString(_oDocumentoRef._Cabecera._Fecha) +
                            ",  cambio = " + DB.SQLString(_oDocumentoRef._Cabecera._Cambio) +
                            ",  coste = " + DB.SQLString(oRedondeo) +
							",  c_base = " + DB.SQLString(oCoste) +
							",  modified = " + DB.SQLString(DateTime.Now) + " " +
							"where proveedor = " + DB.SQLString(_Proveedor) + " " +
							"AND articulo=" + DB.SQLString(_Articulo) + " " +
							"AND talla=" + DB.SQLString(_Talla) + " " +
							"AND color=" + DB.SQLString(_Color) + " " +
                            "AND moneda=" + DB.SQLString(_oDocumentoRef._Cabecera._Divisa));
						llGraba = true;
					}
				}
				else
				{
					llGraba = true; // // Caso no cambiar tarifa
				}

			}
			else
			{
				llGraba = true; // // Caso precio arancel = 0
			}

			if (llGraba)
			{ // Ultimo precio tarifa
				// With both size and colour set, the article-level cost (blank size and colour) is
				// updated first, then the specific combination below.
				if (!string.IsNullOrWhiteSpace(_Talla) && !string.IsNullOrWhiteSpace(_Color))
				{ // Tratamineto de ult precio y tarifa por atribucion/atributo
					Actualizar_Ultimo_Coste(true, _Articulo, "", "", Neto);
				}
				Actualizar_Ultimo_Coste(true, _Articulo, _Talla, _Color, Neto);
			}
		}


	}
}
