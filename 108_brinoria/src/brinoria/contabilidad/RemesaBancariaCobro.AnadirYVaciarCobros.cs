/*
 * Adds pagarés and collection forecasts to a bank collection remittance's two detail grids, and
 * clears the collection fields and linked accounting entries (asientos) of the documents on those
 * grids. The three add methods follow one pattern. They skip items already in a remittance or
 * already posted, and skip items a key lookup finds already on the grid. Only the first addition
 * may reuse the grid's current line, and only when that line is not full. Each line is saved and
 * the remittance is retotalled at the end. Clearing runs from vaciarCamposCobroEnPagares (pagaré
 * line, then its previ_cl rows in the comunes database) and from vaciarCamposCobroEnPreviCls
 * (forecast line). Both end in vaciarCamposCobroEnPreviCl, which blanks the forecast, saves it and
 * deletes its entry in that entry's own fiscal year. A failure on one item sets _Error_Message and
 * a false result but does not stop the others; only an exception ends a method early.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.cliente;
using brinoria.contabilidad.Clases;
using CallaBex.Controls;

using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro : RemesaBancaria
    {

        /// <summary>
        /// Añade pagarés a la remesa
        /// </summary>
        /// <param name="tolstPagaresNoAnadidos"></param>
        /// <returns></returns>
        private bool addPagares(List<PagareCobro> toLstPagares, out List<PagareCobro> tolstPagaresNoAnadidos)
        {
            // The flag stays true while lines are written in bulk. Because the reset follows the
            // catch block, it is also reset when an exception was caught.
            remesaBancariaDetallePagares._isLoading = true;
            // Collects every rejected item: already in a remittance, already posted, or already on
            // the grid. On a false return it only covers the items handled before the exception.
            tolstPagaresNoAnadidos = new List<PagareCobro>();
            bool bReturn = true;
            try
            {
                // One dictionary is reused for all items. Its keys match the line property names
                // _Pagare and _Cuenta, and only their values change per item.
                Dictionary<string, object> loDiccionario = new Dictionary<string, object>();
                loDiccionario.Add("_Pagare", "");
                loDiccionario.Add("_Cuenta", "");

                bool lbNuevo = false; // Si añadimos un pagare nueavo, en la primera iteracion no hace el add, en las siguientes va haciendo add
                // Counts lines written so far. Only while it is zero may the grid's current line
                // be reused.
                int lnNewloaded = 0;
                foreach (PagareCobro item in toLstPagares)
                {
                    // A nonzero _Remesa means the pagaré already belongs to a remittance, and a
                    // non-blank _Asiento means it has been posted. Either way it is reported back
                    // instead of added.
                    if (item._Remesa != 0 || !string.IsNullOrWhiteSpace(item._Asiento))
                    {
                        tolstPagaresNoAnadidos.Add(item);
                        continue;
                    }

                    loDiccionario["_Pagare"] = item._Pagare;
                    loDiccionario["_Cuenta"] = item._Cliente;
                    // _GetItem is called with false as its second argument. A non-null result
                    // means a line with this pagaré and account is already on the grid, so the
                    // item is rejected rather than duplicated.
                    RemesaBancariaDetallePagares.Linea loLinea = remesaBancariaDetallePagares._GetItem(loDiccionario, false);
                    if (loLinea != null)
                    {
                        tolstPagaresNoAnadidos.Add(item);
                        continue;
                    }
                    // Line choice, traced: with no current item, or one whose Fila_Plena() is
                    // true, the first item gets a new line. If Fila_Plena() is false, the first
                    // item overwrites the current line. Every later item gets a new line. So three
                    // pagarés added onto a grid whose current line is not full fill that line plus
                    // two new ones.
                    if (lnNewloaded == 0)
                    {
                        if (remesaBancariaDetallePagares._CurrentItem == null)
                        {
                            lbNuevo = true;
                        }
                        else
                        {
                            if (remesaBancariaDetallePagares._CurrentItem.Fila_Plena())
                                lbNuevo = true;
                            else
                                lbNuevo = false;
                        }
                    }
                    else
                    {
                        lbNuevo = true;
                    }

                    if (lbNuevo)
                        loLinea = remesaBancariaDetallePagares._NewItem();
                    else
                        loLinea = remesaBancariaDetallePagares._CurrentItem;

                    // Fields are mapped by hand: the pagaré's _Cliente becomes the line's _Cuenta
                    // and _Fecha_Vencim becomes _Vencim.
                    loLinea._Pagare = item._Pagare;
                    loLinea._Cuenta = item._Cliente;
                    loLinea._Importe = item._Importe;
                    loLinea._Vencim = item._Fecha_Vencim;
                    loLinea._Concepto = item._Concepto;
                    loLinea._FecReme = item._Fecha_Remesa;

                    remesaBancariaDetallePagares._SaveItem(loLinea);
                    lnNewloaded++;
                }
                // Totals are recomputed once after the whole batch. This is skipped when an
                // exception is caught, although lines saved before the failure remain on the grid.
                _Totalizar();
            }
            catch (Exception ex)
            {
                // The exception is logged and its message kept in _Error_Message for the caller,
                // which only sees the false result.
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bReturn = false;
            }
            remesaBancariaDetallePagares._isLoading = false;
            return bReturn;
        }

        /// <summary>
        /// Añade datarows de previci a la remesa   
        /// </summary>
        /// <param name="taDataRowsPreviCl"></param>
        /// <param name="taDataRowPreviClNoAnadidas"></param>
        /// <returns></returns>
        private bool addPrevisiones(DataRow[] taDataRowsPreviCl, out DataRow[] taDataRowPreviClNoAnadidas)
        {
            bool bReturn = true;
            // Same bulk-load flag as in addPagares, here on the forecast grid.
            remesaBancariaDetallePreviCl._isLoading = true;
            // Starts empty and grows by one slot per rejected row, so its length equals the number
            // of rejections.
            taDataRowPreviClNoAnadidas = new DataRow[] { };
            try
            {
                Dictionary<string, object> loDiccionario = new Dictionary<string, object>();
                // The lookup key has five parts: period, invoice, order, pendiente and impagado.
                // _Pendiente starts as a decimal and is set to a decimal for every row.
                loDiccionario.Add("_Periodo", 0);
                loDiccionario.Add("_Factura", "");
                loDiccionario.Add("_Orden", 0);
                loDiccionario.Add("_Pendiente", (decimal)0);
                loDiccionario.Add("_Impagado", 0);

                bool lbNuevo = false; // Si añadimos un pagare nueavo, en la primera iteracion no hace el add, en las siguientes va haciendo add
                int lnNewloaded = 0;

                foreach (DataRow loDataRow in taDataRowsPreviCl)
                {
                    // A row is rejected when remesa is nonzero, the asiento flag is true, or asi
                    // or banco is non-blank. Convert.ToString turns DBNull into an empty string,
                    // but Convert.ToInt32 and Convert.ToBoolean throw on DBNull, which ends the
                    // loop through the catch.
                    if (Convert.ToInt32(loDataRow["remesa"]) != 0 || Convert.ToBoolean(loDataRow["asiento"]) || !string.IsNullOrWhiteSpace(Convert.ToString(loDataRow["asi"])) || !string.IsNullOrWhiteSpace(Convert.ToString(loDataRow["banco"])))
                    {
                        DataRow loDataRowAux = loDataRow.Table.NewRow();
                        loDataRowAux.ItemArray = loDataRow.ItemArray;
                        // Array.Resize allocates a larger array and copies the existing entries,
                        // then the row is placed in the new last slot.
                        Array.Resize(ref taDataRowPreviClNoAnadidas, taDataRowPreviClNoAnadidas.GetLength(0) + 1);
                        taDataRowPreviClNoAnadidas[taDataRowPreviClNoAnadidas.GetLength(0) - 1] = loDataRow;

                        continue;
                    }

                    // Key values come from the row's columns, with the periodo column filling the
                    // _Periodo key.
                    loDiccionario["_Periodo"] = Convert.ToInt32(loDataRow["periodo"]);
                    loDiccionario["_Factura"] = Convert.ToString(loDataRow["factura"]);
                    loDiccionario["_Orden"] = Convert.ToInt32(loDataRow["orden"]);
                    loDiccionario["_Pendiente"] = Convert.ToDecimal(loDataRow["pendiente"]);
                    loDiccionario["_Impagado"] = Convert.ToInt32(loDataRow["impagado"]);

                    RemesaBancariaDetallePreviCl.Linea loLinea = remesaBancariaDetallePreviCl._GetItem(loDiccionario, false);
                    if (loLinea != null)
                    {
                        DataRow loDataRowAux = loDataRow.Table.NewRow();
                        loDataRowAux.ItemArray = loDataRow.ItemArray;
                        Array.Resize(ref taDataRowPreviClNoAnadidas, taDataRowPreviClNoAnadidas.GetLength(0) + 1);
                        taDataRowPreviClNoAnadidas[taDataRowPreviClNoAnadidas.GetLength(0) - 1] = loDataRow;
                        continue;
                    }
                    // Same line-reuse rule as in addPagares: only the first added row may fill a
                    // current line whose Fila_Plena() is false.
                    if (lnNewloaded == 0)
                    {
                        if (remesaBancariaDetallePreviCl._CurrentItem == null)
                        {
                            lbNuevo = true;
                        }
                        else
                        {
                            if (remesaBancariaDetallePreviCl._CurrentItem.Fila_Plena())
                                lbNuevo = true;
                            else
                                lbNuevo = false;
                        }
                    }
                    else
                    {
                        lbNuevo = true;
                    }

                    if (lbNuevo)
                        loLinea = remesaBancariaDetallePreviCl._NewItem();
                    else
                        loLinea = remesaBancariaDetallePreviCl._CurrentItem;




                    // The line chosen just above is filled here, so an empty current line is
                    // reused, as in the other two add methods.
                    loLinea._Periodo = Convert.ToInt32(loDataRow["periodo"]);
                    // Nullable date columns become an empty DateTime? when they hold DBNull or
                    // null instead of throwing in Convert.ToDateTime. The same test is applied to
                    // vencim and fecreme.
                    loLinea._Emision = (loDataRow["emision"] == DBNull.Value || loDataRow["emision"] == null) ? new DateTime?() : Convert.ToDateTime(loDataRow["emision"]);
                    loLinea._Factura = Convert.ToString(loDataRow["factura"]);
                    loLinea._Orden = Convert.ToInt32(loDataRow["orden"]);
                    loLinea._Impagado = Convert.ToInt32(loDataRow["impagado"]);
                    loLinea._Pendiente = Convert.ToInt32(loDataRow["pendiente"]);
                    loLinea._Cuenta = Convert.ToString(loDataRow["cliente"]);
                    loLinea._Importe = Convert.ToDecimal(loDataRow["importe"]);
                    loLinea._ImporteDiv = Convert.ToDecimal(loDataRow["importediv"]);
                    loLinea._Cambio = Convert.ToDecimal(loDataRow["cambio"]);
                    loLinea._Divisa = Convert.ToString(loDataRow["divisa"]);
                    loLinea._Vencim = (loDataRow["vencim"] == DBNull.Value || loDataRow["vencim"] == null) ? new DateTime?() : Convert.ToDateTime(loDataRow["vencim"]);
                    loLinea._Concepto = Convert.ToString(loDataRow["concepto"]);
                    loLinea._Mandato = Convert.ToString(loDataRow["mandato"]);
                    loLinea._Tipade19 = Convert.ToString(loDataRow["tipade19"]);
                    loLinea._FecReme = (loDataRow["fecreme"] == DBNull.Value || loDataRow["fecreme"] == null) ? new DateTime?() : Convert.ToDateTime(loDataRow["fecreme"]);
                    // Each filled line is saved into the grid before the counter advances, so
                    // every following row goes to a new line.
                    remesaBancariaDetallePreviCl._SaveItem(loLinea);
                    lnNewloaded++;
                }
                // Retotalled once after the batch, and skipped if an exception was caught.
                _Totalizar();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bReturn = false;
            }
            remesaBancariaDetallePreviCl._isLoading = false;
            return bReturn;
        }

        /// <summary>
        /// Overload for PrevisionCobro objects. It uses the same rejection test, lookup key and
        /// line reuse as the DataRow version, but takes values from properties instead of columns.
        /// </summary>
        private bool addPrevisiones(List<PrevisionCobro> toLstPreviCl, out List<PrevisionCobro> tolstPreviClNoAnadidas)
        {
            remesaBancariaDetallePreviCl._isLoading = true;
            // Rejected forecasts are returned as the same objects that were passed in.
            tolstPreviClNoAnadidas = new List<PrevisionCobro>();
            bool bReturn = true;
            try
            {
                Dictionary<string, object> loDiccionario = new Dictionary<string, object>();
                loDiccionario.Add("_Periodo", 0);
                loDiccionario.Add("_Factura", "");
                loDiccionario.Add("_Orden", 0);
                loDiccionario.Add("_Pendiente", 0);
                loDiccionario.Add("_Impagado", 0);

                int lnNewloaded = 0;
                bool lbNuevo = false; // verificacion de si debe ser nuevo o no
                foreach (PrevisionCobro item in toLstPreviCl)
                {
                    // Same rejection test as the DataRow overload: _Remesa nonzero, _Asiento true,
                    // or _Asi or _Banco non-blank.
                    if (item._Remesa != 0 || item._Asiento || !string.IsNullOrWhiteSpace(item._Asi) || !string.IsNullOrWhiteSpace(item._Banco))
                    {
                        tolstPreviClNoAnadidas.Add(item);
                        continue;
                    }

                    // The forecast's _Ejercicio fills both the _Periodo key and the line's
                    // _Periodo. _Pendiente is converted to decimal for the key, as the DataRow
                    // overload does.
                    loDiccionario["_Periodo"] = item._Ejercicio;
                    loDiccionario["_Factura"] = item._Factura;
                    loDiccionario["_Orden"] = item._Orden;
                    loDiccionario["_Pendiente"] = Convert.ToDecimal(item._Pendiente);
                    loDiccionario["_Impagado"] = item._Impagado;

                    RemesaBancariaDetallePreviCl.Linea loLinea = remesaBancariaDetallePreviCl._GetItem(loDiccionario, false);
                    if (loLinea != null)
                    {
                        tolstPreviClNoAnadidas.Add(item);
                        continue;
                    }
                    // Creacion del nuevo item de la remesa
                    if (lnNewloaded == 0)
                    {
                        // The first added forecast overwrites a current line whose Fila_Plena() is
                        // false; otherwise it gets a new line.
                        if (remesaBancariaDetallePreviCl._CurrentItem == null)
                        {
                            lbNuevo = true;
                        }
                        else
                        {
                            if (remesaBancariaDetallePreviCl._CurrentItem.Fila_Plena())
                                lbNuevo = true;
                            else
                                lbNuevo = false;
                        }
                    }
                    else
                    {
                        lbNuevo = true;
                    }

                    if (lbNuevo)
                        loLinea = remesaBancariaDetallePreviCl._NewItem();
                    else
                        loLinea = remesaBancariaDetallePreviCl._CurrentItem;

                    loLinea._Periodo = item._Ejercicio;
                    loLinea._Emision = item._Fecha_Emision;
                    loLinea._Factura = item._Factura;
                    loLinea._Orden = item._Orden;
                    loLinea._Impagado = item._Impagado;
                    loLinea._Pendiente = item._Pendiente;
                    loLinea._Cuenta = item._Cliente;
                    loLinea._Importe = item._Importe;
                    loLinea._ImporteDiv = item._ImporteDiv;
                    loLinea._Cambio = item._Cambio;
                    loLinea._Divisa = item._Divisa;
                    loLinea._FecReme = item._Fecha_Remesa;
                    loLinea._Vencim = item._Fecha_Vencim;
                    loLinea._Concepto = item._Concepto;
                    loLinea._Mandato = item._Mandato;
                    loLinea._Tipade19 = item._Tipade19;
                    // _NumBanco is filled only by this overload; the DataRow version does not set
                    // it.
                    loLinea._NumBanco = item._Num_Banco;

                    remesaBancariaDetallePreviCl._SaveItem(loLinea);
                    lnNewloaded++; //incremento para saber cuantos se han añadido.
                    // Final de la creacion del nuevo item
                }
                // Totals are recomputed once for the batch and skipped after a caught exception.
                _Totalizar();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bReturn = false;
            }
            remesaBancariaDetallePreviCl._isLoading = false;
            return bReturn;
        }

        /// <summary>
        /// For each full pagaré line it clears the collection data of the forecasts tied to that
        /// pagaré, then of the pagaré itself, then deletes the pagaré's entry. Failures do not stop
        /// the loop: the result turns false and _Error_Message ends up holding the last message
        /// set.
        /// </summary>
        private bool vaciarCamposCobroEnPagares()
        {
            bool bReturn = true;
            bool ok = false;
            // Holds the pagaré's entry code, captured before the field is blanked, since the saved
            // pagaré no longer carries it.
            string c = "";
            try
            {
                foreach (RemesaBancariaDetallePagares.Linea item in remesaBancariaDetallePagares)
                {
                    // Lines for which Fila_Plena() returns false are skipped without any change.
                    if (item.Fila_Plena())
                    {
                        // Vacío los campos del cobro en los hijos del pagaré
                        ok = vaciarCamposCobroEnPagarePreviCls(item._Empresa, item._Cuenta, item._Pagare);
                        // Forecasts are cleared before the pagaré. If that fails, the pagaré is
                        // still processed.
                        if (!ok)
                        {
                            bReturn = false;
                        }

                        // Vacío los campos del cobro en el pagaré
                        PagareCobro miPagare = new PagareCobro();
                        // The pagaré is loaded by company, customer and number from the line. It
                        // is changed only when _Load leaves it in MostrandoRegistro; any other
                        // state skips it without an error.
                        miPagare._Empresa = item._Empresa;
                        miPagare._Cliente = item._Cuenta;
                        miPagare._Pagare = item._Pagare;
                        miPagare._Load();
                        if (miPagare._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                        {
                            c = miPagare._Asiento;
                            miPagare._Asiento = "";
                            miPagare._Fecha_Ingreso = new DateTime?();
                            // The save comes before the entry deletion. A failed deletion
                            // therefore leaves a saved pagaré with blank _Asiento and
                            // _Fecha_Ingreso while the entry still exists.
                            ok = miPagare._Save();
                            if (!ok)
                            {
                                _Error_Message = "No se han podido vaciar los campos de cobro en el pagaré Cliente " + item._Cuenta + " Pagaré " + item._Pagare;
                                bReturn = false;
                            }
                            if (!string.IsNullOrWhiteSpace(c))
                            {
                                // Borro el asiento del pagaré
                                Asientos oAsiento = new Asientos(c, eTipoOrigenAsiento.Defecto);
                                // An entry that comes back with no lines counts as success with
                                // nothing deleted. Only an entry with lines is deleted.
                                if (oAsiento._Lineas.Count > 0)
                                {
                                    ok = oAsiento._Delete();
                                }
                                else
                                {
                                    ok = true;
                                }
                                oAsiento = null;
                                if (!ok)
                                {
                                    _Error_Message = "No se pudo eliminar el asiento de cobro correspondiente al pagaré Cliente " + item._Cuenta + " Pagaré " + item._Pagare;
                                    bReturn = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Finds every previ_cl row tied to one pagaré by company, customer and pagaré number, and
        /// clears each through vaciarCamposCobroEnPreviCl.
        /// </summary>
        private bool vaciarCamposCobroEnPagarePreviCls(string tcEmpresa, string tcCuenta, string tcPagare)
        {
            DataTable dt = new DataTable();
            bool bReturn = true;
            try
            {
                // The table name is resolved within the comunes database, and every filter value
                // is quoted through DB.SQLString.
                string lcFrom = DB.SQLDatabase("comunes", "previ_cl");

                // A failed query returns false at once, without setting _Error_Message and without
                // touching any forecast.
                if (!DB.SQLExec("select empresa, periodo, factura, orden,  impagado, pendiente, recc, cliente, emision, vencim, importe from " + lcFrom + " where empresa=" +
                    DB.SQLString(tcEmpresa) + " and cliente=" + DB.SQLString(tcCuenta) + " and pagare="+DB.SQLString(tcPagare), ref dt)) return false;
                string  lcEmpresa="";
                string lcFactura = "";
                int lnPeriodo = 0;
                DateTime ldEmision = new DateTime();
                int lnOrden = 0;
                int lnImpagado =0;
                int lnPendiente = 0;
                decimal lnImporte = 0;
                string lcCuenta = "";
                bool lbRecc = false;
                // Son operaciones de cobro de comunes, selecciona por la la empresa y el cliente pq comunes está compartida en multiempresa
                foreach (DataRow item in dt.Rows)
                {
                    // The six values passed on below make up the forecast's pipe-joined code. Any
                    // conversion that throws, such as Convert.ToDateTime on a DBNull emision, ends
                    // the loop through the catch.
                    lcEmpresa = Convert.ToString(item["empresa"]);
                    lcFactura = Convert.ToString(item["factura"]);
                    lnPeriodo = Convert.ToInt32(item["periodo"]);
                    ldEmision = Convert.ToDateTime(item["emision"]);
                    lnOrden = Convert.ToInt32(item["orden"]);
                    lnImpagado = Convert.ToInt32(item["impagado"]);
                    lnPendiente = Convert.ToInt32(item["pendiente"]);
                    lnImporte = Convert.ToDecimal(item["importe"]);
                    lcCuenta = Convert.ToString(item["cliente"]);
                    lbRecc = Convert.ToBoolean(item["recc"]);
                   
                    // One failing forecast makes the result false, but the remaining rows are
                    // still processed.
                    if (!vaciarCamposCobroEnPreviCl(lcEmpresa,lnPeriodo, lcFactura, lnOrden, lnImpagado, lnPendiente))
                        bReturn = false;
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Clears collection data for every full forecast line on the grid by passing the line's
        /// key fields to vaciarCamposCobroEnPreviCl. A failure on one line does not stop the
        /// others.
        /// </summary>
        private bool vaciarCamposCobroEnPreviCls()
        {
            bool bReturn = true;
            string lcEmpresa = "";
            string lcFactura = "";
            int lnPeriodo = 0;
            int lnOrden = 0;
            int lnImpagado = 0;
            int lnPendiente = 0;
            try
            {
                foreach (RemesaBancariaDetallePreviCl.Linea item in remesaBancariaDetallePreviCl)
                {
                    if (item.Fila_Plena())
                    {
                        lcEmpresa = item._Empresa;
                        lnPeriodo = item._Periodo;
                        lcFactura = item._Factura;
                        lnOrden = item._Orden;
                        lnImpagado = item._Impagado;
                        // _Pendiente goes through Convert.ToInt32 because
                        // vaciarCamposCobroEnPreviCl takes it as an int to build the forecast
                        // code.
                        lnPendiente = Convert.ToInt32(item._Pendiente);
                        if (!vaciarCamposCobroEnPreviCl(lcEmpresa, lnPeriodo, lcFactura, lnOrden, lnImpagado, lnPendiente))
                            bReturn = false;
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Blanks the collection fields of one forecast and saves it, then deletes its entry,
        /// switching to the entry's fiscal year when that differs from the active one. The result
        /// is false if the save or the delete fails, or on any exception.
        /// </summary>
        private bool vaciarCamposCobroEnPreviCl(string tcEmpresa, int tnPeriodo, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente)
        {
            bool bReturn = true;
            string lcAsiento = "";
            // Related entries are removed later only when _lEfecRemc is true and _cEfecRemC is
            // non-blank. This is read once before any work starts.
            bool lbEfecRemC = _lEfecRemc && !string.IsNullOrWhiteSpace(_cEfecRemC);
            try
            {
                PrevisionCobro miPrevision = new PrevisionCobro();
                // The forecast is addressed by a pipe-joined code. For company E1, period 7,
                // invoice F10, order 1, impagado 0 and pendiente 0 it is E1|7|F10|1|0|0. The
                // company and invoice are joined untrimmed, spaces included.
                miPrevision._Codigo = tcEmpresa + "|" + tnPeriodo.ToString().Trim() + "|" + tcFactura + "|" + tnOrden.ToString().Trim() +
                                    "|" + tnImpagado.ToString().Trim() + "|" + tnPendiente.ToString().Trim();
                miPrevision._Load();
                // Only a forecast that _Load leaves in MostrandoRegistro is changed. Otherwise the
                // method returns true with nothing done.
                if (miPrevision._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    // The entry code is captured before _Asi is blanked, because it is needed
                    // afterwards to find and delete the entry.
                    lcAsiento = miPrevision._Asi;
                    miPrevision._Asiento = false;
                    miPrevision._Banco = "";
                    // marcamos fecha de descuento a null al vaciar los campos de cobro, porque si estos campos  estan con fecha y luego se borra la remesa, la fecha descuento se queda y
                    // el vencimiento de la cuenta no se muestra en la pantalla de clientes, ya que si tiene fecha de descuento no muestra el calculo
                    // Este cambio no afecta a la contabilización ni a la visualización de los módulos.
                    miPrevision._Fecha_Cobro = new DateTime?();
                    miPrevision._Asi = "";
                    miPrevision._Fecha_Descuento = new DateTime?();
                    // A failed save is reported, but the entry is still deleted below.
                    if (!miPrevision._Save())
                    {
                        _Error_Message = "No se pudieron vaciar los campos de cobro en la previsión de cobro Factura " + tcFactura.Trim() + " Orden " + tnOrden.ToString();
                        bReturn = false;
                    }

                    if (!string.IsNullOrWhiteSpace(lcAsiento))
                    {
                        // Se obtiene el ejercicio del asiento para que el borrado del asiento se haga en su ejercicio correspondiente
                        Asientos oAsiento;
                        // Keeps the fiscal year active now, to compare with the entry's own year.
                        string ejerAsiento = brinoria.db.DB.Ejercicio_EW;
                        // Looks up the year for this one entry code. With no rows nothing is
                        // deleted and no error is set, yet related entries may still be removed
                        // below.
                        DataTable dt = this._ObtenerEjerciciosAsi(new List<string> { lcAsiento });
                        if (dt.Rows.Count > 0)
                        {
                            // Only the first row's EJERCICIO is used.
                            string ejerc = Convert.ToString(dt.Rows[0]["EJERCICIO"]);

                            // Cuando el ejercicio del asiento es distinto del actual, se cambia al del asiento y luego se restablece
                            brinoria.functions.Clases.CambioEjercicio ocambio = new brinoria.functions.Clases.CambioEjercicio();
                            // The switch runs only when the years differ, and the same test guards
                            // _Restablecer. On a normal run, a switched year is therefore always
                            // restored.
                            if (ejerc != ejerAsiento)
                            {
                                ocambio._Cambiar(ejerc);
                            }

                            oAsiento = new Asientos(lcAsiento, eTipoOrigenAsiento.Defecto);
                            // _Delete is called with false. On failure, the message carries the
                            // invoice, order, year and the entry's own _Mensaje_Error.
                            bool l = oAsiento._Delete(false);

                            if (!l)
                            {
                                _Error_Message = string.Format("No se pudo eliminar el asiento de cobro correspondiente a la previsión de cobro factura {0} , orden {1} y ejercicio {2}: {3}",
                                    miPrevision._Factura.Trim(), miPrevision._Orden.ToString().Trim(), ejerc, oAsiento._Mensaje_Error);
                                bReturn = false;
                            }
                            if (ejerc != ejerAsiento)
                            {
                                ocambio._Restablecer();
                            }
                        }
                        oAsiento = null;
                        // Related entries are removed after the year was restored, so in the
                        // active year. This happens whether or not the year lookup found rows or
                        // the delete succeeded, and it does not affect the return value.
                        if (lbEfecRemC)
                        {
                            borrarAsientosRelacionados(lcAsiento);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                _Error_Message = ex.Message;
                bReturn = false;
            }
            return bReturn;
        }

        public partial class RemesaBancariaDetallePreviCl : ewManteTRel<RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea, RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Clave>
        {
            /// <summary>
            /// Set true by the add methods while they write lines in bulk, and set back to false
            /// afterwards, also after a caught exception.
            /// </summary>
            public bool _isLoading;
            protected ewMascara mascaraGranTotal;
            /// <summary>
            /// Gives the grid typed access to the owning remittance by casting _ewMantePrincipal.
            /// The cast throws if the principal is of another type.
            /// </summary>
            public RemesaBancariaCobro _oRemesa
            {
                get { return (RemesaBancariaCobro)_ewMantePrincipal; }
            }
            /// <summary>
            /// Read once per grid instance: the currency from the global variable wc_moneda and a
            /// digit count from the field-length entry wn_digitos.
            /// </summary>
            protected string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            protected int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

            public RemesaBancariaDetallePreviCl()
            {
                // Runs after the field initializers above, so the currency and digit values are
                // already set when the structure is built.
                crearEstructura();
            }

        }
    }
}
