/*
 * Drives a cash-handling device for the point of sale through `_Connect` to the configured IP and
 * port, exchanging text requests and replies made of '#'-separated fields. Charge, payout,
 * withdrawal, count, test and back-office calls each first launch the configured connector
 * executable and then send one command: C, P, R, F, the I/E session pair, or G. The five money and
 * back-office commands resend once after re-initialising when the reply is '#ER:ILLEGAL#'. Their
 * replies pass through TratarRespuesta, which fills `_Error_Message` or `_Warning_Message`, and
 * then amounts in cents are cut out of fixed field positions into `_Entrega` and `_Cambio`.
 * Connection settings live in the inherited `_Propiedades` dictionary and are copied into private
 * fields by `_CarregarValors`.
 */
namespace brinoria.tpv.Clases
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.ewbase;
    using brinoria.@global;
    using brinoria.tpv.Forms;
    
        public class CashLogy : Cash
    {
        #region "Variables"

        /// <summary>
        /// Port, server address and connector path as last copied from `_Propiedades` by
        /// `_CarregarValors`; operations that don't reload them use whatever was loaded last.
        /// </summary>
        private Int32 _nPort;
        private String _cServerIP = String.Empty;
        private String _cRutaExe = String.Empty;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Settings are loaded here because the charge, payout, withdrawal and count paths never
        /// reload them; only `_Probar` and `_BackOffice` refresh them later.
        /// </summary>
        public CashLogy()
        {
            _CarregarValors();
        }

        #endregion

        #region "Métodos Públicos"
        /// <summary>
        /// Neither customisation hook is supported by this device: both return false without
        /// contacting it.
        /// </summary>
        public override Boolean _Personalizar(MovCaja.TipoCobro tcTipoCobro, String tcFormaCobro, Decimal tnImporte)
        {
            return false;
        }

        public override Boolean _PersonalizarMultiples(CobrosCaja toCobrosCaja, Decimal tnImporte, Decimal tnEntrega)
        {
            return false;
        }

        /// <summary>
        /// The operation reference is Empresa-Letra-Numero (for example "01", "A" and 25 give
        /// "01-A-25") and the till code comes from the document header; with a null document both
        /// stay empty and the charge is still sent.
        /// </summary>
        public override Boolean _Cobrar(brinoria.docventatpv.obveVanTPV toDocVenta, Decimal tnImporte)
        {
            String lcNumOp = "";
            String lcCodCaja = "";

            if (toDocVenta != null)
            {
                lcNumOp = toDocVenta._Empresa + "-" + toDocVenta._Letra + "-" + toDocVenta._Numero;
                lcCodCaja = toDocVenta._Cabecera._Caja;
            }

            return Operacion_de_Cobro(tnImporte, lcNumOp, lcCodCaja);
        }

        public override void _Show()
        {
            new frmCashLogy(this)._ShowDialog();
        }

        /// <summary>
        /// Settings are reloaded first so a test uses values just stored in `_Propiedades`. Because
        /// of the &amp;&amp;, the end-session command is sent only when initialisation succeeded,
        /// and any failure leaves its text in `_Error_Message`.
        /// </summary>
        public override Boolean _Probar()
        {
            Boolean lbProbar = false;

            _CarregarValors();

            if (_ArrancarConnector())
            {
                lbProbar = _InicialitzarCash();
                lbProbar = lbProbar && _DesconnectarCash();
            }

            return lbProbar;
        }

        public override Boolean _BackOffice()
        {
            Boolean lbLevels = false;
            String lcLevels = String.Empty;
            String lcSeqEnviar = String.Empty;
            String lcSeqRecibir = String.Empty;
            Int32 lnIndiceIni = 0;
            Int32 lnIndiceFin = 0;

            // Unlike the charge and payout paths, this reloads the settings before launching the
            // connector.
            _CarregarValors();

            if (_ArrancarConnector())
            {
                //Choosing full modules (#0)
                lcSeqEnviar = "#G";
                lcSeqEnviar += "#" + "1"; //Extract level
                lcSeqEnviar += "#" + "1"; //20 cent coins level
                lcSeqEnviar += "#" + "1"; //50 cent coins level
                lcSeqEnviar += "#" + "1"; //1 € coins level
                lcSeqEnviar += "#" + "1"; //2 € coins level
                lcSeqEnviar += "#" + "1"; //5 € banknotes level
                lcSeqEnviar += "#" + "1"; //10 € banknotes level
                lcSeqEnviar += "#" + "1"; //20 € banknotes level
                lcSeqEnviar += "#" + "1"; //50 € banknotes level
                lcSeqEnviar += "#" + "1"; //100 € banknotes level
                lcSeqEnviar += "#" + "1"; //200 € banknotes level

                //UI Visibility (#28)
                if (Debugger.IsAttached)
                {
                    // The visibility flag is 0 while a debugger is attached and 1 otherwise; every
                    // command here that carries this flag uses the same rule.
                    lcSeqEnviar += "#" + "0";
                }
                else
                {
                    lcSeqEnviar += "#" + "1";
                }

                lcSeqEnviar += "#" + "1"; //Ask to Print
                lcSeqEnviar += "#" + "1"; //Allow Sensor
                lcSeqEnviar += "#" + "1"; //Language

                lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);

                // An '#ER:ILLEGAL#' reply is answered by opening a session with '#I#' and
                // resending the same request once; if the second reply is still illegal,
                // TratarRespuesta turns it into the no-response message and the method returns
                // false.
                if (lcSeqRecibir == "#ER:ILLEGAL#")
                {
                    _InicialitzarCash();
                    lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);
                }
                
                // The user-message event is raised before the reply is checked, with false as
                // first argument, as in every call in this class except a successful
                // `_InicialitzarCash`.
                LanzarEvento_MostrarMensajeUsuario(false, true);
                
                if (!TratarRespuesta(lcSeqRecibir, false))
                {
                    return false;
                }

                //Extract level
                lnIndiceIni = lcSeqRecibir.IndexOf("#", 2) + 1;
                // Searching from position 2 finds the '#' that closes a one-character status, so
                // for '#0#1500#...' the start is 3, this length is 7 - 3 = 4, the text is '1500'
                // and `_Entrega` becomes 15.00. A blank field leaves `_Entrega` unchanged.
                lnIndiceFin = lcSeqRecibir.IndexOf("#", lnIndiceIni + 1) - lnIndiceIni;
                lcLevels = lcSeqRecibir.Substring(lnIndiceIni, lnIndiceFin);
                if (!String.IsNullOrWhiteSpace(lcLevels))
                {
                    _Entrega = Convert.ToDecimal(lcLevels) / 100;
                }

                // True only means a reply came back and was not rejected as illegal; a generic
                // error noted by TratarRespuesta stays in `_Error_Message` while this still
                // returns true.
                lbLevels = true;
            }

            return lbLevels;
        }

        /// <summary>
        /// The outcome of the end-session command is discarded: this returns true regardless, with
        /// any failure text left in `_Error_Message`.
        /// </summary>
        public override Boolean _Desconectar()
        {
            _DesconnectarCash();
            return true;
        }

        /// <summary>
        /// Same reference and till-code rules as `_Cobrar`, taken from the collection record itself
        /// instead of a document header.
        /// </summary>
        public override Boolean _CobroFactura(CobrosPrevision toCobroFactura, Decimal tnImporte)
        {
            String lcNumOp = "";
            String lcCodCaja = "";

            if (toCobroFactura != null)
            {
                lcNumOp = toCobroFactura._Empresa + "-" + toCobroFactura._Letra + "-" + toCobroFactura._Numero;
                lcCodCaja = toCobroFactura._Caja;
            }

            return Operacion_de_Cobro(tnImporte, lcNumOp, lcCodCaja);
        }

        public override Boolean _CobroVarios(CobrosVarios toCobroVarios, Decimal tnImporte)
        {
            String lcNumOp = "";
            String lcCodCaja = "";

            if (toCobroVarios != null)
            {
                lcNumOp = toCobroVarios._Empresa + "-" + toCobroVarios._Letra + "-" + toCobroVarios._Numero;
                lcCodCaja = toCobroVarios._Caja;
            }

            return Operacion_de_Cobro(tnImporte, lcNumOp, lcCodCaja);
        }

        public override Boolean _PagoVarios(PagosVarios toPagosVarios, Decimal tnImporte)
        {
            Boolean lbPago = false;
            String lcImporteEntregado = String.Empty;
            String lcSeqEnviar = String.Empty;
            String lcSeqRecibir = String.Empty;
            Int32 lnIndiceIni = 0;
            Int32 lnIndiceFin = 0;

            if (_ArrancarConnector())
            {
                lcSeqEnviar = "#P";
                // The amount is sent in whole cents with fractions of a cent dropped: 12.345
                // becomes 1234.5 and truncates to '1234'.
                lcSeqEnviar = lcSeqEnviar + "#" + Convert.ToString(Math.Truncate(tnImporte * 100));

                //UI Visibility (#04)
                if (Debugger.IsAttached)
                {
                    lcSeqEnviar += "#" + "0";
                }
                else
                {
                    lcSeqEnviar += "#" + "1";
                }

                lcSeqEnviar += "#" + "1"; //Ask to Print
                lcSeqEnviar += "#" + "0"; //Allow Sensor

                lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);

                if (lcSeqRecibir == "#ER:ILLEGAL#")
                {
                    _InicialitzarCash();
                    lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);
                }

                LanzarEvento_MostrarMensajeUsuario(false, true);
                
                if (!TratarRespuesta(lcSeqRecibir, false))
                {
                    return false;
                }

                // Same first-field parse as in `_BackOffice`; here the field is the amount the
                // device reports as paid out.
                lnIndiceIni = lcSeqRecibir.IndexOf("#", 2) + 1;
                lnIndiceFin = lcSeqRecibir.IndexOf("#", lnIndiceIni + 1) - lnIndiceIni;
                lcImporteEntregado = lcSeqRecibir.Substring(lnIndiceIni, lnIndiceFin);
                if (!String.IsNullOrWhiteSpace(lcImporteEntregado))
                {
                    _Entrega = Convert.ToDecimal(lcImporteEntregado) / 100;
                }
                
                // When an error was reported yet some money was paid, the message is extended with
                // the amount actually returned and the remainder: paying 50.00 with 30.00 returned
                // adds 'Faltan 20.00'. Amounts use the price mask and the abbreviation of the
                // currency in `_cMoneda`.
                if (!String.IsNullOrWhiteSpace(_Error_Message) && _Entrega != 0)
                {
                    Divisa loDivisa = new Divisa(_cMoneda);
                    _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine +
                                     "Solo se ha podido devolver " + _Entrega.ToString(_oMascaraPrecio._Mascara_Net) + " " + loDivisa._Abrev + ".";

                    Decimal lnFaltaPorDevolver = tnImporte - _Entrega;
                    if (lnFaltaPorDevolver != 0)
                    {
                        _Error_Message = _Error_Message + Environment.NewLine +
                                         "Faltan " + lnFaltaPorDevolver.ToString(_oMascaraPrecio._Mascara_Net) + " " + loDivisa._Abrev + " por devolver.";
                    }
                }

                lbPago = true;
            }

            return lbPago;
        }

        public override Boolean _Reposicion(Reposicion toReposicion, Decimal tnImporte)
        {
            // Goes through the charge command with an empty reference and till code, so the
            // request starts '#C###' followed by the amount in cents.
            return Operacion_de_Cobro(tnImporte);
        }

        public override Boolean _Arqueo(ArqueoTpv toArqueo, Decimal tnImporte)
        {
            Boolean lbArqueo = false;
            String lcLevels = String.Empty;
            String lcSeqEnviar = String.Empty;
            String lcSeqRecibir = String.Empty;
            Int32 lnIndiceIni = 0;
            Int32 lnIndiceFin = 0;

            if (_ArrancarConnector())
            {
                lcSeqEnviar = "#F";

                //UI Visibility (#02)
                if (Debugger.IsAttached)
                {
                    lcSeqEnviar += "#" + "0";
                }
                else
                {
                    lcSeqEnviar += "#" + "1";
                }

                lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);

                if (lcSeqRecibir == "#ER:ILLEGAL#")
                {
                    _InicialitzarCash();
                    lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);
                }

                LanzarEvento_MostrarMensajeUsuario(false, true);

                if (!TratarRespuesta(lcSeqRecibir, false))
                {
                    return false;
                }

                // Same first-field parse as `_BackOffice`; its result is kept only when the split
                // below finds three or fewer fields.
                lnIndiceIni = lcSeqRecibir.IndexOf("#", 2) + 1;
                lnIndiceFin = lcSeqRecibir.IndexOf("#", lnIndiceIni + 1) - lnIndiceIni;
                lcLevels = lcSeqRecibir.Substring(lnIndiceIni, lnIndiceFin);
                if (!String.IsNullOrWhiteSpace(lcLevels))
                {
                    _Entrega = Convert.ToDecimal(lcLevels) / 100;
                }

                // A reply with more than three non-empty fields overrides the earlier value with
                // the fourth one: '#0#100#200#4500#' splits into 0, 100, 200 and 4500, so
                // `_Entrega` becomes 45.00. Empty entries are dropped, so a blank field shifts the
                // later positions.
                var split = lcSeqRecibir.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                if (split.Count() > 3)
                {
                    _Entrega = Convert.ToDecimal(split[3]) / 100;
                }


                lbArqueo = true;
            }

            return lbArqueo;
        }

        public override Boolean _Retiro(Retiros toRetiro, Decimal tnImporte)
        {
            Boolean lbRetiro = false;
            String lcImporteEntregado = String.Empty;
            String lcSeqEnviar = String.Empty;
            String lcSeqRecibir = String.Empty;
            Int32 lnIndiceIni = 0;
            Int32 lnIndiceFin = 0;

            if (_ArrancarConnector())
            {
                // Only the command and the visibility flag are sent; tnImporte is never
                // transmitted and serves only to compute the shortfall message from the amount the
                // device reports.
                lcSeqEnviar = "#R";

                //UI Visibility (#02)
                if (Debugger.IsAttached)
                {
                    lcSeqEnviar += "#" + "0";
                }
                else
                {
                    lcSeqEnviar += "#" + "1";
                }

                lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);

                if (lcSeqRecibir == "#ER:ILLEGAL#")
                {
                    _InicialitzarCash();
                    lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);
                }

                LanzarEvento_MostrarMensajeUsuario(false, true);

                if (!TratarRespuesta(lcSeqRecibir, false))
                {
                    return false;
                }

                lnIndiceIni = lcSeqRecibir.IndexOf("#", 2) + 1;
                lnIndiceFin = lcSeqRecibir.IndexOf("#", lnIndiceIni + 1) - lnIndiceIni;
                lcImporteEntregado = lcSeqRecibir.Substring(lnIndiceIni, lnIndiceFin);
                if (!String.IsNullOrWhiteSpace(lcImporteEntregado))
                {
                    _Entrega = Convert.ToDecimal(lcImporteEntregado) / 100;
                }

                // As in `_PagoVarios`, a reported error with a nonzero returned amount appends
                // what was delivered and tnImporte minus it.
                if (!String.IsNullOrWhiteSpace(_Error_Message) && _Entrega != 0)
                {
                    Divisa loDivisa = new Divisa(_cMoneda);
                    _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine +
                                     "Solo se ha podido devolver " + _Entrega.ToString(_oMascaraPrecio._Mascara_Net) + " " + loDivisa._Abrev + ".";

                    Decimal lnFaltaPorDevolver = tnImporte - _Entrega;
                    if (lnFaltaPorDevolver != 0)
                    {
                        _Error_Message = _Error_Message + Environment.NewLine +
                                         "Faltan " + lnFaltaPorDevolver.ToString(_oMascaraPrecio._Mascara_Net) + " " + loDivisa._Abrev + " por devolver.";
                    }
                }

                lbRetiro = true;
            }

            return lbRetiro;
        }
        #endregion

        #region "Métodos Privados"

        /// <summary>
        /// Launches the connector executable hidden, through the shell, with its own folder as
        /// working directory, and reports success as soon as Start returns, without waiting for the
        /// process. A missing file or a launch exception leaves the reason in `_Error_Message`, and
        /// the calling operation then sends nothing and returns false.
        /// </summary>
        private Boolean _ArrancarConnector()
        {
            Boolean lbArrancarCon = false;

            if (File.Exists(_cRutaExe))
            {
                String lcRutaExe = Path.GetDirectoryName(_cRutaExe);
                String lcExe = Path.GetFileName(_cRutaExe);

                try
                {
                    Process aProcessCurReceive = new Process();
                    aProcessCurReceive.StartInfo.FileName = lcExe;
                    aProcessCurReceive.StartInfo.WorkingDirectory = lcRutaExe;
                    aProcessCurReceive.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    aProcessCurReceive.StartInfo.CreateNoWindow = true;
                    aProcessCurReceive.StartInfo.UseShellExecute = true;
                    aProcessCurReceive.StartInfo.ErrorDialog = false;

                    aProcessCurReceive.Start();
                    lbArrancarCon = true;
                }
                catch (Exception loExcepcion)
                {
                    _Error_Message = loExcepcion.ToString();
                }
            }
            else
            {
                _Error_Message = "Fichero Exe incorrecto.";
            }


            return lbArrancarCon;
        }

        /// <summary>
        /// Opens a device session with '#I#'; only a reply starting with '#0#' counts as success.
        /// This is the one place that passes true as the first argument of the user-message event.
        /// </summary>
        private Boolean _InicialitzarCash()
        {
            String lcSeqRecibir = string.Empty;

            lcSeqRecibir = _Connect(_cServerIP, _nPort, "#I#");

            if (String.IsNullOrWhiteSpace(lcSeqRecibir) || lcSeqRecibir.Substring(0, 3) != "#0#")
            {
                _Error_Message = "No se ha podido inicializar la conexión.";
                LanzarEvento_MostrarMensajeUsuario(false, false);
                return false;
            }
            
            LanzarEvento_MostrarMensajeUsuario(true, true);
            return true;
        }

        /// <summary>
        /// Ends the session with '#E#' under the same '#0#' rule; on failure the message event is
        /// raised with false, false.
        /// </summary>
        private Boolean _DesconnectarCash()
        {
            String lcSeqRecibir = string.Empty;

            lcSeqRecibir = _Connect(_cServerIP, _nPort, "#E#");

            if (String.IsNullOrWhiteSpace(lcSeqRecibir) || lcSeqRecibir.Substring(0, 3) != "#0#")
            {
                _Error_Message = "No se ha podido desconectar.";
                LanzarEvento_MostrarMensajeUsuario(false, false);
                return false;
            }

            LanzarEvento_MostrarMensajeUsuario(false, true);
            return true;
        }

        /// <summary>
        /// Missing keys are added with defaults (empty IP, port 0, empty path) so the reads below
        /// never hit an absent key. With the empty default path, File.Exists fails in
        /// `_ArrancarConnector` and no connection is tried.
        /// </summary>
        private void _CarregarValors()
        {
            if (!_Propiedades.ContainsKey("ip"))
            {
                _Propiedades.Add("ip", "");
            }

            if (!_Propiedades.ContainsKey("puerto"))
            {
                _Propiedades.Add("puerto", 0);
            }

            if (!_Propiedades.ContainsKey("rutaexe"))
            {
                _Propiedades.Add("rutaexe", "");
            }

            _cServerIP = Convert.ToString(_Propiedades["ip"]);
            _nPort = Convert.ToInt32(_Propiedades["puerto"]);
            _cRutaExe = Convert.ToString(_Propiedades["rutaexe"]);
        }

        /// <summary>
        /// Sends the charge command and reads three cent amounts from the reply, in the order
        /// commented Entrega, Cambio and Entregado. A 15.00 charge on reference '01-A-25', till
        /// 'T1', outside a debugger and not in test mode, sends
        /// '#C#01-A-25#T1#1500#0#0#0#0#1#1#0#0#'.
        /// </summary>
        private Boolean Operacion_de_Cobro(Decimal tnImporte, String tcNumop = "", String tcCodCaja = "")
        {
            Boolean lbCobrar = false;
            String lcCambio = string.Empty;
            String lcSeqEnviar = string.Empty;
            String lcSeqRecibir = string.Empty;
            Int32 lnIndiceIni = 0;
            Int32 lnIndiceFin = 0;
            Int32 lnIndiceDiferencia = 0;
            Decimal lnEntrega = new Decimal();
            Decimal lnEntregado = new Decimal();
            Decimal lnCambio = new Decimal();

            if (_ArrancarConnector())
            {
                lcSeqEnviar = "#C";
                lcSeqEnviar = lcSeqEnviar + "#" + tcNumop;
                lcSeqEnviar = lcSeqEnviar + "#" + tcCodCaja;
                lcSeqEnviar = lcSeqEnviar + "#" + Convert.ToString(Math.Truncate(tnImporte * 100));
                lcSeqEnviar += "#" + "0"; //Allow Cash Out
                lcSeqEnviar += "#" + "0"; //Load Level
                lcSeqEnviar += "#" + "0"; //Unload Logy
                lcSeqEnviar += "#" + "0"; //Clear current document
                lcSeqEnviar += "#" + "1"; //Ask to Print

                //UI Visibility (#24)
                if (Debugger.IsAttached)
                {
                    lcSeqEnviar += "#0";
                }
                else
                {
                    lcSeqEnviar += "#1";
                }

                lcSeqEnviar += "#" + "0"; //Present on the event or Operating mode  
                
                // Simulation is requested when the global variable wl_prueva converts to true or a
                // debugger is attached; like the visibility flag, it depends on
                // Debugger.IsAttached.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached)
                {
                    lcSeqEnviar += "#1";//Simulation
                }
                else
                {
                    lcSeqEnviar += "#0";//Simulation                    
                }

                lcSeqEnviar += "#";

                lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);

                if (lcSeqRecibir == "#ER:ILLEGAL#")
                {
                    _InicialitzarCash();
                    lcSeqRecibir = _Connect(_cServerIP, _nPort, lcSeqEnviar);
                }
                
                LanzarEvento_MostrarMensajeUsuario(false, true);

                // Unlike the other commands, the reply is checked with tlCobrar left true, which
                // picks the charge-specific wording for generic errors.
                if (!TratarRespuesta(lcSeqRecibir))
                {
                    return false;
                }

                //Entrega
                lnIndiceIni = lcSeqRecibir.IndexOf("#", 2) + 1;
                // Each field runs from just after one '#' to the next: for '#0#2000#500#2000#'
                // this first pass gives start 3, end 7 and '2000', so lnEntrega is 20.00.
                lnIndiceFin = lcSeqRecibir.IndexOf("#", lnIndiceIni + 1);
                lnIndiceDiferencia = lnIndiceFin - lnIndiceIni;
                lcCambio = lcSeqRecibir.Substring(lnIndiceIni, lnIndiceDiferencia);
                if (!String.IsNullOrWhiteSpace(lcCambio))
                {
                    lnEntrega = Convert.ToDecimal(lcCambio) / 100;
                }

                //Cambio
                lnIndiceIni = lcSeqRecibir.IndexOf("#", lnIndiceFin) + 1;
                // The next field starts after the '#' at the previous end: start 8, end 11, text
                // '500', so lnCambio is 5.00.
                lnIndiceFin = lcSeqRecibir.IndexOf("#", lnIndiceIni + 1);
                lnIndiceDiferencia = lnIndiceFin - lnIndiceIni;
                lcCambio = lcSeqRecibir.Substring(lnIndiceIni, lnIndiceDiferencia);
                if (!String.IsNullOrWhiteSpace(lcCambio))
                {
                    lnCambio = Convert.ToDecimal(lcCambio) / 100;
                }

                //Entregado
                lnIndiceIni = lcSeqRecibir.IndexOf("#", lnIndiceFin) + 1;
                // The third field spans start 12 to end 16 and gives lnEntregado 20.00.
                lnIndiceFin = lcSeqRecibir.IndexOf("#", lnIndiceIni + 1);
                lnIndiceDiferencia = lnIndiceFin - lnIndiceIni;
                lcCambio = lcSeqRecibir.Substring(lnIndiceIni, lnIndiceDiferencia);
                if (!String.IsNullOrWhiteSpace(lcCambio))
                {
                    lnEntregado = Convert.ToDecimal(lcCambio) / 100;
                }

                _Cambio = lnCambio;
                // `_Entrega` takes the first amount unless it is zero, in which case the third is
                // used.
                this._Entrega = lnEntrega != 0 ? lnEntrega : lnEntregado;

                // Runs only when an error text is present and some change was given. The shortfall
                // is change owed minus change given: 20.00 delivered on a 15.00 charge with 3.00
                // returned leaves 20 - 15 - 3 = 'Faltan 2.00'. With the full 5.00 returned, no
                // second line is added.
                if (!String.IsNullOrWhiteSpace(_Error_Message) && _Cambio != 0)
                {
                    Divisa loDivisa = new Divisa(_cMoneda);
                    _Error_Message = _Error_Message + Environment.NewLine + Environment.NewLine +
                                     "Solo se ha podido devolver " + _Cambio.ToString(_oMascaraPrecio._Mascara_Net) + " " + loDivisa._Abrev + ".";

                    Decimal lnFaltaPorDevolver = this._Entrega - tnImporte - _Cambio;
                    if (lnFaltaPorDevolver != 0)
                    {
                        _Error_Message = _Error_Message + Environment.NewLine +
                                         "Faltan " + lnFaltaPorDevolver.ToString(_oMascaraPrecio._Mascara_Net) + " " + loDivisa._Abrev + " por devolver.";
                    }
                }

                lbCobrar = true;
            }
            return lbCobrar;
        }

        /// <summary>
        /// Maps device replies onto user messages. Only '#ER:ILLEGAL#' makes it return false;
        /// '#ER:GENERIC#' sets an error text and '#WR:LEVEL#' a warning, yet both return true and
        /// let the caller parse the reply. The Length guards keep Substring from reading past short
        /// replies.
        /// </summary>
        private Boolean TratarRespuesta(String lcSeqRecibir, bool tlCobrar = true)
        {
            if (lcSeqRecibir == "#ER:ILLEGAL#")
            {
                _Error_Message = "No se obtiene respuesta del cajón al inicializar." + Environment.NewLine +
                                 "Revise la conexión con el cajón."; 
                return false;
            }

            if (lcSeqRecibir.Length >= 12 && lcSeqRecibir.Substring(0, 12) == "#ER:GENERIC#")
            {
                // The character after '#ER:GENERIC#' chooses the text: '0' reports a communication
                // failure, and anything else or nothing reports a payout error. tlCobrar only
                // changes the wording of the '0' case.
                if (tlCobrar)
                {
                    if (lcSeqRecibir.Length >= 13 && lcSeqRecibir.Substring(12, 1) == "0")
                    {
                        _Error_Message = "Se ha producido un error de comunicación." + Environment.NewLine +
                                         "Revise la conexión con el cajón.";
                    }
                    else
                    {
                        _Error_Message = "Se ha producido un error en la devolución.";
                    }
                }
                else if (lcSeqRecibir.Length >= 13 && lcSeqRecibir.Substring(12, 1) == "0")
                {
                    _Error_Message = "La comunicación con el dispositivo está fallando o se ha producido un error en la devolución.";
                }
                else
                {
                    _Error_Message = "Se ha producido un error en la devolución.";
                }
            }

            if (lcSeqRecibir.Length >= 10 && lcSeqRecibir.Substring(0, 10) == "#WR:LEVEL#")
            {
                _Warning_Message = "Aviso de que algunas monedas o billetes están fuera de límite";
            }

            return true;
        }
        #endregion
    }
}
