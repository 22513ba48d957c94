/*
 * Updates the COMPRAS row for the current serial number (_Serie) when a stock transfer or stock
 * regularisation document is added, modified or deleted. Each method reads its values from the
 * document line in _oDocLin, builds an UPDATE, appends the query from ObtenerQueryHisserie for the
 * same operation, and sends both together. Each returns the result of that single DB.SQLExec call.
 */
using System;
using System.Data.OleDb;
using System.Xml.Serialization;
using brinoria.ewbase;
using brinoria.db;
using brinoria.serie;
using brinoria.interficies;

namespace brinoria.serie
{
	public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
	{
		protected internal bool ActualizarCompras_Traspaso(eOperacionesHisserie teOperacion)
		{
			string sAlmacen = "", sAlmacenOrigen = "", sAlmacenDestino = "", _sDocumento = "", _Operacion = "";

			sAlmacenOrigen = _oDocLin._StockAlbTr._AlmacenOrigen;
			sAlmacenDestino = _oDocLin._StockAlbTr._AlmacenDestino;

			_Operacion = "TRASPASO";


			// Add and modify put the serial in the destination warehouse, and delete puts it back
			// in the origin. Any other operation value leaves sAlmacen and the description empty,
			// so ALMACEN is set to an empty string.
			switch (teOperacion)//eOperacionesHisserie
			{
				case eOperacionesHisserie.Doc_Modificar:
					sAlmacen = sAlmacenDestino;
					_sDocumento = "Traspaso del almacén " + sAlmacenOrigen + " al " + sAlmacenDestino;
					break;
				case eOperacionesHisserie.Doc_Borrar:
					sAlmacen = sAlmacenOrigen;
					_sDocumento = "Borrar traspaso del almacén " + sAlmacenOrigen + " al " + sAlmacenDestino;
					break;
				case eOperacionesHisserie.Doc_Añadir:
					sAlmacen = sAlmacenDestino;
					_sDocumento = "Traspaso del almacén " + sAlmacenOrigen + " al " + sAlmacenDestino;
					break;
			}

			// The trailing semicolon separates the UPDATE from the appended query so both run in
			// one SQLExec call.
			string Consulta = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET ALMACEN = " + DB.SQLString(sAlmacen) + ", USUARIO= " + DB.SQLString(_NombreUsuarioToLog()) + " WHERE SERIE = " + DB.SQLString(_Serie) + "; ";
			return DB.SQLExec(Consulta + ObtenerQueryHisserie(teOperacion, 0, _sDocumento, _Operacion));
		}

		protected internal bool ActualizarCompras_Albaregu(eOperacionesHisserie teOperacion)
		{
			string sConsulta = "", sEmpresa = "", _sDocumento = "", sNumero = "", _Operacion = "";

			sEmpresa = ((string)(_oDocLin._StockAlbRe._Empresa));
			sNumero = ((string)(_oDocLin._StockAlbRe._Numero));

			_Operacion = "ALBAREGU";

			DateTime FECHA = ((DateTime)(_oDocLin._StockAlbRe._Fecha));

			decimal PRECIO = ((decimal)(_oDocLin._Coste));

			switch (teOperacion)//eOperacionesHisserie
			{
				// Add and modify write the same statement. It marks the serial as written off
				// (BAJA = 'S', FBAJA = document date), records the regularisation number and date
				// as the sale, stores "ALBAREGU" as the client, sets VENTA to zero and clears the
				// technician and deposit fields.
				case eOperacionesHisserie.Doc_Añadir:
					_sDocumento = "Regularización de la serie";
					sConsulta = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET USUARIO = " + DB.SQLString(_NombreUsuarioToLog()) + ", TECNICO = '', ALB_DEPO    = '', FEC_DEPO = " + DB.SQLString(null) + ","
								+ "ALB_VENTA = " + DB.SQLString(sNumero) + ",FEC_VENTA = " + DB.SQLString(FECHA) + ",CLIENTE = " + DB.SQLString(_Operacion) + ",BAJA = " + DB.SQLString("S") + ",FBAJA = " + DB.SQLString(FECHA) + ",CODEMP = " + DB.SQLString(sEmpresa) + ",VENTA = " + DB.SQLString(0) + " WHERE SERIE = " + DB.SQLString(_Serie);
					break;
				case eOperacionesHisserie.Doc_Modificar:
					_sDocumento = "Regularización de la serie";
					sConsulta = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET USUARIO = " + DB.SQLString(_NombreUsuarioToLog()) + ", TECNICO = '', ALB_DEPO    = '', FEC_DEPO = " + DB.SQLString(null) + ","
								+ "ALB_VENTA = " + DB.SQLString(sNumero) + ",FEC_VENTA = " + DB.SQLString(FECHA) + ",CLIENTE = " + DB.SQLString(_Operacion) + ",BAJA = " + DB.SQLString("S") + ",FBAJA = " + DB.SQLString(FECHA) + ",CODEMP = " + DB.SQLString(sEmpresa) + ",VENTA = " + DB.SQLString(0) + " WHERE SERIE = " + DB.SQLString(_Serie);
					break;
				case eOperacionesHisserie.Doc_Borrar:
					_sDocumento = "Anulada regularización de la serie";
					// Delete undoes the regularisation by clearing the sale, write-off, model,
					// company and return fields. Unlike add and modify, it leaves USUARIO
					// unchanged.
					sConsulta = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  SET TECNICO = '', ALB_DEPO    = '', FEC_DEPO = " + DB.SQLString(null) + ","
								+ "ALB_VENTA = '', FEC_VENTA = " + DB.SQLString(null) + ",CLIENTE = '', MODELO = '', BAJA = '', FBAJA = " + DB.SQLString(null) + ",CODEMP = '', DEVOLUCION = '', VENTA = " + DB.SQLString(0) + " WHERE SERIE = " + DB.SQLString(_Serie);
					break;
			}
			// The UPDATE is made concatenable and ended with a newline before the appended query,
			// so both go to the database in one call.
			sConsulta = sConsulta.__ToConcatenableQuery() + Environment.NewLine;
			sConsulta += ObtenerQueryHisserie(teOperacion, 0, _sDocumento, _Operacion);
			return DB.SQLExec(sConsulta);
		}
	}
}
