/*
 * Lists the columns one table shares between two databases and turns them into comma-separated
 * column and value lists. The constructor reads both databases' INFORMATION_SCHEMA once, and
 * _GetColumnas and _GetValores format each name through overridable hooks, so subclasses can
 * change single columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Instalador.Clases
{
public class VerificadorCampos
{
	/// <summary>
	/// Uppercase column names present with the same table, schema and name in both databases; stays
	/// empty if the query fails.
	/// </summary>
	protected List<string> _oListCampos = new List<string>();
    public VerificadorCampos(string tcDBOri, string tcDBDest, string tcTabla)
    {
        DataTable laDt = new DataTable();
        if (DB.SQLExec(string.Format("SELECT a.COLUMN_NAME FROM [{0}].INFORMATION_SCHEMA.COLUMNS a INNER JOIN [{1}].INFORMATION_SCHEMA.COLUMNS b ON a.TABLE_NAME = b.TABLE_NAME AND a.COLUMN_NAME = b.COLUMN_NAME AND a.TABLE_SCHEMA = b.TABLE_SCHEMA WHERE UPPER(a.TABLE_NAME) = '{2}' ",
			tcDBOri?.Replace("]", "]]"), tcDBDest?.Replace("]", "]]"), tcTabla.ToUpper().Replace("'", "''") ), ref laDt, 0, false))
        {
			_oListCampos = 
				(from loRow in laDt.AsEnumerable()
				select Convert.ToString(loRow["COLUMN_NAME"]).ToUpper()).ToList();
		}
	}

	public virtual string _GetColumnas(string tcAlias = "")
	{
		List<string> loCamposTmp = new List<string>();
		// Example: columns ID and NOMBRE with alias "t" give "t.ID, t.NOMBRE"; an empty list gives
		// an empty string.
		_oListCampos.ForEach(f => loCamposTmp.Add(_TratamientoEspecialColumnas(f, tcAlias)));

		return string.Join(", ", loCamposTmp);
	}

	public virtual string _GetValores(string tcAlias = "")
	{
		List<string> loCamposTmp = new List<string>();
		_oListCampos.ForEach(f => loCamposTmp.Add(_TratamientoEspecialValores(f, tcAlias)));

		return string.Join(", ", loCamposTmp);
	}
	protected string _TrataAlias(string tcAlias)
	{
		// The dot is added only when missing, so "t" and "t." both become "t.", and a blank alias
		// stays empty.
		tcAlias = tcAlias.Trim();
		if (!string.IsNullOrEmpty(tcAlias) && !tcAlias.EndsWith("."))
		{
			tcAlias += ".";
		}
		return tcAlias;
	}

	protected virtual string _TratamientoEspecialColumnas(string tcCampo, string tcAlias = "")
	{
		return $"{_TrataAlias(tcAlias)}{tcCampo}";
	}
	protected virtual string _TratamientoEspecialValores(string tcCampo, string tcAlias = "")
	{
		return $"{_TrataAlias(tcAlias)}{tcCampo}";
	}
}
}
