/*
 * Drives a progress dialog form and the BackgroundWorker it owns. Callers set the counters through
 * InitGauge, UpdateGauge or Step. Each of these builds an InfoProgresBar with counter-prefixed
 * text, reports it through the worker, and then sleeps _SleepTime milliseconds. Nothing is
 * reported until _Start has marked the bar as showing. _Start wires the optional work and
 * completion delegates to the worker's events and runs the work asynchronously; when shown, it
 * opens the dialog modally if there is work (closing it afterwards) or modelessly otherwise.
 * Close, also reached through Dispose, tears the form down once and keeps the cancel flag, and
 * OnNext lets the class follow a ProgresoProceso stream step by step.
 */
using System;
using System.ComponentModel;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.formul.Classes
{
    public class ProcessBar : IProgresoObserver<brinoria.ewbase.ProgresoProceso>, IDisposable
    {
        private string _cTitle;
        private bool _showProcessBar;
        private bool _isShowing;
        private int _nContProcess;
        private int _nContMax;
        private string _cText;
        /// <summary>
        /// Created with the object; Close sets it to null, so an instance cannot be started again
        /// after it has been closed.
        /// </summary>
        private frmProcessBar _processBar = new frmProcessBar();
        /// <summary>
        /// Milliseconds that each progress report blocks the calling thread; the default is one
        /// second.
        /// </summary>
        private int _nSleepTime = 1000;
        private object _oResult;
        private bool _bCancellationPending = false;
        private Boolean _bCancelationAllowed = true;
        private bool _bCloseOnCompleteWork = true;

        private Boolean _bMostrarContador = true;
        private TipoContador _oTipoContador = TipoContador.Porcentaje;

        public event Delegar_Work _Delegar_Work;
        public event Delegar_OnCompleteWork _Delegar_OnCompleteWork;

        public frmProcessBar _FormProcessBar
        {
            get
            {
                return _processBar;
            }
        }

        public int _SleepTime
        {
            set
            {
                // Out-of-range values (negative, or above 60000 ms) fall back to 1000 instead of
                // throwing; for example, setting 90000 yields 1000.
                _nSleepTime = value < 0 || value > 60000 ? 1000 : value;
            }
            get
            {
                return _nSleepTime;
            }
        }

        public bool ShowProcessBar
        {
            set
            {
                _showProcessBar = value;
            }
            get
            {
                return _showProcessBar;
            }
        }

        /// <summary>
        /// Establece true o false si queremos mostrar el contador de precentage del total
        /// </summary>
        public Boolean _MostrarContador
        {
            set
            {
                _bMostrarContador = value;
            }
            get
            {
                return _bMostrarContador;
            }
        }

        /// <summary>
        /// Establece el tipo de contador que queremos mostar
        /// Contador en % o contador numérico
        /// </summary>
        public TipoContador _TipoContador
        {
            set
            {
                _oTipoContador = value;
            }
            get
            {
                return _oTipoContador;
            }
        }

        public string _Title
        {
            set
            {
                _cTitle = value;
            }
            get
            {
                return _cTitle;
            }
        }
        private string _Text
        {
            set
            {
                _cText = value;
            }
            get
            {
                // Returns the stored text with the counter prefix added, not the raw value.
                return _GetText(_cText);
            }
        }
        public object _Result
        {
            set
            {
                _oResult = value;
            }
            get
            {
                return _oResult;
            }
        }
        public bool _CancellationPending
        {
            get
            {
                // While a work delegate is set and the form is alive, the worker's flag is read
                // directly; once Close has nulled the form, the copy saved there is returned.
                if (_Delegar_Work != null && _processBar != null && _processBar._BackgroundWorker != null)
                {
                    return _processBar._BackgroundWorker.CancellationPending;
                }
                else
                {
                    return _bCancellationPending;
                }
            }
        }
        public bool _HideOnCompleteWork
        {
            set
            {
                _bCloseOnCompleteWork = value;
            }
            get
            {
                return _bCloseOnCompleteWork;
            }

        }
        public bool _CancelationAllowed
        {
            get
            {
                return _bCancelationAllowed;
            }
            set
            {
                _bCancelationAllowed = value;
                // Pushes the flag to the form as well, so the dialog reflects it.
                _processBar._CancelationAllowed = value;
            }
        }

        private string _GetText(string tcText)
        {
            if (_MostrarContador)
            {
                switch (_oTipoContador)
                {
                    case TipoContador.Porcentaje:
                        // Integer percentage, truncated: 7 of 30 gives 700 / 30 = 23, producing
                        // "23% text". A zero maximum gives 0% rather than dividing by zero.
                        int llCalculoPorcen = _nContMax != 0 ? (_nContProcess * 100) / _nContMax : 0;
                        tcText = $"{llCalculoPorcen}% {tcText}";
                        break;
                    case TipoContador.Numerico:
                        // For example, "7/30 text".
                        tcText = $"{_nContProcess}/{_nContMax} {tcText}";
                        break;
                    default:
                        break;
                }
            }
            return tcText;
        }
        /// <summary>
        /// Llamar gauge for estandar (value = value + 1)
        /// </summary>
        public void Step()
        {
            // The count is capped at _nContMax, so once it reaches the maximum further calls only
            // redisplay; with the maximum still 0 the count never advances.
            if (_nContMax > _nContProcess)
            {
                _nContProcess = _nContProcess + 1;
            }
            _Show();
        }
        public void Step(string tcText)
        {
            // The text is stored before stepping so this step's report carries it.
            _cText = tcText;
            this.Step();
        }
        /// <summary>
        /// Llamar gauge for avanzado ( value = processValue )
        /// </summary>
        public void InitGauge(int processValue, int processMax, string tcText)
        {
            // Sets the ceiling that Step needs; without a maximum above the current count, Step
            // cannot advance.
            _nContProcess = processValue;
            _nContMax = processMax;
            _cText = tcText;
            this._Show();
        }
        public void UpdateGauge(int processValue, string tcText = "")
        {
            // Unlike Step, this does no bounds check, and the default empty text replaces any
            // previous message.
            _nContProcess = processValue;
            _cText = tcText;
            _Show();
        }
        public void _Start()
        {
            // Completion handlers are attached before RunWorkerAsync below, so a fast finish
            // cannot be missed.
            if (_Delegar_OnCompleteWork != null)
            {
                _processBar._BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler((object e, RunWorkerCompletedEventArgs s) => _Delegar_OnCompleteWork());
            }
            if (_HideOnCompleteWork)
            {
                // Setting DialogResult on the modal form ends its ShowDialog once the work
                // completes.
                _processBar._BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_OnCompleteWorkHide);
            }
            if (_Delegar_Work != null)
            {
                // The work delegate runs on the worker's thread; progress calls made from it reach
                // the form through ReportProgress.
                _processBar._BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler((object e, System.ComponentModel.DoWorkEventArgs s) => _Delegar_Work());
                _processBar._BackgroundWorker.RunWorkerAsync();
            }
            if (_showProcessBar)
            {
                // Set before the form opens because _Show drops every report while this is false.
                _isShowing = true;
                _processBar.BringToFront();
                if (_Delegar_Work != null)
                {
                    // Blocks until the dialog ends, for example through _OnCompleteWorkHide, and
                    // then tears everything down.
                    _processBar._ShowDialog();
                    this.Close();
                }
                else
                {
                    // Modeless: control returns to the caller, who drives progress, and the form
                    // stays open until Close or Dispose.
                    _processBar._Show();
                }
            }
        }
        private void _Show()
        {
            if (_showProcessBar && _isShowing)
            {
                // Snapshot using _Text, so the counter prefix is already applied; the title
                // travels as the general message.
                InfoProgresBar loInfoProgresBar = new InfoProgresBar(_nContProcess, _nContMax, _Text, _cTitle);
                _processBar._BackgroundWorker.ReportProgress(_nContProcess, loInfoProgresBar);
                // The sleep runs on whichever thread reported, so with the default 1000 ms, ten
                // steps cost about ten seconds of that thread.
                System.Threading.Thread.Sleep(_SleepTime);
            }
        }
        public void Dispose()
        {
            this.Close();
        }
        private void _OnCompleteWorkHide(object sender, RunWorkerCompletedEventArgs e)
        {
            _processBar.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        public void Close()
        {
            // Guard makes repeated Close or Dispose calls do nothing; it also means a bar that was
            // never shown is not closed here.
            if (_isShowing && _showProcessBar)
            {
                _isShowing = false;
                if (_processBar != null && !_processBar.IsDisposed)
                {
                    if (_HideOnCompleteWork)
                    {
                        _processBar._BackgroundWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(_OnCompleteWorkHide);
                    }
                    if (_Delegar_OnCompleteWork != null)
                    {
                        _processBar._BackgroundWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler((object e, System.ComponentModel.RunWorkerCompletedEventArgs s) => _Delegar_OnCompleteWork());
                    }
                    if (_Delegar_Work != null)
                    {
                        _processBar._BackgroundWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler((object e, System.ComponentModel.DoWorkEventArgs s) => _Delegar_Work());
                    }
                    // Copied before the worker is disposed so _CancellationPending can still
                    // answer afterwards.
                    _bCancellationPending = _processBar._BackgroundWorker.CancellationPending;
                    _processBar._BackgroundWorker.Dispose();
                    _processBar._Closing = true;
                    _processBar.Close();
                    // Later _Show calls skip because _isShowing is already false, so they never
                    // touch the null reference.
                    _processBar = null;
                }
            }
        }

        /// <summary>
        /// Start, completion and error notifications are not acted on; only OnNext moves the bar.
        /// </summary>
        public void OnStart()
        {

        }

        public void OnCompleted()
        {

        }

        public void OnError(Exception error)
        {

        }

        public void OnNext(brinoria.ewbase.ProgresoProceso value)
        {
            // Each notification is one Step, so the bar only advances if a maximum above the
            // current count was set, for example with InitGauge.
            this.Step(value._Operacion);
        }

        public delegate void Delegar_Work();
        public delegate void Delegar_OnCompleteWork();

        /// <summary>
        /// With show false, _Start still runs the work delegate in the background, but it returns
        /// at once and progress is never reported.
        /// </summary>
        public ProcessBar(bool show, string title)
        {
            _showProcessBar = show;
            _cTitle = title;
        }
        /// <summary>
        /// Ninguno leaves the text with no counter prefix, because _GetText's switch falls to
        /// default.
        /// </summary>
        public enum TipoContador
        {
            Ninguno = 0,
            Porcentaje = 1,
            Numerico = 2
        }
    }
}
