/*
 * Turns a reservation that already sits in a cash count into a pair of new documents: a counter
 * document that cancels the original and a new reservation that carries it forward, both numbered
 * in the original's company and letter. The original is first saved as no longer a reservation.
 * Its ENTREGAS, CONTADO and TIKETS rows are then each copied twice: once negated under the counter
 * number, and once with the original sign under the new reservation number, with entry ids
 * remapped through an in-memory table. Lots and series go to their own routines. Both clones are
 * saved, the original gets a note line and is marked not invoiceable, and this object finally
 * reloads itself as the new reservation.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.interficies;
using brinoria.serie.Clases;
using System.Data;
using System.Linq;
using Microsoft.VisualBasic;
using brinoria.serie;
using brinoria.lote.Clases;
using brinoria.@global;

namespace brinoria.docventatpv
{
	public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
	{
		/// <summary>
		/// Returns true only when the whole conversion ran. It returns false when the document
		/// doesn't qualify, when the user answers No, or when a number can't be obtained. On
		/// success this instance no longer holds the original document but the new reservation.
		/// </summary>
		public Boolean _Modificar_Reserva()
		{
			Boolean funcReturnValue = false;
			string stLocEmpresa = "";
			string stLocNumero = "";
			string stLocLetra = "";
			string stLocTemp = "";
			string stLocNewAsi = "";
			string stLocNewAsiPos = "";
			object loLocTemp = null;
			DataTable ldtLocAsientosAux = new DataTable();
			DataTable ldtLocDatos = new DataTable();
			DataTable ldtTikets = new DataTable();
			DataTable ldtContado = new DataTable();
			DataTable ldtMantVtos = new DataTable();
			DataTable ldtAsientos = new DataTable();
			// `!=` binds tighter than `&`, so this reads as reservation AND invoiceable AND cash
			// count not zero. All three operands are evaluated, because `&` doesn't short-circuit.
			if (_Cabecera._Reservar & _Cabecera._Facturable & _Cabecera._Arqueo != 0)
			{

				// The default button is the second one, No, so pressing Enter cancels the whole
				// operation.
				if (_MessageBox("¿Esta Ud. seguro que desea modificar la reserva que tiene en un arqueo de caja?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == System.Windows.Forms.DialogResult.No)
				{
					return false;
				}

				// First of the two new documents; it receives the negated copies below and is only
				// used here for its number.
				var loLocVentaDev = new obveVanTPV(_oForm);
				loLocVentaDev._Cabecera._Tipo_Doc = 2;
				if (!loLocVentaDev._New(_Empresa, _Letra, ""))
				{
					_MessageBox("No ha sido posible obtener número.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
				// These three are overwritten after the second _New, so from then on they name the
				// reservation document, which the note line and the final _Load use.
				stLocEmpresa = loLocVentaDev._Empresa;
				stLocNumero = loLocVentaDev._Numero;
				stLocLetra = loLocVentaDev._Letra;
				// The clone, not loLocVentaDev itself, is the object that gets edited and saved
				// further down.
				object loLocVentaAux = new obveVanTPV();
				_Clonar(loLocVentaDev, ref loLocVentaAux);

				var loLocVentaRes = new obveVanTPV(_oForm);
				loLocVentaRes._Cabecera._Tipo_Doc = 2;
				// If this fails, the first document has already taken its number and nothing has
				// yet been written for either document.
				if (!loLocVentaRes._New(_Empresa, _Letra, ""))
				{
					_MessageBox("No ha sido posible obtener número.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
				stLocEmpresa = loLocVentaRes._Empresa;
				stLocNumero = loLocVentaRes._Numero;
				stLocLetra = loLocVentaRes._Letra;
				object loLocVentaAux1 = new obveVanTPV();
				_Clonar(loLocVentaRes, ref loLocVentaAux1);

				// The original stops being a reservation and is saved once both numbers are obtained.
				_Cabecera._Reservar = false;
				_Save();

				// Held true until the second save of the original, and reset just after it.
				_Solo_Lectura_disabled = true;
				// WHERE 1 = 2 returns no rows, so this only builds an empty table with the text
				// columns anterior, nou and tipo. That table maps each old entry id to its new NEG
				// and POS ids.
				DB.SQLExec(" SELECT space(20) AS anterior, space(20) AS nou, space(3) AS tipo " + " FROM " + DB.SQLDatabase("ENTREGAS") + " " + " WHERE 1 = 2 ", ref ldtLocAsientosAux);

				// Queried with the original's key, which is unchanged by the save above.
				DB.SQLExec("SELECT * " + " FROM " + DB.SQLDatabase("ENTREGAS") + " " + " WHERE empresa = " + DB.SQLString(_Empresa) + " AND albaran = " + DB.SQLString(_Numero) + " AND letra = " + DB.SQLString(_Letra), ref ldtLocDatos);
				foreach (DataRow ldrLocTemp in ldtLocDatos.Rows)
				{
					stLocNewAsiPos = "";
					// Rows with a blank asi get no new ids, and their negated copy below is
					// inserted with an empty asi.
					if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrLocTemp["asi"])))
					{
						// Two new ids are made for each entry: the NEG one replaces the id on the
						// original row, and the POS one goes on the negated copy.
						stLocNewAsi = "NO3_" + FUNCTIONS._Random_Asi(14, '0');
						var ldrLocRow = ldtLocAsientosAux.NewRow();
						ldrLocRow["anterior"] = ldrLocTemp["asi"];
						ldrLocRow["nou"] = stLocNewAsi;
						ldrLocRow["tipo"] = "NEG";
						ldtLocAsientosAux.Rows.Add(ldrLocRow);

						stLocNewAsiPos = "NO3_" + FUNCTIONS._Random_Asi(14, '0');
						var ldrLocRow1 = ldtLocAsientosAux.NewRow();
						ldrLocRow1["anterior"] = ldrLocTemp["asi"];
						ldrLocRow1["nou"] = stLocNewAsiPos;
						ldrLocRow1["tipo"] = "POS";
						ldtLocAsientosAux.Rows.Add(ldrLocRow1);

						// Matching on the old asi updates every original row that shares that id
						// at once. A later row with the same id then matches nothing here, but it
						// still adds its own mapping pair.
						DB.SQLExec("UPDATE " + DB.SQLDatabase("ENTREGAS") + " SET asi = " + DB.SQLString(stLocNewAsi) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " WHERE empresa = " + DB.SQLString(_Empresa) + " AND albaran = " + DB.SQLString(_Numero) + " AND letra = " + DB.SQLString(_Letra) + " AND asi = " + DB.SQLString(ldrLocTemp["asi"]));
					}

					// Only the in-memory row is changed; apart from the asi update above, the
					// database row keeps its values.
					ldrLocTemp["albaran"] = loLocVentaDev._Numero;
					ldrLocTemp["fecha"] = DateTime.Today;
					// Negation is applied twice to the same row. An importe of 50 becomes -50 for
					// the counter copy and goes back to 50 for the reservation copy below.
					ldrLocTemp["importe"] = Convert.ToDecimal(ldrLocTemp["importe"]) * (-1);
					ldrLocTemp["importediv"] = Convert.ToDecimal(ldrLocTemp["importediv"]) * (-1);
					DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ENTREGAS") + " (EMPRESA, ALBARAN, LETRA, LINEA, " + " IMPORTE, IMPORTEDIV, ASI, CUENTA, FECHA) " + " VALUES (" + DB.SQLString(ldrLocTemp["empresa"]) + ", " + DB.SQLString(ldrLocTemp["albaran"]) + ", " + DB.SQLString(ldrLocTemp["letra"]) + ", " + DB.SQLString(ldrLocTemp["linea"]) + ", " + DB.SQLString(ldrLocTemp["importe"]) + ", " + DB.SQLString(ldrLocTemp["importediv"]) + ", " + DB.SQLString(stLocNewAsiPos) + ", " + DB.SQLString(ldrLocTemp["cuenta"]) + ", " + DB.SQLString(ldrLocTemp["fecha"]) + " ) ");

					ldrLocTemp["albaran"] = loLocVentaRes._Numero;
					ldrLocTemp["fecha"] = DateTime.Today;
					ldrLocTemp["importe"] = Convert.ToDecimal(ldrLocTemp["importe"]) * (-1);
					ldrLocTemp["importediv"] = Convert.ToDecimal(ldrLocTemp["importediv"]) * (-1);
					// This copy carries the row's original asi, since the in-memory row was never
					// given the new id.
					DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ENTREGAS") + " (EMPRESA, ALBARAN, LETRA, LINEA, " + " IMPORTE, IMPORTEDIV, ASI, CUENTA, FECHA) " + " VALUES (" + DB.SQLString(ldrLocTemp["empresa"]) + ", " + DB.SQLString(ldrLocTemp["albaran"]) + ", " + DB.SQLString(ldrLocTemp["letra"]) + ", " + DB.SQLString(ldrLocTemp["linea"]) + ", " + DB.SQLString(ldrLocTemp["importe"]) + ", " + DB.SQLString(ldrLocTemp["importediv"]) + ", " + DB.SQLString(ldrLocTemp["asi"]) + ", " + DB.SQLString(ldrLocTemp["cuenta"]) + ", " + DB.SQLString(ldrLocTemp["fecha"]) + " ) ");
				}

				// Only tipo 1 rows are copied, unchanged apart from the number, once for each new
				// document.
				DB.SQLExec("SELECT * " + " FROM " + DB.SQLDatabase("CONTADO") + " " + " WHERE empresa = " + DB.SQLString(_Empresa) + " AND numero = " + DB.SQLString(_Numero) + " AND letra = " + DB.SQLString(_Letra) + " AND tipo = 1 ", ref ldtContado);
				foreach (DataRow ldrLocTemp in ldtContado.Rows)
				{
					DB.SQLExec("INSERT INTO " + DB.SQLDatabase("CONTADO") + " (EMPRESA, NUMERO, TIPO, NOMBRE, " + " DIRECCION, CODPOST, POBLACION, PROVINCIA, " + " PAIS, CIF, TELEFONO, LETRA, EMAIL) " + " VALUES (" + DB.SQLString(ldrLocTemp["empresa"]) + ", " + DB.SQLString(loLocVentaDev._Numero) + ", " + DB.SQLString(ldrLocTemp["tipo"]) + ", " + DB.SQLString(ldrLocTemp["nombre"]) + ", " + DB.SQLString(ldrLocTemp["direccion"]) + ", " + DB.SQLString(ldrLocTemp["codpost"]) + ", " + DB.SQLString(ldrLocTemp["poblacion"]) + ", " + DB.SQLString(ldrLocTemp["provincia"]) + ", " + DB.SQLString(ldrLocTemp["pais"]) + ", " + DB.SQLString(ldrLocTemp["cif"]) + ", " + DB.SQLString(ldrLocTemp["telefono"]) + ", " + DB.SQLString(ldrLocTemp["letra"]) + ", " + DB.SQLString(ldrLocTemp["email"]) + " ) ");


					DB.SQLExec("INSERT INTO " + DB.SQLDatabase("CONTADO") + " (EMPRESA, NUMERO, TIPO, NOMBRE, " + " DIRECCION, CODPOST, POBLACION, PROVINCIA, " + " PAIS, CIF, TELEFONO, LETRA, EMAIL) " + " VALUES (" + DB.SQLString(ldrLocTemp["empresa"]) + ", " + DB.SQLString(loLocVentaRes._Numero) + ", " + DB.SQLString(ldrLocTemp["tipo"]) + ", " + DB.SQLString(ldrLocTemp["nombre"]) + ", " + DB.SQLString(ldrLocTemp["direccion"]) + ", " + DB.SQLString(ldrLocTemp["codpost"]) + ", " + DB.SQLString(ldrLocTemp["poblacion"]) + ", " + DB.SQLString(ldrLocTemp["provincia"]) + ", " + DB.SQLString(ldrLocTemp["pais"]) + ", " + DB.SQLString(ldrLocTemp["cif"]) + ", " + DB.SQLString(ldrLocTemp["telefono"]) + ", " + DB.SQLString(ldrLocTemp["letra"]) + ", " + DB.SQLString(ldrLocTemp["email"]) + " ) ");
				}

				// Ticket rows of tipo 2 don't get newly generated ids. Their asi values are looked
				// up in the map built from ENTREGAS.
				DB.SQLExec("SELECT * " + " FROM " + DB.SQLDatabase("TPV", "TIKETS") + " " + " WHERE empresa = " + DB.SQLString(_Empresa) + " AND numero = " + DB.SQLString(_Numero) + " AND letra = " + DB.SQLString(_Letra) + " AND tipo = 2 ", ref ldtTikets);
				foreach (DataRow ldrLocTemp in ldtTikets.Rows)
				{
					stLocNewAsiPos = "";
					if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrLocTemp["asi"])))
					{
						// The old id is placed directly into the filter text for DataTable.Select.
						string stLocFilter = " tipo = 'NEG' AND anterior = '" + Convert.ToString(ldrLocTemp["asi"]) + "' ";
						// Sorted by nou, so when several pairs exist for one old id, the lowest
						// new id is taken.
						DataRow[] ldrLocRowsCC = ldtLocAsientosAux.Select(stLocFilter, "nou");
						stLocNewAsi = "";
						// With no matching mapping, the update below sets the ticket's asi to an
						// empty string, and the counter copy gets an empty asi as well.
						if (ldrLocRowsCC != null && ldrLocRowsCC.Count() > 0)
							stLocNewAsi = Convert.ToString(ldrLocRowsCC[0]["nou"]);

						stLocFilter = " tipo = 'POS' AND anterior = '" + Convert.ToString(ldrLocTemp["asi"]) + "' ";
						ldrLocRowsCC = ldtLocAsientosAux.Select(stLocFilter, "nou");
						stLocNewAsiPos = "";
						if (ldrLocRowsCC != null && ldrLocRowsCC.Count() > 0)
							stLocNewAsiPos = Convert.ToString(ldrLocRowsCC[0]["nou"]);

						DB.SQLExec("UPDATE " + DB.SQLDatabase("TPV", "TIKETS") + " SET asi = " + DB.SQLString(stLocNewAsi) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " WHERE empresa = " + DB.SQLString(_Empresa) + " AND numero = " + DB.SQLString(_Numero) + " AND letra = " + DB.SQLString(_Letra) + " AND tipo = 2 " + " AND asi = " + DB.SQLString(ldrLocTemp["asi"]));
					}

					// Both copies are dated today, reset to cash count 0 and put in the header's
					// fiscal year. Amounts, delivered and change fields are negated for the
					// counter copy and negated again for the reservation copy, so 20 becomes -20
					// and then 20.
					ldrLocTemp["numero"] = loLocVentaDev._Numero;
					ldrLocTemp["fecha"] = DateTime.Today;
					ldrLocTemp["arqueo"] = 0;
					ldrLocTemp["ejercicio"] = _Cabecera._Ejercicio;
					ldrLocTemp["importe"] = Convert.ToDecimal(ldrLocTemp["importe"]) * (-1);
					ldrLocTemp["entrega"] = Convert.ToDecimal(ldrLocTemp["entrega"]) * (-1);
					ldrLocTemp["cambio"] = Convert.ToDecimal(ldrLocTemp["cambio"]) * (-1);
					ldrLocTemp["cambio_e"] = Convert.ToDecimal(ldrLocTemp["cambio_e"]) * (-1);
					DB.SQLExec("Insert Into " + DB.SQLDatabase("TPV", "TIKETS") + "(EMPRESA, NUMERO, EJERCICIO, CAJA, CUENTA, FORMA_COB, IMPORTE, COTIZACION, ENTREGA, CAMBIO, CAMBIO_E, MONEDA, TIPO, LINEA, OPERARIO, " + "FECHA, ASI, CONCEPTO, ARQUEO, LETRA, USUARIO, " + "NUMCOBRO, DEVOLUCION, HORA, CUENTAERP)" + " Values(" + DB.SQLString(ldrLocTemp["Empresa"]) + ", " + DB.SQLString(ldrLocTemp["Numero"]) + ", " + DB.SQLString(ldrLocTemp["Ejercicio"]) + ", " + DB.SQLString(ldrLocTemp["Caja"]) + ", " + DB.SQLString(ldrLocTemp["Cuenta"]) + ", " + DB.SQLString(ldrLocTemp["Forma_Cob"]) + ", " + DB.SQLString(ldrLocTemp["Importe"]) + ", " + DB.SQLString(ldrLocTemp["Cotizacion"]) + ", " + DB.SQLString(ldrLocTemp["Entrega"]) + ", " + DB.SQLString(ldrLocTemp["Cambio"]) + ", " + DB.SQLString(ldrLocTemp["Cambio_e"]) + ", " + DB.SQLString(ldrLocTemp["Moneda"]) + ", " + DB.SQLString(ldrLocTemp["Tipo"]) + ", " + DB.SQLString(ldrLocTemp["Linea"]) + ", " + DB.SQLString(ldrLocTemp["Operario"]) + ", " + DB.SQLString(ldrLocTemp["Fecha"]) + ", " + DB.SQLString(stLocNewAsiPos) + ", " + DB.SQLString(ldrLocTemp["Concepto"]) + ", " + DB.SQLString(ldrLocTemp["Arqueo"]) + ", " + DB.SQLString(ldrLocTemp["Letra"]) + ", " + DB.SQLString(ldrLocTemp["Usuario"]) + ", " + DB.SQLString(ldrLocTemp["Numcobro"]) + ", " + DB.SQLString(ldrLocTemp["Devolucion"]) + ", " + DB.SQLString(ldrLocTemp["Hora"]) + ", " + DB.SQLString(ldrLocTemp["CuentaERP"]) + ")");

					ldrLocTemp["numero"] = loLocVentaRes._Numero;
					ldrLocTemp["fecha"] = DateTime.Today;
					ldrLocTemp["arqueo"] = 0;
					ldrLocTemp["ejercicio"] = _Cabecera._Ejercicio;
					ldrLocTemp["importe"] = Convert.ToDecimal(ldrLocTemp["importe"]) * (-1);
					ldrLocTemp["entrega"] = Convert.ToDecimal(ldrLocTemp["entrega"]) * (-1);
					ldrLocTemp["cambio"] = Convert.ToDecimal(ldrLocTemp["cambio"]) * (-1);
					ldrLocTemp["cambio_e"] = Convert.ToDecimal(ldrLocTemp["cambio_e"]) * (-1);
					DB.SQLExec("Insert Into " + DB.SQLDatabase("TPV", "TIKETS") + "(EMPRESA, NUMERO, EJERCICIO, CAJA, CUENTA, FORMA_COB, IMPORTE, COTIZACION, ENTREGA, CAMBIO, CAMBIO_E, MONEDA, TIPO, LINEA, OPERARIO, " + "FECHA, ASI, CONCEPTO, ARQUEO, LETRA, USUARIO, " + "NUMCOBRO, DEVOLUCION, HORA, CUENTAERP)" + " Values(" + DB.SQLString(ldrLocTemp["Empresa"]) + ", " + DB.SQLString(ldrLocTemp["Numero"]) + ", " + DB.SQLString(ldrLocTemp["Ejercicio"]) + ", " + DB.SQLString(ldrLocTemp["Caja"]) + ", " + DB.SQLString(ldrLocTemp["Cuenta"]) + ", " + DB.SQLString(ldrLocTemp["Forma_Cob"]) + ", " + DB.SQLString(ldrLocTemp["Importe"]) + ", " + DB.SQLString(ldrLocTemp["Cotizacion"]) + ", " + DB.SQLString(ldrLocTemp["Entrega"]) + ", " + DB.SQLString(ldrLocTemp["Cambio"]) + ", " + DB.SQLString(ldrLocTemp["Cambio_e"]) + ", " + DB.SQLString(ldrLocTemp["Moneda"]) + ", " + DB.SQLString(ldrLocTemp["Tipo"]) + ", " + DB.SQLString(ldrLocTemp["Linea"]) + ", " + DB.SQLString(ldrLocTemp["Operario"]) + ", " + DB.SQLString(ldrLocTemp["Fecha"]) + ", " + DB.SQLString(ldrLocTemp["Asi"]) + ", " + DB.SQLString(ldrLocTemp["Concepto"]) + ", " + DB.SQLString(ldrLocTemp["Arqueo"]) + ", " + DB.SQLString(ldrLocTemp["Letra"]) + ", " + DB.SQLString(ldrLocTemp["Usuario"]) + ", " + DB.SQLString(ldrLocTemp["Numcobro"]) + ", " + DB.SQLString(ldrLocTemp["Devolucion"]) + ", " + DB.SQLString(ldrLocTemp["Hora"]) + ", " + DB.SQLString(ldrLocTemp["CuentaERP"]) + ")");
				}

				// The lot routine runs only when the lot module is enabled in the global config
				// and the document has lots; series only need the document check.
				if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes && _Contiene_Lotes())
				{
					this.__Modificar_Reserva_Lotes(loLocVentaDev._Numero, loLocVentaRes._Numero);
				}

				if (_Contiene_Series())
				{
					this.__Modificar_Reserva_Series(loLocVentaDev._Numero, loLocVentaRes._Numero);
				}

				((dynamic)loLocVentaAux)._Cabecera._Arqueo = 0;
				((dynamic)loLocVentaAux)._Cabecera._Ejercicio = _Cabecera._Ejercicio;
				((dynamic)loLocVentaAux)._Cabecera._Caja = _Cabecera._Caja;
				((dynamic)loLocVentaAux)._Cabecera._Reservar = false;
				((dynamic)loLocVentaAux)._Cabecera._Facturable = false;
				// The counter clone leaves the cash count with the original's year and till, as a
				// non-reservation, non-invoiceable document. Its line units and boxes are negated
				// and its serial-unit count is cleared, so 3 units become -3.
				foreach (obveVanLinTPV loLocLinea in ((dynamic)loLocVentaAux)._lisLineas)
				{
					loLocLinea._UnidadesConSerie = 0;
					loLocLinea._Unidades = loLocLinea._Unidades * (-1);
					loLocLinea._Cajas = loLocLinea._Cajas * (-1);
				}

				((dynamic)loLocVentaAux)._Save();

				((dynamic)loLocVentaAux1)._Cabecera._Arqueo = 0;
				((dynamic)loLocVentaAux1)._Cabecera._Ejercicio = _Cabecera._Ejercicio;
				((dynamic)loLocVentaAux1)._Cabecera._Caja = _Cabecera._Caja;
				((dynamic)loLocVentaAux1)._Cabecera._Reservar = true;
				((dynamic)loLocVentaAux1)._Cabecera._Facturable = true;
				// The reservation clone is marked as both reservation and invoiceable; its lines
				// are left as they are before it is saved.
				foreach (obveVanLinTPV loLocLinea in ((dynamic)loLocVentaAux1)._lisLineas)
				{
				}
				((dynamic)loLocVentaAux1)._Save();

				stLocTemp = "TRASPASADO A RESERVA ";
				// Example: letter "A" and number "125" give "TRASPASADO A RESERVA  A-125", with
				// two spaces because the literal already ends in one. A blank letter drops the
				// dash.
				stLocTemp = stLocTemp + " " + Strings.Trim(stLocLetra) + (!string.IsNullOrWhiteSpace(stLocLetra) ? "-" : "") + Strings.Trim(stLocNumero);

				// The new line from _AddLinea(-1) is reached through dynamic to set its note text
				// on the original.
				loLocTemp = _AddLinea(-1);
				dynamic _loLinea = loLocTemp;
				_loLinea._Definicion = stLocTemp;

				// The original is saved a second time, now carrying the note line and no longer
				// invoiceable.
				_Cabecera._Facturable = false;
				_Save();
				_Solo_Lectura_disabled = false;
				loLocTemp = null;
				loLocVentaAux = null;
				loLocVentaDev = null;
				loLocVentaRes = null;
				loLocVentaAux1 = null;

				// Tipo 2 is set before unloading and reloading, and _Load opens the reservation
				// document in this same instance in GESTION mode.
				_Cabecera._Tipo_Doc = 2;
				_DescargarDatos();
				_Load(stLocEmpresa, stLocNumero, stLocLetra, "GESTION");
				funcReturnValue = true;
			}
			// Reached after both the converted and the non-qualifying paths; the early returns
			// above exit before this point.
			FUNCTIONS._DisposeDatatable(ref ldtContado);
			FUNCTIONS._DisposeDatatable(ref ldtLocAsientosAux);
			FUNCTIONS._DisposeDatatable(ref ldtLocDatos);
			FUNCTIONS._DisposeDatatable(ref ldtMantVtos);
			FUNCTIONS._DisposeDatatable(ref ldtAsientos);
			FUNCTIONS._DisposeDatatable(ref ldtTikets);
			return funcReturnValue;
		}
	}
}
