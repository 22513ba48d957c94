using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using brinoria.functions;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Objeto Data Views para Asiento
    /// </summary>
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        /// <summary>
        /// Retorna el total importe de suplidos
        /// </summary>
        /// <param name="tcFactura">factura buscar</param>
        /// <param name="tlDivisa">Si quieremos obtenerlo en divisa</param>
        /// <returns>total de los suplidos</returns>
        private decimal ImporteTotalSuplidos(string tcFactura, bool tlDivisa = false)
        {
            string lcDigitosSuplidos = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctasuplidos")).Trim();
            decimal lnTotalSuplido = 0.0m;
            bool lcFacturasDistintas = false;

            if (string.IsNullOrWhiteSpace(lcDigitosSuplidos) || _Documento_Vacio())
                return 0.0m;

            // Only the first three digits of the configured account prefix are used, so any
            // account starting with them counts as a pass-through expense. A prefix shorter than
            // three characters would throw here.
            lcDigitosSuplidos = lcDigitosSuplidos.Substring(0, 3); //Usamos solo los 3 primeros digitos

            //Buscamos existencia de las cuentas de suplidos
            List<IAsientosLinea> lstSuplidos = new List<IAsientosLinea>();
            // Pass-through lines are looked for across the whole entry first. If there are none,
            // the total is 0 whatever the invoice.
            lstSuplidos = _Lineas.Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Cuenta.StartsWith(lcDigitosSuplidos)).ToList();

            if (lstSuplidos != null && lstSuplidos.Count > 0)
            {
                List<IAsientosLinea> lstLineas = _Lineas.Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Factura == tcFactura).ToList();
                //Necesitamos leer los datos de la BBDD para tener los importes originales
                IAsientosLinea loLinea = lstLineas.FirstOrDefault();
                if (lstLineas != null && lstLineas.Count > 0)
                {
                    loLinea = lstLineas.FirstOrDefault();
                    PatronEntradaLineaAsientoBase oEntrada = ((AsientosLinea)loLinea)._LineaAsientos;
                    // When the entry carries several invoices, the totals come from that invoice's
                    // line list in the database, so they use the original amounts rather than
                    // edited ones.
                    if (oEntrada._ObtenerDistintasFacturasDelAsiento(this, loLinea, false))
                    {
                        if (oEntrada._lstLineasFra != null)
                        {
                            lcFacturasDistintas = true;
                            // The amount is credit minus debit, so a pass-through charged on the
                            // debit side gives a negative total. For example, debit 100 gives
                            // -100.
                            if (tlDivisa)
                                lnTotalSuplido = oEntrada._lstLineasFra.Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Cuenta.StartsWith(lcDigitosSuplidos))
                                           .Sum(lin => lin._HaberDiv - lin._DebeDiv);
                            else
                                lnTotalSuplido = oEntrada._lstLineasFra.Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Cuenta.StartsWith(lcDigitosSuplidos))
                                           .Sum(lin => lin._Haber - lin._Debe);
                        }
                    }
                }
                // When the invoice list could not be obtained, the in-memory lines of the invoice
                // are totalled instead.
                if (!lcFacturasDistintas)
                {
                    if (tlDivisa)
                        lnTotalSuplido = _Lineas.Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Factura == tcFactura && lin._Cuenta.StartsWith(lcDigitosSuplidos))
                                           .Sum(lin => lin._HaberDiv - lin._DebeDiv);
                    else
                        lnTotalSuplido = _Lineas.Where(lin => !string.IsNullOrWhiteSpace(lin._Cuenta) && lin._Factura == tcFactura && lin._Cuenta.StartsWith(lcDigitosSuplidos))
                                           .Sum(lin => lin._Haber - lin._Debe);
                }
            }

            return lnTotalSuplido;
        }

        /// <summary>
        /// Borra el asiento actual
        /// </summary>
        /// <returns>
        /// Valor lógico, Verdadero si puede borrar. Falso si no la puede borrar.
        /// </returns>
        private bool BorrarAsiento()
        {
            bool lbOk = false;
            // The pro-rata reset runs before the delete and whatever the delete's outcome, so for
            // types "6" and "7" the history and the company percentage change even if the SQL
            // below fails or the user's lines cannot be deleted.
            TratamientoProrrata();
            // Entries of type "0" and sales or purchase invoice entries are not removed with bulk
            // SQL. Each line is deleted through its own _Delete(true) instead, so the per-line
            // logic for invoices runs.
            if (_Tipo != "0" && _TipoAsiento != eTipoAsiento.AsientoFacturaVenta && _TipoAsiento != eTipoAsiento.AsientoFacturaCompra)
            {
                StringBuilder lcSql = new StringBuilder();
                // Child rows (observations, model 347 data, memos, generated and other entries)
                // are deleted before the entry rows themselves, because each join reaches them
                // through the entry table by asi. Deleting table a first would leave nothing to
                // join on, and the children would stay orphaned.
                lcSql.Append("\r\n                                          Delete ob \r\n                                          from " + DB.SQLDatabase(_DataBase, "OBSERASI") + " ob inner join " + DB.SQLDatabase(_DataBase, _Tabla) + " a on ob.asi = a.asi\r\n                                          Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero) + ";          \r\n                                          Delete mod \r\n                                          from " + DB.SQLDatabase(_DataBase, "mod347m") + " mod inner join " + DB.SQLDatabase(_DataBase, _Tabla) + " a on mod.empresa = a.empresa and mod.asi = a.asi\r\n                                          Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero) + ";     \r\n                                          Delete mem \r\n                                          from " + DB.SQLDatabase(_DataBase, "ASIMEM") + " mem inner join " + DB.SQLDatabase(_DataBase, _Tabla) + " a on mem.asi = a.asi\r\n                                          Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero) + "; \r\n                                          Delete gen \r\n                                          from " + DB.SQLDatabase(_DataBase, "ASIGENE") + " gen inner join " + DB.SQLDatabase(_DataBase, _Tabla) + " a on gen.empresa = a.empresa and gen.asi = a.asi\r\n                                          Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero) + ";\r\n                                          Delete otra \r\n                                          from " + DB.SQLDatabase(_DataBase, "OTRASIEN") + " otra inner join " + DB.SQLDatabase(_DataBase, _Tabla) + " a on otra.empresa = a.empresa and otra.asi = a.asi\r\n                                          Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero) + ";\r\n                                          Delete a\r\n                                          from " + DB.SQLDatabase(_DataBase, _Tabla) + " a\r\n                                          Where a.empresa = " + DB.SQLString(_Empresa) + " and a.numero = " + DB.SQLString(_Numero) + ";\r\n                                          ");
                if (lcSql.Length > 0)
                {
                    lbOk = DB.SQLExec(lcSql.ToString());
                    if (lbOk)
                    {
                        // Related documents are only removed once the SQL batch reports success.
                        _DeleteDocumentosRelacionados("", true);
                    }
                }
            }
            else
            {
                // The loop relies on each successful line delete removing that line from
                // LineasDelete. Otherwise it would never end. It stops at the first failure and
                // leaves the remaining lines in place.
                while (LineasDelete.Count > 0)
                {
                    lbOk = LineasDelete[0]._Delete(true);
                    if (!lbOk)
                    {
                        break;
                    }
                }
            }
            return lbOk;
        }

        /// <summary>
        /// Borramos prorrata del año
        /// </summary>
        private void TratamientoProrrata()
        {
            string lcTipoAsiento = _Tipo;
            if (lcTipoAsiento == "6" || lcTipoAsiento == "7")
            {
                // Only the year's regularisation rows (regula = "1") are removed from the pro-rata
                // history. Ordinary percentage records stay.
                DB.SQLExec($" DELETE FROM {DB.SQLDatabase("COMUNES", "HISTPRTPRC")} WHERE empresa = {DB.SQLString(_Empresa)} AND ejercicio = {DB.SQLString(_Fecha.Year)} AND regula = {DB.SQLString("1")}");
                DataTable ldt = new DataTable();
                // The global percentage is the fallback when there is no history up to this year.
                // For example, if the latest row for this year or earlier holds 80, then 80
                // replaces the global value.
                decimal lnPorcen = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_prorrata_porcen"));
                // The latest row by date and time wins, including rows from earlier years, because
                // the filter is ejercicio <= year.
                if (DB.SQLExec($" SELECT prcprorrat  FROM {DB.SQLDatabase("comunes", "histprtprc")}  WHERE empresa = {DB.SQLString(_Empresa)} AND ejercicio <= {DB.SQLString(_Fecha.Year)}  ORDER BY fecha desc, hora desc", ref ldt, 0) && ldt.Rows.Count > 0)
                {
                    lnPorcen = Convert.ToDecimal(ldt.Rows[0]["prcprorrat"]);
                }
                FUNCTIONS._DisposeDatatable(ref ldt);
                DB.SQLExec($" UPDATE {DB.SQLDatabase("GESTION", "EMPRESA")} SET prtprc = {DB.SQLString(lnPorcen)}, MODIFIED = {DB.SQLString(DateTime.Now)}  WHERE codigo = {DB.SQLString(_Empresa)}");
                // The global variable is kept equal to what was written to EMPRESA, so later
                // calculations in this session see the restored percentage.
                EW_GLOBAL._SetVariable("wn_prorrata_porcen", lnPorcen);
            }

        }
        /// <summary>
        /// Sobrecarga del propiedades Delete para activar las validaciones
        /// </summary>
        /// <param name="tlActivarValidaciones">si activamos las validaciones</param>
        /// <returns>Si se ha borrado o no</returns>
        public bool _Delete(bool tlActivarValidaciones)
        {
            // The flag is turned back off after the delete, so validations only apply to this one
            // call and never leak into later deletes.
            _lValidaciones = tlActivarValidaciones;
            bool lbBorrado = _Delete();
            _lValidaciones = false;
            return lbBorrado;
        }

        /// <summary>
        /// Borra el asiento actual
        /// </summary>
        /// <returns>Valor lógico, Verdadero si ha borrado el asiento. Falso si no lo ha borrado.</returns>
        public bool _Delete()
        {

            bool lbOk = false;
            this._Mensaje_Error = string.Empty;
            // The blocking checks run before the confirmation, so the user is never asked about an
            // entry that cannot be deleted anyway.
            if (!ComprovacionesNoSePuedeBorrarAsiento())
            {
                return false;
            }

            if (!preguntaBorrarAsiento())
                return false;

            // An entry with no lines has nothing in the database to remove. It counts as deleted
            // without running validations or addons, and the number and document cleanup below
            // still run.
            if (_Lineas.Count != 0)
            {
                if (!ValidacionesAntesBorrarAsiento())
                {
                    return false;
                }

                if (!_Addons_Delete(brinoria.interficies.TipoExecute.Before))
                {
                    return false;
                }
                lbOk = BorrarAsiento();
                if (lbOk)
                {
                    // The After addons only run when the delete succeeded. Their result does not
                    // change the return value.
                    _Addons_Delete(brinoria.interficies.TipoExecute.After);
                }
            }
            else
            {
                lbOk = true;
            }
            if (lbOk)
            {
                // Number rollback, document management cleanup and unloading happen only after
                // success, so a failed delete keeps the object loaded.
                RestaNumero(false);
                FUNCTIONS._DeleteGestionDocumental(this);
                _DescargarDatos();
            }
            return lbOk;
        }

        private bool preguntaBorrarAsiento()
        {
            bool lbAsientoSII = false;

            // Empty entries are deleted without asking.
            if (_Documento_Vacio())
                return true;

            // With the alternate layout there is no default question. The user is then asked only
            // when the entry is reconciled or sent to SII.
            string lcMsg = _llOtherLayout ? "" : "¿Desea borrar el asiento actual?";

            if (_Conciliado)
                lcMsg = "Este asiento está conciliado." + Environment.NewLine + Environment.NewLine + "¿Desea borrar el asiento actual? ";

            // The SII message overrides the reconciled one when both apply.
            if (_EstadoSII(false) > 0)
            {
                lcMsg = "Este asiento está enviado a la AEAT, si lo elimina recuerde informar de la baja pertinente desde la pantalla del SII." + Environment.NewLine + Environment.NewLine + "¿Desea borrar el asiento actual? ";
                lbAsientoSII = true;
            }

            if (!string.IsNullOrWhiteSpace(lcMsg))
            {
                if (_MessageBox(lcMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                    return false;

                // The SII state is updated only after the user confirms. If they answer No,
                // nothing changes.
                if (lbAsientoSII)
                    _EstadoSII(true);
            }

            return true;
        }

        /// <summary>
        /// Borra el asiento actual
        /// </summary>
        /// <param name="tcAsi">Número de asientos en contabilidad</param>
        /// <returns>
        /// Valor lógico, Verdadero si ha borrado el asiento. Falso si no lo ha borrado.
        /// </returns>
        public bool _Delete(string tcAsi)
        {
            if (!string.IsNullOrEmpty(tcAsi))
            {
                if (!_Addons_Delete(brinoria.interficies.TipoExecute.Before))
                {
                    return false;
                }
                // The asi value is cut to 20 characters before it is used in the query.
                if (tcAsi.Length > 20)
                {
                    tcAsi = tcAsi.Substring(0, 20);
                }
                // Every row of the company that shares a numero with a row carrying this asi is
                // deleted. That means the whole entry goes, not just the matching line.
                if (DB.SQLExec("Delete from " + DB.SQLDatabase(_DataBase, _Tabla) + " WHERE Asientos.EMPRESA = " + DB.SQLString(_lcEmpresa) + " AND Asientos.NUMERO IN (SELECT B.numero FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " B WHERE B.empresa = " + DB.SQLString(_lcEmpresa) + " AND B.asi = " + DB.SQLString(tcAsi) + ")"))
                {
                    _Addons_Delete(brinoria.interficies.TipoExecute.After);
                }
            }
            // The result is always true, even when tcAsi is empty, the Before addons do not stop
            // it, or the SQL fails. The After addons only run on SQL success.
            return true;
        }

        /// <summary>
        /// Muestra el asiento actual
        /// </summary>
        /// <remarks>
        /// Muestra el asiento actual en curso. El formulario es programado para cada proyecto.
        /// </remarks>
        public void _Show()
        {
            //Doble check: comprobamos el identificador del documento y que no esté vacío.
            if (!string.IsNullOrWhiteSpace(_Empresa) && _Numero != 0)
            {
                //Si es valido, visualizo el formulario
                if (!_lErrorAsiento)
                {
                    // An entry flagged with an error opens an empty form instead of showing its
                    // own data.
                    using (var frm = new frmAsientos(this))
                    {
                        Show_Asiento(frm);
                    }
                }
                else
                {
                    using (var frm = new frmAsientos())
                    {
                        Show_Asiento(frm);
                    }
                }
            }
            else
            {
                _MessageBox("No hay declarado asiento en el objeto.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        private void Show_Asiento(frmAsientos toAsiento)
        {
            if (toAsiento._Asiento != null)
            {
                // The origin is marked before the dialog opens, so code running inside the form
                // sees it as manual entry.
                _eOrigen = eTipoOrigenAsiento.EntradaAsientos;
                if (_Numero > 0)
                {
                    // Only entries that are already numbered take the key copy check and the lock.
                    // The lock is skipped when the entry is already in use, so we never lock over
                    // another session.
                    _Comprovar_KeyCopy();
                    if (!_EnUso)
                    {
                        _Bloquear_Documento(true);
                    }
                }

                toAsiento._ShowDialog();
            }
        }
        public void _Show_Asiento_Vacio()
        {
            using (var frm = new frmAsientos())
            {
                frm._ShowDialog();
            }
        }


        /// <summary>
        /// Retorna si un asiento está bloqueado por existir facturas de compra y venta y por tanto NO es editable por pantalla
        /// </summary>
        /// <param name="tcMensaje">Mensaje de bloqueo</param>
        /// <param name="tcToolTip">ToolTip de bloqueo</param>
        /// <returns>Si el asiento está o no bloqueado</returns>
        public bool _AsientoBloqueadoFacturas(ref string tcMensaje, ref string tcToolTip)
        {

            // Only DTS value 2 blocks editing. Every other value clears both output strings.
            if (_DTS == 2)
            {
                tcMensaje = "Asiento bloqueado procedente de DTS";
                tcToolTip = $"Asiento multifactura bloqueado porque contiene facturas de compra y facturas de venta " + Environment.NewLine + "o bien porque existen facturas con tipos de operación diferentes";
                return true;
            }

            tcToolTip = string.Empty;
            tcMensaje = string.Empty;
            return false;
        }

        /// <summary>
        /// Añade las lineas al asiento
        /// </summary>
        /// <param name="tcCuenta">Código de la cuenta</param>
        /// <param name="tcDefinicion">Definición</param>
        /// <param name="tenumDebeHaber">Enumerador que indica si se carga en el debe o en el haber</param>
        /// <param name="tnImporte">Valor numérico que indica el importe</param>
        public bool _Add(string tcCuenta, string tcDefinicion, DebeHaber tenumDebeHaber, decimal tnImporte, int tnlinea = 0)
        {

            bool lbOk = true;
            //Si la cuenta está vacía
            if (string.IsNullOrWhiteSpace(tcCuenta))
            {
                _MessageBox("La cuenta no puede estar vacía.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Dots are expanded to zeros before the length check, so a short form must expand to
            // exactly _nDigitos characters.
            tcCuenta = FUNCTIONS._Punto_Por_Ceros(tcCuenta);

            //Comprobamos si la cuenta existe
            if (tcCuenta.Trim().Length != _nDigitos || !CONTABILIDAD._Cuenta_Existe(tcCuenta))
            {
                _MessageBox($"La cuenta {tcCuenta.Trim()} no existe en cuentas contables.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            //Cargamos la línea en el Asiento
            _dicLineas.TryGetValue(tnlinea, out AsientosLinea tlinea);

            // A line number that is not found in the dictionary creates a new line under that
            // number rather than failing. A value of 0 always appends after _MaxLinea.
            if (tnlinea == 0 || tlinea == null)
            {
                tlinea = new AsientosLinea(this);
                if (tnlinea == 0)
                    tnlinea = _MaxLinea + 1;
                tlinea._Linea = tnlinea;
                tlinea._Cuenta = tcCuenta;
                tlinea._Definicion = tcDefinicion;
                // Each line holds its amount on one side only. The other side is forced to zero,
                // so switching sides on an existing line clears the old amount.
                if (tenumDebeHaber == Asientos.DebeHaber.Debe)
                {
                    tlinea._Debe = tnImporte;
                    tlinea._Haber = 0;
                }
                else
                {
                    tlinea._Debe = 0;
                    tlinea._Haber = tnImporte;
                }
                _dicLineas.Add(tlinea._Linea, tlinea);
            }
            else
            {
                _dicLineas[tnlinea]._Cuenta = tcCuenta;
                _dicLineas[tnlinea]._Definicion = tcDefinicion;
                if (tenumDebeHaber == Asientos.DebeHaber.Debe)
                {
                    _dicLineas[tnlinea]._Debe = tnImporte;
                    _dicLineas[tnlinea]._Haber = 0;
                }
                else
                {
                    _dicLineas[tnlinea]._Debe = 0;
                    _dicLineas[tnlinea]._Haber = tnImporte;
                }
            }
            // The line list is rebuilt from the dictionary after every add or change, so _Lineas
            // reflects the edit.
            Lineas_Asiento();
            return lbOk;
        }



        /// <summary>
        /// Guarda el asiento y termina.
        /// </summary>
        /// <returns>Valor lógico, Verdadero si ha grabado correctamente. Falso si no lo ha grabado.</returns>
        public bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            bool lbOk = true;

            // An entry that is not numbered has nothing to save and counts as a success. It is not
            // unloaded either.
            if (_Numero <= 0)
            {
                return lbOk;
            }
            else if (!_Solo_Lectura || _Asiento_SoloLectura_Modificable)
            {
                // The progress length is 2 steps per line, or 3 when multi-currency, plus 20. For
                // example, 10 lines in multi-currency give 50.
                _NewFrmProgreso("Validando Asiento", ((_Lineas.Count * (_Multidivisa ? 3 : 2)) + 20));
                if (_ofrmProgreso != null)
                {
                    _ofrmProgreso._PerformStep();
                }
                // Empty documents skip validation but still go through _Save. tbNoValidarDocumento
                // also skips validation.
                if (!_Documento_Vacio() && !tbNoValidarDocumento)
                {
                    lbOk = _Es_Valido(tlSalirDocumento);
                }
                // The save only runs if validation passed. The lines are reviewed whatever the
                // save result.
                lbOk = lbOk && this._Save();
                RevisarLineasAsiento();
            }

            if (lbOk)
            {
                // A read-only entry that cannot be modified skips saving but is still unloaded.
                _DescargarDatos();
            }
            _CloseFrmProgreso();
            return lbOk;
        }



        /// <summary>
        /// Retorna si un asiento es o no válido por montar el propio asiento.
        /// </summary>
        /// <param name="tlAbandonaDocumento">Variable que comprueba si se llama desde abandonar documento.</param>
        /// <returns>Valor lógico, Verdadero si el asiento es válido. Falso si el asiento no es válido.</returns>
        /// <remarks>
        /// Valor lógico, Verdadero si el asiento es válido. Falso si el asiento no es válido.
        /// </remarks>
        public bool _Es_Valido(bool tlAbandonaDocumento = false)
        {
            //Si el número es 0, es un asiento nuevo y no se puede validar.
            if (_Numero <= 0 || _Documento_Vacio())
            {
                return false;
            }
            return true;
        }
        public bool _Documento_Vacio()
        {
            bool lbVacio = false;

            // An entry counts as empty when it has no lines, or only one line without an account.
            if (_Lineas.Count == 0 || (_Lineas.Count == 1 && string.IsNullOrWhiteSpace(_Lineas[0]._Cuenta)))
            {
                lbVacio = true;
            }

            if (lbVacio)
            {
                if (_dicLineas.Count == 0)
                {
                    lbVacio = true;
                }
                else if (_Lineas.Count == 0 || (_Lineas.Count == 1 && string.IsNullOrWhiteSpace(_Lineas[0]._Cuenta)))
                {
                    lbVacio = true;
                }
                else
                {
                    lbVacio = false;
                }
            }

            return lbVacio;
        }


        /// <summary>
        /// Refresca el asiento actual.
        /// </summary>
        /// <remarks>
        /// Refresca el asiento actual como si se hubiera cerrado y abierto de nuevo el asiento.
        /// </remarks>
        public virtual void _Refresh(bool tlSave = false)
        {
            if (!string.IsNullOrWhiteSpace(_Empresa) && _Numero > 0)
            {
                if (tlSave)
                {
                    // The save result is ignored. The reload goes ahead even if the save failed,
                    // and any unsaved changes are then lost.
                    _Save();
                }
                // The number is kept because _DescargarDatos clears it, and _Load needs it to read
                // the same entry back.
                int lcNumero = _Numero;
                _DescargarDatos();
                _Numero = lcNumero;
                _Load();
            }
        }
    }
}
