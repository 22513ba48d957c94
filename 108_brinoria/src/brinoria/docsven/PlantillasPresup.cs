/*
 * Maintains budget templates and copies them into sales documents. The header row lives in GESTION
 * C_PLAPR and is handled by PlantillasPresup through the ewMante base. Its lines live in D_PLAPR
 * and are handled by the nested LineasPlantilla. Lines are created lazily on first access and are
 * saved or deleted only after the header operation succeeds. New codes come from a shared counter
 * in COMUNES CODCOM, retried while the code already exists. Each LineaPlantilla copies its values
 * into a private one-line budget object so that amounts, units and weight come from that object's
 * line rules. CapturarPlantillaADocumento then turns every line into a line of the dynamic
 * _Documento.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using static brinoria.articulo.Articulo;

namespace brinoria.docsven
{
    /// <summary>
    /// Header maintenance for one template, keyed by CODIGO; the nested LineasPlantilla instance
    /// holds its detail lines.
    /// </summary>
    public class PlantillasPresup : ewMante
    {
        /// <summary>
        /// Global settings are read once, when each instance is constructed; _cEmpresa is later
        /// passed to the article IVA lookup and _wcMoneda is the system currency used in every
        /// price decision.
        /// </summary>
        private readonly bool _lCajas = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_cajas"));
        private bool _lPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
        private bool _lTallaColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Width of the CODIGO column; -1 means not read yet, and _Suma_Numero fills it once per
        /// instance before any counter is padded with it.
        /// </summary>
        private int _nMaxLongContador = -1;
        private string _wcMoneda = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// -1 until the first code assignment, which fixes it at 10 so every stored code is
        /// right-aligned to ten characters.
        /// </summary>
        private int _nContadorLen = -1;

        public override string _Codigo
        {
            get { return base._Codigo; }
            // Pads and stores the code, then mirrors it into the base and the CODIGO field unless
            // a code update is already in progress; a null value would fail at PadLeft.
            set
            {
                // Example: assigning "42" yields eight spaces followed by "42"; a value longer
                // than ten characters is kept unchanged, because PadLeft never truncates.
                if (_nContadorLen == -1)
                    _nContadorLen = 10;
                if (_nContadorLen > 0)
                    value = value.PadLeft(_nContadorLen, ' ');
                // Kept even when _lActualizandoCodigo blocks the push to the base, so the padded
                // value is not lost during that update.
                _cCodigo = value;
                if (!_lActualizandoCodigo)
                {
                    base._Codigo = value;
                    if (_lisCampos.ContainsKey("CODIGO"))
                    {
                        _lisCampos["CODIGO"]._NewVal = value;
                        // Porque hay un dato que determina si es nulo o no.
                        _Exportar_Null();
                    }
                }
            }
        }

        public string _Definicion
        {
            // Returns an empty string instead of failing when the DEFINICION field has not been
            // set up in _lisCampos.
            get { return !(_lisCampos.ContainsKey("DEFINICION")) ? string.Empty : Convert.ToString(_lisCampos["DEFINICION"]._NewVal); }
            set
            {
                // Silently ignored when the field is absent, so assigning before the field list
                // exists has no effect.
                if (_lisCampos.ContainsKey("DEFINICION"))
                    _lisCampos["DEFINICION"]._NewVal = value;
            }
        }

        public LineasPlantilla _Lineas
        {
            // Reading this property creates and loads the lines on first use, so callers such as
            // _Delete and CapturarPlantillaADocumento get a loaded collection for the current
            // code.
            get
            {
                _LoadLineas();
                return _oLineasPlantilla;
            }
        }

        public string _Divisa
        {
            // Same pattern as _Definicion: empty when DIVISA is not among the fields.
            get { return !(_lisCampos.ContainsKey("DIVISA")) ? string.Empty : Convert.ToString(_lisCampos["DIVISA"]._NewVal); }
            set
            {
                if (_lisCampos.ContainsKey("DIVISA"))
                    _lisCampos["DIVISA"]._NewVal = value;
            }
        }

        private string _cCodigo = string.Empty;

        private LineasPlantilla _oLineasPlantilla;

        /// <summary>
        /// Without a code the setter still runs with an empty string, leaving ten spaces, which
        /// _Suma_Numero treats as blank.
        /// </summary>
        public PlantillasPresup() { _Inicializar_Constructor(); }

        public PlantillasPresup(string tcCodigo) { _Inicializar_Constructor(tcCodigo); }

        /// <summary>
        /// Configures the table, key, browser columns and form type before the code is assigned, so
        /// the _Codigo setter runs against a fully described record.
        /// </summary>
        private void _Inicializar_Constructor(string tcCodigo = "")
        {
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "C_PLAPR";
            _TituloMantenimiento = "Mantenimiento de plantillas de presupuesto";
            _Pantalla = "PLAPRES";
            _Campo_Nombre = "DEFINICION";
            _Browser_Campos = "codigo,definicion";
            _Browser_Titulos_Campos = "Código,Definición";
            _Browser_Campo_Predet = "definicion";
            _Browser_Condicion = "";
            _FormManteBaseType = typeof(Forms.frmPlantillasPresup);
            _Codigo = tcCodigo;
        }

        public override void _Load()
        {
            // Only an already created line set is touched; if none exists, the next _Lineas access
            // builds one for the freshly loaded code.
            base._Load();

            if (_oLineasPlantilla != null)
            {
                // Lines bound to a grid are re-keyed to the new code and reloaded in place so the
                // grid keeps its object; lines without a grid are dropped and rebuilt on demand.
                if (_oLineasPlantilla._Grid != null)
                {
                    _oLineasPlantilla._Claves._Codigo._Valor = _Codigo;
                    _oLineasPlantilla._Load();
                }
                else
                {
                    _oLineasPlantilla = null;
                }
            }
        }

        public void _LoadLineas()
        {
            // Built only once; later calls are no-ops, so a code change relies on _Load to reset
            // or reload the lines.
            if (_oLineasPlantilla == null)
            {
                _oLineasPlantilla = new LineasPlantilla(_Codigo);
                // Back-reference the lines use to reach _LinkForm and _Error_Message while
                // validating escandallo units.
                _oLineasPlantilla._ewMantePrincipal = this;
                _oLineasPlantilla._Load();
            }
        }

        public override bool _Save()
        {
            // The header is saved first and lines only follow when it succeeds; the result
            // reflects only the header save.
            bool save = true;
            if (base._Save())
            {
                // Lines are saved only if they were ever loaded; an untouched template saves just
                // its header.
                if (_oLineasPlantilla != null)
                    _oLineasPlantilla._Save();
            }
            else
                save = false;

            return save;
        }

        public override bool _Delete()
        {
            bool delete = true;
            // Deleting goes header first; on success the lines are deleted through _Lineas, which
            // loads them first if they were not loaded yet.
            if (base._Delete())
            {
                if (_Lineas != null)
                    _Lineas._Delete();
            }
            else
            {
                // On failure the lines are left in place and the message carries the definition
                // and code for the caller to show.
                _Error_Message = string.Format("Error al borrar la linea de plantilla de presupuesto {0} ({1})", _Definicion, _Codigo);
                delete = false;
            }
            return delete;
        }

        public override bool _Suma_Numero()
        {
            // Numbers are only assigned to a blank code; a template that already has a code
            // returns false and keeps it, and the ten-space default counts as blank.
            if (!string.IsNullOrWhiteSpace(_Codigo))
                return false;

            // The column width is queried once and reused for padding each counter value in
            // _Obtener_numero.
            if (_nMaxLongContador == -1)
                _nMaxLongContador = DB.SQLAnchuraCampo("GESTION", "C_PLAPR", "CODIGO");

            DataTable loTableTemporal = new DataTable();
            bool correcto = false;
            int numIntentos = 0;
            string contador = string.Empty;

            // Each attempt increments the shared counter in the database, so rejected numbers stay
            // consumed. The loop stops at the first free code or after eleven attempts, because
            // numIntentos runs from 1 to 11 before the condition fails.
            do
            {
                // Nuevo contador
                contador = _Obtener_numero();

                // Existe contador
                correcto = !_Existe_Numero(contador);

                // Aumentamos intentos
                numIntentos++;
            }
            while (!correcto && numIntentos <= 10);

            // When all attempts hit existing codes, the code stays blank and false is returned so
            // the caller can stop the save.
            if (correcto)
                _Codigo = contador;

            return correcto;
        }

        public void CapturarPlantillaADocumento(bool lbRecalcular = false)
        {
            // Nothing happens unless a document is attached and already numbered; _Documento is
            // used through dynamic, so its members are bound at run time.
            if (_Documento != null && !string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
            {
                // A template without a currency is given the system currency; this changes the
                // template's own DIVISA value, not just a local copy.
                if (string.IsNullOrWhiteSpace(_Divisa))
                    _Divisa = _wcMoneda;

                // Moneda de la tarifa del cliente del documento, si no tiene se usa la moneda por defecto del sistema
                string tarifaDivisa;
                // The price currency comes from the customer's sales tariff. It falls back to the
                // system currency when the customer has no tariff or the tariff has no currency.
                if (!string.IsNullOrWhiteSpace(((dynamic)_Documento)._Cabecera._oCliente._TarifaVenta))
                {
                    Tarifa loTarifa = new Tarifa(((dynamic)_Documento)._Cabecera._oCliente._TarifaVenta);
                    loTarifa._Load();
                    tarifaDivisa = loTarifa._Moneda;
                    if (string.IsNullOrWhiteSpace(tarifaDivisa))
                        tarifaDivisa = _wcMoneda;
                }
                else
                    tarifaDivisa = _wcMoneda;

                // The document's currency is compared against the tariff and system currencies
                // below to decide how each template price is copied.
                string divisa = ((dynamic)_Documento)._Divisa;

                // Líneas de comentario: sin artículo y sin tipo de IVA
                bool hayLineasComentario = false;
                bool omitirComentarios = false;
                // A comment line is one with neither article nor IVA type; one is enough to
                // trigger the question below.
                foreach (LineasPlantilla.LineaPlantilla loLinea in _Lineas._Items)
                {
                    if (string.IsNullOrWhiteSpace(loLinea._Articulo) && string.IsNullOrWhiteSpace(loLinea._TipoIva))
                    {
                        hayLineasComentario = true;
                        break;
                    }
                }

                // The user is asked only when a form is linked; without a form, comment lines are
                // always copied.
                if (hayLineasComentario && _LinkForm &&
                    FUNCTIONS._MessageBox("Esta plantilla incluye líneas de comentario. ¿Desea capturarlas también al documento?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    omitirComentarios = true;

                foreach (LineasPlantilla.LineaPlantilla loLinea in _Lineas._Items)
                {
                    // A fresh Articulo is used per line only to carry the code and look up the
                    // article's IVA type.
                    brinoria.articulo.Articulo loArticuloNuevo = new brinoria.articulo.Articulo();
                    loArticuloNuevo._Codigo = loLinea._Articulo;
                    // A line is skipped only when comments are being omitted and the line has
                    // neither article nor IVA type; every other line is added.
                    if (!omitirComentarios || !string.IsNullOrWhiteSpace(loLinea._Articulo) || !string.IsNullOrWhiteSpace(loLinea._TipoIva))
                    {
                        dynamic liNumLinea = ((dynamic)_Documento)._AddLinea();
                        liNumLinea._Articulo = loArticuloNuevo._Codigo;
                        // Lines without an article, and escandallo component lines, keep the
                        // template's stored cost and IVA type. Lines with a normal article take
                        // the IVA type from the article for this customer and company.
                        if (string.IsNullOrEmpty(loLinea._Articulo.Trim()) || loLinea.EsUnComponenteEscandallo()) //si no tiene articulo o es un componente de escandallo, guardamos los valores en la línea.
                        {
                            liNumLinea._Coste = loLinea._Coste;
                            liNumLinea._TipoIva = loLinea._TipoIva;
                        }
                        else   //si tiene artículo utilizamos el tipo de iva del articulo.                   
                        {
                            liNumLinea._TipoIva = loArticuloNuevo._Codigo_Iva(((dynamic)_Documento)._Cabecera._oCliente._Codigo, _cEmpresa);
                        }

                        // Example with a system currency of EUR: a tariff in USD and a document in
                        // USD copies the price as a foreign-currency price. A tariff in EUR copies
                        // it as a normal price. A document in GBP with a USD tariff gets price 0,
                        // as does a customer without a tariff when lbRecalcular is set.
                        if (tarifaDivisa == divisa && tarifaDivisa != _wcMoneda)
                            liNumLinea._PrecioDivisa = loLinea._Precio;
                        else
                        {
                            bool lbDivisasDistintas = divisa != tarifaDivisa && tarifaDivisa != _wcMoneda && divisa != _wcMoneda;
                            if (lbDivisasDistintas || (string.IsNullOrWhiteSpace(((dynamic)_Documento)._Cabecera._oCliente._TarifaVenta) && lbRecalcular))
                                liNumLinea._Precio = 0;
                            else
                                liNumLinea._Precio = loLinea._Precio;
                        }
                        // Definition, account, family and escandallo id are copied in every case.
                        liNumLinea._Definicion = loLinea._Definicion;
                        liNumLinea._Cuenta = loLinea._Cuenta;
                        liNumLinea._Familia = loLinea._Familia;
                        liNumLinea._Escandal = loLinea._Escandal;

                        // Without recalculation the stored talla, colour, boxes, weight and units
                        // go straight into the line fields, the discounts are copied, and the
                        // amount is recomputed from them.
                        if (!lbRecalcular)
                        {
                            liNumLinea._cTalla._NewVal = loLinea._Talla;
                            liNumLinea._cColor._NewVal = loLinea._Color;
                            liNumLinea._nCajas._NewVal = loLinea._Cajas;
                            liNumLinea._nPeso._NewVal = loLinea._Peso;
                            liNumLinea._nUnidades._NewVal = loLinea._Unidades;
                            liNumLinea._Dto1 = loLinea._Dto1;
                            liNumLinea._Dto2 = loLinea._Dto2;
                            liNumLinea._Recalcular_Importe();
                        }
                        else
                        {
                            // With recalculation, boxes, weight and units go through the line's
                            // property setters instead of the raw fields, and the discounts are
                            // not copied.
                            liNumLinea._cTalla._NewVal = loLinea._Talla;
                            liNumLinea._cColor._NewVal = loLinea._Color;
                            liNumLinea._Cajas = loLinea._Cajas;
                            liNumLinea._Peso = loLinea._Peso;
                            liNumLinea._Unidades = loLinea._Unidades;
                        }
                    }
                }
                ((dynamic)_Documento)._Save();
            }
        }

        #region Funciones privadas

        /// <summary>
        /// Obtiene el siguiente número del contador de plantillas
        /// </summary>
        /// <returns>String de contador</returns>
        private string _Obtener_numero()
        {
            // Nuevo proceso de obtención contador
            bool lExisteNumero = false, correcto = false;
            // Empty unless both the increment and the read succeed; the caller must have set
            // _nMaxLongContador first, since PadLeft rejects -1.
            string contador = string.Empty;

            DataTable loTableTemporal = new DataTable();
            // Increment and read share one transaction so the value read back is the one this call
            // produced; the commit is issued whether or not either statement succeeded.
            DB.SQLBegin();
            correcto = DB.SQLExec(string.Concat("UPDATE ", DB.SQLDatabase("COMUNES", "CODCOM"), " SET plantillas = plantillas + 1, modified = ", DB.SQLString(DateTime.Now, 0, ' ')));
            lExisteNumero = DB.SQLExec(string.Concat("SELECT plantillas FROM ", DB.SQLDatabase("COMUNES", "CODCOM")), ref loTableTemporal);

            DB.SQLCommit();
            // Example: a counter of 57 with a column width of 10 gives eight spaces followed by
            // "57"; only the first row of CODCOM is used.
            if (correcto && lExisteNumero)
                if (loTableTemporal.Rows.Count > 0)
                    contador = loTableTemporal.Rows[0]["plantillas"].ToString().PadLeft(_nMaxLongContador);

            return contador;
        }

        /// <summary>
        /// Comprobación de la existencia de un código de plantilla en la base de datos, de existir previamente un contador, habría que recalcular
        /// </summary>
        /// <param name="tcContador">Código de plantilla para comprobar existencia</param>
        /// <returns>True si existe plantilla con tcContador como código, False si no hay coincidencias</returns>
        private bool _Existe_Numero(string tcContador)
        {
            // A code counts as taken when at least one C_PLAPR row has exactly that padded value.
            bool lExisteNumero = false;
            string lcTabla = string.Empty, lcTablaCampoClave = string.Empty;

            DataTable loTableTemporal = new DataTable();

            DB.SQLExec(string.Concat(" SELECT codigo FROM ", DB.SQLDatabase("GESTION", "C_PLAPR"), " WHERE codigo = ", DB.SQLString(tcContador), " "), ref loTableTemporal);
            if (loTableTemporal.Rows.Count > 0)
                lExisteNumero = true;

            return lExisteNumero;
        }
        #endregion Funciones privadas

        /// <summary>
        /// Detail lines of one template, stored in D_PLAPR and keyed by the template code (as a
        /// filter) plus a line number.
        /// </summary>
        public class LineasPlantilla : ewManteTRel<LineasPlantilla.LineaPlantilla, LineasPlantilla.Clave>
        {
            /// <summary>
            /// Global switches that decide whether the boxes, weight and talla/colour columns are
            /// shown and, for talla/colour, editable.
            /// </summary>
            private readonly bool _trabajaConCajas = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_cajas"));
            private readonly bool _trabajaConPeso = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_peso"));
            private readonly bool _trabajaConTallaColor = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color"));

            public LineasPlantilla() { CrearEstructura(); }

            /// <summary>
            /// Chains to the parameterless constructor so the columns exist before the template
            /// code is set as the filter key.
            /// </summary>
            public LineasPlantilla(string tcCodigo) : this() { _Claves._Codigo._Valor = tcCodigo; }

            #region Funciones privadas
            /// <summary>
            /// Maps each line property to its D_PLAPR column together with its visibility,
            /// editability, caption, type and mask; Codigo and Linia are hidden because they are
            /// the keys.
            /// </summary>
            private void CrearEstructura()
            {
                _DataBase = "GESTION";
                _Tabla = "D_PLAPR";
                _Condicion = "";
                _Titulo_Browser = "Buscar Linea";

                _AddCampoTRel("_Codigo", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Linia", "Linia", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, string.Empty, gridColumnsTypes.Número);
                // Article codes are validated against Gestion Articulo. On a match, Familia,
                // Nombre and Tipo_iva are copied by position into _Familia, _Definicion and
                // _TipoIva, also while loading.
                ewCampoTRel campoArticulo = _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Artículo");
                campoArticulo._PermiteDuplicados = true;
                campoArticulo._Validar_Dato_BaseDatos = "Gestion";
                campoArticulo._Validar_Dato_Tabla = "Articulo";
                campoArticulo._Validar_Dato_Clave = "Codigo";
                campoArticulo._Validar_Dato_Campos = "Familia,Nombre,Tipo_iva";
                campoArticulo._Validar_Asignar_Cargando = true;
                campoArticulo._Validar_Dato_CampoTRel_Asignar = "_Familia,_Definicion,_TipoIva";
                campoArticulo._Error_Validar_Dato = "El código de artículo indicado no existe.";
                campoArticulo._Browser = new botones.btBrowArticulo();
                campoArticulo._Mante = new botones.btManteArticulos();
 
                _AddCampoTRel("_Definicion", "Definicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Definición");
                _AddCampoTRel("_Cajas", "Cajas", _trabajaConCajas ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cajas", gridColumnsTypes.Número, new ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_mascaracajas));
                _AddCampoTRel("_Peso", "Peso", _trabajaConPeso ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Peso", gridColumnsTypes.Número, new ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                _AddCampoTRel("_Unidades", "Unidades", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Unidades", gridColumnsTypes.Número, new ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_unidades), 6);
                // When working by weight, the caption tells the user that the price is per
                // kilogram.
                _AddCampoTRel("_Precio", "Precio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, !_trabajaConPeso ? "Precio" : "Precio(kg.)", gridColumnsTypes.Número, new ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_precioven), 6);
                _AddCampoTRel("_Dto1", "Dto1", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Dto1", gridColumnsTypes.Número, new ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_tpc), 5.5m);
                _AddCampoTRel("_Dto2", "Dto2", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Dto2", gridColumnsTypes.Número, new ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_tpc), 5.5m);
                // Shown but not editable, because the _Importe getter always recomputes it through
                // the budget line and its setter discards input.
                _AddCampoTRel("_Importe", "Importe", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Importe", gridColumnsTypes.Número, new ewMascara(@global.Diccionarios.KeyDiccionarioMascara.wc_precioven), 5);
                _AddCampoTRel("_TipoIva", "Tipo_iva", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Tipo Iva");
                _AddCampoTRel("_Familia", "Familia", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Familia");
                _AddCampoTRel("_Coste", "Coste", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Coste");
                _AddCampoTRel("_Cuenta", "Cuenta", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Cuenta");
                _AddCampoTRel("_Escandal", "Escandal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Escandal");

                //Campos de Tallas y Colores
                ewCampoTRel campoTalla = _AddCampoTRel("_Talla", "Talla", _trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, _trabajaConTallaColor ? ewCampoTRel.Editable.Si : ewCampoTRel.Editable.No, "Talla");
                // Talla and colour codes are checked against the COMUNES tables; the property
                // setters below also check that they belong to the line's article.
                campoTalla._PermiteDuplicados = true;
                campoTalla._Validar_Dato_BaseDatos = "Comunes";
                campoTalla._Validar_Dato_Tabla = "Tallas";
                campoTalla._Validar_Dato_Clave = "Codigo";
                campoTalla._Validar_Dato_Campos = "Nombre";
                campoTalla._Validar_Asignar_Cargando = true;
                campoTalla._Error_Validar_Dato = "El código de talla indicada no existe.";
                campoTalla._Browser = new botones.btBrowTalla();
                campoTalla._Mante = new botones.btManteTallas();

                ewCampoTRel campoColor = _AddCampoTRel("_Color", "Color", _trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, _trabajaConTallaColor ? ewCampoTRel.Editable.Si : ewCampoTRel.Editable.No, "Color");
                campoColor._PermiteDuplicados = true;
                campoColor._Validar_Dato_BaseDatos = "Comunes";
                campoColor._Validar_Dato_Tabla = "Colores";
                campoColor._Validar_Dato_Clave = "Codigo";
                campoColor._Validar_Dato_Campos = "Nombre";
                campoColor._Validar_Asignar_Cargando = true;
                campoColor._Error_Validar_Dato = "El código de color indicado no existe.";
                campoColor._Browser = new botones.btBrowColor();
                campoColor._Mante = new botones.btManteColores();

                _AddCampoTRel("_Libre_1", "Libre_1", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 1");
                _AddCampoTRel("_Libre_2", "Libre_2", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 2");
                _AddCampoTRel("_Libre_3", "Libre_3", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 3");
                _AddCampoTRel("_Libre_4", "Libre_4", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 4");
                _AddCampoTRel("_Libre_5", "Libre_5", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Libre 5");
            }

            private void ActualizarComponenetesEscandallo(LineaPlantilla linea, decimal value)
            {
                // Only a principal escandallo line propagates changes: a null line, a line without
                // an escandallo id, a "TYC" line or a "LIN" component is ignored.
                if (linea == null || !linea.EsUnEscandallo() || linea.EsUnComponenteEscandallo())
                    return;

                // With a linked form the user may decline; without a form the components are
                // always updated.
                if (_ewMantePrincipal._LinkForm &&
                    FUNCTIONS._MessageBox("Este producto dispone de desglose en venta. " + Environment.NewLine +
                    "¿Desea actualizar los productos asociados?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                if (_Items != null && _Items.Count > 0)
                {
                    // The article's escandallo definition supplies the per-unit quantity of each
                    // component.
                    Articulo.Escandallos res = new Articulo.Escandallos(linea._Articulo);
                    res._Load();
                    List<Articulo.Escandallos.Escandallo> items = res._Items.AsEnumerable().ToList();
                    //el linq condiciona por el nombre del escandallo
                    _Items.Where(l => l.EsUnComponenteEscandallo(linea._Escandal)).ToList().ForEach(c =>
                    {
                        //el foreach que se ejecutara con lo que queda en items condiciona por el código del articulo
                        var componente = items.FirstOrDefault(i => i._Componente.Equals(c._Articulo.TrimEnd()));
                        if (componente != null)
                        {
                            c.ActualizarComponenteEscandallo(componente, value);
                            items.Remove(componente);
                        }
                    });
                }
            }
            #endregion Funciones privadas

            #region clases auxiliares
            public class Clave : IClaves
            {
                /// <summary>
                /// The template code filters which lines belong to the template; _Linia, starting
                /// at 0, numbers the lines within it.
                /// </summary>
                public ClaveTRel _Codigo { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Codigo = new ClaveTRel { _EsFiltro = true, _Valor = "" };
                    _Linia = new ClaveTRel { _EsCampoLinea = true, _Valor = 0 };
                }
            }

            public class LineaPlantilla : ILinTRel
            {
                #region Private Properties
                private obveVanPRESUP _oDocPresupVirtual;

                /// <summary>
                /// Created on first use, so the constructor's first access builds it.
                /// </summary>
                private obveVanPRESUP _DocPresupVirtual
                {
                    get
                    {
                        if (_oDocPresupVirtual == null)
                            _oDocPresupVirtual = new obveVanPRESUP();
                        return _oDocPresupVirtual;
                    }
                    set { _oDocPresupVirtual = value; }
                }
                #endregion Private Properties

                public string _Codigo
                {
                    get { return _cCodigo; }
                    set { _cCodigo = value; }
                }
                public int _Linia
                {
                    get { return _nLinia; }
                    set { _nLinia = value; }
                }
                public string _Articulo
                {
                    get { return _cArticulo; }
                    set
                    {
                        // When the value changes, the parent validates it. A true result from
                        // CamposTRel_Validar_Valor puts the previous article back, and a line
                        // detached from a parent is not validated.
                        if (_cArticulo != value)
                        {
                            // Llamo a la validación aunque se asigne el valor directamente, porque hay procesos que no utilizan el CamposTRel_ValorNuevo (Inicializar_LineCamposTRel)
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                                value = _cArticulo;
                        }

                        // Esto debe estar fuera si no en modificación no traería correctamente el valor
                        if (_cArticulo != value)
                        {
                            _cArticulo = value;
                            _DocPresupVirtual._Lineas[0]._Articulo = _cArticulo;
                        }
                    }
                }
                public string _Definicion
                {
                    get { return _cDefinicion; }
                    set { _cDefinicion = value; }
                }
                public string _Escandal
                {
                    get { return _cEscandal; }
                    set
                    {
                        // Mirrored on every assignment because escandallo checks and the budget
                        // line's amount both depend on it.
                        _cEscandal = value;
                        _DocPresupVirtual._Lineas[0]._Escandal = _cEscandal;
                    }
                }
                public decimal _Unidades
                {
                    get { return _dUnidades; }
                    set
                    {
                        // Escandallo rules apply only outside loading and outside a propagation
                        // from the principal. A component with a blank IVA type is locked and
                        // keeps its old units with an error message. A principal first pushes the
                        // new quantity to its components.
                        if (!((LineasPlantilla)_Parent)._bIsLoading && !_actualizandoComponente && EsUnEscandallo())
                        {
                            if (EsUnComponenteEscandallo())
                            {
                                if (EsUnComponenteDeEscandalloNoModificable())
                                {
                                    ((LineasPlantilla)_Parent)._ewMantePrincipal._Error_Message = "Este producto pertenece a un escandallo debe mofificar el artículo principal";
                                    value = _dUnidades;
                                }
                            }
                            else
                                loParent.ActualizarComponenetesEscandallo(this, value);
                        }
                        _dUnidades = value;
                        _DocPresupVirtual._Lineas[0]._Unidades = _dUnidades;
                        // Weight is read back from the budget line after units change, since that
                        // line may derive it from the units.
                        _dPeso = _DocPresupVirtual._Lineas[0]._Peso;
                    }
                }
                public decimal _Precio
                {
                    get { return _dPrecio; }
                    set
                    {
                        _dPrecio = value;
                        _DocPresupVirtual._Lineas[0]._Precio = _dPrecio;
                    }
                }
                public decimal _Dto1
                {
                    get { return _dDto1; }
                    set
                    {
                        _dDto1 = value;
                        _DocPresupVirtual._Lineas[0]._Dto1 = _dDto1;
                    }
                }
                public decimal _Dto2
                {
                    get { return _dDto2; }
                    set
                    {
                        _dDto2 = value;
                        _DocPresupVirtual._Lineas[0]._Dto2 = _dDto2;
                    }
                }
                public decimal _Importe
                {
                    get
                    {
                        // Every stored value is pushed into the budget line before reading its
                        // amount, so the result matches the current field values even if setters
                        // were bypassed.
                        _DocPresupVirtual._Lineas[0]._Articulo = _cArticulo;
                        _DocPresupVirtual._Lineas[0]._Escandal = _cEscandal;
                        _DocPresupVirtual._Lineas[0]._Precio = _dPrecio;
                        _DocPresupVirtual._Lineas[0]._Unidades = _dUnidades;
                        _DocPresupVirtual._Lineas[0]._Peso = _dPeso;
                        _DocPresupVirtual._Lineas[0]._Dto1 = _dDto1;
                        _DocPresupVirtual._Lineas[0]._Dto2 = _dDto2;
                        return _DocPresupVirtual._Lineas[0]._Importe;
                    }
                    // Assignments are discarded; the amount only ever comes from the getter's
                    // recomputation.
                    set { }
                }

                public decimal _Cajas
                {
                    get { return _dCajas; }
                    set
                    {
                        _dCajas = value;
                        _DocPresupVirtual._Lineas[0]._Cajas = _dCajas;
                        // The budget line recomputes units and weight from the boxes; both are
                        // copied back without going through their setters, so no escandallo
                        // propagation runs here.
                        _dUnidades = _DocPresupVirtual._Lineas[0]._Unidades; // Al modificar las cajas recogemos las unidades calculadas
                        _dPeso = _DocPresupVirtual._Lineas[0]._Peso; // Lo mismo para el peso
                    }
                }
                public decimal _Peso
                {
                    get { return _dPeso; }
                    set
                    {
                        _dPeso = value;
                        _DocPresupVirtual._Lineas[0]._Peso = _dPeso;

                    }
                }
                public string _TipoIva
                {
                    get { return _cTipoIva; }
                    set
                    {
                        _cTipoIva = value;
                        _DocPresupVirtual._Lineas[0]._TipoIva = _cTipoIva;
                    }
                }
                public string _Familia
                {
                    get
                    {
                        return _cFamilia;
                    }
                    set
                    {
                        _cFamilia = value;
                    }
                }
                public decimal _Coste
                {
                    get { return _cCoste; }
                    set { _cCoste = value; }
                }
                public string _Cuenta
                {
                    get { return _cCuenta; }
                    set { _cCuenta = value; }
                }
                public string _Color
                {
                    get { return _cColor; }
                    set
                    {
                        // A new non-blank colour must be linked to this line's current article in
                        // ART_COLO. The article therefore has to be assigned before the colour, or
                        // the check fails. A rejected colour keeps the old value and shows an
                        // error in the grid.
                        if (_cColor != value)
                        {
                            if (loParent != null && !string.IsNullOrWhiteSpace(value))
                            {
                                DataTable dtTemporal = new DataTable();
                                DB.SQLExec(string.Concat("SELECT t.codigo FROM ", DB.SQLDatabase("COMUNES", "COLORES"), " AS t INNER JOIN ",
                                        DB.SQLDatabase("COMUNES", "ART_COLO"), " AS at ON t.codigo = at.color ", " WHERE at.articulo = ",
                                        DB.SQLString(_Articulo), " AND t.codigo = ", DB.SQLString(value)), ref dtTemporal);
                                if (dtTemporal == null || dtTemporal.Rows.Count == 0)
                                {
                                    value = _cColor;
                                    if (loParent._ManteGrid != null)
                                        loParent._ManteGrid._Show_Error_Message("El color introducido no existe o no pertenece al artículo de la línea");
                                }
                            }
                        }

                        // Blank values skip the check and clear the colour; the budget line is
                        // updated only on a real change.
                        if (_cColor != value)
                        {
                            _cColor = value;
                            _DocPresupVirtual._Lineas[0]._Color = _cColor;
                        }
                    }
                }
                public string _Talla
                {
                    get { return _cTalla; }
                    set
                    {
                        // Same rule as _Color, checked against ART_TALL for the line's current
                        // article.
                        if (_cTalla != value)
                        {
                            if (loParent != null && !string.IsNullOrWhiteSpace(value))
                            {
                                DataTable dtTemporal = new DataTable();
                                DB.SQLExec(string.Concat("SELECT t.codigo FROM ", DB.SQLDatabase("COMUNES", "TALLAS"), " AS t INNER JOIN ",
                                        DB.SQLDatabase("COMUNES", "ART_TALL"), " AS at ON t.codigo = at.talla ", " WHERE at.articulo = ",
                                        DB.SQLString(_Articulo), " AND t.codigo = ", DB.SQLString(value)), ref dtTemporal);
                                if (dtTemporal == null || dtTemporal.Rows.Count == 0)
                                {
                                    value = _cTalla;
                                    if (loParent._ManteGrid != null)
                                        loParent._ManteGrid._Show_Error_Message("La talla introducida no existe o no pertenece al artículo de la línea");
                                }
                            }
                        }

                        if (_cTalla != value)
                        {
                            _cTalla = value;
                            _DocPresupVirtual._Lineas[0]._Talla = _cTalla;
                        }
                    }
                }

                public string _Libre1
                {
                    get { return _cLibre1; }
                    set { _cLibre1 = value; }
                }
                public string _Libre2
                {
                    get { return _cLibre2; }
                    set { _cLibre2 = value; }
                }
                public string _Libre3
                {
                    get { return _cLibre3; }
                    set { _cLibre3 = value; }
                }
                public string _Libre4
                {
                    get { return _cLibre4; }
                    set { _cLibre4 = value; }
                }
                public string _Libre5
                {
                    get { return _cLibre5; }
                    set { _cLibre5 = value; }
                }

                #region Variables fijas
                readonly string _empresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));
                #endregion Variables fijas

                #region Variables locales
                string _cCodigo = "";
                string _cArticulo = "";
                string _cDefinicion = "";
                string _cEscandal = string.Empty;
                string _cTipoIva = "";
                string _cFamilia = "";
                string _cCuenta = "";
                string _cColor = "";
                string _cTalla = "";
                string _cLibre1 = "";
                string _cLibre2 = "";
                string _cLibre3 = "";
                string _cLibre4 = "";
                string _cLibre5 = "";
                int _nLinia;

                /// <summary>
                /// Set only while ActualizarComponenteEscandallo writes units, so the _Unidades
                /// setter does not re-enter the escandallo rules.
                /// </summary>
                private bool _actualizandoComponente;

                decimal _dUnidades;
                decimal _dPrecio;
                decimal _dDto1;
                decimal _dDto2;
                decimal _dCajas;
                decimal _dPeso;

                decimal _cCoste;

                private LineasPlantilla loParent;
                #endregion Variables locales

                public object _Parent
                {
                    get { return loParent; }
                    // Any object that is not a LineasPlantilla throws InvalidCastException here;
                    // null is accepted.
                    set { loParent = (LineasPlantilla)value; }
                }

                #region Constructores de clase
                public LineaPlantilla()
                {
                    // These reads are discarded; only their getters' side effects on the budget
                    // object are wanted before a line is added.
                    _ = _DocPresupVirtual._Cabecera;
                    _ = _DocPresupVirtual._Pie;
                    _ = _DocPresupVirtual._Lineas;

                    // Adds the single line that every setter addresses as _Lineas[0].
                    _DocPresupVirtual._AddLinea(-1);
                }
                #endregion Constructores de clase

                #region Funciones Públicas
                public bool Fila_Plena()
                {
                    // A line counts as filled when it has an article, a definition or an account;
                    // quantities alone do not count.
                    return _Articulo != "" || _Definicion != "" || _Cuenta != "";
                }

                /// <summary>
                /// Determina si la línea es principal de un escandallo.
                /// </summary>
                /// <returns></returns>
                public bool EsUnEscandallo()
                {
                    // A trailing "TYC" excludes the line, ignoring case and trailing spaces. "LIN"
                    // component lines also count as escandallo here, which is why _Unidades tests
                    // for components first.
                    if (!string.IsNullOrWhiteSpace(_Escandal))
                    {
                        if (_Escandal.TrimEnd().ToUpper().EndsWith("TYC"))
                            return false;
                        return true;
                    }
                    return false;
                }
                /// <summary>
                /// Determina si la línea es componente de un escandallo.
                /// </summary>
                /// <returns></returns>
                public bool EsUnComponenteEscandallo()
                {
                    // Components are recognised only by a trailing "LIN", ignoring case and
                    // trailing spaces.
                    return !string.IsNullOrWhiteSpace(_Escandal) && _Escandal.TrimEnd().ToUpper().EndsWith("LIN") ? true : false;

                }
                /// <summary>
                /// Determina si la líñea es componente de un escandallo.
                /// </summary>
                /// <param name="idEscandallo">id de escandallo a comparar</param>
                /// <returns></returns>
                public bool EsUnComponenteEscandallo(string idEscandallo)
                {
                    // A blank id never matches. Otherwise, for example, a principal id "ABC"
                    // matches a component whose id is "ABCLIN".
                    if (string.IsNullOrWhiteSpace(idEscandallo))
                        return false;

                    return EsUnComponenteEscandallo() && _Escandal.TrimEnd().StartsWith(idEscandallo.TrimEnd());
                }

                internal bool EsUnComponenteDeEscandalloNoModificable()
                {
                    // Components without an IVA type cannot have their units edited directly; a
                    // component with an IVA type can.
                    return EsUnComponenteEscandallo() && string.IsNullOrWhiteSpace(_TipoIva);
                }

                internal void ActualizarComponenteEscandallo(Articulo.Escandallos.Escandallo item, decimal value)
                {
                    // The flag brackets the assignment so the _Unidades setter stores the scaled
                    // quantity without applying escandallo rules again.
                    _actualizandoComponente = true;
                    _Unidades = item._Unidades * value;
                    _actualizandoComponente = false;
                }
                #endregion Funciones Públicas
            }
            #endregion clases auxiliares
        }
    }
}
