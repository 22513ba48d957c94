using System.Collections.Generic;
using brinoria.ewbase;
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.netvfp;
using System.Diagnostics.CodeAnalysis;
using brinoria.articulo.DataAccess;

namespace brinoria.articulo
{
    /// <summary>
    /// Clase para el mantenimiento de SubFamilias
    /// </summary>
    public class Subfamilia : ewMante
    {
        private Descuentos _oDescuentos;

        private ISubFamiliaDA _dataAccessSubFamilia => _dataAccess as ISubFamiliaDA;

        /// <summary>
        /// Indica el código de la Subfamilia en su tabla de base de datos (mediante la variable _Codigo).
        /// Puesto que el campo es de tipo caracter, se omiten los blancos por la derecha.
        /// </summary>
        public new string _Codigo
        {
            get
            {
                // The key handling depends on _Torbetro. When it is false, the code goes through the
                // base key. When it is true, the code is read from the CODIGO field, because the
                // key is composed with FAMILIA.
                if (_Torbetro == false)
                {
                    return base._Codigo;
                }
                if (_lisCampos.ContainsKey("CODIGO"))
                {
                    return _lisCampos["CODIGO"]._NewVal.ToString();
                }
                return string.Empty;
            }
            set
            {
                if (_Torbetro == false)
                {
                    base._Codigo = value;
                }
                else
                {
                    if (_lisCampos.ContainsKey("CODIGO"))
                    {
                        _lisCampos["CODIGO"]._NewVal = value;

                        if (!string.IsNullOrWhiteSpace(value))
                        {
                            // In the Torbetro layout the key is code plus family. When the family is
                            // still empty, it is looked up from the subfamily table by this code,
                            // so that both key parts are set. A family that is already set is
                            // never overwritten.
                            if (string.IsNullOrWhiteSpace(_Familia))
                            {
                                var familiaSubfamilia = Convert.ToString(DB.SQLValor("subfam", "codigo", value, "familia", "GESTION"));
                                _Familia = familiaSubfamilia;
                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Indica el código de la Familia en su tabla de bade de datos (mediante la variable _Familia).
        /// Puesto que el campo es de tipo caracter, se omiten los blancos por la derecha.
        /// </summary>
        public string _Familia
        {
            get
            {
                if (_lisCampos.ContainsKey("FAMILIA"))
                {
                    return _lisCampos["FAMILIA"]._NewVal.ToString();
                }
                return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("FAMILIA"))
                {
                    _lisCampos["FAMILIA"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica si se han modificado los campos TCP o Margen para asi pasar luego a recalcular los campos TCP Y PVP de los Articulos.
        /// </summary>
        public bool _HayCambiosTarifas
        {
            // The indexer is used without a ContainsKey check, so both TCP and MARGEN must exist
            // in _lisCampos. Otherwise this throws a KeyNotFoundException.
            get { return _lisCampos["TCP"]._Changed() || _lisCampos["MARGEN"]._Changed(); }
        }

        /// <summary>
        /// Indica la Tarifa de coste que luego se usará para calcular el importe que cuesta el articulo.
        /// </summary>
        public string _TCP
        {
            get
            {
                if (_lisCampos.ContainsKey("TCP"))
                {
                    return Convert.ToString(_lisCampos["TCP"]._NewVal);
                }

                return string.Empty;
            }

            set
            {
                if (_lisCampos.ContainsKey("TCP"))
                {
                    _lisCampos["TCP"]._NewVal = value;
                }
            }
        }
        /// <summary>
        /// Indica el margen que se aplica para el cálculo del precio de venta al público.
        /// </summary>
        public decimal _Margen
        {
            get
            {
                if (_lisCampos.ContainsKey("MARGEN"))
                {
                    return Convert.ToDecimal(_lisCampos["MARGEN"]._NewVal);
                }

                return decimal.Zero;
            }
            set
            {
                if (_lisCampos.ContainsKey("MARGEN"))
                {
                    _lisCampos["MARGEN"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica la ruta de la foto de la Subfamilia en su tabla de base de datos (mediante la variable _Foto). El campo es de tipo memo.
        /// </summary>
        public string _Foto
        {
            get
            {
                if (_lisCampos.ContainsKey("FOTO"))
                {
                    return _lisCampos["FOTO"]._NewVal.ToString();
                }
                return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("FOTO"))
                {
                    _lisCampos["FOTO"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica el nombre de la font utilizada para mostrar la información de los artículos de la subfamilia en el POS.
        /// </summary>
        public string _FontTpv
        {
            get
            {
                if (_lisCampos.ContainsKey("FONTTPV"))
                {
                    return _lisCampos["FONTTPV"]._NewVal.ToString();
                }
                return "";
            }
            set
            {
                if (_lisCampos.ContainsKey("FONTTPV"))
                {
                    _lisCampos["FONTTPV"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }

        /// <summary>
        /// Indica el código del color de fondo para mostrar los artículos de la subfamilia en el POS.
        /// </summary>
        public int _BackColor
        {
            get
            {
                if (_lisCampos.ContainsKey("BACKCOLOR"))
                {
                    return Convert.ToInt32(_lisCampos["BACKCOLOR"]._NewVal);
                }
                return 0;
            }
            set
            {
                if (_lisCampos.ContainsKey("BACKCOLOR"))
                {
                    _lisCampos["BACKCOLOR"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica el código del color de lletra para mostrar los artículos de la subfamilia en el POS.
        /// </summary>
        public int _ForeColor
        {
            get
            {
                if (_lisCampos.ContainsKey("FORECOLOR"))
                {
                    return Convert.ToInt32(_lisCampos["FORECOLOR"]._NewVal);
                }
                return 0;
            }
            set
            {
                if (_lisCampos.ContainsKey("FORECOLOR"))
                {
                    _lisCampos["FORECOLOR"]._NewVal = value;
                    _Exportar_Null();
                }
            }
        }
        /// <summary>
        /// Indica si la subfamilia se debe mostrar en el POS.
        /// </summary>
        public bool _VerTPV
        {
            get
            {
                if (_lisCampos.ContainsKey("VERTPV"))
                {
                    return Convert.ToBoolean(_lisCampos["VERTPV"]._NewVal);
                }
                return false;
            }
            set
            {
                if (_lisCampos.ContainsKey("VERTPV"))
                {
                    _lisCampos["VERTPV"]._NewVal = value;
                }
                // Unlike the other setters, _Exportar_Null runs here even when VERTPV is missing
                // from the field list.
                _Exportar_Null();
            }
        }

        /// <summary>
        /// Clase array de descuento s
        /// </summary>
        public Descuentos _Descuentos
        {
            get
            {
                // The discount lines are created and loaded on first access for the current code
                // and then cached. _Load resets or reloads them when the code changes.
                if (_oDescuentos == null)
                {
                    _oDescuentos = new Descuentos(_Codigo, _dataAccessSubFamilia);
                    _oDescuentos._Load();
                }
                return _oDescuentos;
            }
        }

        /// <summary>
        /// Constructor por defecto de la clase 
        /// </summary>
        public Subfamilia() : this(null, new SubFamiliaDA())
        {

        }

        public Subfamilia(string tcCodigo) : this(tcCodigo, new SubFamiliaDA())
        {

        }

        public Subfamilia(ISubFamiliaDA subfamiliaDA) : this(null, subfamiliaDA)
        {
        }

        public Subfamilia(string tcCodigo, ISubFamiliaDA subfamiliaDA) : base(subfamiliaDA)
        {
            // The composite key "Codigo,Familia" and the browser showing the family column apply
            // only in Torbetro mode. Otherwise the code alone identifies the subfamily.
            if (_Torbetro == false)
            {
                _Clave = "Codigo";
            }
            else
            {
                _Clave = "Codigo,Familia";
                _Browser_Campo_Predet = "CODIGO";
                _Browser_Campos = "CODIGO,NOMBRE,FAMILIA";
                _Browser_Clave = "CODIGO,FAMILIA";
                _Browser_Titulos_Campos = "CODIGO,NOMBRE,FAMILIA";
            }
            _DataBase = "Gestion";
            _Tabla = "Subfam";
            _TituloMantenimiento = "Mantenimiento de subfamilias";
            _Pantalla = "SUBFAMI";
            _FormManteBaseType = typeof(Forms.frmSubfamilias);
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
        }

        /// <summary>
        /// Metodo para obtener el codigo de Grafica
        /// </summary>
        /// <returns></returns>
        public override string _Obtener_Codigo_Grafica()
        {
            return _Codigo;
        }

        /// <summary>
        /// Método que carga los datos de la clase.
        /// </summary>
        public override void _Load()
        {
            base._Load();

            // The discount lines depend on the code, so they are not refreshed when there is no
            // code.
            if (_Codigo == null)
            {
                return;
            }

            // A loaded discount set that is bound to a grid is reloaded for the new code so the
            // grid keeps showing the same object. An unbound set is dropped and rebuilt lazily on
            // the next access to _Descuentos.
            if (_oDescuentos != null)
            {
                if (_oDescuentos._Grid != null)
                {
                    _oDescuentos._Claves._Subfam._Valor = _Codigo;
                    _oDescuentos._Load();
                }
                else
                {
                    _oDescuentos = null;
                }
            }
        }

        /// <summary>
        /// Método que se utiliza para guardar los datos de la clase
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Save()
        {
            bool lbRetorno;

            //guardo la variable en local. ya que despues del save cuando compruebo que hubiera algun cambio sale false como siempre para estas comprobaciones
            bool lbCambiosTarifas;
            // _HayCambiosTarifas has to be read before base._Save, because after saving the fields
            // no longer report a change. Reading it afterwards would never trigger the
            // recalculation.
            lbCambiosTarifas = _HayCambiosTarifas;

            lbRetorno = base._Save();
            if (lbRetorno)
            {
                // Discount lines are saved only if they were loaded. A null _oDescuentos means the
                // user never opened them, so there is nothing to write.
                if (_oDescuentos != null)
                {
                    lbRetorno = _oDescuentos._Save();
                }
                // Prices are recalculated only when both the main record and the discount lines
                // saved, and TCP or MARGEN changed. A failed discount validation therefore also
                // skips the recalculation.
                if (lbRetorno & lbCambiosTarifas)
                {
                    _RecalculaTarifas();
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// Metodo para borrar lña subfamilia
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            bool lbOk = true;
            List<string> laTablas = new List<string>();
            laTablas.Clear();

            #region ______ GESTION ______

            #region ARTICULO

            // The checks run in a fixed order and short-circuit on lbOk, so once one table reports
            // usage the later queries are skipped. Only the first match matters, because every
            // failure produces the same message.
            lbOk = lbOk && !_dataAccessSubFamilia.Existen_Registros(this, "GESTION", new List<string> { "ARTICULO" }, "SUBFAMILIA");

            #endregion

            #region DESCUEN

            laTablas.Add("DESCUEN");
            laTablas.Add("LIN_DESC");

            lbOk = lbOk && !_dataAccessSubFamilia.Existen_Registros(this, "GESTION", laTablas, "SUBFAMILIA");

            #endregion

            #region DESC_PRO

            laTablas.Clear();
            laTablas.Add("DESC_PRO");
            laTablas.Add("PROMOART");
            laTablas.Add("TCPS");

            // The promotion, promotional article and TCPS tables name the column SUBFAM rather
            // than SUBFAMILIA, so they need their own call with a different column argument.
            lbOk = lbOk && !_dataAccessSubFamilia.Existen_Registros(this, "GESTION", laTablas, "SUBFAM");

            #endregion

            #endregion
            #region ______ COMUNES ______

            #region ART_COMI

            laTablas.Clear();
            laTablas.Add("ART_COMI");

            // Commission lines live in the COMUNES database, unlike the other reference tables in
            // GESTION, so the database argument changes here.
            lbOk = lbOk && !_dataAccessSubFamilia.Existen_Registros(this, "COMUNES", laTablas, "SUBFAMILIA");

            #endregion

            #endregion
            #region ______ F I N A L ______

            //Si genera errores, manda el mensaje
            if (lbOk)
            {
                //delete tabla principal
                if (base._Delete())
                {
                    // This reads the _Descuentos property, not the field, so it builds and loads
                    // the discount lines for this code if they were never opened. That means
                    // discount lines are removed even when the user never touched them. It runs
                    // only after the main row is deleted.
                    if (_Descuentos != null)
                    {
                        _Descuentos._Delete();
                    }
                    return (true);
                }
                return (false);
            }

            _Error_Message = "Este código de subfamilia está siendo utilizado por el programa. No se puede borrar el código de subfamilia.";
            return (lbOk);
            #endregion
        }

        /// <summary>
        /// Metodo para obtener las articulos
        /// </summary>
        /// <returns></returns>
        public DataTable _Articulos()
        {
            return _dataAccessSubFamilia.GetArticulosBySubfamilia(_Codigo);
        }

        /// <summary>
        /// Metodo privado que nos recalcula las tarifas.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void _RecalculaTarifas()
        {
            // The parameters are family, subfamily, an empty third value and false. The Marca
            // version passes the brand code in the third position instead.
            object[] parParametros = new object[] { _Familia, _Codigo, "", false };
            NETVFP._Ejecutar_Funcion_VFP("CALCULAR_PVP_TCP_MANTE_NET", parParametros, false);
        }


        public class Descuentos : ewManteTRel<Descuentos.Descuento, Descuentos.Clave>, IDescuento
        {
            /// <summary>
            /// Nos indica si se esta cargando los datos de la clase
            /// </summary>
            public bool _IsLoading
            {
                get { return _bIsLoading; }
            }

            /// <summary>
            /// Metodo que se utiliza para guardar los datos de la clase
            /// </summary>
            /// <returns></returns>
            public override bool _Save()
            {
                // Validation runs first, so an invalid line set is never passed to the base save.
                return _Validate() && base._Save();
            }
            
            public bool _Validate()
            {
                var result = true;
                // Every line must have a non-zero discount and non-zero start and end units, and
                // the start must not exceed the end. For example, 10 to 5 is rejected, while 5 to
                // 5 is allowed. The first failing rule reports its message and stops the other
                // checks.
                if (_Items.Where(loRow => loRow._Descuento == 0).ToList().Count() > 0)
                {
                    string MensajeError = "Debe indicar un valor para el descuento";
                    Descuentos__Error_Validar_Valor(MensajeError);
                    return false;
                }
                if (_Items.Where(loRow => loRow._Uni_Ini == 0 || loRow._Uni_Fin == 0).ToList().Count() > 0)
                {
                    string MensajeError = "Los descuentos deben tener informadas las unidades";
                    Descuentos__Error_Validar_Valor(MensajeError);
                    return false;
                }
                if (_Items.Where(loRow => loRow._Uni_Ini > loRow._Uni_Fin).ToList().Count() > 0)
                {
                    string MensajeError = "Las unidades finales deben ser más grandes que las iniciales";
                    Descuentos__Error_Validar_Valor(MensajeError);
                    return false;
                }
                // Each line's date range must pass _ValidarFechas. Empty arguments are passed for
                // its two parameters.
                if (_Items.Where(loRow => !loRow._ValidarFechas("", "")).ToList().Count() > 0)
                {
                    string MensajeError = "Las fechas de los descuentos son incorrectas";
                    Descuentos__Error_Validar_Valor(MensajeError);
                    return false;
                }
                return result;
            }
            /// <summary>
            /// Constructor por defecto 
            /// </summary>
            public Descuentos() : this(null, new SubFamiliaDA()) { }

            public Descuentos(string tcCodigo) : this(tcCodigo, new SubFamiliaDA()) { }

            public Descuentos(ISubFamiliaDA subfamiliaDA) : this(null, subfamiliaDA) { }

            public Descuentos(string tcCodigoSubFamilia, ISubFamiliaDA subfamiliaDA) : base(subfamiliaDA)
            {
                CrearEstructura();

                if (!string.IsNullOrEmpty(tcCodigoSubFamilia))
                {
                    _Claves._Subfam._Valor = tcCodigoSubFamilia;
                }
            }

            /// <summary>
            /// Metodo para ceear la estructura de la clase
            /// </summary>
            private void CrearEstructura()
            {
                // Validation errors raised by the base class are routed to
                // _Error_Validar_DescuentoSubfamilia.
                _Error_Validar_Valor += new ewManteTRel<Descuentos.Descuento, Descuentos.Clave>._Error_Validar_Valor_Handler(Descuentos__Error_Validar_Valor);
                _DataBase = "Comunes";
                _Tabla = "Desc_sub";
                _Condicion = "";
                _Titulo_Browser = "Buscar descuento";

                _AddCampoTRel("_Subfam", "Subfam", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0);
                _AddCampoTRel("_Linia", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número, null, 0);
                _AddCampoTRel("_Fecha_Ini", "Fecha_Ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha inicial", gridColumnsTypes.TextoFormateado, "##/##", 6);
                _AddCampoTRel("_Fecha_Fin", "Fecha_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha final", gridColumnsTypes.TextoFormateado, "##/##", 6);
                _AddCampoTRel("_Uni_Ini", "Uni_Ini", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Unidades iniciales", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades).ToString()), 0);
                _AddCampoTRel("_Uni_Fin", "Uni_Fin", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Unidades finales", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades).ToString()), 0);
                // The discount column is formatted with the percentage mask. Start and end units
                // use the units mask. The dates are day/month text of the form "##/##".
                _AddCampoTRel("_Descuento", "Tan", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Descuento", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_tpc).ToString()), 5.5M);
            }

            public void Descuentos__Error_Validar_Valor(string tcErrorMessage)
            {
                // When no handler is subscribed, the message is dropped and the grid is not
                // refreshed.
                if (_Error_Validar_DescuentoSubfamilia != null)
                {
                    _Error_Validar_DescuentoSubfamilia(tcErrorMessage);
                    _Refresh("");
                }
            }

            
            public delegate void _Error_Validar_Actividad_Handler(string tcErrorMessage);
            public event _Error_Validar_Actividad_Handler _Error_Validar_DescuentoSubfamilia;
            
            public class Clave : IClaves
            {
                /// <summary>
                /// Gets or sets the clave de _Subfam
                /// </summary>
                public ClaveTRel _Subfam { get; set; }

                /// <summary>
                /// Gets or sets the clave de _Linia
                /// </summary>
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Subfam = new ClaveTRel();
                    // The subfamily acts as a filter that selects the lines of one subfamily, and
                    // Linea numbers the lines within it. An empty code with line 0 is the initial
                    // state before a code is assigned.
                    _Subfam._EsFiltro = true;
                    _Subfam._Valor = "";
                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                    _Linia._Valor = 0;
                }
            }

            public class Descuento : DescuentoLiniaBase
            {
                private Subfamilia.Descuentos loParent;

                public string _Subfam
                {
                    get { return _cSubfamilia; }
                    set { _cSubfamilia = value; }
                }

                private string _cSubfamilia = "";


                public override object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        loParent = (Descuentos)value;
                    }
                }

                /// <summary>
                /// Constructor por defecto de la clase
                /// </summary>
                public Descuento()
                {
                }

                public override bool Fila_Plena()
                {
                    // A row counts as complete only when the discount, both unit limits and both
                    // dates are filled in. Any zero or blank value leaves it incomplete.
                    return _Descuento != 0 && _Uni_Ini != 0 && _Uni_Fin != 0 && !string.IsNullOrWhiteSpace(_Fecha_Ini) && !string.IsNullOrWhiteSpace(_Fecha_Fin);

                }

               
            }
        }
    }
}
