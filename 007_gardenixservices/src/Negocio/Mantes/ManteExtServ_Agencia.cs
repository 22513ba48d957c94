/*
 * Maintenance extension that blocks deleting an agency while any C_SERVICIOS record in the
 * SERVICES database names it as AGEN_IN or AGEN_OUT. Both constructors set the same table,
 * database and key, and _Delete puts the blocking service number in its error message.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;

namespace gardenix.services.Negocio.Mantes
{
	public class ManteExtServ_Agencia : _ExtensionMante
	{
		private ewMante _ewMante;

		private FormMante _oFormMante;

		private const string tabla = "C_SERVICIOS";

		private const string dataBase = "SERVICES";

		private const string clave = "AGENCIA";

		public services _oservices;

		private string _cAgencia;

		public string _Agencia
		{
			get
			{
				return _cAgencia;
			}
			set
			{
				_cAgencia = value;
			}
		}

		public ManteExtServ_Agencia()
		{
			_Tabla = "C_SERVICIOS";
			_DataBase = "SERVICES";
			_Clave = "AGENCIA";
		}

		public ManteExtServ_Agencia(FormMante toForm)
		{
			_oFormMante = toForm;
			_ewMante = toForm._ewMante;
			_Tabla = "C_SERVICIOS";
			_DataBase = "SERVICES";
			_Clave = "AGENCIA";
		}

		public override bool _Delete()
		{
			bool flag = true;
			string text = string.Empty;
			if (flag && _eBeforeAfter == TipoExecute.Before)
			{
				DataTable tbRegistros = new DataTable();
				string cAgencia = (_Mante._Codigo ?? string.Empty).Replace("'", "''");
				// An aggregate query without GROUP BY returns a single row. For example, an agency
				// used by services 12 and 40 yields registros 2 and a max of 40.
				DB.SQLExec("Select count(*) as registros, max(numero) FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " WHERE AGEN_IN = '" + cAgencia + "' OR AGEN_OUT = '" + cAgencia + "'", ref tbRegistros);
				if (tbRegistros == null || tbRegistros.Rows.Count == 0)
				{
					flag = true;
				}
				else
				{
					// Keeping only rows with a non-zero count leaves at most one row, so the text
					// holds the highest matching number rather than a list.
					List<DataRow> list = (from x in tbRegistros.AsEnumerable()
					where x.Field<int>("registros") != 0
					select x).ToList();
					if (list.Count() == 0)
					{
						flag = true;
					}
					else
					{
						for (int i = 0; i < list.Count(); i++)
						{
							if (!string.IsNullOrWhiteSpace(text))
							{
								text += " y ";
							}
							text += Convert.ToString(list[i][1]);
							flag = false;
						}
					}
				}
			}
			// The message is set only when a match was found; in any other phase flag stays true.
			if (!flag)
			{
				_Error_Message = "Esta agencia está asignada al servicio número " + text.Trim() + ". No se puede borrar la agencia.";
			}
			return flag;
		}
	}
}
