/*
 * Holds one bank conciliation rule while it is edited: the concept, the search text, the debit and
 * credit accounts and the bank account. Each setter normalises its value and blanks it if it does
 * not resolve to an existing record. CargarRegla then copies these fields into the public Reglas
 * instance and clears its Textdef.
 */
using System;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.ewbase.Attributes;
using brinoria.@global;

namespace brinoria.contabilidad
{
	public class ConciliacionReglas
	{
		public const  int lenFiltroBancos = 3;
		private bool _select = true;
		private string _tipo = "Debe";
		private string _codigoConcepto = "";
		private string _nombreConcepto = "";
		private string _ctaDebe = "";
		private string _ctaHaber = "";
		private string _banco = "";
		private string _definicion;
		private string _codigo;
		public Reglas regla = new Reglas();
		public bool _Sel
		{
			get
			{
				return this._select;
			}
			set
			{
				this._select = value;
			}
		}
		public string _Tipo
		{
			get
			{
				return this._tipo;
			}
			set
			{
				this._tipo = value;
			}
		}
		public string _CodigoConcepto
		{
			get
			{
				return this._codigoConcepto;
			}
			set
			{
				this._codigoConcepto = ((value == null) ? "" : value);
				this._nombreConcepto = "";
				// A code whose ConceptoComun has no name is cleared by setting the property again
				// with an empty string, which leaves both the code and the name empty.
				if (!string.IsNullOrEmpty(this._codigoConcepto))
				{
					ConceptoComun conceptoComun = new ConceptoComun(this._codigoConcepto);
					if (string.IsNullOrEmpty(conceptoComun._Nombre))
					{
						this._CodigoConcepto = "";
					}
					else
					{
						this._nombreConcepto = conceptoComun._Nombre;
					}
				}
			}
		}
		public string _NombreConcepto
		{
			get
			{
				return this._nombreConcepto;
			}
		}
		public string _Definicion
		{
			get
			{
				return this._definicion;
			}
			set
			{
				this._definicion = ((value == null) ? "" : value);
			}
		}
		public string _CtaDebe
		{
			get
			{
				return this._ctaDebe;
			}
			set
			{
				// The value passes through FUNCTIONS._Punto_Por_Ceros before the Cuenta lookup. An
				// account with no name is stored as empty, and the credit account follows the same
				// rule.
				this._ctaDebe = ((value == null) ? "" : FUNCTIONS._Punto_Por_Ceros(value, 0));
				Cuenta cuenta = new Cuenta(this._ctaDebe);
				if (string.IsNullOrEmpty(cuenta._Nombre))
				{
					this._ctaDebe = "";
				}
			}
		}
		public string _CtaHaber
		{
			get
			{
				return this._ctaHaber;
			}
			set
			{
				this._ctaHaber = ((value == null) ? "" : FUNCTIONS._Punto_Por_Ceros(value, 0));
				Cuenta cuenta = new Cuenta(this._ctaHaber);
				if (string.IsNullOrEmpty(cuenta._Nombre))
				{
					this._ctaHaber = "";
				}
			}
		}
		public string _Banco
		{
			get
			{
				return this._banco;
			}
			set
			{
				// The bank must share its first three characters with the wc_banco global and must
				// then exist as a Cuenta. For example, if wc_banco starts with 572, only accounts
				// starting with 572 pass.
				string left = EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Substring(0, 3);
				this._banco = ((value == null) ? "" : FUNCTIONS._Punto_Por_Ceros(value, 0));
				if (string.IsNullOrEmpty(this._banco) || this._banco.Trim().Length < 3 || this._banco.Trim().Substring(0, 3) != left)
				{
					this._banco = "";
				}
				else
				{
					Cuenta cuenta = new Cuenta(this._banco);
					if (string.IsNullOrEmpty(cuenta._Nombre))
					{
						this._banco = "";
					}
				}
			}
		}
		public string _Codigo
		{
			get
			{
				return this._codigo;
			}
			set
			{
				this._codigo = value;
			}
		}
		public ConciliacionReglas()
		{
		}
		public void CargarRegla()
		{
			// Values are read from the backing fields, so each one is already normalised or blank.
			this.regla._Concepto = this._codigoConcepto;
			this.regla._Textbus = this._definicion;
			this.regla._Ctadebe = this._ctaDebe;
			this.regla._Ctahaber = this._ctaHaber;
			this.regla._Banco = this._banco;
			this.regla._Textdef = "";
		}
	}
}
