using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad {
	/// <summary>
	/// One profit-and-loss line of the filing, loaded from a DataRow and written to table DC_PYG.
	/// </summary>
	public class DepositoCuentas_PYG {
		#region Atributos

		#region >> Sección
		/// <summary>
		/// Indica el Código de la empresa.
		/// </summary>
		/// <remarks>Indica el Código de la empresa.</remarks>
		public string _Empresa { get; set; } = string.Empty;

		/// <summary>
		/// Indica el Código del Diseño.
		/// </summary>
		/// <remarks>Indica el Código del Diseño.</remarks>
		public string _CodigoDiseno { get; set; } = string.Empty;

		/// <summary>
		/// Indica la descripción.
		/// </summary>
		/// <remarks>Indica la descripción.</remarks>
		public string _Definicion { get; set; } = string.Empty;

		/// <summary>
		/// Indica el Código del Depósito de Cuentas.
		/// </summary>
		/// <remarks>Indica el Código del Depósito de Cuentas.</remarks>
		public string _CodigoDepositoCuentas { get; set; } = string.Empty;

		/// <summary>
		/// Indica el Código del Impuesto de Sociedades.
		/// </summary>
		/// <remarks>Indica el Código del Impuesto de Sociedades.</remarks>
		public string _CodigoImpuestoSociedades { get; set; } = string.Empty;

		/// <summary>
		/// Indica el Código de la Memoria.
		/// </summary>
		/// <remarks>Indica el Código de la Memoria.</remarks>
		public string _Memoria { get; set; } = string.Empty;

		/// <summary>
		/// Indica el Código del Padre.
		/// </summary>
		/// <remarks>Indica el Código del Padre.</remarks>
		public string _Padre { get; set; } = string.Empty;

		/// <summary>
		/// Indica el Código de Activo o Pasivo.
		/// </summary>
		/// <remarks>Indica el Código de Activo o Pasivo.</remarks>
		public string _ActivoPasivo { get; set; } = string.Empty;

		/// <summary>
		/// Indica la fórmula de la Cuenta.
		/// </summary>
		/// <remarks>Indica la fórmula de la Cuenta.</remarks>
		public string _FormulaCuenta { get; set; } = string.Empty;

		/// <summary>
		/// Indica el Saldo Actual.
		/// </summary>
		/// <remarks>Indica el Saldo Actual.</remarks>
		public decimal _SaldoActual { get; set; }

		/// <summary>
		/// Indica el Saldo Anterior.
		/// </summary>
		/// <remarks>Indica el Saldo Anterior.</remarks>
		public decimal _SaldoAnterior { get; set; }

		/// <summary>
		/// Indica la propiedad ReadOnly de la fila.
		/// </summary>
		/// <remarks>Indica la propiedad ReadOnly de la fila.</remarks>
		public bool _ReadOnly { get; set; }

		/// <summary>
		/// Indica el Color del Saldo Actual.
		/// </summary>
		/// <remarks>Indica el Color del Saldo Actual.</remarks>
		public bool _ColorActual { get; set; }

		/// <summary>
		/// Indica el Color del Saldo Anterior.
		/// </summary>
		/// <remarks>Indica el Color del Saldo Anterior.</remarks>
		public bool _ColorAnterior { get; set; }
		#endregion << Sección

		#endregion Atributos


		#region >> Servicios

		#region << Constructores
		/// <summary>
		/// Constructor de la clase por defecto (sin parámetros)
		/// </summary>
		public DepositoCuentas_PYG() {
		}

		/// <summary>
		/// Constructor de la clase que carga a partir de un DataRow
		/// </summary>
		/// <param name="tdrItem">Fila</param>
		public DepositoCuentas_PYG(DataRow tdrItem) {
			_Empresa = Convert.ToString(tdrItem["CODIGO"]);
			_CodigoDiseno = Convert.ToString(tdrItem["CODIGODIS"]);
			_Definicion = Convert.ToString(tdrItem["DEFINICION"]);
			_CodigoDepositoCuentas = Convert.ToString(tdrItem["CODIGODC"]);
			_CodigoImpuestoSociedades = Convert.ToString(tdrItem["CODIGOIS"]);
			_Memoria = Convert.ToString(tdrItem["MEMORIA"]);
			// EJERCICIO and EJERCICIOA must not be DBNull; Convert.ToDecimal throws on DBNull.
			_SaldoActual = Convert.ToDecimal(tdrItem["EJERCICIO"]);
			_SaldoAnterior = Convert.ToDecimal(tdrItem["EJERCICIOA"]);
			// Editable only for rows whose FC is "C" and whose FET flag is false; any other FC
			// value makes the row read-only.
			_ReadOnly = Convert.ToString(tdrItem["FC"]) != "C" || Convert.ToBoolean(tdrItem["FET"]);
			_Padre = Convert.ToString(tdrItem["PARE"]);
			_FormulaCuenta = Convert.ToString(tdrItem["FC"]);
			_ActivoPasivo = Convert.ToString(tdrItem["AP"]);
			_ColorActual = Convert.ToBoolean(tdrItem["COLORACTUAL"]);
			_ColorAnterior = Convert.ToBoolean(tdrItem["COLORANTERIOR"]);
		}
		#endregion << Constructores

		#region << Métodos protegidos

		/// <summary>
		/// Eliminar registro de la tabla.
		/// </summary>
		protected internal bool _Delete() {
			// Removes every row of this company with this design code, so all duplicate lines for
			// that code go together.
			return db.DB.SQLExec("Delete from " + db.DB.SQLDatabase("GESTION", "DC_PYG") + " Where codigo = " + db.DB.SQLString(_Empresa) + "  and codigodis = " + db.DB.SQLString(_CodigoDiseno));
		}

		/// <summary>
		/// Guardar registro en la tabla.
		/// </summary>
		protected internal bool _Save() {
			// Only key, codes, Memoria and the two balances are written; Definicion, Padre, FC, AP
			// and the colour flags are not stored here. Inserting without _Delete first leaves
			// duplicates.
			return db.DB.SQLExec("Insert Into " + db.DB.SQLDatabase("GESTION", "DC_PYG") + " (CODIGO, CODIGODIS, CODIGODC, CODIGOIS, MEMORIA, EJERCICIO, EJERCICIOA )  Values(" + db.DB.SQLString(_Empresa) + ", " + db.DB.SQLString(_CodigoDiseno) + ", " + db.DB.SQLString(_CodigoDepositoCuentas) + ", " + db.DB.SQLString(_CodigoImpuestoSociedades) + ", " + db.DB.SQLString(_Memoria) + ", " + db.DB.SQLString(_SaldoActual) + ", " + db.DB.SQLString(_SaldoAnterior) + ") ");
		}
		#endregion << Métodos protegidos

		#endregion >> Servicios
	}
}
