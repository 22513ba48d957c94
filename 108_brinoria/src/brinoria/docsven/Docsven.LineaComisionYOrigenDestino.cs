/*
 * Works out the commission for a sales line's salesperson, opens the documents a line came from or
 * produced, and recomputes the line weight. _Comision_Vendedor tries commission rules from the
 * ART_COMI table in order: client, then article, then the article's FAMILIA field. Each try goes
 * through _Buscar_Comision, which writes the match into the first row of the caller's DataTable.
 * If nothing matches, it falls back to the salesperson's own rate from _Informacion_Vendedor. The
 * document reference _oDocVentaRef is reached dynamically for the salesperson data, the form and
 * the weight flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.articulo;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : Docsven.IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{
			#region [ Miembros de Instancia ]

			#region [ Metodos ]

			/// <summary>
			/// tdtComision must already have the comision, com_dto, unitat, dto and IncComi
			/// columns. Every path ends with lbEncuentra set to true, so the result shows the row
			/// was filled, not that a specific rule matched.
			/// </summary>
			public bool _Comision_Vendedor(string tcVendedor, brinoria.articulo.Articulo toArticulo, string tcMoneda, decimal tnTanCiento, ref DataTable tdtComision, string tcCliente = "")
			{
				bool lbEncuentra = false;

				// Starts with a zeroed row so that any field a rule does not set reads as zero.
				DataRow ldrFila = tdtComision.NewRow();
				ldrFila["comision"] = 0.0;
				ldrFila["com_dto"] = 0.0;
				ldrFila["unitat"] = 0.0;
				ldrFila["dto"] = 0.0;
				ldrFila["IncComi"] = false;
				tdtComision.Rows.Add(ldrFila);

				// This salesperson data supplies the fallback commission and the com_dto flag,
				// which is copied into IncComi whichever branch resolves the commission.
				Dictionary<string, object> ldcComiPor = ((dynamic)_oDocVentaRef)._Informacion_Vendedor(tcVendedor);

				// Without an article code, only the client rule is tried before falling back to
				// the salesperson's rate.
				if (!String.IsNullOrEmpty(toArticulo._Codigo))
				{
					// Si aplica Comisión a un Cliente
					if (!string.IsNullOrEmpty(tcCliente.Trim()))
					{
						lbEncuentra = _Buscar_Comision(tcCliente, "cliente", tcVendedor, tcMoneda, ref tdtComision, tnTanCiento);
					}

					if (!lbEncuentra)
					{
						// Si aplica Comisión a un Artículo
						lbEncuentra = _Buscar_Comision(toArticulo._Codigo, "articulo", tcVendedor, tcMoneda, ref tdtComision, tnTanCiento);

						if (!lbEncuentra)
						{
							// Si aplica Comisión a una familia
							string FamComercial = Convert.ToString(toArticulo._Campo("FAMILIA"));
							lbEncuentra = _Buscar_Comision(FamComercial, "familia", tcVendedor, tcMoneda, ref tdtComision, tnTanCiento);

							// No client, article or family rule matched, so the salesperson's
							// default commission is used; com_dto, unitat and dto stay at zero.
							if (!lbEncuentra)
							{
								tdtComision.Rows[0]["comision"] = ldcComiPor["comision"];
								tdtComision.Rows[0]["IncComi"] = ldcComiPor["com_dto"];
								lbEncuentra = true;
							}
							else
							{
								tdtComision.Rows[0]["IncComi"] = ldcComiPor["com_dto"];
							}
						}
						else
						{
							tdtComision.Rows[0]["IncComi"] = ldcComiPor["com_dto"];
						}
					}
					else
					{
						tdtComision.Rows[0]["IncComi"] = ldcComiPor["com_dto"];
					}

				}
				else
				{
					// Si aplica Comisión a un Cliente
					if (!string.IsNullOrEmpty(tcCliente.Trim()))
					{
						lbEncuentra = _Buscar_Comision(tcCliente, "cliente", tcVendedor, tcMoneda, ref tdtComision, tnTanCiento);
					}

					// _Buscar_Comision always sets IncComi to false, so the salesperson's flag is
					// copied in afterwards here.
					if (lbEncuentra)
					{
						tdtComision.Rows[0]["IncComi"] = ldcComiPor["com_dto"];
					}
					else
					{
						tdtComision.Rows[0]["comision"] = ldcComiPor["comision"];
						tdtComision.Rows[0]["IncComi"] = ldcComiPor["com_dto"];
						lbEncuentra = true;
					}
				}

				return lbEncuentra;
			}


			/// <summary>
			/// Muestra el documento que ha originado la venta
			/// </summary>
			public virtual void _Show_Documento_Linea_Origen()
			{
				// Without an open form there is nothing to show the document from, so the call
				// does nothing.
				if (((dynamic)_oDocVentaRef)._oForm == null)
				{
					return;
				}
				_Show_Documento_Linea(eTipoDocumento.Indeterminado, true, eTipoDocumentoTraspaso.DocumentoOrigen);
			} //[EOM]

			/// <summary>
			/// Muestra el documento generado a partir de la venta
			/// </summary>
			public virtual void _Show_Documento_Linea_Destino()
			{
				if (((dynamic)_oDocVentaRef)._oForm == null)
				{
					return;
				}
				_Show_Documento_Linea(eTipoDocumento.Indeterminado, true, eTipoDocumentoTraspaso.DocumentoDestino);
			} //[EOM]


			// Comprueba la comisión de Cliente, Artículo y Familia
			public bool _Buscar_Comision(string tcParam, string tcNomParam, string tcVendedor, string tcMoneda, ref DataTable tdtComision, decimal tnTanCiento)
			{
				DataTable ldt;
				bool Encuentra = false;
				ldt = new DataTable();

				// tcNomParam is the column name to filter on ("cliente", "articulo" or "familia"),
				// and tcParam is its value. If the query fails, it returns false and leaves
				// tdtComision untouched.
				if (!DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "ART_COMI") + " WHERE vendedor = " + DB.SQLString(tcVendedor) + " AND " + tcNomParam + " = " + DB.SQLString(tcParam) + " AND moneda= " + DB.SQLString(tcMoneda) + " ", ref ldt))
				{
					return false;
				}
				else
				{
					if (ldt.Rows.Count > 0)
					{
						// Rows are discount brackets. It takes the smallest dto that is at or
						// above tnTanCiento. With brackets 0, 5 and 10 and tnTanCiento 7, the 10
						// row is used. With tnTanCiento 12, no bracket qualifies, so the dto=0 row
						// is used if there is one; otherwise it returns false with tdtComision
						// unchanged.
						DataRow[] ldr = ldt.Select("dto>=" + DB.SQLString(tnTanCiento), "dto");
						if (ldr.Count() > 0)
						{
							Encuentra = true;

							tdtComision.Rows[0]["comision"] = ldr[0]["comision"];
							tdtComision.Rows[0]["com_dto"] = ldr[0]["prima"];
							tdtComision.Rows[0]["unitat"] = ldr[0]["imp_uni"];
							tdtComision.Rows[0]["dto"] = ldr[0]["dto"];
							tdtComision.Rows[0]["IncComi"] = false;

						}
						else if (ldt.Select("dto=0").Count() != 0)
						{
							Encuentra = true;
							DataRow ldrCero = ldt.Select("dto=0")[0];
							tdtComision.Rows[0]["comision"] = ldrCero["comision"];
							tdtComision.Rows[0]["com_dto"] = ldrCero["prima"];
							tdtComision.Rows[0]["unitat"] = ldrCero["imp_uni"];
							tdtComision.Rows[0]["dto"] = ldrCero["dto"];
							tdtComision.Rows[0]["IncComi"] = false;

						}

					}
					else
					{
						// Makes sure a first row exists before the zeros are written.
						if (tdtComision.Rows.Count == 0)
						{
							DataRow ldrFila = tdtComision.NewRow();
							tdtComision.Rows.Add(ldrFila);
						}

						tdtComision.Rows[0]["comision"] = 0.0;
						tdtComision.Rows[0]["com_dto"] = 0.0;
						tdtComision.Rows[0]["unitat"] = 0.0;
						tdtComision.Rows[0]["dto"] = 0.0;
						tdtComision.Rows[0]["IncComi"] = false;

						Encuentra = false;
					}

					ldt = null;

					return Encuentra;
				}
			}


			/// <summary>
			/// Calcula el peso en base a las unidades venidas
			/// </summary>
			public void _Calcular_Peso(decimal tnPeso = 0)
			{
				if (((dynamic)_oDocVentaRef)._llPeso == true)
				{
					// A line with no article code counts as having zero unit weight.
					decimal ldPesoO = string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? (decimal)0.0 : _oArticulo._Peso;

					//Si el peso del articulo no esta a 0
					if (ldPesoO != 0)
					{
						//Si ademas el peso es igual a cero y no se ha modificado el peso en la pistola
						if ((tnPeso == 0) && !_bBarrasPeso)
						{
							// This applies only when no weight was passed in and none came from a
							// weighing barcode. For example, a unit weight of 0.25 × 4 units gives
							// 1.0, stored as both the old and the new value.
							_nPeso._OldVal = _nPeso._NewVal = ldPesoO * _Unidades;
						}
					}
					else // Si el peso del artículo es cero, me aseguro que el peso del objeto también sea 0
					{
						// Otherwise, a non-zero passed or scanned weight is left as it is.
						_nPeso._OldVal = _nPeso._NewVal = 0;
					}
				}
			} //[EOM] [_Calcular_Peso]


			#endregion
			#endregion
		}

	}

}
