/*
 * Maps the client record's columns to typed properties and gives access to the client's related
 * collections. Plain properties convert the stored value with Convert when read; when written,
 * they store it with _Campo and then call _Exportar_Null. Most properties that take a code first
 * look it up with DB.SQLValor. When the code is missing, they set _Error_Message and leave the
 * column as it was instead of throwing. Some setters trigger others: _Credito re-runs
 * _LimiteCreditoMoneda, and the withholding type and percentage switch their flags on. Most
 * related collections are created on first access, reloaded when _Codigo no longer matches their
 * key, and registered through _AddManteTRel on every read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;
using brinoria.cliente.Clases;
using System.Windows.Forms.Design;
using System.Security.Cryptography.X509Certificates;
using brinoria.reports;

namespace brinoria.cliente
{
    /// <summary>
    /// Maestro de Clientes.
    /// _Codigo
    /// _Nombre
    /// _CSB_Sepa
    /// _Operacio 
    /// _ClienteErp
    /// _Refundir
    /// _FechaAlta
    /// _FechaBaja
    /// _TipoIVA
    /// _RECC
    /// _LimiteCredito ///   _Credito
    ///               ///   _LimiteCreditoMoneda
    /// _TipoCliente
    /// _RetencionFiscal
    ///              /// _RetencionBaseFactura /// CAMPO MODO_RET
    ///              /// _RetencionTipo
    /// _RetencionNoFiscal
    ///              /// _RetencionNoFiscalTPC
    ///              /// _RetencionNoFiscalBaseFactura /// CAMPO MODRETNOFI
    /// _Recargo
    ///              /// _ReacargoFinanciero
    /// _LineaDescuento
    /// _Dto1
    /// _Dto2
    /// _ProntoPago
    /// _ImprimirCopiasFRA
    /// _FacturaPorPedido
    /// _ImprimirValorarAlbaran
    /// _ImprimirFacturaAlbaran
    /// _ImprimirFacturaElectronica 
    /// _LimiteCreditoBloquearVentas
    /// _LimiteCreditoBloqAlbaranes
    /// _LimiteCreditoBloqPedidos
    /// _LimiteCreditoBloqPresupuestos
    /// _Sync_ctc - Sincroniza con DC sobre la misma tabla
    /// _TRelContacTelefs
    /// _TRelDirecciones
    /// _TRelDatosBancarios
    /// _TRelVacaciones
    /// _TRelActividades
    /// _TRelEntregas (Entrega/Descarga de mercancias por el cliente)
    /// 
    /// </summary>
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IDatosContacto, IVacaciones, ISageReportsFilterProvider
    {
        /// <summary>
        /// Reads the CSB column as a flag through Convert.ToBoolean. The setter writes the value
        /// and then calls _Exportar_Null, the read/write pattern most simple properties below
        /// repeat.
        /// </summary>
        [DefaultValue(false)]
        public bool _CSB_Sepa
        {
            get { return Convert.ToBoolean(_Campo("CSB")); }
            set
            {
                _Campo("CSB", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _Refundir
        {
            get { return Convert.ToBoolean(_Campo("REFUNDIR")); }
            set
            {
                this._Campo("REFUNDIR", value);
                this._Exportar_Null();
            }
        }

        /// <summary>
        /// Fecha de alta.
        /// </summary>
        public DateTime _FechaAlta
        {
            // A DBNull column, or one holding exactly the fixed date built in mnino, is treated as
            // unset, and the current date and time are returned instead. Any other stored date is
            // returned with its time part.
            get
            {
                object oFechaAlta = this._Campo("F_ALTA");
                var mnino = new DateTime(2001, 1, 1);

                if (!DBNull.Value.Equals(oFechaAlta) && Convert.ToDateTime(oFechaAlta) != mnino)
                    return Convert.ToDateTime(oFechaAlta);
                else
                    return DateTime.Now;
            }
            // Stores the date without comparing it to _FechaBaja. Only the _FechaBaja setter
            // compares the two dates.
            set
            {
                _Campo("F_ALTA", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Fecha de baja.
        /// </summary>
        [DefaultValue(null)]
        public DateTime? _FechaBaja
        {
            // Both DBNull and a null reference mean there is no baja date. DateTime.MinValue is
            // also mapped back to null, so callers see either a real date or null.
            get
            {
                object oFechaBaja = _Campo("FECHA_BAJ");
                if ((oFechaBaja != DBNull.Value) && (oFechaBaja != null))
                {
                    if (DateTime.Compare(Convert.ToDateTime(oFechaBaja), DateTime.MinValue) == 0)
                        return null;
                    else
                        return Convert.ToDateTime(oFechaBaja);
                }
                else
                    return null;
            }
            // The check uses only the date part of _FechaAlta, so a baja on the same day as the
            // alta is accepted at any hour, and a baja one day earlier is rejected. Because
            // _FechaAlta falls back to the current date when unset, such a record only accepts a
            // baja from today onwards. A null value fails the first test, since GetValueOrDefault
            // gives DateTime.MinValue, but passes the second, so clearing the baja always
            // succeeds.
            set
            {
                string sFechaAlta;
                DateTime oFechaAlta = _FechaAlta.Date;

                if ((oFechaAlta <= value.GetValueOrDefault()) || (value == null))
                {
                    DateTime dfFechaBaja = new DateTime();
                    if (value != null)
                    {
                        // The accepted value is cut to its date part before being stored. For
                        // example, a baja given with a time of 15:30 is stored at midnight of that
                        // day.
                        dfFechaBaja = Convert.ToDateTime(value);
                        value = dfFechaBaja.Date;
                    }
                    _Campo("FECHA_BAJ", value);
                    _Exportar_Null();
                }
                else
                {
                    // A rejected value leaves FECHA_BAJ untouched. The message shows the first ten
                    // characters of each date's string form, and that form follows the current
                    // culture's date format.
                    sFechaAlta = Convert.ToString(oFechaAlta).Substring(0, 10);
                    string sFechaBaja = Convert.ToString(value).Substring(0, 10);
                    this._Error_Message = "La fecha de baja " + sFechaBaja + " no puede ser inferior a la fecha de alta " + sFechaAlta + ".";
                }
            }
        }

        /// <summary>
        /// IVA del cliente.
        /// </summary>
        [DefaultValue("")]
        public string _TipoIVA
        {
            get { return Convert.ToString(_Campo("TIPO_IVA")); }
            set
            {
                // A blank value is stored as it is, with no lookup, which clears the type. Any
                // other code is looked up in TIPO_IVA by CODIGO, reading CODIGO back; a blank
                // result counts as not found.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _Campo("TIPO_IVA", value);
                    _Exportar_Null();
                }
                else
                {
                    object oTipoIVA = DB.SQLValor("TIPO_IVA", "CODIGO", value, "CODIGO", "GESTION");
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(oTipoIVA)))
                    {
                        _Campo("TIPO_IVA", value);
                        _Exportar_Null();
                    }
                    else
                    {
                        // The error text takes its tax label from the trimmed global variable
                        // wc_iva, so its wording follows that setting instead of a fixed word.
                        var tipoiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                        tipoiva = tipoiva.Trim();
                        _Error_Message = "Código de tipo de " + tipoiva + " \"" + value + "\" inexistente.";
                    }
                }
            }
        }
        /// <summary>
        /// Read-only and not stored on the client. Each read looks up the GRUPOIVA column of the
        /// current _TipoIVA code in TIPO_IVA, so a type whose GRUPOIVA holds "3" gives 3. It
        /// returns 0 when no type is set or the column is blank.
        /// </summary>
        [DefaultValue(0)]
        public int _GrupoIVA
        {
            get
            {
                string sTipoIVA = _TipoIVA;

                if (!string.IsNullOrWhiteSpace(sTipoIVA))
                {
                    string sGrupoIVA = Convert.ToString(DB.SQLValor("TIPO_IVA", "CODIGO", sTipoIVA, "GRUPOIVA", "GESTION"));

                    if (!string.IsNullOrWhiteSpace(sGrupoIVA))
                        return Convert.ToInt32(sGrupoIVA);
                }
                return 0;
            }
        }
        /// <summary>
        /// Criterio de Caja.
        /// </summary>
        [DefaultValue(false)]
        public bool _RECC
        {
            get { return Convert.ToBoolean(_Campo("RECC")); }

            // Turning RECC on takes two checks. First, a client currency set and different from
            // _lcMonedaDefecto records an error and forces the value to false. Second, the value
            // is stored only for a TipoCliente.Nacional client; every other type gets false.
            set {
                var nokOk = true;
                if (value && !string.IsNullOrWhiteSpace(_Moneda) && _Moneda != _lcMonedaDefecto)
                {
                    _Error_Message = "No se permite marcar la casilla RECC ya que el proveedor tiene informada una divisa diferente a la de la empresa actual.";
                    nokOk = false;
                    value = false;
                }

                // nokOk keeps the two messages from stacking. A national client with a foreign
                // currency gets only the currency message, because value is already false here. A
                // non-national client with the default currency that is set to true gets false
                // stored plus the type message. Setting false on a non-national client stores
                // false with no message.
                if (_TipoCliente == TipoCliente.Nacional && nokOk)
                {
                    _Campo("RECC", value);
                }
                else
                {
                    _Campo("RECC", false);
                    if (value)
                        _Error_Message = "No se puede establecer el criterio de caja ya que el tipo de cliente no es Nacional.";
                }

                _Exportar_Null();
            }

        }


        [DefaultValue("")]
        public string _LimiteCreditoMoneda
        {
            // On a new record with blank LIM_MON, the getter first runs the setter with the
            // default currency, so the column is filled before the Convert.ToInt16 read below.
            get
            {
                if (_Estado == _EstadosMantenimiento.EntrandoNuevo
                    && string.IsNullOrWhiteSpace(Convert.ToString(_Campo("LIM_MON"))))
                    _LimiteCreditoMoneda = _lcMonedaDefecto;

                string sMoneda = _lcMonedaDefecto;

                // LIM_MON holds a marker, not a currency code. The marker 2 returns the client's
                // _Moneda, and 0, 1 or any other number returns _lcMonedaDefecto.
                if (Convert.ToInt16(_Campo("LIM_MON")) == 2)
                    sMoneda = _Moneda;

                return sMoneda;
            }
            // The marker depends on both the value and _Credito. A blank value gives "0". With a
            // credit limit, an existing currency gives "1" when it equals the default and "2"
            // otherwise, while an unknown currency records an error and gives "0". With a zero
            // limit, only the default currency is accepted, and it gives "0".
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (_Credito != 0)
                    {                        
                        // The passed code is only checked for existence and compared with the
                        // default. With marker 2, the getter returns _Moneda, not the value that
                        // was passed here.
                        if (Divisa._ExisteDivisa(value))
                        {
                            if (value == _lcMonedaDefecto)
                                _SetValueToCampo("1", "LIM_MON");
                            else
                                _SetValueToCampo("2", "LIM_MON");
                        }
                        else
                        {                            
                            this._Error_Message = Translate._This._Get("noexiste_codigomoneda", "No existe el código de moneda");
                            _SetValueToCampo("0", "LIM_MON");
                        }
                    }
                    else
                    {
                        // With a zero limit, a non-default currency records an error and leaves
                        // LIM_MON as it was, instead of resetting it.
                        if (value != _lcMonedaDefecto)
                        {                            
                            _Error_Message = Translate._This._Get(
                                "clientes_limitecreditomoneda1", 
                                "No se puede definir la divisa del cliente si el límite de crédito es 0."
                                );

                        }
                        else
                            _SetValueToCampo("0", "LIM_MON");
                    }
                }
                else
                    _SetValueToCampo("0", "LIM_MON");
            }
        }

        //Límite de crédito

        [DefaultValue(false)]
        public bool _Bloq_Ven
        {
            // BLOQ_VEN is also read and written by _LimiteCreditoBloquearVentas further down, so
            // both properties act on the same column.
            get { return Convert.ToBoolean(_Campo("BLOQ_VEN")); }
            set
            {
                _Campo("BLOQ_VEN", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Shares the BLOQALBVTA column with _LimiteCreditoBloqAlbaranes, so a change through
        /// either property is seen by the other.
        /// </summary>
        [DefaultValue(false)]
        public bool _Credito_Bloq_AlbVta
        {
            get { return Convert.ToBoolean(_Campo("BLOQALBVTA")); }
            set
            {

                _Campo("BLOQALBVTA", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Shares the BLOQPEDVTA column with _LimiteCreditoBloqPedidos.
        /// </summary>
        [DefaultValue(false)]
        public bool _Credito_Bloq_PedVta
        {
            get { return Convert.ToBoolean(_Campo("BLOQPEDVTA")); }
            set
            {
                _Campo("BLOQPEDVTA", value);
                _Exportar_Null();
            }

        }

        /// <summary>
        /// Shares the BLOQPREVTA column with _LimiteCreditoBloqPresupuestos.
        /// </summary>
        [DefaultValue(false)]
        public bool _Credito_Bloq_PreVta
        {
            get { return Convert.ToBoolean(_Campo("BLOQPREVTA")); }
            set
            {
                _Campo("BLOQPREVTA", value);
                _Exportar_Null();
            }

        }

        [DefaultValue(false)]
        public bool _Credito_Bloq_DepVta
        {
            get { return Convert.ToBoolean(_Campo("BLOQDEPVTA")); }
            set
            {
                _Campo("BLOQDEPVTA", value);
                _Exportar_Null();
            }

        }

        /// <summary>
        /// Stores the credit limit. It then passes a currency back through _LimiteCreditoMoneda so
        /// that LIM_MON matches the new amount.
        /// </summary>
        public decimal _Credito
        {
            get { return Convert.ToDecimal(_Campo("CREDITO")); }
            set
            {
                this._Campo("CREDITO", value);
                this._Exportar_Null();

                // CREDITO must be written before this step, because the _LimiteCreditoMoneda
                // setter reads _Credito. For example, raising the limit from 0 to 1000 while
                // LIM_MON is 0 reassigns the default currency with a nonzero credit, so the marker
                // becomes "1". Setting 0 resets the marker to "0".
                if (value == 0)
                    _LimiteCreditoMoneda = _lcMonedaDefecto;
                else
                    _LimiteCreditoMoneda = _LimiteCreditoMoneda;
            }
        }

        [DefaultValue("")]
        public string _Credito_Operacion
        {
            get { return Convert.ToString(_Campo("OPERACIO")); }
            set
            {
                _Campo("OPERACIO", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Checks the code against the CIA_CRED table before storing it. A blank value clears the
        /// column with no lookup, and an unknown code only sets _Error_Message.
        /// </summary>
        [DefaultValue("")]
        public string _Credito_Cia
        {
            get { return Convert.ToString(_Campo("CIA_CRED")); }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _Campo("CIA_CRED", value);
                    _Exportar_Null();
                }
                else
                {
                    object oCompanyia = DB.SQLValor("CIA_CRED", "CODIGO", value, "CODIGO", "GESTION");
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(oCompanyia)))
                    {
                        _Campo("CIA_CRED", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de compañía de crédito \"" + value + "\" inexistente.";
                }
            }
        }

        /// <summary>
        /// The code is checked in the TICREDIT table but stored in the TIPCREDIT column. A blank
        /// value clears it with no lookup.
        /// </summary>
        [DefaultValue("")]
        public string _Credito_Tipo
        {
            get { return Convert.ToString(_Campo("TIPCREDIT")); }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _Campo("TIPCREDIT", value);
                    _Exportar_Null();
                }
                else
                {
                    object oTipoCredito = DB.SQLValor("TICREDIT", "CODIGO", value, "CODIGO", "GESTION");
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(oTipoCredito)))
                    {
                        _Campo("TIPCREDIT", value);
                        _Exportar_Null();
                    }
                    else _Error_Message = "Código de tipo de crédito \"" + value + "\" inexistente.";
                }
            }
        }

        [DefaultValue("")]
        public string _Actividad
        {
            // Only the first item of _Actividades counts. Further activities are never returned
            // here, and an empty list gives "".
            get
            {
                if (_Actividades._Items.Count >= 1)
                    return _Actividades._Items[0]._Actividad;
                else
                    return "";
            }
            // A blank value is ignored entirely: nothing is cleared and no message is set, so this
            // property cannot remove an activity.
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // DB.SQLREGValor gives the matching row of table activi, or null. Both code
                    // and name fall back to "" when there is no row, and the blank code then leads
                    // to the error message below.
                    var r = DB.SQLREGValor("activi", "codigo", value, "GESTION");
                    string sActividad = r != null ? Convert.ToString(r["codigo"]) : "";
                    string sNombre = r != null ? Convert.ToString(r["nombre"]) : "";
                    // The name and code are read from the row, when one was found, before it is cleared.
                    if(r != null)
                    {
                        r.Clear();
                        r = null;
                    }

                    if (!string.IsNullOrWhiteSpace(sActividad))
                    {
                        // When an item exists, only its code is replaced and its _Nombre stays as
                        // it was. A new item gets both the code and the name read from the activi
                        // row.
                        if (_Actividades._Items.Count >= 1)
                            _Actividades._Items[0]._Actividad = value;
                        else
                        {
                            Actividades.Actividad nuevo = _Actividades._NewItem();
                            nuevo._Actividad = value;
                            nuevo._Nombre = sNombre;
                        }
                    }
                    else _Error_Message = "Código de actividad \"" + value + "\" inexistente.";
                }
            }
        }

        [DefaultValue(false)]
        public bool _RetencionFiscal
        {
            get { return Convert.ToBoolean(_Campo("RETENCION")); }
            set
            {
                _Campo("RETENCION", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Returns the withholding code to use for this client, or two spaces when there is none.
        /// </summary>
        public string _Retencion()
        {
            bool iRF;
            string s;

            iRF = _RetencionFiscal;
            s = "";

            // A client with no _Codigo gives two spaces even when fiscal withholding is on.
            // Otherwise the result depends on _RetencionFiscal, which is read above before this
            // check.
            if (string.IsNullOrWhiteSpace(_Codigo))
                return new string(' ', 2);

            if (iRF)
                s = _RetencionTipo;
            else
                s = new string(' ', 2);

            return s;
        }

        [DefaultValue(TipoRetencion.SobreBase)]
        public TipoRetencion _RetencionBaseFactura
        {
            // Builds three states from two columns. RETENCION off always gives SinRetencion,
            // whatever MODO_RET holds. When it is on, MODO_RET decides between on-base and
            // on-invoice.
            get
            {
                if (_RetencionFiscal)
                {
                    // In Torbetro mode the mode is always reported as on-base, whatever is stored in
                    // MODO_RET.
                    if (Convert.ToBoolean(_Campo("MODO_RET")) || _Torbetro) return TipoRetencion.SobreBase;
                    else return TipoRetencion.SobreFactura;
                }
                else return TipoRetencion.SinRetencion;
            }
            // SinRetencion only turns RETENCION off and leaves MODO_RET as it was. The earlier
            // mode therefore comes back if RETENCION is later turned on directly through
            // _RetencionFiscal.
            set
            {
                TipoRetencion valor = value;

                // Torbetro does not allow withholding on the invoice total; a request for it is turned
                // into on-base.
                if (_lTorbetro && valor == TipoRetencion.SobreFactura) valor = TipoRetencion.SobreBase;

                switch (valor)
                {
                    case TipoRetencion.SinRetencion:
                        _RetencionFiscal = false;
                        break;
                    case TipoRetencion.SobreBase:
                        _RetencionFiscal = true;
                        _Campo("MODO_RET", true);
                        break;
                    case TipoRetencion.SobreFactura:
                        _RetencionFiscal = true;
                        _Campo("MODO_RET", false);
                        break;
                }

                _Exportar_Null();
            }
        }

        [DefaultValue(1)]
        public int _nRetencionBaseFactura
        {
            // Integer view of _RetencionBaseFactura. It reads the enum's numeric value and writes
            // through the enum setter, so the on-base adjustment applies here too.
            get
            {
                return Convert.ToInt32(this._RetencionBaseFactura);
            }

            set
            {
                int nValor = value;

                // Values outside 0 to 2 fall back to 1. For example, -1 or 5 are stored as if 1
                // had been given.
                if (nValor < 0 || nValor > 2) nValor = 1;

                this._RetencionBaseFactura = (TipoRetencion)nValor;
            }

        }

        [DefaultValue("")]
        public string _RetencionTipo
        {
            get { return Convert.ToString(_Campo("TIPO_RET")); }
            set
            {
                // A blank value clears TIPO_RET but leaves RETENCION and MODO_RET as they are, so
                // fiscal withholding can stay on with no type.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _Campo("TIPO_RET", value);
                    _Exportar_Null();
                }
                else
                {
                    object oRetencionTipo = DB.SQLValor("TIPO_RET", "CODIGO", value, "CODIGO", "GESTION");
                    // The mode is switched on before TIPO_RET is written, and only when the
                    // current mode reads as zero. An existing mode is never overwritten by a type
                    // change.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(oRetencionTipo)))
                    {
                        // When a valid withholding type is set and no mode is defined yet, fiscal
                        // withholding is switched on: on-base in Torbetro mode, on-invoice otherwise.
                        if (_RetencionBaseFactura == 0)
                            _RetencionBaseFactura = (TipoRetencion)((this._Torbetro) ? 1 : 2);

                        _Campo("TIPO_RET", value);
                        _Exportar_Null();
                    }
                    else _Error_Message = "Código de retención \"" + value + "\" inexistente.";
                }
            }
        }

        [DefaultValue(false)]
        public bool _RetencionNoFiscal
        {
            get { return Convert.ToBoolean(_Campo("RETNOFISC")); }
            set
            {
                _Campo("RETNOFISC", value);
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Percentage for non-fiscal withholding.
        /// </summary>
        [DefaultValue(0)]
        public decimal _RetencionNoFiscalTPC
        {
            get { return Convert.ToDecimal(_Campo("TPCRETNOFI")); }
            set
            {
                // Accepts 0 to 100 inclusive. A positive value also turns RETNOFISC on, while 0
                // never turns it off. For example, 15 with the flag off stores 15 and sets the
                // flag, and 120 only records the error and changes nothing.
                if (value >= 0 && value <= 100)
                {
                    if (!_RetencionNoFiscal && value > 0)
                        _RetencionNoFiscal = true;

                    _Campo("TPCRETNOFI", value);
                    _Exportar_Null();
                }
                else _Error_Message = "El valor del % de retención fiscal no es correcto (" + value.ToString() + "). Tiene que ser un valor numérico entre 0 y 100.";
            }
        }

        [DefaultValue(TipoRetencion.SinRetencion)]
        public TipoRetencion _RetencionNoFiscalBaseFactura
        {
            get
            {
                if (_RetencionNoFiscal)
                {
                    // As with fiscal withholding, Torbetro always reports on-base, whatever is stored
                    // in MODRETNOFI.
                    if (Convert.ToBoolean(_Campo("MODRETNOFI")) || _Torbetro) return TipoRetencion.SobreBase;
                    else return TipoRetencion.SobreFactura;
                }
                else return TipoRetencion.SinRetencion;
            }
            // As with fiscal withholding, SinRetencion only clears RETNOFISC and keeps the last
            // MODRETNOFI.
            set
            {
                TipoRetencion valor = value;

                if (_lTorbetro && valor == TipoRetencion.SobreFactura) valor = TipoRetencion.SobreBase;

                switch (valor)
                {
                    case TipoRetencion.SinRetencion:
                        _RetencionNoFiscal = false;
                        break;
                    case TipoRetencion.SobreBase:
                        _RetencionNoFiscal = true;
                        _Campo("MODRETNOFI", true);
                        break;
                    case TipoRetencion.SobreFactura:
                        _RetencionNoFiscal = true;
                        _Campo("MODRETNOFI", false);
                        break;
                }
                _Exportar_Null();
            }
        }

        [DefaultValue(0)]
        public int _nRetencionNoFiscalBaseFactura
        {
            // Integer view of _RetencionNoFiscalBaseFactura, written through its enum setter.
            get
            {
                return Convert.ToInt32(this._RetencionNoFiscalBaseFactura);
            }
            set
            {
                int nValor = value;

                // Unlike the fiscal version, out-of-range values fall back to 0 here. For example,
                // 7 becomes 0 in this property, while _nRetencionBaseFactura would turn it into 1.
                if (nValor < 1 || nValor > 2) nValor = 0;

                this._RetencionNoFiscalBaseFactura = (TipoRetencion)nValor;
            }

        }

        [DefaultValue(false)]
        public bool _Recargo
        {
            get { return Convert.ToBoolean(_Campo("RECARGO")); }
            set
            {
                _Campo("RECARGO", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(0)]
        public decimal _RecargoFinanciero
        {
            get { return Convert.ToDecimal(_Campo("RECARFIN")); }
            set
            {
                _Campo("RECARFIN", value);
                _Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _LineaDescuento
        {
            get { return Convert.ToString(_Campo("LIN_DES")); }
            set
            {
                // Only a non-blank code different from the current one is looked up in LINEAS. A
                // blank value, or the code already stored, goes straight to _SetValueToCampo with
                // no lookup.
                if (!string.IsNullOrWhiteSpace(value) && _LineaDescuento != value)
                {
                    var oLinea = DB.SQLValor("LINEAS", "CODIGO", value, "CODIGO", "GESTION");
                    if (!string.IsNullOrWhiteSpace(oLinea.ToString()))
                    {
                        // _SetValueToCampo returns whether the value was stored.
                        // ValidacionLineaDescuento runs with the new code and false only after a
                        // successful store, so reassigning the current code never triggers it.
                        if (_SetValueToCampo(value, "LIN_DES"))
                            ValidacionLineaDescuento(value, false);
                    }
                    else _Error_Message = "El código de la linia de descuento \"" + value + "\" no existe.";
                }
                else
                    _SetValueToCampo(value, "LIN_DES");
            }
        }

        [DefaultValue(0)]
        public decimal _Dto1
        {
            get { return Convert.ToDecimal(_Campo("DESCU1")); }
            set
            {
                _Campo("DESCU1", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(0)]
        public decimal _Dto2
        {
            get { return Convert.ToDecimal(_Campo("DESCU2")); }
            set
            {
                _Campo("DESCU2", value);
                _Exportar_Null();
            }
        }

        public string _ClienteERP
        {
            get { return Convert.ToString(_Campo("CLIENTEERP")); }
            // Unlike most setters in this file, this one writes CLIENTEERP without calling
            // _Exportar_Null afterwards.
            set
            {
                _Campo("CLIENTEERP", value);
            }
        }

        [DefaultValue(0)]
        public decimal _ProntoPago
        {
            get { return Convert.ToDecimal(_Campo("PRONTO")); }
            set
            {
                _Campo("PRONTO", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(0)]
        public int _ImprimirCopiasFRA
        {
            get { return Convert.ToInt32(_Campo("COPIA_FRA")); }
            set
            {
                _Campo("COPIA_FRA", value);
                _Exportar_Null();
            }

        }

        [DefaultValue(false)]
        public bool _FacturaPorPedido
        {
            get { return Convert.ToBoolean(_Campo("FRAPED")); }
            set
            {
                _Campo("FRAPED", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _ImprimirValorarAlbaran
        {
            get { return Convert.ToBoolean(_Campo("VALOR_ALB")); }
            set
            {
                _Campo("VALOR_ALB", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _ImprimirFacturaAlbaran
        {
            get { return Convert.ToBoolean(_Campo("ALBAFRA")); }
            // Writes ALBAFRA without calling _Exportar_Null, unlike the neighbouring printing
            // flags.
            set
            {
                _Campo("ALBAFRA", value);
            }
        }

        [DefaultValue(false)]
        public bool _ImprimirFacturaElectronica
        {
            get { return Convert.ToBoolean(_Campo("FRAESI")); }
            set
            {
                _Campo("FRAESI", value);
                _Exportar_Null();
            }
        }


        [DefaultValue(false)]
        public bool _LimiteCreditoBloquearVentas
        {
            // Same BLOQ_VEN column as _Bloq_Ven, so the two properties always read the same value.
            get { return Convert.ToBoolean(_Campo("BLOQ_VEN")); }
            set
            {
                _Campo("BLOQ_VEN", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _LimiteCreditoBloqAlbaranes
        {
            get { return Convert.ToBoolean(_Campo("BLOQALBVTA")); }
            set
            {
                _Campo("BLOQALBVTA", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _LimiteCreditoBloqPedidos
        {
            get { return Convert.ToBoolean(_Campo("BLOQPEDVTA")); }
            set
            {
                _Campo("BLOQPEDVTA", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(false)]
        public bool _LimiteCreditoBloqPresupuestos
        {
            get { return Convert.ToBoolean(_Campo("BLOQPREVTA")); }
            set
            {
                _Campo("BLOQPREVTA", value);
                _Exportar_Null();
            }
        }

        [DefaultValue(true)]
        public bool _Sync_ctc
        {
            // The DefaultValue attribute is metadata only. The getter returns whatever SYNC_CTC
            // holds, converted to bool.
            get { return Convert.ToBoolean(_Campo("SYNC_CTC")); }
            set
            {
                _Campo("SYNC_CTC", value);
                _Exportar_Null();
            }
        }

        [DefaultValue("")]
        public string _Contacto
        {
            // The contact is the first item with _Predet set. When no item is marked and the list
            // has exactly one item, that item's person is used. With no items, or several unmarked
            // ones, the result is "".
            get
            {
                var persona = _TRelContacTelefs._Items.ToList().Find(p => p._Predet == true);
                if (persona != null) return persona._Persona;
                else if (_TRelContacTelefs._Items.Count == 1) return _TRelContacTelefs._Items[0]._Persona;
                else return "";
            }
            // The setter targets the same item the getter would read. When there is no such item
            // and the value is not blank, it adds a new item marked as default, so later reads
            // find it. A blank value with no target changes no contact.
            set
            {
                var persona = _TRelContacTelefs._Items.ToList().Find(p => p._Predet == true);
                if (persona != null) persona._Persona = value;
                else if (_TRelContacTelefs._Items.Count == 1) _TRelContacTelefs._Items[0]._Persona = value;
                else if (!string.IsNullOrWhiteSpace(value))
                {
                    ContacTelefs.ContacTelef telef = _TRelContacTelefs._NewItem();
                    telef._Persona = value;
                    telef._Predet = true;
                }
                // Runs after every branch, including the blank case where no contact was changed.
                setCampoDireccPredet("_Nombre", value);//Establece el campo en la predeterminada
            }
        }
        public clsLimiteCredito _LimiteCredito
        {
            // Created on first access. On every read, the object is bound again to this client and
            // given _Moneda as _Idioma, so a currency change after creation is picked up.
            get
            {
                if (_oLimiteCredito == null)
                    _oLimiteCredito = new clsLimiteCredito();

                _oLimiteCredito._Cliente = this;
                _oLimiteCredito._Idioma = _Moneda;
                return _oLimiteCredito;
            }
            // A non-null object is bound to this client before it is kept. Null clears the cached
            // object, and the next read creates a fresh one.
            set
            {
                if (value != null)
                {
                    value._Cliente = this;
                    value._Idioma = _Moneda;
                }
                _oLimiteCredito = value;
            }
        }


        public ContacTelefs _TRelContacTelefs
        {
            // Created with the current _Codigo and loaded on first access. When the stored key
            // _Claves._Cliente no longer equals _Codigo, the same object gets the new key and is
            // reloaded, so its items always belong to the current client. It is passed to
            // _AddManteTRel on every read, not only on creation.
            get
            {
                if (_oContacTelefs == null)
                {
                    _oContacTelefs = new ContacTelefs(_Codigo);
                    _oContacTelefs._ewMantePrincipal = this;
                    _oContacTelefs._Load();
                }
                else if (Convert.ToString(_oContacTelefs._Claves._Cliente._Valor) != _Codigo)
                {
                    _oContacTelefs._Claves._Cliente._Valor = _Codigo;
                    _oContacTelefs._Load();
                }
                _AddManteTRel(_oContacTelefs);
                return _oContacTelefs;
            }
        }

        public Direcciones _TRelDirecciones
        {
            get
            {
                // Same create, reload and register sequence as _TRelContacTelefs. _Contacto and
                // the default address update rely on these collections being current for _Codigo.
                if (_oDirecciones == null)
                {
                    _oDirecciones = new Direcciones(_Codigo);
                    _oDirecciones._ewMantePrincipal = this;
                    _oDirecciones._Load();
                }
                else if (Convert.ToString(_oDirecciones._Claves._Cliente._Valor) != _Codigo)
                {
                    _oDirecciones._Claves._Cliente._Valor = _Codigo;
                    _oDirecciones._Load();
                }
                _AddManteTRel(_oDirecciones);
                return _oDirecciones;
            }
        }


        public DatosBancarios _TRelDatosBancarios
        {
            get
            {
                // Loaded for the current _Codigo like the other relations. Changing the client
                // code reuses this object with a new key rather than creating another.
                if (_oDatosBancarios == null)
                {
                    _oDatosBancarios = new DatosBancarios(_Codigo);
                    _oDatosBancarios._ewMantePrincipal = this;
                    _oDatosBancarios._Load();
                }
                else if (Convert.ToString(_oDatosBancarios._Claves._Cliente._Valor) != _Codigo)
                {
                    _oDatosBancarios._Claves._Cliente._Valor = _Codigo;
                    _oDatosBancarios._Load();
                }
                _AddManteTRel(_oDatosBancarios);
                return _oDatosBancarios;
            }

        }

        public Vacaciones _TRelVacaciones
        {
            get
            {
                // Same lazy load, keyed on _Claves._Cliente and reloaded when _Codigo changes.
                if (_oVacaciones == null)
                {
                    _oVacaciones = new Vacaciones(_Codigo);
                    _oVacaciones._ewMantePrincipal = this;
                    _oVacaciones._Load();
                }
                else if (Convert.ToString(_oVacaciones._Claves._Cliente._Valor) != _Codigo)
                {
                    _oVacaciones._Claves._Cliente._Valor = _Codigo;
                    _oVacaciones._Load();
                }
                _AddManteTRel(_oVacaciones);
                return _oVacaciones;
            }
        }


        public Actividades _Actividades
        {
            get
            {
                // The _Actividad property reads and writes through this collection, so it is
                // loaded on the first use of _Actividad.
                if (_oActividades == null)
                {
                    _oActividades = new Actividades(_Codigo);
                    _oActividades._ewMantePrincipal = this;
                    _oActividades._Load();
                }
                else if (Convert.ToString(_oActividades._Claves._Cliente._Valor) != _Codigo)
                {
                    _oActividades._Claves._Cliente._Valor = _Codigo;
                    _oActividades._Load();
                }

                _AddManteTRel(_oActividades);
                return _oActividades;
            }
        }

        public EntregasCliente _TRelEntregas
        {
            get
            {
                // The key here is _Claves._Codigo instead of _Claves._Cliente; otherwise it
                // follows the same create, reload and register steps.
                if (_oEntregas == null)
                {
                    _oEntregas = new EntregasCliente(_Codigo);
                    _oEntregas._ewMantePrincipal = this;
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

        public Descuentos _TRelDescuen
        {
            get
            {
                // Same pattern, keyed on _Claves._Cliente.
                if (_oDescuentos == null)
                {
                    _oDescuentos = new Descuentos(_Codigo);
                    _oDescuentos._ewMantePrincipal = this;
                    _oDescuentos._Load();
                }
                else if (Convert.ToString(_oDescuentos._Claves._Cliente._Valor) != _Codigo)
                {
                    _oDescuentos._Claves._Cliente._Valor = _Codigo;
                    _oDescuentos._Load();
                }
                _AddManteTRel(_oDescuentos);
                return _oDescuentos;
            }
        }

        public Giros _TRelGiros
        {
            get
            {
                // Same pattern, keyed on _Claves._Cliente.
                if (_oGiros == null)
                {
                    _oGiros = new Giros(_Codigo);
                    _oGiros._ewMantePrincipal = this;
                    _oGiros._Load();
                }
                else if (Convert.ToString(_oGiros._Claves._Cliente._Valor) != _Codigo)
                {
                    _oGiros._Claves._Cliente._Valor = _Codigo;
                    _oGiros._Load();
                }
                _AddManteTRel(_oGiros);
                return _oGiros;
            }
        }

        public MandatosCliente _TRelMandatos
        {
            get
            {
                // Unlike the other relations, a code change builds a new MandatosCliente instead
                // of resetting the key. Items of the previous object are therefore not carried
                // over, and a new object is registered.
                if (this._oMandatos == null)
                {
                    this._oMandatos = new MandatosCliente(this._Codigo);
                    this._oMandatos._ewMantePrincipal = this;
                    this._oMandatos._Load();
                }
                else
                {
                    if (Convert.ToString(this._oMandatos._Claves._Cliente._Valor) != this._Codigo)
                    {
                        this._oMandatos = new MandatosCliente(this._Codigo);
                        this._oMandatos._ewMantePrincipal = this;
                        this._oMandatos._Load();

                    }
                }
                this._AddManteTRel(this._oMandatos);
                return this._oMandatos;
            }
        }

        public Cuotas _TRelCuotas
        {
            get
            {
                // Same pattern as the other relations: the existing object is reloaded with the
                // new key when _Codigo changes.
                if (this._oCuotas == null)
                {
                    this._oCuotas = new Cuotas(this._Codigo);
                    this._oCuotas._ewMantePrincipal = this;
                    this._oCuotas._Load();
                }
                else
                {
                    if (Convert.ToString(this._oCuotas._Claves._Cliente._Valor) != this._Codigo)
                    {
                        this._oCuotas._Claves._Cliente._Valor = this._Codigo;
                        this._oCuotas._Load();
                    }
                }
                this._AddManteTRel(this._oCuotas);
                return this._oCuotas;
            }
        }

        public PlantillasVenta _TRelPlantillasVenta
        {
            get
            {
                // This relation is not given _ewMantePrincipal when created. The other steps match
                // the other relations.
                if (this._oPlantillasVenta == null)
                {
                    this._oPlantillasVenta = new PlantillasVenta(this._Codigo);
                    this._oPlantillasVenta._Load();
                }
                else
                {
                    if (Convert.ToString(this._oPlantillasVenta._Claves._Cliente._Valor) != this._Codigo)
                    {
                        this._oPlantillasVenta._Claves._Cliente._Valor = this._Codigo;
                        this._oPlantillasVenta._Load();
                    }
                }
                this._AddManteTRel(this._oPlantillasVenta);
                return this._oPlantillasVenta;
            }
        }

        public PlantillasVentaLineas _TRelPlantillasVentaLineas
        {
            get
            {
                // Line items are keyed by the header currently selected in _TRelPlantillasVenta,
                // which is itself loaded and registered by this access. With no header selected,
                // an object built without keys is loaded instead.
                if (this._oPlantillasVentaLineas == null)
                {
                    //comprobar que hay una cabecera seleccionada
                    if (this._TRelPlantillasVenta._CurrentItem != null)
                    {
                        this._oPlantillasVentaLineas = new PlantillasVentaLineas(
                                                            _TRelPlantillasVenta._CurrentItem._Plantilla,
                                                            _TRelPlantillasVenta._CurrentItem._Divisa,
                                                            _TRelPlantillasVenta._CurrentItem._Tarifa);
                        this._oPlantillasVentaLineas._Load();
                    }
                    else
                    {
                        this._oPlantillasVentaLineas = new PlantillasVentaLineas();
                        this._oPlantillasVentaLineas._Load();
                    }
                }
                else
                {
                    // Later accesses reload only when a header is selected and its _Plantilla
                    // differs from the stored key. Only the _Plantilla key is updated, while
                    // divisa and tarifa keep the values from creation. With no header selected,
                    // the current lines are returned unchanged.
                    if (this._TRelPlantillasVenta._CurrentItem!=null && Convert.ToString(this._oPlantillasVentaLineas._Claves._Plantilla._Valor) != this._TRelPlantillasVenta._CurrentItem._Plantilla)
                    {
                        this._oPlantillasVentaLineas._Claves._Plantilla._Valor = this._TRelPlantillasVenta._CurrentItem._Plantilla;
                        this._oPlantillasVentaLineas._Load();
                    }
                }
                this._AddManteTRel(this._oPlantillasVentaLineas);
                return this._oPlantillasVentaLineas;
            }
        }
    }
}
