/*
 * Drives two point-of-sale peripherals, a cash drawer and a customer display, by sending raw
 * strings to a printer whose name is looked up in the TPV printer table. CajonTPV is a button that
 * opens the drawer on click or F12; it first inherits the printer and open string from the global
 * terminal's drawer, and its printer setter can replace both. DisplayTPV formats labels and
 * amounts into fixed-width lines, shows them in an on-form text box when a form is set, and sends
 * them to the display printer on a background task. Each class keeps its last send error in a
 * field that the background task reads to show a message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Threading.Tasks;
using brinoria.ewbase;
using brinoria.db;

namespace brinoria.docventatpv
{
    /// <summary>
    /// Button that opens the cash drawer by sending _CadenaObrir to _NombreImpresora; the F12 key
    /// and Click both go to _Abrir_Cajon.
    /// </summary>
    public class CajonTPV : brinoria.objetos.ewbutton 
    {
        /// <summary>
        /// Keyboard hook created in the constructor; it calls _Abrir_Cajon when its action fires
        /// for F12.
        /// </summary>
        private brinoria.ewbase._oManager _oManagerF12;
        public string _NombreImpresora
        {
            get
            {
                return _cNombreImpresora;
            }
            // Looks up the printer code by name; when none is found the name is cleared and
            // _CadenaObrir keeps its previous value. Otherwise the printer's mapped local name, if
            // set, is preferred over the given name for resolving the driver, and the open string
            // comes from that printer record.
            set
            {
                string lcCodigoImpresora = DB.SQLValor("IMPRESOR", "NOMBRE", value, "CODIGO", "TPV").ToString();
                if (String.IsNullOrWhiteSpace(lcCodigoImpresora))
                {
                    _cNombreImpresora = "";
                    return;
                }
                brinoria.tpv.Impresora Impresora = new brinoria.tpv.Impresora();
                Impresora._Codigo = lcCodigoImpresora;

                string lcImpresoraMapeada = Impresora._Nombre_Local.ToString().Trim();
                if (!String.IsNullOrWhiteSpace(lcImpresoraMapeada))
                {
                    _cNombreImpresora = brinoria.functions.FUNCTIONS._GetPrinterDriver(lcImpresoraMapeada);
                }
                else
                {
                    _cNombreImpresora = brinoria.functions.FUNCTIONS._GetPrinterDriver(value);
                }
                _CadenaObrir = Impresora._Abrir_Caja;
            }
        }
        public string _NombrePuerto
        {
            get
            {
                return _cNombrePuerto;
            }
            set
            {
                _cNombrePuerto = value;
            }
        }
        private string _cNombreImpresora = "";
        private string _cNombrePuerto = "";
        private string _cError_Message = "";
        /// <summary>
        /// Raw string sent to the printer to open the drawer; an empty value makes _Abrir_Cajon do
        /// nothing.
        /// </summary>
        public string  _CadenaObrir = "";

        /// <summary>
        /// Copies the printer and open string from the global terminal's drawer when both the
        /// terminal and its drawer exist, so a new button starts configured like the terminal's
        /// drawer.
        /// </summary>
        public CajonTPV()
        {
            if (brinoria.global.EW_GLOBAL._Terminal != null)
            {
                if (((brinoria.tpv.Clases.Terminal)(brinoria.global.EW_GLOBAL._Terminal))._Cajon != null)
                {
                    _cNombreImpresora = ((brinoria.tpv.Clases.Terminal)(brinoria.global.EW_GLOBAL._Terminal))._Cajon._NombreImpresora;
                    _CadenaObrir = ((brinoria.tpv.Clases.Terminal)(brinoria.global.EW_GLOBAL._Terminal))._Cajon._CadenaObrir;
                }
            }
            _oManagerF12 = new brinoria.ewbase._oManager(256, (int)System.Windows.Forms.Keys.F12, 0, this, false);
            _oManagerF12._ExecuteAction += new brinoria.ewbase._oManager._ExecuteAction_Handler(_oManagerF12__ExecuteAction);
            Text = "Abrir cajón";
            Image = global::brinoria.images.Properties.Resources.open_cash;
            Click += CajonTPV_Click;
        }

        private void CajonTPV_Click(object sender, EventArgs e)
        {
            _Abrir_Cajon();
        }

        private void _oManagerF12__ExecuteAction(int nKey = 0)
        {
            _Abrir_Cajon();
        }

        public void _Abrir_Cajon()
        {
            // Both the printer name and the open string are required; if either is blank the call
            // returns silently without starting a task.
            if (!String.IsNullOrWhiteSpace(_NombreImpresora) && !String.IsNullOrWhiteSpace(_CadenaObrir))
            {
                Task lt = new Task(() => {
                    if (!_SendAbrirCaja())
                    {
                        // The send result is checked inside the task, so the error dialog comes
                        // from the background task and only when an error text was recorded.
                        if (!String.IsNullOrEmpty(_cError_Message))
                        {
                            brinoria.functions.FUNCTIONS._MessageBox(_cError_Message, "Abrir cajón", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                        }
                    }
                });

                lt.Start();
            }
        }

        /// <summary>
        /// Returns true only when SendStringToPrinter reports success; on failure or exception the
        /// text goes to _cError_Message for _Abrir_Cajon to show.
        /// </summary>
        private bool _SendAbrirCaja()
        {
            try
            {
                string lcError = String.Empty;
                
                if (brinoria.functions.FUNCTIONS.SendStringToPrinter(_NombreImpresora, _CadenaObrir, ref lcError))
                {
                    return true;
                }
                _cError_Message = lcError;
                return false;

            }
            catch (Exception e)
            {
                _cError_Message = e.Message;
            }
            return false;
        }
    }

    /// <summary>
    /// Customer display driver: each _Display_* method builds one or two lines of _LenDisplay
    /// characters with _Linia_Display and hands them to _PrintDisplay, which mirrors them on screen
    /// and sends them wrapped in _cCadenaIni and _cCadenaFin.
    /// </summary>
    public class DisplayTPV
    {
        /// <summary>
        /// Static, so the last sent text is shared by every DisplayTPV instance; an identical text
        /// is not sent again even from another instance.
        /// </summary>
        private static string _DisplayTPV_CadenaVisor = "";
        /// <summary>
        /// Static gate for sending: _PrintDisplay sends only while this is above zero.
        /// </summary>
        private static int _DisplayTPV_ErroresPermitidos = 3;
        private brinoria.objetos.ewtextbox _otxtDisplay;
        /// <summary>
        /// Numeric format for amounts, replaced by the currency's GRANTOTAL mask when _Divisa is
        /// set.
        /// </summary>
        private string _cMascaraImport = "#,#0";
        private string _cMoneda = "";
        private Divisa _oDivisa;
        private brinoria.perfiles.Forms.frmGestionPerfil _oForm;
        public string _Text = "";
        public string _CadenaNuevoCliente = "NUEVO CLIENTE";
        public string _CadenaEntrega = "ENTREGA";
        public string _CadenaTotal = "TOTAL";
        public string _CadenaImporte = "IMPORTE";
        public string _CadenaCambio = "CAMBIO";
        public string _CadenaPago = "PAGO";
        public int _LenDisplay = 20;
        public bool _ShowErrorMessage = true;
        /// <summary>
        /// Setting a currency loads its amount mask and MONEDA suffix; null restores the "#,#0"
        /// mask and an empty suffix.
        /// </summary>
        public Divisa _Divisa
        {
            get
            {
                return _oDivisa;
            }
            set
            {
                _oDivisa = value;
                if (_oDivisa != null)
                {
                    _cMascaraImport = _oDivisa._MascaraNet("GRANTOTAL");
                    object loMascaraMoneda;
                    loMascaraMoneda = _oDivisa._Campo("MONEDA");
                    if (loMascaraMoneda != null)
                    {
                        _cMoneda = loMascaraMoneda.ToString().Trim();
                    }
                    else
                    {
                        _cMoneda = "";
                    }
                }
                else
                {
                    _cMascaraImport = "#,#0";
                    _cMoneda = "";
                }
            }
        }
        /// <summary>
        /// The text box is built once, on the first non-null form, sized from _LenDisplay at that
        /// moment: one character wider than a line and two lines high, with MaxLength for two
        /// lines. Later changes to _LenDisplay do not resize it. Every non-null assignment
        /// re-anchors it 2 pixels from the form's right edge and brings it to the front.
        /// </summary>
        public brinoria.perfiles.Forms.frmGestionPerfil _Form
        {
            get
            {
                return _oForm; 
            }
            set
            {
                _oForm = value;
                if (_oForm != null)
                {
                    if (_otxtDisplay == null)
                    {
                        _otxtDisplay = new brinoria.objetos.ewtextbox();
                        _otxtDisplay.Name = "txtDisplay";
                        _otxtDisplay.Multiline = true;
                        _otxtDisplay.MaxLength = _LenDisplay * 2;
                        _otxtDisplay.BorderStyle = BorderStyle.Fixed3D;
                        _otxtDisplay.BackColor = Color.Black;
                        _otxtDisplay.ForeColor = Color.LightGray;
                        _otxtDisplay.Font = new Font("Consolas", 20.25f);
                        var loSize = _otxtDisplay.CreateGraphics().MeasureString(new string('0', _LenDisplay + 1), _otxtDisplay.Font);
                        _otxtDisplay.Width = Convert.ToInt16(loSize.Width);
                        _otxtDisplay.Height = Convert.ToInt16(loSize.Height) * 2;
                        _oForm.Controls.Add(_otxtDisplay);
                    }
                    _otxtDisplay.Left = _oForm.Width - _otxtDisplay.Width - 2;
                    _otxtDisplay.Visible = true;
                    _otxtDisplay.BringToFront();
                }
            }
        }
        public string _NombreImpresora
        {
            get
            {
                return _cNombreImpresora;
            }
            // Besides resolving the driver as CajonTPV does, this reads ABRIR_CAJA as the prefix,
            // CORTAR_PAP as the suffix and SALT_LIN as the line width. An unknown name clears the
            // printer name and leaves the other values unchanged.
            set
            {
                string lcCodigoImpresora = DB.SQLValor("IMPRESOR", "NOMBRE", value, "CODIGO", "TPV").ToString();
                if (String.IsNullOrWhiteSpace(lcCodigoImpresora))
                {
                    _cNombreImpresora = "";
                    return;
                }
                brinoria.tpv.Impresora Impresora = new brinoria.tpv.Impresora();
                Impresora._Codigo = lcCodigoImpresora;

                string lcImpresoraMapeada = Impresora._Nombre_Local.ToString().Trim();
                if (!String.IsNullOrWhiteSpace(lcImpresoraMapeada))
                {
                    _cNombreImpresora = brinoria.functions.FUNCTIONS._GetPrinterDriver(lcImpresoraMapeada);
                }
                else
                {
                    _cNombreImpresora = brinoria.functions.FUNCTIONS._GetPrinterDriver(value);
                }
                _cCadenaIni = Impresora._Campo("ABRIR_CAJA").ToString().Trim();
                _cCadenaFin = Impresora._Campo("CORTAR_PAP").ToString().Trim();
                _LenDisplay = Convert.ToInt16(Impresora._Campo("SALT_LIN"));
                // Quotes and spaces are removed from the prefix and suffix before they are
                // concatenated around each display text.
                _cCadenaIni = _cCadenaIni.Replace("\"", "").Replace(" ", "");
                _cCadenaFin = _cCadenaFin.Replace("\"", "").Replace(" ", "");
                // Sends one space, which _PrintDisplay pads to a full blank line, so the display
                // is cleared as soon as a printer is set.
                _PrintDisplay(" ");
            }
        }
        private string _cNombreImpresora = "";
        private string _cCadenaIni = "";
        private string _cCadenaFin = "";
        private string _cError_Message = "";
        public DisplayTPV()
        {
            Construir();
        }
        /// <summary>
        /// Runs only when the application is the executable. Each label takes the cash register's
        /// value first, then the company TPV configuration's value, and otherwise keeps its
        /// built-in default. Both records are indexed directly by column name.
        /// </summary>
        private void Construir()
        {
            if (!brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                return;
            }
            string lcCajaTPV = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_cajatpv"));
            Dictionary<string, object> registroCaja = new Dictionary<string, object>();
            registroCaja = DB.SQLREGValor("CAJAS", "CODIGO", lcCajaTPV, "TPV");

            string lcEmpresaTPV = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));

            Dictionary<string, object> registroConf = new Dictionary<string, object>();
            registroConf = DB.SQLREGValor("CONFTPV", "EMPRESA", lcEmpresaTPV, "TPV");

            if (!String.IsNullOrWhiteSpace(registroCaja["dis_nuecli"].ToString()))
            {
                _CadenaNuevoCliente = registroCaja["dis_nuecli"].ToString().Trim();
            }
            else if (!String.IsNullOrWhiteSpace(registroConf["dis_nuecli"].ToString()))
            {
                _CadenaNuevoCliente = registroConf["dis_nuecli"].ToString().Trim();
            }

            if (!String.IsNullOrWhiteSpace(registroCaja["dis_entrega"].ToString()))
            {
                _CadenaEntrega = registroCaja["dis_entrega"].ToString().Trim();
            }
            else if (!String.IsNullOrWhiteSpace(registroConf["dis_entrega"].ToString()))
            {
                _CadenaEntrega = registroConf["dis_entrega"].ToString().Trim();
            }
            if (!String.IsNullOrWhiteSpace(registroCaja["dis_pago"].ToString()))
            {
                _CadenaPago = registroCaja["dis_pago"].ToString().Trim();
            }
            else if (!String.IsNullOrWhiteSpace(registroConf["dis_pago"].ToString()))
            {
                _CadenaPago = registroConf["dis_pago"].ToString().Trim();
            }
            if (!String.IsNullOrWhiteSpace(registroCaja["dis_total"].ToString()))
            {
                _CadenaTotal = registroCaja["dis_total"].ToString().Trim();
            }
            else if (!String.IsNullOrWhiteSpace(registroConf["dis_total"].ToString()))
            {
                _CadenaTotal = registroConf["dis_total"].ToString().Trim();
            }
            if (!String.IsNullOrWhiteSpace(registroCaja["dis_importe"].ToString()))
            {
                _CadenaImporte = registroCaja["dis_importe"].ToString().Trim();
            }
            else if (!String.IsNullOrWhiteSpace(registroConf["dis_importe"].ToString()))
            {
                _CadenaImporte = registroConf["dis_importe"].ToString().Trim();
            }
            if (!String.IsNullOrWhiteSpace(registroCaja["dis_cambio"].ToString()))
            {
                _CadenaCambio = registroCaja["dis_cambio"].ToString().Trim();
            }
            else if (!String.IsNullOrWhiteSpace(registroConf["dis_cambio"].ToString()))
            {
                _CadenaCambio = registroConf["dis_cambio"].ToString().Trim();
            }

        }
        /// <summary>
        /// Pads short text with spaces up to _LenDisplay; longer text, such as the two-line
        /// strings, passes unchanged.
        /// </summary>
        public void _PrintDisplay(string tcCadena)
        {

            if (tcCadena.Length < _LenDisplay)
            {
                tcCadena = tcCadena + new string(' ', _LenDisplay - tcCadena.Length);
            }

            if (_otxtDisplay != null)
            {
                _otxtDisplay.Text = tcCadena;
            }
            // Single and double quotes are replaced with ´ only in the text that is sent and
            // stored in _Text; the text box gets the unreplaced string.
            string lcCadena = tcCadena.ToString().Replace("'", "´");
            lcCadena = lcCadena.Replace("\"", "´");
            _Text = lcCadena;
            if (lcCadena != _DisplayTPV_CadenaVisor && _DisplayTPV_ErroresPermitidos > 0)
            {
                // The shared last text is updated before the send starts, so a failed send is not
                // retried for the same text.
                _DisplayTPV_CadenaVisor = lcCadena;
                Task lt = new Task(() =>
                {
                    if (!_SendPrintDisplay(lcCadena))
                    {
                        // The error dialog appears at most once per instance: after it is shown
                        // _ShowErrorMessage is set to false, and it is skipped entirely when no
                        // form is set.
                        if (_Form != null && !String.IsNullOrEmpty(_cError_Message) && _ShowErrorMessage)
                        {
                            _Form._MessageBox(_cError_Message, "Display TPV", MessageBoxButtons.OK
                                     , MessageBoxIcon.Error
                                     , MessageBoxDefaultButton.Button1);
                            _ShowErrorMessage = false;
                        }
                    }
                });
                lt.Start();
            }
        }
        private bool _SendPrintDisplay(string tcCadena)
        {
            try
            {
                string lcError = String.Empty;
                // The display text is framed by the printer's prefix and suffix strings, e.g.
                // prefix + "TOTAL:     12,50" + suffix.
                string _data = _cCadenaIni + tcCadena + _cCadenaFin;
                if (brinoria.functions.FUNCTIONS.SendStringToPrinter(_NombreImpresora, _data, ref lcError))
                {
                    return true;
                }
                _cError_Message = lcError;
                return false;

            }
            catch (Exception e)
            {
                _cError_Message = e.Message;
            }
            return false;
        }
        /// <summary>
        /// Builds two lines: the description left-aligned and cut to the width, then the import
        /// label with the amount right-aligned. Blank descriptions send nothing. The amount has no
        /// currency suffix here.
        /// </summary>
        public void _Display_Importe(string tcTexto, decimal tnImporte)
        {
            if (String.IsNullOrWhiteSpace(tcTexto)) {
                return;
            }
            string lcTexto = _Linia_Display(tcTexto, 0);
            string lcImporte = _Linia_Display(_CadenaImporte + ":", 3, tnImporte.ToString(_cMascaraImport));
            _PrintDisplay(lcTexto + lcImporte);
        }

        /// <summary>
        /// Sends the new-customer label as given; _PrintDisplay pads it with spaces to the line
        /// width.
        /// </summary>
        public void _Display_Nuevo_Cliente()
        {
            string lcTexto = _Linia_Display(_CadenaNuevoCliente, 1);
            _PrintDisplay(_CadenaNuevoCliente);
        }

        /// <summary>
        /// One line with "label:" on the left and the formatted total plus currency suffix flush
        /// right.
        /// </summary>
        public void _Display_Total(decimal tnTotal)
        {
            string lcTexto = _Linia_Display(_CadenaTotal + ":", 3, tnTotal.ToString(_cMascaraImport) + _cMoneda);
            _PrintDisplay(lcTexto);
        }

        public void _Display_Cambio(decimal tnCambio)
        {
            string lcCambio = _Linia_Display(_CadenaCambio + ":", 3, tnCambio.ToString(_cMascaraImport) + _cMoneda);
            _PrintDisplay(lcCambio);
        }

        public void _Display_Entrega(decimal tnEntrega)
        {
            string lcEntrega = _Linia_Display(_CadenaEntrega + ":", 3, tnEntrega.ToString(_cMascaraImport) + _cMoneda);
            _PrintDisplay(lcEntrega);
        }

        public void _Display_Pago(decimal tnPago)
        {
            string lcPago = _Linia_Display(_CadenaPago + ":", 3, tnPago.ToString(_cMascaraImport) + _cMoneda);
            _PrintDisplay(lcPago);
        }
        /// <summary>
        /// Two full-width lines in one send, the tendered amount first and the change second, so
        /// the two-line display shows both at once.
        /// </summary>
        public void _Display_Entrega_Cambio(decimal tnEntrega, decimal tnCambio)
        {
            string lcEntrega = _Linia_Display(_CadenaEntrega + ":", 3, tnEntrega.ToString(_cMascaraImport) + _cMoneda);
            string lcCambio = _Linia_Display(_CadenaCambio + ":", 3, tnCambio.ToString(_cMascaraImport) + _cMoneda);
            _PrintDisplay(lcEntrega + lcCambio);
        }

        /// <summary>
        /// Fits text to one display line of _LenDisplay characters. tnAlign 0 aligns left, 1
        /// centres, 2 aligns right, and 3 places tcCadena2 flush right after tcCadena.
        /// </summary>
        public string _Linia_Display(string tcCadena = "", int tnAlign = 0, string tcCadena2 = "")
        {
            int lnLarga = 0;
            int lnDif = 0;
            // With width 20 and value "12,50" (5 chars), lnDif is 15, so "TOTAL:" is padded to 15
            // and the value appended, giving 20 chars. PadRight never shortens text, so a label
            // longer than lnDif but shorter than _LenDisplay makes the line wider than the
            // display. A value longer than the width gives a negative lnDif, which PadRight and
            // Substring reject with an exception.
            if (tnAlign == 3)
            {
                lnDif = _LenDisplay - tcCadena2.Length;
                if (_LenDisplay > tcCadena.Length)
                {
                    tcCadena = tcCadena.PadRight(lnDif) + tcCadena2;
                }
                else
                {
                    // Here the label is at least the display width, so it is cut to the space left
                    // for the value before the value is appended.
                    tcCadena = tcCadena.Substring(0, lnDif).PadRight(lnDif) + tcCadena2;
                }
                return tcCadena;
            }

            if (tcCadena.Length > _LenDisplay)
            {
                switch (tnAlign)
                {
                    case 0:
                        tcCadena = tcCadena.Substring(0, _LenDisplay);
                        break;
                    // Centred truncation starts at lnLarga + 1. For 25 chars and width 20, lnLarga
                    // is 2, so characters 3 to 22 are kept.
                    case 1:
                        lnLarga = System.Convert.ToInt16((tcCadena.Length - _LenDisplay) / 2);
                        tcCadena = tcCadena.Substring(lnLarga + 1, _LenDisplay);
                        break;
                    // Substring(_LenDisplay) keeps what follows the first _LenDisplay characters.
                    // For 25 chars and width 20 that is the last 5, which the padding step below
                    // then right-aligns.
                    case 2:
                        tcCadena = tcCadena.Substring(_LenDisplay);
                        break;
                }
            }
            if (tcCadena.Length < _LenDisplay)
            {
                // lnLarga is half of the missing width, rounded down, and lnDif is the rest. For
                // 15 chars and width 20, lnLarga is 2 and lnDif is 3, so centring adds 2 spaces
                // before and 3 after. Left and right alignment put all 5 on one side.
                lnLarga = System.Convert.ToInt16((_LenDisplay - tcCadena.Length) / 2);
                lnDif = lnLarga + (_LenDisplay - ((lnLarga * 2) + tcCadena.Length));
                switch (tnAlign)
                {
                    case 0:
                        tcCadena = tcCadena + new String(' ', (lnLarga + lnDif));
                        break;
                    case 1:
                        tcCadena = new String(' ', lnLarga) + tcCadena + new String(' ', lnDif);
                        break;
                    case 2:
                        tcCadena = new String(' ', (lnLarga + lnDif)) + tcCadena;
                        break;
                }
            }
            return tcCadena;
        }

    }
}
