/*
 * Writes one lot row of a stock transfer document line to the LTALBTR table of the LOTES database,
 * taking document fields from _oDocLin and lot fields from the detail passed in.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.lote;

using System.Data.SqlClient;
using CallaBex.ERP;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace brinoria.lote.Clases
{
	/// <summary>
	/// Stock en lote para albaranes de traspaso
	/// </summary>
	public partial class LoteDocStockTraspaso : Lote, IStockExt, ILinVenDetOperable
	{
        /// <summary>
        /// Receives one lot detail and inserts a single row for it.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
			// Source and destination location both take the detail's _Ubicacion, and FECHA2 takes
			// the current time. The CREATED column and its _dOldCreated value are added together,
			// only when it is not DateTime.MinValue, so column and value counts stay equal.
			string alb = "INSERT INTO " + DB.SQLDatabase("LOTES", "LTALBTR") +
							"  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMORIG,ALMDEST,CADUCIDAD,UBIORIG,UBIDEST,FECHA2,PESO,TALLA,COLOR,ASI" 
							+ ((_dOldCreated == DateTime.MinValue)? "" : ",CREATED") 
							+ ") VALUES (" 
							+ DB.SQLString(_oDocLin._Empresa) + ", " 
							+ DB.SQLString(_oDocLin._Numero) + ", "
							+ DB.SQLString(_oDocLin._Fecha) + ", " 
							+ DB.SQLString(_oDocLin._Articulo) + ", "
							+ DB.SQLString(_oDocLin._LineaReal) + ", " 
							+ DB.SQLString(toDetCodigo._Codigo) + ", "
							+ DB.SQLString(toDetCodigo._Unidades) + ", "
							+ DB.SQLString(_cPeriodo) + ", " 
							+ DB.SQLString(_oDocLin._Almacen) + ", " 
							+ DB.SQLString(_oDocLin._AlmacenDestino) + ", "
							+ DB.SQLString(toDetCodigo._Caducidad) + ", "
							+ DB.SQLString(toDetCodigo._Ubicacion) + ", "
							+ DB.SQLString(toDetCodigo._Ubicacion) + ", "
							+ DB.SQLString(DateTime.Now) + ", "
							+ DB.SQLString(toDetCodigo._Peso) + ", " 
							+ DB.SQLString(_oDocLin._Talla) + ", " 
							+ DB.SQLString(_oDocLin._Color) + ", "
							+ DB.SQLString(toDetCodigo._Asi) + " "
							+ ((_dOldCreated == DateTime.MinValue) ? "" : ", " + DB.SQLString(_dOldCreated)) 
							+ ") ";
			// Runs the statement and ignores any result.
			DB.SQLExec(alb);
		}
    }
}
