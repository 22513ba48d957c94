/*
 * Maps boolean column values to display texts and renders them as a SQL CASE expression. The
 * one-argument constructor seeds true and false with their default texts and descriptions. The XML
 * constructor loads the stored pairs instead and only sets the descriptions.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace brinoria.formul.Clases
{
	public class BooleanDefinition : DefinicionValores
	{
		private string _cDefaultDefinicionValorTrue = "Sí";
		private string _cDefaultDefinicionValorFalse = "No";
		public BooleanDefinition(ColumnDefinition toColumnDefinition) : base(toColumnDefinition)
		{
			_SetValue(true, _cDefaultDefinicionValorTrue, "Verdadero");
			_SetValue(false, _cDefaultDefinicionValorFalse, "Falso");
		}

		public override string _ToSQL(string tcFieldName)
		{
			Dictionary<string, string> loCase = new Dictionary<string, string>();

			// _GetValue(true) looks up the key "True" and returns the key text itself when no
			// entry exists, so a missing entry still yields a label.
			loCase.Add(brinoria.db.DB.SQLTrue(), brinoria.db.DB.SQLString(_GetValue(true)));
			loCase.Add(brinoria.db.DB.SQLFalse(), brinoria.db.DB.SQLString(_GetValue(false)));

			return brinoria.db.DB.SQLCase(tcFieldName,loCase, "''");
		}

		public BooleanDefinition(ColumnDefinition toColumnDefinition, XElement toValores) : base(toColumnDefinition, toValores)
		{
			// _SetKeyDescription only changes keys that the XML already supplied, so it never adds
			// a missing true or false entry.
			_SetKeyDescription(true ,"Verdadero");
			_SetKeyDescription(false, "Falso");
		}
	}
}
