/*
 * Maintenance extension that refuses to delete a document series while any record in the add-on's
 * c_servicios table still uses its letter, and sets a Spanish error message instead.
 */
using gardenix.services.Negocio.Clases;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;

namespace gardenix.services.Negocio.Mantes
{
	public class ManteExtLetrasServices : _ExtensionMante
	{
		private ewMante mantePrincipal;

		private FormMante formMante;

		public bool _No_Cert_Default;

		public ManteExtLetrasServices(IMante _mantePrincipal)
			: this()
		{
			_Mante = _mantePrincipal;
		}

		public ManteExtLetrasServices()
		{
		}

		public ManteExtLetrasServices(FormMante toForm)
			: this()
		{
			formMante = toForm;
			mantePrincipal = toForm._ewMante;
		}

		public override bool _Delete()
		{
			bool flag = true;
			// The check runs only in the Before phase; in any other phase the method returns true.
			if (_eBeforeAfter == TipoExecute.Before)
			{
				// Single quotes are doubled because the code is spliced into the SQL text, and a
				// null code becomes an empty string.
				string letra = (_Mante._Codigo ?? string.Empty).Replace("'", "''");
				string sql = $"Select letra from {DB.SQLDatabase(SERVICES._NombreAddOn, "c_servicios")} where letra = '{letra}'";
				DataTable tbConsulta = new DataTable();
				// If the query fails or finds no row, deletion is allowed.
				if (DB.SQLExec(sql, ref tbConsulta) && tbConsulta.Rows.Count > 0)
				{
					_Error_Message = $"No se puede borrar la serie de documentos. {Environment.NewLine}Existe algún documento de Servicios en el que se está usando esta serie.";
					return false;
				}
			}
			return flag;
		}
	}
}
