using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using brinoria.ewbase;
using Microsoft.VisualBasic;
using brinoria.@global;
using brinoria.db;
using brinoria.objetos;

namespace brinoria.cliente
{
    public partial class Cliente : ewMante, interficies.IDirecciones, interficies.ITelefonos, interficies.IVacaciones, interficies.IDatosContacto, interficies.ISageReportsFilterProvider, interficies.IEntidadComunicado, interficies.ICliente, interficies.IMante, interficies.IGestionTipoIVA, interficies.IManteEntidadComunicados
    {

        #region Propiedades

        /// <summary>Proporciona el tipo de cliente. Puede ser igual a 1 (Nacional),
        /// 2 (Comunitario) o 3 (Extracomunitario). Si se indica un valor erróneo,
        /// se establecerá esta propiedad en 1.
        /// Ejemplo:
        /// <code>
        ///	_Cliente._nTipoCliente = 5;
        ///	iTipo = _Cliente._nTipoCliente; // Ahora iTipo = 1
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int _nTipoCliente
        {
            get => Convert.ToInt32(_Campo("COMUNITARI"));

            set
            {
                int nTipoCliente = value;
                // When the record has no COMUNITARI field the assignment is silently ignored.
                if (_lisCampos.ContainsKey("COMUNITARI"))
                {
                    // Values outside TipoCliente fall back to Nacional, so 5 is stored as 1.
                    if (!Enum.IsDefined(typeof(TipoCliente), nTipoCliente))
                        nTipoCliente = ((int)TipoCliente.Nacional);
                    // RECC is only kept for national customers; any other type switches it off.
                    if (_RECC && nTipoCliente != ((int)TipoCliente.Nacional))
                        _RECC = false;

                    // Non-national customers lose the surcharge and are revalidated, which relies
                    // on Comunitario and Extracomunitario being numerically above Nacional.
                    if (nTipoCliente > ((int)TipoCliente.Nacional))
                    {
                        _Recargo = false;
                        ValidacionPVerde();
                    }

                    _Campo("COMUNITARI", nTipoCliente);
                    _Exportar_Null();
                }
            }
        }

        /// <summary>Controla si el cliente es de contado si el cliente es de contado que controle si debe
        /// también acumular este cliente.
        /// Ejemplo:
        /// <code>
        ///	bRetorno = _Cliente._ClienteContado;
        /// if (bRetorno) {
        /// MessageBox.Show(_Cliente._Nombre + " es de contado.");
        ///
        /// if(_ValoresUsuario._wcvccont) { // >> Si deberá acumular clientes de contado
        ///     MessageBox.Show(_Cliente._Nombre + " se deberá acumular.");
        ///  }
        /// }
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _ClienteContado
        {
            get => Convert.ToBoolean(_Campo("CONTADO"));

            set
            {
                _Campo("CONTADO", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _Dia1
        {
            get => Convert.ToBoolean(_Campo("DIA1"));
            set
            {
                _Campo("DIA1", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _Dia2
        {
            get => Convert.ToBoolean(_Campo("DIA2"));
            set
            {
                _Campo("DIA2", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _Dia3
        {
            get => Convert.ToBoolean(_Campo("DIA3"));
            set
            {
                _Campo("DIA3", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _Dia4
        {
            get => Convert.ToBoolean(_Campo("DIA4"));
            set
            {
                _Campo("DIA4", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _Dia5
        {
            get => Convert.ToBoolean(_Campo("DIA5"));
            set
            {
                _Campo("DIA5", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _Dia6
        {
            get => Convert.ToBoolean(_Campo("DIA6"));
            set
            {
                _Campo("DIA6", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool _Dia7
        {
            get => Convert.ToBoolean(_Campo("DIA7"));
            set
            {
                _Campo("DIA7", value);
                _Exportar_Null();
            }
        }

        /// <summary>Propiedad para controlar las condiciones de entrega del cliente actual. 
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir las condiciones 
        /// de entrega del cliente actual.
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de las condiciones de entrega del cliente " + _Cliente._Codigo + " es el " + _Cliente._CondicionesEntrega + ".";
        ///	}
        ///	else {
        ///	    _Cliente._CondicionesEntrega = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con condiciones de entrega " + _Cliente._CondicionesEntrega + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _CondicionesEntrega
        {
            get => Convert.ToString(_Campo("C_ENT"));
            set
            {
                _Campo("C_ENT", value);
                _Exportar_Null();
            }
        }

        [System.ComponentModel.DefaultValue(0)]
        public int _Orden
        {
            get => Convert.ToInt32(_Campo("POSICION"));
            // Unlike the other setters, this one does not call _Exportar_Null.
            set => _Campo("POSICION", value);
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Moneda
        {
            get
            {
                // On a new record the currency is filled with the default currency the first time
                // it is read while blank, so a getter call can modify the record.
                if (_Estado == _EstadosMantenimiento.EntrandoNuevo && string.IsNullOrWhiteSpace(Convert.ToString(_Campo("IDIOMA"))))
                    _SetValueToCampo(_lcMonedaDefecto, "IDIOMA");

                return Convert.ToString(_Campo("IDIOMA"));
            }
            set
            {
                // Makes sure the global company currency object exists before the instalment check
                // and ValidacionPVerde run.
                if (EW_GLOBAL._Moneda == null)
                {
                    EW_GLOBAL._Moneda = new Divisa();
                    EW_GLOBAL._Moneda._Codigo = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
                }

                // A currency change is refused while instalments in another currency exist. The
                // old currency is written back and PropertyChanged is raised so a bound control
                // that already shows the new value reverts to the stored one.
                if (ExistenCuotasDistintaDivisa(value, this._Moneda))
                {
                    value = this._Moneda;
                    this._SetValueToCampo(value, "IDIOMA");
                    _Error_Message = "No se puede cambiar la divisa." + Environment.NewLine + Environment.NewLine + "Para poder cambiar la divisa el cliente no puede tener cuotas asignadas.";
                    NotifyPropertyChanged(nameof(this._Moneda));
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // When ValidacionRECC rejects the currency, nothing is stored and no
                        // message is set here.
                        if (ValidacionRECC(value))
                        {
                            if (Divisa._ExisteDivisa(value))
                            {
                                // Store first, then revalidate and reconfigure instalments with
                                // the new code; both calls receive the value explicitly rather
                                // than reading the field.
                                this._SetValueToCampo(value, "IDIOMA");
                                this.ValidacionPVerde(value, _NoApli_Impuesto_Artic, false);
                                this.ReconfigurarCuotas(value);
                            }
                            else
                            {
                                _Error_Message = "Código de moneda \"" + value + "\" inexistente.";
                            }
                        }
                    }
                    else
                    {
                        this._SetValueToCampo(value, "IDIOMA");
                        this.ValidacionPVerde(value, _NoApli_Impuesto_Artic, false);
                        this.ReconfigurarCuotas(value);
                    }
                }
            }
        }

        /// <summary>Proporciona el cambio de la divisa del cliente. Solo se puede definir
        /// si la divisa del cliente está informada y es distinta de la de la empresa actual.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public decimal _Cambio
        {
            get => Convert.ToDecimal(this._Campo("CAMBIO"));

            set
            {
                // A nonzero rate is only allowed for a currency that is set and differs from the
                // company default; otherwise it and any negative value are forced to 0 with a
                // message.
                if (value != 0)
                {
                    if (string.IsNullOrWhiteSpace(this._Moneda) || this._Moneda == this._lcMonedaDefecto)
                    {
                        _Error_Message = "No se puede definir el cambio de la divisa ya que esta no está informada o es la misma que la de la empresa actual.";
                        value = 0;
                    }
                    else if (value < 0)
                    {
                        _Error_Message = "No se puede definir como cambio de divisa un valor inferior a 0.";
                        value = 0;
                    }
                }

                this._Campo("CAMBIO", value);
                // A rate of 0 always clears the limit date, so a date set earlier does not survive
                // without a rate.
                if (value == 0)
                    _FechaLimiteCambio = null;

                this._Exportar_Null();
            }
        }

        /// <summary>Proporciona la fecha límite del cambio de divisa.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _FechaLimiteCambio
        {
            get
            {
                object dFecha = this._Campo("FEC_CAM");
                // DBNull and null both map to a null date.
                return dFecha == DBNull.Value || dFecha == null ? null : new DateTime?(Convert.ToDateTime(dFecha));
            }

            set
            {
                if (value.HasValue)
                {
                    // Rejects any date earlier than the current moment; DateTime.Today counts as
                    // past once the day has started. The replacement is one month from today, e.g.
                    // today 15 March gives 15 April.
                    if (DateTime.Now.CompareTo(value) > 0)
                    {
                        this._Error_Message = "No se puede definir una fecha inferior o igual a la fecha actual.";
                        value = DateTime.Today.AddMonths(1);
                    }
                }

                this._Campo("FEC_CAM", value);
                this._Exportar_Null();
            }
        }

        /// <summary>Proporciona la propiedad de excluir de la declaración
        /// modelo 349.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _Excluir349
        {
            get => Convert.ToBoolean(_Campo("EXCLUIR349"));

            set
            {
                _Campo("EXCLUIR349", value);
                _Exportar_Null();
            }
        }

        /// <summary>Proporciona la propiedad de Día de pago 1.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int _DiaPago1
        {
            get => Convert.ToInt32(_Campo("DIAPAG"));

            set
            {
                int nDiaPago1 = value;

                // A negative day is stored as 1, not 0, so a negative input never clears the
                // payment day; only 0 does.
                if (nDiaPago1 < 0)
                {
                    nDiaPago1 = 1;
                    this._Error_Message = "El día de pago 1 no puede ser un valor negativo. Día de pago 1 establecido al día 1.";
                }
                else if (nDiaPago1 > 30)
                {
                    nDiaPago1 = 30;
                    this._Error_Message = "El día de pago 1 no puede ser un valor superior a 30. Día de pago 1 establecido al día 30.";
                }

                // Day 1 may not exceed day 2 unless day 2 is unset (0). Example: day 2 = 10,
                // setting day 1 to 20 is rejected with a message and DIAPAG keeps its previous
                // value. The check runs after clamping, so 45 becomes 30 first and is then
                // compared.
                if (this._DiaPago2 == 0 || this._DiaPago2 >= nDiaPago1)
                {
                    this._Campo("DIAPAG", nDiaPago1);
                    this._Exportar_Null();
                }
                else
                {
                    this._Error_Message = "El día de pago 1 (" + nDiaPago1.ToString() + ") no puede ser un valor superior al día de pago 2 (" + this._DiaPago2.ToString() + ").";
                }
            }
        }

        /// <summary>Proporciona la propiedad de Día de pago 2.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int _DiaPago2
        {
            get => Convert.ToInt32(_Campo("DIAPAG2"));

            set
            {
                int nDiaPago2 = value;

                // As with day 1, a negative value becomes 1 and a value above 30 becomes 30 before
                // the order check.
                if (nDiaPago2 < 0)
                {
                    nDiaPago2 = 1;
                    this._Error_Message = "El día de pago 2 no puede ser un valor negativo. Día de pago 2 establecido al día 1.";
                }
                else if (nDiaPago2 > 30)
                {
                    nDiaPago2 = 30;
                    this._Error_Message = "El día de pago 2 no puede ser un valor superior a 30. Día de pago 2 establecido al día 30.";
                }

                // Day 2 is accepted when day 1 is unset, when it is not below day 1, or when it is
                // 0, which clears it. Example: day 1 = 15, setting day 2 to 10 is rejected and the
                // old value stays; setting it to 0 is stored.
                if (this._DiaPago1 == 0 || this._DiaPago1 <= nDiaPago2 || nDiaPago2 == 0)
                {
                    this._Campo("DIAPAG2", nDiaPago2);
                    this._Exportar_Null();
                }
                else
                {
                    this._Error_Message = "El día de pago 2 (" + nDiaPago2.ToString() + ") no puede ser un valor inferior al día de pago 1 (" + this._DiaPago1.ToString() + ").";
                }
            }
        }

        /// <summary>Proporciona la propiedad de inicio de días de no pago. Es la fecha de inicio de los días de no pago
        /// establecida por defecto para un cliente desde el mantenimiento de clientes.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _NoPago_Inicio
        {
            get
            {
                // Only the first non-payment period is exposed; further items in _TRelVacaciones
                // are ignored here.
                if (this._TRelVacaciones._Items.Count >= 1)
                    return this._TRelVacaciones._Items[0]._Inicio;

                return "";
            }

            set
            {
                if (this._TRelVacaciones._Items.Count >= 1)
                {
                    this._TRelVacaciones._Items[0]._Inicio = value;
                }
                else
                {
                    // With no period yet, a new one is created with start and end equal to the
                    // value, so setting only the start gives a one-date period.
                    Vacaciones.Vacacion oVacaciones = this._TRelVacaciones._NewItem(-1);
                    oVacaciones._Inicio = value;
                    oVacaciones._Final = value;
                }
            }
        }

        /// <summary>Proporciona la propiedad de fin de días de no pago. Es la fecha de final de los días de no pago
        /// establecida por defecto para un cliente desde el mantenimiento de clientes.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _NoPago_Final
        {
            get
            {
                if (this._TRelVacaciones._Items.Count >= 1)
                    return this._TRelVacaciones._Items[0]._Final;

                return "";
            }

            set
            {
                if (this._TRelVacaciones._Items.Count >= 1)
                {
                    this._TRelVacaciones._Items[0]._Final = value;
                }
                else
                {
                    // As for the start, creating the period sets both ends to the given value, so
                    // _NoPago_Inicio must be set after this if it differs.
                    Vacaciones.Vacacion oVacaciones = this._TRelVacaciones._NewItem(-1);
                    oVacaciones._Inicio = value;
                    oVacaciones._Final = value;
                }
            }
        }

        /// <summary>Propiedad para controlar el tipo de facturación del cliente actual. 
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir el tipo 
        /// de facturación del cliente actual. Si se define un tipo de facturación que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código del tipo de facturación del cliente " + _Cliente._Codigo + " es el " + _Cliente._TipoFacturacion + ".";
        ///	}
        ///	else {
        ///	    _Cliente._TipoFacturacion = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con el tipo de facturación " + _Cliente._TipoFacturacion + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _TipoFacturacion
        {
            get => Convert.ToString(_Campo("TIPOFAC"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Unknown codes leave the field unchanged and only set _Error_Message; blank
                    // values are stored without lookup. The same pattern applies to the other code
                    // properties below.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("TIPO_FAC", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("TIPOFAC", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de tipo de facturación \"" + value + "\" inexistente.";
                }
                else
                {
                    _Campo("TIPOFAC", value);
                    _Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar el país del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir el país 
        /// del cliente actual. Si se define mediante el código del país un país que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El país del cliente " + _Cliente._Codigo + " es " + _Cliente._Pais + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Pais = "10";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con el país " + _Cliente._Pais + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Pais
        {
            get => Convert.ToString(_Campo("PAIS"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (EW_GLOBAL._Moneda == null)
                    {
                        EW_GLOBAL._Moneda = new Divisa();
                        EW_GLOBAL._Moneda._Codigo = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
                    }
                    Dictionary<string, object> oRetorno = new Dictionary<string, object>();
                    oRetorno = DB.SQLREGValor("PAISES", "CODIGO", value, "COMUNES");

                    string cAux = string.Empty;
                    // Keys are read in lower case; a missing "codigo" key is treated as an unknown
                    // country. The "cee" and "moneda" keys are read without that check.
                    if (oRetorno.ContainsKey("codigo"))
                        cAux = Convert.ToString(oRetorno["codigo"]);

                    if (!string.IsNullOrWhiteSpace(cAux))
                    {
                        // The country is stored before the customer type and currency are derived
                        // from it, so those setters see the new country.
                        this._Campo("PAIS", value);

                        bool cee = Convert.ToBoolean(oRetorno["cee"]);

                        string emp_pais = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_emppais")).ToString().Trim();
                        // The company's own country makes the customer national; otherwise EU
                        // membership decides between community and non-EU. A blank company country
                        // never matches.
                        if (!string.IsNullOrWhiteSpace(emp_pais) && emp_pais == value)
                            this._TipoCliente = TipoCliente.Nacional;
                        else if (cee)
                            this._TipoCliente = TipoCliente.Comunitario;
                        else
                            this._TipoCliente = TipoCliente.Extracomunitario;

                        // With RECC active the currency is left untouched; otherwise the country's
                        // currency is applied only when it exists in the MONEDA table, and goes
                        // through the _Moneda setter with all its checks.
                        if (!_RECC)
                        {
                            string campoMoneda = Convert.ToString(oRetorno["moneda"]);
                            if (!string.IsNullOrWhiteSpace(campoMoneda) && !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("MONEDA", "CODIGO", campoMoneda, "CODIGO", "GESTION"))))
                            {
                                this._Moneda = campoMoneda;
                            }
                        }

                        ValidacionPVerde();
                        this._Exportar_Null();
                        // Also copies the country to the default address.
                        this.setCampoDireccPredet(nameof(this._Pais), value);
                    }
                    else
                        _Error_Message = "Código de país \"" + value + "\" inexistente.";

                    if (oRetorno != null)
                    {
                        oRetorno.Clear();
                        oRetorno = null;
                    }
                }
                else
                {
                    this._Campo("PAIS", value);
                    this._Exportar_Null();
                    this.setCampoDireccPredet(nameof(this._Pais), value);
                }
            }
        }

        /// <summary>Propiedad para controlar el vendedor del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir el vendedor 
        /// del cliente actual. Si se define mediante el código del vendedor un vendedor que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El vendedor del cliente " + _Cliente._Codigo + " es " + _Cliente._Vendedor + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Vendedor = "10";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con el vendedor " + _Cliente._Vendedor + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Vendedor
        {
            get => Convert.ToString(_Campo("VENDEDOR"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("VENDEDOR", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("VENDEDOR", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de vendedor \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("VENDEDOR", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar la tarifa de venta del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la tarifa de venta 
        /// del cliente actual. Si se define mediante el código de la tarifa de venta una 
        /// tarifa que no existe en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de tarifa de venta del cliente " + _Cliente._Codigo + " es el " + _Cliente._TarifaVenta + ".";
        ///	}
        ///	else {
        ///	    _Cliente._TarifaVenta = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con la tarifa de venta " + _Cliente._TarifaVenta + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _TarifaVenta
        {
            get => Convert.ToString(_Campo("TARIFA"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("TARIFAS", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("TARIFA", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de tarifa \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("TARIFA", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar la cuenta de cliente factura del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la cuenta de cliente factura
        /// del cliente actual. Si se define mediante el código de la cuenta cliente factura un 
        /// cuenta cliente factura que no existe en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de cliente factura del cliente " + _Cliente._Codigo + " es el " + _Cliente._ClienteFactura + ".";
        ///	}
        ///	else {
        ///	    _Cliente._ClienteFactura = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con la cuenta cliente factura " + _Cliente._ClienteFactura + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _ClienteFactura
        {
            get => Convert.ToString(_Campo("CLIFINAL"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Both the invoice customer and the counterpart are validated against the
                    // CUENTAS table.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CUENTAS", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("CLIFINAL", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de cuenta cliente factura \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("CLIFINAL", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar la cuenta de contrapartida del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la 
        /// cuenta de contrapartida del cliente actual. Si se define la cuenta de contrapartida que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de contrapartida del cliente " + _Cliente._Codigo + " es el " + _Cliente._Contrapartida + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Contrapartida = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con la cuenta de contrapartida " + _Cliente._Contrapartida + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Contrapartida
        {
            get => Convert.ToString(_Campo("CONTRAPAR"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CUENTAS", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("CONTRAPAR", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de cuenta contrapartida \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("CONTRAPAR", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar la constante PLE del registro del libro de facturas del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la 
        /// constante PLE del cliente actual.
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("La constante PLE del cliente " + _Cliente._Codigo + " es " + _Cliente._PleFact + ".";
        ///	}
        ///	else {
        ///	    _Cliente._PleFact = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con la constante PLE " + _Cliente._PleFact + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _PleFact
        {
            get => Convert.ToString(_Campo("PLEFACT"));
            set
            {
                _Campo("PLEFACT", value);
                _Exportar_Null();
            }
        }

        /// <summary>Propiedad para controlar del formato de exportación de las facturas del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir el formato de exportación 
        /// de las facturas del cliente actual mediante un valor numérico dentro del rango existente para indicarlo.
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El formato de exportación de las facturas del cliente " + _Cliente._Codigo + " es el " + _Cliente._EF_Formato + ".";
        ///	}
        ///	else {
        ///	    _Cliente._EF_Formato = "2";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con el formato de exportación de facturas " + _Cliente._EF_Formato + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int _EF_Formato
        {
            get => Convert.ToInt32(_Campo("EF_FORMAT"));
            set
            {
                _Campo("EF_FORMAT", value);
                _Exportar_Null();
            }
        }

        /// <summary>Propiedad para controlar de la cuanta bancaria de las facturas exportadas del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la cuenta bancaria
        /// de las facturas del cliente actual.
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("La cuenta bancaria de las facturas exportadas del cliente " + _Cliente._Codigo + " es el " + _Cliente._EF_CuentaBancaria + ".";
        ///	}
        ///	else {
        ///	    _Cliente._EF_CuentaBancaria = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con la cuenta bancaria de las facturas exportadas " + _Cliente._EF_CuentaBancaria + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _EF_CuentaBancaria
        {
            get => Convert.ToString(_Campo("EF_CUEBANC"));
            set
            {
                _Campo("EF_CUEBANC", value);
                _Exportar_Null();
            }
        }

        /// <summary>Proporciona la propiedad de si hay que enviar por email las facturas exportadas de los clientes.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _EF_EnviarPorEmail
        {
            get => Convert.ToBoolean(_Campo("EF_ENVMAIL"));

            set
            {
                _Campo("EF_ENVMAIL", value);
                _Exportar_Null();
            }
        }

        /// <summary>Proporciona la propiedad de adjuntar factura al email con facturas exportadas de los clientes.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _EF_AdjuntarFactura
        {
            get => Convert.ToBoolean(_Campo("EF_ADJFACT"));

            set
            {
                _Campo("EF_ADJFACT", value);
                _Exportar_Null();
            }
        }

        /// <summary>Proporciona la propiedad entero del tipo de adjunto para el email con facturas exportadas de los clientes.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int _EF_AdjuntarFacturaFormatoInt
        {
            get => Convert.ToInt32(_Campo("EF_TIPODOC"));

            set
            {
                int nns_tipodocu = value;
                if (_lisCampos.ContainsKey("EF_TIPODOC"))
                {
                    // Undefined export types are stored as PDF; nothing is stored when the record
                    // has no EF_TIPODOC field.
                    if (!Enum.IsDefined(typeof(ewTiposExportacion), nns_tipodocu))
                        nns_tipodocu = (int)ewTiposExportacion.PDF;

                    _Campo("EF_TIPODOC", nns_tipodocu);
                    _Exportar_Null();
                }
            }
        }

        /// <summary>Proporciona la propiedad del tipo de adjunto para el email con facturas exportadas de los clientes.
        /// </summary>
        [System.ComponentModel.DefaultValue(ewTiposExportacion.PDF)]
        public ewTiposExportacion _EF_AdjuntarFacturaFormato
        {
            get
            {
                // Reading can write PDF back into the field when it holds an undefined value.
                if (!Enum.IsDefined(typeof(ewTiposExportacion), this._EF_AdjuntarFacturaFormatoInt))
                    this._EF_AdjuntarFacturaFormatoInt = ((int)ewTiposExportacion.PDF);

                return (ewTiposExportacion)this._EF_AdjuntarFacturaFormatoInt;
            }

            set => this._EF_AdjuntarFacturaFormatoInt = ((int)value);
        }

        /// <summary>Proporciona la propiedad texto para el email con facturas exportadas de los clientes.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _EF_TextoEmail
        {
            get => Convert.ToString(this._Campo("EF_TEXMAIL"));

            set
            {
                this._Campo("EF_TEXMAIL", value);
                this._Exportar_Null();
            }
        }

        /// <summary>Proporciona la propiedad de los (impagos del cliente) recibos impagados del cliente (si existen) de la empresa/explotación actual.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int _ImpagosNumero
        {
            get
            {
                // -1 marks the unpaid-bill cache as not loaded. Either getter loads count and date
                // together, so the second read does not query again.
                if (_nImpagosNumero == -1)
                {
                    getImpagos(out int nImpagos, out DateTime? dFecha);

                    this._nImpagosNumero = nImpagos;
                    this._dImpagosFecha = dFecha;

                    return nImpagos;
                }

                return _nImpagosNumero;
            }
        }

        /// <summary>Proporciona la propiedad con la fecha de la última factura impagada del cliente (si existen) de la empresa/explotación actual.
        /// </summary>
        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _ImpagosFecha
        {
            get
            {
                // Same lazy load as _ImpagosNumero; both fields are filled in one call.
                if (_nImpagosNumero == -1)
                {
                    getImpagos(out int nImpagos, out DateTime? dFecha);

                    this._nImpagosNumero = nImpagos;
                    this._dImpagosFecha = dFecha;

                    return dFecha;
                }

                return _dImpagosFecha;
            }
        }

        /// <summary>Propiedad para controlar la ruta del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la ruta 
        /// del cliente actual. Si se define la ruta del cliente que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de la ruta del cliente " + _Cliente._Codigo + " es el " + _Cliente._Ruta + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Ruta = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente distribuido por la ruta " + _Cliente._Ruta + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Ruta
        {
            get => Convert.ToString(_Campo("RUTA"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("RUTAS", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("RUTA", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de ruta \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("RUTA", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar la agencia del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la agencia 
        /// del cliente actual mediante el código de agencia que se pretende establecer en el cliente.
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de la agencia del cliente " + _Cliente._Codigo + " es el " + _Cliente._Agencia + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Agencia = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente distribuido por la agencia " + _Cliente._Agencia + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Agencia
        {
            get => Convert.ToString(_Campo("AGENCIA"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("AGENCIA", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("AGENCIA", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de agencia \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("AGENCIA", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar el idioma del documento de impresión del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir el idioma del documento de impresión
        /// del cliente actual mediante el código de idioma que se pretende establecer en el cliente.
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El idioma del documento de impresión del cliente " + _Cliente._Codigo + " es el " + _Cliente._Idioma + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Idioma = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente distribuido por el idioma " + _Cliente._Idioma + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Idioma
        {
            get => Convert.ToString(_Campo("IDIOMA_IMP"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // The print language is stored in IDIOMA_IMP; IDIOMA holds the currency code.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("IDIOMA", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("IDIOMA_IMP", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de idioma \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("IDIOMA_IMP", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar la zona del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la zona 
        /// del cliente actual. Si se define la zona del cliente que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de la zona del cliente " + _Cliente._Codigo + " es el " + _Cliente._Zona + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Zona = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente distribuido por la zona " + _Cliente._Zona + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Zona
        {
            get => Convert.ToString(_Campo("ZONA"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Reads the raw RUTA field, not _Ruta, so a blank route is passed as is to the
                    // lookup.
                    string nns_nserie = Convert.ToString(_Campo("RUTA"));

                    // The zone is looked up by the pair of the current route and the zone code, so
                    // the same zone code can be valid under one route and rejected under another.
                    // Set _Ruta before _Zona; changing the route afterwards does not re-check the
                    // stored zone.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("ZONAS", new string[] { "RUTA", "ZONA" }, new object[] { nns_nserie, value }, "ZONA", "COMUNES"))))
                    {
                        _Campo("ZONA", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de zona \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("ZONA", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar la forma de pago del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir la forma de pago 
        /// del cliente actual. Si se define la forma de pago del cliente que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código de la forma de pago del cliente " + _Cliente._Codigo + " es el " + _Cliente._FormaPago + ".";
        ///	}
        ///	else {
        ///	    _Cliente._FormaPago = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con la forma de pago " + _Cliente._FormaPago + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _FormaPago
        {
            get => Convert.ToString(_Campo("FPAG"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("FPAG", "CODIGO", value, "CODIGO", "GESTION"))))
                    {
                        _Campo("FPAG", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de forma de pago \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("FPAG", value);
                    this._Exportar_Null();
                }
            }
        }

        /// <summary>Propiedad para controlar si los giros son por meses completos del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir si los giros son 
        /// por meses completos del cliente actual.
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("La opción de giros por meses completos del cliente " + _Cliente._Codigo + " es el " + _Cliente._GirosMesesCompletos + ".";
        ///	}
        ///	else {
        ///	    _Cliente._GirosMesesCompletos = true;
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente con la opción de giros por meses completos " + _Cliente._GirosMesesCompletos + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool _GirosMesesCompletos
        {
            get => Convert.ToBoolean(_Campo("GIRMESCOMP"));
            set
            {
                _Campo("GIRMESCOMP", value);
                _Exportar_Null();
            }
        }

        /// <summary>Propiedad para controlar el canal del cliente actual.
        /// Como esta propiedad es de lectura/escritura, se puede usar para definir el canal 
        /// del cliente actual. Si se define el canal del cliente que no existe 
        /// en la base de datos de la gestión, se provocará un error informándolo por la propiedad 
        /// mensaje de error "_Error_Message".
        /// Ejemplo:
        /// <code>
        ///	if (!_Cliente._Nuevo("10")) {
        ///	    _Cliente._Siguiente();
        ///	    MessageBox.Show("El código del cliente actual es el " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("El código del canal del cliente " + _Cliente._Codigo + " es el " + _Cliente._Canal + ".";
        ///	}
        ///	else {
        ///	    _Cliente._Canal = "20";
        ///	    _Cliente._Nuevo();
        ///	    MessageBox.Show("Se ha introducido el cliente con código " + _Cliente._Codigo + ".";
        ///	    MessageBox.Show("Se ha introducido el cliente distribuido por el canal " + _Cliente._Canal + ".";
        ///	}
        /// </code>
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        public string _Canal
        {
            get => Convert.ToString(_Campo("CANAL"));
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Channels are checked against the TPV database, not GESTION like the other
                    // codes.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CANALES", "CODIGO", value, "CODIGO", "TPV"))))
                    {
                        _Campo("CANAL", value);
                        _Exportar_Null();
                    }
                    else
                        _Error_Message = "Código de canal \"" + value + "\" inexistente.";
                }
                else
                {
                    this._Campo("CANAL", value);
                    this._Exportar_Null();
                }
            }
        }

        #endregion
    }
}
