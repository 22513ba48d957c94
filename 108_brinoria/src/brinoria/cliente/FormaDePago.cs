/*
 * Maintains payment-form records and their instalment schedule, and pushes that schedule out to
 * the clients and suppliers that use the payment form. FormaDePago reads and writes its columns
 * through the field dictionary of its base class and lazily loads an editable instalment
 * collection. Before saving, it checks that full instalment rows add up to 100%, and after load
 * and save it rebuilds a read-only FPagoGiro list from FPAG_GIR. UpdateGirosAsync copies such a
 * list and, on a thread-pool thread, deletes and reinserts GIRO_CLI and/or GIRO_PRO rows for each
 * partner with this payment form code, posting progress and completion back through
 * AsyncOperation. Cancellation works by removing the task id from a shared, locked dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Threading;

using brinoria.ewbase;
using brinoria.db;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.cliente.Forms;
using brinoria.functions;
using brinoria.docscompra;

namespace brinoria.cliente
{
    public class FormaDePago : ewMante
    {
        
        /// <summary>
        /// Created on first access with the current code, registered with the base class through
        /// _AddManteTRel and loaded at once. _Load may later set the field back to null, in which
        /// case the next access builds a fresh collection.
        /// </summary>
        public GirosFPag _GirosFPag
        {
            get
            {
                if (_oGirosFPag == null)
                {
                    _oGirosFPag = new GirosFPag(_Codigo);
                    this._AddManteTRel(_oGirosFPag);
                    _oGirosFPag._Load();
                }
                return _oGirosFPag;
            }
        }

        /// <summary>
        /// Null until _GirosFPag is read. _Save and _Save_Before skip instalment work while it is
        /// null, and _Delete then removes the FPAG_GIR rows directly.
        /// </summary>
        private GirosFPag _oGirosFPag;

        /// <summary>
        /// The getters in this group fall back to a default (0, false or empty string) when the
        /// column is missing from _lisCampos, and the setters then do nothing. Getters read
        /// _NewVal, the same slot the setters write, so an assigned value reads back before any
        /// save.
        /// </summary>
        public decimal _Recargo
        {
            get
            {
                return _lisCampos.ContainsKey("REC_FINAN")
                    ? Convert.ToDecimal(_lisCampos["REC_FINAN"]._NewVal)
                        : 0;
            }

            set
            {
                if (_lisCampos.ContainsKey("REC_FINAN")) _lisCampos["REC_FINAN"]._NewVal = value;
            }
        }

        public int _TipoOrdenSEPA
        {
            get
            {
                // Zero, negative or missing values all read as 1: a stored 0 returns 1 and a
                // stored 3 returns 3. Writing 0 stores 0 but still reads back as 1.
                if (_lisCampos.ContainsKey("CSB34") && Convert.ToInt32(_lisCampos["CSB34"]._NewVal) > 0)
                    return Convert.ToInt32(_lisCampos["CSB34"]._NewVal);
                else
                    return 1;
            }

            set
            {
                if (_lisCampos.ContainsKey("CSB34"))
                    _lisCampos["CSB34"]._NewVal = value;

            }
        }
        public bool _Efectivo
        {
            get
            {
                return _lisCampos.ContainsKey("EFECTIVO")
                    ? Convert.ToBoolean(_lisCampos["EFECTIVO"]._NewVal)
                        : false;
            }

            set
            {
                if (_lisCampos.ContainsKey("EFECTIVO"))
                    _lisCampos["EFECTIVO"]._NewVal = value;
            }
        }

        public bool _DomiciliacionBancaria
        {
            get
            {
                return _lisCampos.ContainsKey("DOMIBANC")
                   ? Convert.ToBoolean(_lisCampos["DOMIBANC"]._NewVal)
                       : false;
            }

            set
            {
                if (_lisCampos.ContainsKey("DOMIBANC"))
                    _lisCampos["DOMIBANC"]._NewVal = value;
            }
        }

        public string _FraeFPag
        {
            get
            {
                return _lisCampos.ContainsKey("FRAEFPAG")
                   ? Convert.ToString(_lisCampos["FRAEFPAG"]._NewVal)
                       : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("FRAEFPAG"))
                    _lisCampos["FRAEFPAG"]._NewVal = value;
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _GirosMesesCompletos
        {
            get
            {
                return _lisCampos.ContainsKey("GIRMESCOMP")
                    ? Convert.ToBoolean(_lisCampos["GIRMESCOMP"]._NewVal)
                    : false;
            }

            set
            {
                if (_lisCampos.ContainsKey("GIRMESCOMP"))
                    _lisCampos["GIRMESCOMP"]._NewVal = value;
            }
        }

        public int _DiasRiesgo
        {
            get
            {
                return _lisCampos.ContainsKey("DIAS_RIESGO")
                    ? Convert.ToInt32(_lisCampos["DIAS_RIESGO"]._NewVal)
                    : 0;
            }

            set
            {
                if (_lisCampos.ContainsKey("DIAS_RIESGO"))
                    _lisCampos["DIAS_RIESGO"]._NewVal = value;
            }
        }
        public string _Info_adi
        {
            get
            {
                return _lisCampos.ContainsKey("INFO_ADI")
                   ? Convert.ToString(_lisCampos["INFO_ADI"]._NewVal)
                       : string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("INFO_ADI"))
                    _lisCampos["INFO_ADI"]._NewVal = value;
            }
        }

        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;

      

        /// <summary>
        /// Snapshot of the FPAG_GIR rows, rebuilt by UpdateListGiros after each load and each
        /// successful save. Changes made to this list are not written by _Save, which saves only
        /// the _GirosFPag collection.
        /// </summary>
        public BindingList<FPagoGiro> _Giros = new BindingList<FPagoGiro>();

          

        /// <summary>
        /// Both constructors set the same table metadata. This one does not assign _Codigo, and
        /// _Load does nothing while _Codigo is null.
        /// </summary>
        public FormaDePago()
        {
            this._Clave = "CODIGO";
            this._DataBase = "GESTION";
            this._Tabla = "FPAG";
            this._TituloMantenimiento = "Mantenimiento de formas de pago ";
            this._Pregunta_Borrar = "¿Desea eliminar el registro?";
            this._Pantalla = "FPAGO";
            _FormManteBaseType = typeof(frmFormasPago);
        }

        public FormaDePago(string tcCodigo)
        {
            this._Clave = "CODIGO";
            this._DataBase = "GESTION";
            this._Tabla = "FPAG";
            this._TituloMantenimiento = "Mantenimiento de formas de pago ";
            this._Pregunta_Borrar = "¿Desea eliminar el registro?";
            this._Pantalla = "FPAGO";
            _FormManteBaseType = typeof(frmFormasPago);
            _Codigo = tcCodigo;
        }

        /// <summary>
        /// Loads only when a code is set, then refreshes _Giros from the database. An already
        /// created instalment collection is re-keyed and reloaded if it has a grid attached;
        /// without a grid it is dropped, so _GirosFPag rebuilds it on the next access.
        /// </summary>
        public override void _Load()
        {
            if (_Codigo != null)
            {
                base._Load();
                this.UpdateListGiros();

                if (_oGirosFPag != null)
                {
                    if (_oGirosFPag._Grid != null)
                    {
                        _oGirosFPag._Claves._FPag._Valor = _Codigo;
                        _oGirosFPag._Load();
                        // A new record with a code but no instalment rows gets a single default
                        // row: instalment 1 carrying 100%, so the percentages start at the total
                        // _Save_Before requires.
                        if (!string.IsNullOrWhiteSpace(_Codigo)
                            && _Estado == _EstadosMantenimiento.EntrandoNuevo
                            && _oGirosFPag._Items.Count == 0)
                        {
                            _oGirosFPag._NewItem(-1);
                            _oGirosFPag._Items[0]._NumGiro = 1;
                            _oGirosFPag._Items[0]._Porcentaje = 100;
                        }
                    }
                    else
                        _oGirosFPag = null;
                }
            }
        }

        public override bool _Delete()
        {
            // Deletion goes ahead only when _Existen_Registros reports no links from the listed
            // GESTION tables to this FPAG code.
            var lOk = true;
            if (!_Existen_Registros("GESTION", new List<string> { "C_ALBVEN", "C_PEDIVE", "PROVEED", "ARTICULO", "C_ALBCOM", "C_PEDICO", "CLIENTES" }, "FPAG"))
            {
                // The instalment rows are deleted only after the main record is gone. When the
                // collection was never loaded they are deleted directly from FPAG_GIR.
                if (base._Delete())
                {
                    if (_oGirosFPag != null)
                        lOk = _oGirosFPag._Delete();
                    else
                        lOk = _DeleteGiros();
                }
                else
                {
                    this._Error_Message = string.Format("Error al borrar la forma de pago {0} ({1})", this._Nombre, this._Codigo);
                    lOk = false;
                }
            }
            else
            {
                this._Error_Message = string.Format("Existen registros vinculados {0} ({1})", this._Nombre, this._Codigo);
                Console.WriteLine("Existen registros vinculados " + _Nombre + " (" + _Codigo + ")");
                lOk = false;
            }
            // Returns false if the link check or the main delete fails. When the main delete
            // succeeds, the result is that of the instalment delete, so the record can already be
            // gone while this returns false.
            return lOk;
        }

        /// <summary>
        /// The instalment collection is saved only after the main record saves, and _Giros is
        /// refreshed only when every step succeeded. A failing base save leaves the instalments
        /// unsaved.
        /// </summary>
        public override bool _Save()
        {
            var lRes = false;
            lRes = base._Save();
            if (lRes && _oGirosFPag != null)
                lRes = _oGirosFPag._Save();

            if (lRes)
                this.UpdateListGiros();

            return lRes;
        }

        /// <summary>
        /// Runs before saving; it sets _Error_Message and returns false on the first rule that is
        /// broken.
        /// </summary>
        public override bool _Save_Before()
        {
            _Error_Message = string.Empty;
            var lRes = true;
            // While _lActualizandoCodigo is set, the instalment checks are skipped entirely.
            if (_lActualizandoCodigo)
            {
                return true;
            }

            // With the collection loaded there must be at least one row; while it is null this
            // method returns true without any checks.
            if (_oGirosFPag != null && _oGirosFPag._Items.Count <= 0)
            {
                _Error_Message = "La forma de pago debe tener al menos un día de giro con el 100% del importe repartido.";
                return false;
            }

            if (_oGirosFPag != null && _oGirosFPag._Items.Count > 0)
            {
                var lGiroSinReparto = false;
                var nTotal = 0.0M;

                // Only rows for which Fila_Plena() is true are counted. Any such row at 0% stops
                // the loop and fails the save. Otherwise the percentages are summed: 33.33 + 33.33
                // + 33.34 = 100 passes, while 50 + 40 = 90 fails.
                foreach (var item in _oGirosFPag._Items)
                {
                    if (item.Fila_Plena())
                    {
                        if (item._Porcentaje == 0)
                        {
                            lGiroSinReparto = true;
                            break;
                        }
                        nTotal += item._Porcentaje;
                    }
                }

                if (lGiroSinReparto)
                {
                    _Error_Message = "Tiene días de giro con % reparto importe a cero. Tiene que eliminar los mismos, o asignar un porcentaje de reparto.";
                    lRes = false;
                }
                else if (FUNCTIONS._Round(nTotal, 2) != 100)
                {
                    _Error_Message = "La suma de los porcentajes reparto importe de cada registro no corresponde al 100%. Ajuste los % de reparto importe.";
                    lRes = false;
                }
            }

            return lRes;
        }

        #region Métodos
        /// <summary>
        /// Rebuilds _Giros from every FPAG_GIR row of the current code in the COMUNES database.
        /// _NumGiro is not read from the row; it is numbered 1, 2, 3 in the order the rows come
        /// back, and the query has no ORDER BY.
        /// </summary>
        private void UpdateListGiros()
        {
            var dt = new DataTable();
            DB.SQLExec(string.Format(" SELECT * FROM {0} WHERE FPAG = {1} ", DB.SQLDatabase("COMUNES", "FPAG_GIR"), DB.SQLString(_Codigo)), ref dt);
            _Giros.Clear();
            var nLinea = 0;
            foreach (DataRow dr in dt.Rows)
            {
                ++nLinea;
                FPagoGiro oGiro = new FPagoGiro(dr);

                oGiro._NumGiro = nLinea;
                _Giros.Add(oGiro);
            }

            FUNCTIONS._DisposeDatatable(dt);
        }

        /// <summary>
        /// Used by _Delete when the instalment collection was never loaded. It removes every
        /// FPAG_GIR row of this code and returns the SQLExec result.
        /// </summary>
        private bool _DeleteGiros()
        {
            return DB.SQLExec(string.Format(string.Format("DELETE FROM {0} WHERE FPAG = {1} ", DB.SQLDatabase("COMUNES", "FPAG_GIR"), DB.SQLString(_Codigo))));
        }
        #endregion Métodos

        #region FPagoGiro
        /// <summary>
        /// One FPAG_GIR row: payment form code, LINEA, GIRO and percentage share (PRCREPARTO).
        /// _NumGiro is not a column, and among the shown code only UpdateListGiros fills it.
        /// </summary>
        public class FPagoGiro : ILineaGiro
        {
            private string _cFpag;
            public string _Fpag
            {
                get { return _cFpag; }
                set { _cFpag = value; }
            }

            private int _nLinea;
            public int _Linea
            {
                get { return _nLinea; }
                set { _nLinea = value; }
            }

            private int _nGiro;
            public int _Giro
            {
                get { return _nGiro; }
                set { _nGiro = value; }
            }

            private int _nNumGiro;
            public int _NumGiro
            {
                get { return _nNumGiro; }
                set { _nNumGiro = value; }
            }

            private decimal _nPorcentaje = 100M;
            public decimal _Porcentaje
            {
                get { return _nPorcentaje; }
                set { _nPorcentaje = value; }
            }

            /// <summary>
            /// Reads the four columns by name. Convert.ToInt32 and Convert.ToDecimal throw when
            /// LINEA, GIRO or PRCREPARTO holds DBNull.
            /// </summary>
            public FPagoGiro(DataRow tdrItem)
            {
                _cFpag = Convert.ToString(tdrItem["FPAG"]);
                _nLinea = Convert.ToInt32(tdrItem["LINEA"]);
                _nGiro = Convert.ToInt32(tdrItem["GIRO"]);
                _nPorcentaje = Convert.ToDecimal(tdrItem["PRCREPARTO"]);
            }

            /// <summary>
            /// Starts with a 0% share. If such a row is full when saving, _Save_Before rejects it.
            /// </summary>
            public FPagoGiro(string tcFpag, int tiLinea, int tiGiro)
            {
                _cFpag = tcFpag;
                _nLinea = tiLinea;
                _nGiro = tiGiro;
                _nPorcentaje = 0;
            }

            public FPagoGiro(string tcFpag, int tiLinea, int tiGiro, decimal tnPorcentaje)
            {
                _cFpag = tcFpag;
                _nLinea = tiLinea;
                _nGiro = tiGiro;
                _nPorcentaje = tnPorcentaje;
            }

            /// <summary>
            /// Deletes by form code and line, so LINEA identifies the row within one payment form.
            /// </summary>
            public bool _Delete()
            {
                return DB.SQLExec(string.Format("DELETE FROM {0} WHERE FPAG = {1} AND LINEA = {2} ", DB.SQLDatabase("COMUNES", "FPAG_GIR"), DB.SQLString(_cFpag), _Linea));
            }

            public bool _Insert()
            {
                return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "FPAG_GIR") + " (FPAG, LINEA, GIRO, PRCREPARTO) "
                                + "VALUES (" + DB.SQLString(_Fpag) + ", " + DB.SQLString(_Linea) + ", " + DB.SQLString(_Giro) + ", " + DB.SQLString(_Porcentaje) + ")");
            }

            /// <summary>
            /// Saving is a replace: delete the row with this code and line, then insert it again.
            /// The insert runs only when the delete call returns true.
            /// </summary>
            public bool _Save()
            {
                return (_Delete() && _Insert());
            }

            #region _eActualizarGiros
            /// <summary>
            /// Chooses which partner instalment tables UpdateGirosAsync rewrites: clients,
            /// suppliers or both.
            /// </summary>
            public enum eActualizarGiros
            {
                Clientes,
                Proveedores,
                Todos
            }
            #endregion _eActualizarGiros
        }
        #endregion FPagoGiro

        #region UpdateGirosAsync
        /// <summary>
        /// Pushes an instalment list to partners in the background. Construct it with a payment
        /// form code, the list and a mode, subscribe to _ProgressChanged and _Completed, then call
        /// _UpdateGirosAsync. Events are raised through the AsyncOperation created at start, so
        /// they arrive on the caller's synchronization context when one exists.
        /// </summary>
        public class UpdateGirosAsync
        {
            /// <summary>
            /// While true, ClassMethod_WriteTrace returns without writing, even in DEBUG builds.
            /// </summary>
            private static bool _lOmitirTraza = true;

            private delegate void UpdateWorkerEventHandler(string tcFormaDePago, BindingList<FPagoGiro> tlisGiros, AsyncOperation toAsyncOp);

            public event _ProgressChangedEventHandler _ProgressChanged;

            /// <summary>
            /// Checked once per instance and cached: whether GIRO_CLI has a SUCURSAL column. The
            /// same answer also decides the SUCURSAL column in the CLIENTES, PROVEED and GIRO_PRO
            /// statements.
            /// </summary>
            private bool _UsarSucursales
            {
                get
                {
                    if (!_lUsarSucursales.HasValue)
                        _lUsarSucursales = DB._TablesInformationSchema("GESTION", "GIRO_CLI")._ExisteCampo("SUCURSAL");

                    return _lUsarSucursales.Value;
                }
            }

            bool _lGirosMesesCompletosFormaPago;
            BindingList<FPagoGiro> _lisGiros;
            FPagoGiro.eActualizarGiros _eModo;
            bool? _lUsarSucursales = null;

            /// <summary>
            /// Increments and returns the instance-wide count of inserts. That count is the
            /// numerator of each progress percentage and is also reported as the operation count on
            /// completion.
            /// </summary>
            private int _Get_NumOp()
            {
                lock (new object())
                {
                    _nNumOp++;
                    return _nNumOp;
                }
            }

            public event _CompletedEventHandler _Completed;

            SendOrPostCallback onProgressReportDelegate;
            int _nNumOp;
            SendOrPostCallback onCompletedDelegate;

            /// <summary>
            /// Wraps the two handlers as SendOrPostCallback, so AsyncOperation.Post and
            /// PostOperationCompleted can marshal them. Every constructor calls this before any
            /// operation can start.
            /// </summary>
            protected virtual void InitializeDelegates()
            {
                onProgressReportDelegate = new SendOrPostCallback(_UpdateProgress);
                onCompletedDelegate = new SendOrPostCallback(_UpdateCompleted);
            }

            private string _cForma_de_pago = string.Empty;
            /// <summary>
            /// Maps each task id to its AsyncOperation while the task is registered. A missing
            /// entry is what marks a task as cancelled or finished. Writes are made under SyncRoot.
            /// </summary>
            private HybridDictionary _EstadoTarea = new HybridDictionary();
              
            public delegate void _CompletedEventHandler(object sender, EwAsyncCompletedEventArgs e);

            public delegate void _ProgressChangedEventHandler(EwAsyncProgressChangedEventArgs e);

            private UpdateGirosAsync()
            {
                InitializeDelegates();
            }

            /// <summary>
            /// Passes false as the payment form's complete-months flag, so during the run every
            /// partner whose GIRMESCOMP is true is switched to false.
            /// </summary>
            public UpdateGirosAsync(string tcFormaDePago, BindingList<FPagoGiro> tlisGiros, FPagoGiro.eActualizarGiros teModo)
            {
                this.ConstructorPrivado(tcFormaDePago, tlisGiros, false, teModo);
            }

            public UpdateGirosAsync(string tcFormaDePago, BindingList<FPagoGiro> tlisGiros, bool tlGirosMesesCompletos, FPagoGiro.eActualizarGiros teModo)
            {
                this.ConstructorPrivado(tcFormaDePago, tlisGiros, tlGirosMesesCompletos, teModo);
            }

            private void ConstructorPrivado(string tcFormaDePago, BindingList<FPagoGiro> tlisGiros, bool tlGirosMesesCompletos, FPagoGiro.eActualizarGiros teModo)
            {
                InitializeDelegates();
                _cForma_de_pago = tcFormaDePago;
                _lGirosMesesCompletosFormaPago = tlGirosMesesCompletos;
                _eModo = teModo;
                // Copies the list, so adding or removing items in the caller's list after
                // construction doesn't affect the run. The FPagoGiro objects themselves are
                // shared.
                _lisGiros = new BindingList<FPagoGiro>(tlisGiros.ToList());
            }

            /// <summary>
            /// Runs on the context captured by the AsyncOperation. The argument is the event args
            /// object posted from the worker.
            /// </summary>
            private void _UpdateCompleted(object toEstadoOperacion)
            {
                EwAsyncCompletedEventArgs a = toEstadoOperacion as EwAsyncCompletedEventArgs;
                OnUpdateCompleted(a);
            }

            private void _UpdateProgress(object toEstadoOperacion)
            {
                EwAsyncProgressChangedEventArgs a = toEstadoOperacion as EwAsyncProgressChangedEventArgs;
                OnProgressChanged(a);

            }

            protected void OnUpdateCompleted(EwAsyncCompletedEventArgs e)
            {

                if (_Completed != null)
                    _Completed(this, e);
            }

            protected void OnProgressChanged(EwAsyncProgressChangedEventArgs e)
            {

                if (_ProgressChanged != null)
                    _ProgressChanged(e);
            }

            /// <summary>
            /// Drops the task entry unless CancelAsync already removed it, then posts the
            /// completion. Posting the completion ends the AsyncOperation, so no further progress
            /// can be posted after this.
            /// </summary>
            private void CompletionMethod(string tcForma_de_pago, int tnNumeroOperaciones, Exception toExcepcion, bool tlCancelada, AsyncOperation toOperacionAsincrona)
            {

                if (!tlCancelada)
                {

                    lock (_EstadoTarea.SyncRoot)
                    {

                        _EstadoTarea.Remove(toOperacionAsincrona.UserSuppliedState);
                    }
                }

                EwAsyncCompletedEventArgs a = new EwAsyncCompletedEventArgs(tcForma_de_pago, tnNumeroOperaciones, toExcepcion, tlCancelada, toOperacionAsincrona.UserSuppliedState);

                toOperacionAsincrona.PostOperationCompleted(onCompletedDelegate, a);
            }

            /// <summary>
            /// True when the id is absent from _EstadoTarea, which covers both a CancelAsync call
            /// and an id that was never registered.
            /// </summary>
            private bool _TareaCancelada(object toIdTarea)
            {
                return (_EstadoTarea[toIdTarea] == null);
            }

            /// <summary>
            /// Calls to this method are removed outside DEBUG builds by the Conditional attribute.
            /// </summary>
            [Conditional("DEBUG")]
            private static void ClassMethod_WriteTrace(string tcMissatge)
            {
                if (_lOmitirTraza)
                    return;

                tcMissatge = tcMissatge + " por el Thread nº : " +
                    Thread.CurrentThread.ManagedThreadId.ToString() +
                    " ThreadState: " + Thread.CurrentThread.ThreadState.ToString() +
                    " ThreadPool: " + Thread.CurrentThread.IsThreadPoolThread.ToString();


                Trace.WriteLine(tcMissatge);
            }

            /// <summary>
            /// Body of the background run. Cancellation is read only before any work starts and
            /// again when completion is reported, so cancelling mid-run lets the inserts finish but
            /// reports the task as cancelled.
            /// </summary>
            private void _UpdateWorker(string tcFormaDePago, BindingList<FPagoGiro> tlisGiros, AsyncOperation toOperacionAsincrona)
            {

                Exception a = null;

                if (!_TareaCancelada(toOperacionAsincrona.UserSuppliedState))
                {

                    // An exception from any query or insert, including the ones thrown on a failed
                    // insert, stops the run and is handed to the completion args. This code does
                    // not restore rows that were already deleted or inserted.
                    try
                    {
                        switch (_eModo)
                        {
                            case FPagoGiro.eActualizarGiros.Proveedores:
                                _Actualizar_Giros_Proveedores(tcFormaDePago, tlisGiros, toOperacionAsincrona);
                                break;

                            case FPagoGiro.eActualizarGiros.Todos:
                                _Actualizar_Giros_Todos(tcFormaDePago, tlisGiros, toOperacionAsincrona);
                                break;

                            // Clientes and any unlisted value both rewrite client instalments.
                            case FPagoGiro.eActualizarGiros.Clientes:
                            default:
                                _Actualizar_Giros_Clientes(tcFormaDePago, tlisGiros, toOperacionAsincrona);
                                break;
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        a = ex;
                    }
                }
                CompletionMethod(_cForma_de_pago, _nNumOp, a, _TareaCancelada(toOperacionAsincrona.UserSuppliedState), toOperacionAsincrona);
            }

            /// <summary>
            /// Rewrites client instalments only when the client query succeeds and finds at least
            /// one client with this payment form. An empty list still deletes their existing rows
            /// and inserts nothing. The total is clients × instalments: 4 clients and 3 instalments
            /// give 12 progress steps.
            /// </summary>
            private void _Actualizar_Giros_Clientes(string tcFormaPago, BindingList<FPagoGiro> tlGiros, AsyncOperation toOperacionAsincrona)
            {
                string         sql = string.Empty;
                DataTable      dt =  new DataTable();
                int            nNumOperacions = 0;
                

                sql = string.Format("SELECT CODIGO, GIRMESCOMP {0} FROM {1} WHERE FPAG = {2} ", _UsarSucursales ? ", SUCURSAL" : "", DB.SQLDatabase("GESTION", "CLIENTES"), DB.SQLString(tcFormaPago));

                if (DB.SQLExec(sql, ref dt) && dt.Rows.Count > 0)
                {
                    _Borrar_Giros_Cliente(tcFormaPago);

                    if (tlGiros.Count > 0)
                    {
                        nNumOperacions = dt.Rows.Count * tlGiros.Count;
                        _Insertar_Giros_Clientes(dt, tlGiros, nNumOperacions, toOperacionAsincrona);
                    }
                }
            }

            /// <summary>
            /// Removes every GIRO_CLI row whose client uses this payment form. The join matches on
            /// client code only, so rows for every SUCURSAL of that client are removed.
            /// </summary>
            private void _Borrar_Giros_Cliente(string tcFpag)
            {
                DB.SQLExec(string.Format("DELETE GC FROM {0} GC INNER JOIN {1} CL ON CL.FPAG = {2} AND CL.CODIGO = GC.CLIENTE ", DB.SQLDatabase("GESTION", "GIRO_CLI"), DB.SQLDatabase("GESTION", "CLIENTES"), DB.SQLString(tcFpag)));
            }

            /// <summary>
            /// Reads codigo, girmescomp and, when branches are in use, sucursal from each row;
            /// these are the columns the callers' SELECT returns.
            /// </summary>
            private void _Insertar_Giros_Clientes(DataTable tdtClientes, BindingList<FPagoGiro> tlGiros, int tnNumOperaciones, AsyncOperation toOperacionAsincrona)
            {
                if (tdtClientes != null && tdtClientes.Rows.Count > 0)
                {
                    foreach (DataRow drCliente in tdtClientes.Rows)
                    {
                        string         lcCliente = drCliente["codigo"].ToString();
                        string         lcSucursal = "";

                        if (_UsarSucursales)
                        {
                            lcSucursal = drCliente["sucursal"].ToString();
                        }

                        bool lGirosMesesCompletos = Convert.ToBoolean(drCliente["girmescomp"]);

                        _Insertar_Giro_Cliente(tlGiros, lcCliente, lcSucursal, lGirosMesesCompletos, tnNumOperaciones, toOperacionAsincrona);
                    }
                }
            }

            /// <summary>
            /// Aligns the client's complete-months flag with the payment form before inserting. The
            /// queried value is compared first, and only when it differs is the Cliente loaded,
            /// checked again and saved.
            /// </summary>
            private void _Insertar_Giro_Cliente(BindingList<FPagoGiro> tlGiros, string tcCliente, string tcSucursal, bool tlGirosMesesCompletos, int tnNumOps, AsyncOperation toAsyncOp)
            {
                EwAsyncProgressChangedEventArgs a = null;
                
                #region "Comprovamos que los meses completos del cliente corresponda los de la forma de pago"
                if(tlGirosMesesCompletos != _lGirosMesesCompletosFormaPago)
                {
                    using (Cliente oCliente = new Cliente(tcCliente))
                    {
                        if(oCliente._GirosMesesCompletos != _lGirosMesesCompletosFormaPago)
                        {
                            oCliente._GirosMesesCompletos = _lGirosMesesCompletosFormaPago;
                            oCliente._Save();
                        }
                    }
                }
                #endregion "Comprovamos que los meses completos del cliente corresponda los de la forma de pago"

                // Inserts one GIRO_CLI row per instalment, with VISTA 1 and the LINEA and GIRO of
                // the source row. SUCURSAL is added to both the column list and the value list
                // only when the column exists.
                foreach (FPagoGiro oItem in tlGiros)
                {
                    if (!DB.SQLExec(string.Format("INSERT INTO {0} (CLIENTE, GIRO, PRCREPARTO, LINEA, VISTA {1}) VALUES ({2}, {3}, {4}, {5}, 1 {6})",
                        DB.SQLDatabase("GESTION", "GIRO_CLI"),
                        _UsarSucursales ? ", SUCURSAL" : "",
                        DB.SQLString(tcCliente), oItem._Giro, DB.SQLString(oItem._Porcentaje), oItem._Linea,
                        _UsarSucursales ? ", " + DB.SQLString(tcSucursal) : "")))
                        throw new Exception(string.Format("Error al insertar el giro {0} del cliente {1}", oItem._Giro, tcCliente));

                    string lcMissatge = string.Format("Cliente {0} => Insertar giro {1} ", tcCliente, oItem._Giro);
                    // The percentage is inserts so far over the total: with a total of 12 and a
                    // counter of 6, (int)(6 / 12f * 100) gives 50.
                    a = new EwAsyncProgressChangedEventArgs(tnNumOps, lcMissatge, (int)(_Get_NumOp() / (float)tnNumOps * 100), toAsyncOp.UserSuppliedState);
                    toAsyncOp.Post(onProgressReportDelegate, a);
                }
            }

            /// <summary>
            /// Both SELECTs must succeed before anything is deleted. Each group's rows are deleted
            /// only if that group has partners, and the operation counts add up across groups: 2
            /// suppliers and 3 clients with 2 instalments give 4 + 6 = 10. Suppliers are inserted
            /// before clients, and both use the same total, so the percentage climbs on one scale.
            /// </summary>
            private void _Actualizar_Giros_Todos(string tcFormaPago, BindingList<FPagoGiro> tlGiros, AsyncOperation toOperacionAsincrona)
            {
                string sql = string.Empty;
                DataTable dtProveedores = new DataTable();
                DataTable dtClientes = new DataTable();
                int nNumOperacions = 0;
                

                sql = string.Format("SELECT CODIGO, GIRMESCOMP {0} FROM {1} WHERE FPAG = {2} ", _UsarSucursales ? ", SUCURSAL" : "", DB.SQLDatabase("GESTION", "PROVEED"), DB.SQLString(tcFormaPago));
                var lSQLProvees = DB.SQLExec(sql, ref dtProveedores);

                sql = string.Format("SELECT CODIGO, GIRMESCOMP {0} FROM {1} WHERE FPAG = {2} ", _UsarSucursales ? ", SUCURSAL" : "", DB.SQLDatabase("GESTION", "CLIENTES"), DB.SQLString(tcFormaPago));
                if (lSQLProvees && DB.SQLExec(sql, ref dtClientes))
                {
                    if (dtProveedores.Rows.Count > 0)
                    {
                        _Borrar_Giros_Proveedor(tcFormaPago);
                        nNumOperacions = dtProveedores.Rows.Count * tlGiros.Count;
                    }

                    if (dtClientes.Rows.Count > 0)
                    {
                        _Borrar_Giros_Cliente(tcFormaPago);
                        nNumOperacions += dtClientes.Rows.Count * tlGiros.Count;
                    }

                    if (tlGiros.Count > 0)
                    {
                        _Insertar_Giros_Proveedores(dtProveedores, tlGiros, nNumOperacions, toOperacionAsincrona);
                        _Insertar_Giros_Clientes(dtClientes, tlGiros, nNumOperacions, toOperacionAsincrona);
                    }
                }
            }

            /// <summary>
            /// Supplier counterpart of _Actualizar_Giros_Clientes, against PROVEED and GIRO_PRO.
            /// With no matching suppliers, nothing is deleted or inserted.
            /// </summary>
            private void _Actualizar_Giros_Proveedores(string tcFormaPago, BindingList<FPagoGiro> tlGiros, AsyncOperation toOperacionAsincrona)
            {
                string sql = string.Empty;
                DataTable dt = new DataTable();
                int nNumOperacions = 0;
                

                sql = string.Format("SELECT CODIGO, GIRMESCOMP {0} FROM {1} WHERE FPAG = {2} ", _UsarSucursales ? ", SUCURSAL" : "", DB.SQLDatabase("GESTION", "PROVEED"), DB.SQLString(tcFormaPago));

                if (DB.SQLExec(sql, ref dt) && dt.Rows.Count > 0)
                {
                    _Borrar_Giros_Proveedor(tcFormaPago);

                    if (tlGiros.Count > 0)
                    {
                        nNumOperacions = dt.Rows.Count * tlGiros.Count;
                        _Insertar_Giros_Proveedores(dt, tlGiros, nNumOperacions, toOperacionAsincrona);
                    }
                }
            }

            private void _Borrar_Giros_Proveedor(string tcFpag)
            {
                // Removes every GIRO_PRO row whose supplier uses this payment form, matching on
                // supplier code only.
                DB.SQLExec(string.Format("DELETE GC FROM {0} GC INNER JOIN {1} CL ON CL.FPAG = {2} AND CL.CODIGO = GC.PROVEEDOR ", DB.SQLDatabase("GESTION", "GIRO_PRO"), DB.SQLDatabase("GESTION", "PROVEED"), DB.SQLString(tcFpag)));
            }

            private void _Insertar_Giros_Proveedores(DataTable tdtProveedores, BindingList<FPagoGiro> tlGiros, int tnNumOperaciones, AsyncOperation toOperacionAsincrona)
            {
                if (tdtProveedores != null && tdtProveedores.Rows.Count > 0)
                {

                    foreach (DataRow drProveedor in tdtProveedores.Rows)
                    {
                        string lcProveed = drProveedor["codigo"].ToString();
                        string lcSucursal = "";

                        if (_UsarSucursales)
                        {
                            lcSucursal = drProveedor["sucursal"].ToString();
                        }

                        bool lGirosMesesCompletos = Convert.ToBoolean(drProveedor["girmescomp"]);

                        _Insertar_Giro_Proveedor(tlGiros, lcProveed, lcSucursal, lGirosMesesCompletos, tnNumOperaciones, toOperacionAsincrona);
                    }
                }
            }

            /// <summary>
            /// Applies the same flag alignment as for clients, loading and saving a Proveedor only
            /// when the queried GIRMESCOMP differs from the payment form's flag.
            /// </summary>
            private void _Insertar_Giro_Proveedor(BindingList<FPagoGiro> tlGiros, string tcProveed, string tcSucursal, bool tlGirosMesesCompletos, int tnNumOps, AsyncOperation toAsyncOp)
            {
                EwAsyncProgressChangedEventArgs a = null;

                #region "Comprovamos que los meses completos del proveedor corresponda los de la forma de pago"
                if (tlGirosMesesCompletos != _lGirosMesesCompletosFormaPago)
                {
                    using (Proveedor oProveedor = new Proveedor(tcProveed))
                    {
                        if (oProveedor._GirosMesesCompletos != _lGirosMesesCompletosFormaPago)
                        {
                            oProveedor._GirosMesesCompletos = _lGirosMesesCompletosFormaPago;
                            oProveedor._Save();
                        }
                    }
                }
                #endregion "Comprovamos que los meses completos del proveedor corresponda los de la forma de pago"

                // Inserts one GIRO_PRO row per instalment. A failed insert throws, which ends the
                // whole run through the catch in _UpdateWorker.
                foreach (FPagoGiro oItem in tlGiros)
                {
                    if (!DB.SQLExec(string.Format("INSERT INTO {0} (PROVEEDOR, GIRO, PRCREPARTO, LINEA, VISTA {1} ) VALUES ({2}, {3}, {4}, {5}, 1 {6})",
                        DB.SQLDatabase("GESTION", "GIRO_PRO"),
                        _UsarSucursales ? ", SUCURSAL" : "",                        
                        DB.SQLString(tcProveed), oItem._Giro, DB.SQLString(oItem._Porcentaje), oItem._Linea,
                         _UsarSucursales ? ", " + DB.SQLString(tcSucursal) : "")))
                        throw new Exception(string.Format("Error al insertar el giro {0} del proveedor {1}", oItem._Giro, tcProveed));

                    string lcMissatge = string.Format("Proveedor {0} => Insertar giro {1} ", tcProveed, oItem._Giro);
                    a = new EwAsyncProgressChangedEventArgs(tnNumOps, lcMissatge, (int)(_Get_NumOp() / (float)tnNumOps * 100), toAsyncOp.UserSuppliedState);
                    toAsyncOp.Post(onProgressReportDelegate, a);
                }
            }

            /// <summary>
            /// Starts a run with the payment form code given to the constructor and the list copied
            /// there.
            /// </summary>
            public void _UpdateGirosAsync()
            {
                _UpdateGirosAsync(_cForma_de_pago, _lisGiros, new Guid());
            }

            /// <summary>
            /// Rejects an id that is still registered, then starts _UpdateWorker through the
            /// delegate's BeginInvoke on a thread-pool thread. The call returns at once, and
            /// results arrive through the events.
            /// </summary>
            public virtual void _UpdateGirosAsync(string tcFormaDePago, BindingList<FPagoGiro> tlisGiros, object toIdTarea)
            {
                // Create an AsyncOperation for taskId.
                AsyncOperation a = AsyncOperationManager.CreateOperation(toIdTarea);

                // Multiple threads will access the task dictionary,
                // so it must be locked to serialize access.
                lock (_EstadoTarea.SyncRoot)
                {
                    if (_EstadoTarea.Contains(toIdTarea))
                    {
                        throw new ArgumentException("El identificador de tarea debe ser único", "toIdTarea");
                    }

                    _EstadoTarea[toIdTarea] = a;
                }

                // Start the asynchronous operation.
                UpdateWorkerEventHandler workerDelegate = _UpdateWorker;
                // No callback or EndInvoke is passed. Exceptions are caught inside _UpdateWorker
                // and reported through _Completed instead.
                workerDelegate.BeginInvoke(tcFormaDePago, tlisGiros, a, null, null);
            }

            /// <summary>
            /// Removing the entry is the whole cancellation. A worker that has not started skips
            /// all work, and a running one finishes its inserts but completes with the cancelled
            /// flag set. Unknown ids are ignored.
            /// </summary>
            public void CancelAsync(object toIdTarea)
            {

                if (_EstadoTarea[toIdTarea] is AsyncOperation)
                {

                    lock (_EstadoTarea.SyncRoot)
                    {

                        _EstadoTarea.Remove(toIdTarea);
                    }
                }
            }
        }
        #endregion UpdateGirosAsync
    }
}
