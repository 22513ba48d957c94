/*
 * Maintains the "TCP" table of the "COMUNES" database, where each record is a formula of flags and
 * numbers for automatic price tariffs. Every field is exposed as a typed property that reads
 * _lisCampos[field]._NewVal, giving false or 0 when the field is absent. Writes go through
 * _SetValueToCampo, and PropertyChanged is raised only when that call returns true, which keeps a
 * bound form in step. _TipoMargen and _TipoRedondeo turn radio-button indexes into combinations of
 * the AP_MARG/AP_IVA/AP_MARART and AP_RED1/AP_RED2 flags. _Save_Before runs the compatibility
 * rules first and the minimum-option rule second, leaving the first failure text in
 * _Error_Message. _Delete is refused while GESTION tables still reference the code, and
 * _Actualizar_Articulos runs the "CHGTCP" listing.
 */
using brinoria.@global;
using brinoria.interficies;
using System;
using brinoria.reports;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.db;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase;
using System.ComponentModel;
using brinoria.botones.Clases;
using brinoria.articulo.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo
{
    /// <summary>
    /// Estructura de Fórmulas de Tarifas Comerciales de Proveedor
    /// </summary>
    public class FormulasTCP : ewMante, INotifyPropertyChanged
    {
        //"AP_MARG", "AP_IVA", "AP_MARART" => Si voy con margen sobre compra ó Con precio y margen según descuentos y gastos del proveedor ó Si calcular nada
        //Si activo Redondeo Precio => "AP_RED1"
        //Si activo Redondeo Precio => "AP_RED2"
        //No se puede tener los dos activos a la vez 


        #region Atributos públicos

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The delegate is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot cause a call on null.
        /// </summary>
        private void NotifyPropertyChanged(string tcPropiedadModificada)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(tcPropiedadModificada));
        }

        /// <summary>
        /// Aplica el descuento definido en el Artículo/Proveedor al precio de compra
        /// </summary>
        public bool _Ap_desc
        {
            get
            {
                // Convert.ToBoolean of a null object gives false, so both an absent field and a
                // null value read as false.
                return _lisCampos.ContainsKey("AP_DESC") && Convert.ToBoolean(this._lisCampos["AP_DESC"]._NewVal);
            }
            set
            {
                // The name passed matches the property name, which is what a binding listens for.
                if (_SetValueToCampo(value, "AP_DESC"))
                    NotifyPropertyChanged("_Ap_desc");
            }
        }
        /// <summary>
        /// Se aplican los descuentos de Marca /Artículo al precio de compra
        /// </summary>
        public bool _Ap_marart
        {
            get
            {
                return _lisCampos.ContainsKey("AP_MARART") && Convert.ToBoolean(this._lisCampos["AP_MARART"]._NewVal);
            }
            set
            {
                if (_SetValueToCampo(value, "AP_MARART"))
                    NotifyPropertyChanged("_Ap_marart");
            }
        }
        /// <summary>
        /// Se aplican los gastos adicionales definidos para Artículo/Proveedor
        /// </summary>
        public bool _Ap_gasto
        {
            get
            {
                return _lisCampos.ContainsKey("AP_GASTO") && Convert.ToBoolean(this._lisCampos["AP_GASTO"]._NewVal);
            }
            set
            {
                if (_SetValueToCampo(value, "AP_GASTO"))
                    NotifyPropertyChanged("_Ap_gasto");
            }
        }
        /// <summary>
        /// Se aplica el 'Redondeo del precio' o el 'Redondeo de la tarifa de venta'
        /// </summary>
        public bool _Ap_redon
        {
            get
            {
                return _lisCampos.ContainsKey("AP_REDON") && Convert.ToBoolean(this._lisCampos["AP_REDON"]._NewVal);
            }
            set
            {
                if (_SetValueToCampo(value, "AP_REDON"))
                    NotifyPropertyChanged("_Ap_redon");
            }
        }
        /// <summary>
        /// Se aplica el IVA al Margen
        /// </summary>
        public bool _Ap_iva
        {
            get
            {
                return _lisCampos.ContainsKey("AP_IVA") && Convert.ToBoolean(this._lisCampos["AP_IVA"]._NewVal);
            }
            set
            {
                if (_SetValueToCampo(value, "AP_IVA"))
                    NotifyPropertyChanged("_Ap_iva");
            }
        }
        /// <summary>
        /// Se aplica un margen sobre el precio de compra
        /// </summary>
        public bool _Ap_marg
        {
            get
            {
                return _lisCampos.ContainsKey("AP_MARG") && Convert.ToBoolean(this._lisCampos["AP_MARG"]._NewVal);
            }
            set
            {
                if (_SetValueToCampo(value, "AP_MARG"))
                    NotifyPropertyChanged("_Ap_marg");
            }
        }
        /// <summary>
        /// Control de radiobuttons de opciones de redondeo
        /// </summary>
        public int _TipoRedondeo
        {
            get
            {
                // AP_RED1 is tested first, so if both flags were set the getter reports 1.
                if (_Ap_red1) return 1;
                if (_Ap_red2) return 2;

                return 0;
            }
            set
            {
                // 0 clears both flags, 1 sets only AP_RED1, and 2 sets only AP_RED2. Any other
                // value also clears both.
                _Ap_red1 = (value == 1);
                _Ap_red2 = (value == 2);
            }
        }
        /// <summary>
        /// Control de radiobuttons de opciones de margen
        /// </summary>
        public int _TipoMargen
        {
            get
            {
                // AP_MARG wins over everything and gives 0. AP_IVA alone gives 2 and AP_MARART
                // alone gives 3. Both or neither give 1, so marg false, iva true, marart true
                // gives 1, and all three false also gives 1.
                if (_Ap_marg)
                    return 0;
                else
                    if (_Ap_iva && !_Ap_marart)
                    return 2;
                else
                        if (!_Ap_iva && _Ap_marart)
                    return 3;
                else
                    return 1;
            }
            set
            {
                // 0 sets only AP_MARG, 1 sets AP_IVA and AP_MARART, 2 sets only AP_IVA, and 3 sets
                // only AP_MARART. Any other value, such as 5, clears all three. The getter then
                // reads that back as 1, and validarcionesOpcionesMinimas rejects it on save.
                _Ap_marg = (value == 0);
                _Ap_iva = (value == 1 || value == 2);
                _Ap_marart = (value == 1 || value == 3);
            }
        }
        #region Propiedades de Redondeo de Precio
        /// <summary>
        /// Redondeo del Precio
        /// </summary>
        public bool _Ap_red1
        {
            get
            {
                return _lisCampos.ContainsKey("AP_RED1") && Convert.ToBoolean(this._lisCampos["AP_RED1"]._NewVal);
            }
            set
            {
                if (_SetValueToCampo(value, "AP_RED1"))
                    NotifyPropertyChanged("_Ap_red1");
            }
        }

        /// <summary>
        ///Redondeo 
        /// </summary>
        public int _Red_21
        {
            get
            {
                // An absent RED_21 field reads as 0.
                return _lisCampos.ContainsKey("RED_21") ? Convert.ToInt32(this._lisCampos["RED_21"]._NewVal) : 0;
            }
            set
            {
                if (_SetValueToCampo(value, "RED_21"))
                    NotifyPropertyChanged("_Red_21");
            }
        }

        /// <summary>
        /// Aplica el Redondeo de la Tarifa de Venta
        /// </summary>
        public bool _Ap_red2
        {
            get
            {
                return _lisCampos.ContainsKey("AP_RED2") && Convert.ToBoolean(this._lisCampos["AP_RED2"]._NewVal);
            }
            set
            {
                if (_SetValueToCampo(value, "AP_RED2"))
                    NotifyPropertyChanged("_Ap_red2");
            }
        }

        /// <summary>
        /// Redondeo 
        /// </summary>
        public int _Red_22
        {
            get
            {
                return _lisCampos.ContainsKey("RED_22") ? Convert.ToInt32(this._lisCampos["RED_22"]._NewVal) : 0;
            }
            set
            {
                if (_SetValueToCampo(value, "RED_22"))
                    NotifyPropertyChanged("_Red_22");
            }
        }

        /// <summary>
        /// Decimales para cálculos
        /// </summary>
        public int _Red_1
        {
            get
            {
                return _lisCampos.ContainsKey("RED_1") ? Convert.ToInt32(this._lisCampos["RED_1"]._NewVal) : 0;
            }
            set
            {
                if (_SetValueToCampo(value, "RED_1"))
                    NotifyPropertyChanged("_Red_1");
            }
        }


        #endregion
        /// <summary>
        /// Define el precio a Aplicar
        /// </summary>
        public int _Tipo_coste
        {
            get
            {
                // An absent TIPO_COSTE reads as 0. _Validar_Compatibilidad_Opciones gives values 1
                // and 2 their own restrictions.
                return _lisCampos.ContainsKey("TIPO_COSTE") ? Convert.ToInt32(this._lisCampos["TIPO_COSTE"]._NewVal) : 0;
            }
            set
            {
                if (_SetValueToCampo(value, "TIPO_COSTE"))
                    NotifyPropertyChanged("_Tipo_coste");
            }
        }

        /// <summary>
        /// Aplicar precio mínimo de la tarifa
        /// </summary>
        public int _AplicarPrecioMinimoTarifa
        {
            get
            {
                // An absent PVPM_TV reads as 0.
                return this._lisCampos.ContainsKey("PVPM_TV") ? Convert.ToInt32(this._lisCampos["PVPM_TV"]._NewVal) : 0;
            }

            set
            {
                if (_SetValueToCampo(value, "PVPM_TV"))
                    NotifyPropertyChanged("PVPM_TV");
            }
        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Constructor
        /// </summary>
        public FormulasTCP()
        {
            // Neither constructor takes a data access. Both only fill in the maintenance settings
            // through _CargaPropiedades.
            this._CargaPropiedades();
        }

        /// <summary>
        /// Constructor con código
        /// </summary>
        /// <param name="tcCodigo"></param>
        public FormulasTCP(string tcCodigo)
        {
            this._CargaPropiedades();

            // The code is stored only after table, key and screen are configured.
            this._Codigo = tcCodigo;
        }

        /// <summary>
        /// Carga las propiedades generales del mantenimiento
        /// </summary>
        private void _CargaPropiedades()
        {
            this._lTodos = true;
            this._Clave = "CODIGO";
            this._DataBase = "COMUNES";
            this._Tabla = "TCP"; ;
            this._TituloMantenimiento = "Mantenimiento de configuraciones de tarifas automáticas";
            this._TituloCabecera = "Tarifas automáticas configurables";
            this._TituloMenu = "TCP";
            this._Pantalla = "TCPS";
            this._FormManteBaseType = typeof(frmFormulasTCP);
        }

        /// <summary>
        /// Inicializa el nuevo registro
        /// </summary>
        /// <param name="tcCodigo"></param>
        public override void _New(string tcCodigo = "")
        {
            base._New(tcCodigo);

            // A new formula starts with _Red_1 set to the decimal count of the sale-price mask, so
            // a mask with two decimals gives _Red_1 = 2.
            ewMascara loMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
            this._Red_1 = loMascara._Num_Decimales;

        }

        /// <summary>
        /// Eliminar el registro
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            // These GESTION tables are checked for rows whose "TCP" value is this code. A single
            // referencing row blocks the delete and sets a message with name and code.
            List<string> lisTablas = new List<string>();
            lisTablas.Add("ARTICULO");
            lisTablas.Add("FAMILIAS");
            lisTablas.Add("SUBFAM");
            lisTablas.Add("MARCAS");

            if (!_Existen_Registros("GESTION", lisTablas, "TCP"))
            {
                return base._Delete();
            }
            else
            {
                _Error_Message = string.Format("Existen registros vinculados {0} ({1})", this._Nombre, this._Codigo);
                return false;
            }
        }

        /// <summary>
        /// Valida la pantalla
        /// </summary>
        /// <returns></returns>
        public override bool _Save_Before()
        {
            // The minimum-option check only runs when the compatibility check passed, so at most
            // one message reaches _Error_Message per save attempt.
            string lcMessage = "";

            bool lcOk = false;
            lcOk = _Validar_Compatibilidad_Opciones(ref lcMessage);
            if (!lcOk)
            {
                _Error_Message = lcMessage;
            }
            else
            {
                lcOk = validarcionesOpcionesMinimas(ref lcMessage);

                if (!lcOk)
                {
                    _Error_Message = lcMessage;
                }
            }

            return lcOk;
        }


        private bool validarcionesOpcionesMinimas(ref string tcMensaje)
        {
            // A record that is only being shown is not checked. The rule applies while creating or
            // editing.
            if (this._Estado == _EstadosMantenimiento.MostrandoRegistro)
            {
                return true;
            }

            // With all three flags false the formula has no pricing method at all. This state is
            // reached through direct flag writes or an out-of-range _TipoMargen value, since
            // indexes 0 to 3 always set at least one flag.
            if (!this._Ap_marg && !this._Ap_iva && !this._Ap_marart)
            {
                tcMensaje = "La fórmula debe tener activo 'Precio aplicando margen' , '% de margen (sobre compra). Cambio manual de precios' o 'No calcular nada. Cambio manual de precios'.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validaciones de formulario
        /// </summary>
        /// <param name="tcMensaje"></param>
        /// <returns></returns>
        public bool _Validar_Compatibilidad_Opciones(ref string tcMensaje)
        {
            // Never changes. Every failing rule returns false at once with its own message, so
            // only the first broken rule is reported.
            bool lbResidual = true;

            // Tipo coste 1 or 2 excludes the supplier discount and extra-cost options. Any other
            // value skips this rule.
            switch (_Tipo_coste)
            {
                case 1:
                case 2:
                    //Ya no aplican los descuentos y gatos adicionales de proveedor
                    if (_Ap_desc || _Ap_gasto)
                    {
                        tcMensaje = "La opción de tarifa base indicada no es compatible con "
                                  + System.Environment.NewLine + "'Tener en cuenta descuentos' "
                                  + System.Environment.NewLine + "'Tener en cuenta gastos adicionales' ";
                        return false;
                    }
                    break;
            }

            //El cálculo de precio y margen según descuentos y gastos de proveedor solo se puede realizar a partir de Tarifas de Proveedor
            if (this._TipoMargen == 3)
            {
                // Margin mode 3 needs a tipo coste other than 1 or 2 and neither AP_DESC nor
                // AP_GASTO. For example, tipo coste 0 with AP_GASTO on passes the first rule but
                // fails here.
                if (_Tipo_coste == 1 || _Tipo_coste == 2 || _Ap_desc || _Ap_gasto)
                {
                    tcMensaje = "Cuando se calcula precio y margen según descuentos y gastos de proveedor solamente se podrá realizar el cálculo a partir de Tarifa de proveedor predeterminado sin aplicar descuentos y gastos ya que dichos descuentos y gastos serán el margen que se obtendrá en la venta.";
                    return false;
                }
            }

            //Redondeo de Precio solo con Precio Aplicando Margen
            if (_Ap_red1)
            {
                // Price rounding is only accepted with margin mode 0 or 3.
                if (_TipoMargen != 0 && _TipoMargen != 3)
                {
                    tcMensaje = "La opción 'Redondeo del precio' requiere la opción "
                              + System.Environment.NewLine + "'Precio aplicando margen' o 'Precio y margen según descuentos y gastos del proveedor'";
                    return false;
                }

                // Both rounding flags on is rejected here, before the AP_RED2 block is reached.
                if (_Ap_red2)
                {
                    tcMensaje = "La opción 'Redondeo del precio' no es compatible con "
                              + System.Environment.NewLine + "'Aplicar redondeo definido en la tarifa de venta' ";
                    return false;
                }

                if (_TipoMargen == 1 || _TipoMargen == 2)
                {
                    tcMensaje = "La opción 'Redondeo del precio' no es compatible con "
                              + System.Environment.NewLine + "'Margen del precio introducido manualmente sobre el precio de compra' "
                              + System.Environment.NewLine + "'No realizar cálculo y permitir indicar precio manualmente' ";
                    return false;
                }
            }

            //Redondeo de Tarifa de Venta solo con Precio Aplicando Margen o calculado
            if (_Ap_red2)
            {
                // Tariff rounding has the same margin-mode requirement as price rounding, modes 0
                // or 3.
                if (_TipoMargen != 0 && _TipoMargen != 3)
                {
                    tcMensaje = "La opción 'Aplicar redondeo definido en la tarifa de venta' requiere la opción "
                              + System.Environment.NewLine + "'Precio aplicando margen' o 'Precio y margen según descuentos y gastos del proveedor'";
                    return false;
                }

                if (_Ap_red1)
                {
                    tcMensaje = "La opción 'Aplicar redondeo definido en la tarifa de venta' no es compatible con "
                              + System.Environment.NewLine + "'Redondeo del precio' ";
                    return false;
                }

                if (_TipoMargen == 1 || _TipoMargen == 2)
                {
                    tcMensaje = "La opción 'Aplicar redondeo definido en la tarifa de venta' no es compatible con "
                              + System.Environment.NewLine + "'Margen del precio introducido manualmente sobre el precio de compra' "
                              + System.Environment.NewLine + "'No realizar cálculo y permitir indicar precio manualmente' ";
                    return false;
                }
            }

            return lbResidual;
        }

        /// <summary>
        /// Permite realizar la actualización asincrona de articulos afectados por la TCP
        /// </summary>
        public void _Actualizar_Articulos()
        {
            // Delegates to the overridable runner, so the effect is whatever
            // _EjecutarListadoCHGTCP does.
            _EjecutarListadoCHGTCP();
        }

        /// <summary>
        /// Being protected virtual, a subclass can replace how the "CHGTCP" listing is launched
        /// without changing _Actualizar_Articulos.
        /// </summary>
        protected virtual void _EjecutarListadoCHGTCP()
        {
            // A button object is created for the single run. It is given the listing name and
            // clicked, and the using block disposes it once PerformClick returns.
            using (btListados loListado = new btListados())
            {
                loListado._NombreListado = "CHGTCP";
                loListado.PerformClick();
            }
        }
        #endregion
    }
}
