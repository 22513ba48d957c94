/*
 * Tracks which TPV cash register is active on this workstation and switches it on or off. The
 * active register code lives in the global variable wc_cajatpv. Activating or deactivating
 * updates, in order, that variable, the cached field, the per-register dictionaries, the [CAJATPV]
 * config entry and the desktop widgets. Before activating, _ObtenerImpresoraTPV resolves the
 * register's printers, either from the terminal record or from the CAJAS table. A missing ticket
 * printer makes the user choose between opening the register's configuration form and cancelling.
 * _Show opens the selection form and passes this instance to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.usuario;
using brinoria.objetos;
using brinoria.reports;
using brinoria.ewbase;
using brinoria.tpv.Forms;
using brinoria.@global;
using brinoria.images;

namespace brinoria.tpv
{
    public class ActivarCaja
    {
        public enum Estados : int
        {
            Activada,
            Desactivada
        }

        /// <summary>
        /// Starts as Desactivada; only the constructor moves it to Activada. _Activar and
        /// _Desactivar change _cCajaActiva but not this field, so _Estado reflects the value read
        /// at construction.
        /// </summary>
        private Estados _eEstado = Estados.Desactivada;
        private string _cError_Message = "";
        private string _cCajaActiva = "";

        private bool _bPermitirDesactivar = true;

        public ActivarCaja()
        {
            // Convert.ToString turns a null global into "", which the check below treats as no
            // active register.
            _cCajaActiva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
            // "NO" is the marker _Desactivar writes to the config file; here it is compared
            // case-insensitively through ToUpper.
            if (!string.IsNullOrWhiteSpace(_cCajaActiva) && _cCajaActiva.ToUpper() != "NO")
            {
                _eEstado = Estados.Activada;
            }
        }

        public Estados _Estado
        {
            get
            {
                return _eEstado;
            }
        }

        public string _Error_Message
        {
            get
            {
                return _cError_Message;
            }
            set
            {
                this._cError_Message = value;
            }
        }

        public string _CajaActiva
        {
            get
            {
                return _cCajaActiva;
            }
        }

        public bool _PermitirDesactivar
        {
            get
            {
                return _bPermitirDesactivar;
            }
            set
            {
                _bPermitirDesactivar = value;
            }

        }

        /// <summary>
        /// Returns true without doing anything when tcCaja is already the active register. It
        /// returns false only when the user cancels the missing-printer prompt.
        /// </summary>
        public bool _Activar(string tcCaja)
        {
            bool lContinuar = true;
            string lcMensajeEx = "";
            string lcImpresoraTipo = "";
            List<string> laImpresorasInexistentes = new List<string>();

            if (_cCajaActiva != tcCaja)
            {
                // The default branch of _ObtenerImpresoraTPV returns "0" for a blank code, so
                // blank configuration converts to 0. A non-numeric value makes Convert.ToInt16
                // throw FormatException.
                short lnPdisplay = Convert.ToInt16(this._ObtenerImpresoraTPV("CODIGO", "PDISPLAY", tcCaja));
                int lnConexionCajon = Convert.ToInt16(this._ObtenerImpresoraTPV("CODIGO", "PCAJA", tcCaja));

                string lcNombreDriverImprTickets = this._ObtenerImpresoraTPV("NOMBRELOCAL", "IMPRESORA", tcCaja);
                if (string.IsNullOrWhiteSpace(lcNombreDriverImprTickets))
                {
                    laImpresorasInexistentes.Add("una impresora tickets");
                }

                string lcNombreDriverImprNormal = this._ObtenerImpresoraTPV("NOMBRELOCAL", "IMPRESORA2", tcCaja);
                if (string.IsNullOrWhiteSpace(lcNombreDriverImprNormal))
                {
                    laImpresorasInexistentes.Add("una impresora normal");
                }

                // The display printer name is required only when the display connection code is 1;
                // the cash drawer below follows the same rule.
                if (lnPdisplay == 1)
                {
                    string lcNombreDriverDisplay = this._ObtenerImpresoraTPV("NOMBRELOCAL", "NOMPDISP", tcCaja);
                    if (string.IsNullOrWhiteSpace(lcNombreDriverDisplay))
                    {
                        laImpresorasInexistentes.Add("una impresora definida en conexión display");
                    }
                }

                if (lnConexionCajon == 1)
                {
                    string lcNombreDriverPQCajon = this._ObtenerImpresoraTPV("NOMBRELOCAL", "NOMPCAJA", tcCaja);
                    if (string.IsNullOrWhiteSpace(lcNombreDriverPQCajon))
                    {
                        laImpresorasInexistentes.Add("una impresora definida en conexión cajón");
                    }
                }

                // The message is built only when the ticket printer is missing. If only the
                // normal, display or drawer printer is missing, the list is filled but nothing is
                // shown and activation goes ahead.
                if (string.IsNullOrWhiteSpace(lcNombreDriverImprTickets))
                {
                    // Example: with only the ticket printer missing, the text reads "una impresora
                    // tickets configurada". With the ticket and normal printers missing, it reads
                    // "una impresora tickets y una impresora normal configuradas".
                    if (laImpresorasInexistentes.Count > 1)
                    {
                        if (laImpresorasInexistentes.Count > 2)
                        {
                            // The lookahead matches only the comma with no further comma after it,
                            // so "A, B, C" becomes "A, B y C".
                            lcImpresoraTipo = Regex.Replace(string.Join(", ", laImpresorasInexistentes), @",\s*(?=[^,]*$)", " y ");
                        }
                        else
                        {
                            lcImpresoraTipo = string.Join(" y ", laImpresorasInexistentes);
                        }
                    }
                    else
                    {
                        lcImpresoraTipo = laImpresorasInexistentes.First();
                    }

                    lcMensajeEx = "Para poder abrir un perfil de venta de TPV es necesario tener " + lcImpresoraTipo + " configurada" + (laImpresorasInexistentes.Count > 1 ? "s" : "") + " en la caja de venta. " + System.Environment.NewLine + System.Environment.NewLine + " Pulse Aceptar para configurar las impresoras en la caja de venta.";
                }

                if (!string.IsNullOrWhiteSpace(lcMensajeEx))
                {
                    // Button2 makes Cancelar the default, so pressing Enter cancels.
                    DialogResult loRes = FUNCTIONS._MessageBox(lcMensajeEx, "Activar caja", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, new Dictionary<eBotonesMessagebox, string>
                    {
                        { eBotonesMessagebox.Yes, "Aceptar" },
                        { eBotonesMessagebox.No, "Cancelar" }
                    });

                    // After the configuration form closes, activation continues without checking
                    // the printers again, whatever the user did in the form.
                    if (loRes == DialogResult.Yes)
                    {
                        lContinuar = true;
                        new CajaVenta(tcCaja)
                        {
                            _ActivandoCaja = true,
                            _Estado = ewMante._EstadosMantenimiento.EditandoRegistro,
                            _ForzarShowDialog = true
                        }._Show();
                    }
                    else
                    {
                        // Cancelling leaves the global variable, the config file and the active
                        // register unchanged.
                        lContinuar = false;
                        return lContinuar;
                    }
                }

                if (lContinuar)
                {
                    // Order kept: the global is set first, then the cache. The dictionaries are
                    // then loaded for the new register, the config entry is persisted and the
                    // widgets are refreshed last, so they see the new state.
                    EW_GLOBAL._SetVariable("wc_cajatpv", tcCaja);
                    _cCajaActiva = tcCaja;
                    brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargarVarCajaTpv(tcCaja);
                    FUNCTIONS._GuardarConfigIni("[CAJATPV]", tcCaja);
                    _RefreshWidgets();
                }
            }
            return lContinuar;
        }

        public bool _Desactivar()
        {
            bool lContinuar = true;
            _TiposAccesosPantalla eAcceso;

            // Unlike the constructor, this value is trimmed and compared case-sensitively, so a
            // lowercase "no" counts as an active register here.
            string lcCajaActiva = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim();
            if (!string.IsNullOrWhiteSpace(lcCajaActiva) && lcCajaActiva != "NO")
            {
                // Only full access may deactivate; a lapsed subscription gets its own message.
                // Either denial returns false with nothing changed.
                eAcceso = Usuario._This._Acceso("ACTIV_TPV", false);
                if (eAcceso == _TiposAccesosPantalla.BajaSuscripcion)
                {
                    FUNCTIONS._MessageBox("ACCESO DENEGADO a la función 'Desactivar caja', el módulo de TPV está de baja de suscripción.", "Desactivar caja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (eAcceso != _TiposAccesosPantalla.Completo)
                {
                    FUNCTIONS._MessageBox("ACCESO DENEGADO a la función 'Desactivar caja'." + System.Environment.NewLine + "Si desea acceder a este modulo consulte con su supervisor", "Desactivar caja", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The global and the cache are cleared to "", while the config file stores "NO".
                // The constructor and the check above treat both as inactive.
                EW_GLOBAL._SetVariable("wc_cajatpv", "");
                _cCajaActiva = "";
                brinoria.functions.Clases.DiccionariosLoader.DiccionariosLoader.CargarVarCajaTpv("");
                FUNCTIONS._GuardarConfigIni("[CAJATPV]", "NO");
                _RefreshWidgets();
            }

            // Also true when no register was active, since nothing needed doing.
            return lContinuar;
        }

        public void _Show()
        {
            frmActivarCaja loForm = new frmActivarCaja(this);
            loForm._ShowDialog();
        }

        /// <summary>
        /// tcCampo selects the result: "NOMBRE" gives the printer name, "NOMBRELOCAL" the installed
        /// printer name, and anything else the stored code. tcTipoImpresora names the printer slot.
        /// An empty tcCaja means the currently active register.
        /// </summary>
        public string _ObtenerImpresoraTPV(string tcCampo, string tcTipoImpresora, string tcCaja = "")
        {
            string lcCodigoImpresora = "";
            string lcNombre = "";
            string lcValor = "";

            Clases.Terminal loTerminal = new Clases.Terminal();
            // A terminal record with HERCONFTPV false uses its own printer fields. Otherwise the
            // settings come from the register's row in CAJAS.
            if (loTerminal._ExisteRegistro && !System.Convert.ToBoolean(loTerminal._Campo("HERCONFTPV")))
            {
                // Only these five slots are mapped in the terminal branch. Other slots, such as
                // NOMPDISP or NOMPCAJA, leave both code and name empty.
                switch (tcTipoImpresora)
                {
                    case "IMPRESORA":
                        lcCodigoImpresora = System.Convert.ToString(loTerminal._Campo("IMPTICK"));
                        if (tcCampo.StartsWith("NOMBRE"))
                        {
                            lcNombre = System.Convert.ToString(DB.SQLValor("IMPRESOR", "CODIGO", lcCodigoImpresora, "NOMBRE", "TPV"));
                        }
                        break;
                    case "IMPRESORA2":
                        lcCodigoImpresora = System.Convert.ToString(loTerminal._Campo("IMPNORM"));
                        if (tcCampo.StartsWith("NOMBRE"))
                        {
                            lcNombre = System.Convert.ToString(DB.SQLValor("IMPRESOR", "CODIGO", lcCodigoImpresora, "NOMBRE", "TPV"));
                        }
                        break;
                    case "IMP_COCI":
                        lcCodigoImpresora = System.Convert.ToString(loTerminal._Campo("IMP_COCI"));
                        if (tcCampo.StartsWith("NOMBRE"))
                        {
                            lcNombre = System.Convert.ToString(DB.SQLValor("IMPRESOR", "CODIGO", lcCodigoImpresora, "NOMBRE", "TPV"));
                        }
                        break;

                    case "PDISPLAY":
                        // Display and drawer connection codes are plain values, so code and name
                        // are the same and no IMPRESOR lookup is made.
                        lcCodigoImpresora = lcNombre = System.Convert.ToString(loTerminal._Campo("PDISPLAY"));
                        break;

                    case "PCAJA":
                        lcCodigoImpresora = lcNombre = System.Convert.ToString(loTerminal._Campo("PCAJA"));
                        break;
                }
            }
            else
            {
                string lcCaja = tcCaja;
                if (string.IsNullOrWhiteSpace(lcCaja))
                {
                    lcCaja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim();
                }

                // tcTipoImpresora is used as the CAJAS column to read, so the slot name must match
                // a column in that table.
                lcCodigoImpresora = lcNombre = Convert.ToString(DB.SQLValor("CAJAS", "CODIGO", lcCaja, tcTipoImpresora, "TPV")).Trim();

                // For NOMPDISP and NOMPCAJA, the CAJAS value is kept as the name instead of being
                // looked up in IMPRESOR as a printer code.
                if (tcCampo.StartsWith("NOMBRE") && tcTipoImpresora != "NOMPDISP" && tcTipoImpresora != "NOMPCAJA")
                {
                    lcNombre = Convert.ToString(DB.SQLValor("IMPRESOR", "CODIGO", lcCodigoImpresora, "NOMBRE", "TPV"));
                }
            }

            lcNombre = lcNombre.Trim();

            switch (tcCampo)
            {
                case "NOMBRE":
                    lcValor = lcNombre;
                    break;
                case "NOMBRELOCAL":
                    {
                        Impresora lo_pNombreLocal = new Impresora()
                        {
                            _Codigo = lcCodigoImpresora
                        };
                        // If the printer has no local name, the shared name is used. The result is
                        // then mapped to the name the printer is installed under, or left empty.
                        lcValor = lo_pNombreLocal._Nombre_Local;
                        if (string.IsNullOrEmpty(lcValor))
                        {
                            lcValor = lcNombre;
                        }
                        if (string.IsNullOrWhiteSpace(lcValor))
                        {
                            break;
                        }
                        else
                        {
                            lcValor = FUNCTIONS._GetPrinterDriver(lcValor);
                            break;
                        }
                    }
                default:
                    {
                        // A blank code becomes "0" so callers can convert it straight to a number,
                        // as _Activar does for PDISPLAY and PCAJA.
                        if (string.IsNullOrWhiteSpace(lcCodigoImpresora))
                        {
                            lcCodigoImpresora = "0";
                        }
                        lcValor = lcCodigoImpresora;
                        break;
                    }
            }
            return lcValor;
        }

        /// <summary>
        /// Does nothing when no desktop controller has been stored in the globals.
        /// </summary>
        private void _RefreshWidgets()
        {
            ControladorDesktop loControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (loControlador != null)
            {
                loControlador._RefreshDesktop();
            }
        }
    }
}
