using brinoria.functions;
using System;
using System.Timers;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Esta clase permite controlar la espera entre los eventos automáticos y manuales, para ajustarlo a las directrices de la AEAT.
    /// </summary>
    public class CertificationControlEventosAutomaticos
    {
        private Timer _timer;
        private Action _callback;
        /// <summary>
        /// 21600 seconds is 6 hours; it is converted to milliseconds when the timer is armed.
        /// </summary>
        private int _segundosEspera = 21600; // Default: Espera de 6 horas
        private DateTime _updatedAt = DateTime.Now;

        /// <summary>
        /// Contructor que entra directamente al archivo de configuración y puede leer el valor linea [EVENT10TIMER]
        /// </summary>
        public CertificationControlEventosAutomaticos()
        {
            try
            {
                // An [EVENT10TIMER] value that is missing, non-numeric or unreadable keeps the
                // 6-hour default; errors are swallowed.
                string lineaIni = FUNCTIONS.LeerConfigIni("[EVENT10TIMER]", "", "").ToString();
                if (!string.IsNullOrWhiteSpace(lineaIni) && int.TryParse(lineaIni, out int resultado)) 
                    _segundosEspera = resultado;
            }
            catch { }
        }

        /// <summary>
        /// Contructor alternativo con los segundos indicados por parámetro.
        /// </summary>
        /// <param name="segundosEspera"></param>
        public CertificationControlEventosAutomaticos(int segundosEspera) : this()
        {
            // The parameterless constructor runs first, so this explicit value overrides any
            // configured one.
            _segundosEspera = segundosEspera;
        }

        public void Update(int segundosEspera, Action callback)
        {
            Update(segundosEspera);
            SetTimer(callback);
        }

        public void SetTimer(Action callback)
        {
            // The seconds are multiplied by 1000 with no overflow check, so more than about
            // 2,147,483 seconds overflows int. Timer rejects zero or negative intervals.
            int segundosEspera = this._segundosEspera * 1000;
            
            // Re-arming cancels any pending schedule, so only one callback is ever waiting.
            FinalizarTimer();

            // With AutoReset false the timer fires once; it is not repeated.
            this._timer = new Timer(segundosEspera) { AutoReset = false };
            this._timer.Elapsed += this._timer_Elapsed;
            this._callback = callback;
            this._timer.Start();
        }
        
        private void FinalizarTimer()
        {
            if (this._timer != null)
            {
                this._timer.Stop();
                this._timer.Elapsed -= this._timer_Elapsed;
                this._timer.Dispose();
                this._timer = null;
            }
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is torn down before the callback, so TimerActivo is false during the
            // callback and the callback can re-arm it. This runs on a thread-pool thread, not the
            // UI thread.
            FinalizarTimer();
            this._callback?.Invoke();
        }
        

        /// <summary>
        /// This only changes the stored wait; a running timer keeps its old interval until SetTimer
        /// is called again.
        /// </summary>
        internal void Update(int segundosEspera)
        {
            this._segundosEspera = segundosEspera;
        }

        public int GetSegundosEspera()
        {
            return this._segundosEspera;
        }

        public bool TimerActivo()
        {
            return this._timer != null;
        }

        /// <summary>
        /// Limpia el timer, y cancela una planificación ya lanzada.
        /// </summary>
        public void Finalizar()
        {
            this.FinalizarTimer();
        }

        private void Reset()
        {
        }
        
    }
}
