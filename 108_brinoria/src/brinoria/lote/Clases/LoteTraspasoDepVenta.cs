/*
 * Moves the lot allocations of a sales document line between the LOTES tables LTDEPVE and LTPEDVE,
 * using string-built SQL sent through DB.SQLExec. TraspasoLotes_ObtenerCandidatos copies a line's
 * untransferred LTDEPVE rows into LTPEDVE as a working selection, TraspasoLotes_Asignacion128 adds
 * barcode-read lots to that selection, and TraspasoLotes_Cancelar clears it.
 * TraspasoLotes_Ejecutar then marks LTDEPVE rows as transferred with a rising TRASPAS counter and
 * a new ASI, and splits a row when only part of it is taken. It then clears the matching LTPEDVE
 * rows and hands the last ASI to a helper chosen by destination line type. The methods read the
 * fields _cPeriodo and _Almacen, and both deposit checks answer true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.articulo;
using brinoria.functions;
using brinoria.docsven;
using brinoria.docventatpv;
using System.Data.Common;

namespace brinoria.lote.Clases
{
	public partial class LoteTraspasoDepVenta : LoteTraspaso
	{
		/// <summary>
		/// Spreads the requested quantity and weight in toLoteTraspaso over the origin line's
		/// untransferred LTDEPVE rows for that lot and location, in the order the query returns
		/// them. Each taken row gets the next TRASPAS number after the highest one already
		/// recorded, so the numbers for one lot keep rising across calls.
		/// </summary>
		protected override void TraspasoLotes_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, oLotesDepositoTraspaso toLoteTraspaso)
		{
			//            ORIGEN
			//LTDEPVE

			string sqlAsi = string.Empty;
			// After the loop this holds the ASI of the last row marked, which is the value passed
			// to the destination helper.
			string AsiGen = string.Empty;
			decimal nUnidadesLote = 0;
			decimal nPesoLote = 0;
			// Starts as the highest TRASPAS found and goes up by one for each row marked.
			int TraspasoOrigen = 0;



			DataTable oTraspaso = new DataTable();
			DB.SQLExec(" SELECT TRASPAS FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
																		" AND EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa) +
																		" AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero) +
																		" AND LETRA     = " + DB.SQLString(toLineaOrigen._Letra) +
																		" AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal) +
																		" AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla) +
																		" AND COLOR     = " + DB.SQLString(toLineaOrigen._Color) +
																		" AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo) +
																		" AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion), ref oTraspaso);

			// The maximum covers all rows of this lot and location, TRASPAS 0 included, so new
			// numbers continue from the largest one in use.
			TraspasoOrigen = oTraspaso.AsEnumerable().Max(lin => lin.Field<int>("traspas"));


			// The same DataTable is passed by ref again to receive only the rows not yet
			// transferred (TRASPAS 0), which are the rows the loop below draws from.
			DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
																		" AND EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa) +
																		" AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero) +
																		" AND LETRA     = " + DB.SQLString(toLineaOrigen._Letra) +
																		" AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal) +
																		" AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla) +
																		" AND COLOR     = " + DB.SQLString(toLineaOrigen._Color) +
																		" AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo) +
																		" AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion) +
																		" AND TRASPAS   = " + DB.SQLString(0), ref oTraspaso);

			nUnidadesLote = oTraspaso.AsEnumerable().Sum(lin => lin.Field<decimal>("unidades"));
			nPesoLote = oTraspaso.AsEnumerable().Sum(lin => lin.Field<decimal>("peso"));
			// Quantity and weight still to transfer. Both fall by each row's share as the loop
			// runs.
			decimal nUnidadesResto = toLoteTraspaso._Unidades;
			decimal nPesoResto = toLoteTraspaso._Peso;
			// Ends the loop once a row has been split, because a split row always takes everything
			// that was left.
			bool lRepartido = false;


			if (oTraspaso.Rows.Count > 0)
			{
				foreach (DataRow row in oTraspaso.Rows)
				{
					if (lRepartido)
						break;
					decimal nUnidadesFila = row.Field<decimal>("unidades");
					decimal nPesoFila = row.Field<decimal>("peso");
					// Example: untransferred rows of 10 and 8 units and a request of 12. The first
					// row is taken whole (10 is not above 12, remainder 2). The second has 8 > 2,
					// so 2 units are taken, the row is marked as 2, a new row of 6 is inserted and
					// the loop stops.
					bool lParcial = nUnidadesFila > nUnidadesResto;
					decimal nUnidadesTras = lParcial ? nUnidadesResto : nUnidadesFila;
					// On a split the weight moved is all the weight still remaining, not a share
					// proportional to the units.
					decimal nPesoTras = lParcial ? nPesoResto : nPesoFila;
					nUnidadesResto -= nUnidadesTras;
					nPesoResto -= nPesoTras;
					lRepartido = lParcial;
					TraspasoOrigen += 1;
					sqlAsi = string.Empty;
					// Each marked row gets its own ASI from FUNCTIONS._Random_Asi(20, '0'), and
					// the UPDATE below writes it in place of the row's former ASI.
					AsiGen = FUNCTIONS._Random_Asi(20, '0');

					// A partial transfer applies when this row holds more than is still to be
					// passed on. The marked row is then cut down to that quantity, and
					// the remainder is re-inserted below as a fresh untransferred row.
					if (lParcial)
					{
						sqlAsi = " ,UNIDADES = " + DB.SQLString(nUnidadesTras) +
											", PESO = " + DB.SQLString(nPesoTras) + " ";
					}

					// TFECHA is cleared when the destination is a deposit line and set to the
					// destination line's date for any other destination.
					if (toLineaDestino is docsven.obveVanLinDEPOSITO)
					{
						sqlAsi = sqlAsi + " , TFECHA = null ";
					}
					else
					{
						sqlAsi = sqlAsi + " , TFECHA = " + DB.SQLString(toLineaDestino._Fecha);
					}


					// The UPDATE filters on TRASPAS = 0 and on the ASI, units and weight of this
					// row, so each loop pass marks only its own row.
					DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  SET TRASPAS = " + DB.SQLString(TraspasoOrigen) +
										" , ASI = " + DB.SQLString(AsiGen) +
										sqlAsi +
										" WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
										" AND EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa) +
										" AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero) +
										" AND LETRA     = " + DB.SQLString(toLineaOrigen._Letra) +
										" AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal) +
										" AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla) +
										" AND COLOR     = " + DB.SQLString(toLineaOrigen._Color) +
										" AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo) +
										" AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion) +
										" AND TRASPAS   = " + DB.SQLString(0) +
										" AND ASI       = " + DB.SQLString(row["Asi"]) +
										" AND UNIDADES  = " + DB.SQLString(nUnidadesFila) +
										" AND PESO      = " + DB.SQLString(nPesoFila));


					if (lParcial)
					{

						// The in-memory row is cut to the untaken remainder, so the INSERT below
						// copies every other column from it and writes only that remainder.
						row["unidades"] = nUnidadesFila - nUnidadesTras;
						row["peso"] = nPesoFila - nPesoTras;

						// TRASPAS is not in the column list and ASI is written empty, so the new
						// row does not match the ASI of any row marked in this pass.
						DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
																									 "VALUES (" + DB.SQLString(row["Empresa"]) + ", " + DB.SQLString(row["Letra"]) + ", " + DB.SQLString(row["Numero"]) + ", " + DB.SQLString(row["Fecha"]) + ", " +
																									DB.SQLString(row["Articulo"]) + ", " + DB.SQLString(row["Linia"]) + ", " + DB.SQLString(row["Lote"]) + ", " + DB.SQLString(row["Unidades"]) + ", " +
																									DB.SQLString(row["Periodo"]) + ", " + DB.SQLString(row["Almacen"]) + ", " + DB.SQLString(row["Caducidad"]) + ", " + DB.SQLString(row["Ubica"]) + ", " +
																									DB.SQLString(row["Fecha2"]) + ", " + DB.SQLString(row["Peso"]) + ", " + DB.SQLString(row["Talla"]) + ", " + DB.SQLString(row["Color"]) + ", " + DB.SQLString(string.Empty) + ") ");
					}
				}
			}







			// Once the LTDEPVE rows are marked, the LTPEDVE working selection for this line, lot
			// and location is removed. Unlike the LTDEPVE queries, this one does not filter on
			// PERIODO.
			DB.SQLExec(" DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") + "  WHERE EMPRESA   = " + DB.SQLString(toLineaOrigen._Empresa) +
																		" AND NUMERO    = " + DB.SQLString(toLineaOrigen._Numero) +
																		" AND LETRA     = " + DB.SQLString(toLineaOrigen._Letra) +
																		" AND LINIA     = " + DB.SQLString(toLineaOrigen._LineaReal) +
																		" AND TALLA     = " + DB.SQLString(toLineaOrigen._Talla) +
																		" AND COLOR     = " + DB.SQLString(toLineaOrigen._Color) +
																		" AND LOTE      = " + DB.SQLString(toLoteTraspaso._Codigo) +
																		" AND UBICA     = " + DB.SQLString(toLoteTraspaso._Ubicacion));



			// Only TPV and deposit destinations get rows written here. The ASI passed, and for
			// deposits the TRASPAS number, are those of the last row marked in the loop.
			if (toLineaDestino is obveVanLinTPV)
			{
				_TraspasoLotes_Ltalbve(toLineaDestino, toLoteTraspaso, AsiGen);
			}


			if (toLineaDestino is obveVanLinDEPOSITO)
			{
				_TraspasoLotes_Ltdepve(toLineaDestino, toLoteTraspaso, AsiGen, TraspasoOrigen);
			}





		}

		/// <summary>
		/// Keeps the chosen lots on the line only when it is a deposit line. For other line types
		/// the list is not stored.
		/// </summary>
		protected override void TraspasoLotes_Guardar_Seleccionados(IDocumentLinea toLinea, List<oLotesDepositoTraspaso> tlistaLotes)
		{
			if (toLinea is docsven.obveVanLinDEPOSITO)
			{
				((docsven.obveVanLinDEPOSITO)toLinea)._Traspasar_Extensiones = tlistaLotes;
			}
		}

		/// <summary>
		/// Loads the line's untransferred LTDEPVE rows, matched on period, company, number, letter
		/// and line but not on size or colour. The extra columns start each candidate as fully
		/// assigned and selected: UNIASIG and PESASIG equal its units and weight, UNI2, PES2 and
		/// COSTE are zero, SEL is true, AJENO and REGULA are false and ORIGEN is blank.
		/// </summary>
		protected override bool TraspasoLotes_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos)
		{
			DB.SQLExec("SELECT EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,  PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,  TALLA,COLOR,ASI,   UNIDADES AS UNIASIG, 0.00000000000 AS UNI2, PESO AS PESASIG, 0.00000000000 AS PES2,  cast(1 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "LTDEPVE") + "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
																		"  AND EMPRESA   = " + DB.SQLString(toLinea._Empresa) +
																		" AND NUMERO    = " + DB.SQLString(toLinea._Numero) +
																		" AND LETRA     = " + DB.SQLString(toLinea._Letra) +
																		" AND LINIA     = " + DB.SQLString(toLinea._LineaReal) +
																		" AND TRASPAS   = 0 ", ref tdtDatos);



			// When candidates exist, the line's LTPEDVE rows are replaced by one row per
			// candidate. With none, LTPEDVE is left as it was. The method returns true in either
			// case.
			if (tdtDatos != null && tdtDatos.Rows.Count > 0)
			{
				DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
									 "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
									 "  AND NUMERO = " + DB.SQLString(toLinea._Numero) +
									 "  AND LETRA  = " + DB.SQLString(toLinea._Letra) +
									 " AND LINIA = " + DB.SQLString(toLinea._LineaReal));




				foreach (DataRow row in tdtDatos.Rows)
				{
					// Each copy takes the document fields from the line and the lot, units,
					// expiry, location, weight and ASI from the candidate. The warehouse comes
					// from _Almacen and FECHA2 from the current time.
					DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") +
													"  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) " +
														 "VALUES (" + DB.SQLString(toLinea._Empresa) + ", " + DB.SQLString(toLinea._Numero) + ", " + DB.SQLString(toLinea._Fecha) + ", " + DB.SQLString(toLinea._Articulo) + ", " +
														 DB.SQLString(toLinea._LineaReal) + ", " + DB.SQLString(row["LOTE"]) + ", " + DB.SQLString(row["UNIDADES"]) + ", " + DB.SQLString(_Almacen) + ", " +
														 DB.SQLString(row["CADUCIDAD"]) + ", " + DB.SQLString(row["UBICA"]) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(row["PESO"]) + ", " +
														 DB.SQLString(toLinea._Talla) + ", " + DB.SQLString(toLinea._Color) + ", " + DB.SQLString(row["ASI"]) + ", " + DB.SQLString(toLinea._Letra) + ") ");
				}
			}

			return true;
		}

		/// <summary>
		/// Returns the given value unchanged, with no adjustment for this document type.
		/// </summary>
		protected override decimal TraspasoLotes_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
		{
			return lnValor;
		}

		/// <summary>
		/// Casts straight to obveVanLinDEPOSITO, so a line of any other type throws
		/// InvalidCastException.
		/// </summary>
		protected override decimal TraspasoLotes_Unidades_Traspaso(IDocumentLinea toLinea)
		{
			// The amount carried over is read from the deposit line.
			return ((docsven.obveVanLinDEPOSITO)toLinea)._Traspaso;
		}

		protected override bool TraspasoLotes_Cancelar(IDocumentLinea toLinea)
		{
			// Drops every LTPEDVE row of the line, whatever its lot, and returns what DB.SQLExec
			// reports.
			return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") +
												"   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
												"  AND NUMERO = " + DB.SQLString(toLinea._Numero) +
												"  AND LETRA  = " + DB.SQLString(toLinea._Letra) +
												" AND LINIA = " + DB.SQLString(toLinea._LineaReal));
		}

		/// <summary>
		/// Adds a lot read from a barcode to the line's LTPEDVE selection, keyed by lot, size,
		/// colour and an empty location. Example: a row already holding 5 units gets 3 more from a
		/// scan and ends at 8. Its PESO grows by _PesoPrecio in the same way.
		/// </summary>
		protected override bool TraspasoLotes_Asignacion128(IDocumentLinea toLinea, BuscarPorBarras toBarras)
		{
			DataTable trowTabla = new DataTable();

			DB.SQLExec(" SELECT 1 FROM " + DB.SQLDatabase("LOTES", "LTPEDVE") + "   WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
				" AND NUMERO = " + DB.SQLString(toLinea._Numero) +
				" AND LETRA = " + DB.SQLString(toLinea._Letra) +
				" AND LINIA = " + DB.SQLString(toLinea._LineaReal) +
				" AND LOTE = " + DB.SQLString(toBarras._Lote) +
				" AND UBICA = " + DB.SQLString("") +
				" AND TALLA = " + DB.SQLString(toLinea._Talla) +
				" AND COLOR = " + DB.SQLString(toLinea._Color), ref trowTabla);


			if (trowTabla.Rows.Count > 0)
			{
				DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTPEDVE") + "   SET UNIDADES = UNIDADES + " + DB.SQLString(toBarras._Unidades) + ",  PESO = PESO + " + DB.SQLString(toBarras._PesoPrecio) +
							" WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
							" AND NUMERO = " + DB.SQLString(toLinea._Numero) +
							" AND LETRA = " + DB.SQLString(toLinea._Letra) +
							" AND LINIA = " + DB.SQLString(toLinea._LineaReal) +
							" AND LOTE = " + DB.SQLString(toBarras._Lote) +
							" AND UBICA = " + DB.SQLString("") +
							" AND TALLA = " + DB.SQLString(toLinea._Talla) +
							" AND COLOR = " + DB.SQLString(toLinea._Color), ref trowTabla);
			}
			else
			{
				// When no row matches, a new one is written with the barcode's warehouse and
				// expiry, an empty location and ASI, and FECHA2 set to now. The method returns
				// true in both branches.
				DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTPEDVE") +
								"  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,LETRA) " +
									 "VALUES (" + DB.SQLString(toLinea._Empresa) + ", " + DB.SQLString(toLinea._Numero) + ", " + DB.SQLString(toLinea._Fecha) + ", " + DB.SQLString(toLinea._Articulo) + ", " +
									 DB.SQLString(toLinea._LineaReal) + ", " + DB.SQLString(toBarras._Lote) + ", " + DB.SQLString(toBarras._Unidades) + ", " + DB.SQLString(toBarras._Almacen) + ", " +
									 DB.SQLString(toBarras._Caducidad) + ", " + DB.SQLString("") + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toBarras._PesoPrecio) + ", " +
									 DB.SQLString(toLinea._Talla) + ", " + DB.SQLString(toLinea._Color) + ", " + DB.SQLString("") + ", " + DB.SQLString(toLinea._Letra) + ") ");
			}


			return true;
		}

		/// <summary>
		/// Both deposit checks answer true, so this class reports itself as handling deposit
		/// documents and deposit returns alike.
		/// </summary>
		protected override bool _Es_Documento_Deposito()
		{
			return true;
		}

		protected override bool _Es_Documento_Devolucion_Deposito()
		{
			return true;
		}
	}
}
