/*
 * Turns a new cost into silent-update entries for three cost fields, and loads one stock line's
 * lot breakdown (code, units, weight) from the LTSTINI lots table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using System.Linq.Expressions;
using brinoria.db;
using brinoria.ewbase;
using brinoria.lote;
using brinoria.lote.Clases;
using brinoria.interficies;
using brinoria.reports;
using CallaBex.ERP.SEPA;
namespace brinoria.lote.Clases
{
	public partial class LoteDocStockINI : Lote, IStockExt, ILinVenDetOperable
	{
		#region Flow Directed Methods

		protected override void _Preparar_UpdateSilent_Coste(decimal tnValor, ref Dictionary<string,object> toDic)
		{
			ewCampo loField = new ewCampo();
			loField._OldVal = _oDocLin._Coste;
			loField._NewVal = tnValor;

			// One ewCampo, holding the document line's old cost and the new value, is shared by
			// all three keys; Add throws if toDic already has any of them.
			toDic.Add("_nPMStock", loField);
			toDic.Add("_nPMCompra", loField);
			toDic.Add("_nUltimoCoste", loField);
		}

		public bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados)
		{
			string lcSQL = String.Empty;

			// Rows match the line's company, warehouse, date and real line number; LOTE is
			// returned as CODIGO.
			lcSQL = "SELECT LOTE AS CODIGO, UNIDADES, PESO FROM "
				  +  DB.SQLDatabase("LOTES", "LTSTINI")
				  + " WHERE EMPRESA = "    + DB.SQLString(toLinea._Empresa,    0, ' ')
				  + " AND ALMACEN  = "     + DB.SQLString(toLinea._Almacen,    0, ' ')
				  + " AND FECHA = "        + DB.SQLString(toLinea._Fecha,      0, ' ')
				  + " AND LINIA    = "     + DB.SQLString(toLinea._LineaReal,  0, ' ');
			
			// The boolean from DB.SQLExec goes straight back to the caller.
			return DB.SQLExec(lcSQL, ref tdtResultados);
		}
		#endregion

	}

}
