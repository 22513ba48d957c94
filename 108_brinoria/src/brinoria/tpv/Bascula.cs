/*
 * Reads a weight from a serial-port scale. Every setting is kept as a string in the
 * _Todas_Variables dictionary, and the typed properties convert to and from those strings. _Load
 * fills the dictionary from XML stored in the TERMINAL table, and _configIncompleto offers the
 * configuration form when no usable XML is found. _Captura_Peso starts a timeout timer and sends
 * the request; openConnection runs lazily inside _SendData. DataReceivedHandler reads the reply
 * and uses parseReceivedData to extract the weight, then raises _Event_Peso, retries or raises
 * _Event_Error. _Captura_Peso must create aTimer before any reply arrives, because the handler
 * stops it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.tpv.Forms;

namespace brinoria.tpv
{
    public class Bascula
    {
        #region Constructores y métodos Init().

        /// <summary>
        /// _Codigo stays null here and has a private setter, so on such an instance _Load returns
        /// false and _Save throws.
        /// </summary>
        public Bascula()
        {
            init();
            _Codigo = null;
        }

        /// <summary>
        /// lsCodigo selects the TERMINAL row whose bascula column stores this scale's XML
        /// configuration.
        /// </summary>
        public Bascula(string lsCodigo)
        {
            init();
            _Codigo = lsCodigo;
        }
        /// <summary>
        /// The typed property setters write through setVarToVariables, so every default below ends
        /// up in _Todas_Variables. _Load later overwrites only the keys present in the stored XML,
        /// and any other key keeps the value set here.
        /// </summary>
        private void init()
        {
            _Activa = true;
            _Tecla = 0;
            _Puerto = 1;
            _Velocidad = 9600;
            _Paridad = "Ninguna";
            _Bits = 8;
            _BitsParada = 2;
            _SendCarriageReturn = false;
            // These keys have no typed property and are read elsewhere with the dictionary
            // indexer, which throws for a missing key. They are seeded here, and _Load only adds
            // or overwrites keys.
            _Todas_Variables["handshake"] = "none";
            _Todas_Variables["bcontinuo"] = "false";
            _Todas_Variables["btime"] = "500";
            _Todas_Variables["traza"] = "true";
            // respuesta: 0-nada, 1- correcta 2- incorrecta
            _Todas_Variables["respuesta"] = "0";
            // bpet is the request string written to the scale when it is not in continuous mode.
            _Todas_Variables["bpet"] = "$";
            _Todas_Variables["kg"] = "true";
            _Todas_Variables["insptodecimal"] = "false";
            _Todas_Variables["cantdecimal"] = "3";
            _Todas_Variables["ctecla"] = "{F6}";
            _Todas_Variables["idinicio"] = "false";
            _Todas_Variables["iniciotrama"] = "";
            _Todas_Variables["chequeo"] = "false";
            _Todas_Variables["idchk"] = "";
            _Todas_Variables["ubicacionchk"] = "";
            _Todas_Variables["idp"] = "false";
            _Todas_Variables["idpeso"] = "";
            // With both positions at 0, the window length is 0, so in fixed-position mode no
            // characters are taken and the weight parses as 0.
            _Todas_Variables["pesoposdesde"] = "0";
            _Todas_Variables["pesoposhasta"] = "0";
            _Todas_Variables["enpeso"] = "false";
            _Todas_Variables["respuesta"] = "0";
            _Todas_Variables["correcta"] = "0";
            _Todas_Variables["incorrecta"] = "0";
            _Error_Message = string.Empty;
        }
        #endregion

        #region Propiedades Lectura y Escritura

        /// <summary>
        /// Codigo a la que esta relacionada la balanza
        /// </summary>
        public string _Codigo 
        { get; private set; }
        /// <summary>
        /// Activa la funcionalidad de la bascula
        /// </summary>
        public bool _Activa
        {
            // getVarFromVariables returns an empty string for an absent key, and Convert cannot
            // parse that. Each getter therefore relies on its key having been set, as init does
            // for all of these except bpeso.
            get { return Convert.ToBoolean(getVarFromVariables("activa")); }
            set { setVarToVariables("activa", Convert.ToString(value)); }
        }
        /// <summary>
        /// Numero de bits del conector serie de la bascula
        /// </summary>
        public int _Bits
        {
            get { return Convert.ToInt32(getVarFromVariables("bits")); }
            set { setVarToVariables("bits", Convert.ToString(value)); }
        }
        /// <summary>
        /// Numero de bits de la bascula
        /// </summary>
        public int _BitsParada
        {
            get { return Convert.ToInt32(getVarFromVariables("parada")); }
            set { setVarToVariables("parada", Convert.ToString(value)); }
        }
        /// <summary>
        /// Paridad de la bascula
        /// </summary>
        public string _Paridad
        {
            get { return getVarFromVariables("paridad"); }
            set { setVarToVariables("paridad", Convert.ToString(value)); }
        }
        /// <summary>
        /// Puerto COM de la bascula
        /// </summary>
        public int _Puerto
        {
            get { return Convert.ToInt32(getVarFromVariables("puerto")); }
            set { setVarToVariables("puerto", Convert.ToString(value)); }
        }
        /// <summary>
        /// Tecla usada para el control de la bascula
        /// </summary>
        public int _Tecla
        {
            get { return Convert.ToInt32(getVarFromVariables("tecla")); }
            set { setVarToVariables("tecla", Convert.ToString(value)); }
        }
        /// <summary>
        /// Velocidad de la conexion serie de la bascula
        /// </summary>
        public int _Velocidad
        {
            get { return Convert.ToInt32(getVarFromVariables("velocidad")); }
            set { setVarToVariables("velocidad", Convert.ToString(value)); }
        }
        /// <summary>
        /// Peso leido de la bascula
        /// </summary>
        public decimal _Peso
        {
            // bpeso is not seeded by init, so this getter needs a prior set, such as the one at
            // the start of _Captura_Peso. The write and the read both use the current culture's
            // number format.
            get { return Convert.ToDecimal(getVarFromVariables("bpeso")); }
            set { setVarToVariables("bpeso", Convert.ToString(value)); }
        }
        /// <summary>
        /// Mensaje de error si se ha producido durante la lectura de la bascula
        /// </summary>
        public string _Error_Message
        {
            get; private set;
        }
        /// <summary>
        /// Indica si se anade retorno de carro al enviar datos a la bascula
        /// </summary>
        public bool _SendCarriageReturn
        {
            get {  return Convert.ToBoolean(getVarFromVariables("retornocarro"));}
            set { setVarToVariables("retornocarro", Convert.ToString(value)); }
        }
        #endregion

        #region Implementacion Interfaz IBascula
        /// <summary>
        /// Serial port de la Bascula
        /// </summary>
        SerialPort serialPort = new SerialPort();
        /// <summary>
        /// Todas las variables o propiedades de la bascula
        /// </summary>
        public Dictionary<string, string> _Todas_Variables = new Dictionary<string, string>();
        /// <summary>
        /// Evento que lanza cuando se recibe el peso
        /// </summary>
        public delegate void Delegate_Event_Peso(ref decimal tnPeso);
        /// <summary>
        /// Evento que lanza cuando se produce un error en la recuperacion del peso
        /// </summary>
        public delegate void Delegate_Event_Error(string tnError);
        /// <summary>
        /// Evento que lanza cuando se recibe un pulso de la tecla especificada
        /// </summary>
        public delegate void Delegate_Event_Tecla(int tnTecla);

        private delegate void SetTextDeleg(string data);
        /// <summary>
        /// Implementa el evento de lectura del Peso
        /// </summary>
        public event Delegate_Event_Peso _Event_Peso;
        /// <summary>
        /// Implementa el evento de error
        /// </summary>
        public event Delegate_Event_Error _Event_Error;

        /// <summary>
        /// Simula un timer
        /// </summary>
        private System.Timers.Timer aTimer;

        /// <summary>
        /// Preguntar al usuario para configurar si están mal los parámetros de conexión
        /// </summary>
        public bool _PreguntarConfigurar = true;

        /// <summary>
        /// devolver el contenido del XML con la configuración de la bascula
        /// </summary>
        public string _Xml = "";

        /// <summary>
        /// Counts the resends made after frames that failed to parse without setting an error
        /// message. It is compared with intentosTotalCaptura and reset to 0 only where the
        /// retry-exhausted message is built.
        /// </summary>
        private int intentosCaptura = 0;

        private int intentosTotalCaptura = 3;
        /// <summary>
        /// Obtiene del Dictionary la variable
        /// </summary>
        /// <param name="lsVar"></param>
        private string getVarFromVariables(string lsVar)
        {
            if (_Todas_Variables.ContainsKey(lsVar))
            {
                return _Todas_Variables[lsVar];
            }
            return string.Empty;
        }
        /// <summary>
        /// Pone una variable en un Dictionary
        /// </summary>
        /// <param name="lsVar"></param>
        /// <param name="lsValue"></param>
        private void setVarToVariables(string lsVar, string lsValue)
        {
            // Updates or adds the key, so a property can be assigned before its key exists, as
            // happens on the first pass through init.
            if (_Todas_Variables.ContainsKey(lsVar)) 
            {
                _Todas_Variables[lsVar] = Convert.ToString(lsValue);
            }
            //aniadir la clave y el valor, si no existe en la coleccion.
            else 
            {
                _Todas_Variables.Add(lsVar, Convert.ToString(lsValue));
            }
        }
        /// <summary>
        /// Inicializa el puerto serie con los parámetros definidos
        /// </summary>
        private void openConnection()
        {
            // A port that is already open is reused unchanged.
            if (serialPort.IsOpen)
            {
                return;
            }
            // This exception, and any failure from Open, is caught by _SendData and stored in
            // _Error_Message.
            if (!_Activa) 
            { 
                throw new Exception("La báscula no esta activa"); 
            }

            // Each open builds a fresh SerialPort, so the single DataReceived subscription below
            // never stacks up on one object. For example, _Puerto 3 gives "COM3".
            serialPort = new SerialPort("COM" + _Puerto.ToString());
            serialPort.BaudRate = _Velocidad;
            // Accepts the Spanish parity names without regard to case or surrounding spaces; any
            // other text falls back to no parity.
            switch (_Paridad.ToLower().Trim())
            {
                case "ninguna":
                    serialPort.Parity = Parity.None;
                    break;
                case "par":
                    serialPort.Parity = Parity.Even;
                    break;
                case "impar":
                    serialPort.Parity = Parity.Odd;
                    break;
                default:
                    serialPort.Parity = Parity.None;
                    break;
            }
            // Codes 1 and 2 map directly, 3 maps to one and a half stop bits, and any other value
            // selects StopBits.None.
            switch (_BitsParada)
            {
                case 0:
                    serialPort.StopBits = StopBits.None;
                    break;
                case 1:
                    serialPort.StopBits = StopBits.One;
                    break;
                case 2:
                    serialPort.StopBits = StopBits.Two;
                    break;
                case 3:
                    serialPort.StopBits = StopBits.OnePointFive;
                    break;
                default:
                    serialPort.StopBits = StopBits.None;
                    break;
            }
            serialPort.DataBits = _Bits;
            switch (_Todas_Variables["handshake"].ToLower().Trim())
            {
                case "none":
                    serialPort.Handshake = Handshake.None;
                    break;
                case "requesttosend":
                    serialPort.Handshake = Handshake.RequestToSend;
                    break;
                case "requesttosendxonxoff":
                    serialPort.Handshake = Handshake.RequestToSendXOnXOff;
                    break;
                case "xonxoff":
                    serialPort.Handshake = Handshake.XOnXOff;
                    break;
                default:
                    serialPort.Handshake = Handshake.None;
                    break;

            }
            // btime is in milliseconds and bounds both reads and writes. _Captura_Peso adds 1000
            // to the same value for its overall timer.
            serialPort.ReadTimeout = Convert.ToInt32(_Todas_Variables["btime"]);
            serialPort.WriteTimeout = Convert.ToInt32(_Todas_Variables["btime"]);
            serialPort.DtrEnable = true;
            serialPort.RtsEnable = false;
            // The handler is attached before Open so that it is in place when the first bytes
            // arrive.
            serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
            serialPort.Open();
        }
        /// <summary>
        /// Toma el peso de la bascula
        /// </summary>
        private void contactarBascula(string lcMessage = "")
        {
            // An explicit message takes priority. Otherwise the bpet request is sent in request
            // mode, or an empty write is made in continuous mode, where the scale transmits on its
            // own. The empty write still opens the port, and it becomes "\r" when carriage return
            // is enabled.
            if (!string.IsNullOrWhiteSpace(lcMessage))
            {
                _SendData(lcMessage, false);
                return;
            }
            if (!Convert.ToBoolean(_Todas_Variables["bcontinuo"]))
            {
                _SendData(_Todas_Variables["bpet"], false);
                return;
            }
            _SendData("",false);
            return;
        }
        /// <summary>
        /// Cuando se reciben datos por la bascula se trabajan
        /// </summary>
        private void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // The port may already have been closed by OnTimedEvent or by an earlier successful
            // reading.
            if (!serialPort.IsOpen)
            {
                return;
            }
            string lcDatos = string.Empty;
            decimal peso;
            Byte[] binDatos;
            try
            {
                // In continuous mode the stale backlog is dropped, so the read after the pause
                // returns a recent frame.
                if (Convert.ToBoolean(_Todas_Variables["bcontinuo"]))
                {
                    serialPort.DiscardInBuffer();
                }
                // The pause lets the rest of the frame arrive, since the event can fire after only
                // the first bytes.
                Thread.Sleep(200);
                lcDatos = serialPort.ReadExisting();
                binDatos = Encoding.ASCII.GetBytes(lcDatos);
            }
            catch (Exception eerr)
            {
                // On a read failure the message is only stored; this path raises no event.
                aTimer.Stop();
                _Error_Message = eerr.Message;
                return;
            }
            // Once any data has arrived, the timeout can no longer report. Retries below do not
            // restart the timer.
            aTimer.Stop();

            peso = 0;
            if (parseReceivedData(lcDatos, out peso))
            {
                // The port is closed before the event, so each successful capture ends with the
                // connection shut.
                _Peso = Convert.ToDecimal(peso);
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                // The weight is passed by reference so that a subscriber can adjust it, and the
                // adjusted value is written back into _Peso.
                if (_Event_Peso != null)
                {
                    decimal lnPeso = this._Peso;
                    _Event_Peso(ref lnPeso);
                    _Peso = lnPeso;
                }
            }
            else
            {
                // Retries happen only for parse failures that leave _Error_Message empty, such as
                // a missing start marker or check id, and only while fewer than 3 resends have
                // been made.
                if (string.IsNullOrWhiteSpace(_Error_Message) && intentosCaptura < intentosTotalCaptura)
                {
                    // With respuesta 2, the "incorrecta" message is sent as the retry; otherwise
                    // the normal request or empty write is repeated.
                    if (_Todas_Variables["respuesta"] == "2")
                    {
                        contactarBascula(_Todas_Variables["incorrecta"] );
                        
                    }
                    else
                    {
                        contactarBascula("");
                    }
                    intentosCaptura = intentosCaptura + 1;
                    return;
                }
                // If parseReceivedData already set a specific message, that message is reported
                // instead of the generic one.
                if (string.IsNullOrWhiteSpace(_Error_Message))
                {
                    _Error_Message = "Se ha perdido la conexión con la báscula, o no se puede recuperar la información de la misma. Revise la configuración de la bascula. (Nº de reintentos: " + intentosCaptura.ToString() + ")";
                    intentosCaptura = 0;
                }
                if (_Event_Error != null)
                {
                    _Event_Error(_Error_Message);
                }
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
        }
        /// <summary>
        /// Recupera el peso de la trama de datos de la bascula
        /// </summary>
        /// <param name="lcIndata">Trama de datos de la bascula</param>
        /// <param name="tnPeso">Peso recuperado</param>
        private bool parseReceivedData(string lcIndata, out decimal tnPeso)
        {
            // Steps run in order: optional start-marker trim, optional check-id test,
            // weight-window extraction, optional decimal-point insertion, numeric conversion,
            // rounding, and an optional acknowledgement. Failures that set _Error_Message end
            // retrying in DataReceivedHandler.
            int lnInitTrama = 0;
            int lnCantidadCaracteres;
            int lnDesde = Convert.ToInt32(_Todas_Variables["pesoposdesde"]);
            int lnHasta = Convert.ToInt32(_Todas_Variables["pesoposhasta"]);
            int lnDecimales = 3;
            string lcPeso = string.Empty;
            decimal pesoAux;
            tnPeso = 0;

            // An empty or whitespace-only frame is a failure with a message, so no resend is
            // attempted.
            if (string.IsNullOrWhiteSpace(lcIndata))
            {
                _Error_Message = "La trama recibida está vacía";
                return false;
            }
            // Everything before the first occurrence of iniciotrama is dropped, so later positions
            // count from the marker. If the marker is absent, the method returns false with no
            // message, which allows a retry.
            if (Convert.ToBoolean(_Todas_Variables["idinicio"]))
            {
                lnInitTrama = lcIndata.IndexOf(_Todas_Variables["iniciotrama"]);
                if (lnInitTrama < 0)
                {
                    return false;
                }
                lcIndata = lcIndata.Substring(lnInitTrama);
            }
            if (Convert.ToBoolean(_Todas_Variables["chequeo"]))
            {
                if (!string.IsNullOrWhiteSpace(_Todas_Variables["idchk"]))
                {
                    lnInitTrama = lcIndata.IndexOf(_Todas_Variables["idchk"]);
                    // Position 0 counts as not found here, so the check id must appear after the
                    // first character of the trimmed frame.
                    if (lnInitTrama <= 0)
                    {
                        return false;
                    }
                }
            }
            // With idp enabled, the window is placed relative to where idpeso is found, not
            // relative to the frame start.
            if (Convert.ToBoolean(_Todas_Variables["idp"]))
            {
                if (!string.IsNullOrWhiteSpace(_Todas_Variables["idpeso"]))
                {
                    lnInitTrama = lcIndata.IndexOf(_Todas_Variables["idpeso"]);
                    if (lnInitTrama >= 0)
                    {
                        // This reduces to lnHasta - lnDesde, and the window starts lnDesde
                        // characters after where idpeso begins. For example, with idpeso found at
                        // 4, desde 1 and hasta 7, the result is Substring(5, 6).
                        lnCantidadCaracteres = lnInitTrama + lnHasta - (lnInitTrama + lnDesde);
                        if (lnCantidadCaracteres < 0 || lnInitTrama + lnDesde + lnCantidadCaracteres > lcIndata.Length)
                        {
                            _Error_Message = "La trama recibida está incompleta";
                            return false;
                        }
                        lcPeso = lcIndata.Substring(lnInitTrama + lnDesde, lnCantidadCaracteres);
                    }
                    else
                    {
                        _Error_Message = "El Id del Peso No se Encuentra";
                        return false;
                    }
                }
                else
                {
                    _Error_Message = "El Id del Peso No fue Indicado";
                    return false;
                }
            }
            else
            {
                // An empty or out-of-range window is not an error here: lcPeso stays empty and the
                // reading succeeds with weight 0. For example, frame "ST,GS,+001.250kg" with desde
                // 6 and hasta 14 gives "+001.250".
                lnCantidadCaracteres = lnHasta - lnDesde;
                if (lnCantidadCaracteres > 0)
                {
                    if (lnDesde + lnCantidadCaracteres <= lcIndata.Length)
                    {
                        lcPeso = lcIndata.Substring(lnDesde, lnCantidadCaracteres);
                    }
                }
            }
            // When enabled, even an empty window becomes "0.000" with 3 decimals, because padding
            // "" to 4 characters gives "0000".
            if (Convert.ToBoolean(_Todas_Variables["insptodecimal"]))
            {
                if (lcPeso.IndexOf(".") < 0 && lcPeso.IndexOf(",") < 0)
                {
                    // A cantdecimal of zero or less leaves the default of 3 decimals for the
                    // insertion.
                    if (Convert.ToInt32(_Todas_Variables["cantdecimal"]) >0 )
                    {
                        lnDecimales = Convert.ToInt32(_Todas_Variables["cantdecimal"]);
                    }
                    
                    // E.g. "01250" with 3 decimals becomes "01.250". A shorter value is first
                    // padded with leading zeros.
                    lcPeso = lcPeso.PadLeft(lnDecimales + 1, '0');
                    lcPeso = lcPeso.Substring(0, lcPeso.Length - lnDecimales) + "." + lcPeso.Substring(lcPeso.Length - lnDecimales, lnDecimales);
                }
                else
                {
                    _Error_Message = "No se puede insertar el punto decimal. Ya existe en el peso (" + lcPeso + ")";
                    return false;
                }
            }
            if (!string.IsNullOrWhiteSpace(lcPeso))
            {
                // A value with no separator is taken as an integer count of thousandths. For
                // example, "1250" becomes 1250 / 1000 = 1.25.
                if (Convert.ToBoolean(_Todas_Variables["kg"]) && lcPeso.IndexOf(".") < 0 && lcPeso.IndexOf(",") < 0)
                {
                    try
                    {
                        // A non-numeric window, such as one containing "kg", throws here and is
                        // reported as a parse error.
                        pesoAux = Convert.ToInt32(lcPeso);
                        tnPeso = pesoAux / 1000;
                    }
                    catch (Exception eerr)
                    {
                        _Error_Message = "Error parseando el peso : " + eerr.Message;
                        return false;
                    }
                }
                else
                {
                    // TryParse with the current culture only checks that the text is numeric. The
                    // value itself comes from the parse below, which treats "." as the decimal
                    // separator.
                    if (decimal.TryParse(lcPeso, out pesoAux))
                    {
                        try
                        {
                            // The installed UI culture's format is cloned because its NumberFormat
                            // is read-only, and only the decimal separator is changed.
                            System.Globalization.NumberFormatInfo numerFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InstalledUICulture.NumberFormat.Clone();
                            numerFormat.NumberDecimalSeparator = ".";
                            tnPeso = decimal.Parse(lcPeso, numerFormat);
                        }
                        catch (Exception eerr)
                        {
                            _Error_Message = "Error parseando el peso : " + eerr.Message;
                            return false;
                        }
                    }
                    else
                    {
                        _Error_Message = "La lectura es incorrecta (trama:" + lcPeso + "). Revise la configuración de la báscula.";
                        return false;
                    }
                }
            }
            else
            {
                tnPeso = 0;
            }
            // decimal.Round rounds midpoints to even, so with 3 decimals 1.2345 becomes 1.234.
            if (Convert.ToInt32(_Todas_Variables["cantdecimal"]) > 0)
            {
                tnPeso = decimal.Round(tnPeso, Convert.ToInt32(_Todas_Variables["cantdecimal"]));
            }
            // The acknowledgement is written before returning, while the port is still open;
            // DataReceivedHandler closes it afterwards.
            if (_Todas_Variables["respuesta"] == "1")
            {
                contactarBascula(_Todas_Variables["correcta"]);
            }
            return true;
        }
        /// <summary>
        /// Cuando se cumple el tiempo de espera de recibir el peso de la bascula
        /// </summary>
        private void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            // Removing a new delegate for the same method and target detaches the handler that
            // openConnection attached, so data arriving late is ignored.
            serialPort.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
            serialPort.Close();
            // System.Timers.Timer repeats by default, so without Stop this error would be raised
            // again on every interval.
            aTimer.Stop();
            _Error_Message = "Se ha superado el tiempo de espera para contactar con la báscula. Revise que este enchufada y bien conectada.";
            if (_Event_Error != null)
            {
                _Event_Error(_Error_Message);
            }
        }
        /// <summary>
        /// Mandar datos a la bascula
        /// </summary>
        /// <param name="lcMessage">Datos a mandar a la bascula</param>
        /// <param name="llCloseConnection">Indica si se debe cerrar la conexion serie</param>
        public void _SendData(string lcMessage, bool llCloseConnection = false)
        {
            // Every failure here, including an inactive scale or a port that cannot open, ends up
            // in _Error_Message rather than propagating. _Captura_Peso checks that message
            // afterwards.
            try
            {
                if (!serialPort.IsOpen)
                {
                    openConnection();
                }

                if (_SendCarriageReturn)
                {
                    // A carriage return is appended to the message.
                    serialPort.Write(lcMessage + "\r");
                }
                else
                {
                    serialPort.Write(lcMessage);
                }
                
            }
            catch (Exception eerr)
            {
                _Error_Message = eerr.Message;
            }
            // Closing is optional, so the capture flow keeps the port open to receive the reply.
            if (llCloseConnection && serialPort.IsOpen)
            {
                serialPort.Close();
            }
        }
        /// <summary>
        /// Carga la configuracion en las propiedades a partir del contenido de la tabla TERMINAL
        /// </summary>
        public Boolean _Load()
        {
            // Returns true once stored XML has been applied. The other outcomes are decided by
            // _configIncompleto, which may show the configuration form.
            if (_Codigo == null)
            {
                _Error_Message = "Para cargar la configuración de la bascula es necesario el usuario";
                return false;
            }
            DataTable ltDatos = new DataTable();
            // An empty bascula column means the row exists, so no insert is requested. A missing
            // row or a failed query requests an insert.
            if (DB.SQLExec("select bascula from " + DB.SQLDatabase("COMUNES", "TERMINAL") + " WHERE codigo=" + DB.SQLString(_Codigo), ref ltDatos))
            {
                if ((!(ltDatos == null)) && ltDatos.Rows.Count > 0)
                {
                    XmlDocument lxConfig = new XmlDocument();
                    DataRow ltDatosConfig = ltDatos.Rows[0];
                    if (!string.IsNullOrEmpty(ltDatosConfig[0].ToString()))
                    {
                        lxConfig.LoadXml(ltDatosConfig[0].ToString());
                        // Each child of curbascula becomes a dictionary key named after the
                        // element. For example, <puerto>3</puerto> sets "puerto" to "3". This is
                        // the same shape that _Save writes.
                        foreach (XmlNode config in lxConfig.SelectSingleNode("//curbascula"))
                        {
                            // An empty element has no child node and is skipped, so its key keeps
                            // the value it had before.
                            if (config.LastChild != null)
                            {
                                if (_Todas_Variables.ContainsKey(config.Name))
                                {
                                    _Todas_Variables[config.Name] = config.LastChild.Value;
                                }
                                else
                                {
                                    _Todas_Variables.Add(config.Name, config.LastChild.Value);
                                }
                            }
                        }
                        return true;
                    }
                    else
                    {
                        // La configuración está incompleta
                        return _configIncompleto();
                    }
                }
                else
                {
                    // no hay registro o no existe el campo
                    return _configIncompleto(true);
                }
            }
            else
            {
                // se ha producido un error de base de datos
                return _configIncompleto(true);
            }
        }
        /// <summary>
        /// configuracion incompleta y el usuario debe configurarla
        /// </summary>
        /// <param name="tlCrearRegistro">si el registro no existe en Terminal se pide la creación del mismo</param>
        private Boolean _configIncompleto(Boolean tlCrearRegistro = false, Boolean tlSetDefaultValues=true)
        {
            // When _PreguntarConfigurar is false, the answer is taken as Yes without a dialog. The
            // row is then inserted if requested, no form is shown, and the method returns true.
            DialogResult response = System.Windows.Forms.DialogResult.Yes;
            if (_PreguntarConfigurar)
            {
                response = FUNCTIONS._MessageBox("Debe configurar los parámetros de la báscula para poder capturar el peso." + System.Environment.NewLine + System.Environment.NewLine + "¿Desea configurar la báscula ahora?",
                                                    "Configuración de la báscula",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            }
            if (response == System.Windows.Forms.DialogResult.Yes)
            {
                // The insert fills only codigo and nombre, both with _Codigo, giving _Save an
                // existing row to update.
                if (tlCrearRegistro)
                {
                    DB.SQLExec("insert into " + DB.SQLDatabase("COMUNES", "TERMINAL") + " (codigo, nombre) values (" + DB.SQLString(_Codigo) + "," + DB.SQLString(_Codigo) + ") ");
                }
                // The form is built from the wc_terminal global variable and this instance.
                // Cancelling the form is the only way this branch returns false.
                if (_PreguntarConfigurar)
                {
                    using (frmBasculaConfig form = new frmBasculaConfig(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")), this))
                    {
                        if (form._showDialog)
                        {
                            form._ShowDialog();
                            if (DialogResult.Cancel == form.DialogResult)
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            else
            {
                // Declining configuration closes the port and reports failure to _Load.
                serialPort.Close();
                return false;
            }
        }

        /// <summary>
        /// captura el peso de la bascula por linea serie
        /// </summary>
        public void _Captura_Peso()
        {
            try
            {
                // Clearing the weight and message first means that a message present after the
                // send can only come from this capture.
                _Peso = 0;
                _Error_Message = "";
                aTimer = new System.Timers.Timer();
                aTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                // For example, the default btime of 500 gives a 1500 ms limit for the whole
                // exchange.
                aTimer.Interval = 1000 + Convert.ToInt32(_Todas_Variables["btime"]);
                aTimer.Enabled = true;
                aTimer.Start();
                // The reply is handled asynchronously in DataReceivedHandler. This method returns
                // before the weight is known and delivers success only through _Event_Peso.
                contactarBascula("");
            }
            catch (Exception eerr)
            {
                _Error_Message = eerr.Message;
            }
            // Synchronous failures stop the timer, so the timeout error is not raised as well. The
            // message is cleared only when an error subscriber exists.
            if (_Error_Message != string.Empty)
            {
                if (_Event_Error != null)
                {
                    try { aTimer.Stop(); _Event_Error(_Error_Message); }
                    catch { }
                    _Error_Message = string.Empty;
                }
            }
        }
        /// <summary>
        /// guarda la configuración actual de la báscula en la Base de Datos
        /// </summary>
        public void _Save()
        {
            if (_Codigo == null)
            {
                _Error_Message = "Para guardar la configuración de la bascula es necesario el usuario";
                throw new Exception(_Error_Message);
            }
            // The encoding name is written only into the declaration text. _Xml itself is a .NET
            // string that is passed to SQLString.
            XDeclaration xmlDeclaration = new XDeclaration("1.0", "Windows-1252", "yes");
            XElement xmlElement = new XElement("VFPData",
                new XElement("curbascula", _Todas_Variables.Select(kv => new XElement(kv.Key, kv.Value))));
            _Xml = xmlDeclaration.ToString() + Environment.NewLine + xmlElement.ToString();

            // Only an update is issued, so the TERMINAL row must already exist, for example one
            // inserted by _configIncompleto. The full XML remains available in _Xml even if the
            // update fails.
            if (!DB.SQLExec("update " + DB.SQLDatabase("COMUNES", "TERMINAL") + " set bascula = " + DB.SQLString(_Xml) + " WHERE codigo=" + DB.SQLString(_Codigo)))
            {
                _Error_Message = "Se ha producido un error guardando la configuración de su báscula en la Base de Datos.";
                throw new Exception(_Error_Message);
            }
        }
        #endregion

    }
}
