/*
 * Maintains one currency record of the MONEDA table in the GESTION database and, through the
 * nested Cotizaciones relation, its dated exchange rates from COTIZA. Instance properties read and
 * write the inherited field dictionary, raise PropertyChanged on real changes, and feed the
 * display masks used by the formatting methods. Saving runs _Save_Before and then _Save, which
 * checks masks and exchange-difference accounts, calls the base save, saves any loaded rates and
 * reloads the shared dictionaries. Static helpers key on the global wc_moneda company currency to
 * find the latest COTIZA rate and convert amounts between currencies. A static dictionary and a
 * one-entry cache keep masks and symbols between calls.
 */
using brinoria.db;
using brinoria.objetos.UserControls;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.contabilidad;
using brinoria.functions.Clases.DiccionariosLoader;
using System.Text.RegularExpressions;
using System.ComponentModel;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.ewbase
{
    /// <summary>
    /// Binds to forms through INotifyPropertyChanged. The mask, account, symbol, position, name and
    /// ACTUA setters raise it only when the stored value actually changes. The _CME, _Decimales,
    /// _Moneda, _Abrev and _ISO setters write the field directly and never notify.
    /// </summary>
    public class Divisa : ewMante, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event delegate to a local before testing it, so a handler detached between
        /// the null test and the call cannot turn the invocation into a call on null.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            PropertyChangedEventHandler loHandler = PropertyChanged;
            if (loHandler != null)
                loHandler(this, new PropertyChangedEventArgs(info));
        }

        #region CLAVES
        /// <summary>
        /// Codes are stored zero-padded to the column length returned by _GetMaxLength. With a
        /// length of 3, "5" becomes "005" and " 12 " becomes "012". A trimmed value that is already
        /// that long, or longer, is kept as trimmed, because PadLeft never truncates. Null or blank
        /// values pass through unchanged.
        /// </summary>
        override public string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                if (value != null && !string.IsNullOrWhiteSpace(value))
                {
                    int nMaxLength = _GetMaxLength(nameof(_Codigo));

                    if (value.Trim().Length != nMaxLength)
                        value = value.Trim().PadLeft(nMaxLength, '0');
                }
                // Once the base key is assigned, both cached masks are reset from the mask fields
                // of the now current record. This is the only place where existing _MascaraImporte
                // and _MascaraPrecioVenta objects follow a change of record.
                base._Codigo = value;
                _MascaraImporte._Mascara_VFP = _GranTotal;
                _MascaraPrecioVenta._Mascara_VFP = _PreuVenta;
            }

        }

        #endregion

        #region Relaciones

        /// <summary>
        /// Lazily built rates relation for this currency. _Save only saves it when it is non-null,
        /// so rates are written back only if some code read _TRelCotizaciones during this object's
        /// life.
        /// </summary>
        Cotizaciones _oCotizaciones = null;
        public Cotizaciones _TRelCotizaciones
        {
            get
            {
                // First access creates the relation with the current code, registers it as a child
                // maintenance through _AddManteTRel and loads its rows.
                if (_oCotizaciones == null)
                {
                    _oCotizaciones = new Cotizaciones(_Codigo);
                    _AddManteTRel(_oCotizaciones);
                    _oCotizaciones._Load();
                }
                else
                    // Cargamos la relación con el nuevo código de interlocutor.
                    if (Convert.ToString(_oCotizaciones._Claves._Codigo._Valor) != _Codigo)
                {
                    // On later accesses the relation is reloaded whenever its key code no longer
                    // matches _Codigo, so reading this property after a change of record can hit
                    // the database.
                    _oCotizaciones._Claves._Codigo._Valor = _Codigo;
                    _oCotizaciones._Load();
                }
                return _oCotizaciones;
            }
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Mask used by _FormatPrecio, created on first read from the PREUVENTA field. Later edits
        /// of _PreuVenta do not rebuild it; only the _Codigo setter or a direct assignment changes
        /// its mask text.
        /// </summary>
        ewMascara _oMascaraPrecioVenta = null;
        public ewMascara _MascaraPrecioVenta
        {
            get
            {
                if (_oMascaraPrecioVenta == null)
                {
                    _oMascaraPrecioVenta = new ewMascara();
                    _oMascaraPrecioVenta._Mascara_VFP = _PreuVenta;
                }
                return _oMascaraPrecioVenta;
            }
            set { _oMascaraPrecioVenta = value; }
        }

        /// <summary>
        /// Mask used by _FormatImporte, created on first read from the GRANTOTAL field. As with the
        /// sale-price mask, editing _GranTotal alone leaves this object's mask untouched.
        /// </summary>
        ewMascara _oMascaraImporte = null;
        public ewMascara _MascaraImporte
        {
            get
            {
                if (_oMascaraImporte == null)
                {
                    _oMascaraImporte = new ewMascara();
                    _oMascaraImporte._Mascara_VFP = _GranTotal;
                }
                return _oMascaraImporte;
            }
            set { _oMascaraImporte = value; }
        }

        /// <summary>
        /// Reads return false when the CME column is absent from the field dictionary. Writes to a
        /// missing column are dropped without error. The value is Convert.ToBoolean of the pending
        /// _NewVal, not the originally loaded value.
        /// </summary>
        public bool _CME
        {
            get
            {
                if (!_lisCampos.ContainsKey("CME")) return false;
                return (Convert.ToBoolean(_lisCampos["CME"]._NewVal));
            }
            set { if (_lisCampos.ContainsKey("CME")) _lisCampos["CME"]._NewVal = value; }
        }

        /// <summary>
        /// Number of decimals allowed for the currency, or 0 when the DECIMALES column is absent.
        /// _ComprobarMascaras compares it with the decimal digits of the total masks. _New sets it
        /// to 2, and _Save sets it to 2 for code 000.
        /// </summary>
        public int _Decimales
        {
            get
            {
                if (!_lisCampos.ContainsKey("DECIMALES")) return 0;
                return (Convert.ToInt32(_lisCampos["DECIMALES"]._NewVal));
            }
            set { if (_lisCampos.ContainsKey("DECIMALES")) _lisCampos["DECIMALES"]._NewVal = value; }
        }

        /// <summary>
        /// Same absent-column rule as _CME: an empty string when MONEDA is missing from the field
        /// dictionary, and writes are ignored.
        /// </summary>
        public string _Moneda
        {
            get
            {
                if (!_lisCampos.ContainsKey("MONEDA")) return string.Empty;
                return (Convert.ToString(_lisCampos["MONEDA"]._NewVal));
            }
            set { if (_lisCampos.ContainsKey("MONEDA")) _lisCampos["MONEDA"]._NewVal = value; }
        }

        /// <summary>
        /// Mascara de totales
        /// </summary>
        public string _GranTotal
        {
            get
            {
                return Convert.ToString(_Campo("GRANTOTAL"));
            }
            set
            {
                // Null is turned into an empty string and the value is trimmed before comparing.
                // Assigning "  999.99 " over "999.99" is therefore no change: nothing is written
                // and no PropertyChanged is raised. _Total, _SubTotal and _PreuVenta follow the
                // same pattern.
                if (value == null)
                    value = "";
                value = value.Trim();
                if (value != _GranTotal)
                {
                    _SetValueToCampo(value, "GRANTOTAL");
                    NotifyPropertyChanged("_GranTotal");
                }
            }
        }

        /// <summary>
        /// Mascara de líneas
        /// </summary>
        public string _Total
        {
            get
            {
                return Convert.ToString(_Campo("TOTAL"));
            }
            set
            {
                if (value == null)
                    value = "";
                value = value.Trim();
                if (value != _Total)
                {
                    _SetValueToCampo(value, "TOTAL");
                    NotifyPropertyChanged("_Total");
                }
            }
        }

        /// <summary>
        /// Abreviatura de la divisa
        /// </summary>
        public string _Abrev
        {
            get
            {
                // Serves as the fallback symbol: _ObtenerSimboloDivisa returns it when _Simbolo is
                // blank. _Save_Before requires at least one of the two to be filled.
                if (!_lisCampos.ContainsKey("ABREV")) return string.Empty;
                return (Convert.ToString(_lisCampos["ABREV"]._NewVal));
            }
            set { if (_lisCampos.ContainsKey("ABREV")) _lisCampos["ABREV"]._NewVal = value; }
        }

        /// <summary>
        /// Mascara de subtotales
        /// </summary>
        public string _SubTotal
        {
            get
            {
                return Convert.ToString(_Campo("SUBTOTAL"));
            }
            set
            {
                if (value == null)
                    value = "";
                value = value.Trim();
                if (value != _SubTotal)
                {
                    _SetValueToCampo(value, "SUBTOTAL");
                    NotifyPropertyChanged("_SubTotal");
                }
            }
        }

        /// <summary>
        /// Mascara de precios de venta
        /// </summary>
        public string _PreuVenta
        {
            get
            {
                return Convert.ToString(_Campo("PREUVENTA"));
            }
            set
            {
                if (value == null)
                    value = "";
                value = value.Trim();
                if (value != _PreuVenta)
                {
                    _SetValueToCampo(value, "PREUVENTA");
                    NotifyPropertyChanged("_PreuVenta");
                }
            }
        }

        /// <summary>
        /// Account prefix for positive exchange differences. It is read once per instance from the
        /// global wc_difposcam, with the inline default, and cut to its first three characters.
        /// Substring(0, 3) throws if the stored text is shorter than three characters.
        /// </summary>
        private string _cPatronDifPositiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam", "768")).Substring(0, 3);

        public string PatronDifPositiva
        {
            get { return _cPatronDifPositiva; }
            private set { _cPatronDifPositiva = value; }
        }

        /// <summary>
        /// Prefix for negative exchange differences, built the same way from wc_difnegcam.
        /// </summary>
        private string _cPatronDifNegativa = Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam", "668")).Substring(0, 3);

        public string PatronDifNegativa
        {
            get { return _cPatronDifNegativa; }
            private set { _cPatronDifNegativa = value; }
        }

        public string _DiferenciaPositiva
        {
            get
            {
                return Convert.ToString(_Campo("DIF_POS"));
            }
            set
            {
                if (value == null)
                    value = "";
                // TrimEnd with an empty array removes trailing white space only, so leading spaces
                // stay part of the account code.
                value = value.TrimEnd(new char[] { });
                if (value != _DiferenciaPositiva)
                {
                    // A non-blank account must start with the positive-difference prefix and exist
                    // as a Cuenta. If validation fails, the old value is written back and the
                    // notification still fires, so a bound control shows the stored account again
                    // while _Error_Message holds the reason.
                    if (!validarCtasDiferenciasCambio(value, _cPatronDifPositiva, ObtenerMensajeErrorDifCambioPositivas()))
                        value = _DiferenciaPositiva; // Restaurar el valor anterior
                    _SetValueToCampo(value, "DIF_POS");
                    NotifyPropertyChanged("_DiferenciaPositiva");
                }
            }
        }

        public string _DiferenciaNegativa
        {
            get
            {
                return Convert.ToString(_Campo("DIF_NEG"));
            }
            set
            {
                if (value == null)
                    value = "";
                value = value.TrimEnd(new char[] { });
                if (value != _DiferenciaNegativa)
                {
                    // Same validation as _DiferenciaPositiva, but against the negative-difference
                    // prefix and its message.
                    if (!validarCtasDiferenciasCambio(value, _cPatronDifNegativa, ObtenerMensajeErrorDifCambioNegativas()))
                        value = _DiferenciaNegativa; // Restaurar el valor anterior
                    _SetValueToCampo(value, "DIF_NEG");
                    NotifyPropertyChanged("_DiferenciaNegativa");
                }
            }
        }

        public string _Simbolo
        {
            get
            {
                return Convert.ToString(_Campo("SIMBOLO"));
            }
            set
            {
                // Unlike the mask properties, _Simbolo is neither trimmed nor turned from null
                // into empty before comparing and storing.
                if (value != _Simbolo)
                {
                    _SetValueToCampo(value, "SIMBOLO");
                    NotifyPropertyChanged("_Simbolo");
                }
            }
        }

        public DerechaIzquierda _PosicionSimbolo
        {
            get
            {
                // SIM_POS is stored as a single letter. The getter maps it through
                // posicionToDerechaIzquierda, so an empty or unknown value reads as Derecha.
                return posicionToDerechaIzquierda(Convert.ToString(_Campo("SIM_POS")));
            }
            set
            {
                // The comparison uses the mapped enum. Writing Derecha over a stored empty value
                // is therefore seen as no change and leaves the column empty.
                if (value != _PosicionSimbolo)
                {
                    string tcPosicion = derechaIzquierdaToString(value);
                    _SetValueToCampo(tcPosicion, "SIM_POS");
                    NotifyPropertyChanged("_PosicionSimbolo");
                }
            }
        }

        /// <summary>
        /// Inverse of posicionToDerechaIzquierda: Derecha gives "D", Izquierda gives "I", and any
        /// other enum value gives an empty string.
        /// </summary>
        private string derechaIzquierdaToString(DerechaIzquierda tePosicion)
        {
            string tcPosicion = "";
            switch (tePosicion)
            {
                case DerechaIzquierda.Derecha:
                    tcPosicion = "D";
                    break;
                case DerechaIzquierda.Izquierda:
                    tcPosicion = "I";
                    break;
            }
            return tcPosicion;
        }

        /// <summary>
        /// Only "I" selects Izquierda, matched exactly, case-sensitive and untrimmed. "D", empty,
        /// null and every other value fall through to Derecha.
        /// </summary>
        private DerechaIzquierda posicionToDerechaIzquierda(string tcPosicion)
        {
            DerechaIzquierda toPosicionSimbolo;
            switch (tcPosicion)
            {
                case "I":
                    toPosicionSimbolo = DerechaIzquierda.Izquierda;
                    break;
                case "D":
                default:
                    toPosicionSimbolo = DerechaIzquierda.Derecha;
                    break;
            }
            return toPosicionSimbolo;
        }

        public string _NombreMoneda
        {
            get
            {
                return Convert.ToString(_Campo("NOM_MON"));
            }
            set
            {
                if (value != _NombreMoneda)
                {
                    _SetValueToCampo(value, "NOM_MON");
                    NotifyPropertyChanged("_NombreMoneda");
                }
            }
        }

        public string _NombreFraccion
        {
            get
            {
                return Convert.ToString(_Campo("NOM_FRAC"));
            }
            set
            {
                if (value != _NombreFraccion)
                {
                    _SetValueToCampo(value, "NOM_FRAC");
                    NotifyPropertyChanged("_NombreFraccion");
                }
            }
        }

        public bool _ActualizacionAutomatica
        {
            get
            {
                // Convert.ToBoolean of the ACTUA field; a null field reads as false.
                return Convert.ToBoolean(_Campo("ACTUA"));
            }
            set
            {
                if (value != _ActualizacionAutomatica)
                {
                    _SetValueToCampo(value, "ACTUA");
                    NotifyPropertyChanged("_ActualizacionAutomatica");
                }
            }
        }

        public string _ISO
        {
            get
            {
                if (!_lisCampos.ContainsKey("ISO")) return string.Empty;
                return (Convert.ToString(_lisCampos["ISO"]._NewVal));
            }
            set { if (_lisCampos.ContainsKey("ISO")) _lisCampos["ISO"]._NewVal = value; }
        }
        #endregion

        /// <summary>
        /// The default constructor wires the concrete DivisaDA data access. The overload taking
        /// IDivisaDA lets another implementation be passed in.
        /// </summary>
        public Divisa() : this(new DataAccess.Clases.DivisaDA())
        {
            
        }

        public Divisa(DataAccess.Interfaz.IDivisaDA dataAccess) : base(dataAccess)
        {
            _CargaPropiedades();
        }

        public Divisa(string tcCodigo, DataAccess.Interfaz.IDivisaDA divisaDA) : base(divisaDA)
        {
            // Both code-taking constructors end here. The key is assigned after the metadata so
            // the padding in the _Codigo setter uses the MONEDA column length.
            _CargaPropiedades();
            // Es importante ejecutar primero _CargaPropiedades antes que asignar por alto nivel la clave
            // para que las llamadas que se ejecutan en el __Post_Load disponga de la info de objeto cargada.
            _Codigo = tcCodigo;
        }

        public Divisa(string tcCodigo) : this(tcCodigo, new DataAccess.Clases.DivisaDA())
        {

        }

        /// <summary>
        /// Fills the base metadata every constructor needs: key column CODIGO in table MONEDA of
        /// GESTION, the titles, the frmMoneda form type and screen MONMANTE. _lTodos is set to true
        /// first.
        /// </summary>
        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "MONEDA";
            _TituloMantenimiento = "Mantenimiento de divisas ";
            _TituloCabecera = "Divisas";
            _TituloMenu = "Divisa";
            _FormManteBaseType = typeof(brinoria.formul.frmMoneda);
            _Pantalla = "MONMANTE";
        }

        // En el TPV se maneja la moneda como si fuera general de experts, por lo que las divisas que se configuran en el TPV deben ser única. Por esta razón pasamos de tener no traspasar a informar
        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;

        #region Guardado

        public override bool _Save_Before()
        {
            // The rate and symbol checks run only while entering or editing a record. In any other
            // state the base validation alone decides.
            if ((_Estado != _EstadosMantenimiento.EntrandoNuevo) &&
                (_Estado != _EstadosMantenimiento.EditandoRegistro))
                return base._Save_Before();

            // Reading _TRelCotizaciones creates and loads the relation if needed. The check
            // rejects the save while two rate rows share the same date and time, copying the
            // relation's message into _Error_Message.
            if (_TRelCotizaciones != null)
            {
                string tcMensaje = "";

                if (!_TRelCotizaciones._ComprobacionDuplicadosCorrecta(out tcMensaje))
                {
                    _Error_Message = tcMensaje;
                    return false;
                }
            }

            // Example: Abrev "" and Simbolo " " both count as blank, so the save is refused with
            // the message below. Either one filled is enough.
            if (string.IsNullOrWhiteSpace(_Abrev) && string.IsNullOrWhiteSpace(_Simbolo))
            {
                _Error_Message = "Se debe informar el símbolo o la abreviatura de la divisa.";
                return false;
            }

            return base._Save_Before();
        }

        public override bool _Delete()
        {

            // Codes 000 and 034, and the company currency read from WC_MONEDA, can never be
            // deleted. The comparison is exact, so the code must match including its padding.
            if (_Codigo == "000" || _Codigo == "034" || Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")) == _Codigo)
            {
                _Error_Message = "Ficha de divisa clave, no se puede borrar";
                return false;
            }


            // Deletion goes ahead only when no dependent row exists in any of these places: the
            // IDIOMA column of suppliers and customers in GESTION; the DIVISA column of PREVIS and
            // PREVI_CL in COMUNES; DIVISA in the listed document and ASIENTOS tables; and MONEDA
            // in ART_COMI and the discount, reference and offer tables. The first group with a
            // matching row stops the chain and falls through to the shared error message.
            if (!_Existen_Registros("GESTION", new List<string>() { "PROVEED", "CLIENTES" }, "IDIOMA"))
            {
                if (!_Existen_Registros("COMUNES", new List<string>() { "PREVIS", "PREVI_CL" }, "DIVISA"))
                {
                    if (!_Existen_Registros("GESTION", new List<string>() { "C_ALBCOM", "C_ALBVEN", "C_PRESUV", "C_PRECOM", "C_ALBDEP", "C_DEPCOM", "C_PEDIVE", "C_PEDICO", "ASIENTOS" }, "DIVISA"))
                    {
                        if (!_Existen_Registros("COMUNES", new List<string>() { "ART_COMI" }, "MONEDA"))
                        {
                            if (!_Existen_Registros("GESTION", new List<string>() { "DESCUEN", "DESC_PRO", "REFERPRO", "OFERTAS" }, "MONEDA"))
                            {
                                bool bOk;
                                // Rates are deleted only after the currency row itself was deleted
                                // successfully. The outcome of deleting the rates does not change
                                // the returned result.
                                bOk = base._Delete();
                                if (bOk && _TRelCotizaciones != null)
                                    // Vamos a eliminar además todas las tasas de cambio asociadas a esta divisa
                                    _TRelCotizaciones._Delete();
                                return bOk;
                            }
                        }
                    }
                }
            }
            _Error_Message = string.Format("Existen registros vinculados {0} ({1})", _Nombre, _Codigo);
            return false;
        }

        public override bool _Save()
        {
            // Order matters: mask check, account checks, base save, company-currency side effects,
            // then rates and dictionaries. While synchronizing, the decimals override and mask
            // check are skipped, but the account checks still apply.
            bool lSave = true;
            if (this._Estado != _EstadosMantenimiento.Sincronizando)
            {
                if (_Codigo == "000")
                {
                    _Decimales = 2; //  forzamos el numero de decimales si es una pela
                }

                // A mask failure does not return here. The account checks still run, and if one
                // fails its message replaces the mask message before false is returned.
                lSave = _ComprobarMascaras();
            }
            // Blank accounts are allowed. A filled one must exist as a Cuenta record, otherwise
            // the save stops before anything is written.
            if (!string.IsNullOrWhiteSpace(_DiferenciaNegativa) && !ewMante._ExisteRegistro<Cuenta>(_DiferenciaNegativa))
            {
                _Error_Message = "La cuenta para diferencias de cambio negativas no existe";
                return false;
            }
            if (!string.IsNullOrWhiteSpace(_DiferenciaPositiva) && !ewMante._ExisteRegistro<Cuenta>(_DiferenciaPositiva))
            {
                _Error_Message = "La cuenta para diferencias de cambio positivas no existe";
                return false;
            }

            if (lSave)
                lSave = base._Save();

            // When the saved record is the company currency and no synchronization is running, two
            // things happen. The global WC_PRECIOVEN is replaced by this currency's sale-price
            // mask unless it still holds the default passed here, and FACTUCNF conversion values
            // are refreshed.
            if ((_Estado != _EstadosMantenimiento.Sincronizando) &&
                 lSave && (Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")) == _Codigo))
            {
                if (Convert.ToString(EW_GLOBAL._GetVariable("WC_PRECIOVEN", "111111")) != "111111")
                    EW_GLOBAL._SetVariable("WC_PRECIOVEN", _PreuVenta);
                _ActualizaConversion();
            }

            if (lSave)
            {
                // Rates are saved only if the relation was created during this object's life. The
                // dictionaries are reloaded after every successful currency save.
                if (_oCotizaciones != null)
                {
                    _oCotizaciones._Save();
                }
                DiccionariosLoader.ReCargarDiccionarios();
            }


            return lSave;
        }

        /// <summary>
        /// traspasar al siguiente ejercicio
        /// </summary>
        /// <param name="toTipoExecute"></param>
        /// <param name="tcEjercicio"></param>
        /// <param name="tbIsNew"></param>
        /// <returns></returns>
        protected override bool _TraspasarSiguienteEjercicio(TipoExecute toTipoExecute, string tcEjercicio, bool tbIsNew)
        {
            // During the year rollover, after the new year is created for the company currency,
            // FACTUCNF is updated in that year's database. The year string is passed to
            // _ActualizaConversion as the database name.
            if (tbIsNew &&
                toTipoExecute == TipoExecute.After &&
                (Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")) == _Codigo))
                _ActualizaConversion(Convert.ToString(tcEjercicio));

            return base._TraspasarSiguienteEjercicio(toTipoExecute, tcEjercicio, tbIsNew);
        }

        /// <summary>
        /// Conversión de divisas
        /// </summary>
        private bool _ActualizaConversion(string tcBD = "GESTION")
        {
            // Sets FACTUCNF.conversion to the latest rate from _GetLastCotiza, rounded to 6
            // decimals, for every company row whose MONEDA equals this code, in the database named
            // by tcBD. Returns the SQLExec success flag.
            return DB.SQLExec(string.Format("UPDATE f SET f.conversion = {2} " +
                                            "FROM {0} as f " +
                                            "INNER JOIN {1} e " +
                                            "ON f.EMPRESA = e.CODIGO " +
                                            "WHERE e.MONEDA = {3} ",
                                                DB.SQLDatabase(tcBD, "FACTUCNF"),
                                                DB.SQLDatabase(tcBD, "EMPRESA"),
                                                DB.SQLString(_GetLastCotiza()),
                                                DB.SQLString(_Codigo)));
        }

        #endregion

        public override void _New(string tcCodigo = "")
        {
            // A new currency starts with 2 decimals and copies the four mask strings from the
            // global company currency. _ComprobarMascaras then passes for it only when those
            // global total masks also have exactly 2 decimal digits.
            base._New(tcCodigo);
            _Decimales = 2;

            _PreuVenta = EW_GLOBAL._Moneda._PreuVenta;
            _GranTotal = EW_GLOBAL._Moneda._GranTotal;
            _Total = EW_GLOBAL._Moneda._Total;
            _SubTotal = EW_GLOBAL._Moneda._SubTotal;
        }

        // Devuelve el valor de la cotización de la moneda del euro de la última fecha no superior a la fecha del sistema
        public decimal _GetLastCotiza()
        {
            // Takes the _Coteuros of the latest-dated loaded rate, rounded to 6 decimals; returns
            // 0 when the currency has no rates.
            return decimal.Round(_TRelCotizaciones.ObtenerUltimaCotizacion(), 6);
        }


        //------------------------------------------------------------------------------------------
        // Devuelve el valor de la cotización de la moneda la última fecha no superior a la fecha del sistema
        //------------------------------------------------------------------------------------------
        public decimal _GetLastCotizaDiv()
        {
            // Like _GetLastCotiza, but returns _Cotiza, the reciprocal column, from the same
            // latest row.
            return decimal.Round(_TRelCotizaciones.ObtenerUltimaCotizacionDiv(), 6);
        }

        /// <summary>
        /// Actualiza la ultima cotizacion del cotiza respecto la que se le pasa
        /// </summary>
        /// <param name="tnCotizacion"></param>
        public bool _ActualizaCotizacion(decimal tnCotizacion)
        {
            // Changes only the in-memory rates. They reach the database when the relation is
            // saved, for example by this currency's _Save.
            return _TRelCotizaciones.ActualizarUltimaCotizacion(tnCotizacion);
        }


        //------------------------------------------------------------------------------------------
        // Compara las mascaras de totales con las de SubTotal y Total, si son iguales es TRUE sino FALSE
        // alertando de posibles errores.
        //------------------------------------------------------------------------------------------
        public bool _ComprobarMascaras()
        {
            int iMascara;
            string lcMascara;
            // Decimals per mask are the characters after the last dot: "999,999.99" gives 2 and
            // "999" gives 0. GranTotal, SubTotal and Total must each equal _Decimales, while
            // PreuVenta only has to be non-empty. Example: _Decimales 2 with Total "9,999.999"
            // fails with the message below.
            bool lOk = true;
            if (!string.IsNullOrEmpty(_GranTotal) && !string.IsNullOrEmpty(_SubTotal) &&
                !string.IsNullOrEmpty(_Total) && !string.IsNullOrEmpty(_PreuVenta))
            {

                lcMascara = _GranTotal.Trim();
                iMascara = lcMascara.Contains(".") ? lcMascara.Substring(lcMascara.LastIndexOf(".") + 1).Length : 0;
                lOk &= (_Decimales == iMascara);
                lcMascara = _SubTotal.Trim();
                iMascara = lcMascara.Contains(".") ? lcMascara.Substring(lcMascara.LastIndexOf(".") + 1).Length : 0;
                lOk &= (_Decimales == iMascara);
                lcMascara = _Total.Trim();
                iMascara = lcMascara.Contains(".") ? lcMascara.Substring(lcMascara.LastIndexOf(".") + 1).Length : 0;
                lOk &= (_Decimales == iMascara);
                if (!lOk)
                {
                    _Error_Message = "Alguna de las mascaras tiene más decimales de los que permite el redondeo. Por favor revíselas ya que pueden producirse descuadres.";
                }

            }
            else
            {
                // Any empty mask fails before the decimal comparison, with its own message.
                _Error_Message = "Debe rellenar todas las máscaras para la divisa.";
                lOk = false;
            }
            return lOk;
        }

        //------------------------------------------------------------------------------------------
        // Retorna la mascara en formato .NET
        //------------------------------------------------------------------------------------------
        public string _MascaraNet(string tcNombreCampo)
        {
            int iNumeroDecimales = 0;
            string lcMascaraLocal = "";
            // Turns a stored mask field into a .NET format string. In "999,999.999" the dot is at
            // index 7, giving 11 - 8 = 3 decimals and "#,#0.000". A mask with no dot, or with the
            // dot in first position, gives "#,#0".
            string lcMascaraNet = "#,#0";
            lcMascaraLocal = Convert.ToString(_Campo(tcNombreCampo)).Trim();
            int i = lcMascaraLocal.ToString().IndexOf('.');
            if (i > 0)
                iNumeroDecimales = lcMascaraLocal.ToString().Length - (i + 1);
            else
                iNumeroDecimales = 0;

            if (iNumeroDecimales > 0)
                lcMascaraNet = lcMascaraNet + "." + new String('0', iNumeroDecimales);

            return lcMascaraNet;
        }

        //------------------------------------------------------------------------------------------
        /// <summary>
        /// Función para devolver una cadena formateada como moneda en función del símbolo y posición del mismo
        /// </summary>
        /// <param name="tnImporte">Importe</param>
        /// <param name="tlMostrarSimbolo">Indica si se debe añadir el simbolo o abreviatura</param>
        /// <returns>Un string con el simbolo de divisa</returns>
        //------------------------------------------------------------------------------------------
        public string _FormatImporte(decimal tnImporte, bool tlMostrarSimbolo = true)
        {
            // Formats with the GRANTOTAL mask. With formatted text T and symbol X, the result is
            // "T X" when the position is right or _Simbolo is blank (so an abbreviation always
            // goes after). Otherwise it is " X T", with a leading space.
            string loRetorno = _MascaraImporte.StringFormatNet(tnImporte);
            if (tlMostrarSimbolo)
            {
                loRetorno = string.Format((_PosicionSimbolo == DerechaIzquierda.Derecha || string.IsNullOrEmpty(_Simbolo)) ? "{0} {1}" : " {1} {0}", loRetorno, _ObtenerSimboloDivisa());
            }
            return loRetorno;
        }

        //------------------------------------------------------------------------------------------
        /// <summary>
        /// Función para devolver una cadena formateada como moneda en función del símbolo y posición del mismo
        /// </summary>
        /// <param name="tnImporte">Importe</param>
        /// <param name="tlMostrarSimbolo">Indica si se debe añadir el simbolo o abreviatura</param>
        /// <returns>Un string con el simbolo de divisa</returns>
        //------------------------------------------------------------------------------------------
        public string _FormatPrecio(decimal tnImporte, bool tlMostrarSimbolo = true)
        {
            // Same layout rules as _FormatImporte, using the sale-price mask instead of the totals
            // mask.
            string loRetorno = _MascaraPrecioVenta.StringFormatNet(tnImporte);
            if (tlMostrarSimbolo)
            {
                loRetorno = string.Format((_PosicionSimbolo == DerechaIzquierda.Derecha || string.IsNullOrEmpty(_Simbolo)) ? "{0} {1}" : " {1} {0}", loRetorno, _ObtenerSimboloDivisa());
            }
            return loRetorno;
        }

        //------------------------------------------------------------------------------------------
        // Devuelve la colección de cotizaciones de una divisa en concreto DataTable
        //------------------------------------------------------------------------------------------
        static public DataTable _Cotizaciones(string tcMoneda)
        {
            // Rates up to and including today.
            return _Cotizaciones(tcMoneda, DateTime.Today);
        }

        //------------------------------------------------------------------------------------------
        // Devuelve la colección de cotizaciones de una divisa en concreto DataTable
        // hasta la fecha solicitada
        //------------------------------------------------------------------------------------------
        static public DataTable _Cotizaciones(string tcMoneda, DateTime tdFechaSolicitada)
        {
            // Rows of COTIZA for tcMoneda recorded against the company currency (wc_moneda as
            // mempresa), with fecha on or before the requested date, newest first.
            DataTable loTableCotizas = new DataTable();
            string lcMoneda = EW_GLOBAL._GetVariable("wc_moneda").ToString();
            DB.SQLExec("select c.fecha, c.cotiza from " + DB.SQLDatabase("gestion", "cotiza") + " c where c.mempresa=" + DB.SQLString(lcMoneda) +
              " and c.codigo=" + DB.SQLString(tcMoneda) + " and c.fecha<=" + DB.SQLString(tdFechaSolicitada) + " order by c.fecha desc", ref loTableCotizas);
            return loTableCotizas;
        }



        //------------------------------------------------------------------------------------------
        // Convierte un importe dado en una moneda dada a otra moneda dada, aplica un cambio específico
        //  Tener en cuenta que la conversión aquí es inversa p.e. 1 divisa es a euros @ cambio => tcMascaraResultado = "'999,999.99'"
        //---------------------------------------------------------------------------------------------
        static public decimal _DivExacto(decimal tnCambio, decimal tnImporte = 0, string tcToMoneda = "", bool tlCalcDivisa = false, string tcMascaraResultado = "")
        {
            // Every calculation here is relative to the global wn_euro value: ldCambio = euros /
            // tnCambio, rounded to 6 decimals. Example with euros 1 and tnCambio 2: ldCambio is
            // 0.5, and converting 10 with no tcToMoneda gives 10 / 0.5 * 1 = 20.
            decimal euros = Convert.ToDecimal(EW_GLOBAL._GetVariable("wn_euro"));
            string loMonedaAplicacio = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            string loMascaraConversion = Convert.ToString(EW_GLOBAL._GetVariable("wc_mascaramon"));


            // A zero rate returns 0 instead of dividing by zero.
            if (tnCambio == 0)
                return 0;

            decimal ldCambio = FUNCTIONS._Round((euros / tnCambio), 6);
            // Result decimals come from tcMascaraResultado, or from the global wc_mascaramon when
            // no mask is given, counted by _Decimals_Mascara.
            int lnDecimales = (string.IsNullOrEmpty(tcMascaraResultado)) ? _Decimals_Mascara(loMascaraConversion) : _Decimals_Mascara(tcMascaraResultado);

            if (string.IsNullOrEmpty(tcToMoneda)) //Convierte a euros
            {
                if (ldCambio != 0)
                    return FUNCTIONS._Round(tnImporte / ldCambio * euros, lnDecimales);
                else
                    return 0;
            }
            else //Convierte al codigo de divisa que le pasamos
            {
                // With 000 as application currency, the direction depends on the CME flag of the
                // target currency. For a CME target, tlCalcDivisa multiplies (100 at 1.1 gives
                // 110) and otherwise divides. For a non-CME target the two cases are swapped.
                if (loMonedaAplicacio == "000")
                {
                    bool lmonedaCME = Convert.ToBoolean(DB.SQLValor("MONEDA", "CODIGO", tcToMoneda, "CME"));

                    if (lmonedaCME) //es de la comunidad europea
                    {
                        if (tlCalcDivisa)
                            return FUNCTIONS._Round(tnImporte * tnCambio, lnDecimales);
                        else
                            return FUNCTIONS._Round(tnImporte / tnCambio, lnDecimales);
                    }
                    else
                    {
                        if (tlCalcDivisa)
                            return FUNCTIONS._Round(tnImporte / tnCambio, lnDecimales);
                        else
                            return FUNCTIONS._Round(tnImporte * tnCambio, lnDecimales);
                    }
                }
                else
                {
                    // For any other application currency, the amount goes through ldCambio with an
                    // intermediate rounding to 4 decimals. With euros 1, ldCambio 0.5 and
                    // tlCalcDivisa, 10 gives round(10 * 0.5, 4) / 1 = 5.
                    if (tlCalcDivisa)
                        return FUNCTIONS._Round(FUNCTIONS._Round(tnImporte * ldCambio, 4) / euros, lnDecimales);
                    else
                    {
                        if (ldCambio != 0)
                            return FUNCTIONS._Round(FUNCTIONS._Round(tnImporte / ldCambio, 4) * euros, lnDecimales);
                        else
                            return 0;
                    }
                }
            }

        }

        /// <summary>
        /// Función estática para convertir un importe dado en una moneda (distinta a la de la aplicación) a otra moneda (no la de la aplicación) usando cambios diferentes. Se usa mucho a lo largo de diferentes pantallas de la aplicación.
        /// </summary>
        /// <param name="tnImporte">Importe a convertir.</param>
        /// <param name="tcEnMoneda">Codigo de Divisa Origen.</param>
        /// <param name="tcToMoneda">Codigo de Divisa Destino.</param>
        /// <param name="tcMascara">Codigo de Mascara.</param>
        /// <param name="tnCambioAplicado">Valor de Cambio.</param>
        /// <returns>decimal convertido a divisa concreta</returns>
        //------------------------------------------------------------------------------------------
        static public decimal _Conversion_En_Divisa(decimal tnImporte, string tcEnMoneda, string tcToMoneda, string tcMascara, decimal tnCambioAplicado = 0)
        {
            // Uses tnCambioAplicado when given, else the latest rate of the source currency as of
            // today. Note that CME is read here for the source currency, while _DivExacto reads it
            // for the target.
            decimal lnretorno = 0;
            decimal lnCambio = 0;
            string loMonedaApp = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            bool monedaCME = Convert.ToBoolean(DB.SQLValor("MONEDA", "CODIGO", tcEnMoneda, "CME"));

            if (tnCambioAplicado == 0)
            {
                lnCambio = Divisa._Ultima_Cotizacion(tcEnMoneda); // hay que cogerla del parámetro pero si es 0
                                                                  // no existe ninguna cotización y convertirá
                                                                  // incorrectamente.
            }
            else
            {
                lnCambio = tnCambioAplicado;
            }


            // With 000 as application currency, a foreign source passes tlCalcDivisa = not CME,
            // and a 000 source always passes true. With any other application currency,
            // tlCalcDivisa is true only when the source is that currency.
            if (loMonedaApp == "000") //Moneda Aplicación Euros
            {
                if (tcEnMoneda != "000")
                {
                    lnretorno = _DivExacto(lnCambio, tnImporte, tcToMoneda, !monedaCME, tcMascara);
                }
                else
                {
                    lnretorno = _DivExacto(lnCambio, tnImporte, tcToMoneda, true, tcMascara);
                }

            }
            else //La aplicación usa moneda diferente a euros
            {
                lnretorno = _DivExacto(lnCambio, tnImporte, tcToMoneda, (tcEnMoneda == loMonedaApp), tcMascara);
            }

            return lnretorno;
        }
        #region  UltiCotiza

        //------------------------------------------------------------------------------------------
        // Devuelve el valor de la cotización de la moneda la última fecha no superior a la fecha del sistema
        //------------------------------------------------------------------------------------------
        static public decimal _Ultima_Cotizacion(string tcMoneda)
        {
            // All overloads end in the four-parameter version; those without ref arguments discard
            // the extra outputs.
            return _Ultima_Cotizacion(tcMoneda, DateTime.Today);
        }

        static public decimal _Ultima_Cotizacion(string tcMoneda, DateTime tdfecha)
        {
            decimal tnEuros = 0;
            DateTime tdFechaCotizacion = DateTime.Today;

            return _Ultima_Cotizacion(tcMoneda, tdfecha, ref tnEuros, ref tdFechaCotizacion);
        }
        //------------------------------------------------------------------------------------------
        // Devuelve el valor de la cotización de la moneda la última fecha no superior a la fecha del sistema
        //------------------------------------------------------------------------------------------
        static public decimal _Ultima_Cotizacion(string tcMoneda, DateTime tdfecha, ref decimal tnEuros)
        {
            DateTime tdFechaCotizacion = DateTime.Today;

            return _Ultima_Cotizacion(tcMoneda, tdfecha, ref tnEuros, ref tdFechaCotizacion);
        }

        //------------------------------------------------------------------------------------------
        // Devuelve el valor de la cotización de la moneda la última fecha no superior a la fecha del sistema
        //------------------------------------------------------------------------------------------
        static public decimal _Ultima_Cotizacion(string tcMoneda, DateTime tdfecha, ref DateTime tdFechaCotizacion)
        {
            decimal tnEuros = 0;

            return _Ultima_Cotizacion(tcMoneda, tdfecha, ref tnEuros, ref tdFechaCotizacion);
        }

        //------------------------------------------------------------------------------------------
        // Devuelve el valor de la cotización de la moneda la última fecha no superior a la fecha del sistema
        //------------------------------------------------------------------------------------------
        static public decimal _Ultima_Cotizacion(string tcMoneda, DateTime tdFecha, ref decimal tnEuros, ref DateTime tdFechaCotizacion)
        {
            // Returns 1 for the company currency itself without querying. Otherwise it selects the
            // COTIZA row with the greatest fecha not after tdFecha for this mempresa and code, and
            // returns 0 when the query fails or finds nothing. tnEuros is reset to 0 first;
            // tdFechaCotizacion keeps its incoming value unless a row is found.
            decimal lnmonedaval = 0;
            string lcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            tnEuros = 0;
            if (tcMoneda != lcMoneda)
            {
                DataTable loCotiza = new DataTable();
                string lcCondicion = " AND fecha<=" + DB.SQLString(tdFecha) + " ";
                if (!DB.SQLExec("SELECT cotiza,coteuros,fecha FROM " + DB.SQLDatabase("cotiza") + " where mempresa=" + DB.SQLString(lcMoneda) +
                                " AND codigo=" + DB.SQLString(tcMoneda) + " AND fecha IN (SELECT MAX(fecha) FROM  " + DB.SQLDatabase("cotiza") + " WHERE " +
                                "mempresa=" + DB.SQLString(lcMoneda) + " AND codigo=" + DB.SQLString(tcMoneda) + " " + lcCondicion + ")", ref loCotiza))
                    return 0;
                if (loCotiza.Rows.Count > 0)
                {
                    // If several rows share the maximum date, the first row returned by the query
                    // supplies rate, date and coteuros.
                    lnmonedaval = Convert.ToDecimal(loCotiza.Rows[0]["cotiza"]);
                    tdFechaCotizacion = Convert.ToDateTime(loCotiza.Rows[0]["fecha"]);
                    tnEuros = Convert.ToDecimal(loCotiza.Rows[0]["coteuros"]);
                }
            }
            else
                lnmonedaval = 1;
            return lnmonedaval;
        }

        #endregion

        /// <summary>
        /// Convierte un importe en una moneda en otra moneda
        /// </summary>
        /// <param name="tnImporte">Importe a convertir</param>
        /// <param name="tcEnMoneda">Moneda en la que se expresa inicialmente</param>
        /// <param name="tcToMoneda">Moneda en la que se quiere convertir</param>
        /// <param name="tnCambioAplicar">Valor del cambio a aplicar en caso de ser > a 0</param>
        /// <param name="tnDecimalesResultado">Establece el numero de decimlaes del resultado. Si se deja a 0 se aplicarán los decimales de la moneda de Destino tcToMoneda.</param>
        /// <returns>Valor de la conversión</returns>
        static public decimal _Convertir_Importe_Moneda(decimal tnImporte, string tcEnMoneda, string tcToMoneda, decimal tnCambioAplicar = 0, int tnDecimalesResultado = 0)
        {
            // A zero amount or a blank currency gives 0. Equal currencies return the amount
            // unchanged, without rounding.
            if (tnImporte == 0 || string.IsNullOrWhiteSpace(tcEnMoneda) || string.IsNullOrWhiteSpace(tcToMoneda))
                return 0;
            if (tcEnMoneda == tcToMoneda)
                return tnImporte;

            // A decimals argument of 0 means "use the target currency's DECIMALES", so an explicit
            // result with 0 decimals cannot be requested through this parameter.
            if (tnDecimalesResultado == 0)
                tnDecimalesResultado = Convert.ToInt32(DB.SQLValor("moneda", "codigo", tcToMoneda, "decimales"));

            string lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            decimal lnResultado = 0;
            decimal lnImporte = 0;
            decimal cambio;

            // When one side is the company currency, the other side's rate is used. The company as
            // target multiplies and the company as source divides. Example with rate 1.2 and 2
            // decimals: 100 into the company currency gives 120, and 100 out of it gives 83.33.
            if (tcEnMoneda == lcMonedaEmpresa || tcToMoneda == lcMonedaEmpresa)
            {

                string lcMonedaInversa = tcToMoneda != lcMonedaEmpresa ? tcToMoneda : tcEnMoneda;
                if (tnCambioAplicar == 0)
                {
                    cambio = _Ultima_Cotizacion(lcMonedaInversa);
                    if (cambio == 0)
                    {
                        // No hi ha cotizacio i no podem dividir per 0 ERROR!,
                        return 0;
                    }
                }
                else
                    cambio = tnCambioAplicar;
                if (tcToMoneda == lcMonedaEmpresa)
                    lnResultado = FUNCTIONS._Round(tnImporte * cambio, tnDecimalesResultado);
                else
                    lnResultado = FUNCTIONS._Round(tnImporte / cambio, tnDecimalesResultado);
            }
            else
            {
                // Between two foreign currencies with no rate given, the amount is first taken to
                // the company currency with the source rate (kept to 10 decimals) and then divided
                // by the target rate. Example: 100 at 1.2 with a target rate of 1.5 gives 120 /
                // 1.5 = 80. A missing rate on either side returns 0.
                if (tnCambioAplicar == 0)
                {
                    cambio = _Ultima_Cotizacion(tcEnMoneda);
                    if (cambio == 0)
                    {
                        // No hi habia cotizacio i ens queda un 0 ERROR 
                        return 0;
                    }
                    else
                    {
                        lnImporte = FUNCTIONS._Round(tnImporte * cambio, 10);
                        cambio = _Ultima_Cotizacion(tcToMoneda);
                        if (cambio == 0)
                            return 0;
                        lnResultado = FUNCTIONS._Round(lnImporte / cambio, tnDecimalesResultado);
                    }
                }
                else
                {
                    // With an explicit rate between two foreign currencies, the conversion is a
                    // single multiplication by that rate.
                    cambio = tnCambioAplicar;
                    lnResultado = FUNCTIONS._Round(tnImporte * cambio, tnDecimalesResultado);
                }

            }
            return lnResultado;
        }

        /// <summary>
        /// Convierte un importe en una moneda en otra moneda
        /// </summary>
        /// <param name="tnImporte">Importe a convertir</param>
        /// <param name="tcEnMoneda">Moneda en la que se expresa inicialmente</param>
        /// <param name="tcToMoneda">Moneda en la que se quiere convertir</param>
        /// <param name="tcMascaraResultado">Establece el numero de decimlaes del resultado. Si se deja a "" se aplicarán los decimales de la moneda de Destino tcToMoneda.</param>
        /// <param name="tnCambioAplicar">Valor del cambio a aplicar en caso de ser > a 0</param>
        /// <returns>Valor de la conversión</returns>
        static public decimal _Convertir_Importe_Moneda(decimal tnImporte, string tcEnMoneda, string tcToMoneda, string tcMascaraResultado, decimal tnCambioAplicar = 0)
        {

            // A blank mask leaves 0 decimals, which the other overload reads as "use the target
            // currency's DECIMALES".
            int lnDecimales = 0;
            if (!string.IsNullOrWhiteSpace(tcMascaraResultado))
            {
                lnDecimales = _Decimals_Mascara(tcMascaraResultado);
            }
            return _Convertir_Importe_Moneda(tnImporte, tcEnMoneda, tcToMoneda, tnCambioAplicar, lnDecimales);
        }


        //------------------------------------------------------------------------------------------
        // Devuelve la máxima precisión en decimales de una máscara
        //------------------------------------------------------------------------------------------
        static public int _Decimals_Mascara(string tcMascara)
        {
            // Counts the characters after the first dot of the trimmed mask, so "99,999.9999"
            // gives 4. No dot, or a dot in first position, gives 0. A null mask throws on Trim.
            int lnDecimales = 0;
            int i = tcMascara.Trim().ToString().IndexOf('.');

            if (i > 0)
                lnDecimales = tcMascara.Trim().ToString().Length - (i + 1);
            else
                lnDecimales = 0;

            return lnDecimales;
        }


        //------------------------------------------------------------------------------------------
        // Devuelve el listado de monedas disponibles en la aplicación ordenadas por nombre
        //------------------------------------------------------------------------------------------
        static public DataTable _Monedas()
        {
            // Every column of every MONEDA row, sorted by the moneda column.
            DataTable loTableMonedas = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("moneda") + " ORDER BY moneda", ref loTableMonedas);
            return loTableMonedas;
        }

        //------------------------------------------------------------------------------------------
        // Devuelve todas las monedas a disposición de las compras para un proveedor,
        // tomando como base la última compra. Siempre va a devolver como mínimo la Divisa de Empresa
        //------------------------------------------------------------------------------------------
        static public List<string> _GetMonedasComprasProveedor(String tcCodigo)
        {
            // UNION merges and removes duplicates across three sources: the divisa of the
            // supplier's purchase delivery notes, the supplier's IDIOMA column and the company
            // currency, sorted by code. If the query fails or returns no rows, the list holds just
            // the company currency.
            List<string> loRetVal = new List<string>();
            DataTable loMonedas = new DataTable();
            if (DB.SQLExec("SELECT DISTINCT divisa FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " WHERE PROVEEDOR = " + DB.SQLString(tcCodigo) + " " +
                            "UNION SELECT IDIOMA FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " where CODIGO = " + DB.SQLString(tcCodigo) + " " +
                            "UNION SELECT " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"))) + " as divisa " +
                            " ORDER BY DIVISA ", ref loMonedas) && loMonedas.Rows.Count > 0)
            {
                foreach (DataRow loRow in loMonedas.Rows)
                {
                    loRetVal.Add(Convert.ToString(loRow["divisa"]));
                }
            }
            else
            {
                loRetVal.Add(Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")));
            }
            return loRetVal;
        }

        //------------------------------------------------------------------------------------------
        // Devuelve todas las monedas a disposición de las ventas para un cliente,
        // tomando como base la última venta. Siempre va a devolver como mínimo la Divisa de Empresa
        //------------------------------------------------------------------------------------------
        static public List<string> _GetMonedasVentasCliente(String tcCodigo)
        {
            // Same as the supplier version, using C_ALBVEN.CLIENTE and the customer's IDIOMA
            // column.
            List<string> loRetVal = new List<string>();
            DataTable loMonedas = new DataTable();
            if (DB.SQLExec("SELECT DISTINCT divisa FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " WHERE CLIENTE = " + DB.SQLString(tcCodigo) + " " +
                           "UNION SELECT IDIOMA FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " where CODIGO = " + DB.SQLString(tcCodigo) + " " +
                           "UNION SELECT " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"))) + " as divisa " +
                           " ORDER BY DIVISA ", ref loMonedas) && loMonedas.Rows.Count > 0)
            {
                foreach (DataRow loRow in loMonedas.Rows)
                {
                    loRetVal.Add(Convert.ToString(loRow["divisa"]));
                }
            }
            else
            {
                loRetVal.Add(Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")));
            }
            return loRetVal;
        }

        /// <summary>
        /// Devuelve que tipo de cambio es
        /// Inexistente si el valor de cambio es cero
        /// FechaExacta si la divisa es la de la empresa y el cambio es 1
        /// Indeterminado en cualquier otro caso
        /// </summary>
        static public eTipoCambio _EvaluarTipoCambio(string tcDivisa, decimal tnValor)
        {
            // Example: a value of 0 gives Inexistente for any currency. A value of 1 for the
            // company currency (codes compared trimmed) gives FechaExacta. A value of 1 for
            // another currency, or 1.5 for the company one, gives Indeterminado.
            if (tnValor == 0.0m)
                return eTipoCambio.Inexistente;
            else
            {
                bool lValido = false;
                if (EW_GLOBAL._Moneda._Codigo.Trim() == tcDivisa.Trim())
                    lValido = tnValor == 1.0m;

                if (lValido)
                    return eTipoCambio.FechaExacta;
                else
                    return eTipoCambio.Indeterminado;
            }
        }

        public virtual Divisa _Clonar()
        {
            Divisa loClon = new Divisa();
            // After the base clone, every exposed property is assigned through its setter.
            // Unchanged values write nothing, dictionary-backed setters are ignored when the clone
            // lacks the column, and a changed account goes through the clone's prefix and
            // existence validation.
            loClon = (Divisa)base._Clonar();

            loClon._CME = _CME;
            loClon._Decimales = _Decimales;
            loClon._Moneda = _Moneda;
            loClon._GranTotal = _GranTotal;
            loClon._Total = _Total;
            loClon._Abrev = _Abrev;
            loClon._SubTotal = _SubTotal;
            loClon._PreuVenta = _PreuVenta;
            loClon._DiferenciaPositiva = _DiferenciaPositiva;
            loClon._DiferenciaNegativa = _DiferenciaNegativa;
            loClon._Simbolo = _Simbolo;
            loClon._PosicionSimbolo = _PosicionSimbolo;
            loClon._NombreMoneda = _NombreMoneda;
            loClon._NombreFraccion = _NombreFraccion;
            loClon._ActualizacionAutomatica = _ActualizacionAutomatica;
            loClon._ISO = _ISO;

            // The mask objects are assigned as they are, so source and clone then refer to the
            // same ewMascara instances.
            loClon._MascaraImporte = _MascaraImporte;
            loClon._MascaraPrecioVenta = _MascaraPrecioVenta;
            return loClon;
        }

        /// <summary>
        /// Este metodo centraliza la obtencion de nombre de divisa
        /// </summary>
        /// <param name="tcCodigoDivisa"></param>
        /// <returns></returns>
        static public string _ObtenerNombreDivisa(string tcCodigoDivisa)
        {
            // Returns the MONEDA nombre for the code, with trailing white space removed.
            string[] laFiltros = { "CODIGO = " + DB.SQLString(tcCodigoDivisa) };
            string[] laCampos = { "nombre" };
            return DB._ValorSQL("MONEDA", laFiltros, laCampos).TrimEnd(new char[] { });
        }

        /// <summary>
        /// Este mètodo centraliza la obtenció del símbol o abreviacion de la divisa del codigo recibido por parametro
        /// </summary>
        /// <param name="tcCodigoDivisa"></param>
        /// <returns></returns>
        static private KeyValuePair<string, string> ultimoSimboloConsultado = new KeyValuePair<string, string>();

        /// <summary>
        /// Keeps a one-entry cache in ultimoSimboloConsultado. Asking for the same code twice in a
        /// row skips the query, and the cached text stays until a different code is looked up. The
        /// SQL picks simbolo, or ABREV when simbolo is an empty string.
        /// </summary>
        static public string _ObtenerSimboloDivisa(string tcCodigoDivisa)
        {

            if (string.Compare(tcCodigoDivisa, ultimoSimboloConsultado.Key) == 0)
                return ultimoSimboloConsultado.Value;

            if (!string.IsNullOrEmpty(tcCodigoDivisa))
            {
                string[] laFiltros = { "CODIGO = " + DB.SQLString(tcCodigoDivisa) };
                string[] laCampos = { "simbolo = CASE simbolo when '' then ABREV else simbolo end" };
                object loSimbolo = DB._ValorSQL("MONEDA", laFiltros, laCampos);
                // Only a string result is trimmed, cached and returned. Any other result, or a
                // blank code, gives "" without touching the cache.
                if (loSimbolo is string)
                {
                    string lcSimbolo = Convert.ToString(loSimbolo).TrimEnd(new char[] { });
                    ultimoSimboloConsultado = new KeyValuePair<string, string>(tcCodigoDivisa, lcSimbolo);
                    return lcSimbolo;
                }
            }
            return "";
        }

        static public string _ObtenerSqlDivisa(string tcAliasCodigo, string tcAliasResultado)
        {
            // Builds a SQL fragment for queries that include MONEDA under an alias. With alias "m"
            // and result "sim" it yields "CASE m.simbolo when '' then m.ABREV else m.simbolo end
            // AS sim". A blank result alias leaves just the expression.
            return "CASE " + tcAliasCodigo + ".simbolo when '' then " + tcAliasCodigo + ".ABREV else " + tcAliasCodigo + ".simbolo end " +
                (!string.IsNullOrWhiteSpace(tcAliasResultado) ? " AS " + tcAliasResultado : "");
        }

        static public string _ObtenerMaxSqlDivisa(string tcAliasCodigo, string tcAliasResultado)
        {
            // Aggregate form for grouped queries. With "m" and "sim" it yields "MAX(CASE m.simbolo
            // when '' then m.ABREV else m.simbolo end ) AS sim".
            return "MAX(CASE " + tcAliasCodigo + ".simbolo when '' then " + tcAliasCodigo + ".ABREV else " + tcAliasCodigo + ".simbolo end " +
                (!string.IsNullOrWhiteSpace(tcAliasResultado) ? ") AS " + tcAliasResultado : "");
        }




        /// <summary>
        /// Método que retorna el simbolo o abreviacion de la divisa
        /// </summary>
        /// <returns>String con el simbolo o abreviacion en caso de estar vacío</returns>
        public string _ObtenerSimboloDivisa()
        {
            // Instance counterpart of the SQL CASE, except that a _Simbolo of only white space
            // also falls back to _Abrev. The result is trimmed.
            return (string.IsNullOrWhiteSpace(_Simbolo) ? _Abrev : _Simbolo).Trim();
        }

        /// <summary>
        /// Process-wide cache keyed "code/field", for example "001/grantotal". Entries are added
        /// once and never refreshed, so later edits to a currency's masks are not seen through
        /// _MascaraDivisa.
        /// </summary>
        static private Dictionary<string, ewMascara> _MascarasDivisas = new Dictionary<string, ewMascara>();

        static public void _obtenerMascarasMaximasLista(out ewMascara toDivisaMascaraPrecio, out ewMascara toDivisaMascaraImporte,
                                                            List<string> tlisDivisas = null)
        {
            // Builds one price mask and one amount mask wide enough for every listed currency: the
            // integer part is fixed and the decimals are the maximum found. A list holding only
            // the company currency uses the global currency's masks without a query. Otherwise
            // MONEDA is read, all rows when the list is null or empty.
            int lnFormatoPrecio = 0;
            int lnFormatoLinea = 0;
            string lcParteEntera = "999,999,999";

            if (listaConUnaUnicaDivisa(tlisDivisas) && _EsDivisaEmpresa(tlisDivisas.First()))
            {
                lnFormatoPrecio = obtenerParteDecimalMascara(Convert.ToString(EW_GLOBAL._Moneda._PreuVenta), 0);
                lnFormatoLinea = obtenerParteDecimalMascara(Convert.ToString(EW_GLOBAL._Moneda._Total), 0);
            }
            else
            {
                foreach (DataRow loDivisa in obtenerTablaCamposDivisaPrecioventaTotal(tlisDivisas).Rows)
                {
                    lnFormatoPrecio = obtenerParteDecimalMascara(Convert.ToString(loDivisa["preuventa"]), lnFormatoPrecio);
                    lnFormatoLinea = obtenerParteDecimalMascara(Convert.ToString(loDivisa["total"]), lnFormatoLinea);
                }
            }
            // Example: currencies whose sale-price masks have 2 and 4 decimals give
            // "999,999,999.9999" for prices. With no rows both counts stay 0, and each mask ends
            // in a bare dot.
            toDivisaMascaraPrecio = crearMascara(lcParteEntera, lnFormatoPrecio);
            toDivisaMascaraImporte = crearMascara(lcParteEntera, lnFormatoLinea);
        }

        private static DataTable obtenerTablaCamposDivisaPrecioventaTotal(List<string> tlisDivisas)
        {
            DataTable loRetorno = new DataTable();
            string lcConsulta = string.Empty;

            // Each code goes through DB.SQLString and is followed by a comma. The final comma is
            // cut and replaced by the closing parenthesis, giving "WHERE codigo IN (a,b) ".
            lcConsulta = " SELECT codigo, total, preuventa FROM " + DB.SQLDatabase("GESTION", "MONEDA");
            if (tlisDivisas != null && tlisDivisas.Count > 0)
            {
                lcConsulta += " WHERE codigo IN (";
                foreach (string lcCodigoDivisa in tlisDivisas)
                {
                    lcConsulta += DB.SQLString(lcCodigoDivisa) + ",";
                }
                lcConsulta = lcConsulta.Substring(0, lcConsulta.Length - 1) + ") ";
            }
            DB.SQLExec(lcConsulta, ref loRetorno);
            return loRetorno;
        }

        private static ewMascara crearMascara(string tcParteEntera, int tnNumeroDecimales)
        {
            // The mask text is the integer part, a dot and one 9 per decimal, so 2 gives
            // "999,999,999.99".
            return new ewMascara { _Mascara_VFP = tcParteEntera + "." + new string('9', tnNumeroDecimales) };
        }

        private static bool listaConUnaUnicaDivisa(List<string> tlisDivisas = null)
        {
            return tlisDivisas != null && tlisDivisas.Count == 1;
        }

        /// <summary>
        /// Obtener la mascara máxima en decimales.
        /// </summary>
        /// <param name="tcMascara">mascara para obtener el numero de decimales</param>
        /// <param name="tnMaximoAcumulado">acumulado de la máscara máxima</param>
        /// <returns>Valor máximo de decimales.</returns>
        private static int obtenerParteDecimalMascara(string tcMascara, int tnMaximoAcumulado = 0)
        {
            // Reads the decimal count through ewMascara._Num_Decimales and returns the larger of
            // it and the running maximum.
            ewMascara loMascara = new ewMascara();
            loMascara._Mascara_VFP = tcMascara;
            return Math.Max(tnMaximoAcumulado, loMascara._Num_Decimales);
        }

        static public void _obtenerMascarasMaximas(out ewMascara toDivisaMascaraPrecio, out ewMascara toDivisaMascaraImporte, string tcDivisa = "")
        {
            // A blank code leaves the list empty, which makes _obtenerMascarasMaximasLista
            // consider every currency in MONEDA.
            List<string> tlisDivisas = new List<string>();
            if (!string.IsNullOrWhiteSpace(tcDivisa))
            {
                tlisDivisas.Add(tcDivisa);
            }
            _obtenerMascarasMaximasLista(out toDivisaMascaraPrecio, out toDivisaMascaraImporte, tlisDivisas);
        }

        static public bool _EsDivisaEmpresa(string tcCodigoDivisa)
        {
            // Both sides are trimmed before comparing; a null code throws on Trim.
            return tcCodigoDivisa.Trim() == Convert.ToString(EW_GLOBAL._Moneda._Codigo).Trim();
        }

        public bool _EsDivisaEmpresa()
        {
            return _Codigo.Trim() == Convert.ToString(EW_GLOBAL._Moneda._Codigo).Trim();
        }

        static public bool _ExisteDivisa(string tcCodigoDivisa)
        {
            // Codes containing reserved words are rejected before any lookup. Otherwise the
            // currency exists when MONEDA returns a non-blank codigo for the trimmed code.
            return !DB._Contiene_Palabras_Reservadas(tcCodigoDivisa) && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("moneda", "codigo", tcCodigoDivisa.Trim(), "codigo")));
        }

        static public List<Object> _ListaDivisas()
        {
            DataTable loMonedas = _Monedas();

            List<Object> loLista = new List<Object>();
            foreach (DataRow loFila in loMonedas.Rows)
            {
                // Each entry is "codigo|nombre" as stored, so padding in either column stays in
                // the text.
                loLista.Add(loFila["codigo"].ToString() + "|" + loFila["nombre"].ToString());
            }
            return loLista;
        }

        /// <summary>
        /// Muestra los cotizaciones la opcion de la moneda al activarse
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <param name="toExecuteOnClose"></param>
        public void _ShowCotizaciones(string tcCodigo = "", FormClosingEventHandler toExecuteOnClose = null)
        {
            // A non-blank code switches the record and loads it before the form opens; with no
            // code, the current record is shown. The form is then switched to its rates tab, and
            // the optional handler is attached to that form's closing event.
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                _Codigo = tcCodigo;
                _Load();
            }
            _Show();

            ((FormMante)_FormMante).ewtcPaginas.SelectTab("tpCotizaciones");
            if (toExecuteOnClose != null)
                ((Form)_FormMante).FormClosing += toExecuteOnClose;
        }

        public ewMascara _MascaraDivisa(string tcCampoMascara = "grantotal")
        {
            // The instance version reads the mask from the current record the first time a
            // code/field pair is requested, then reuses it even if the record is edited later.
            if (!_MascarasDivisas.ContainsKey(_Codigo + "/" + tcCampoMascara))
            {
                string lcMascara = Convert.ToString(_Campo(tcCampoMascara));
                _MascarasDivisas.Add(_Codigo + "/" + tcCampoMascara, new ewMascara(lcMascara));
            }
            return _MascarasDivisas[_Codigo + "/" + tcCampoMascara];
        }

        static public ewMascara _MascaraDivisa(string tcDivisa, string tcCampoMascara = "grantotal")
        {
            // On a cache miss, a new Divisa is created and loaded for the code, and its instance
            // method fills the cache. The static and instance versions share the same entries.
            if (!_MascarasDivisas.ContainsKey(tcDivisa + "/" + tcCampoMascara))
            {
                Divisa loDivisa = new Divisa(tcDivisa);
                loDivisa._Load();
                return loDivisa._MascaraDivisa(tcCampoMascara);
            }
            else
                return _MascarasDivisas[tcDivisa + "/" + tcCampoMascara];
        }

        /// <summary>
        /// Grid relation over the COTIZA rows of one currency, filtered by company currency
        /// (mempresa) and code, and ordered newest first. Items pair _Cotiza and _Coteuros as
        /// reciprocals. Saving refuses duplicate dates and a blank code, then raises _Saved.
        /// </summary>
        public class Cotizaciones : ewManteTRel<Cotizaciones.Cotizacion, Cotizaciones.Clave>
        {
            /// <summary>
            /// The parameterless form leaves the filter keys at their Clave defaults.
            /// </summary>
            public Cotizaciones()
            {
                CrearEstructura();
                _lEstableciendoCotizacionDia = false;
            }

            public Cotizaciones(string tcCodigoDivisa)
            {
                CrearEstructura();
                // The mempresa filter takes the global wc_moneda at construction time, so loaded
                // rates are those against the company currency.
                _Claves._Mempresa._Valor = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _cCodigoDivisa = tcCodigoDivisa;
                _Claves._Codigo._Valor = tcCodigoDivisa;
                _lEstableciendoCotizacionDia = false;
            }

            #region CLASES

            public class Clave : IClaves
            {
                public ClaveTRel _Mempresa { get; set; } // Mempresa de la cotización
                public ClaveTRel _Codigo { get; set; } // Codigo de la cotización

                public ClaveTRel _Fecha { get; set; } // Fecha de la cotización

                /// <summary>
                /// The values set here are replaced by the Cotizaciones(string) constructor, which
                /// assigns mempresa and code before any load.
                /// </summary>
                public Clave()
                {
                    _Mempresa = new ClaveTRel();
                    _Mempresa._EsFiltro = true;
                    _Mempresa._Valor = ""; // Indispensable
                    _Codigo = new ClaveTRel();
                    _Codigo._EsFiltro = true;
                    _Codigo._Valor = ""; // Indispensable
                    _Fecha = new ClaveTRel();
                    _Codigo._EsFiltro = true;
                    _Codigo._Valor = DateTime.Today; // Indispensable
                }
            }

            /// <summary>
            /// One COTIZA row. Whenever either rate is set outside loading, _Cotiza and _Coteuros
            /// are kept as reciprocals rounded to 6 decimals.
            /// </summary>
            public class Cotizacion : ILinTRel
            {
                private string _cMempresa = "";
                private string _cCodigo = "";
                private DateTime _dFecha = DateTime.Today;
                private decimal _nCotiza = 0;

                private decimal _nCoteuros = 0;

                private Cotizaciones _oParent = null;

                /// <summary>
                /// Moneda de la empresa
                /// </summary>
                public string _Mempresa
                {
                    get { return _cMempresa; }
                    set
                    {

                        // Changing the company or currency code calls _Exportar_Null on the
                        // parent, so _Parent must be assigned before these setters receive a new
                        // value.
                        if (value != _cMempresa)
                        {
                            _cMempresa = value;
                            _oParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// Codigo de la divisa
                /// </summary>
                public string _Codigo
                {
                    get { return _cCodigo; }
                    set
                    {
                        if (value != _cCodigo)
                        {
                            _cCodigo = value;
                            _oParent._Exportar_Null();
                        }
                    }
                }

                public DateTime _Fecha
                {
                    get { return _dFecha; }
                    set
                    {
                        if (_dFecha != value)
                        {
                            _dFecha = value;
                        }
                    }
                }

                public decimal _Cotiza
                {
                    get { return _nCotiza; }
                    set
                    {
                        if (_nCotiza != value)
                        {
                            _nCotiza = value;
                            // While the parent is loading, database values are kept as read;
                            // otherwise the reciprocal is recomputed. Example: setting 1.25 gives
                            // _Coteuros = round(1 / 1.25, 6) = 0.8. The recompute writes the
                            // backing field, so it does not run this setter again.
                            if (!_oParent._bIsLoading) RecalcularRatioCoteuros(_nCotiza);
                        }
                    }
                }

                /// <summary>
                /// Cotizacion del euro en la moneda de la empresa
                /// </summary>
                public decimal _Coteuros
                {
                    get { return _nCoteuros; }
                    set
                    {
                        if (_nCoteuros != value)
                        {
                            _nCoteuros = value;
                            // Mirror of _Cotiza: setting _Coteuros to 4 outside loading makes
                            // _Cotiza 0.25. This setter also reads _oParent, so the parent must be
                            // assigned.
                            if (!_oParent._bIsLoading) RecalcularRatioCotiza(_nCoteuros);
                        }
                    }
                }

                /// <summary>
                /// Assigned by the relation. The cast throws if anything other than a Cotizaciones
                /// is set.
                /// </summary>
                public object _Parent { get { return _oParent; } set { _oParent = (Cotizaciones)value; } }

                public Cotizacion()
                {

                }

                public bool Fila_Plena()
                {
                    DateTime ldFecha = _Fecha;

                    return true;
                }

                public void _UsarCoteurosParaDeterminarCotiza(decimal tnCoteuros)
                {
                    // Goes through the _Cotiza setter, so outside loading _Coteuros is then
                    // rebuilt from the rounded _Cotiza. An input of 3 gives _Cotiza 0.333333 and
                    // _Coteuros 3.000003.
                    _Cotiza = _ObtenerRatioUno(tnCoteuros);
                }

                public void _UsarCotizaParaDeterminarCoteuros(decimal tnCodiza)
                {
                    // Mirror of the method above, going through the _Coteuros setter.
                    _Coteuros = _ObtenerRatioUno(tnCodiza);
                }

                private void RecalcularRatioCotiza(decimal tnCoteuros)
                {
                    _nCotiza = _ObtenerRatioUno(tnCoteuros);
                }

                private void RecalcularRatioCoteuros(decimal tnCodiza)
                {
                    _nCoteuros = _ObtenerRatioUno(tnCodiza);
                }

                /// <summary>
                /// Reciprocal rounded to 6 decimals; zero maps to zero so no division by zero
                /// occurs.
                /// </summary>
                private decimal _ObtenerRatioUno(decimal tnValor)
                {
                    if (tnValor == 0.0m) return 0.000000m;
                    return Math.Round(1.000000m / tnValor, 6);
                }
            }
            #endregion

            #region EVENTS
            /// <summary>
            /// Raised with the message when base validation reports an error or when _Save finds
            /// duplicate dates; RaiseEvent_Error_Validar_Valor forwards the message to it.
            /// </summary>
            public delegate void _Error_Validar_Cotizacion_Handler(string tcErrorMessage);
            /// <summary>
            /// Evento disparado cuando un intento de actualizar la _Cotiza del _CurrentItem ha fallado debido a que ya existe una cotización en el mismo día.
            /// </summary>
            public event _Error_Validar_Cotizacion_Handler _Error_Validar_Cotizacion;

            /// <summary>
            /// Raised with null EventArgs after a successful _Save.
            /// </summary>
            public delegate void _Saved_Handler(object sender, EventArgs e);
            /// <summary>
            /// Se lanza al guardar las cotizaciones si todo ha ido correctamente.
            /// </summary>
            public event _Saved_Handler _Saved;
            #endregion

            #region CAMPOS
            private string _cCodigoDivisa = "";
            /// <summary>
            /// Once set by _EstablecerCotizacionDelDia it stays true for the life of the relation.
            /// Later calls then update a date even when a rate already exists for it.
            /// </summary>
            private bool _lEstableciendoCotizacionDia;
            #endregion

            #region METODOS

            #region PUBLIC METHODS

            /// <summary>Devuelve Ultima Cotizacion</summary>
            /// <param name="tcCodigo">Codigo de la divisa a comprobar</param>
            /// <returns>Decimal con la ultima cotización</returns>
            public static decimal ObtenerUltimaCotizacion(string tcCodigo = "")
            {
                // An empty code returns 0 without a query. Otherwise a fresh relation is loaded,
                // and its first item, the newest under the FECHA DESC ordering, gives _Coteuros.
                if (string.IsNullOrWhiteSpace(tcCodigo))
                    return 0.0m;

                Cotizaciones loManteCotizaciones = new Cotizaciones(tcCodigo);
                loManteCotizaciones._Load();

                Cotizacion loCotizacion = loManteCotizaciones._Items.FirstOrDefault();

                if (loCotizacion != null)
                    return loCotizacion._Coteuros;

                return 0.0m;
            }

            /// <summary>Devuelve Ultima Cotizacion</summary>
            /// <returns>Decimal con la ultima cotización</returns>
            public decimal ObtenerUltimaCotizacion()
            {
                // The instance version orders in memory by date, because unsaved rows added to
                // _Items need not be first.
                if (_Items.FirstOrDefault() != null)
                    return _Items.OrderByDescending(loEle => loEle._Fecha).FirstOrDefault()._Coteuros;

                return 0.0m;
            }

            /// <summary>Devuelve Ultima Cotizacion</summary>
            /// <param name="tcCodigo">Codigo de la divisa a comprobar</param>
            /// <returns>Decimal con la ultima cotización</returns>
            public static decimal ObtenerUltimaCotizacionDiv(string tcCodigo = "")
            {
                // Like the static ObtenerUltimaCotizacion, but returns _Cotiza.
                if (string.IsNullOrWhiteSpace(tcCodigo))
                    return 0.0m;

                Cotizaciones loManteCotizaciones = new Cotizaciones(tcCodigo);
                loManteCotizaciones._Load();

                Cotizacion loCotizacion = loManteCotizaciones._Items.FirstOrDefault();

                if (loCotizacion != null)
                    return loCotizacion._Cotiza;

                return 0.0m;
            }

            /// <summary>Devuelve Ultima Cotizacion</summary>
            /// <returns>Decimal con la ultima cotización</returns>
            public decimal ObtenerUltimaCotizacionDiv()
            {
                if (_Items.FirstOrDefault() != null)
                    return _Items.OrderByDescending(loEle => loEle._Fecha).FirstOrDefault()._Cotiza;

                return 0.0m;
            }

            /// <summary>Devuelve la fecha de la última cotización</summary>
            /// <param name="tcCodigo">Codigo de la divisa a comprobar</param>
            /// <returns>DateTime con la última fecha de cotización</returns>
            public static DateTime? ObtenerFechaUltimaCotizacion(string tcCodigo = "")
            {
                // Returns null instead of a date when the code is blank or no rate exists.
                if (string.IsNullOrWhiteSpace(tcCodigo))
                    return null;

                Cotizaciones loManteCotizaciones = new Cotizaciones(tcCodigo);
                loManteCotizaciones._Load();

                Cotizacion loCotizacion = loManteCotizaciones._Items.FirstOrDefault();

                if (loCotizacion != null)
                    return loCotizacion._Fecha;

                return null;
            }

            /// <summary>Devuelve la fecha de la última cotización</summary>
            /// <returns>DateTime con la última fecha de cotización</returns>
            public DateTime? ObtenerFechaUltimaCotizacion()
            {
                if (_Items.FirstOrDefault() != null)
                    return _Items.OrderByDescending(loEle => loEle._Fecha).FirstOrDefault()._Fecha;

                return null;
            }

            /// <summary>Establece la cotización para el día en cuestión. Si ya existe una se actualizará ese día sino se crea.</summary>
            /// <param name="tnCotizacion">Cotización</param>
            /// <param name="tdFecha">Fecha de cambio</param>
            public void _EstablecerCotizacionDelDia(decimal tnCotizacion, DateTime tdFecha)
            {
                // Skips the update when the date already has a rate, unless an earlier call has
                // set _lEstableciendoCotizacionDia. When it acts, the rate for that date is
                // created or changed and the whole relation is saved.
                if (!existeCotizacion(_Items, tdFecha) || _lEstableciendoCotizacionDia)
                {
                    this._lEstableciendoCotizacionDia = true;
                    ActualizarCotizacionFecha(_Items, tnCotizacion, tdFecha);
                    _Save();
                }
            }

            #endregion PUBLIC METHODS

            #region PRIVATE METHODS

            /// <summary>
            /// Loads a separate relation for the given code; a blank code counts as having no rate.
            /// </summary>
            private bool existeCotizacion(string tcDivisa, DateTime tdFecha)
            {
                if (string.IsNullOrWhiteSpace(tcDivisa))
                    return false;

                Cotizaciones loManteCotizaciones = new Cotizaciones(tcDivisa);
                loManteCotizaciones._Load();

                return existeCotizacion(loManteCotizaciones._Items, tdFecha);
            }

            private bool existeCotizacion(IEnumerable<Cotizacion> toItems, DateTime tdFecha)
            {
                // Dates are compared by day only, so a row stored with a time of day on the same
                // date counts as existing.
                return toItems.OrderByDescending(loEle => loEle._Fecha).Where(loEle => DateTime.Compare(loEle._Fecha.Date, tdFecha.Date) == 0).ToList().Any();
            }

            /// <summary>Actualiza La cotización de esa fecha</summary>
            /// <param name="tnCotizacion">Cotización</param>
            /// <param name="tdFecha">Fecha de cambio</param>
            public bool ActualizarCotizacionFecha(IEnumerable<Cotizacion> toItems, decimal tnCotizacion, DateTime tdFecha)
            {
                // Si no existe cotización y no está definido el objeto lo creamos.
                List<Cotizacion> loCotizaciones = toItems.OrderByDescending(loEle => loEle._Fecha).Where(loEle => DateTime.Compare(loEle._Fecha.Date, tdFecha.Date) == 0).ToList();
                Cotizacion loCotizacion;
                // An existing row for the day is reused. Otherwise a new item from _NewItem(-1) is
                // dated at midnight of tdFecha. _Cotiza is set first, then _Coteuros is derived
                // from the requested value.
                if (loCotizaciones.Any())
                    loCotizacion = loCotizaciones.FirstOrDefault();
                else
                {
                    loCotizacion = this._NewItem(-1);
                    loCotizacion._Fecha = tdFecha.Date;
                }
                loCotizacion._Cotiza = tnCotizacion;
                loCotizacion._UsarCotizaParaDeterminarCoteuros(tnCotizacion);

                return loCotizacion != null && loCotizacion._Cotiza == tnCotizacion;
            }

            public bool ActualizarCotizacionFecha(decimal tnCotizacion, DateTime tdFecha)
            {
                return ActualizarCotizacionFecha(this._Items, tnCotizacion, tdFecha);
            }
            
            /// <summary>Actualiza La cotización de la ultima fecha o si no existe, de la de hoy.</summary>
            /// <param name="tnCotizacion">Cotización</param>
            public bool ActualizarUltimaCotizacion(decimal tnCotizacion)
            {
                // The first item is the newest under the load order. If there is none, a new item
                // gets the rate. If the newest is dated exactly today at midnight, it is updated;
                // otherwise a new item dated today is added. The rate goes to _Coteuros, so
                // _Cotiza becomes its reciprocal.
                Cotizacion loCotizacion = this._Items.FirstOrDefault();

                if (loCotizacion == null)
                {
                    loCotizacion = _NewItem(-1);
                    loCotizacion._Coteuros = tnCotizacion;
                }
                else
                {
                    // DateTime.Compare includes the time. A newest row that carries a time of day
                    // on today's date therefore leads to a second row for today.
                    if (DateTime.Compare(loCotizacion._Fecha, DateTime.Today) == 0)
                    {
                        loCotizacion._Coteuros = tnCotizacion;
                    }
                    else
                    {
                        loCotizacion = _NewItem(-1);
                        loCotizacion._Fecha = DateTime.Today;
                        loCotizacion._Coteuros = tnCotizacion;
                    }
                }

                return loCotizacion != null && loCotizacion._Coteuros == tnCotizacion;
            }
            #endregion PRIVATE METHODS

            #endregion METODOS

            #region MANAGEMENT METHODS & EVENTS

            #region CONSTRUCTOR

            private void CrearEstructura()
            {
                // Base validation errors are routed to _Error_Validar_Cotizacion through
                // RaiseEvent_Error_Validar_Valor.
                _Error_Validar_Valor += RaiseEvent_Error_Validar_Valor;

                _DataBase = "GESTION";
                _Tabla = "COTIZA";
                _Condicion = "";
                _Titulo_Browser = "Buscar cotizaciones";
                // Rows load newest first. The static helpers and ActualizarUltimaCotizacion rely
                // on this when they take the first item.
                _OrdenarPor = "FECHA DESC";

                bool lVisible = false;
                bool lUpdateable = false;
                bool lEditable = true;

                // Key columns are added hidden, editable and not updatable.
                _AddCampoTRel("_Mempresa", "Mempresa", lVisible, lEditable, lUpdateable);
                _AddCampoTRel("_Codigo", "Codigo", lVisible, lEditable, lUpdateable);

                // The date and both rate columns are added only when the COTIZA table has them.
                // The rate columns show 6 decimals.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Fecha"))
                {
                    _AddCampoTRel("_Fecha", "Fecha",
                        ewCampoTRel.Visible.Si,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.Si,
                        DataGridViewAutoSizeColumnMode.Fill,
                        "Fecha", gridColumnsTypes.Fecha);
                }

                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Cotiza"))
                {
                    _AddCampoTRel("_Cotiza", "Cotiza",
                        ewCampoTRel.Visible.Si,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.Si,
                        DataGridViewAutoSizeColumnMode.AllCells,
                        "Valor 1 (divisa) en €",
                        gridColumnsTypes.Número,
                        new ewMascara("999,999.999999"));
                }


                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Coteuros"))
                {
                    _AddCampoTRel("_Coteuros", "Coteuros",
                        ewCampoTRel.Visible.Si,
                        ewCampoTRel.Updatable.Si,
                        ewCampoTRel.Editable.Si,
                        DataGridViewAutoSizeColumnMode.AllCells,
                        "Valor 1 € en (divisa)",
                        gridColumnsTypes.Número,
                        new ewMascara("999,999.999999"));
                }
            }
            #endregion

            #region METODOS PRIVADOS

            /// <summary>
            /// Actualizamos la cabecera de las columnas de cotizaciones con los simbolos.
            /// </summary>
            private void actualizarTitulosGridCotizaciones()
            {
                string lcSimEmpresa;
                string lcSimDivisa;
                // Runs only with a grid and a non-blank code. With company symbol E and currency
                // symbol X, the second and third grid columns read "Valor 1 X en E" and "Valor 1 E
                // en X". Grids other than Mantegrid keep their titles.
                if (_Grid != null && !string.IsNullOrWhiteSpace((string)_Claves._Codigo._Valor))
                {
                    lcSimEmpresa = Divisa._ObtenerSimboloDivisa(Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA")));
                    lcSimDivisa = Divisa._ObtenerSimboloDivisa((string)_Claves._Codigo._Valor);
                    if (_Grid is Mantegrid)
                    {
                        ((Mantegrid)_Grid)._Grid.Columns[1].HeaderText = "Valor 1 " + lcSimDivisa + " en " + lcSimEmpresa;
                        ((Mantegrid)_Grid)._Grid.Columns[2].HeaderText = "Valor 1 " + lcSimEmpresa + " en " + lcSimDivisa;
                    }
                }
            }

            #endregion METODOS PRIVADOS

            #region SOBREESCRITURA DE METODOS

            #region INIT_GRID & RECORDSET CONTROL
            protected override void _Configurar_Grid()
            {
                // Subscribes the new-row handler after the base grid setup.
                base._Configurar_Grid();

                // Manejador del evento de un nuevo registro del control de mantenimiento.
                _ManteGrid._DataSource_Row_New_Event += ManteGridCotizaciones__DataSource_Row_New_Event;
            }

            /// <summary>
            /// Método que se carga una vez al principio.
            /// </summary>
            public override void _Load()
            {
                // Titles are refreshed after every load, since the relation's code may have
                // changed.
                base._Load();
                actualizarTitulosGridCotizaciones();
            }

            private void ManteGridCotizaciones__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // A new grid row is dated today and copies both rates from the newest other row.
                // When it is the only row, both rates start at 1.
                _CurrentItem._Fecha = DateTime.Today;

                if (_Items.Count > 1)
                {
                    // _Coteuros is set before _Cotiza. Outside loading, each setter recomputes the
                    // other, and the final _Cotiza assignment recomputes _Coteuros from it.
                    _CurrentItem._Coteuros = _Items.Where(loEle => loEle != _CurrentItem).OrderByDescending(loEle => loEle._Fecha).First()._Coteuros;
                    _CurrentItem._Cotiza = _Items.Where(loEle => loEle != _CurrentItem).OrderByDescending(loEle => loEle._Fecha).First()._Cotiza;
                }
                else
                {
                    _CurrentItem._Coteuros = 1.000000M;
                    _CurrentItem._Cotiza = 1.000000M;
                }
            }

            #endregion INIT_GRID & RECORDSET CONTROL

            #region SAVE & EVENT CONTROL

            private void RaiseEvent_Error_Validar_Valor(string tcErrorMessage)
            {
                // With no subscriber the message is dropped and the grid is not refreshed.
                if (_Error_Validar_Cotizacion != null)
                {
                    _Error_Validar_Cotizacion(tcErrorMessage);
                    _Refresh("");
                }
            }

            private void RaiseSaved()
            {
                if (_Saved != null)
                    _Saved(this, null);
            }

            public bool _ComprobacionDuplicadosCorrecta(out string tcMensaje)
            {
                tcMensaje = "";

                // Groups by the full _Fecha, time included. Two rows for the same day at midnight
                // fail; the same day with different times passes.
                if (_Items.GroupBy(loEle => loEle._Fecha).Where(g => g.Count() > 1).ToList().Count > 0)
                {
                    // Alguna fecha tiene dos cotizaciones asociadas.
                    tcMensaje = "No puede haber mas de una cotización para una fecha determinada.";
                    return false;
                }

                return true;
            }

            public override bool _Save()
            {
                string lcMensaje = "";
                if (!_ComprobacionDuplicadosCorrecta(out lcMensaje))
                {
                    RaiseEvent_Error_Validar_Valor(lcMensaje);
                    return false;
                }

                // A relation with no currency code reports the error on the parent maintenance,
                // when there is one, and does not save.
                if (string.IsNullOrWhiteSpace((string)_Claves._Codigo._Valor))
                {
                    if (_ewMantePrincipal != null)
                    {
                        _ewMantePrincipal._Error_Message = "Se ha producido un error actualizando la cotización.";
                    }
                    return false;
                }

                bool lOk = base._Save();

                if (lOk) RaiseSaved();
                return lOk;
            }

            #endregion SAVE & EVENT CONTROL
            #endregion

            #endregion
        }

        #region Metodos privados
       /// <summary>
       /// Blank means no account and is valid. Otherwise the code must start with tcPatron (for
       /// prefix P, "P0001" passes) and exist as a Cuenta, which is disposed after the check. On a
       /// prefix mismatch, _Error_Message gets the specific text, or a generic one naming the
       /// prefix when none is given.
       /// </summary>
       private bool validarCtasDiferenciasCambio(string tcCandidato, string tcPatron, string tcMensajeErrorEspecifico = "")
        {
            bool lValidoValorCandidato = false;
            if (string.IsNullOrWhiteSpace(tcCandidato))
            {
                lValidoValorCandidato = true;
            }
            else if (tcCandidato.StartsWith(tcPatron))
            {
                using (Cuenta loCuenta = new Cuenta(tcCandidato))
                {
                    if (loCuenta._Existe_Registro())
                        lValidoValorCandidato = true;
                    else
                    {
                        _Error_Message = "La cuenta de cambio indicada no existe.";
                    }
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(tcMensajeErrorEspecifico))
                {
                    _Error_Message = "La cuenta de cambio indicada debe empezar por " + tcPatron;
                }
                else
                {
                    _Error_Message = tcMensajeErrorEspecifico;
                }
            }
            return lValidoValorCandidato;
        }

        private string ObtenerMensajeErrorDifCambioPositivas()
        {
            return "La cuenta introducida no se puede usar para contabilizar diferencias de cambio, debe usar una cuenta contable de tipo diferencias de cambio positivas (" + PatronDifPositiva + ") según tipo de cuenta informada en cuentas contables estándar. ";
        }

        private string ObtenerMensajeErrorDifCambioNegativas()
        {
            return "La cuenta introducida no se puede usar para contabilizar diferencias de cambio, debe usar una cuenta contable de tipo diferencias de cambio negativas (" + PatronDifNegativa + ") según tipo de cuenta informada en cuentas contables estándar. ";
        }

        public bool ValidarValorCtaDiferenciaCambio(string tcCandidato, bool tlValidarCuentaDifenciaPositiva)
        {
            // Public entry for validating an account before assigning it. The flag picks the
            // positive or the negative prefix and message.
            if (tlValidarCuentaDifenciaPositiva)
                return validarCtasDiferenciasCambio(tcCandidato, _cPatronDifPositiva, ObtenerMensajeErrorDifCambioPositivas());
            else
                return validarCtasDiferenciasCambio(tcCandidato, _cPatronDifNegativa, ObtenerMensajeErrorDifCambioNegativas());
        }

        public bool ValidarValorPosicionSimbolo(ref string tcValorCandidato, string tcValorDefecto = "D")
        {
            // Accepts exactly "D" or "I" after removing leading white space. An invalid default
            // falls back to "D". An invalid candidate is replaced by the default, an explanatory
            // message is set and false is returned. A valid candidate such as " I" is left
            // unchanged, leading space included.
            Regex loRegex = new Regex(@"^[DI]$");
            if ("D" != tcValorDefecto && !loRegex.Match(tcValorDefecto.TrimStart(new char[] { })).Success)
            {
                tcValorDefecto = "D";
            }
            if (!loRegex.Match(tcValorCandidato.TrimStart(new char[] { })).Success)
            {
                tcValorCandidato = tcValorDefecto;
                _Error_Message = "El valor designado para la posición del símbolo no es válido." + Environment.NewLine +
                    "Usar 'I' para designar la que se posicione a la izquierda. " + Environment.NewLine +
                    "Usar 'D' para designar la que se posicione a la derecha.";
                return false;
            }
            return true;
        }
        #endregion
    }
}
