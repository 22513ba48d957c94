using CallaBex.S50.Addons;
using brinoria.articulo;
using brinoria.botones;
using brinoria.cliente.Forms;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, INotifyPropertyChanged, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {
        private void inicializarConstructor(string tcCodigo = "")
        {
            _lcMonedaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            _Clave = "CODIGO";
            //Para el cliente reemplazamos DATABASE: CLIENTES TABLE: CLIENTES, por DATABASE: GESTION TABLE CLIENTES
            _DataBase = "GESTION";
            _Tabla = "CLIENTES";
            _Pantalla = "CLIENTES";
            _FormManteBaseType = typeof(frmClientes);
            _Browser_Titulo = "Selección de clientes";
            _BrowserButtonType = typeof(btBrowCliente);

            _Codigo = tcCodigo;

            // Guardamos para poder utilizarlo en posteriores consultas
            if (_Torbetro)
            {
                // No siempre se recibe este parámetro de conf_erp.
                _Torbetro_Tipo =
                    EW_GLOBAL._GetConfigERP("tipoclipro").ToString().ToUpper();
                _Torbetro_Long =
                    Convert.ToInt32(EW_GLOBAL._GetConfigERP("longclipro"));
                _Torbetro_Prefijo =
                    ObtenerPrefijoERP();
                _Torbetro_Prefijo_Conta =
                    EW_GLOBAL._GetConfigERP("Prefijo_CtaCliente")
                    .ToString().ToUpper().Trim();
                if (string.IsNullOrEmpty(_Torbetro_Prefijo_Conta))
                    _Torbetro_Prefijo_Conta = "430";

                // Informamos los valores de configuración de longitud de cuenta.
                _Torbetro_configerp_longclipro =
                    Convert.ToInt32(EW_GLOBAL._GetConfigERP("longitudclipro"));
                _Torbetro_configerp_long_cta_neta =
                    Convert.ToInt32(EW_GLOBAL._GetConfigERP("LongitudCodigoCuentaNic")) -
                    _Torbetro_Prefijo_Conta.Length;
                _Torbetro_configerp_long_cta_total =
                    Convert.ToInt32(EW_GLOBAL._GetConfigERP("LongitudCodigoCuentaNic"));
            }
        }

        /// <summary> Recibe el número de impagos del cliente, devuelve true si existe la columna Impago en PREVI_CL </summary>
        private bool getImpagos(out int tnNumeroImagos, out DateTime? tdFechaImpagos)
        {
            var lcClienteCodigo = _Codigo;
            tnNumeroImagos = 0;
            tdFechaImpagos = null;

            if (!string.IsNullOrWhiteSpace(lcClienteCodigo))
            {
                DataTable ldtDatatable = new DataTable();
                DB.SQLExec("select COUNT(*) as total, MAX(vencim) as fecha " +
                    " from " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " where empresa= " + DB.SQLString(_lcEmpresaActiva) + "" +
                    " and impago='S' and impagado>0 and CLIENTE = " + DB.SQLString(lcClienteCodigo) + "" +
                    " group by CLIENTE ", ref ldtDatatable);

                if (ldtDatatable != null && ldtDatatable.Rows.Count > 0 && !string.IsNullOrWhiteSpace(ldtDatatable.Rows[0]["total"].ToString()))
                {
                    tnNumeroImagos = Convert.ToInt32(ldtDatatable.Rows[0]["total"]);
                    tdFechaImpagos = Convert.ToDateTime(ldtDatatable.Rows[0]["fecha"]);
                    FUNCTIONS._DisposeDatatable(ldtDatatable);
                    return true;
                }
                FUNCTIONS._DisposeDatatable(ldtDatatable);
            }
            return false;
        }

        /// <summary>
        /// Finds the next free customer code and, when _Torbetro is set, the next free ERP account
        /// code. Returns false and sets _Error_Message when no code is found; on success tcCliEW
        /// holds the new code and tcCliERP the ERP code padded to 15 characters.
        /// </summary>
        private bool obtenerSiguienteCodigo(ref string tcCliEW, ref string tcCliERP)
        {
            var lnNumIntentos = 0;
            var lnPuedeSerNumero = 0L;
            var lnLongitud = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            var lcCliERP = "";
            // Only the first three characters of wc_cliente are used as the prefix. Substring
            // throws when the trimmed value is shorter than three characters.
            var lcPrefCliEW = EW_GLOBAL._GetVariable("wc_cliente").ToString().Trim().Substring(0, 3);
            var llObtenido = false;
            var ldt = new DataTable();

            //Se obtiene el cliente Máximo de clientes que empiece por el Prefijo configurado para clientes.
            //Aunque actualmente en Sage van a devolver todos los mismos clientes.
            if (DB.SQLExec(string.Concat("SELECT MAX(codigo) as claveEw FROM ",
                DB.SQLDatabase("clientes"),
                " WHERE codigo LIKE ", DB.SQLString(lcPrefCliEW + "%")), ref ldt) && ldt.Rows.Count > 0)
            {
                tcCliEW = ldt.Rows[0]["claveEw"].ToString().Trim();
            }
            // With no existing code for the prefix, the search starts from the prefix padded with
            // zeros to wn_digitos. For example, prefix "430" with 8 digits gives "43000000", so
            // the first candidate is "43000001".
            if (string.IsNullOrWhiteSpace(tcCliEW))
            {
                tcCliEW = lcPrefCliEW.PadRight(lnLongitud, '0');
            }

            // The code must parse as a whole number because the next one is made by adding 1. A
            // code that contains letters ends the search with an error.
            if (!long.TryParse(Convert.ToString(tcCliEW), System.Globalization.NumberStyles.Any,
                System.Globalization.NumberFormatInfo.InvariantInfo, out lnPuedeSerNumero))
            {
                _Error_Message = "No ha sido posible convertir el código de cliente " + tcCliEW + " a número.";
                FUNCTIONS._DisposeDatatable(ldt);
                return false;
            }

            // Each try takes the maximum plus one. lnPuedeSerNumero is not advanced inside the
            // loop, so every try tests the same candidate.
            lnNumIntentos = 0;
            do
            {
                tcCliEW = (lnPuedeSerNumero + 1).ToString().Trim();
                // A candidate counts only if no customer already has it and it still starts with
                // the prefix. Adding 1 to "43099999" gives "43100000", which leaves the prefix and
                // is rejected.
                if (string.IsNullOrWhiteSpace(DB.SQLValor("CLIENTES", "CODIGO", tcCliEW, "CODIGO", "GESTION").ToString()) &&
                    tcCliEW.Length > 3 && tcCliEW.Substring(0, 3) == lcPrefCliEW)
                {
                    llObtenido = true;
                }
                else
                {
                    lnNumIntentos += 1;
                }
            } while (!llObtenido && lnNumIntentos < 5);

            if (!llObtenido)
            {
                _Error_Message = "Imposible obtener código de cliente.";
                FUNCTIONS._DisposeDatatable(ldt);
                return false;
            }
            else
            {
                if (_Torbetro)
                { //Se inicializan las variables Prefijos con la de E/W. De esta forma si son iguales no se realiza ninguna configuración adicional
                    var lcPrefijoEWNewCliERP = "";
                    var lcPrefijoErrror = "";

                    // The ERP code prefix depends on how the ERP code length compares with the
                    // account lengths. When the prefix cannot be built, its error message is
                    // passed on.
                    if (!obtenerPrefijoClienteErp(ref lcPrefijoEWNewCliERP, ref lcPrefijoErrror))
                    {
                        _Error_Message = lcPrefijoErrror;
                        FUNCTIONS._DisposeDatatable(ldt);
                        return false;
                    }

                    // The digits left for the number after the prefix. For example, longclipro 8
                    // with prefix "43" leaves 6.
                    var lnNumCaracteresNuevoCliERP = _Torbetro_configerp_longclipro - lcPrefijoEWNewCliERP.Length;

                    //Se obtiene la Cuenta Máximo de clientes que empiece por la Cuenta Contable Prefijada.
                    //Aunque actualmente en Sage van a devolver todos los mismos clientes.
                    if (DB.SQLExec(string.Concat(@"SELECT COALESCE(MAX(COALESCE(REPLICATE(' ',15-LEN(SUBSTRING(LTRIM(clienteerp),", (lcPrefijoEWNewCliERP.Length + 1).ToString(), @",15)))+ SUBSTRING(LTRIM(clienteerp), ", (lcPrefijoEWNewCliERP.Length + 1).ToString(), @",15),0)),0) as claveErp FROM ",
                        DB.SQLDatabase("clientes"),
                        " WHERE LTRIM(clienteerp) LIKE ",
                        DB.SQLString(lcPrefijoEWNewCliERP + "%")), ref ldt) && ldt.Rows.Count > 0)
                    {
                        tcCliERP = ldt.Rows[0]["claveErp"].ToString().Trim();
                    }

                    if (!long.TryParse(Convert.ToString(tcCliERP), System.Globalization.NumberStyles.Any,
                        System.Globalization.NumberFormatInfo.InvariantInfo, out lnPuedeSerNumero))
                    {
                        _Error_Message = "No ha sido posible convertir el código de cliente " + tcCliERP + " a número.";
                        FUNCTIONS._DisposeDatatable(ldt);
                        return false;
                    }

                    lnNumIntentos = 0;
                    do
                    {
                        lnPuedeSerNumero += 1;
                        // The number must stay below all nines for the available width. With 6
                        // digits, 999999 is already rejected, so the highest code used is 999998.
                        if (lnPuedeSerNumero >= Convert.ToInt64(new string('9', lnNumCaracteresNuevoCliERP)))
                        {
                            _Error_Message = "No ha sido obtener código de cliente automático.";
                            FUNCTIONS._DisposeDatatable(ldt);
                            return false;
                        }
                        else
                        {
                            tcCliERP = lnPuedeSerNumero.ToString().Trim();

                            var lcCodigosInt = "";
                            // Zero-pads the number to the available width. For example, 42 with
                            // width 6 gives "000042" and, with prefix "43", the code "43000042".
                            lcCodigosInt = lnPuedeSerNumero.ToString("D" + lnNumCaracteresNuevoCliERP);
                            // CLIENTEERP is compared as a 15-character, space-padded value, so the
                            // candidate is built the same way.
                            lcCliERP = (lcPrefijoEWNewCliERP + lcCodigosInt.Trim()).PadRight(15, ' ');

                            if (string.IsNullOrWhiteSpace(DB.SQLValor("CLIENTES", "CLIENTEERP", lcCliERP, "CODIGO", "GESTION").ToString()))
                            {
                                llObtenido = true;
                            }
                            else
                            {
                                lnNumIntentos += 1;
                            }
                        }
                    } while (!llObtenido && lnNumIntentos < 5);

                    if (llObtenido)
                    {
                        // Only a free code is handed back. Otherwise tcCliERP keeps the last tried
                        // number without its prefix, and the method returns false.
                        tcCliERP = lcCliERP;
                    }
                }
            }
            // The table is disposed on every exit path, including the early returns above.
            FUNCTIONS._DisposeDatatable(ldt);
            return llObtenido;
        }

        /// <summary>
        /// Builds the ERP code prefix from the account length settings. There are three cases. If
        /// the ERP code fits in the net account length, the ERP prefix alone is used. If it is
        /// shorter than the full account length, the rightmost part of the account prefix that does
        /// not fit is placed before the ERP prefix. If it is as long or longer, the account prefix,
        /// zeros and the ERP prefix are used.
        /// </summary>
        private bool obtenerPrefijoClienteErp(ref string tcPrefijo, ref string tcError)
        {
            var llPrefijoObtenido = false;
            //Prefijo EW o (Prefijo EW y Prefijo Cuenta Contable) o (Prefijo Cuenta Contable) Se inician con la que tenga mayor prioridad
            if (_Torbetro_configerp_longclipro <= _Torbetro_configerp_long_cta_neta)
            {
                tcPrefijo = _Torbetro_Prefijo.Trim();
                llPrefijoObtenido = true;
            }
            else
            {
                if (_Torbetro_configerp_long_cta_total > _Torbetro_configerp_longclipro)
                {
                    var lnPrefijoLen = _Torbetro_Prefijo_Conta.Trim().Length;
                    // Worked example: an account length of 9 and longclipro 7 give a net length of
                    // 2. With account prefix "430", the reversed prefix is "034". Taking from
                    // position 2 gives "4"; reversed back, this is "4", so the result is "4" + ERP
                    // prefix.
                    var lnLongitudNeto = _Torbetro_configerp_long_cta_total - _Torbetro_configerp_longclipro;
                    // When the excess length is not shorter than the account prefix, nothing can
                    // be taken from the prefix and the method fails.
                    if (lnLongitudNeto < _Torbetro_Prefijo_Conta.Trim().Length)
                    {

                        //El prefijo que se puede tomar de la cuenta contable se tiene que tomar de derecha a izquierda.
                        var lcPrefijoConta = new string(_Torbetro_Prefijo_Conta.Trim().ToCharArray().Reverse().ToArray());
                        tcPrefijo = lcPrefijoConta.Substring(lnLongitudNeto, (lnPrefijoLen - lnLongitudNeto));

                        //En el caso de tomar un prefijo de la cuenta contable, se añaden a la derecha, si es que se ha tomado y el prefijo de ERP:

                        tcPrefijo = new string(tcPrefijo.ToCharArray().Reverse().ToArray()) + _Torbetro_Prefijo.Trim();

                        llPrefijoObtenido = true;
                    }
                    else
                    {
                        tcError = "No se ha podido obtener el prefijo. ";
                        return false;
                    }
                }
                //Se coge sólo los caractéres 0
                if (_Torbetro_configerp_longclipro >= _Torbetro_configerp_long_cta_total)
                {
                    var lnLongitudNeto = _Torbetro_configerp_longclipro - _Torbetro_configerp_long_cta_total;
                    tcPrefijo = _Torbetro_Prefijo_Conta.Trim() + new string('0', lnLongitudNeto) + _Torbetro_Prefijo.Trim();
                    llPrefijoObtenido = true;
                }
            }
            if (!llPrefijoObtenido)
            {
                tcError = "No se ha podido obtener el prefijo. ";
            }
            return llPrefijoObtenido;
        }

        /// <summary>
        /// Comprueba que el cliente nacional y el código de país del cliente concuerden.
        /// </summary>
        private bool ComprobarPais(ref string tcMensaje)
        {
            var llCorrecto = true;
            bool llCorrectoBBDD = false;
            string lcPaisEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_emppais"));
            string lcPais = this._Pais;

            // An empty country is rejected only for community and extra-community types. A
            // national customer with no country goes on to the checks below.
            if (string.IsNullOrWhiteSpace(lcPais))
            {
                if(this._TipoCliente == TipoCliente.Comunitario)
                {
                    tcMensaje =
                        "!Atención! No ha declarado el código de país del cliente, en cambio, el tipo de cliente clasificado es comunitario.";
                    llCorrecto = false;
                    return llCorrecto;
                }
                else if(this._TipoCliente == TipoCliente.Extracomunitario)
                {
                    tcMensaje =
                        "!Atención! No ha declarado el código de país del cliente, en cambio, el tipo de cliente clasificado es extracomunitario.";
                    llCorrecto = false;
                    return llCorrecto;
                }
            }
            // Convert.ToBoolean throws if SQLValor returns a value that cannot be converted to a
            // boolean.
            llCorrectoBBDD  = Convert.ToBoolean(DB.SQLValor("paises", "codigo", lcPais, "cee", "comunes"));

            if (lcPais != lcPaisEmpresa)
            {
                if (this._TipoCliente == TipoCliente.Nacional)
                {
                    if (llCorrectoBBDD)
                    {
                        tcMensaje =
                            "!Atención! El código de país del cliente indica que no es nacional, en cambio, el tipo de cliente clasificado es nacional.";
                        llCorrecto = false;
                    }
                }
                // Each check below overwrites tcMensaje, so only the last mismatch found is
                // reported.
                if(this._TipoCliente == TipoCliente.Comunitario && !llCorrectoBBDD)
                {
                    tcMensaje =
                        "!Atención! El código de país del cliente indica que no es comunitario, en cambio, el tipo de cliente clasificado es comunitario.";
                    llCorrecto = false;
                }
                if(this._TipoCliente == TipoCliente.Extracomunitario)
                {
                    if (llCorrectoBBDD)
                    {
                        tcMensaje =
                            "!Atención! El código de país del cliente indica que es comunitario, en cambio, el tipo de cliente clasificado es extracomunitario.";
                        llCorrecto = false;
                    }
                }
            }
            else
            {
                if(this._TipoCliente == TipoCliente.Comunitario)
                {
                    tcMensaje =
                        "!Atención! El código de país del cliente indica que es nacional, en cambio, el tipo de cliente clasificado es comunitario.";
                    llCorrecto = false;
                }
                if(this._TipoCliente == TipoCliente.Extracomunitario)
                {
                    tcMensaje =
                        "!Atención! El código de país del cliente indica que es nacional, en cambio, el tipo de cliente clasificado es extracomunitario.";
                    llCorrecto = false;
                }
            }
            return llCorrecto;
        }

        /// <summary>
        /// Electronic invoices by email need at least one address. The checks go in order: the
        /// customer email, then the billing email, then any contact's email. The message is set
        /// only when all three are empty.
        /// </summary>
        private void ComprobarEmailEF(ref string tcMensajeError)
        {
            if(this._EF_EnviarPorEmail)
            {
                bool tExistenEmails = !string.IsNullOrWhiteSpace(this._Email);
                if(!tExistenEmails)
                {
                    tExistenEmails = !string.IsNullOrWhiteSpace(this._EmailFacturacion);
                }
                if(!tExistenEmails && _oContacTelefs != null)
                {
                    var lEmailContactos = _oContacTelefs._Items.Where(c => !string.IsNullOrWhiteSpace(c._Email));
                    tExistenEmails = lEmailContactos != null && lEmailContactos.Count() > 0;
                }

                if(!tExistenEmails)
                {
                    tcMensajeError = "Para poder enviar factura electrónica por Email, debe informar Email factura en el cliente en la pestaña Facturación de la pestaña Condiciones.";
                }
            }
        }

        /// <summary>
        /// Es la cuenta contable que contiene el codigo de cliente erp (cuenta contable de cliente).
        /// Cuenta contable formada por los prefijos de E/W, Prefijo de cuenta contable de cliente.
        /// </summary>
        private string ObtenerCuentaContableErp()
        {
            var tcMaestroErp = _ClienteERP.Trim();
            //Caso1: Longitud de los códigos de clientes de ERP es menor que la de las CCC de los clientes,las letras del prefijo serán los de la cuenta contable.
            if (_Torbetro_configerp_longclipro <= _Torbetro_configerp_long_cta_neta)
            {
                return _Torbetro_Prefijo_Conta + tcMaestroErp.Trim().PadLeft(_Torbetro_configerp_long_cta_neta, '0');
            }

            // This condition is always true once case 1 has been ruled out, so only the prefix
            // result decides between the account code and an empty string.
            if (_Torbetro_configerp_long_cta_total > _Torbetro_configerp_longclipro || _Torbetro_configerp_longclipro >= _Torbetro_configerp_long_cta_total)
            {
                var lcPrefijo = "";
                var lcError = "";
                if (obtenerPrefijoClienteErp(ref lcPrefijo, ref lcError))
                {
                    //Se quita del código de cliente erp la parte que corresponde al prefijo obtenido.
                    return _Torbetro_Prefijo_Conta + _Torbetro_Prefijo + new string(tcMaestroErp.ToCharArray().Skip(lcPrefijo.Length).ToArray());
                }
            }
            return "";
        }

        /// <summary>
        /// The ERP prefix is the text of the seventh "string" element in the company's ENLACE_ERP
        /// XML. It is empty if there are fewer than seven elements or no row is found; in that case
        /// _Error_Message is also set.
        /// </summary>
        private string ObtenerPrefijoERP()
        {
            var tcPrefijoTorbetroCliente = "";
            string lcEnlaceERP = "";
            lcEnlaceERP = DB.SQLValor("ENLACE_ERP", "EMPRESA", _lcEmpresaActiva, "VALDEFECTO", "TPV").ToString();
            // Hay que comprobar si ENLACE_ERP no tiene datos
            if (string.IsNullOrWhiteSpace(lcEnlaceERP))
            {
                _Error_Message =
                    "No se han encontrado datos para la empresa " + _lcEmpresaActiva + " en la tabla ENLACE_ERP. " +
                    Environment.NewLine + "Contacte con el servicio técnico. ";
                return "";
            }
            var xdXmlDOM = new XmlDocument() { PreserveWhitespace = true };
            // LoadXml throws if the stored value is not well-formed XML.
            xdXmlDOM.LoadXml(lcEnlaceERP);
            var nodeList = xdXmlDOM.GetElementsByTagName("string");
            // nodeList.Count > 5 still allows exactly six nodes. In that case nodeList[6] is null,
            // which the null check covers.
            if (nodeList.Count > 5 && nodeList[6] != null)
            {
                tcPrefijoTorbetroCliente = nodeList[6].InnerText.Trim();
            }
            return tcPrefijoTorbetroCliente;
        }

        /// <summary> Comprueba que la Divisa sea la por Defecto, cuando esté marcada la casilla RECC</summary>
        private bool ValidacionRECC(string tcCodigoDivisa)
        {
            if (this._RECC && tcCodigoDivisa != _lcMonedaDefecto)
            {
                _Error_Message =
                    "Con la casilla RECC marcada, no se puede informar una divisa diferente de la divisa por defecto de la empresa.";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true only for an existing customer whose currency really changes while it has
        /// quotas, so that the quotas need reconfiguring. New customers, and changes between empty
        /// and the company currency in either direction, count as no change.
        /// </summary>
        private bool ExistenCuotasDistintaDivisa(string tcNuevoCodigoDivisa, string tcOldCodigoDivisa)
        {
            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                //Es un alta, ya gestionado el alta de cuota y no se hará nada al reconfigurar la divisa.
                return false;
            }
            //Las dos vacias no hay que reconfigurar.
            if (string.IsNullOrWhiteSpace(tcNuevoCodigoDivisa) && string.IsNullOrWhiteSpace(tcOldCodigoDivisa))
            {
                return false;
            }
            //Si la nueva divisa es la moneda de empresa
            if (string.IsNullOrWhiteSpace(tcOldCodigoDivisa) && Divisa._EsDivisaEmpresa(tcNuevoCodigoDivisa))
            {
                return false;
            }
            //Si la antigua divisa era la moneda de empresa
            if (string.IsNullOrWhiteSpace(tcNuevoCodigoDivisa) && Divisa._EsDivisaEmpresa(tcOldCodigoDivisa))
            {
                return false;
            }
            //Si las dos son la moneda de empresa
            if (Divisa._EsDivisaEmpresa(tcNuevoCodigoDivisa) && Divisa._EsDivisaEmpresa(tcOldCodigoDivisa))
            {
                return false;
            }

            else if (string.Compare(tcNuevoCodigoDivisa, tcOldCodigoDivisa) == 0)
            {
                return false;
            }

            if (Cuotas._ExistenCuotas(this._Codigo))
            {
                return true;
            }
            return false;
        }

        private void ReconfigurarCuotas(string tcDivisa)
        {
            this._TRelCuotas.ReconfigurarDivisaGidCuotas(tcDivisa);
        }

        /// <summary>
        /// Valida la posibilidad de activar o desactivar la casilla de aplicar punto verde.
        /// Y muestra los mensajes, sea true o false lo recibido desde funcionalidad, ya que el mensaje no depende de éste
        /// parámetro enviado desde la funcionalidad sino del estado del check cuando hemos entrado en la ficha.
        /// </summary>
        private void ValidacionPVerde()
        {
            // Only acts when green-point is enabled and the company country is known. It either
            // clears the "no apply" flag for a national customer in the company currency, or sets
            // it for a foreign one. It leaves an explanation in _Info_Message.
            if (this._lPVerde)
            {
                if (!string.IsNullOrWhiteSpace(this._cEmpPais))
                {
                    string tcMensaje;
                    //Caso 1: '(La empresa tiene activada la opción de Trabajar con punto verde -> en configuración del interfaz o en el Administrador-, el cliente se ha definido como nacional y¿ no tiene activado Aplicar artículos de la LIEP?. 
                    //Se desmarcará la casilla de Aplicar Artículos de la LEIP.'
                    string lctMensaje = "No aplicar " + EW_GLOBAL._Empresa._TituloImpuestoArticulo.Trim().ToLower();
                    if (this._NoApli_Impuesto_Artic && 
                        this._Pais == this._cEmpPais && 
                        this._Moneda == this._lcMonedaDefecto &&
                        this._TipoCliente == TipoCliente.Nacional)
                    {
                        tcMensaje = "La empresa tiene activada la opción de 'Trabajar con punto verde'." + Environment.NewLine + Environment.NewLine +
                                    "El cliente se ha definido como nacional y tiene activado '" + lctMensaje + "'." + Environment.NewLine + Environment.NewLine +
                                    "Se desmarcará la casilla de '" + lctMensaje + "'.";
                        _Info_Message = tcMensaje;
                        this._NoApli_Impuesto_Artic = false;
                        return;

                    }
                    else
                    {
                        //Caso 2: La empresa desea vender artículos" punto verde, y el cliente en vez de ser de empresa, 
                        //o es de fuera de España o de fuera de la moneda de la empresa
                        if (!this._NoApli_Impuesto_Artic)
                        {
                            if (this._Pais != this._cEmpPais || this._Moneda != this._lcMonedaDefecto)
                            {
                                //No se asegura si el bit va a ser checeado o no debido a la situación.
                                tcMensaje = "La empresa tiene activada la opción de 'Trabajar con punto verde'." + Environment.NewLine + Environment.NewLine +
                                    "El cliente se ha definido como no nacional y no tiene activado '" + lctMensaje + "'." + Environment.NewLine + Environment.NewLine +
                                    "Se marcará la casilla de '" + lctMensaje + "'.";
                                _Info_Message = tcMensaje;
                                this._NoApli_Impuesto_Artic = true;
                                return;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Valida la posibilidad de modificar la config de punto verde de Nacional y divisa comunitaria alterables.
        /// </summary>
        /// <param name="tlBloquearOperacion">El mensaje de error es bloqueante</param>
        private bool ValidacionPVerde(string tcCodigoDivisa, bool tlNoAplicarPVerde, bool tlBloquearOperacion)
        {
            // With tlBloquearOperacion the method refuses the change. Without it the method
            // corrects _NoApli_Impuesto_Artic itself and only informs. An empty currency counts as
            // the company currency.
            if (!this._lPVerde)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(tcCodigoDivisa))
            {
                tcCodigoDivisa = _lcMonedaDefecto;
            }
            var lcMensaje = string.Empty;
            var lcTituloLeipPunto = EW_GLOBAL._Empresa._TituloImpuestoArticulo.Trim();
            string lctMensaje = "No aplicar " + lcTituloLeipPunto;

            // A national customer in a foreign currency cannot have the item tax applied.
            if (!tlNoAplicarPVerde && this.esClienteNacional() && tcCodigoDivisa != _lcMonedaDefecto)
            {
                lcMensaje = "La empresa tiene activada la opción de 'Trabajar con punto verde'." + Environment.NewLine + Environment.NewLine +
                                                        "En clientes nacionales con divisa diferente de la divisa de la empresa no se puede aplicar " + lcTituloLeipPunto + ".";
                if (tlBloquearOperacion)
                {
                    _Info_Message = lcMensaje;
                    return false;
                }
                else
                {
                    _Info_Message = lcMensaje;
                    this._NoApli_Impuesto_Artic = true;
                }
            }
            else
            {
                //Caso 2: El usuario desmarcar y NO permitir.
                if (!tlNoAplicarPVerde)
                {
                    if (!this.esClienteNacional() || tcCodigoDivisa != _lcMonedaDefecto)
                    {
                        if (!this.esClienteNacional()) lcMensaje = "No puede desmarcar la opción '" + lctMensaje + "' ya que el cliente no es nacional.";
                        else if (tcCodigoDivisa != _lcMonedaDefecto) lcMensaje = "No puede desmarcar la opción '" + lctMensaje + "' ya que la divisa del cliente es diferente a la de la empresa.";
                        _Info_Message = lcMensaje;
                        return false;
                    }
                }
                //Caso 3: Intenta marcar y se muestra el mensaje.
                if (!tlBloquearOperacion && this._NoApli_Impuesto_Artic && this._Pais == this._cEmpPais && tcCodigoDivisa == _lcMonedaDefecto && this.esClienteNacional())
                {
                    lcMensaje = "La empresa tiene activada la opción de 'Trabajar con punto verde'." + Environment.NewLine + Environment.NewLine +
                                "El cliente se ha definido como nacional, la misma divisa de la empresa y tiene activado '" + lctMensaje + "'." + Environment.NewLine + Environment.NewLine +
                                "Se desmarcará la casilla de '" + lctMensaje + ".";
                    _Info_Message = lcMensaje;
                    this._NoApli_Impuesto_Artic = false;
                }
            }
            return true;
        }

        /// <summary>
        /// Valida la línea de descuento del cliente.
        /// </summary>
        private bool ValidacionLineaDescuento(string tcCodigoLineaDescuento, bool tlBloquearOperacion)
        {
            // The check is skipped when the current discount line is empty, even if a different
            // code is passed in.
            if (string.IsNullOrWhiteSpace(this._LineaDescuento))
            {
                return true;
            }

            var llRetorno = AddonsController.Instance.Commands.ValidaLineaDescuentos(this, _lcEmpresaActiva, tcCodigoLineaDescuento, tlBloquearOperacion);
            //Comprobación sobre divisas.
            using (var loLineaDescuento = new LineaDescuento(tcCodigoLineaDescuento))
            {
                if (llRetorno)
                {
                    //Se comprueba sólo si el nuevo cliente tiene otra LineaDescuento.
                    var lcMoneda = string.IsNullOrWhiteSpace(this._Moneda) ? _lcMonedaDefecto : this._Moneda;
                    string lcMonedaEmpresa = EW_GLOBAL._Empresa._Moneda;
                    loLineaDescuento._Load();
                    // The line must have at least one discount in the customer currency (the
                    // default when empty) or the company currency.
                    if (!loLineaDescuento._Descuentos._Items.Where(loDto => loDto._Moneda == lcMoneda || loDto._Moneda == lcMonedaEmpresa).ToList().Any())
                    {
                        var lcErrorMsg = "La línea de descuento seleccionada no contiene ningún descuento con una divisa que se pueda aplicar a las ventas del cliente.";
                        if (tlBloquearOperacion)
                        {
                            _Error_Message = lcErrorMsg;
                            return false;
                        }
                        else
                            _Info_Message = lcErrorMsg;
                    }
                }
                // Reaching this point means the method returns the result of the add-on
                // validation when the operation is to be blocked, as the currency check does.
                return llRetorno || !tlBloquearOperacion;
            }
        }

        private bool validacionTarifaDescuentosSegmentados(bool tlBloquearOperacion)
        {
            // The check is skipped when there are no discount relations. The currencies are then
            // checked on _oDescuentos, not on _TRelDescuen.
            if (this._TRelDescuen._Items.Count == 0)
            {
                return true;
            }
            var lcMonedaTarifa = Tarifa._ObtenerDivisaTarifa(this._TarifaVenta);
            string lcMonedaEmpresa = EW_GLOBAL._Empresa._Moneda;
            // Every segmented discount must use the currency of the customer's tariff or the
            // company currency.
            if (this._oDescuentos._Items.Where(loDto => loDto._Moneda != lcMonedaTarifa && loDto._Moneda != lcMonedaEmpresa).ToList().Any())
            {
                var lcErrorMsg = "Los descuentos segmentados no pueden contener ningún registro para divisas que no correspondan a: " + Environment.NewLine + Environment.NewLine +
                        "La divisa de la tarifa del cliente. " + Environment.NewLine +
                        "La divisa de la empresa.";
                if (tlBloquearOperacion)
                {
                    _Error_Message = lcErrorMsg;
                    return false;
                }
                else
                    _Info_Message = lcErrorMsg;
            }

            return true;
        }

        private bool divisaSinRelacion(string tcCodigoDivisa)
        {
            tcCodigoDivisa = tcCodigoDivisa.Trim();
            return tcCodigoDivisa != Tarifa._ObtenerDivisaTarifa(this._TarifaVenta) && !Divisa._EsDivisaEmpresa(tcCodigoDivisa);
        }

        /// <summary>
        /// Valida que tenga relacionado el código de tarifa con alguna de las divisas: Divisa de la empresa o divisa del cliente.
        /// </summary>
        private bool validarTarifaValida(string tcDivisaCliente ,string tcCodigoTarifa, ref string tcMensajeValidacionTarifa, ref string tcInfoMessage)
        {
            if (string.IsNullOrWhiteSpace(tcCodigoTarifa))
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(tcDivisaCliente))
            {
                tcDivisaCliente = EW_GLOBAL._Empresa._Moneda;
            }

            //Se juzga la divisa del tipo_tarifa, para llevar a cabo la comprobación si coincide con la de la divisa del cliente o la divisa de la empresa.
            string lcDivisaTarifa = Tarifa._ObtenerDivisaTarifa(tcCodigoTarifa);

            if (Divisa._EsDivisaEmpresa(tcDivisaCliente))
            {
                if (!Divisa._EsDivisaEmpresa(lcDivisaTarifa))
                {
                    tcInfoMessage = "La divisa del cliente y la divisa de la tarifa son distintas. " + Environment.NewLine + Environment.NewLine +
                                        "Cuando se creen documentos para este cliente el precio de venta a aplicar se calculará a partir del cambio de la divisa de la tarifa de venta.";
                }

                return true;
            }
            if (Divisa._EsDivisaEmpresa(lcDivisaTarifa))
            {
                tcInfoMessage = "La divisa del cliente y la divisa de la tarifa son distintas. " + Environment.NewLine + Environment.NewLine +
                                    "Cuando se creen documentos para este cliente el precio de venta a aplicar se calculará a partir del cambio de la divisa del cliente.";
                return true;
            }
            if(tcDivisaCliente == lcDivisaTarifa)
            {
                return true;
            }

            tcMensajeValidacionTarifa = "La tarifa seleccionada tiene configuración de divisa incompatible con este cliente.";
            return false;

        }

        private bool esClienteNacional()
        {
            return TipoCliente.Nacional == this._TipoCliente;
        }

        public override string _Obtener_Codigo_Grafica()
        {
            // With the ERP link active, the graph is keyed by the ERP code rather than the local
            // code.
            if (!_lTorbetro)
            {
                return _Codigo;
            }
            return _ClienteERP;
        }

        /// <summary>
        /// Lists the other customers whose tax ID starts with tcCIF, ignoring case, in a read-only
        /// dialog. Nothing is shown when there are no matches.
        /// </summary>
        public void _ShowClientesMismoCif(String tcCIF)
        {
            DataTable loTablaClientes = new DataTable();

            DB.SQLExec(" Select codigo,nombre,cif " +
                " From " + DB.SQLDatabase("clientes") +
                " Where codigo!=" + DB.SQLString(_Codigo) +
                " and upper(CIF) Like " + DB.SQLString(tcCIF.ToUpper() + "%"), ref loTablaClientes);
            if (loTablaClientes.Rows.Count > 0)
            {
                brinoria.formul.Forms.Seleccionar loFormulario = new brinoria.formul.Forms.Seleccionar();
                loFormulario._DataTable = loTablaClientes;
                loFormulario._Titulo = "Clientes con el mismo CIF " + tcCIF;
                loFormulario.Height = 500;
                loFormulario.Width = 600;
                loFormulario._Boto_Aceptar = false;
                loFormulario._Solo_lectura = true;
                loFormulario._Texto_Cancelar = "Salir";
                // Column 2 is cif from the select list above.
                loTablaClientes.Columns[2].ExtendedProperties.Add("Mayusc", true);
                loFormulario._ShowDialog();
            }

            FUNCTIONS._DisposeDatatable(loTablaClientes);
        }

        /// <summary>
        /// Returns true once any delivery note, quote, order or deposit note of this customer uses
        /// address number tnDireccion. The table loop stops at the first match.
        /// </summary>
        public bool _DireccionEnDocumentos(int tnDireccion)
        {
            var llRetorno = false;

            //NIFEN-893 las direcciones de envio en un cliente cuando están cancelados deben eliminarse
            var ldt = new DataTable();

            List<string> lcTablasGestion = new List<string>();
            lcTablasGestion.Add("c_albven");
            lcTablasGestion.Add("c_presuv");
            lcTablasGestion.Add("c_pedive");
            lcTablasGestion.Add("c_albdep");

            foreach (var lcTablaGestion in lcTablasGestion)
            {

                if (DB.SQLExec("select count(*) as cuantos from "
                   + DB.SQLDatabase("gestion", lcTablaGestion)
                   + " where cliente=" + DB.SQLString(_Codigo)
                   + " and env_cli=" + tnDireccion.ToString().Trim(), ref ldt)
                   && ldt.Rows.Count == 1)
                {
                    if (Convert.ToInt32(ldt.Rows[0]["cuantos"]) > 0)
                    {
                        llRetorno = true;
                        break;
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(ldt);
            lcTablasGestion.Clear();
            lcTablasGestion = null;

            return llRetorno;
        }

        /// <summary>
        /// Same tax ID prefix search as _ShowClientesMismoCif, but it excludes tcAct and returns
        /// the table. The caller owns the DataTable and must dispose it.
        /// </summary>
        public global::System.Data.DataTable _FindByCif(string tcCif, string tcAct)
        {
            var lDt = new DataTable();
            DB.SQLExec(" Select codigo,nombre,cif " +
                                    " From " + DB.SQLDatabase("clientes") +
                                    " Where codigo!=" + DB.SQLString(tcAct) +
                                    " and upper(CIF) Like " + DB.SQLString(tcCif.ToUpper() + "%"), ref lDt);
            return lDt;
        }
    }
}
