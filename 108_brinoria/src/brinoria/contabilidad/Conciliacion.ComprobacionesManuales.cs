/*
 * Loads bank statement lines and accounting entries for a treasury account and checks a manual
 * reconciliation before it is carried out. ConsultarDatosExtractoBancario fills
 * _LineasExtractoBancario first, because ConsultarDatosApuntesContables uses the min and max
 * _Orden of those lines when it loads already reconciled entries. ComprobacionesConciliarManual
 * and ImporteSeleccionadoApuntes read the user's selections from both collections. Problems are
 * collected as rows in the _dtIncid table, which CrearIncid must create before AnadirIncid adds to
 * it and PresentacionIncidencias shows and empties. In scheduled runs (_EjecucionTareaProgramada)
 * no dialog is shown and errors are left in _Error_Message.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class Conciliacion : brinoria.listados.Clases.Procesos, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Comprobaciones de consistencia para conciliar manual
        /// </summary>
        /// <param name="tnMovimientos">Número de movimientos del extracto bancario</param>
        /// <param name="tnValorMovimientos">Valor total de los movimientos del extracto bancario</param>
        /// <param name="tnAsientos">Número de asientos contables</param>
        /// <param name="tnValorAsientos">Valor total de los asientos contables</param>
        private bool ComprobacionesConciliarManual(bool tlPresentarIncidencias, ref int tnMovimientos, ref decimal tnValorMovimientos, ref int tnAsientos, ref decimal tnValorAsientos)
        {
            #region Desmarcamos lineas con importe distintos de 0 (No pueden estar conciliadas, el indicador debe ser falso si existen algunos marcados)
            // A line belongs to the current view only when its _ConciliadoAsiento equals
            // (_Conciliado == 1). Selected lines whose Debe plus Haber is zero (for example Debe 0
            // and Haber 0) are unmarked and saved, so they never count in the totals below.
            var lLineasImporteCero = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && lin._Conciliado && ((lin._Debe) + (lin._Haber)) == 0).ToList();
            lLineasImporteCero.ForEach(lin => lin._Conciliado = false);
            lLineasImporteCero.ForEach(lin => lin._Save());
            #endregion

            // The selected movements are counted and their net amount is summed as Debe minus
            // Haber. For example, lines of 100 Debe and 50 Debe give 2 movements worth 150.
            tnMovimientos = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && lin._Conciliado).Count();
            tnValorMovimientos = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && lin._Conciliado).Sum(lin => (lin._Debe - lin._Haber));
            // When there are no accounting lines, tnAsientos and tnValorAsientos keep whatever
            // values the caller passed in.
            if (_LineasApuntesContables.Count > 0)
            {
                // An entry counts when it is selected (_Punteo) and its asiento is not already
                // reconciled. The asiento flag comes from _oAsientoLinea when it exists, otherwise
                // from _lPunteoAsiento.
                tnAsientos = _LineasApuntesContables.Where(lin => (lin._oAsientoLinea != null ? !lin._oAsientoLinea._Punteo : !lin._lPunteoAsiento) && lin._Punteo).Count();
                tnValorAsientos = _LineasApuntesContables.Where(lin => (lin._oAsientoLinea != null ? !lin._oAsientoLinea._Punteo : !lin._lPunteoAsiento) && lin._Punteo).Sum(lin => (lin._Debe - lin._Haber));
            };

            #region Comprobaciones
            if (tnMovimientos == 0)
            {
                _Error_Message = "No se ha seleccionado ningún movimiento para conciliar.";
                AnadirIncid(_Error_Message, true);
                return false;
            }
            if (tnAsientos == 0)
            {
                _Error_Message = "No se ha seleccionado ningún asiento para conciliar.";
                // Unlike the other checks, this incident is only recorded and is not shown at
                // once. It is displayed later by PresentacionIncidencias.
                AnadirIncid(_Error_Message);
                return false;
            }
            // The totals must match exactly. For example, two movements of 100 and 150 pass
            // against one entry of 250 but fail against an entry of 249.
            if (tnValorAsientos != tnValorMovimientos)
            {
                _Error_Message = "No se corresponden los saldos a conciliar.";
                AnadirIncid(_Error_Message, true);
                return false;
            }

            // En caso de desear conciliar varios movimientos de banco con varios asientos contables, entonces los pasos a seguir son:
            // Primero conciliar varios movimientos de banco con un asiento contable
            // A continuación conciliar un único movimiento del extracto bancario con los asientos seleccionados
            // Que los importes coincidan, no significa que se deban conciliar estos movimientos
            if (tnAsientos > 1 && tnMovimientos > 1)
            {
                // This is reached only when the amounts balance, so one-to-many and many-to-one
                // selections are the only ones that pass.
                _Error_Message = "No se permite la conciliación de varios movimientos de banco con varios asientos contables.";
                AnadirIncid(_Error_Message, true);
                return false;
            };
            #endregion

            #region Punto 2. Combrobaciones de consistencia en la conciliación bancaria manual
            // The counterpart warnings need a Yes/No answer, so they are skipped entirely in
            // scheduled runs.
            if (!this._EjecucionTareaProgramada)
            {
                //Si la conciliación debe realizarse por asientos.
                //2. Avisos enriquecidos
                //1. Validación al conciliar para no permitir conciliar movientos del extracto del banco con diferentes contrapartidas
                var lLineasConciliar = _LineasExtractoBancario.Where(lin => lin._ConciliadoAsiento == (_Conciliado == 1) && lin._Conciliado).ToList();
                if (lLineasConciliar != null)
                {
                    string lcMensaje = string.Empty;
                    // Grouping by _Contrapartida counts the distinct counterpart accounts among
                    // the selected movements. Two or more groups trigger the warning.
                    if (lLineasConciliar.GroupBy(lin => lin._Contrapartida).Count() > 1)
                    {
                        lcMensaje = "Se ha seleccionado varios movimientos con distintas contrapartidas.";
                    }
                    else
                    {
                        // The list is not empty here, because tnMovimientos was checked to be
                        // above zero with the same filter.
                        string lcContrapartida = lLineasConciliar.First()._Contrapartida;
                        if (!string.IsNullOrWhiteSpace(lcContrapartida))
                        {
                            // Selected, unreconciled entries whose counterpart differs from the
                            // movement's counterpart trigger the warning. This check runs only
                            // when the movement has a non-blank counterpart.
                            var lLineasConciliar1 = _LineasApuntesContables.Where(lin => (lin._oAsientoLinea != null ? !lin._oAsientoLinea._Punteo : !lin._lPunteoAsiento) && lin._Punteo && lin._Contrapartida != lcContrapartida).ToList();
                            if (lLineasConciliar1 != null && lLineasConciliar1.Count() > 0)
                            {
                                lcMensaje = "Se ha seleccionado un asiento contable con distinta contrapartida que el movimento del banco.";
                            }
                            lLineasConciliar1 = null;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(lcMensaje))
                    {
                        lcMensaje += Environment.NewLine;
                        lcMensaje += Environment.NewLine;
                        lcMensaje += "¿Desea continuar?";
                        // No is the default button. Answering No aborts the reconciliation, and
                        // Yes falls through to return true.
                        if (FUNCTIONS._MessageBox(lcMensaje, "Conciliación bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return false;
                        }
                    }
                    lLineasConciliar = null;
                }
            }
            #endregion

            return true;
        }


        /// <summary>
        /// Devuelve la suma del importe pendiente de conciliar de las lineas de apuntes seleccionadas
        /// </summary>
        private int ImporteSeleccionadoApuntes(ref decimal tnApuntesDebe, ref decimal tnApuntesHaber)
        {
            // Stays 0 when reconciled lines are being viewed, so the caller gets no selection
            // count in that mode.
            int lnNumero = 0;

            if (_Conciliado == 0)
            {
                // The query is deferred, so Count and each Sum enumerate the collection again.
                IEnumerable<ApuntesContables> lcLineas = _LineasApuntesContables.Where(lin => lin._Punteo && (lin._oAsientoLinea != null ? !lin._oAsientoLinea._Punteo : !lin._lPunteoAsiento));
                lnNumero = lcLineas != null ? lcLineas.Count() : 0;
                // When nothing is selected, the ref arguments keep the caller's values, and the
                // total below is computed from them.
                if (lnNumero > 0)
                {
                    tnApuntesDebe = lcLineas.Sum(lin => lin._Debe);
                    tnApuntesHaber = lcLineas.Sum(lin => lin._Haber);
                }
                // The total is the absolute net amount. For example, Debe 300 and Haber 500 give
                // 200.
                _nTotalApuntes = Math.Abs(tnApuntesDebe - tnApuntesHaber);
            }
            else
            {
                _nTotalApuntes = 0.0m;
            }
            return lnNumero;
        }

        /// <summary>
        /// Determina si la empresa dispone de la integración de SageBankFeeds disponible y activa
        /// </summary>
        private void SageBankFeedsDisponible() {
            SageBankFeeds.EstadoAddon lEstado = SageBankFeeds.ObtenerEstadoAddon();
            // The flag is true only for the InstaladoActivo state. Every other add-on state leaves
            // it false.
            this._SageBankFeedsActivado = lEstado == SageBankFeeds.EstadoAddon.InstaladoActivo;
            return;
        }

        /// <summary>
        /// Crea una tabla para agregar incidencias
        /// </summary>
        private void CrearIncid()
        {
            // The table is built once with a single "Mensaje" column. Later calls keep that schema
            // and only remove the rows.
            if (_dtIncid == null || _dtIncid == null)
            {
                _dtIncid = new System.Data.DataTable();
                _dtIncid.Columns.Add("Mensaje", typeof(System.String));
            }
            else
            {
                _dtIncid.Clear();
            }
        }

        /// <summary>
        /// Añade una incidencia a la tabla de incidencias
        /// </summary>
        private void AnadirIncid(string tcMensaje, Boolean tlPresentarMensaje = false)
        {
            // _dtIncid must already exist (CrearIncid); otherwise NewRow throws a
            // NullReferenceException.
            System.Data.DataRow oNewRow = _dtIncid.NewRow();
            oNewRow["Mensaje"] = tcMensaje;
            _dtIncid.Rows.Add(oNewRow);
            // The row is always recorded. The warning box appears only when requested and the run
            // is interactive.
            if (tlPresentarMensaje && !_EjecucionTareaProgramada)
            {
                FUNCTIONS._MessageBox(tcMensaje, "Conciliación bancaria",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                    );
            }
        }

        /// <summary>
        /// Presenta las incidencias
        /// </summary>
        private void PresentacionIncidencias()
        {
            if (!this._EjecucionTareaProgramada && _dtIncid.Rows.Count > 0)
            {
                // Several incidents are shown together in a read-only, resizable grid. A single
                // incident uses a plain information message box instead.
                if (_dtIncid.Rows.Count > 1)
                {
                    Seleccionar lForm = new Seleccionar();
                    lForm._Titulo = "Conciliación bancaria";
                    lForm._Boto_Aceptar = false;
                    lForm._Width = 700;
                    lForm._Height = 350;
                    lForm._Texto_Cancelar = "Cerrar";
                    lForm._ReadOnly = true;
                    lForm._Solo_lectura = true;
                    lForm._Redimensionable = true;
                    lForm._DataTable = _dtIncid;
                    lForm._MultipleSeleccion = true;
                    lForm.StartPosition = FormStartPosition.CenterScreen;
                    lForm.ShowDialog();
                }
                else
                {
                    FUNCTIONS._MessageBox(_dtIncid.Rows[0]["mensaje"].ToString(), "Conciliación bancaria",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                    );
                }
                // Clearing after display keeps the same incidents from being shown twice. In
                // scheduled runs the rows are kept.
                _dtIncid.Clear();
            }
        }

        /// <summary>
        /// Consulta la información necesaria del extracto bancario
        /// </summary>
        private void ConsultarDatosExtractoBancario()
        {
            // Without a treasury account the method returns before clearing
            // _LineasExtractoBancario, so previously loaded lines remain.
            if (string.IsNullOrWhiteSpace(_cCuentaTesoreria))
            {
                string lcMensajeError = "No se ha indicado una cuenta de tesoreria.";
                if (_EjecucionTareaProgramada)
                {
                    this._Error_Message = lcMensajeError;
                    return;
                }
                FUNCTIONS._MessageBox(lcMensajeError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true, "");
                return;
            }

            string lcSql;
            DataTable dt;

            // Each statement row is joined to the common concept table only to get its name, which
            // is coalesced to an empty string when there is no match.
            lcSql = "SELECT CONCI.*, coalesce(C.NOMBRE,'') as NOMBRECONCEPCOMU ";
            lcSql += " FROM " + DB.SQLDatabase("GESTION", "Concilia") + " CONCI ";
            lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "CONCEPCOMU") + " C ON C.CODIGO = CONCI.CONCEPCOMU ";
            lcSql += " WHERE EMPRESA = " + DB.SQLString(_cEmpresa);
            lcSql += " AND CONCI.CUENTA = " + DB.SQLString(_cCuentaTesoreria);
            if (_FiltrarFechaMargenDias)
            {
                // The margin widens both ends of the range. With 1 March to 31 March and
                // _DiasMargen 5, rows run from 24 February inclusive up to, but not including, 5
                // April. Convert.ToInt16 throws if the margin does not fit in a short.
                lcSql += " AND CONCI.FECHA >= " + DB.SQLString(_FechaIni.AddDays(Convert.ToInt16(_DiasMargen) * -1));
                lcSql += " AND CONCI.FECHA < " + DB.SQLString(_FechaFin.AddDays(Convert.ToInt16(_DiasMargen)));
            }
            else
            {
                lcSql += " AND CONCI.FECHA >= " + DB.SQLString(_FechaIni);
                lcSql += " AND CONCI.FECHA < " + DB.SQLString(_FechaFin);
            }
            // _nConciliado 0 loads unreconciled lines and 1 loads reconciled lines. Any other
            // value applies no reconciliation filter.
            switch (_nConciliado)
            {
                case 0:
                    lcSql += " AND CONCI.conciliado = " + DB.SQLFalse();
                    break;
                case 1:
                    lcSql += " AND CONCI.conciliado = " + DB.SQLTrue();
                    break;
            }
            lcSql += " ORDER BY CONCI.fecha, CONCI.linia ";

            // The list is emptied before the query runs, so a failed query leaves it empty rather
            // than stale.
            _LineasExtractoBancario.Clear();

            dt = new System.Data.DataTable();
            if (DB.SQLExec(lcSql, ref dt))
            {
                // The rules are loaded before any ExtractoBancario is built from a row. Each line
                // also receives this instance.
                _ConsultarReglas();
                foreach (DataRow Reg in dt.Rows)
                {
                    var extb = new ExtractoBancario(Reg, this);
                    _LineasExtractoBancario.Add(extb);
                }
            }
        }

        /// <summary>
        /// Comprueba que la linea de apunte contable no está asociada ya con un registro del extracto bancario
        /// </summary>
        private bool ExisteLineaConciliacion(string tcAsi, int tnLinea)
        {
            // Looks for an apunte already loaded with the same asiento and line. Because of the
            // counterpart join in the query, one apunte can come back in several rows.
            if (_LineasApuntesContables.Where(lin => lin._Asi == tcAsi && lin._Linea == tnLinea).Count() > 0)
            {
                // When a duplicate is found, the kept apunte's counterpart is blanked because it
                // no longer identifies a single account. Returning true makes the caller skip the
                // row.
                _LineasApuntesContables.Where(lin => lin._Asi == tcAsi && lin._Linea == tnLinea).ToList().ForEach(l => l._Contrapartida = String.Empty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Consulta la información necesaria de los apuntes contables
        /// </summary>
        private void ConsultarDatosApuntesContables()
        {
            DateTime ldFechaIni = _FechaIni.Date;
            DateTime ldFechaFin = _FechaFin.Date;
            // Unlike the statement query, both date ends here are inclusive (<=).
            if (_FiltrarFechaMargenDias)
            {
                ldFechaIni = ldFechaIni.AddDays(Convert.ToInt16(_DiasMargen) * -1);
                ldFechaFin = ldFechaFin.AddDays(Convert.ToInt16(_DiasMargen));
            }

            // -- NO conciliados
            string lcSql;
            DataTable dt = new System.Data.DataTable();
            if (_Conciliado == 0)
            {
                lcSql = "SELECT A.*, 0 as linconciasi, coalesce(c.nombre,'') as nombreconconcil, coalesce(A1.cuenta,'') as contrapartida ";
                lcSql += " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " A ";
                lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "CLASCONCIL") + " C ON C.CODIGO = A.CONCICONCEP ";
                // The self-join finds the counter line in the same entry number whose amount
                // mirrors this one on the other side. For example, 100 Debe on the bank account
                // matches 100 Haber on the supplier account, whose account becomes the
                // contrapartida. Lines on the treasury account itself are excluded.
                lcSql += " LEFT JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + " A1 "
                    + "ON A.EMPRESA = A1.EMPRESA "
                    + "AND A.NUMERO = A1.NUMERO "
                    + $"AND {DB.SQLIif($"A.DEBE!=0", "A.DEBE-A.HABER", "A.HABER-A.DEBE")} = {DB.SQLIif("A.DEBE!=0", "A1.HABER-A1.DEBE", "A1.DEBE-A1.HABER")} "
                    + $"AND A1.CUENTA != {DB.SQLString(this._CuentaTesoreria)} ";

                lcSql += " WHERE A.EMPRESA = " + DB.SQLString(_cEmpresa);
                lcSql += " AND A.CUENTA = " + DB.SQLString(_CuentaTesoreria);
                lcSql += " AND A.PUNTEO = " + DB.SQLFalse();
                lcSql += " AND A.FECHA >= " + DB.SQLString(ldFechaIni.Date);
                lcSql += " AND A.FECHA <= " + DB.SQLString(ldFechaFin.Date);
                // Only unreconciled lines (PUNTEO false) of the treasury account are loaded, and
                // TIPO 1 rows are left out.
                lcSql += " AND A.TIPO != 1 ";

                lcSql += " ORDER BY A.FECHA ";
            }
            else
            { //-- Conciliados
                int lnMinOrden = 0;
                int lnMaxOrden = 0;
                if (_LineasExtractoBancario.Count() > 0)
                {
                    lnMinOrden = _LineasExtractoBancario.Min(lin => lin._Orden);
                    lnMaxOrden = _LineasExtractoBancario.Max(lin => lin._Orden);
                }

                // Reconciled entries are linked to statement lines through CONCIASI, and its linia
                // becomes linconciasi. No date filter is applied in this branch; the range comes
                // from the statement lines' _Orden.
                lcSql = "SELECT A.*, B.linia as linconciasi, coalesce(c.nombre,'') as nombreconconcil, coalesce(A1.cuenta,'') as contrapartida ";
                lcSql += " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " A ";
                lcSql += " INNER JOIN " + DB.SQLDatabase("GESTION", "CONCIASI") + " B ON A.ASI = B.ASI ";
                lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "CLASCONCIL") + " C ON C.CODIGO = A.CONCICONCEP ";
                lcSql += " LEFT JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + " A1 "
                    + "ON A.EMPRESA = A1.EMPRESA "
                    + "AND A.NUMERO = A1.NUMERO "
                    + $"AND {DB.SQLIif($"A.DEBE!=0", "A.DEBE-A.HABER", "A.HABER-A.DEBE")} = {DB.SQLIif("A.DEBE!=0", "A1.HABER-A1.DEBE", "A1.DEBE-A1.HABER")} "
                    + $"AND A1.CUENTA != {DB.SQLString(this._CuentaTesoreria)} ";

                lcSql += " WHERE A.EMPRESA = " + DB.SQLString(_cEmpresa);
                lcSql += " AND A.CUENTA = " + DB.SQLString(_CuentaTesoreria);
                lcSql += " AND A.PUNTEO = " + DB.SQLTrue();
                lcSql += " AND A.TIPO != 1 ";
                lcSql += " AND B.LINIA >= " + DB.SQLString(lnMinOrden);
                lcSql += " AND B.LINIA <= " + DB.SQLString(lnMaxOrden);
                lcSql += " ORDER BY A.FECHA ";
            }

            // The result of SQLExec is not checked. On failure dt stays empty, and both
            // collections end up cleared.
            DB.SQLExec(lcSql, ref dt);
            _dicAsientos.Clear();
            _LineasApuntesContables.Clear();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow Reg in dt.Rows)
                {
                    // -- Comprobamos que la linea de apunte contable no está asociada ya con un registro del extracto bancario
                    if (!ExisteLineaConciliacion(Reg["asi"].ToString(), Convert.ToInt32(Reg["linconciasi"])))
                    {
                        // -- Añadimos asientos contables (si es necsario)
                        int lnAsiento = Convert.ToInt32(Reg["numero"]);
                        // Each distinct asiento number is registered once with a null value. The
                        // dictionary is passed by reference to every ApuntesContables built below.
                        if (!_dicAsientos.ContainsKey(lnAsiento))
                            _dicAsientos.Add(lnAsiento, null);

                        // -- Agregar a la coleccion de lineas de apuntes contables
                        ApuntesContables lapu = new ApuntesContables(Reg, ref _dicAsientos);
                        // Each line gets the owning form before it is added to the collection.
                        lapu._oForm = this._oForm;
                        _LineasApuntesContables.Add(lapu); lapu = null;
                    }
                }
            }

        }

    }
}
