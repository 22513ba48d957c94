/*
 * Builds SQL text for the GESTION database's VENSER table on behalf of a serie document: an UPDATE
 * that re-keys rows when the document's company, number or letter changes, and a subquery giving
 * the next NUMERO for the current document line. Both trim and left-pad the document number to 10
 * characters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.serie;

public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
{
	protected virtual string ObtenerQueryVenser(eOperacionesVenser teOperacion, string tcSerie, ewCampo toEmpresa, ewCampo toNumero, ewCampo toLetra)
	{
		string tcQuery = "";
		if (teOperacion == eOperacionesVenser.Cambiar_Documento)
		{
			// Old field values find the rows in WHERE and new values go in SET. Serie and the
			// Modelo flag narrow the match.
			tcQuery = "UPDATE " + DB.SQLDatabase("GESTION", "VENSER") + "  SET EMPRESA = " + DB.SQLString(toEmpresa._NewVal.ToString()) + ", ALBARAN = " + DB.SQLString(toNumero._NewVal.ToString().TrimEnd().PadLeft(10)) + ", LETRA = " + DB.SQLString(toLetra._NewVal.ToString()) + " WHERE EMPRESA = " + DB.SQLString(toEmpresa._OldVal.ToString()) + " AND ALBARAN = " + DB.SQLString(toNumero._OldVal.ToString().TrimEnd().PadLeft(10)) + " AND SERIE = " + DB.SQLString(tcSerie) + " AND LETRA = " + DB.SQLString(toLetra._OldVal.ToString()) + " AND MODELO = " + (_Modelo ? DB.SQLTrue() : DB.SQLFalse());
		}
		return tcQuery.__ToConcatenableQuery();
	}

	protected virtual string ObtenerQuery_Numero_Venser()
	{
		// COALESCE gives 1 when the line has no rows, otherwise the highest NUMERO plus one. For
		// example, 7 becomes "    8" through STR width 5.
		return " (SELECT STR(COALESCE(MAX(VENSERNUM.NUMERO) + 1,1),5) AS NUMERO FROM " + DB.SQLDatabase("GESTION", "VENSER") + " VENSERNUM WHERE VENSERNUM.EMPRESA = " + DB.SQLString(_oDocLin._Empresa) + " AND VENSERNUM.ALBARAN  = " + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND VENSERNUM.LETRA   = " + DB.SQLString(_oDocLin._Letra) + " AND VENSERNUM.LINEA   = " + DB.SQLString(_oDocLin._LineaReal) + ") ";
	}
}
