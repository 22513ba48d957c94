/*
 * Maintains expense and income concept records in the CONGASING table of the GESTION database,
 * keyed by CODIGO and edited through frmConceptosGastosIngresos. Both constructors run
 * _CargaPropiedades first, so the table and key are set before a code is assigned. The code setter
 * left-pads short codes. The typed properties read and write their fields through _Campo, and
 * deletion is refused while the code is still referenced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.@global;
using brinoria.contabilidad.Forms;

namespace brinoria.contabilidad
{
	public class ConceptoGastosIngresos : ewMante
	{
		public override string _Codigo
		{
			get
			{
				return base._Codigo;
			}
			set
			{
				// A one-character code is padded with a zero to two characters, e.g. "5" becomes
				// "05". Null, empty and longer values pass unchanged.
				if (!string.IsNullOrEmpty(value) && value.Length < 2)
				{
					value = value.PadLeft(2, '0');
				}
				base._Codigo = value;
			}
		}
		[FieldName("TIPOGRUPO"), DisplayName("Tipo de grupo")]
		public int _TipoGrupo
		{
			get
			{
				return Convert.ToInt32(this._Campo(base.GetFieldName("_TipoGrupo")));
			}
			set
			{
				this._Campo(base.GetFieldName("_TipoGrupo"), value);
			}
		}
		[FieldName("DEDUCIBLE"), DisplayName("Deducible IRPF")]
		public bool _Deducible
		{
			get
			{
				return Convert.ToBoolean(this._Campo(base.GetFieldName("_Deducible")));
			}
			set
			{
				this._Campo(base.GetFieldName("_Deducible"), value);
			}
		}
		[FieldName("LIBRO"), DisplayName("Libro de IVA/IRPF")]
		public bool _Libro
		{
			get
			{
				return Convert.ToBoolean(this._Campo(base.GetFieldName("_Libro")));
			}
			set
			{
				this._Campo(base.GetFieldName("_Libro"), value);
			}
		}
		public bool EsUnRegistroDeSistema()
		{
			bool flag = false;
			// A record counts as a system record only when the field list holds REGBASE50 and its
			// new value converts to true. If the field is absent the result is false.
			if (this._lisCampos.ContainsKey("REGBASE50"))
			{
				flag = Convert.ToBoolean(this._lisCampos["REGBASE50"]._NewVal);
			}
			return flag;
		}
		public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;
		public ConceptoGastosIngresos()
		{
			this._CargaPropiedades();
		}
		public ConceptoGastosIngresos(string tcCodigo)
		{
			this._CargaPropiedades();
			this._Codigo = tcCodigo;
		}
		private void _CargaPropiedades()
		{
			this._lTodos = true;
			this._Clave = "CODIGO";
			this._DataBase = "GESTION";
			this._Tabla = "CONGASING";
			this._TituloMantenimiento = "Mantenimiento de conceptos de gastos e ingresos";
			this._TituloCabecera = "Conceptos de gastos e ingresos";
			this._TituloMenu = "Concepto de gastos e ingresos";
			this._Pantalla = "CONCEGASTO";
			this._FormManteBaseType = typeof(frmConceptosGastosIngresos);
		}
		public override bool _Delete()
		{
			List<string> list = new List<string>();
			list.Clear();
			list.Add("NIVEL3");
			list.Add("CUENTAS");
			bool result;
			// Looks in NIVEL3 and CUENTAS of GESTION for rows that use this concept. Any hit
			// blocks the base delete and sets the error message.
			if (this._Existen_Registros("GESTION", list, "CONGASING"))
			{
				this._Error_Message = "Este código de concepto está siendo utilizado por el programa. No se puede borrar el concepto.";
				result = false;
			}
			else
			{
				result = base._Delete();
			}
			return result;
		}
	}
}
