/*
 * Exposes the supplier record's own columns as typed properties. Each one reads or writes a column
 * through _Campo. Setters check or clamp what they receive and report problems through
 * _Error_Message instead of throwing, so an assignment can be silently replaced or ignored.
 * Several properties depend on each other: RECC, supplier type and currency restrict one another,
 * the two payment days must stay in order, and the exchange rate controls its limit date. The
 * related-table maintenances are created on first access, reloaded whenever the supplier code
 * changes and registered through _AddManteTRel. accionesPreLoad and deleteManteTRels reset or
 * delete them, and private helpers compute the next free supplier code and read or write the
 * default bank row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.ewbase.Clases;
using System.Linq;
using brinoria.enumerations;

namespace brinoria.docscompra
{
    public partial class Proveedor : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {

        /// <summary>
        /// Three retention states are packed into two boolean columns: RETENCION says whether there
        /// is retention and MODO_RET chooses between base and invoice.
        /// </summary>
        [DefaultValue(TipoRetencion.SobreBase)]
        public TipoRetencion _RetencionBaseFactura 
        {
            get
            {
                // RETENCION false gives SinRetencion whatever MODO_RET holds. RETENCION true with
                // MODO_RET true gives SobreBase, and RETENCION true with MODO_RET false gives
                // SobreFactura.
                if (Convert.ToBoolean(_Campo("RETENCION")))
                    if (Convert.ToBoolean(_Campo("MODO_RET")))
                        return TipoRetencion.SobreBase;
                    else
                        return TipoRetencion.SobreFactura;
                else
                    return TipoRetencion.SinRetencion;
            }
            set 
            {
                // A value outside the three handled cases writes nothing.
                switch (value)
                {
                    case TipoRetencion.SinRetencion:
                        // MODO_RET is left as it was, which is harmless because the getter ignores
                        // it while RETENCION is false.
                        _Campo("RETENCION", false);
                        break;
                    case TipoRetencion.SobreBase:
                        _Campo("RETENCION", true);
                        _Campo("MODO_RET", true);
                        break;
                    case TipoRetencion.SobreFactura:
                        _Campo("RETENCION", true);
                        _Campo("MODO_RET", false);
                        break;
                }
            }
        }

        /// <summary>
        /// Integer view of _RetencionBaseFactura, using the enum's numeric values in both
        /// directions.
        /// </summary>
        [DefaultValue(0)]
        public int _TipoRetencion
        {
            get
            {
                return (int)this._RetencionBaseFactura;
            }
            set
            {
                // An integer that is not a defined TipoRetencion value is dropped without setting
                // an error message.
                if (Enum.IsDefined(typeof(TipoRetencion), value))
                    this._RetencionBaseFactura = (TipoRetencion)value;
            }
        }

        /// <summary>
        /// Retention type code kept in TIPO_RET. A non-blank value must exist as CODIGO in the
        /// TIPO_RET table of the GESTION database.
        /// </summary>
        [DefaultValue("")]
        public string _RetencionTipo
        {
            get
            {
                return Convert.ToString(_Campo("TIPO_RET"));
            }
            set
            {
                // Tipo NO informado
                if (String.IsNullOrWhiteSpace(value))
                {
                    // A blank or whitespace value is stored as given, with no table lookup.
                    _Campo("TIPO_RET", value);
                    _Exportar_Null();
                }
                // Tipo informado
                else
                {
                    // Comprobar que su valor está contenido en la tabla de retenciones
                    if (!String.IsNullOrWhiteSpace(DB.SQLValor("TIPO_RET", "CODIGO", value, "CODIGO", "GESTION").ToString()))
                    {
                        // Si no tiene retención, ponerla sobre base
                        if (this._RetencionBaseFactura == 0)
                            this._RetencionBaseFactura = TipoRetencion.SobreBase;
                        // Reached only when the lookup returned a non-empty code. The check just
                        // above first switches a record whose retention mode compares equal to 0
                        // to SobreBase, so assigning a code also turns retention on. An unknown
                        // code leaves TIPO_RET unchanged and only sets the error message.
                        _Campo("TIPO_RET", value);
                        _Exportar_Null();
                    }
                    else
                        this._Error_Message = "Código de retención \"" + value + "\" inexistente.";
                }
            }
        }

        /// <summary>
        /// Enum view of the COMUNITARI column, going through _nTipoProveedor so that its side rules
        /// also apply here.
        /// </summary>
        [DefaultValue(TipoProveedor.Nacional)]
        public TipoProveedor _TipoProveedor 
        { 
            get
            {
                // The getter repairs bad data. An undefined stored number is rewritten as 1
                // through the _nTipoProveedor setter, which can also clear RECC and Recargo, so
                // reading this property can change the record.
                if (!Enum.IsDefined(typeof(TipoProveedor), this._nTipoProveedor))
                    this._nTipoProveedor = 1;
                return (TipoProveedor)_nTipoProveedor;
            }
            set
            {
                _nTipoProveedor = (int)value;
            }
        }

        [DefaultValue(1)]
        public int _nTipoProveedor
        {
            get
            {
                return Convert.ToInt32(_Campo("COMUNITARI"));
            }
            set
            {
                // If COMUNITARI is not among the loaded fields, the assignment is dropped with no
                // error.
                if (_lisCampos.ContainsKey("COMUNITARI"))
                {
                    Int32 lnValue = value;
                    // An undefined number is replaced by Nacional, with no error message.
                    if (!Enum.IsDefined(typeof(TipoProveedor), lnValue))
                        lnValue = (int)TipoProveedor.Nacional;
                    // RECC is kept only for Nacional suppliers, so changing to any other type
                    // clears it first through the _RECC setter.
                    if (this._RECC && lnValue != (Int32)TipoProveedor.Nacional)
                        this._RECC = false;
                    // Any type whose numeric value is above Nacional's also turns off _Recargo.
                    // These rules run before COMUNITARI is written, so at that moment the _RECC
                    // setter still sees the old type, which does not matter because it is only
                    // writing false.
                    if (lnValue > (Int32)TipoProveedor.Nacional)
                        this._Recargo = false;
                    _Campo("COMUNITARI", lnValue);
                    _Exportar_Null();
                }
            }
        }

        [DefaultValue("")]
        public string _CondicionesEntrega
        {
            get
            {
                return Convert.ToString(_Campo("C_ENT"));
            }
            set
            {
                _Campo("C_ENT", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Which column holds the RECC flag depends on the global variable WL_RECC: RECC when it is
        /// true, RECC2 otherwise. The getter and setter pick the column the same way, so both
        /// always use the same one.
        /// </summary>
        [DefaultValue(false)]
        public bool _RECC
        {
            get
            {
                string lcCampo = "RECC2";
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC")))
                    lcCampo = "RECC";
                return Convert.ToBoolean(_Campo(lcCampo));
            }
            set
            {
                string lcCampo = "RECC2";
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_RECC")))
                    lcCampo = "RECC";
                Boolean llRECCCorrecto = true;
                // El cliente tiene informada una moneda en la cual no hemos pasado por el formulario (añadido o editado)
                // y por lo tanto no hemos aplicado las validaciones correspondientes
                if (value && this._llDivisaCompra && !String.IsNullOrWhiteSpace(this._Moneda) && this._Moneda != this._lcMonedaDefecto)
                {
                    // Turning RECC on is refused when _llDivisaCompra is set and the supplier has
                    // a currency different from the company default. Reading _Moneda here can
                    // itself fill in the default currency on a new record.
                    this._Error_Message = "No se permite marcar la casilla RECC ya que el proveedor tiene informada una divisa diferente a la de la empresa actual.";
                    llRECCCorrecto = false;
                    value = false;
                }
                // RECC is stored as requested only for a Nacional supplier that passed the
                // currency check. In every other case false is written.
                if (this._TipoProveedor == TipoProveedor.Nacional & llRECCCorrecto)
                    _Campo(lcCampo, value);
                else
                {
                    _Campo(lcCampo, false);
                    // After a currency refusal value is already false, so the currency message is
                    // kept and not overwritten by the supplier-type message.
                    if (value)
                        this._Error_Message = "No se puede establecer el criterio de caja ya que el tipo de proveedor no es Nacional.";
                }
                // _Exportar_Null runs after every path, including when the value was forced to
                // false.
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Invoicing bank account in BANCO. A non-blank value must exist as CODIGO in the CUENTAS
        /// table, otherwise BANCO is unchanged and an error message is set.
        /// </summary>
        [DefaultValue("")]
        public string _FactBanco
        {
            get
            {
                return Convert.ToString(_Campo("BANCO"));
            }
            set
            {
                // Tipo NO informado
                if (String.IsNullOrWhiteSpace(value))
                {
                    _Campo("BANCO", value);
                    _Exportar_Null();
                }
                // Tipo informado
                else
                {
                    // Comprobar que su valor está contenido en la tabla de cuentas
                    if (!String.IsNullOrWhiteSpace(DB.SQLValor("CUENTAS", "CODIGO", value, "CODIGO", "GESTION").ToString()))
                        _Campo("BANCO", value);
                    else
                        this._Error_Message = "Cuenta bancaria \"" + value + "\" inexistente.";
                }
            }
        }

        /// <summary>
        /// Offset account in CONTRAPAR, checked against CUENTAS in the same way as _FactBanco.
        /// </summary>
        [DefaultValue("")]
        public string _Contrapartida
        {
            get
            {
                return Convert.ToString(_Campo("CONTRAPAR"));
            }
            set
            {
                // Tipo NO informado
                if (String.IsNullOrWhiteSpace(value))
                {
                    _Campo("CONTRAPAR", value);
                    _Exportar_Null();
                }
                // Tipo informado
                else
                {
                    // Comprobar que su valor está contenido en la tabla de cuentas
                    if (!String.IsNullOrWhiteSpace(DB.SQLValor("CUENTAS", "CODIGO", value, "CODIGO", "GESTION").ToString()))
                    {
                        _Campo("CONTRAPAR", value);
                        _Exportar_Null();
                    }
                    else
                        this._Error_Message = "Código de cuenta contrapartida \"" + value + "\" inexistente.";
                }
            }
        }

        /// <summary>
        /// A negative value becomes 1, not 0, and zero is accepted as is. For example -3 is stored
        /// as 1 along with a warning.
        /// </summary>
        [DefaultValue(0)]
        public int _DiasEntrega
        {
            get
            {
                return Convert.ToInt32(_Campo("DIAS_ENT"));
            }
            set
            {
                Int32 lnValue = value;
                if (lnValue < 0)
                {
                    lnValue = 1;
                    this._Error_Message = "Los días de entrega no pueden ser negativos. Días de entrega establecidos 1.";
                }
                _Campo("DIAS_ENT", lnValue);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Plain flag in the CSB column, with no validation.
        /// </summary>
        [DefaultValue(false)]
        public bool _CSB_Sepa
        {
            get
            {
                return Convert.ToBoolean(_Campo("CSB"));
            }
            set
            {
                _Campo("CSB", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// MOD349 is separate from the EXCLUIR349 column below; neither setter touches the other.
        /// </summary>
        [DefaultValue(false)]
        public bool _Incluir_349
        {
            get
            {
                return Convert.ToBoolean(_Campo("MOD349"));
            }
            set
            {
                _Campo("MOD349", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Plain flag in EXCLUIR349, with no validation.
        /// </summary>
        [DefaultValue(false)]
        public bool _Excluir349
        {
            get
            {
                return Convert.ToBoolean(_Campo("EXCLUIR349"));
            }
            set
            {
                _Campo("EXCLUIR349", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// The value is clamped first: a negative becomes 1 and anything above 30 becomes 30. Zero
        /// passes, and zero is also how an unset day is read.
        /// </summary>
        [DefaultValue(0)]
        public int _DiaPago1
        {
            get
            {
                return Convert.ToInt32(_Campo("DIAPAG"));
            }
            set
            {
                Int32 lnValue = value;
                if (lnValue < 0)
                {
                    lnValue = 1;
                    this._Error_Message = "El día de pago 1 no puede ser un valor negativo. Día de pago 1 establecido al día 1.";
                }
                else if (lnValue > 30)
                {
                    lnValue = 30;
                    this._Error_Message = "El día de pago 1 no puede ser un valor superior a 30. Día de pago 1 establecido al día 30.";
                }
                // Day 1 must not be later than day 2 unless day 2 is 0. For example, with day 2 at
                // 10, assigning 40 clamps it to 30; since 10 >= 30 is false, DIAPAG is left
                // unchanged and the clamp message is replaced by the order message.
                if (this._DiaPago2 == 0 || this._DiaPago2 >= lnValue)
                    _Campo("DIAPAG", lnValue);
                else
                    this._Error_Message = "El día de pago 1 (" + lnValue.ToString() + ") no puede ser un valor superior al día de pago 2 (" + this._DiaPago2.ToString() + ").";
            }
        }

        /// <summary>
        /// Mirror of _DiaPago1 with the same clamp to the range 1 to 30, for column DIAPAG2.
        /// </summary>
        [DefaultValue(0)]
        public int _DiaPago2
        {
            get
            {
                return Convert.ToInt32(_Campo("DIAPAG2"));
            }
            set
            {
                Int32 lnValue = value;
                if (lnValue < 0)
                {
                    lnValue = 1;
                    this._Error_Message = "El día de pago 2 no puede ser un valor negativo. Día de pago 2 establecido al día 1.";
                }
                else if (lnValue > 30)
                {
                    lnValue = 30;
                    this._Error_Message = "El día de pago 2 no puede ser un valor superior a 30. Día de pago 2 establecido al día 30.";
                }
                // Day 2 is accepted when day 1 is 0 or not later than it. For example, with day 1
                // at 15, assigning 5 is rejected and leaves DIAPAG2 as it was.
                if (this._DiaPago1 == 0 || this._DiaPago1 <= lnValue)
                    _Campo("DIAPAG2", lnValue);
                else
                    this._Error_Message = "El día de pago 2 (" + lnValue.ToString() + ") no puede ser un valor inferior al día de pago 1 (" + this._DiaPago1.ToString() + ").";
            }
        }

        /// <summary>
        /// The supplier's currency code, kept in the IDIOMA column.
        /// </summary>
        public string _Moneda
        {
            get
            {
                // While a new record is being entered, reading an empty currency writes the
                // company default through the setter, so the getter has a side effect. The default
                // passes the setter's RECC check.
                if (this._Estado == _EstadosMantenimiento.EntrandoNuevo &&
                    String.IsNullOrWhiteSpace(Convert.ToString(_Campo("IDIOMA"))))
                {
                    this._Moneda = this._lcMonedaDefecto;
                }
                return Convert.ToString(_Campo("IDIOMA"));
            }
            set
            {
                string lcMoneda = value;
                // No permitir informar una moneda diferente de la empresa por defecto si el proveedor es RECC
                if (!String.IsNullOrWhiteSpace(lcMoneda) && this._RECC && lcMoneda != this._lcMonedaDefecto)
                {
                    // With RECC on, a foreign currency is not rejected. The company default is
                    // stored in its place along with a warning.
                    this._Error_Message = "Con la casilla RECC marcada, no se puede informar una divisa diferente de la divisa por defecto de la empresa.";
                    lcMoneda = this._lcMonedaDefecto;
                }
                _Campo("IDIOMA", lcMoneda);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// The exchange rate in CAMBIO may be non-zero only when the currency is set, differs from
        /// the company default and the rate is not negative. Otherwise 0 is stored.
        /// </summary>
        [DefaultValue(0)]
        public decimal _Cambio 
        {
            get
            {
                return Convert.ToDecimal(_Campo("CAMBIO"));
            }
            set
            {
                if (value != 0)
                {
                    if (String.IsNullOrWhiteSpace(this._Moneda) || this._Moneda == this._lcMonedaDefecto)
                    {
                        this._Error_Message = "No se puede definir el cambio de la divisa ya que esta no está informada o es la misma que la de la empresa actual.";
                        value = 0;
                    }
                    else if (value < 0)
                    {
                        this._Error_Message = "No se puede definir como cambio de divisa un valor inferior a 0.";
                        value = 0;
                    }
                }
                _Campo("CAMBIO", value);
                // A zero rate also clears the limit date. For example, setting 1.2 while the
                // currency equals the default stores 0 and sets FEC_CAM to null.
                if (value == 0)
                    this._FechaLimiteCambio = null;
                _Exportar_Null();
            }
        }

        /// <summary>
        /// FEC_CAM is returned as null when it holds DBNull or null.
        /// </summary>
        [DefaultValue(null)] // Hay que informar el código en el XML porque no acepta valores null
        public DateTime? _FechaLimiteCambio 
        {
            get
            {
                object lValue = _Campo("FEC_CAM");
                if (lValue != System.DBNull.Value && lValue != null)
                    return Convert.ToDateTime(lValue);
                return null;
            }
            set
            {
                if (value.HasValue)
                {
                    // The value is compared with DateTime.Now, time of day included, so today's
                    // date at midnight already counts as past. Any earlier value is replaced by
                    // today plus one month. A null value skips the check and clears the column.
                    if (DateTime.Now.CompareTo(value) > 0)
                    {
                        this._Error_Message = "No se puede definir una fecha inferior o igual a la fecha actual.";
                        value = DateTime.Today.AddMonths(1);
                    }
                }
                _Campo("FEC_CAM", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Plain flag in NOCOMUSMS, with no validation.
        /// </summary>
        [DefaultValue(false)]
        public bool _NoComunicadoSms 
        {
            get
            {
                return Convert.ToBoolean(_Campo("NOCOMUSMS"));
            }
            set
            {
                _Campo("NOCOMUSMS", value);
                _Exportar_Null();
            }
        }
        /// <summary>
        /// The setter stores whatever it receives, null included, with no checks.
        /// </summary>
        [DefaultValue(null)] // Hay que informar el código en el XML porque no acepta valores null
        public DateTime? _FechaBloqComunicadoSms
        {
            get
            {
                var value = _Campo("FBLOQNOSMS");
                DateTime llDate = new DateTime(2001, 1, 1);

                // Both DBNull and the fixed date 2001-01-01 are returned as null, so that date
                // works as an empty marker in FBLOQNOSMS.
                if (!(DBNull.Value.Equals(value)) && Convert.ToDateTime(value) != llDate)
                {
                    return Convert.ToDateTime(value);
                }
                return null;
            }
            set
            {
                _Campo("FBLOQNOSMS", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Plain text in REFER_CAT, with no validation.
        /// </summary>
        [DefaultValue("")]
        public string _ReferCatastral
        {
            get
            {
                return Convert.ToString(_Campo("REFER_CAT"));
            }
            set
            {
                _Campo("REFER_CAT", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Created on first use, keyed by the current supplier code, with this record as its
        /// principal, and loaded. If the code changes later, the cached instance is given the new
        /// key and reloaded instead of being rebuilt. Every access registers it again through
        /// _AddManteTRel.
        /// </summary>
        public ContacTelefs _TRelContacTelefs
        {
            get
            {
                if (_oContacTelefs == null)
                {
                    _oContacTelefs = new ContacTelefs(_Codigo) { _ewMantePrincipal = this };
                    _oContacTelefs._Load();
                }
                else if (Convert.ToString(_oContacTelefs._Claves._Proveedor._Valor) != _Codigo)
                {
                    _oContacTelefs._Claves._Proveedor._Valor = _Codigo;
                    _oContacTelefs._Load();
                }
                _AddManteTRel(_oContacTelefs);
                return _oContacTelefs;
            }
        }

        /// <summary>
        /// Same lazy create, re-key and register pattern as _TRelContacTelefs, for addresses.
        /// </summary>
        public Direcciones _TRelDirecciones
        {
            get
            {
                if (_oDirecciones == null)
                {
                    _oDirecciones = new Direcciones(_Codigo) { _ewMantePrincipal = this };
                    _oDirecciones._Load();
                }
                else if (Convert.ToString(_oDirecciones._Claves._Proveedor._Valor) != _Codigo)
                {
                    _oDirecciones._Claves._Proveedor._Valor = _Codigo;
                    _oDirecciones._Load();
                }
                _AddManteTRel(_oDirecciones);
                return _oDirecciones;
            }
        }

        /// <summary>
        /// Same lazy pattern as _TRelContacTelefs, for bank details. getCampoBancoPredet and
        /// setCampoBancoPredet reach the bank rows through this property.
        /// </summary>
        public DatosBancarios _TRelDatosBancarios
        {
            get
            {
                if (_oDatosBancarios == null)
                {
                    _oDatosBancarios = new DatosBancarios(_Codigo) { _ewMantePrincipal = this };
                    _oDatosBancarios._Load();

                }
                else if (Convert.ToString(_oDatosBancarios._Claves._Proveedor._Valor) != _Codigo)
                {
                    _oDatosBancarios._Claves._Proveedor._Valor = _Codigo;
                    _oDatosBancarios._Load();
                }
                _AddManteTRel(_oDatosBancarios);
                return _oDatosBancarios;
            }
        }

        /// <summary>
        /// Same lazy pattern as _TRelContacTelefs, for holidays.
        /// </summary>
        public Vacaciones _TRelVacaciones
        {
            get
            {
                if (_oVacaciones == null)
                {
                    _oVacaciones = new Vacaciones(_Codigo) { _ewMantePrincipal = this };
                    _oVacaciones._Load();
                }
                else if (Convert.ToString(_oVacaciones._Claves._Proveedor._Valor) != _Codigo)
                {
                    _oVacaciones._Claves._Proveedor._Valor = _Codigo;
                    _oVacaciones._Load();
                }
                _AddManteTRel(_oVacaciones);
                return _oVacaciones;
            }
        }

        /// <summary>
        /// Same lazy pattern as _TRelContacTelefs, for activities, although this property is named
        /// without the _TRel prefix.
        /// </summary>
        public Actividades _Actividades
        {
            get
            {
                if (_oActividades == null)
                {
                    _oActividades = new Actividades(_Codigo) { _ewMantePrincipal = this };
                    _oActividades._Load();
                }
                else if (Convert.ToString(_oActividades._Claves._Proveedor._Valor) != _Codigo)
                {
                    _oActividades._Claves._Proveedor._Valor = _Codigo;
                    _oActividades._Load();
                }
                _AddManteTRel(_oActividades);
                return _oActividades;
            }
        }

        /// <summary>
        /// Same lazy pattern as _TRelContacTelefs, for drafts.
        /// </summary>
        public Giros _TRelGiros
        {
            get
            {
                if (_oGiros == null)
                {
                    _oGiros = new Giros(_Codigo) { _ewMantePrincipal = this };
                    _oGiros._Load();

                }
                else if (Convert.ToString(_oGiros._Claves._Proveedor._Valor) != _Codigo)
                {
                    _oGiros._Claves._Proveedor._Valor = _Codigo;
                    _oGiros._Load();
                }
                _AddManteTRel(_oGiros);
                return _oGiros;
            }
        }

        /// <summary>
        /// Same lazy pattern as _TRelContacTelefs, but each load is followed by
        /// _Actualizar_Definicion_Todos_Registros, both on creation and after a re-key.
        /// </summary>
        public Descuentos _TRelDescuen
        {
            get
            {
                if (_oDescuentos == null)
                {
                    _oDescuentos = new Descuentos(_Codigo) { _ewMantePrincipal = this };
                    _oDescuentos._Load();
                    // This runs after _Load so that it works on the rows just read.
                    _oDescuentos._Actualizar_Definicion_Todos_Registros();
                }
                else if (Convert.ToString(_oDescuentos._Claves._Proveedor._Valor) != _Codigo)
                {
                    _oDescuentos._Claves._Proveedor._Valor = _Codigo;
                    _oDescuentos._Load();
                    _oDescuentos._Actualizar_Definicion_Todos_Registros();
                }
                _AddManteTRel(_oDescuentos);
                return _oDescuentos;
            }
        }

        /// <summary>
        /// Images are keyed through the _Articulo key as "PRO-" plus the trimmed code, so a code of
        /// "A1 " gives "PRO-A1". _Codigo must not be null because of the Trim call.
        /// </summary>
        public brinoria.ewbase.Clases.Imagenes _TRelImagenes
        {
            get
            {
                if (_oImagenes == null)
                {
                    String lcArticulo = String.Empty;
                    lcArticulo = "PRO-" + _Codigo.Trim();
                    _oImagenes = new brinoria.ewbase.Clases.Imagenes(lcArticulo) { _ewMantePrincipal = this };
                    _oImagenes._Load();
                }
                else if (Convert.ToString(_oImagenes._Claves._Articulo._Valor) != "PRO-" + _Codigo.Trim())
                {
                    _oImagenes._Claves._Articulo._Valor = "PRO-" + _Codigo.Trim();
                    _oImagenes._Load();
                }
                _AddManteTRel(_oImagenes);
                return _oImagenes;
            }
        }

        /// <summary>
        /// Same lazy pattern as _TRelContacTelefs, but the key field is _Codigo instead of
        /// _Proveedor.
        /// </summary>
        public EntregasProveedor _TRelEntregas
        {
            get
            {
                if (_oEntregas == null)
                {
                    _oEntregas = new EntregasProveedor(_Codigo) { _ewMantePrincipal = this };
                    _oEntregas._Load();
                }
                else if (Convert.ToString(_oEntregas._Claves._Codigo._Valor) != _Codigo)
                {
                    _oEntregas._Claves._Codigo._Valor = _Codigo;
                    _oEntregas._Load();
                }
                _AddManteTRel(_oEntregas);
                return _oEntregas;
            }
        }

        #region "Campos no relacionales"

        /// <summary>
        /// Rebuilt and loaded whenever there is none or it belongs to another code. Unlike the
        /// _TRel properties, it is not registered through _AddManteTRel.
        /// </summary>
        public ListCamposAdicionales _ListCamposAdicionales
        {
            get
            {
                if (_oListCamposAdicionales == null || _oListCamposAdicionales._GetCodigo() != _Codigo)
                {
                    _oListCamposAdicionales = new ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Proveedores, _Codigo);
                    _oListCamposAdicionales._Load();
                }
                return _oListCamposAdicionales;
            }
            set
            {
                // An instance assigned here is replaced on the next read if its _GetCodigo() does
                // not match the current _Codigo.
                _oListCamposAdicionales = value;
            }
        }

        /// <summary>
        /// Always asks, whatever the record state.
        /// </summary>
        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio
        {
            get
            {
                return AccionTraspasoUltimoEjercicio.Preguntar;
            }
        }

        /// <summary>
        /// Computed from _Pais only while the cached prefix is blank. Once it is set, later changes
        /// to _Pais do not recompute it.
        /// </summary>
        public string _PrefijoTelefonico
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_lcPrefijoTelefonico))
                    _lcPrefijoTelefonico = FUNCTIONS._GetPrefix(this._Pais);
                return this._lcPrefijoTelefonico;
            }
        }
        #endregion
        /// <summary>
        /// Typed as object, but the setter casts to ContacTelefs, so any other non-null type throws
        /// InvalidCastException.
        /// </summary>
        public object _Parent
        {
            get
            {
                return this.loParent;
            }
            set
            {
                this.loParent = (ContacTelefs)value;
            }
        }

        /// <summary>
        /// Accepts only values from 0 to 100 inclusive. Anything else leaves DESCU1 unchanged and
        /// sets the error message.
        /// </summary>
        [DefaultValue(0)]
        public decimal _Dto1 
        {
            get
            {
                return Convert.ToDecimal(_Campo("DESCU1"));
            }
            set 
            {
                if (value >= 0 && value <= 100)
                {
                    _Campo("DESCU1", value);
                    _Exportar_Null();
                }
                else
                    this._Error_Message = "El valor del % del descuento 1 no es correcto (" + value.ToString() + "). Tiene que ser un valor numérico entre 0 y 100.";
            }
        }

        /// <summary>
        /// Same 0 to 100 rule as _Dto1, for column DESCU2.
        /// </summary>
        [DefaultValue(0)]
        public decimal _Dto2
        {
            get
            {
                return Convert.ToDecimal(_Campo("DESCU2"));
            }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    _Campo("DESCU2", value);
                    _Exportar_Null();
                }
                else
                    this._Error_Message = "El valor del % del descuento 2 no es correcto (" + value.ToString() + "). Tiene que ser un valor numérico entre 0 y 100.";
            }
        }

        /// <summary>
        /// Same 0 to 100 rule as _Dto1, for column PRONTO.
        /// </summary>
        [DefaultValue(0)]
        public decimal _ProntoPago
        {
            get
            {
                return Convert.ToDecimal(_Campo("PRONTO"));
            }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    _Campo("PRONTO", value);
                    _Exportar_Null();
                }
                else
                    this._Error_Message = "El valor del % de pronto pago no es correcto (" + value.ToString() + "). Tiene que ser un valor numérico entre 0 y 100.";
            }
        }
        /// <summary>
        /// Plain flag in SYNC_CTC, with no validation.
        /// </summary>
        [DefaultValue(true)]
        public Boolean _Sync_ctc
        {
            get
            {
                return Convert.ToBoolean(_Campo("SYNC_CTC"));
            }
            set
            {
                _Campo("SYNC_CTC", value);
                _Exportar_Null();
            }
        }

        void accionesPreLoad()
        {
            // Drops every registered maintenance whose full type name, lowercased, does not
            // contain "addons". The _TRel getters register their children again on their next
            // access.
            _ListewManteTRel.RemoveAll(x => !(x.GetType().FullName.Trim().ToLower().Contains("addons")));
            // Si el mantenimiento es de nuevo documento...
            if (String.IsNullOrWhiteSpace(this._Codigo))
            {
                // Eliminar la información de los mantenimientos
                if (this._oDirecciones != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oDirecciones._Claves._Proveedor._Valor)))
                {
                    // For a new record, each child that was already created and still carries
                    // another supplier's key is given an empty key and reloaded, so the new
                    // supplier starts with empty lists. Children never created stay null and are
                    // built later by their getters.
                    this._oDirecciones._Claves._Proveedor._Valor = "";
                    this._oDirecciones._Load();
                }
                if (this._oDatosBancarios != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oDatosBancarios._Claves._Proveedor._Valor)))
                {
                    this._oDatosBancarios._Claves._Proveedor._Valor = "";
                    this._oDatosBancarios._Load();
                }
                if (this._oContacTelefs != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oContacTelefs._Claves._Proveedor._Valor)))
                {
                    this._oContacTelefs._Claves._Proveedor._Valor = "";
                    this._oContacTelefs._Load();
                }
                if (this._oDescuentos != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oDescuentos._Claves._Proveedor._Valor)))
                {
                    this._oDescuentos._Claves._Proveedor._Valor = "";
                    this._oDescuentos._Load();
                }
                if (this._oGiros != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oGiros._Claves._Proveedor._Valor)))
                {
                    this._oGiros._Claves._Proveedor._Valor = "";
                    this._oGiros._Load();
                }
                // Deliveries use the _Codigo key field and images use _Articulo, matching their
                // getters.
                if (this._oEntregas != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oEntregas._Claves._Codigo._Valor)))
                {
                    this._oEntregas._Claves._Codigo._Valor = "";
                    this._oEntregas._Load();
                }
                if (this._oImagenes != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oImagenes._Claves._Articulo._Valor)))
                {
                    this._oImagenes._Claves._Articulo._Valor = "";
                    this._oImagenes._Load();
                }
                if (this._oVacaciones != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oVacaciones._Claves._Proveedor._Valor)))
                {
                    this._oVacaciones._Claves._Proveedor._Valor = "";
                    this._oVacaciones._Load();
                }
                if (this._oActividades != null && !String.IsNullOrWhiteSpace(Convert.ToString(this._oActividades._Claves._Proveedor._Valor)))
                {
                    this._oActividades._Claves._Proveedor._Valor = "";
                    this._oActividades._Load();
                }
            }
        }

        #region "Métodos privados"

        /// <summary>
        /// Elimina todos los datos de las tablas relacionales
        /// </summary>
        void deleteManteTRels()
        {
            // Each block reaches the child through its getter, which creates and registers it if
            // needed. It then makes sure the key is the current code, reloads, and deletes.
            if (Convert.ToString(this._TRelContacTelefs._Claves._Proveedor._Valor) != _Codigo)
                this._TRelContacTelefs._Claves._Proveedor._Valor = _Codigo;
            this._TRelContacTelefs._Load();
            this._TRelContacTelefs._Delete();
            if (Convert.ToString(this._TRelDirecciones._Claves._Proveedor._Valor) != _Codigo)
                this._TRelDirecciones._Claves._Proveedor._Valor = _Codigo;
            this._TRelDirecciones._Load();
            this._TRelDirecciones._Delete();
            if (Convert.ToString(this._TRelDatosBancarios._Claves._Proveedor._Valor) != _Codigo)
                this._TRelDatosBancarios._Claves._Proveedor._Valor = _Codigo;
            this._TRelDatosBancarios._Load();
            this._TRelDatosBancarios._Delete();
            if (Convert.ToString(this._Actividades._Claves._Proveedor._Valor) != _Codigo)
                this._Actividades._Claves._Proveedor._Valor = _Codigo;
            this._Actividades._Load();
            this._Actividades._Delete();
            if (Convert.ToString(this._TRelVacaciones._Claves._Proveedor._Valor) != _Codigo)
                this._TRelVacaciones._Claves._Proveedor._Valor = _Codigo;
            this._TRelVacaciones._Load();
            this._TRelVacaciones._Delete();
            if (Convert.ToString(this._TRelDescuen._Claves._Proveedor._Valor) != _Codigo)
                this._TRelDescuen._Claves._Proveedor._Valor = _Codigo;
            this._TRelDescuen._Load();
            this._TRelDescuen._Delete();
            if (Convert.ToString(this._TRelGiros._Claves._Proveedor._Valor) != _Codigo)
                this._TRelGiros._Claves._Proveedor._Valor = _Codigo;
            this._TRelGiros._Load();
            this._TRelGiros._Delete();
            // Images are matched by the "PRO-" plus trimmed code key, as in _TRelImagenes.
            if (Convert.ToString(this._TRelImagenes._Claves._Articulo._Valor) != "PRO-" + _Codigo.Trim())
                this._TRelImagenes._Claves._Articulo._Valor = "PRO-" + _Codigo.Trim();
            this._TRelImagenes._Load();
            this._TRelImagenes._Delete();
            if (Convert.ToString(this._TRelEntregas._Claves._Codigo._Valor) != _Codigo)
                this._TRelEntregas._Claves._Codigo._Valor = _Codigo;
            this._TRelEntregas._Load();
            // Deliveries are deleted last among the children, followed by the additional fields
            // list.
            this._TRelEntregas._Delete();
            // Eliminar campos adicionales
            this._ListCamposAdicionales._Delete();
        }
        /// <summary>
        /// Builds the INSERT by concatenation, quoting the text values and the line number through
        /// DB.SQLString and writing orden as the database's true or false literal. A failed insert
        /// sets the error message and returns false.
        /// </summary>
        bool insertTelfPro(String tcCodigo, int tnLinea, String tcTelefono, String tcTexto, bool tlOrden)
        {
            if (!DB.SQLExec("insert into " + brinoria.db.DB.SQLDatabase("GESTION", "TELF_PRO") + " (proveedor, telefono, texto, linea, orden) values (" + DB.SQLString(this._Codigo) + ", " + DB.SQLString(tcTelefono) + ", " + DB.SQLString(tcTexto) + ", " + DB.SQLString(tnLinea) + ", " + (tlOrden ? DB.SQLTrue() : DB.SQLFalse()) + ")"))
            {
                this._Error_Message = "Error insertando el segundo teléfono del proveedor.";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true with the free code in tcProEW, or false with an error message.
        /// </summary>
        bool obtenerSiguienteCodigo(ref string tcProEW)
        {
            int lnContVeces = 0;
            long lnNumProEW = 0;
            Int32 lnLonCampoCodProveed = Convert.ToInt32(EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            // The prefix is the first three characters of the trimmed wc_proveed variable. A
            // shorter value makes Substring throw.
            string lcPrefijo = EW_GLOBAL._GetVariable("wc_proveed").ToString().Trim().Substring(0, 3);
            Boolean llCodigooDisponible = false;
            DataTable lViewTempl = new System.Data.DataTable();
            // Cálculo de la próxima clave
            if (DB.SQLExec("SELECT MAX(codigo) as claveEw" +
                            " FROM " + DB.SQLDatabase("proveed") +
                            " WHERE codigo LIKE " + DB.SQLString(lcPrefijo + "%"), ref lViewTempl) && lViewTempl.Rows.Count > 0)
            {
                // MAX over no matching rows still returns one row holding DBNull, whose ToString
                // is empty, so the next check applies. If the query itself fails, the caller's
                // incoming tcProEW is kept.
                tcProEW = lViewTempl.Rows[0]["claveEw"].ToString().Trim();
            }
            if (String.IsNullOrWhiteSpace(tcProEW))
                tcProEW = lcPrefijo.PadRight(lnLonCampoCodProveed, '0');
            // The code must parse as a whole number. A code containing letters stops here with an
            // error.
            if (!long.TryParse(Convert.ToString(tcProEW), System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo, out lnNumProEW))
            {
                this._Error_Message = "No ha sido posible convertir el código de proveedor " + tcProEW + " a número.";
                return false;
            }
            lnContVeces = 0;
            do
            {
                // The candidate is the number plus one, so "4000000" gives "4000001". It is
                // available when the CODIGO lookup in PROVEED returns empty.
                tcProEW = (lnNumProEW + 1).ToString().Trim();
                if (String.IsNullOrWhiteSpace(DB.SQLValor("PROVEED",
                                                          "CODIGO",
                                                          tcProEW,
                                                          "CODIGO",
                                                          "GESTION").ToString()))
                {
                    llCodigooDisponible = true;
                }
                else
                    lnContVeces++;
            }
            while (!llCodigooDisponible && lnContVeces < 5);
            if (!llCodigooDisponible)
            {
                this._Error_Message = "Imposible obtener código de proveedor.";
                return false;
            }
            return llCodigooDisponible;
        }

        /// <summary>
        /// Looks for the first bank row whose _Orden is true, meaning the default row, and reads
        /// the public property whose name equals tcCampo exactly. Returns null when there is no
        /// default row or no such property.
        /// </summary>
        object getCampoBancoPredet(String tcCampo)
        {
            object loResul = null;
            DatosBancarios.DatoBancario loDato = this._TRelDatosBancarios._Items.ToList().Find(p => p._Orden);
            if (loDato != null)
            {
                Type type = loDato.GetType();
                foreach (System.Reflection.PropertyInfo info in type.GetProperties())
                {
                    if (info.Name == tcCampo)
                    {
                        loResul = info.GetValue(loDato, null);
                        break;
                    }
                }
            }
            return loResul;
        }
        /// <summary>
        /// Writes to the default bank row. When none exists, it creates one with _NewItem(-1), sets
        /// the field and marks it with _Orden, so later calls and getCampoBancoPredet find that
        /// row.
        /// </summary>
        void setCampoBancoPredet(String tcCampo, object toValor)
        {
            DatosBancarios.DatoBancario loDato = this._TRelDatosBancarios._Items.ToList().Find(p => p._Orden);
            if (loDato != null)
            {
                asignarPropiedad(loDato, tcCampo, toValor);
            }
            else
            {
                loDato = this._TRelDatosBancarios._NewItem(-1);
                if (loDato != null)
                {
                    asignarPropiedad(loDato, tcCampo, toValor);
                    // _Orden is set after the requested field, and only when _NewItem returned a
                    // row.
                    asignarPropiedad(loDato, "_Orden", true);
                }
            }
        }

        #endregion
    }
}
