/*
 * Maintains conciliation concept records in the Clasconcil table of the Comunes database through
 * the ewMante base, keyed by Codigo. Deletion goes ahead only when no entries in ASIENTOS and no
 * accounts in CUENTAS reference the code. Otherwise the names of the referencing tables go into
 * the error message.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.@global;

namespace brinoria.contabilidad
{
	public class ConceptoConciliacion : ewMante
	{
		public ConceptoConciliacion()
		{
			this._lTodos = true;
			this._Clave = "Codigo";
			this._DataBase = "Comunes";
			this._Tabla = "Clasconcil";
			this._TituloMantenimiento = "Mantenimiento de conceptos de conciliaciones";
			this._Pantalla = "CLASCONCIL";
		}
		public override bool _Delete()
		{
			bool flag = false;
			DataTable dataTable = new DataTable();
			string str = string.Empty;
			// Two counts are joined with UNION ALL, each tagged with a readable name. Single
			// quotes in the code are doubled so the value stays inside the SQL literal.
			DB.SQLExec(string.Concat(new string[]
			{
				"SELECT COUNT(*) as concepto, 'asientos' as nombre FROM ",
				DB.SQLDatabase("ASIENTOS"),
				" WHERE conciconcep = '",
				(this._Codigo ?? "").Replace("'", "''"),
				"' UNION ALL SELECT COUNT(*) as concepto, 'cuentas contables' as nombre FROM ",
				DB.SQLDatabase("CUENTAS"),
				" WHERE concepto = '",
				(this._Codigo ?? "").Replace("'", "''"),
				"' "
			}), ref dataTable, 0, false);
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				flag = true;
			}
			else
			{
				// Only rows with a nonzero count matter. If both counts are nonzero the names are
				// joined with " y ", giving "asientos y cuentas contables".
				List<DataRow> list = dataTable.AsEnumerable().Where(y => y.Field<int>("concepto") != 0).ToList<DataRow>();
				if (list.Count<DataRow>() == 0)
				{
					flag = true;
				}
				else
				{
					for (int i = 0; i < list.Count<DataRow>(); i++)
					{
						if (!string.IsNullOrWhiteSpace(str))
						{
							str += " y ";
						}
						str += Convert.ToString(list[i]["nombre"]);
					}
				}
			}
			bool result;
			if (flag)
			{
				result = base._Delete();
			}
			else
			{
				this._Error_Message = "Este código de concepto de conciliación está asignado a " + str + ". No se puede borrar el concepto de conciliación.";
				result = flag;
			}
			return result;
		}
	}
}
