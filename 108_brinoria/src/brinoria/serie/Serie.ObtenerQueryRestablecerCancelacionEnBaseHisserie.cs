/*
 * Builds, for a serial whose document line is being cancelled, the SQL batch that puts its COMPRAS
 * row back to the state of the newest earlier history entry in HISSERIE. The method reads that
 * entry, derives a history type and text from the runtime type of _Lineas, and writes into the ref
 * argument an UPDATE of COMPRAS, followed by the ignore flagging of the cancelled entries and a
 * new history insert. Only the SELECT runs here; the writes come back as text for the caller, with
 * true, or false and the argument left as it was.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.interficies;
using velnetor;
using brinoria.db;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using Microsoft.VisualBasic;
using System.Runtime.ExceptionServices;

namespace brinoria.serie
{
	public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
	{

		/// <summary>
		/// Returns true only when a previous 'A' or 'B' entry exists and its document type is one
		/// handled below; tcDefaultQueryOperation is assigned only on those paths.
		/// </summary>
		internal bool ObtenerQuery_RestablecerCancelacionEnBaseHisserie(ref string tcDefaultQueryOperation)
		{
			// Filled by DB.SQLExec with at most one row, since the query uses TOP(1).
			DataTable loTabla = new DataTable();
			var lcNumeroLinea = ObtenerNumeroDeLaLinea(_oDocLin);

			// A blank or null letter becomes two spaces, so the number keeps a fixed two-character
			// suffix; a set letter is trimmed first.
			var lcLetra = (string.IsNullOrWhiteSpace(_oDocLin._Letra) == false ? _oDocLin._Letra.ToString().Trim() : "  ");

			// The document number that HISSERIE rows of the cancelled line carry; for example, a
			// line number "A001" and letter "B" give "A001B".
			string lcNumero = lcNumeroLinea + lcLetra;

			string lcConsulta = "";

            // Flags as ignored up to 20 of the newest unignored rows for this serial and document
            // number; it is only added to the returned statements when a restore is built. The
            // join is on SERIE, NUMERO, ALMACEN and FECHA, so every row sharing one of those dates
            // is flagged too, not only the top 20.
            string lcQueryIgnorar = "UPDATE A SET A.IGNORAR = CAST(1 as BIT)  FROM "+DB.SQLDatabase("COMUNES", "HISSERIE") + " A INNER JOIN (SELECT TOP(20) SERIE, DOCUMENTO, NUMERO, CUENTA, MOVIMIENTO, OBSERVA, EMPRESA, FECHA, HORA, FECHA + CAST(HORA AS DATETIME) FECHAHORA, COSTE, PRECIO, ALMACEN  FROM "+DB.SQLDatabase("COMUNES", "HISSERIE")+ " WHERE serie = " + brinoria.db.DB.SQLString(this._Codigo) + " AND NUMERO = "+ brinoria.db.DB.SQLString(lcNumero) + " AND IGNORAR = 0 ORDER BY SERIE, FECHAHORA DESC, OBSERVA DESC) B ON A.SERIE = b.SERIE and a.NUMERO = b.NUMERO and a.ALMACEN = b.ALMACEN and a.FECHA = b.FECHA ;";

            // Reads the newest remaining 'A' or 'B' entry for the serial under any document
            // number, skipping the rows that the UPDATE above would flag. That entry is the state
            // to restore. OBSERVA DESC breaks ties between entries with the same date and time.
            lcConsulta = "SELECT * FROM (SELECT TOP(1) SERIE, DOCUMENTO, NUMERO, CUENTA, MOVIMIENTO, OBSERVA, EMPRESA, FECHA + CAST(HORA AS DATETIME) FECHAHORA, COSTE, PRECIO  FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " H  WHERE serie = " + DB.SQLString(this._Codigo) + " AND (MOVIMIENTO = 'B' OR MOVIMIENTO = 'A') AND IGNORAR = 0 AND NOT EXISTS (SELECT 1 FROM (SELECT TOP(20) SERIE, NUMERO, ALMACEN, FECHA, FECHA + CAST(HORA AS DATETIME) FECHAHORA, OBSERVA FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " WHERE serie = " + brinoria.db.DB.SQLString(this._Codigo) + " AND NUMERO = " + brinoria.db.DB.SQLString(lcNumero) + " AND IGNORAR = 0 ORDER BY SERIE, FECHAHORA DESC, OBSERVA DESC) B WHERE H.SERIE = B.SERIE and H.NUMERO = B.NUMERO and H.ALMACEN = B.ALMACEN and H.FECHA = B.FECHA)  ORDER BY SERIE, FECHAHORA DESC, OBSERVA DESC ) OPERACIONES ";

            // When no row comes back the method returns false and nothing is flagged.
            if (DB.SQLExec(lcConsulta, ref loTabla) && loTabla.Rows.Count > 0)
			{
				// Number, document and movement are right-trimmed because they are compared with
				// literals or reused in SQL below; empresa and cuenta are used as read.
				string lcNumeroAnterior = loTabla.Rows[0]["NUMERO"].ToString().TrimEnd();

				string lcDocumentoAnterior = loTabla.Rows[0]["DOCUMENTO"].ToString().TrimEnd();

				string lcMovimientoAnterior = loTabla.Rows[0]["MOVIMIENTO"].ToString().TrimEnd();

				string lcEmpresa = loTabla.Rows[0]["empresa"].ToString();

                string lcCuenta = loTabla.Rows[0]["CUENTA"].ToString();

				decimal lnCosteAnterior = Convert.ToDecimal(loTabla.Rows[0]["COSTE"]);

				decimal lnPrecioAnterior = Convert.ToDecimal(loTabla.Rows[0]["PRECIO"]);

				// FECHAHORA is the date plus time computed in the query, used below as the
				// restored sale, deposit and removal date.
				DateTime lcfechaAnterior = Convert.ToDateTime(loTabla.Rows[0]["FECHAHORA"]);

                // Both stay empty when _Lineas matches none of the types below. The checks are
                // separate ifs, so a later match overrides an earlier one, and the nested deposit
                // checks override the sale or purchase values set just before them.
                string lctipoPr = "";

                string lcTipoHistorico = "";

				if (_Lineas is velnetor.StockInventario.ArticuloStockInventario)
				{
					lctipoPr = "inventario";
					lcTipoHistorico = "REGULARI";
				}

				if (_Lineas is velnetor.StockINI.ArticuloStockINI)
				{
					lctipoPr = "stock inicial";
                    lcTipoHistorico = "INICIAL";
                }

				if (_Lineas is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari)
				{
					lctipoPr = "albarán de regularización";
					lcTipoHistorico = "ALBAREGU";
                }

				if (_Lineas is Docsven.obveVanLin)
				{
					lctipoPr = "documento de venta";
                    lcTipoHistorico = "VENTA";

	                if (_Lineas is obveVanLinDEPOSITO)
	                {
						lctipoPr = "depósito de venta";
	                    lcTipoHistorico = "DEPOSITO";
	                }
                }

                if (_Lineas is DocsCompra.ewDocCompraLin)
				{
					lctipoPr = "documento de compra";
                    lcTipoHistorico = "COMPRA";

	                if (_Lineas is ewDocCompraLinDEPOSITO)
	                {
						lctipoPr = "depósito de compra";
	                    lcTipoHistorico = "DEPCOM";
	                }
                }

				// For example, cancelling a sale line whose previous entry was a purchase gives
				// "Cancelar documento de venta, restituir COMPRA".
				var lcObserva = "Cancelar " + lctipoPr + ", restituir " + lcDocumentoAnterior;

				// The ignore flagging and the new history entry, which repeats the previous movement
				// letter, takes the current cost and uses a price of 0.
				var lcQueryHisserie = lcQueryIgnorar + QueryInsertarHisserie(lcTipoHistorico, lcMovimientoAnterior, _Coste(), 0, lcObserva).__ToConcatenableQuery();

				// Movement 'A' puts the serial back in stock: BAJA and its date are cleared along
				// with all sale and deposit data, and only the owner columns depend on the
				// previous document.
				if(lcMovimientoAnterior == "A")
				{
					// Any other document with movement 'A' falls through to return false.
					if(lcDocumentoAnterior == "COMPRA" || lcDocumentoAnterior == "DEPCOM" || lcDocumentoAnterior == "REGULARI"
						|| lcDocumentoAnterior == "PRODUCCION" || lcDocumentoAnterior == "TRANSFORMA"
						|| lcDocumentoAnterior == "INICIAL" || lcDocumentoAnterior == "DEPOSITO" || lcDocumentoAnterior == "VENTA" || lcDocumentoAnterior=="SERVICEMATERIAL")
					{
						// The SET list ends with a comma, so each branch below must append at
						// least one column.
						tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = '', FBAJA = null, VENTA = 0, ALB_VENTA = '', FEC_VENTA = null, ALB_DEPO = '', FEC_DEPO = null, CODEMP = '', ";
						// Regularisation and initial stock have no supplier; the EMPRESA column
						// records the origin instead.
						if (lcDocumentoAnterior == "REGULARI")
						{
							tcDefaultQueryOperation = tcDefaultQueryOperation + "  EMPRESA = 'REGULARI', PROVEEDOR = '' ";
						} else if (lcDocumentoAnterior == "INICIAL"){
							tcDefaultQueryOperation = tcDefaultQueryOperation + "  EMPRESA = 'INICIAL', PROVEEDOR = '' ";
						} else if (lcDocumentoAnterior == "PRODUCCION" || lcDocumentoAnterior == "TRANSFORMA")
						{
							tcDefaultQueryOperation = tcDefaultQueryOperation + " PROVEEDOR = '', CLIENTE = '' ";
						} else if (lcDocumentoAnterior == "DEPOSITO" || lcDocumentoAnterior == "VENTA" || lcDocumentoAnterior == "SERVICEMATERIAL")
						{
							tcDefaultQueryOperation = tcDefaultQueryOperation + "CLIENTE = " + DB.SQLString(lcCuenta);
						}else
						{
							// Reached for COMPRA and DEPCOM, where the previous entry's account is
							// the supplier.
							tcDefaultQueryOperation = tcDefaultQueryOperation + "PROVEEDOR = " + DB.SQLString(lcCuenta);
						}

						// The WHERE matches on the serial code alone, so every COMPRAS row with
						// that serial is updated.
						tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(this._Codigo) + "; ";


						// The COMPRAS update comes first, then the ignore flagging and the history
						// insert.
						tcDefaultQueryOperation = tcDefaultQueryOperation.__ToConcatenableQuery() + lcQueryHisserie;

						return true;
					}
				} else
				{
					// Here the movement is 'B', the only other value the query returns, so the
					// serial stays removed (BAJA = 'S') and the removal data of the previous
					// document is written back.
					if (lcDocumentoAnterior == "VENTA")
					{
						// ALB_VENTA takes the previous entry's number, lcNumeroAnterior. FEC_VENTA and FBAJA take
						// the previous entry's date plus time.
						tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = " + DB.SQLString(lcNumeroAnterior) + ", FEC_VENTA = " + DB.SQLString(lcfechaAnterior) + ", CLIENTE = " + DB.SQLString(lcCuenta) + ", CODEMP = " + DB.SQLString(lcEmpresa) + ", FBAJA = " + DB.SQLString(lcfechaAnterior);
						tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(this._Codigo) + "; ";

						tcDefaultQueryOperation = tcDefaultQueryOperation.__ToConcatenableQuery() + lcQueryHisserie;

						return true;
					} else if (lcDocumentoAnterior == "DEPOSITO")
					{
						// Restores a deposit: DEPOSITO is set to 'D' and the deposit number and
						// date take the previous entry's values, while the sale fields are
						// cleared.
						tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_VENTA = '', FEC_VENTA = null, DEPOSITO = 'D', ALB_DEPO = " + DB.SQLString(lcNumeroAnterior) + ", FEC_DEPO = " + DB.SQLString(lcfechaAnterior) + ", CLIENTE = " + DB.SQLString(lcCuenta) + ", CODEMP = " + DB.SQLString(lcEmpresa) + ", FBAJA = " + DB.SQLString(lcfechaAnterior);
						tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(this._Codigo) + "; ";

						tcDefaultQueryOperation = tcDefaultQueryOperation.__ToConcatenableQuery() + lcQueryHisserie;

						return true;
					} else if (lcDocumentoAnterior == "REGULARI") { 
						// Regularisation removal keeps no client or company; only the removal date
						// from the previous entry and EMPRESA = 'REGULARI' are set.
						tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = '', FEC_VENTA = null, CLIENTE = '', CODEMP = '', FBAJA = " + DB.SQLString(lcfechaAnterior) +", EMPRESA = 'REGULARI' ";
						tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(this._Codigo) + "; ";

						tcDefaultQueryOperation = tcDefaultQueryOperation.__ToConcatenableQuery() + lcQueryHisserie;

						return true;
					}
					else if (lcDocumentoAnterior == "INICIAL")
					{
						// Same as the regularisation case, but EMPRESA is set to 'INICIAL'.
						tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = '', FEC_VENTA = null, CLIENTE = '', CODEMP = '', FBAJA = " + DB.SQLString(lcfechaAnterior) +", EMPRESA = 'INICIAL' ";
						tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(this._Codigo) + "; ";

						tcDefaultQueryOperation = tcDefaultQueryOperation.__ToConcatenableQuery() + lcQueryHisserie;

						return true;
					}
					else if (lcDocumentoAnterior == "SERVICEMATERIAL")
					{
						// Written like a sale, with the number, date, client and company of the
						// previous entry, and EMPRESA is also set to 'INICIAL'.
						tcDefaultQueryOperation = "UPDATE " + DB.SQLDatabase("COMUNES", "COMPRAS") + " SET BAJA = 'S', VENTA = 0, ALB_DEPO = '', FEC_DEPO = null, ALB_VENTA = "+ DB.SQLString(lcNumeroAnterior) +", FEC_VENTA = " + DB.SQLString(lcfechaAnterior)+ ", CLIENTE = " + DB.SQLString(lcCuenta) +", CODEMP = " + DB.SQLString(lcEmpresa) +", FBAJA = " + DB.SQLString(lcfechaAnterior) +", EMPRESA = 'INICIAL' ";
						tcDefaultQueryOperation = tcDefaultQueryOperation + " WHERE SERIE = " + DB.SQLString(this._Codigo) + "; ";

						tcDefaultQueryOperation = tcDefaultQueryOperation.__ToConcatenableQuery() + lcQueryHisserie;

						return true;
					}
				}
			}

			// Reached when no previous entry exists or its document type has no branch above; no
			// query is returned and nothing is flagged.
			return false;
		}

	}

}
