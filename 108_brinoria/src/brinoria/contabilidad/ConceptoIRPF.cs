/*
 * Maintains the link between IVA/IRPF book concepts and expense/income concepts in the CONIRPF
 * table, keyed by the pair CONIRPF,CONGASING. Setting the expense/income concept checks it against
 * ConceptoGastosIngresos and ignores a concept whose Libro flag is off. Two lookup methods
 * translate codes in either direction through DB.SQLValor. Deletion is refused while NIVEL3 or
 * CUENTAS still use the concept.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.contabilidad.Forms;

namespace brinoria.contabilidad
{
	public class ConceptoIRPF : ewMante
	{
		[FieldName("CONIRPF"), DisplayName("Concepto de IVA/IRPF")]
		public string _ConIRPF
		{
			get
			{
				return Convert.ToString(this._Campo(base.GetFieldName("_ConIRPF")));
			}
			set
			{
				// A code shorter than three characters is padded on the left with spaces, e.g. "7"
				// becomes "  7".
				if (!string.IsNullOrEmpty(value) && value.Length < 3)
				{
					value = value.PadLeft(3, ' ');
				}
				this._Campo(base.GetFieldName("_ConIRPF"), value);
			}
		}
		[FieldName("CONGASING"), DisplayName("Concepto de gasto o ingreso")]
		public string _ConGasIng
		{
			get
			{
				return Convert.ToString(this._Campo(base.GetFieldName("_ConGasIng")));
			}
			set
			{
				// A rejected value leaves the stored field as it was. The reason is shown in the
				// form or kept in _Error_Message.
				if (!this.ValidConceptoGastoIngreso(value))
				{
					return;
				}
				this._Campo(base.GetFieldName("_ConGasIng"), value);
			}
		}
		public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;
		public ConceptoIRPF()
		{
			this._CargaPropiedades();
			this._Load();
		}
		public ConceptoIRPF(string tcCodigo)
		{
			this._CargaPropiedades();
			// The concept goes through the validating setter after _CargaPropiedades and before
			// _Load.
			this._ConGasIng = tcCodigo;
			this._Load();
		}
		private void _CargaPropiedades()
		{
			this._lTodos = true;
			this._Clave = "CONIRPF,CONGASING";
			this._DataBase = "GESTION";
			this._Tabla = "CONIRPF";
			this._TituloMantenimiento = "Mantenimiento de conceptos de libros IVA/IRPF";
			this._TituloCabecera = "Conceptos libros IVA/IRPF";
			this._TituloMenu = "Concepto libros IVA/IRPF";
			this._Pantalla = "CONIRPF";
			this._FormManteBaseType = typeof(frmConceptosIRPF);
		}
		public override bool _Delete()
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			list.Clear();
			list.Add("NIVEL3");
			list.Add("CUENTAS");
			bool result;
			if (this._Existen_Registros("GESTION", list, "CONIRPF"))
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
		public string _ObtenerPrimerCodigoIRPF(string tcConceptoEOS = "")
		{
			// An empty argument falls back to this record's own CONGASING. The method returns the
			// CONIRPF value that DB.SQLValor finds for it, trimmed; _ObtenerConceptoEOS does the
			// reverse lookup.
			if (string.IsNullOrWhiteSpace(tcConceptoEOS))
			{
				tcConceptoEOS = this._ConGasIng;
			}
			return Convert.ToString(DB.SQLValor("CONIRPF", "CONGASING", tcConceptoEOS, "CONIRPF", "GESTION")).Trim();
		}
		public string _ObtenerConceptoEOS(string tcConceptoIRPF = "")
		{
			if (string.IsNullOrWhiteSpace(tcConceptoIRPF))
			{
				tcConceptoIRPF = this._ConIRPF;
			}
			return Convert.ToString(DB.SQLValor("CONIRPF", "CONIRPF", tcConceptoIRPF, "CONGASING", "GESTION")).Trim();
		}
		private bool ValidConceptoGastoIngreso(string tcConcepto)
		{
			bool result;
			// A blank concept is accepted without any lookup. Otherwise the concept is loaded, and
			// it must have its Libro flag set.
			if (!string.IsNullOrWhiteSpace(tcConcepto))
			{
				using (ConceptoGastosIngresos conceptoGastosIngresos = new ConceptoGastosIngresos(tcConcepto))
				{
					if (!conceptoGastosIngresos._Libro)
					{
						string message = "El concepto de gasto e ingreso actual " + tcConcepto + " no se puede asignar a un concepto de libro IVA/IRPF.";
						// With a linked form the message appears in a message box. Otherwise it is
						// left in _Error_Message for the caller.
						if (this._lLinkadoFormulario && this._FormMante != null)
						{
							this._FormMante._MessageBox(message, "Validación de concepto de gasto e ingreso", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
						}
						else
						{
							this._Error_Message = message;
						}
						result = false;
						return result;
					}
				}
			}
			result = true;
			return result;
		}
	}
}
