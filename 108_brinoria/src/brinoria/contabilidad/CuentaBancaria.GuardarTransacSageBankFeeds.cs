/*
 * Imports Sage Bank Feeds transactions into the company's reconciliation table (gestion concilia)
 * for this bank account. The method first checks that the account has a treasury ledger account
 * and that the dynamic payload has the expected shape. It then walks each transaction: it builds a
 * concept text, splits the signed amount into debit and credit, and inserts a new row or updates
 * the existing one matched by bcidtrans. After each successful write it advances the account's
 * download-tracking fields and saves them with _Save. Problems are collected as rows in the out
 * error table instead of being thrown.
 */
using Microsoft.VisualBasic;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
	/// <summary>	Clase CuentaBancaria	</summary>
	public partial class CuentaBancaria : ewMante, IDatosContacto
	{
		
		/// <summary>
		/// Returns false only when an early check fails or an exception is caught. Per-transaction
		/// database failures and skipped duplicates become rows in tdtErrores while the method
		/// still returns true. With tlSoloTransaccNuevas left true, transactions already stored are
		/// skipped rather than updated.
		/// </summary>
		public bool GuardarTransacSageBankFeeds(dynamic toBcEsTransactions, out DataTable tdtErrores, bool tlSoloTransaccNuevas = true, ewprogressbar toewProgressbar = null)
		{
			bool tlReturn = false;
			bool tlSave = false;
			DateTime ldFecha = DateTime.Now;
			double lnDebe = 0;
			double lnHaber = 0;
			double lnImporte = 0;
			string lcConcepto = "";
			string lcReferencia = "";
			// Written into concepcomu on inserts only; the update branch leaves that column as it
			// was.
			string lcEstado = "99";
			int lnNextLinea = 0;
			int lnTransacionId = 0;
			DataTable ldt = new DataTable();
			DataTable ldt2 = new DataTable();

			
			_Error_Message = "";
			
			// The error table is built before any check so the caller gets one even on an early
			// return.
			tdtErrores = new DataTable();
			tdtErrores.Columns.Add("trid", typeof(int));
			tdtErrores.Columns.Add("trfecha", typeof(System.DateTime));
			tdtErrores.Columns.Add("trimporte", typeof(double));
			tdtErrores.Columns.Add("trconcepto", typeof(string));
			tdtErrores.Columns.Add("error", typeof(string));
			
			if (String.IsNullOrWhiteSpace(this._Cuenta))
			{
                _Error_Message = "La cuenta bancaria no tiene declarada la cuenta contable de tesoreria respectiva, no se puede actualizar los datos de transacciones en la tabla GESTION!CONCILIA. ";
				AgregarRegistroError(tdtErrores, 0, DateTime.Today, 0, "", _Error_Message);
                return false;
			}
			
			// These checks sit outside the try block, so an exception while evaluating them goes
			// straight to the caller instead of into tdtErrores.
			if (toBcEsTransactions == null || toBcEsTransactions.bankTransactionList == null || toBcEsTransactions.bankTransactionList.total == null || toBcEsTransactions.bankTransactionList.transactions == null) {
				_Error_Message = "El objeto de transacciones recibido no está declarado o no tiene el formato correcto.";
				AgregarRegistroError(tdtErrores, 0, DateTime.Today, 0, "", _Error_Message);
                return false;
			}
			
			if (toBcEsTransactions.bankTransactionList.total <= 0) {
				_Error_Message = "El objeto de transacciones recibido no tiene ninguna transacción.";
				AgregarRegistroError(tdtErrores, 0, DateTime.Today, 0, "", _Error_Message);
                return false;
			}
			
			if ((toewProgressbar != null)) {
				toewProgressbar.Minimum = 0;
				toewProgressbar.Maximum = toBcEsTransactions.bankTransactionList.total;
				toewProgressbar.Step = 1;
				toewProgressbar.Value = 0;
			}
			
			try {
			
			    bool llActualiz = false;
			    foreach (var transaction in toBcEsTransactions.bankTransactionList.transactions)
			    {
					if (toewProgressbar != null)
					{
						toewProgressbar.Value = toewProgressbar.Value + 1;
					}
			        if ((transaction != null)) {
						lnTransacionId = transaction.transactionId;
						ldFecha = transaction.datePosted.Date;
						// Each non-blank part is trimmed and followed by a space, except
						// narrative2. For example, name "PAGO", a blank extendedName, narrative1
						// "REF 12" and a null narrative2 give "PAGO REF 12 ". transactionNarrative
						// is used only when all four parts are blank.
						lcConcepto = (string.IsNullOrWhiteSpace(transaction.name) ? "" : transaction.name.Trim() + " ");
						lcConcepto += (string.IsNullOrWhiteSpace(transaction.extendedName) ? "" : transaction.extendedName.Trim() + " ");
						lcConcepto += (string.IsNullOrWhiteSpace(transaction.narrative1) ? "" : transaction.narrative1.Trim() + " ");
						lcConcepto += (string.IsNullOrWhiteSpace(transaction.narrative2) ? "" : transaction.narrative2.Trim());
						if (string.IsNullOrWhiteSpace(lcConcepto)) {
							lcConcepto = (string.IsNullOrWhiteSpace(transaction.transactionNarrative) ? "" : transaction.transactionNarrative.Trim());
						}
						lnImporte = transaction.transactionAmount;
						if (string.IsNullOrWhiteSpace(transaction.referenceNumber)) {
							lcReferencia = "";
						} else {
							lcReferencia = transaction.referenceNumber;
						}
						
						// A signed amount of -25.5 gives debe 0 and haber 25.5. An amount of 40
						// gives debe 40 and haber 0. Zero leaves both at 0.
						lnDebe = lnImporte > 0 ? lnImporte : 0;
						lnHaber = lnImporte < 0 ? lnImporte * -1: 0;
						
						// The full transaction object is kept as JSON in bcobjtrans, alongside the
						// extracted columns.
						var lcTransactionJson = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(transaction);	// Serializacion es una funcion  que genera un objeto json a partir de la estructura actual.
						
						ldt.Clear();
						// A transaction counts as already stored when its id matches for the same
						// company and account.
						tlReturn = DB.SQLExec("select linia, bcidtrans from " + DB.SQLDatabase("gestion", "concilia") + " where  empresa" + "=" + DB.SQLString(_cEmpresa) + " and cuenta" + "=" + DB.SQLString(this._Cuenta) + " and bcidtrans" + "=" + lnTransacionId.ToString().Trim(), ref ldt);
						if (tlReturn) {
							if (ldt.Rows.Count == 0) {
								// linia is numbered across the whole company, not per account. A
								// stored maximum of 57 gives 58, and an empty table or a null
								// maximum gives 1.
								tlReturn = DB.SQLExec("select max(linia) as  maxlinia from " + DB.SQLDatabase("gestion", "concilia") + " where  empresa" + "=" + DB.SQLString(_cEmpresa), ref ldt2);
                                lnNextLinea = ((ldt2.Rows.Count >0) && (ldt2.Rows[0]["maxlinia"]!=DBNull.Value)) ? (Convert.ToInt32(ldt2.Rows[0]["maxlinia"])+1): 1;	// Recalcula lnLinia, en caso de que otro usuario haya insertado una línea.
								tlReturn = DB.SQLExec("insert into " + DB.SQLDatabase("gestion", "concilia") + " (empresa, cuenta, linia, fecha, concepto, concepcomu, debe, haber, referencia, bcidtrans, bcobjtrans) values (" + DB.SQLString(_cEmpresa) + "," + DB.SQLString(_Cuenta) + "," + DB.SQLString(lnNextLinea) + "," + DB.SQLString(ldFecha) + "," + DB.SQLString(lcConcepto) + "," + DB.SQLString(lcEstado) + "," +  DB.SQLString(lnDebe) + "," +  DB.SQLString(lnHaber) + "," +  DB.SQLString(lcReferencia) + "," + DB.SQLString(lnTransacionId) + "," + DB.SQLString(lcTransactionJson) + ")");
							} else {
								if (!tlSoloTransaccNuevas) {
									// The update keeps the row's existing linia and matches on
									// both linia and bcidtrans.
									lnNextLinea = Convert.ToInt32(ldt.Rows[0]["linia"]);
									tlReturn = DB.SQLExec("update " + DB.SQLDatabase("gestion", "concilia") + " set "  + "fecha" + "=" + DB.SQLString(ldFecha) + ", " + "concepto" + "=" + DB.SQLString(lcConcepto) + ", " + "debe" + "=" + DB.SQLString(lnDebe) + ", " + "haber" + "=" + DB.SQLString(lnHaber) + ", " + "referencia" + "=" + DB.SQLString(lcReferencia) + ", " + "bcobjtrans" + "=" + DB.SQLString(lcTransactionJson) + " " + "where empresa" + "=" + DB.SQLString(this._cEmpresa) + " and cuenta" + "=" + DB.SQLString(this._Cuenta)+ " and linia" + "=" + DB.SQLString(lnNextLinea) + " " + "and bcidtrans" + "=" + DB.SQLString(lnTransacionId));
								} else {
									//Agreagr en tdtErrores
									AgregarRegistroError(tdtErrores,lnTransacionId, ldFecha, lnImporte, lcConcepto, "Se omite la actualización de esta transacción, ya existe en GESTION!CONCILIA");
									// Skipped transactions never reach the tracking update below.
									continue;
								}
							}
				            // The first successful write of the call stamps _SbfDateLastDownload
				            // and always saves. Later writes save only when they raise the last id
				            // or the last transaction date. For example, with a stored last id of
				            // 9 and ids 10, 8 and 12, saves happen for 10 and 12 only.
				            if (tlReturn) {
								llActualiz = false;
								if (!tlSave) {
									llActualiz = true;
									this._SbfDateLastDownload = DateTime.Now;
									tlSave = true;
								} 
								if (lnTransacionId > _SbfLastTransactionId) {
									this._SbfLastTransactionId = lnTransacionId;
									llActualiz = true;
								} 
								if ((ldFecha > _SbfDateLastTransactionDownloaded)) {
									this._SbfDateLastTransactionDownloaded = ldFecha;
									llActualiz = true;
								}
								if (llActualiz) {
									_Save();
								}
				            } else {
								AgregarRegistroError(tdtErrores,lnTransacionId, ldFecha, lnImporte, lcConcepto, DB.Error_Message);
				            }
						} else {
							AgregarRegistroError(tdtErrores,lnTransacionId, ldFecha, lnImporte, lcConcepto, DB.Error_Message);
						}
			        }
			    }
				
			} catch (Exception ex) {
				string lcMessage = "";
				// Only the first inner message of an AggregateException is kept. Processing stops
				// at the failing transaction, and rows already written stay in the table.
				if ((ex is AggregateException)) {
					lcMessage = ((AggregateException)ex).InnerExceptions.First().Message;
				} else {
					lcMessage = ex.Message;
				}
				
				this._Error_Message = lcMessage;
				AgregarRegistroError(tdtErrores, 0, DateTime.Today, 0, "", _Error_Message);
				return false;
			}
			
			// Callers should inspect tdtErrores, because it may hold rows even when the method
			// returns true.
			return true;
		}
	}
}
