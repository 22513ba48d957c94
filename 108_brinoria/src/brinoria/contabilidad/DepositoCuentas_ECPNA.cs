/*
 * Holds one statement row with a current and a prior balance. It is loaded from a DataRow and
 * written to or removed from the DC_ECPNA table of the GESTION database. The row constructor
 * copies each column. _Delete removes every row sharing this company and design code, and _Save
 * inserts a single row from the current property values.
 */
using brinoria.db;
using System;
using System.Data;

namespace brinoria.contabilidad{
	public class DepositoCuentas_ECPNA
	{
		public string			_Empresa { get; set; } = string.Empty;
		public string			_CodigoDiseno { get; set; } = string.Empty;
		public string			_Definicion { get; set; } = string.Empty;
		public string			_CodigoDepositoCuentas { get; set; } = string.Empty;
		public string			_CodigoImpuestoSociedades { get; set; } = string.Empty;
		public string			_Memoria { get; set; } = string.Empty;
		public decimal			_SaldoActual { get; set; }
		public decimal			_SaldoAnterior { get; set; }
		public bool				_ReadOnly { get; set; }
		public string			_Padre { get; set; } = string.Empty;
		public string			_FormulaCuenta { get; set; } = string.Empty;
		public string			_ActivoPasivo { get; set; } = string.Empty;
		public bool				_ColorActual { get; set; }
		public bool				_ColorAnterior { get; set; }

		public DepositoCuentas_ECPNA()
		{
		}

		/// <summary>
		/// Every listed column must be present in the row. Convert.ToString turns DBNull into an
		/// empty string, but the decimal and boolean conversions throw on DBNull.
		/// </summary>
		public DepositoCuentas_ECPNA(DataRow tdrItem)
		{
			_Empresa							= Convert.ToString(tdrItem["CODIGO"]);					//Ej:"000000001"
			_CodigoDiseno						= Convert.ToString(tdrItem["CODIGODIS"]);				//Ej:"FINESACON_D01A_PG1_ECPNA_F03_2016"
			_Definicion							= Convert.ToString(tdrItem["DEFINICION"]);				//Ej: "TOTAL ACTIVO"
			_CodigoDepositoCuentas				= Convert.ToString(tdrItem["CODIGODC"]);				//Ej: "102403"
			_CodigoImpuestoSociedades			= Convert.ToString(tdrItem["CODIGOIS"]);				//Ej: ""
			_Memoria							= Convert.ToString(tdrItem["MEMORIA"]);
			_SaldoActual						= Convert.ToDecimal(tdrItem["EJERCICIO"]);				//Ej: "23412,57"
			_SaldoAnterior						= Convert.ToDecimal(tdrItem["EJERCICIOA"]);				//Ej: "30219,34"
			// The line is editable only when FC is exactly "C" and FET is false. For FC "S" the ||
			// short-circuits, so FET is not converted at all and the line is read-only.
			_ReadOnly							= Convert.ToString(tdrItem["FC"]) != "C" || Convert.ToBoolean(tdrItem["FET"]);//Ej: "true"
			_Padre								= Convert.ToString(tdrItem["PARE"]);					//Ej: "" 
			_FormulaCuenta						= Convert.ToString(tdrItem["FC"]);						//Ej: "S"
			_ActivoPasivo						= Convert.ToString(tdrItem["AP"]);						//Ej: "A"
			_ColorActual						= Convert.ToBoolean(tdrItem["COLORACTUAL"]);			//Ej: "false"
			_ColorAnterior						= Convert.ToBoolean(tdrItem["COLORANTERIOR"]);			//Ej: "false"
		}

		protected internal bool _Delete()
		{
			// Deletes by company and design code together, so every row sharing that pair goes,
			// not only the one this object came from. The result is whatever DB.SQLExec reports.
			return DB.SQLExec("Delete from " + DB.SQLDatabase("GESTION", "DC_ECPNA") + " Where codigo = " + DB.SQLString(_Empresa) + "  and codigodis = " + DB.SQLString(_CodigoDiseno));
		}

		/// <summary>
		/// Writes only the stored columns. Definicion, ReadOnly, Padre, FC, AP and the colour flags
		/// are read on load but not saved here, and nothing is removed before the insert.
		/// </summary>
		protected internal bool _Save()
		{
			string		lcSentencia;

			lcSentencia  = "Insert Into " + DB.SQLDatabase("GESTION", "DC_ECPNA");
			lcSentencia += " (CODIGO, CODIGODIS, CODIGODC, CODIGOIS, MEMORIA, EJERCICIO, EJERCICIOA ) ";
			lcSentencia += " Values(" + DB.SQLString(_Empresa) + ", " + DB.SQLString(_CodigoDiseno) + ", " + DB.SQLString(_CodigoDepositoCuentas) + ", " + DB.SQLString(_CodigoImpuestoSociedades) + ", " + DB.SQLString(_Memoria) + ", " + DB.SQLString(_SaldoActual) + ", " + DB.SQLString(_SaldoAnterior) + ") ";

			return DB.SQLExec(lcSentencia);
		}
	}
}
