/*
 * Closes a point-of-sale cash count (arqueo) and lets its remarks be edited afterwards. _Save
 * checks the object's state and takes a count number that is unique within the company. It writes
 * the header row to tpv arqueos, then stamps that number on the till's still-open delivery notes,
 * tickets, vouchers, restocks and receipts dated up to _dFecha. It then clears and rewrites the
 * detail rows in parallel and finally syncs offline data. Failures of the header insert, the main
 * update, the delete or any detail write show a message, call _DesArquear and return false.
 * _Arquear runs _Load and then _Save between add-on hooks, and _DataTableCierreCaja supplies the
 * empty column layout for the closing report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using FUNCTIONS = brinoria.functions.FUNCTIONS;


namespace brinoria.tpv
{
    public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
    {
        #region Metodos

        /// <summary>
        /// Returns true only when the whole close ran and _Error is still false. The three state
        /// checks return false before anything is written and leave _Error untouched, so callers
        /// cannot tell a rejected call from a failed one by _Error alone.
        /// </summary>
        public virtual bool _Save()
        {
            // Reused across loop iterations: the loop condition reads the row count left by the
            // last lookup, so a skipped lookup leaves the previous result in place.
            DataTable dtArqueo = new DataTable();
            string cNumero = "";
            // Error state is reset here so the final return value reflects only this call.
            _Error = false;
            _Mensaje_Error = "";

            // Before-hooks run ahead of the validations, so they fire even when the save is then
            // rejected.
            _Addons_Save(TipoExecute.Before);

            // Estado NO válido
            if (!_lArqueoCargado)
            {
                _MessageBox("(_Save) No se ha cargado todavía ningun arqueo.\n\nPrimero debe cargarse en el objeto una arqueo.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // Estado NO válido
            if (_nNumero != 0)
            {
                // A non-zero _nNumero means this object already holds a closed count; it must be
                // undone with _DesArquear before it can be closed again.
                _MessageBox("(_Save) No se puede cerrar un arqueo que ya está cerrado.\n\nPrimero se debe desarquear.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // A count cannot close while any ticket of the till is still parked.
            if (_Numero_Tiquets_Aparcados() > 0)
            {
                _MessageBox("(_Save) Existen tickets aparcados.\n\nNo es posible cerrar el arqueo.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // From here on, the finally block hides the wait form on every return path.
            WaitForm.WaitForm.MostrarEspera("Generando arqueo...");

            try
            {
                // Obtener nuevo número de arqueo
                do
                {
                    // Buscar el nuevo numero que es único para toda la empresa, no solo para la caja
                    cNumero = FUNCTIONS._SumaNumero(_lcEmpresaActiva, "arqueo", "conftick", "tpv", "empresa");
                    
                    // Offline tills prefix the number with the till letter and two characters of
                    // the till code, each padded to two digits. For example, letter "1", till
                    // "CJ05" and counter "123" give "01" + "05" + "123" = "0105123", which the
                    // later ToInt32 parses as 105123. _lcCajaActiva needs at least four characters
                    // or Substring throws.
                    if (_lNetOffLine)
                    {
                        cNumero = _lcLetraCajaActiva.Trim().PadLeft(2, '0') + _lcCajaActiva.Substring(2, 2).Trim().PadLeft(2, '0') + cNumero.Trim();
                    }

                    WaitForm.WaitForm.ConfigurarMensajePersonalizado("Consultando próxima disponibilidad");
                    // The loop repeats until the candidate number has no row in tpv arqueos for
                    // this company and year, or until the user cancels. Each pass draws a fresh
                    // number from _SumaNumero.
                    if (!WaitForm.WaitForm.CancelarPendiente)
                        DB.SQLExec("select numero" +
                                   " from "    + DB.SQLDatabase("tpv", "arqueos") +
                                   " where "   + "empresa" + "=" + DB.SQLString(_lcEmpresaActiva)               +
                                   " and "     + "ejercicio" + "=" + DB.SQLString(_lcEjercicioActivo.PadRight(15))   +
                                   " and "     + "numero" + "=" + DB.SQLString(Convert.ToInt32(cNumero)), ref dtArqueo, 0);
                } while (dtArqueo.Rows.Count != 0 && !WaitForm.WaitForm.CancelarPendiente);

                // The number is stored on the object here, and every later statement in this
                // method filters or stamps rows with it.
                _nNumero =  Convert.ToInt32(cNumero);

                WaitForm.WaitForm.ConfigurarMensajePersonalizado("Guardando datos del arqueo");
                // When a cancel is pending, this and the other guarded steps are skipped, but the
                // method keeps going rather than returning.
                if (!WaitForm.WaitForm.CancelarPendiente)
                {
                    // Writes the header row. fecha is the count date, while hora records the
                    // current clock time. The ticket bounds lose their "T" characters, so
                    // "T000123" is stored as "000123". The year is padded to 15 characters, as in
                    // every query here; new queries must pad it the same way to match.
                    if (!DB.SQLExec("insert into " + DB.SQLDatabase("tpv", "arqueos") +
                                    " (usuario" +
                                    ",empresa" +
                                    ",ejercicio" +
                                    ",caja" +
                                    ",fecha" +
                                    ",hora" +
                                    ",numero" +
                                    ",numinit" +
                                    ",numfint" +
                                    ",tecleado" +
                                    ",observacio" +
                                    ",repencaja" +
                                    ",letraini" +
                                    ",letrafin)" +

                                    " values (" +
                                    DB.SQLString(_lcUsuarioTablas) + "," +
                                    DB.SQLString(_lcEmpresaActiva) + "," +
                                    DB.SQLString(_lcEjercicioActivo.PadRight(15)) + "," +
                                    DB.SQLString(_lcCajaActiva) + "," +
                                    DB.SQLString(_dFecha) + "," +
                                    DB.SQLString(DateTime.Now) + "," +
                                    DB.SQLString(_nNumero) + "," +
                                    DB.SQLString(_nNumero_Tiquet_Inicial.Replace("T","")) + "," +
                                    DB.SQLString(_nNumero_Tiquet_Final.Replace("T", "")) + "," +
                                    DB.SQLString(_nImporteTecleado) + "," +
                                    DB.SQLString(_cObservaciones) + "," +
                                    DB.SQLString(_nImporteRepEnCaja) + "," +
                                    DB.SQLString(_nLetra_Tiquet_Inicial) + "," +
                                    DB.SQLString(_nLetra_Tiquet_Final) + ")"))
                    {
                        _MessageBox("(_Save) Error al insertar registro en la tabla tpv!arqueos.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        _DesArquear();
                        return false;
                    }
                }

                // Only two statements are in this array. The second string is one batch built with
                // + from five updates joined by "; ". It stamps delivery notes, tickets, vouchers,
                // restocks and receipts (operacion 'R') that still have arqueo=0 and are dated up
                // to _dFecha for this till. A new update added to that batch must start with "; "
                // and be joined with +, not a comma.
                string[] updates = new string[] {

                    // ARQUEO en albaranes
                    "update " + DB.SQLDatabase("gestion", "c_albven") +
                    " set vista = b.vista" +
                    " from " + DB.SQLDatabase("gestion", "c_albven") + " b" +
                    " inner join " + DB.SQLDatabase("tpv", "c_albven") + " a" +
                    " on a.empresa = b.empresa " +
                    " and a.numero = b.numero " +
                    " and a.letra = b.letra " +
                    " and a.ejercicio = " + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                    " where a.empresa=" + DB.SQLString(_lcEmpresaActiva) +
                    " and a.arqueo=0" +
                    " and b.fecha<=" + DB.SQLString(_dFecha) +
                    " and a.caja=" + DB.SQLString(_lcCajaActiva),

                    // ARQUEO en albaranes
                    "update " + DB.SQLDatabase("tpv", "c_albven") +
                    " set arqueo=" + DB.SQLString(_nNumero) +
                    " from " + DB.SQLDatabase("tpv", "c_albven") + " a" +
                    " inner join " + DB.SQLDatabase("gestion", "c_albven") + " b" +
                    " on a.empresa = b.empresa " +
                    " and a.numero = b.numero " +
                    " and a.letra = b.letra " +
                    " and a.ejercicio = " + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +  
                    " where a.empresa=" + DB.SQLString(_lcEmpresaActiva) +
                    " and a.arqueo=0" +
                    " and b.fecha<=" + DB.SQLString(_dFecha) +
                    " and a.caja=" + DB.SQLString(_lcCajaActiva) +

                    // ARQUEO en tickets
                    "; update " + DB.SQLDatabase("tpv", "tikets") +
                    " set arqueo=" + DB.SQLString(_nNumero) +
                    " where ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                    " and empresa=" + DB.SQLString(_lcEmpresaActiva) +
                    " and arqueo=0" +
                    " and fecha<=" + DB.SQLString(_dFecha) +
                    " and caja=" + DB.SQLString(_lcCajaActiva) +

                    // ARQUEO en vales
                    "; update " + DB.SQLDatabase("tpv", "vales") +
                    " set arqueo=" + DB.SQLString(_nNumero) +
                    " where ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                    " and empresa=" + DB.SQLString(_lcEmpresaActiva) +
                    " and arqueo=0" +
                    " and fecha<=" + DB.SQLString(_dFecha) +
                    " and caja=" + DB.SQLString(_lcCajaActiva) +

                    // ARQUEO en reposiciones
                    "; update " + DB.SQLDatabase("tpv", "reposi") +
                    " set arqueo=" + DB.SQLString(_nNumero) +
                    " where empresa=" + DB.SQLString(_lcEmpresaActiva) +
                    " and caja=" + DB.SQLString(_lcCajaActiva) +
                    " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                    " and arqueo=0" +
                    " and fecha<=" + DB.SQLString(_dFecha) +

                    // ARQUEO en cobros y pagos
                    "; update " + DB.SQLDatabase("tpv", "cob_pago") +
                    " set arqueo=" + DB.SQLString(_nNumero) +
                    " where empresa=" + DB.SQLString(_lcEmpresaActiva) +
                    " and caja=" + DB.SQLString(_lcCajaActiva) +
                    " and ejercicio=" + DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                    " and arqueo=0" +
                    " and operacion='R'" +
                    " and fecha<=" + DB.SQLString(_dFecha)
                };

                WaitForm.WaitForm.ConfigurarMensajePersonalizado("Actualizando referencias del arqueo");
                if (!WaitForm.WaitForm.CancelarPendiente)
                {
                    // The result of the first statement is not checked; only the batch below can
                    // abort the close.
                    DB.SQLExec(updates[0]);

                    // If the batch fails, _DesArquear is called before returning, so records
                    // stamped in this call are meant to go through that path.
                    if (!DB.SQLExec(updates[1]))
                    {
                        _MessageBox("(_Save) Error al actualizar campo ARQUEO.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        _DesArquear();
                        return false;
                    }
                }

                WaitForm.WaitForm.ConfigurarMensajePersonalizado("Borrando registros anteriores");
                if (!WaitForm.WaitForm.CancelarPendiente)
                {
                    // Removes any detail rows already stored under this number before the parallel
                    // writers insert them, so each rewrite starts from an empty set.
                    if (!DB.SQLExec("delete from " + DB.SQLDatabase("tpv", "d_arqueo") +
                                    " where "   + "empresa" + "=" + DB.SQLString(_lcEmpresaActiva)               +
                                    " and "     + "ejercicio" + "=" + DB.SQLString(_lcEjercicioActivo.PadRight(15))   +
                                    " and "     + "arqueo" + "=" + DB.SQLString(_nNumero)))
                    {
                        _MessageBox("(_Save) Error al borrar registro de tpv!d_arqueo.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        _DesArquear();
                        return false;
                    }
                }

                // Each flag starts false and is written by exactly one task below, so no two tasks
                // assign the same local.
                bool llVentaTickets = false;
                bool llVentaAlbaranes = false;
                bool llVentaFacturas = false;
                bool llCobrosFacturas = false;
                bool llCobrosTickets = false;
                bool llCobrosVarios = false;
                bool llEntregasCuenta = false;
                bool llEntregasPedido = false;
                bool llPagosFacturas = false;
                bool llPagosVarios = false;
                bool llReposiciones = false;
                bool llRetiradas = false;
                bool llVales = false;
                bool llFormasCobros = false;

                // Paralelizar
                Parallel.Invoke(

                () =>   { llVentaTickets = _Guardar_Arqueo(_dtVentas_Tiquets, " VT"); },
                () =>   { llVentaAlbaranes = _Guardar_Arqueo(_dtVentas_Albaranes, " VA"); },
                () =>   { llVentaFacturas = _Guardar_Arqueo(_dtVentas_Facturas, " VF"); },
                () =>   { llCobrosFacturas = _Guardar_Arqueo(_dtOperCaja_Cobros_Facturas, " CF"); },
                () =>   { llCobrosTickets = _Guardar_Arqueo(_dtOperCaja_Cobros_Tiquets, " CT"); },
                () =>   { llCobrosVarios = _Guardar_Arqueo(_dtOperCaja_Cobros_Varios, " CV"); },
                () =>   { llEntregasCuenta = _Guardar_Arqueo(_dtOperCaja_Entregas_Cuenta_Albaranes, " EC"); },
                () =>   { llEntregasPedido = _Guardar_Arqueo(_dtOperCaja_Entregas_Cuenta_Pedidos, " EP"); },
                () =>   { llPagosFacturas = _Guardar_Arqueo(_dtOperCaja_Pagos_Facturas, " PF"); },
                () =>   { llPagosVarios = _Guardar_Arqueo(_dtOperCaja_Pagos_Varios, " PV"); },
                () =>   { llReposiciones = _Guardar_Arqueo(_dtOperCaja_Reposiciones, " RP"); },
                () =>   { llRetiradas = _Guardar_Arqueo(_dtOperCaja_Retiradas, " RT"); },
                () =>   { llVales = _Guardar_Arqueo(_dtOperCaja_Vales_Efectuados, " VE"); },
                () =>   { llFormasCobros = _Guardar_Formas_Cobro(); }

                );

                // Flags are examined only after every task has run, in a fixed order, and only the
                // first failure is reported. Sections that succeeded have already written their
                // rows when _DesArquear is called.
                if (!llVentaTickets)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo VT.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llVentaAlbaranes)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo VA.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llVentaFacturas)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo VF.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llCobrosFacturas)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo CF.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llCobrosTickets)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo CT.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llCobrosVarios)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo CV.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llEntregasCuenta)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo EC.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llEntregasPedido)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo EP.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llPagosFacturas)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo PF.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llPagosVarios)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo PV.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llReposiciones)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo RP.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llRetiradas)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo RT.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llVales)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo VE.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }

                if (!llFormasCobros)
                {
                    _MessageBox("(_Save) Error al insertar registro en tpv!d_arqueo (formas cobro efectivo).", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    _DesArquear();
                    return false;
                }



                // When _Error is set but a cancel is pending, this block shows nothing and does
                // not undo. Execution then skips the offline sync, still runs the After hooks and
                // returns false through the final line.
                if (_Error)
                {
                    if (!WaitForm.WaitForm.CancelarPendiente)
                    {
                        _MessageBox(_Mensaje_Error, "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        _DesArquear();
                        return false;
                    }
                }

                if (!_Error)
                {
                    WaitForm.WaitForm.ConfigurarMensajePersonalizado("Sincronizando datos del arqueo");
                    // _UpdateOffLine runs only when no error was raised and no cancel is pending.
                    if (!WaitForm.WaitForm.CancelarPendiente)
                        _UpdateOffLine(2);
                }

                // After-hooks run whenever control reaches this point, including the cancelled
                // path with _Error set.
                _Addons_Save(TipoExecute.After);

            }
            finally
            {
                // The wait form is hidden and the last-operation time refreshed on every exit from
                // the try, including the early returns after a failure.
                WaitForm.WaitForm.OcultarEspera();
                WaitForm.WaitForm.ActualizarHoraUltimaOperacion();
            }

            return !_Error;
        }

        /// <summary>
        /// Updates only the remarks of an existing count. When _nNumero is 0 it falls back to
        /// _Numeros, but only if that holds exactly one entry. Otherwise it returns false
        /// and writes nothing.
        /// </summary>
        public virtual bool _Save_Observaciones()
        {
            if (_nNumero == 0 && _Numeros.Count != 1)
            {
                return false;
            }

            // Indicamos el número que se ha pasado
            string cNumero = Convert.ToString(_nNumero);

            // Si lo hemos tenido que acceder a él indirectamente
            if (_nNumero == 0)
            {
                // The number is taken from the Value of the single entry, not its key.
                cNumero = _Numeros.First().Value;
            }

            // Only the observacio column is updated. The row is matched by padded year, company
            // and number, without the till, since count numbers are unique across the company.
            if (!DB.SQLExec("update " + DB.SQLDatabase("tpv", "arqueos") +
                            " set observacio=" + DB.SQLString(_cObservaciones) +
                            " where "   + "ejercicio" + "=" + DB.SQLString(_lcEjercicioActivo.PadRight(15))  +
                            " and "     + "empresa" + "=" + DB.SQLString(_lcEmpresaActiva)              +
                            " and "     + "numero" + "=" + DB.SQLString(cNumero)))
            {
                _MessageBox("(_Save) Error al actualizar observaciones del ARQUEO.", "", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs a full close for the current till. _Save refuses to run unless a count is loaded,
        /// so _Load comes first. The boolean from _Save is discarded, and the After hooks run
        /// whether or not the close succeeded.
        /// </summary>
        public void _Arquear()
        {
            _Addons_Arquear(TipoExecute.Before);

            // Self load
            _Load();

            _Save();

            _Addons_Arquear(TipoExecute.After);
        }

        /// <summary>
        /// Returns a table with the six string columns the closing report uses and no rows; callers
        /// add the rows.
        /// </summary>
        public DataTable _DataTableCierreCaja(Dictionary<string, string> monedas = null)
        {
            DataTable dtDatos = new DataTable();
            dtDatos.Columns.Add("ini", typeof(string));
            dtDatos.Columns.Add("descripcion", typeof(string));
            dtDatos.Columns.Add("total", typeof(string));
            dtDatos.Columns.Add("tipo_fila", typeof(string));
            dtDatos.Columns.Add("tipo_navegacion", typeof(string));
            dtDatos.Columns.Add("moneda", typeof(string));

            return dtDatos;
        }

        #endregion
    }
}
