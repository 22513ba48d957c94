using System;
using System.Globalization;
using System.Timers;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Decides when pending records may be sent, either on a count threshold and a wait time or on
    /// a one-shot timer.
    /// </summary>
    public class ControlFlujoEnvios
    {
        /// <summary>
        /// Upper bound for the minimum count, and the count that triggers an immediate send while
        /// the timer is running.
        /// </summary>
        private const int MAXREGISTROS = 1000;
        /// <summary>
        /// 7200 seconds; larger waits are capped to this.
        /// </summary>
        private const int MAXESPERA = 2 * 3600; //max 2 horas. No tendria sentido hacer esperas mayores a 60 minutos, PQ enviamos max 1000 registros cada 60 minutos.
        private const int MINREGISTROS = 1;
        private const int MINESPERA = 0;

        private int _segundosEsperaEnvio;
        /// <summary>
        /// A wait is measured from this moment, so each Update restarts the waiting period.
        /// </summary>
        private DateTime _updatedAt = DateTime.Now; // cada vez que se inicia el servicio/consola, se da este valor y se actualiza respecto las variables segundosEspera y minimoRegistrosEnvio.


        /// <summary>
        /// Indica si se debe de usar el timer que controla que de 1000 en 1000 registros se deban de enviar a la AEAT. 
        /// </summary>
        /// <remarks>Si se pone a <code>false</code> se estan "ignorando" las opciones que se hayan establecido en Integración Editors de addons de certificación de sistemas de facturación</remarks>
        public Boolean UsarTimer { get; set; } = true;

        /// <summary>
        /// // variable timer 
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// // variable timer que da la callback de información cada X milisegundos
        /// </summary>
        private Action _callback;

        /// <summary>
        /// Defaults to 1, so a default instance allows sending as soon as there is at least one
        /// record.
        /// </summary>
        private int _minimoRegistrosEnvio = 1;

        public ControlFlujoEnvios()
        {
        }

        /// <summary>
        /// The second argument is forwarded as seconds.
        /// </summary>
        public ControlFlujoEnvios(int minimoRegistros, int minutosEspera)
            : this(minimoRegistros, minutosEspera, DateTime.Now)
        {
            
        }

        public ControlFlujoEnvios(int minimoRegistros, int segundosEspera, DateTime horaActualizacion)
            : this()
        {
            // Both values are clamped, so out-of-range configuration never raises an exception.
            _minimoRegistrosEnvio = ValidarMinimoRegistros(minimoRegistros);
            _segundosEsperaEnvio = ValidarSegundosEspera(segundosEspera);
            _updatedAt = horaActualizacion;
        }

        /// <summary>
        /// Actualiza el valor de las variables minimoRegistrosEnvio y segundosEsperaEnvio. Idóneo para integración con el editor
        ///
        /// Con este método nosotros venimos a decidir:
        ///   -'minimoRegistros'  -> el numero mínimo de registros que debe de haber en la BBDD para:
        ///                               1. que empezeran a enviarse o bien:
        ///                               2. hasta que el editor quiera cambiar el numero
        ///   - 'segundosEspera:  Se iniciará una espera para que desde el editor integrado, en el caso de despertarse, no se reinicalizer la espera
        ///
        /// **Este método se invoca desde el editor**.
        /// </summary>
        /// <param name="minimoRegistros">Numero de registros a partir del cual, empezarán a enviarse registros </param>
        /// <param name="segundosEspera">Segundos a partir de los cuales, empezarán a enviarse registros</param>
        public void Update(int minimoRegistros, int segundosEspera)
        {
            Update(minimoRegistros, segundosEspera, DateTime.Now);
        }

        /// <summary>
        /// Actualiza el valor de las variables minimoRegistrosEnvio y segundosEsperaEnvio.
        ///
        /// No usar este método en la integración con el editor, utilizar el metodo <code>Update(int, int)</code>.
        /// </summary>
        /// <param name="segundosEspera">Segundos de espera del timer</param>
        /// <param name="callback">Callback que se llamará cuando se cumpla el tiempo del timer siempre y cuando no se llamen a otro metodo update()</param>
        /// <remarks>Este método iniciará un timer de tantos segundos como se informe en segundosEspera</remarks>
        public void Update(int segundosEspera, Action callback)
        {
            // Dentro del update estamos iniciando el timer
            Update(_minimoRegistrosEnvio, segundosEspera, DateTime.Now);
            // The values are updated first because SetTimer reads the new wait; swapping these two
            // steps would start the timer with the old wait.
            SetTimer(callback);
        }

        /// <summary>
        /// Inicia el timer estableciendo como callback el parametro asignado
        /// </summary>
        /// <param name="callback"></param>
        public void SetTimer(Action callback)
        {
            // Timer de tantos milisegundos como se hayan informado en segundosEspera
            int valorMilisegundos = Math.Max(1, _segundosEsperaEnvio * MAXREGISTROS);

            // Al lanzar un nuevo timer, deteremos uno iniciado si lo hay
            FinalizarTimer();

            _timer = new System.Timers.Timer(valorMilisegundos)
            {
                AutoReset = false
            };
            _timer.Elapsed += _timer_Elapsed;
            _callback = callback;
            _timer.Start();
        }


        #region control del timer

        /// <summary>
        /// Detiene el timer que comprueba las esperas del servicio cada X milisegundos
        /// </summary>
        private void FinalizarTimer()
        {
            // Unsubscribing before Dispose prevents a tick already queued from calling back into
            // this object.
            if(_timer != null)
            {
                _timer.Stop();
                _timer.Elapsed -= _timer_Elapsed;
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// Callback del timer que comprueba si hay nuevos registros de facturación que deban mandarse a la AEAT 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is cleared before the callback, so SePuedeEnviar falls back to the count
            // and time checks from then on.
            FinalizarTimer();

            if(_callback != null)
            {
                // Runs on a thread-pool thread, not the thread that set the timer.
                _callback();
            }
        }

        #endregion


        /// <summary>
        /// Restablece las variables del control
        /// </summary>
        private void Reset()
        {
            // Resets to 1 record and 0 seconds, so any pending count is allowed to send
            // immediately.
            _minimoRegistrosEnvio = MINREGISTROS;
            _segundosEsperaEnvio = MINESPERA;
            _updatedAt = DateTime.Now;
        }

        /// <summary>
        /// Actualiza el valor de las variables minimoRegistrosEnvio y segundosEsperaEnvio.
        /// No usar este método en la integración con el editor, utilizar el metodo <code>Update(int, int)</code>
        /// </summary>
        /// <param name="minimoRegistros">Numero de registros a partir del cual, empezarán a enviarse registros </param>
        /// <param name="segundosEspera">Segundos a partir de los cuales, empezarán a enviarse registros</param>
        /// <param name="horaActualizacion">Fecha en la cual se está actualizando la variable _updatedAt</param>
        internal void Update(int minimoRegistros, int segundosEspera, DateTime horaActualizacion)
        {
            _minimoRegistrosEnvio = ValidarMinimoRegistros(minimoRegistros);
            _segundosEsperaEnvio = ValidarSegundosEspera(segundosEspera);
            _updatedAt = horaActualizacion;
        }

        /// <summary>
        /// Indica si se puede enviar o no
        /// </summary>
        /// <param name="cantidadRegistros"></param>
        /// <returns></returns>
        public bool SePuedeEnviar(int cantidadRegistros)
        {
            bool sePuedeEnviar = false;
            bool seRebasaMinimoRegistros = false; // controla si la cantidadRegistros < _minimoRegistrosEnvio 
            
            // Zero or negative counts never send, whatever the timer or wait settings.
            if(cantidadRegistros <= 0)
            {
                return false;
            }

            // this check if timer is set. If is setted, timer is used (when callback method is called. See in ServiceCertifManagement.Methods.cs)
            //    If timer is not setted, the manage is doing by _segundosEsperaEnvio and _minimoRegistrosEnvio as it did always
            if(UsarTimer && _timer != null)
            {
                // si tenemos 1000 o mas registros pendientes, no esperamos ningún timer
                if(cantidadRegistros >= MAXREGISTROS)
                {
                    return true;
                }
                // si no tenemos 1000 o mas registros pendientes, no enviamos la petición/registros, dejamos en ControlFlujoEnvios gestionar el timer
                return false;
            }

            // comprobamos cantidad de registros
            if(cantidadRegistros >= _minimoRegistrosEnvio)
            {
                seRebasaMinimoRegistros = true;
            }

            // comprobamos fechas de envio
            DateTime horaSiguienteEnvio = _updatedAt.AddSeconds(_segundosEsperaEnvio);

            // retornamos la comparación del tiempo
            sePuedeEnviar = DateTime.Now >= horaSiguienteEnvio;

            // el OR es lo que hace que se pueda cumplir cualquiera de las 2 condiciones y SI o SI se envíen los registros
            return seRebasaMinimoRegistros | sePuedeEnviar;
        }

        #region Getters admin

        /// <summary>
        /// Obtiene el mínimo de registros para que se inicie un pase de envíos
        /// </summary>
        /// <returns>Número de registros que deben cumplirse para iniciar un proceso de envío</returns>
        public int GetMinimoRegistros()
        {
            return _minimoRegistrosEnvio;
        }

        /// <summary>
        /// Obtiene el número de segundos de espera para hacer un envío
        /// </summary>
        /// <returns>Segundos de espera para enviar</returns>
        public int GetSegundosEspera()
        {
            return _segundosEsperaEnvio;
        }

        /// <summary>
        /// Obtiene la hora a partir de al cual se puede pasar un proceso de envíos
        /// </summary>
        /// <returns>Hora del proxímo envío</returns>
        public DateTime GetHoraSiguienteEnvio()
        {
            // Same calculation as in SePuedeEnviar, so the reported time matches the moment
            // sending is allowed outside timer mode.
            return _updatedAt.AddSeconds(_segundosEsperaEnvio);
        }
        #endregion

        public override string ToString()
        {
            // Only the time of day is shown, so a next send on another day cannot be told apart.
            string siguienteHora = GetHoraSiguienteEnvio().ToString("HH:mm:ss", CultureInfo.InvariantCulture);
            return string.Format("FlujoDeEnvios MinimoRegistros: {0} SiguienteEnvio: {1} ",
                _minimoRegistrosEnvio,
                siguienteHora
            );
        }

        /// <summary>
        /// Valida que la cantidad de registros sea un número aceptable por la AEAT
        /// </summary>
        /// <param name="registrosCandidato"></param>
        /// <returns></returns>
        private int ValidarMinimoRegistros(int registrosCandidato)
        {
            // Clamps the value to 1 through 1000; for example 0 becomes 1 and 5000 becomes 1000.
            if(registrosCandidato < MINREGISTROS)
            {
                return MINREGISTROS;
            }
            if(registrosCandidato > MAXREGISTROS)
            {
                return MAXREGISTROS;
            }
            return registrosCandidato;
        }

        /// <summary>
        /// Valida que los segundos ingresados estén en el rango válido aceptado por la AEAT
        /// </summary>
        /// <param name="esperaCandidato"></param>
        /// <returns></returns>
        private int ValidarSegundosEspera(int esperaCandidato)
        {
            // Clamps the value to 0 through 7200 seconds; a negative value becomes 0 and 10000
            // becomes 7200.
            if(esperaCandidato < MINESPERA)
            {
                return MINESPERA;
            }
            if(esperaCandidato > MAXESPERA)
            {
                return MAXESPERA;
            }
            return esperaCandidato;
        }


    }
}
