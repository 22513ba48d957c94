/*
 * Writes lot rows for a sales document line into the LTALBVE table of the LOTES database, using
 * the current line (_oDocLin), the lot detail passed in and the instance period (_cPeriodo). When
 * the restriction dictionary has exactly five entries, rows matching those filters and the line's
 * size, colour, lot and location are looked up first, and offsetting rows with negated quantities
 * are inserted. Otherwise the lot detail is inserted as given. In both paths the CREATED column is
 * written only when _dOldCreated is not DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;

using brinoria.db;
using brinoria.interficies;
#region { Descripcion } 
/*
 * Clase herederada de Lote, que no es mas que un Lote vinculado a documento de Venta
 */
#endregion
namespace brinoria.lote.Clases
{
    public partial class LoteDocVenta : Lote, IVentasExtendidas, ILinVenDetOperable, IAddons
    {
        /// <summary>
        /// Picks one of two insert paths depending on _oRestricciones, and runs each statement
        /// directly through DB.SQLExec.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo) 
        {
			string cSQL = String.Empty;
			string cPeriodo = String.Empty;
            // The offsetting path runs only when _oRestricciones is a string dictionary holding
            // exactly five keys; any other count, a null or another type falls through to the
            // plain insert below.
            if (_oRestricciones is IDictionary<string, string> && ((IDictionary<string, string>)_oRestricciones).Count == 5)
            {
				// Each known key that is present adds one AND clause; a missing key adds nothing,
				// so that column is not filtered.
				string _cSQL_Restricciones_=String.Empty;
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Empresa"))				
				{
					_cSQL_Restricciones_=_cSQL_Restricciones_ + " AND EMPRESA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Empresa"]);
				}
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Numero"))				
				{
					_cSQL_Restricciones_=_cSQL_Restricciones_ + " AND NUMERO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Numero"]);
				}
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Letra"))				
				{
					_cSQL_Restricciones_=_cSQL_Restricciones_ + " AND LETRA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Letra"]);
				}
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Linia"))				
				{
					_cSQL_Restricciones_=_cSQL_Restricciones_ + " AND LINIA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Linia"]);
				}
				// The period filter is always applied: the "Periodo" value wins when present,
				// otherwise the instance's _cPeriodo is used.
				if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Periodo"))				
				{
					cPeriodo=cPeriodo + " AND PERIODO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Periodo"]);
				}
				else
				{
					cPeriodo=cPeriodo + " AND PERIODO = " + DB.SQLString(_cPeriodo);
				}
                
                DataTable oDt = new DataTable();
                // "WHERE 1 = 1" lets every optional clause start with AND, including an empty
                // restriction string.
                cSQL = " SELECT *" +
                       " FROM " + DB.SQLDatabase("LOTES", "LTALBVE") + "  " +
                       " WHERE 1 = 1 " + _cSQL_Restricciones_ + cPeriodo +
                       " AND TALLA      = " + DB.SQLString(_oDocLin._Talla) + 
                       " AND COLOR      = " + DB.SQLString(_oDocLin._Color) + 
                       " AND LOTE       = " + DB.SQLString(toDetCodigo._Codigo) + 
                       " AND UBICA      = " + DB.SQLString(toDetCodigo._Ubicacion);

				DB.SQLExec(cSQL,ref oDt);

                Decimal nUnidadesAcumuladas = oDt.AsEnumerable().Sum(lin => lin.Field<Decimal>("unidades"));
                Decimal nPesoAcumuladas = oDt.AsEnumerable().Sum(lin => lin.Field<Decimal>("peso"));
                // With no matching row nothing at all is inserted on this path.
                if (oDt.Rows.Count > 0)
                {
                    string cRandomIns = String.Empty;
                    foreach (DataRow myRow in oDt.Rows)
                    {
                        // Each inserted row gets its own ASI value from _Random_Asi(20, '0')
                        // instead of the one carried by toDetCodigo.
                        cRandomIns = brinoria.functions.FUNCTIONS._Random_Asi(20, '0');
                        // One row is inserted per matching row found, and the values come from
                        // toDetCodigo and _oDocLin, not from the found row. Units and weight are
                        // negated: a detail of 3 units and 1.5 weight is stored as -3 and -1.5.
                        // PERIODO is always _cPeriodo here, even when the filter used a "Periodo"
                        // key.
                        cSQL = " INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBVE") +
                        "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" +
                        ((_dOldCreated == DateTime.MinValue ? "" : ",CREATED")) + ") VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " +
                        DB.SQLString(_oDocLin._Letra) + ", " + DB.SQLString(_oDocLin._Numero) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " + 
                        DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades*-1 ) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " + 
                        DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso*-1) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + 
                        DB.SQLString(_oDocLin._Color) + ", " + DB.SQLString(cRandomIns) + 
                        ((_dOldCreated == DateTime.MinValue ? "" : ("," + DB.SQLString(_dOldCreated)))) + ") ";

                        DB.SQLExec(cSQL);
                    }
                }
            }
            else
            {
                // Plain path: units, weight and ASI are stored exactly as held in toDetCodigo,
                // with no lookup first.
                cSQL = " INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBVE") +
                "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI" +
                ((_dOldCreated == DateTime.MinValue ? "" : ",CREATED")) + ") VALUES (" + DB.SQLString(_oDocLin._Empresa) + ", " +
                DB.SQLString(_oDocLin._Letra) + ", " + DB.SQLString(_oDocLin._Numero) + ", " + DB.SQLString(_oDocLin._Fecha) + ", " + DB.SQLString(_oDocLin._Articulo) + ", " + DB.SQLString(_oDocLin._LineaReal) + ", " + 
                DB.SQLString(toDetCodigo._Codigo) + ", " + DB.SQLString(toDetCodigo._Unidades) + ", " + DB.SQLString(_cPeriodo) + ", " + DB.SQLString(_oDocLin._Almacen) + ", " + 
                DB.SQLString(toDetCodigo._Caducidad) + ", " + DB.SQLString(toDetCodigo._Ubicacion) + ", " + DB.SQLString(DateTime.Now) + ", " + DB.SQLString(toDetCodigo._Peso) + ", " + DB.SQLString(_oDocLin._Talla) + ", " + 
                DB.SQLString(_oDocLin._Color) + ", " + DB.SQLString(toDetCodigo._Asi) + " " + 
                ((_dOldCreated == DateTime.MinValue ? "" : ("," + DB.SQLString(_dOldCreated)))) + ") ";                                 
                DB.SQLExec(cSQL);
            }
        }
		
	}
}
