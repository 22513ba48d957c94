/*
 * Holds one statement row with a current and a prior balance. It is loaded from a DataRow and
 * written to or removed from the DC_EFE table of the GESTION database. The row constructor copies
 * the columns it needs, _Delete removes every row for the company and design code, and _Save
 * inserts one row from the current values.
 */
using brinoria.db;
using System;
using System.Data;
using System.Reflection;

namespace brinoria.contabilidad{
	public class DepositoCuentas_EFE
	{
		public string									_Empresa { get; set; } = string.Empty;
		public string									_CodigoDiseno { get; set; } = string.Empty;
		public string									_Definicion { get; set; } = string.Empty;
		public string									_CodigoDepositoCuentas { get; set; } = string.Empty;
		public string									_CodigoImpuestoSociedades { get; set; } = string.Empty;
		public string									_Memoria { get; set; } = string.Empty;
		/// <summary>
		/// Both balances are read from EJERCICIO and EJERCICIOA on load and written back to the
		/// same columns on save, for example 23412,57 as the current amount.
		/// </summary>
		public decimal									_SaldoActual { get; set; }
		public decimal									_SaldoAnterior { get; set; }
		public bool										_ReadOnly { get; set; }
		public string									_Padre { get; set; } = string.Empty;
		public string									_FormulaCuenta { get; set; } = string.Empty;
		public string									_ActivoPasivo { get; set; } = string.Empty;
		public bool										_ColorActual { get; set; }
		public bool										_ColorAnterior { get; set; }

		public DepositoCuentas_EFE()
		{
		}

		/// <summary>
		/// Every listed column must be present. DBNull becomes an empty string for text fields but
		/// makes the decimal and boolean conversions throw. CODIGOIS is not read, so
		/// _CodigoImpuestoSociedades keeps its empty default.
		/// </summary>
		public DepositoCuentas_EFE(DataRow tdrItem)
		{
			_Empresa							= Convert.ToString(tdrItem["CODIGO"]);					//Ej:"000000001"
			_CodigoDiseno						= Convert.ToString(tdrItem["CODIGODIS"]);				//Ej:"FINESACON_D01A_PG1_ECPNA_F03_2016"
			_Definicion							= Convert.ToString(tdrItem["DEFINICION"]);				//Ej: "TOTAL ACTIVO"
			_CodigoDepositoCuentas				= Convert.ToString(tdrItem["CODIGODC"]);				//Ej: "102403"
			_SaldoActual						= Convert.ToDecimal(tdrItem["EJERCICIO"]);				//Ej: "23412,57"
			_SaldoAnterior						= Convert.ToDecimal(tdrItem["EJERCICIOA"]);				//Ej: "30219,34"
			_Memoria							= Convert.ToString(tdrItem["MEMORIA"]);
			// The line is editable only when FC is exactly "C" and FET is false. For FC "S" the
			// line is read-only and FET is never converted.
			_ReadOnly							= Convert.ToString(tdrItem["FC"]) != "C" || Convert.ToBoolean(tdrItem["FET"]);
			_Padre								= Convert.ToString(tdrItem["PARE"]);					//Ej: "" 
			_FormulaCuenta						= Convert.ToString(tdrItem["FC"]);						//Ej: "S"
			_ActivoPasivo						= Convert.ToString(tdrItem["AP"]);						//Ej: "A"
			_ColorActual						= Convert.ToBoolean(tdrItem["COLORACTUAL"]);			//Ej: "false"
			_ColorAnterior						= Convert.ToBoolean(tdrItem["COLORANTERIOR"]);			//Ej: "false"
		}

		protected internal bool _Delete()
		{
			// Keyed by company and design code together, so every row with that pair is removed.
			// The result is whatever DB.SQLExec reports.
			return DB.SQLExec("Delete from " + DB.SQLDatabase("GESTION", "DC_EFE") + " Where codigo = " + DB.SQLString(_Empresa) + "  and codigodis = " + DB.SQLString(_CodigoDiseno));
		}


		/// <summary>
		/// A single insert with no delete before it. The column list has no CODIGOIS. Definicion,
		/// ReadOnly, Padre, FC, AP and the colour flags are loaded but not written.
		/// </summary>
		protected internal bool _Save()
		{

			string		lcSentencia;

			lcSentencia  = "Insert Into " + DB.SQLDatabase("GESTION", "DC_EFE");
			lcSentencia += " (CODIGO, CODIGODIS, CODIGODC, MEMORIA, EJERCICIO, EJERCICIOA ) ";
			lcSentencia += " Values (" + DB.SQLString(_Empresa) + ", " + DB.SQLString(_CodigoDiseno) + ", " + DB.SQLString(_CodigoDepositoCuentas) + ", " + DB.SQLString(_Memoria) + ", " + DB.SQLString(_SaldoActual) + ", " + DB.SQLString(_SaldoAnterior) + ") ";

			return DB.SQLExec(lcSentencia);
		}

		private decimal GetPropertiesSaldo(int tnColumna)
		{
			decimal lnSaldo = 0;

			PropertyInfo propertyInfo = this.GetType().GetProperty("_SaldoColumna" + tnColumna.ToString());
			if (propertyInfo != null)
			{
				lnSaldo = Convert.ToDecimal(propertyInfo.GetValue(this, null));
			}
			return lnSaldo;
		}

		private string GetPropertiesColumna(int tnColumna)
		{
			string lcColumna = string.Empty;

			PropertyInfo propertyInfo = this.GetType().GetProperty("_CodigoColumna" + tnColumna.ToString());
			if (propertyInfo != null)
			{
				lcColumna = Convert.ToString(propertyInfo.GetValue(this, null));
			}
			return lcColumna;
		}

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
