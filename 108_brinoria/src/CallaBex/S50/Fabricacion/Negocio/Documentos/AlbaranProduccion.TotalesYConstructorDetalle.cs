namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    using CallaBex.S50.Fabricacion.DataAccess;
    using CallaBex.S50.Fabricacion.Visual.Forms;
    using brinoria.articulo;
    using brinoria.articulo.DataAccess.Clases;
    using brinoria.botones;
    using brinoria.ewbase;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.objetos;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Threading;
    using System.Windows.Forms;

    public partial class AlbaranProduccion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        #region METODOS PUBLICOS PROPIOS

        public void _CalcularTotales()
        {
            if (detalleDocumento != null)
            {
                // Obtenemos el escandallo para ver si un componente de partida
                // No Actualiza Coste / Precio (si no actualiza coste, quiere decir que en 
                // Cálculo de Precios valorará partida)
                DataTable ldtEscandallo = new DataTable();
                string lcSQL = "";
                lcSQL = " SELECT COMPONENTE, NOACTCOSTP FROM " + _produccionDA.SQLDatabase("GESTION", "ESCANDAL") +
                        " WHERE ARTICULO = " + _produccionDA.SQLString(_Articulo);
                _produccionDA.SQLExec(lcSQL, ref ldtEscandallo);
                bool llNoActCostP = false, llExisteEscandallo = ldtEscandallo.Rows.Count > 0;

                // Inicializamos Coste unitario
                _Coste_Unitario = decimal.Zero;
                _Coste_Unitario_Componentes = decimal.Zero;
                _Coste_Unitario_Partes = decimal.Zero;
                _Coste_Unitario_Estructural = decimal.Zero;

                // Inicializamos el total coste
                _Total_Coste = decimal.Zero;
                _Total_Componentes = decimal.Zero;
                _Total_Coste_Estructural = decimal.Zero;

                // Si el documento no tiene partes, inicializamos el total coste de las partes también
                if (!this._lConPartes)
                {
                    _Total_Coste_Partes = decimal.Zero;
                }

                // Component lines are summed here; the parts total is not touched by the loop, so
                // when the note has parts the value set elsewhere is kept.
                foreach (AlbaranProduccionDetalle.Linia loLin in (IEnumerable)detalleDocumento._Items)
                {
                    // Comprobar si no actualiza coste primario
                    llNoActCostP = false;
                    if (llExisteEscandallo)
                    {
                        // Quotes in the item code are doubled so the DataTable filter expression
                        // stays valid.
                        DataRow[] taRowArticulo = ldtEscandallo.Select("Componente = '" + (loLin._Articulo ?? string.Empty).Replace("'", "''") + "'");
                        if (taRowArticulo.Length > 0)
                        {
                            // A component flagged NOACTCOSTP in the bill of materials adds nothing
                            // to the component cost, because price calculation values it
                            // separately.
                            llNoActCostP = Convert.ToBoolean(taRowArticulo[0]["NOACTCOSTP"]);
                        }
                    }

                    if (!llNoActCostP && loLin._oArticulo != null)
                    {
                        // Tiene articulo: Calcular total coste de componentes.
                        if (this._llPeso && loLin._oArticulo._Con_Peso)
                        {
                            // By weight only when both the weight parameter and the item's own
                            // weight flag are on; each line is rounded before being added, so the
                            // total is a sum of rounded amounts.
                            _Total_Componentes = _Total_Componentes +
                            FUNCTIONS.redondeo((loLin._Coste * loLin._Peso), loMascaraCoste._Mascara_Net);
                        }
                        else
                        {
                            _Total_Componentes = _Total_Componentes +
                            FUNCTIONS.redondeo(loLin._Coste * loLin._Unidades, loMascaraCoste._Mascara_Net);
                        }
                    }

                    // Si el documento no contiene partes, se inicializa el total coste de las partes a cero
                    if (!this._lConPartes)
                    {
                        _Total_Coste_Partes = decimal.Zero;
                    }
                } // Fin Recorrer líneas detalle documento

                // Calcular el coste estructural
                _Total_Coste_Estructural = (_Total_Componentes + _Total_Coste_Partes) *
                    (_Porcentaje_Coste_Estructural / 100);

                // Calcular total coste
                _Total_Coste = _Total_Componentes + _Total_Coste_Partes + _Total_Coste_Estructural;

                // Calcular el coste unitario
                if (_oArticulo != null)
                {
                    // Si el artículo es de peso, según el parámetro de Fabricación vendremos por peso, y si el albarán tiene peso informado
                    if (_llPeso && _oArticulo._Con_Peso)
                    {
                        // With zero weight or zero units the unit costs stay at the zero set
                        // above, avoiding division by zero.
                        if (_Peso != decimal.Zero)
                        {
                            _Coste_Unitario_Componentes = FUNCTIONS.redondeo(_Total_Componentes / _Peso, loMascaraCoste._Mascara_Net);
                            _Coste_Unitario_Partes = FUNCTIONS.redondeo(_Total_Coste_Partes / _Peso, loMascaraCoste._Mascara_Net);
                            _Coste_Unitario_Estructural = FUNCTIONS.redondeo(_Total_Coste_Estructural / _Peso, loMascaraCoste._Mascara_Net);
                        }
                    }
                    else if (_Unidades != decimal.Zero)
                    {
                        _Coste_Unitario_Componentes = FUNCTIONS.redondeo(_Total_Componentes / _Unidades, loMascaraCoste._Mascara_Net);
                        _Coste_Unitario_Partes = FUNCTIONS.redondeo(_Total_Coste_Partes / _Unidades, loMascaraCoste._Mascara_Net);
                        _Coste_Unitario_Estructural = FUNCTIONS.redondeo(_Total_Coste_Estructural / _Unidades, loMascaraCoste._Mascara_Net);
                    }
                    // The unit cost is the sum of three rounded unit costs, so it can differ
                    // slightly from the total cost divided by the quantity.
                    _Coste_Unitario = _Coste_Unitario_Componentes + _Coste_Unitario_Partes + _Coste_Unitario_Estructural;

                } // Fin if oArticulo is not Nothing.

                //Variable para comprobar si el rendimiento es cero
                bool vlRendimientoCero = _Rendimiento == decimal.Zero;

                // The form is refreshed only when one is linked; _FormMante is cast to
                // frmAlbaranProduccion, so it must be that type.
                if (_LinkForm)
                {
                    // Actualizar datos del formulario
                    ((frmAlbaranProduccion)_FormMante)._Refresh();
                }
            }
        }

        /// <summary>
        /// Actualizar últimos costes
        /// </summary>
        private void ActualizarUltimosCostes(string almacenOld, string almacenNew)
        {
            // Actualizar coste del artículo en la tabla de últimos costes para
            // el almacén destino y el origen.
            using (Articulo oArticulo = new Articulo(_Articulo, _Talla, _Color))
            {
                // The first lookup is for the source warehouse; sizes and colours count only when
                // both are given.
                DatosCalculoCosteUltimoDto poDatosEntrada = new DatosCalculoCosteUltimoDto()
                {
                    _Articulo = _Articulo,
                    _Almacen = Convert.ToString(almacenOld),
                    _Talla = _Talla,
                    _Color = _Color,
                    _Empresa = _Empresa,
                    _Divisa = EW_GLOBAL._GetVariable("wc_moneda").ToString(),
                    _Moneda = EW_GLOBAL._GetVariable("wc_moneda").ToString(),
                    _Fecha = _Fecha,
                    _Con_TallasyColores = !string.IsNullOrWhiteSpace(_Talla) && !string.IsNullOrWhiteSpace(_Color),
                    _Actua_Colo = 0,
                    _Cost_Ult1 = decimal.Zero
                };

                decimal tnFactor, lnPrecio;
                lnPrecio = 0.0M;
                // Obtener coste para el almacén origen
                lnPrecio = Convert.ToDecimal(oArticulo._Coste_Ultimo(out tnFactor, poDatosEntrada, false));
                // Actualizar coste en la tabla de últimos costes
                oArticulo._Actualizar_Coste_TablaUltimosCostes(lnPrecio, poDatosEntrada._Almacen);

                // Obtener coste para el almacén destino
                poDatosEntrada._Almacen = almacenNew;
                // The destination warehouse gets this note's cost as its latest cost, and the same
                // input object is reused for the second lookup.
                poDatosEntrada._Cost_Ult1 = this._Coste;
                lnPrecio = Convert.ToDecimal(oArticulo._Coste_Ultimo(out tnFactor, poDatosEntrada, false));
                // Actualizar coste en la tabla de últimos costes
                oArticulo._Actualizar_Coste_TablaUltimosCostes(lnPrecio, poDatosEntrada._Almacen);
            }
        }

        /// <summary>
        /// Método que por parámetros nos indica si el albarán de producción pertenece a un ejercicio anterior.
        /// </summary>
        /// <param name="tlPuedeBorrar">Parametro por Referencia sí el albarán se puede eliminar</param>
        private void EsDocumentoEjercicioAnterior(ref bool tlPuedeBorrar)
        {
            // Si es un ejercicio en curso devolvemos false
            _lDesmarcarDocEjercicioAnterior = false;
            // Inside the current fiscal period nothing is asked and the flag stays false, so a
            // later DesmarcarDocEjercicioAnterior does nothing.
            if (_Fecha >= Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")) &&
                _Fecha <= Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")))
            {
                return;
            }

            // Vemos si se borra el documento existía en el ejercicio anterior
            string lcTabla = _produccionDA.SQLDatabase("GESTION-1", _Tabla);

            // An empty name means there is no previous-year database to look in, so the note is
            // treated as not carried over.
            if (string.IsNullOrWhiteSpace(lcTabla))
            {
                return;
            }

            string lcCampoTraspasado = "traspasado";
            DataTable ldtFicheroConTrasp = new DataTable();

            // Only rows already marked as carried over count; the number is padded to 10
            // characters so it matches the stored key.
            string lcSQL = "select * from " + lcTabla + " where empresa = " +
                _produccionDA.SQLString(_Empresa) + " and numero = " + _produccionDA.SQLString(_Numero, 10, ' ', true) + "  and " +
                lcCampoTraspasado + " = " + _produccionDA.SQLTrue();

            // Buscamos el o los documentos
            if (!_produccionDA.SQLExec(lcSQL, ref ldtFicheroConTrasp) || ldtFicheroConTrasp == null || ldtFicheroConTrasp.Rows.Count == 0)
            {
                return;
            }

            // Preguntar si desmarccamos el documento de traspasado de ejercicio
            string lcAnyoEjerc = Convert.ToString(Convert.ToInt16(
                EW_GLOBAL._GetVariable("wc_any").ToString()) - 1);
            string lcMensaje = "El documento que desea eliminar se traspasó desde un ejercicio anterior, si elimina el documento " +
                                "se desmarcará como traspasado de ejercicio en el ejercicio " + lcAnyoEjerc +
                                "." + Environment.NewLine + "¿Desea continuar?";

            // With no subscriber to the question, tlPuedeBorrar keeps the caller's value and the
            // carried-over mark is still scheduled for clearing.
            if (this.PreguntarSiBorrarDocumentoEjercicioAnterior != null)
            {
                tlPuedeBorrar = PreguntarSiBorrarDocumentoEjercicioAnterior(lcMensaje, "Albarán de producción");
                if (!tlPuedeBorrar)
                {
                    return;
                }
            }

            // Reached only when the user agreed or nobody was asked; DesmarcarDocEjercicioAnterior
            // reads this flag to clear the previous-year mark.
            _lDesmarcarDocEjercicioAnterior = true;
            return;
        }

        /// <summary>
        /// Método que desmarca de forma automática un documento que se traspasó de Ejercicio 
        /// y que estaba marcado como traspasado.
        /// </summary>
        private bool DesmarcarDocEjercicioAnterior()
        {
            if (!_lDesmarcarDocEjercicioAnterior)
            {
                return true;
            }

            string lcSQL = string.Empty;

            // Clears the mark on every previous-year row with this company and number, not only
            // those found by the earlier query.
            lcSQL = "update " + _produccionDA.SQLDatabase("GESTION-1", _Tabla) + " set traspasado = " + _produccionDA.SQLFalse() +
                " where empresa = " + _produccionDA.SQLString(_Empresa) + " and numero = " + _produccionDA.SQLString(_Numero, 10, ' ', true);
            _produccionDA.SQLExec(lcSQL);

            // Always reports success; the result of the update is not checked.
            return true;
        }

        /// <summary>
        /// Retorna el datatable con el Escandallo del artículo que desea fabricar
        /// </summary>
        /// <returns></returns>
        private DataTable ObtenerDatosEscandallo()
        {
            //Variable para el sql
            string lcSQL = string.Empty;

            //Variable para cargar la instrucción SQL
            DataTable ldtEscandallo = new DataTable();

            //Consultamos si el artículo tiene activo y en uso la existencia de fórmulas
            if (_llUtilizarFormulas)
            {
                // The formula lines get blank size and colour columns of the configured lengths,
                // so their layout matches the bill-of-materials rows.
                lcSQL = " SELECT a.Empresa, a.Formula as Articulo, a.Articulo as Componente, a.Nombre, " +
                                @" a.Cantidad as Unidades, a.Tipo, a.Linia, space(" + _nLongTalla.ToString() + @") AS talla, space(" +
                                _nLongColor.ToString() + ") as color, cast(0 as bit) as pmanual  " +
                                @" FROM " + _produccionDA.SQLDatabase("Lotes", "D_Formul") +
                                        @" a  " +
                                        " WHERE a.Empresa = " + _produccionDA.SQLString(_lcEmpresa) +
                                @" AND a.Formula = " + _produccionDA.SQLString(_Articulo) +
                                " ORDER BY LINIA ";
                _produccionDA.SQLExec(lcSQL, ref ldtEscandallo);
            }

            //Si el artículo no tiene fórmulas, comprobamos que tenga estructura en el escandallo
            if (ldtEscandallo.Rows.Count == 0)
            {
                // Used when formulas are off or the item has no formula lines; Tipo is set to '*'
                // so these rows can be told apart from formula lines.
                lcSQL = " SELECT *, '*' as Tipo FROM " + _produccionDA.SQLDatabase("GESTION", "ESCANDAL") +
                    " WHERE ARTICULO = " + _produccionDA.SQLString(_Articulo) + " ORDER BY LINIA ";
                _produccionDA.SQLExec(lcSQL, ref ldtEscandallo);
            }

            return ldtEscandallo;
        }

        private bool Validar_Talla(string tcTalla)
        {
            bool tlReturn = true;
            if (!string.IsNullOrWhiteSpace(tcTalla))
            {
                // Stored sizes are padded to the field length, so the value is trimmed and padded
                // before the lookup. A blank size passes validation.
                tcTalla = tcTalla.Trim().PadRight(_nLongTalla);

                string[] tcCampos = { "ARTICULO", "TALLA" };
                string[] tcValores = { _Articulo, tcTalla };
                if (string.IsNullOrWhiteSpace(Convert.ToString(_produccionDA.SQLValor("ART_TALL",
                    tcCampos, tcValores, "TALLA", "COMUNES"))))
                {
                    this._Error_Message = "La talla indicada no está definida para este artículo.";
                    tlReturn = false;
                }
            }

            return tlReturn;
        }

        private bool Validar_Color(string tcColor)
        {
            bool tlReturn = true;
            if (!string.IsNullOrWhiteSpace(tcColor))
            {
                // Colours are padded the same way before the lookup; a blank colour passes
                // validation.
                tcColor = tcColor.Trim().PadRight(_nLongColor);

                string[] tcCampos = { "ARTICULO", "COLOR" };
                string[] tcValores = { _Articulo, tcColor };
                if (string.IsNullOrWhiteSpace(Convert.ToString(_produccionDA.SQLValor("ART_COLO",
                    tcCampos, tcValores, "COLOR", "COMUNES"))))
                {
                    this._Error_Message = "El color indicado no está definido para este artículo.";
                    tlReturn = false;
                }
            }

            return tlReturn;
        }

        /// <summary>
        /// Si se lanza el BackGround Worker, crear instancia de formulario
        /// </summary>
        /// <param name="tcTexto"></param>
        /// <param name="tnValorMaximo"></param>
        private void ProgressBarInicializar(string tcTexto, int tnValorMaximo = 100)
        {
            if (_LinkForm)
            {
                _oFrmProgreso = new frmProgreso();
                _oFrmProgreso._ValorMaximo = tnValorMaximo;
                _oFrmProgreso.Text = tcTexto;
                this._nValorPrcProgressBar = 0;
            }
        }

        /// <summary>
        /// Actualizar barra de progreso
        /// </summary>
        /// <param name="tnTantoPorCiento">Tanto por ciento en progressBar</param>
        private void ProgressBarMover(int tnTantoPorCiento)
        {
            // The form exists only when one is linked; values of zero or below, and repeats of the
            // last value, are ignored, and each accepted call moves the bar by one step.
            if (_LinkForm && (tnTantoPorCiento > 0) && (tnTantoPorCiento != this._nValorPrcProgressBar))
            {
                if (!_oFrmProgreso.Visible)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    _oFrmProgreso._Show();
                }
                this._nValorPrcProgressBar = tnTantoPorCiento;
                _oFrmProgreso._PerformStep();

                // A short pause every fifth percent gives the bar time to repaint.
                if (tnTantoPorCiento % 5 == 0)
                {
                    Thread.Sleep(60);
                }
            }
        }

        /// <summary>
        /// Cerrar el formulario de PROGRESBAR
        /// </summary>
        private void ProgressBarCerrar()
        {
            if (_LinkForm)
            {
                if (_oFrmProgreso != null)
                {
                    ewprogressbar ewProgressBar = _oFrmProgreso._ewprogressbar;
                    if (ewProgressBar != null)
                    {
                        // The bar is filled to its maximum before closing so it never looks
                        // unfinished.
                        if (ewProgressBar.Value != ewProgressBar.Maximum)
                        {
                            ewProgressBar.Value = ewProgressBar.Maximum;
                        }
                        ewProgressBar.Refresh();
                    }

                    Thread.Sleep(100);
                    _oFrmProgreso.Close();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }
        #endregion

        #region CLASE AlbaranProduccionDetalle
        public partial class AlbaranProduccionDetalle : ewManteTRel<AlbaranProduccion.AlbaranProduccionDetalle.Linia, AlbaranProduccion.AlbaranProduccionDetalle.Clave>
        {
            #region DECLARACIONES

            #region Variables y objetos

            //Variable que comprueba si el artículo es en concepto de Partida o no
            internal bool _llIsEscandallo = false;
            /// <summary>
            /// The main document that owns this detail collection.
            /// </summary>
            internal AlbaranProduccion _oDocument
            {
                get { return ((AlbaranProduccion)_ewMantePrincipal); }
            }

            //Gestión Empresas
            internal CallaBex.S50.Fabricacion.DataAccess.IProduccionDA _produccionDA;

            //Parámetros
            internal bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            /// <summary>
            /// These parameters are read from globals once, when the collection is created.
            /// </summary>
            internal bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            internal bool _llUtilizarPrevistas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_uni_previs"));
            internal bool _llStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            internal bool _llEscProd = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc"));
            internal int _nLongTalla = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            internal int _nLongColor = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color);

            //Botones de busqueda
            private btBrowser btBrowTallas = new btBrowser();
            private btBrowser btBrowColores = new btBrowser();

            #endregion

            #region EVENTOS HANDLERS

            //Evento Error al Validar AlbaranProduccionDetalle
            public delegate void _Error_Validar_AlbaranProduccionDetalle_Handler(string tcError);
            public event _Error_Validar_AlbaranProduccionDetalle_Handler _Error_Validar_AlbaranProduccionDetalle;

            #endregion

            #endregion
            #region CONSTRUCTORES

            /// <summary>
            /// Constructor (para cuando se debe crear el detalle de un documento existente)
            /// </summary>
            public AlbaranProduccionDetalle()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Constructor Para Compatibilidad por Script
            /// </summary>
            /// <param name="codigo"></param>
            public AlbaranProduccionDetalle(string codigo)
            {
                CrearEstructura();
            }

            #endregion
        }
        #endregion
    }
}
