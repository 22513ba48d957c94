/*
 * Holds one statement row whose balance is spread over twelve numbered columns, each with its own
 * amount, colour flag, column code and tax code. It stores the row in the DC_ECPNB table as one
 * database row per column. The DataRow constructor fills either all twelve columns from a wide row
 * or only column 0 from a narrow row. _Save walks columns 0 to 11, reads each numbered property by
 * name through reflection and issues one insert per column. _Delete removes every row for the
 * company and row code.
 */
using brinoria.db;
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;

namespace brinoria.contabilidad
{
	public class DepositoCuentas_ECPNB
	{
		public string									_Empresa { get; set; } = string.Empty;
		public string									_CodigoDiseno { get; set; } = string.Empty;
		public string									_Definicion { get; set; } = string.Empty;
		public string									_CodigoDepositoCuentas { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades { get; set; } = string.Empty;
		public string									_Memoria { get; set; } = string.Empty;
		public bool										_ReadOnly { get; set; }
		public string									_Padre { get; set; } = string.Empty;
		public string									_FormulaCuenta { get; set; } = string.Empty;
		public string									_ActivoPasivo { get; set; } = string.Empty;

		/// <summary>
		/// These hold the amounts for columns 0 to 11. The numeric suffix is part of the contract,
		/// because GetPropertiesSaldo builds the property name from the column index. Renaming one
		/// makes its value read as 0 on save.
		/// </summary>
		public decimal									_SaldoColumna0 { get; set; }
		public decimal									_SaldoColumna1 { get; set; }
		public decimal									_SaldoColumna2 { get; set; }
		public decimal									_SaldoColumna3 { get; set; }
		public decimal									_SaldoColumna4 { get; set; }
		public decimal									_SaldoColumna5 { get; set; }
		public decimal									_SaldoColumna6 { get; set; }
		public decimal									_SaldoColumna7 { get; set; }
		public decimal									_SaldoColumna8 { get; set; }
		public decimal									_SaldoColumna9 { get; set; }
		public decimal									_SaldoColumna10 { get; set; }
		private decimal									_nSaldoColumna11 = 0;
		public decimal									_SaldoColumna11
		{
			get { return _nSaldoColumna11; }
			set
			{
				_nSaldoColumna11 = value;
				decimal Total = _SaldoTotal;
			}
		}
		/// <summary>
		/// Computed on every read and never stored or saved. For example, column 0 at 100.50 and
		/// column 3 at -20, with the rest zero, give 80.50.
		/// </summary>
		public decimal									_SaldoTotal
		{
			get { return _SaldoColumna0 + _SaldoColumna1 + _SaldoColumna2 + _SaldoColumna3 + _SaldoColumna4 + _SaldoColumna5 + _SaldoColumna6 + _SaldoColumna7 + _SaldoColumna8 + _SaldoColumna9 + _SaldoColumna10 + _SaldoColumna11; }
		}

		public bool										_ColorColumna0 { get; set; }
		public bool										_ColorColumna1 { get; set; }
		public bool										_ColorColumna2 { get; set; }
		public bool										_ColorColumna3 { get; set; }
		public bool										_ColorColumna4 { get; set; }
		public bool										_ColorColumna5 { get; set; }
		public bool										_ColorColumna6 { get; set; }
		public bool										_ColorColumna7 { get; set; }
		public bool										_ColorColumna8 { get; set; }
		public bool										_ColorColumna9 { get; set; }
		public bool										_ColorColumna10 { get; set; }
		public bool										_ColorColumna11 { get; set; }
		public bool										_ColorTotal { get; set; }

		/// <summary>
		/// Maps each column code to a tax code. Add throws on a repeated key, so the column codes
		/// in one row must be distinct. DBNull codes become empty strings, so two missing codes
		/// also collide.
		/// </summary>
		public Dictionary<string, string>               _Columna_ImpuestoSociedades { get; set; } = new Dictionary<string, string>();

		/// <summary>
		/// Column codes are read back by GetPropertiesColumna and stored in CODCOLUM. The same
		/// naming rule as for the amounts applies, and an empty string is used when the property is
		/// not found.
		/// </summary>
		public string									_CodigoColumna0 { get; set; } = string.Empty;
		public string									_CodigoColumna1 { get; set; } = string.Empty;
		public string									_CodigoColumna2 { get; set; } = string.Empty;
		public string									_CodigoColumna3 { get; set; } = string.Empty;
		public string									_CodigoColumna4 { get; set; } = string.Empty;
		public string									_CodigoColumna5 { get; set; } = string.Empty;
		public string									_CodigoColumna6 { get; set; } = string.Empty;
		public string									_CodigoColumna7 { get; set; } = string.Empty;
		public string									_CodigoColumna8 { get; set; } = string.Empty;
		public string									_CodigoColumna9 { get; set; } = string.Empty;
		public string									_CodigoColumna10 { get; set; } = string.Empty;
		public string									_CodigoColumna11 { get; set; } = string.Empty;

		/// <summary>
		/// Per-column tax codes written to CODIGOIS on save. _Save uses these, not the dictionary
		/// values.
		/// </summary>
		public string									_CodigoImpuestoSociedades0 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades1 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades2 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades3 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades4 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades5 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades6 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades7 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades8 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades9 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades10 { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades11 { get; set; } = string.Empty;

		public DepositoCuentas_ECPNB()
		{
		}

		/// <summary>
		/// tlEspecial chooses the row shape. True expects saldocolumna0..11, ColorColumna0..11,
		/// Columna0..11 and ISColumna0..11 plus CODIGOIS. False expects SALDO, COLOR, COLUMNA and
		/// CODIGOIS and fills column 0 only, leaving columns 1 to 11 at zero and empty.
		/// </summary>
		public DepositoCuentas_ECPNB(DataRow tdrItem, bool tlEspecial = false)
		{
			_Empresa							= Convert.ToString(tdrItem["CODIGO"]);
			_CodigoDiseno						= Convert.ToString(tdrItem["CODIGODIS"]);
			_Definicion							= Convert.ToString(tdrItem["DEFINICION"]);
			_CodigoDepositoCuentas				= Convert.ToString(tdrItem["CODIGODC"]);
			// The single-valued tax code is left empty. Per-column codes are kept in the numbered
			// properties and in the dictionary instead.
			_CodigoImpuestoSociedades			= string.Empty;
			_Memoria							= Convert.ToString(tdrItem["MEMORIA"]);
			// The line is editable only when FC is exactly "C" and FET is false. Any other FC
			// short-circuits the ||, so FET is not converted and can be DBNull without throwing.
			_ReadOnly							= Convert.ToString(tdrItem["FC"]) != "C" || Convert.ToBoolean(tdrItem["FET"]);
			_Padre								= Convert.ToString(tdrItem["PARE"]);
			_FormulaCuenta						= Convert.ToString(tdrItem["FC"]);
			_ActivoPasivo						= Convert.ToString(tdrItem["AP"]);

			if (tlEspecial)
			{

				_SaldoColumna0						= Convert.ToDecimal(tdrItem["saldocolumna0"]);
				_ColorColumna0 						= Convert.ToBoolean(tdrItem["ColorColumna0"]);
				_CodigoColumna0 					= Convert.ToString(tdrItem["Columna0"]);
				_CodigoImpuestoSociedades0 			= Convert.ToString(tdrItem["ISColumna0"]);
				// In this shape every dictionary entry gets the row's single CODIGOIS value, while
				// the numbered property takes the column's own ISColumnaN. The two can therefore
				// differ.
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna0"]), Convert.ToString(tdrItem["CODIGOIS"]));


				_SaldoColumna1						= Convert.ToDecimal(tdrItem["saldocolumna1"]);
				_ColorColumna1 						= Convert.ToBoolean(tdrItem["ColorColumna1"]);
				_CodigoColumna1 					= Convert.ToString(tdrItem["Columna1"]);
				_CodigoImpuestoSociedades1 			= Convert.ToString(tdrItem["ISColumna1"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna1"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna2						= Convert.ToDecimal(tdrItem["saldocolumna2"]);
				_ColorColumna2 						= Convert.ToBoolean(tdrItem["ColorColumna2"]);
				_CodigoColumna2 					= Convert.ToString(tdrItem["Columna2"]);
				_CodigoImpuestoSociedades2 			= Convert.ToString(tdrItem["ISColumna2"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna2"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna3						= Convert.ToDecimal(tdrItem["saldocolumna3"]);
				_ColorColumna3 						= Convert.ToBoolean(tdrItem["ColorColumna3"]);
				_CodigoColumna3 					= Convert.ToString(tdrItem["Columna3"]);
				_CodigoImpuestoSociedades3 			= Convert.ToString(tdrItem["ISColumna3"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna3"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna4						= Convert.ToDecimal(tdrItem["saldocolumna4"]);
				_ColorColumna4 						= Convert.ToBoolean(tdrItem["ColorColumna4"]);
				_CodigoColumna4 					= Convert.ToString(tdrItem["Columna4"]);
				_CodigoImpuestoSociedades4 			= Convert.ToString(tdrItem["ISColumna4"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna4"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna5						= Convert.ToDecimal(tdrItem["saldocolumna5"]);
				_ColorColumna5 						= Convert.ToBoolean(tdrItem["ColorColumna5"]);
				_CodigoColumna5 					= Convert.ToString(tdrItem["Columna5"]);
				_CodigoImpuestoSociedades5 			= Convert.ToString(tdrItem["ISColumna5"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna5"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna6						= Convert.ToDecimal(tdrItem["saldocolumna6"]);
				_ColorColumna6 						= Convert.ToBoolean(tdrItem["ColorColumna6"]);
				_CodigoColumna6 					= Convert.ToString(tdrItem["Columna6"]);
				_CodigoImpuestoSociedades6 			= Convert.ToString(tdrItem["ISColumna6"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna6"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna7						= Convert.ToDecimal(tdrItem["saldocolumna7"]);
				_ColorColumna7 						= Convert.ToBoolean(tdrItem["ColorColumna7"]);
				_CodigoColumna7 					= Convert.ToString(tdrItem["Columna7"]);
				_CodigoImpuestoSociedades7 			= Convert.ToString(tdrItem["ISColumna7"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna7"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna8						= Convert.ToDecimal(tdrItem["saldocolumna8"]);
				_ColorColumna8 						= Convert.ToBoolean(tdrItem["ColorColumna8"]);
				_CodigoColumna8 					= Convert.ToString(tdrItem["Columna8"]);
				_CodigoImpuestoSociedades8 			= Convert.ToString(tdrItem["ISColumna8"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna8"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna9						= Convert.ToDecimal(tdrItem["saldocolumna9"]);
				_ColorColumna9 						= Convert.ToBoolean(tdrItem["ColorColumna9"]);
				_CodigoColumna9 					= Convert.ToString(tdrItem["Columna9"]);
				_CodigoImpuestoSociedades9 			= Convert.ToString(tdrItem["ISColumna9"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna9"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna10						= Convert.ToDecimal(tdrItem["saldocolumna10"]);
				_ColorColumna10 					= Convert.ToBoolean(tdrItem["ColorColumna10"]);
				_CodigoColumna10 					= Convert.ToString(tdrItem["Columna10"]);
				_CodigoImpuestoSociedades10 		= Convert.ToString(tdrItem["ISColumna10"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna10"]), Convert.ToString(tdrItem["CODIGOIS"]));

				_SaldoColumna11						= Convert.ToDecimal(tdrItem["saldocolumna11"]);
				_ColorColumna11 					= Convert.ToBoolean(tdrItem["ColorColumna11"]);
				_CodigoColumna11 					= Convert.ToString(tdrItem["Columna11"]);
				_CodigoImpuestoSociedades11 		= Convert.ToString(tdrItem["ISColumna11"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["Columna11"]), Convert.ToString(tdrItem["CODIGOIS"]));
			}
			else
			{
				// For a narrow row, SALDO becomes column 0. _SaldoTotal then equals this amount,
				// and the dictionary holds a single entry keyed by COLUMNA.
				_SaldoColumna0						= Convert.ToDecimal(tdrItem["SALDO"]);
				_ColorColumna0 						= Convert.ToBoolean(tdrItem["COLOR"]);
				_CodigoColumna0 					= Convert.ToString(tdrItem["COLUMNA"]);
				_CodigoImpuestoSociedades0 			= Convert.ToString(tdrItem["CODIGOIS"]);
				_Columna_ImpuestoSociedades.Add(Convert.ToString(tdrItem["COLUMNA"]), Convert.ToString(tdrItem["CODIGOIS"]));
			}
		}

		protected internal bool _Delete()
		{
			// The row code is matched against CODFILA, the column that _Save writes _CodigoDiseno
			// into. This removes the rows of all twelve columns for the company and row code at
			// once.
			return DB.SQLExec("Delete from " + DB.SQLDatabase("GESTION", "DC_ECPNB") + " Where codigo = " + DB.SQLString(_Empresa) + "  and codfila = " + DB.SQLString(_CodigoDiseno));
		}

		/// <summary>
		/// Inserts twelve rows however the object was built, so an object from a narrow row still
		/// writes columns 1 to 11 with amount 0 and empty codes. Nothing is deleted first.
		/// </summary>
		protected internal bool _Save()
		{
			string		lcSentencia;
			string		lcSentenciaValores;
			bool		llOk = true;
			lcSentencia  = "Insert Into " + DB.SQLDatabase("GESTION", "DC_ECPNB");
			lcSentencia += " (CODIGO, CODFILA, CODIGODC, IMPORTE, CODCOLUM, CODIGOIS ) ";
			// The shared prefix ends after CODIGODC with an open value list. Each pass appends
			// IMPORTE, CODCOLUM and CODIGOIS and the closing parenthesis.
			lcSentencia += " Values(" + DB.SQLString(_Empresa) + ", " + DB.SQLString(_CodigoDiseno) + ", " + DB.SQLString(_CodigoDepositoCuentas) + ", ";
			lcSentenciaValores = string.Empty;

			for (int lnI = 0; lnI < 12; lnI++)
			{
				// Assigned, not appended, so each statement carries only the current column's
				// three values. For example, at lnI = 2 it holds _SaldoColumna2, _CodigoColumna2
				// and _CodigoImpuestoSociedades2.
				lcSentenciaValores  = DB.SQLString(GetPropertiesSaldo(lnI)) + ", ";
				lcSentenciaValores += DB.SQLString(GetPropertiesColumna(lnI)) + ", ";
				lcSentenciaValores += DB.SQLString(GetPropertiesImpuestoSociedades(lnI)) + ") ";
				// Every column is inserted; the method returns false when any of the twelve inserts
				// reports failure.
				llOk = DB.SQLExec(lcSentencia + lcSentenciaValores) && llOk;
			}
			return llOk;
		}

		/// <summary>
		/// Reads _SaldoColumnaN by name through reflection on the runtime type. An index outside 0
		/// to 11, or a renamed property, finds nothing and yields 0 instead of throwing.
		/// </summary>
		internal decimal GetPropertiesSaldo(int tnColumna)
		{
			decimal					lnSaldo = 0;

			PropertyInfo propertyInfo = this.GetType().GetProperty("_SaldoColumna" + tnColumna.ToString());
			if (propertyInfo != null)
			{
				lnSaldo = Convert.ToDecimal(propertyInfo.GetValue(this, null));
			}
			return lnSaldo;
		}

		/// <summary>
		/// Same lookup for _CodigoColumnaN, returning an empty string when the property is missing.
		/// </summary>
		internal string GetPropertiesColumna(int tnColumna)
		{
			string									lcColumna = string.Empty;

			PropertyInfo propertyInfo = this.GetType().GetProperty("_CodigoColumna" + tnColumna.ToString());
			if (propertyInfo != null)
			{
				lcColumna = Convert.ToString(propertyInfo.GetValue(this, null));
			}
			return lcColumna;
		}

		/// <summary>
		/// Same lookup for _CodigoImpuestoSociedadesN. The unsuffixed _CodigoImpuestoSociedades is
		/// never reached, because the index is always appended to the name.
		/// </summary>
		private string GetPropertiesImpuestoSociedades(int tnColumna)
		{
			string lcImpuestoSociedades = string.Empty;

			PropertyInfo propertyInfo = this.GetType().GetProperty("_CodigoImpuestoSociedades" + tnColumna.ToString());
			if (propertyInfo != null)
			{
				lcImpuestoSociedades = Convert.ToString(propertyInfo.GetValue(this, null));
			}
			return lcImpuestoSociedades;
		}
	}
}
