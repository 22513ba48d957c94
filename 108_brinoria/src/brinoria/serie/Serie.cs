/*
 * Serie is a serial-number record in the Compras table of the Comunes database. It validates a
 * scanned code against a document line, allocates new serials by incrementing alphanumeric strings
 * (optionally from the NUMSERIE counter in COMPRCNF), and builds the SQL needed to sell a serial
 * or cancel its sale. Query builders read the stored document line _oDocLin, so that line must be
 * set first, either through the constructor or the toLinea argument. The public _Vender_Serie and
 * _Cancelar_Venta_Serie methods build their script and run it with one DB.SQLExec call, only when
 * the script is not blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.serie
{
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.articulo;
    using brinoria.formul;
    using brinoria.@global;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.docscompra;
    using brinoria.docventatpv;
    using brinoria.docsven;
    using static velnetor.StockAlbTraspaso;
    using static velnetor.StockInventario;
    using static velnetor.StockINI;
    using static velnetor.StockAlbRegulari;


    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Read from the global variable wl_nuevoCalculoStock each time an instance is created, so
        /// later changes to the global do not reach existing instances.
        /// </summary>
        protected internal bool _llNuevoCalculo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_nuevoCalculoStock"));
        /// <summary>
        /// The setter writes both _Codigo and _cSerie so the table key and the serial stay equal;
        /// assigning _Codigo alone leaves _cSerie unchanged.
        /// </summary>
        public string _Serie { 
            get {
                return this._cSerie;
            }
            set {
                _Codigo = value;
                _cSerie = value;  // Pasamos el valor de la serie al código de la tabla
            }
        }

        private string _cSerie = string.Empty;
        protected string _cArticulo = string.Empty;
        internal DateTime? _Garantia;
        internal decimal? _CosteParaAlta { get; set; }
        /// <summary>
        /// Exposes the same _oDocLin field that TengoLineaySerie and the query builders read, so
        /// assigning it changes the line those methods work on.
        /// </summary>
        public object _Lineas { get => _oDocLin; set => _oDocLin = value; }

        // Determina si la serie es una serie o un montaje
        protected internal bool _Modelo;

        // ** CONSTRUCTORES ******************************************************
        public Serie() { _Init(); }
    
        /// <summary>
        /// The line argument is optional; when it is null, _Init leaves _oDocLin as it was.
        /// </summary>
        public Serie(string tcSerie, IDocumentLinea toDocumentoLinea = null) { _Init(tcSerie, toDocumentoLinea); }
        // ** M?TODOS P?BLICOS ***************************************************

        protected void _Init(string tcSerie = "", IDocumentLinea toDocumentoLinea = null)
        {
            // Fixes which key, database and table the base class works against before the code is
            // assigned.
            this._Clave = "Serie";
            this._DataBase = "Comunes";
            this._Tabla = "Compras";
            this._Modelo = false;
            this._Codigo = tcSerie;
            this._Serie = tcSerie;

            // The line is replaced only when one is given, so a null argument never clears an
            // existing line.
            if(toDocumentoLinea != null)
            {
                this._oDocLin = toDocumentoLinea;
            }
        }
        
        public override void _Show()
        {
           new brinoria.serie.Forms.frmSeries(this)._ShowDialog();
        }

        /// <summary>
        /// Opens the series form, preloaded with the serial and the article code only when
        /// _Disponible returns a value for the given code. _SumaNumero treats such a value as
        /// meaning the serial already exists. The method returns true whatever the user does in the
        /// form.
        /// </summary>
        public virtual bool _Show_Info(IArticulo toArticulo, object toValor)
        {
            brinoria.serie.Forms.frmSeries oSeries = new brinoria.serie.Forms.frmSeries();
            string lcValor = "";

            if (toValor != null) { lcValor = Convert.ToString(toValor); };

            if(!String.IsNullOrWhiteSpace(lcValor))
            {
                Nullable<bool> lnDisponibles = _Disponible(lcValor);
                if (lnDisponibles != null)
                {
                    oSeries._Serie = new Serie(lcValor, null);
                    oSeries.CodigoArticulo = toArticulo._Codigo.TrimEnd();
                }
            }

            oSeries._ShowDialog();

            return true;
        }
        /// <summary>
        /// Sets VENTASER to 1 or 0 on every D_ALBVEN line in GESTION whose ARTICULO equals the
        /// trimmed article code; the WHERE clause filters on nothing else.
        /// </summary>
        public void _ActivarExtensionArticulo(brinoria.interficies.IArticulo toArticulo, bool tlActivar, DateTime tdFecha)
        {
            string lcUPDAlb = "UPDATE " + DB.SQLDatabase("GESTION", "D_ALBVEN") +
                                " SET VENTASER = " + (tlActivar ? "1" : "0") +
                                " WHERE ARTICULO = " + DB.SQLString(toArticulo._Codigo.TrimEnd()) + " ";
            DB.SQLExec(lcUPDAlb);


        }

        /// <summary>
        /// Pushes one field to the line through _UpdateSilent. With tlUsarEwCampo, the value is
        /// wrapped in an ewCampo whose old and new values are both toValor; otherwise the raw value
        /// is stored under the field name.
        /// </summary>
        public static void _UpdateSilentLinea(brinoria.interficies.IDocumentLinea toLinea, 
            string tcCampo, object toValor, bool tlUsarEwCampo = true)
        {
            Dictionary<string, object> laNuevosValores = new Dictionary<string, object>();

            if(tlUsarEwCampo)
            {
                var loCampo = new ewCampo() { _OldVal = toValor, _NewVal = toValor };
                laNuevosValores.Add(tcCampo, loCampo);
            }
            else
            {
                laNuevosValores.Add(tcCampo, toValor);
            }

            
            toLinea._UpdateSilent(laNuevosValores);
        }

        public brinoria.interficies.IValoresArticulosExtendidos _Validar_Candidato_Extension(brinoria.interficies.IDocumentLinea toLinea, string tcCodigoCandidato)
        {
            return Validar_Candidato_Extension(toLinea, tcCodigoCandidato);
        }


        /// <summary>
        /// Passes the JSON article code as well, so a serial with no stored record can still be
        /// accepted when that article uses series.
        /// </summary>
        public brinoria.interficies.IValoresArticulosExtendidos _Validar_Candidato_Extension_ArticuloJson(brinoria.interficies.IDocumentLinea toLinea, brinoria.interficies.IArticuloJSon toArticuloJson)
        {
            return Validar_Candidato_Extension(toLinea, toArticuloJson.Serie, toArticuloJson.Articulo);
        }

        /// <summary>
        /// Resolves a candidate code in three steps: as a stored Serie, then through the explicit
        /// article's _UsaSeries flag, then as a Montaje. It returns null for a blank code or when
        /// none of these steps marks the article as using extensions. The validator is chosen by
        /// the runtime type of the line; the checks run in order, so a later match replaces an
        /// earlier one.
        /// </summary>
        private brinoria.interficies.IValoresArticulosExtendidos Validar_Candidato_Extension(brinoria.interficies.IDocumentLinea toLinea, string tcCodigoCandidato, string tcArticulo = "")
        {
            brinoria.interficies.IValoresArticulosExtendidos loDatos_Articulo_Serie = new brinoria.articulo.ValoresArticulosExtendidos();
            bool llArticuloConExtension;
            Serie loCandidato;
            bool llEsValido;

            if (String.IsNullOrWhiteSpace(tcCodigoCandidato)) return null;

            IValidadorSerie loValidador = null;

            if (toLinea is ewDocCompraLinALBARAN)
            {
                loValidador = new _Asignar_Articulos_SerieDocCompra_Behaviour();
            }

            if (toLinea is ewDocCompraLinDEPOSITO)
            {
                loValidador = new _Asignar_Articulos_SerieDocCompraDeposito_Behaviour();
            }

            if (toLinea is obveVanLinTPV)
            {
                loValidador = new _Asignar_Articulos_SerieDocVenta_Behaviour();
            }

            if (toLinea is obveVanLinDEPOSITO)
            {
                loValidador = new _Asignar_Articulos_SerieDocVentaDeposito_Behaviour();
            }

            if (toLinea is ArticuloStockAlbTraspaso || toLinea is velnetor.AlbaranTraspaso.AlbaranTraspasoDetalle.Linia)
            {
                loValidador = new _Asignar_Articulos_SerieDocStockTraspaso_Behaviour();
            }

            if (toLinea is ArticuloStockAlbRegulari)
            {
                loValidador = new _Asignar_Articulos_SerieDocStockRegulari_Behaviour();
            }

            if (toLinea is ArticuloStockInventario)
            {
                loValidador = new _Asignar_Articulos_SerieDocStockInventario_Behaviour();
            }

            if (toLinea is ArticuloStockINI)
            {
                loValidador = new _Asignar_Articulos_SerieDocStockInicial_Behaviour();
            }

            // For fabrication lines, only production detail lines get a validator; production
            // headers and transformation lines throw NotImplementedException before any lookup
            // runs.
            if (toLinea is IDocLineaFabricacion)
            {
                bool esCabecera = ((IDocLineaFabricacion)toLinea)._EsCabecera;
                if (((IDocLineaFabricacion)toLinea)._EsFabricacion)
                {
                    if (esCabecera)
                    {
                        throw new NotImplementedException("Comportamiento de cabecera de producción no implementado");
                    }

                    loValidador = new _Asignar_Articulos_SerieDocProduccion_Behaviour();
                }
                else
                {
                    throw new NotImplementedException("Comportamiento de transformaciones no implementado");
                }
            }

            llArticuloConExtension = false;


            loCandidato = new Serie(tcCodigoCandidato, toLinea);
            // _Obtener_Articulo fills _Articulo when the code is found; a non-blank article means
            // the serial is known.
            loCandidato._Obtener_Articulo("");
            if (!String.IsNullOrWhiteSpace(loCandidato._Articulo))
            {
                llArticuloConExtension = true;
            }
            else if (!String.IsNullOrWhiteSpace(tcArticulo))
            {
                // The given article is stored both on this instance and on the candidate. When
                // tcArticulo is supplied, the Montaje lookup is never tried.
                this._cArticulo = tcArticulo;
                loCandidato._cArticulo = tcArticulo;
                using (var loArticulo = new Articulo(tcArticulo, "", ""))
                {
                    llArticuloConExtension = loArticulo._UsaSeries;
                }
            }
            else
            {
                // Me planteo si es un montaje
                loCandidato = new Montaje(tcCodigoCandidato, toLinea);
                loCandidato._Obtener_Articulo("");
                if (!String.IsNullOrWhiteSpace(loCandidato._Articulo))
                {
                    llArticuloConExtension = true;
                }
                else
                {
                    // Nothing matched, so the candidate goes back to a plain Serie;
                    // llArticuloConExtension stays false and the method returns null.
                    loCandidato = new Serie(tcCodigoCandidato, toLinea);
                }
            }

            // aquí va la búsqueda del artículo
            llEsValido = true;
            // The validity check runs even when no article was found; its result only decides
            // whether the validator is called.
            using (var loArticulo = new Articulo(loCandidato._Articulo, "", ""))
            {
                llEsValido = loArticulo.EsArticuloValido();
            }


            // _Unidades stays 0 unless a validator exists and the article is valid, and _Peso is
            // always 0.
            if (llArticuloConExtension)
            {
                loDatos_Articulo_Serie._Articulo = loCandidato._Articulo;
                loDatos_Articulo_Serie._Unidades = 0;

                if (loValidador != null && llEsValido)
                {
                    loValidador._Asignar_Articulos_Serie(loCandidato, toLinea);
                    loDatos_Articulo_Serie._Unidades = loValidador._Unidades;
                }

                loDatos_Articulo_Serie._Peso = 0;

                return loDatos_Articulo_Serie;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Runs the deposit-transfer cancellation script only when it is not blank; a blank script
        /// returns false without touching the database.
        /// </summary>
        private bool Cancelar_Traspasar_DepToAlbVenta()
        {
            var query = ObtenerQuery_Cancelar_Traspasar_DepToAlbVenta();

            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }

        /// <summary>
        /// A blank code returns 0 without reading the record; otherwise the coste field is
        /// converted to decimal.
        /// </summary>
        public decimal _Coste()
        {
            return string.IsNullOrWhiteSpace(this._Codigo) ? 0 : Convert.ToDecimal(this._Campo("coste"));
        }
        public decimal _Venta()
        {
            return string.IsNullOrWhiteSpace(this._Codigo) ? 0 : Convert.ToDecimal(this._Campo("venta"));
        }
        /// <summary>
        /// Builds APPUSER#MACHINE#osuser, with the application user and machine name upper-cased
        /// and the OS user only trimmed, then cuts it to the width of COMPRAS.USUARIO. For example,
        /// with a width of 10, "ADMIN#PC01#admin" becomes "ADMIN#PC01".
        /// </summary>
        protected string _NombreUsuarioToLog()
        {
            string lcUsuarioMaquina = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper() + "#" +
                                            System.Environment.MachineName.Trim().ToUpper() + "#" + System.Environment.UserName.Trim();
            int liAnchura = DB.SQLAnchuraCampo("COMUNES", "COMPRAS", "USUARIO");

            if (lcUsuarioMaquina.Length > liAnchura)
            {
                lcUsuarioMaquina = lcUsuarioMaquina.Substring(0, liAnchura);
            }
            return lcUsuarioMaquina;
        }

        /// <summary>
        /// Reads NUMSERIE from the first row of COMPRCNF. When the query fails or returns no rows,
        /// the output is "" and the result is false.
        /// </summary>
        internal static bool _ObtenerConadorSeries(out string tcContador)
        {
            DataTable tlaRecordset = new DataTable();
            bool llOk = DB.SQLExec("SELECT NUMSERIE FROM " + DB.SQLDatabase("COMUNES", "COMPRCNF"),
                                                            ref tlaRecordset);
            if (llOk && tlaRecordset.Rows.Count > 0)
            {
                tcContador = Convert.ToString(tlaRecordset.Rows[0]["NUMSERIE"]).TrimEnd();
                return true;
            }
            else
            {
                tcContador = "";
                return false;
            }
        }

        /// <summary>
        /// Returns the first free serial at or after tcInicial that is not excluded and, when
        /// tcFinal is given, not above it; past tcFinal it returns "". A free tcInicial is returned
        /// unchanged. Otherwise the code is incremented and the method recurses, passing the new
        /// value as tcInicial, so each step is checked again before the next increment. The prefix
        /// is added only for the exclusion comparison; _Disponible always receives the serial
        /// without it.
        /// </summary>
        internal string _SumaNumero(string tcInicial, string tcFinal, List<string> tlisExclusiones, string prefijo = "")
        {
            string lcCandidato = "";
            bool llActualizarContador = false;
            
            if (String.IsNullOrWhiteSpace(tcInicial))
            {
                llActualizarContador = true;
                // The counter result is ignored; on failure lcCandidato stays "" and
                // _SumarCarRecursivo turns it into "1".
                _ObtenerConadorSeries(out lcCandidato);
            }
            else
            {
                lcCandidato = tcInicial;
                var lcCandidato_Comparacion = tcInicial;

                if (!String.IsNullOrWhiteSpace(prefijo) 
                    && !tcInicial.StartsWith(prefijo))
                {
                    lcCandidato_Comparacion = prefijo + tcInicial;
                }

                if(EvaluarValorInicialSumaNumero(lcCandidato_Comparacion, tcInicial, tcFinal, tlisExclusiones))
                {
                    return tcInicial;
                }
            }

            lcCandidato = _SumarCarRecursivo(lcCandidato);

            // Only the outermost call, started with a blank tcInicial, writes the counter, and it
            // writes the first incremented value even if that value turns out to be taken.
            // Recursive calls pass a non-blank initial, so they never update it.
            if (llActualizarContador)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRCNF") +
                            " SET NUMSERIE = " + DB.SQLString(lcCandidato));
            }


            string lcCandidato_Comparacion2 = lcCandidato;

            if (!String.IsNullOrWhiteSpace(prefijo) && !lcCandidato.StartsWith(prefijo))
            {
                lcCandidato_Comparacion2 = prefijo + lcCandidato;
            }

            bool llExcluido = tlisExclusiones != null && tlisExclusiones.Contains(lcCandidato_Comparacion2);

            if (String.IsNullOrWhiteSpace(tcFinal))
            {
                if (_Disponible(lcCandidato).HasValue || llExcluido)
                {
                    return _SumaNumero(lcCandidato, tcFinal, tlisExclusiones, prefijo);
                }
                else
                {
                    return lcCandidato;
                }
            }
            else
            {
                // Culture-sensitive text comparison, not numeric: "A10" sorts before "A9", so
                // bounds work as expected only when both values have the same length.
                if (String.Compare(lcCandidato, tcFinal) <= 0)
                {
                    if (_Disponible(lcCandidato).HasValue || llExcluido)
                    {
                        return _SumaNumero(lcCandidato, tcFinal, tlisExclusiones, prefijo);
                    }
                    else
                    {
                        return lcCandidato;
                    }
                }
                else return "";
            }

        }

        /// <summary>
        /// Moves the NUMSERIE counter back while its current value is in the candidate list, using
        /// FUNCTIONS._RestaCar for each step. The loop also stops when _RestaCar returns the same
        /// value. The final value is written back only if the counter could be read. The method
        /// returns true in every case.
        /// </summary>
        internal bool _RetrocederContador(List<string> tlisCandidatos)
        {
            if (tlisCandidatos == null || tlisCandidatos.Count == 0) return true;

            string lcAnterior = "";

            if (_ObtenerConadorSeries(out string lcCandidato))
            {
                bool llFinBucle = true;
                while (llFinBucle)
                {
                    if (tlisCandidatos.Contains(lcCandidato))
                    {
                        lcAnterior = brinoria.functions.FUNCTIONS._RestaCar(lcCandidato);
                        if (String.Compare(lcCandidato, lcAnterior, StringComparison.CurrentCulture) != 0) lcCandidato = lcAnterior;
                        else llFinBucle = false;
                    }
                    else 
                        llFinBucle = false;
                }

                DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "COMPRCNF") +
                            " SET NUMSERIE = " + DB.SQLString(lcCandidato));


            }

            return true;
        }

        /// <summary>
        /// True only when the candidate is within tcFinal (if one is given), is not in the
        /// exclusion list and _Disponible returns no value for it.
        /// </summary>
        private bool EvaluarValorInicialSumaNumero(string tcCandidato, string tcInicial = "", string tcFinal = "", List<string> tlisExclusiones = null)
        {

            bool llCandidato_Valido = false;

            bool llExcluido = tlisExclusiones != null && tlisExclusiones.Contains(tcCandidato);

            if (String.IsNullOrWhiteSpace(tcFinal))
            {
                if (!_Disponible(tcCandidato).HasValue && !llExcluido)
                {
                    llCandidato_Valido = true;
                }
            }
            else
            {
                if (String.Compare(tcCandidato, tcFinal) <= 0)
                {
                    if (!_Disponible(tcCandidato).HasValue && !llExcluido)
                    {
                        llCandidato_Valido = true;
                    }
                }
            }

            return llCandidato_Valido;

        }

        // Sirve para obtener el número de serie a partir del número serie recibido como parámetro
        private string _SumarCarRecursivo(string tcLiteral)
        {
            // Increments the last character with carry, separately for digits, lower-case and
            // upper-case letters: "A19" becomes "A20", "az" becomes "ba", "99" becomes "100" and
            // "Z9" becomes "1A0". A last character outside those ranges is replaced by "1" ("X-"
            // becomes "X1"), and a blank input yields "1".
            string lcOut;
            char lcLitAux;
            if (!String.IsNullOrWhiteSpace(tcLiteral))
            {
                lcLitAux = tcLiteral.ToCharArray(tcLiteral.Length - 1, 1).First();
                switch (lcLitAux)
                {
                    case '9':
                        lcOut = _SumarCarRecursivo(tcLiteral.Substring(0, tcLiteral.Length - 1)) + "0";
                        break;

                    case 'z':
                        lcOut = _SumarCarRecursivo(tcLiteral.Substring(0, tcLiteral.Length - 1)) + "a";
                        break;

                    case 'Z':
                        lcOut = _SumarCarRecursivo(tcLiteral.Substring(0, tcLiteral.Length - 1)) + "A";
                        break;

                    default:
                        // The upper bounds are exclusive because '9', 'z' and 'Z' wrap and carry
                        // in the cases above.
                        if ((lcLitAux >= '0' && lcLitAux < '9')||(lcLitAux >= 'a' && lcLitAux < 'z')||(lcLitAux >= 'A' && lcLitAux < 'Z'))
                        {
                            string lcAux;
                            lcAux = tcLiteral.Substring(0, tcLiteral.Length - 1);
                            lcLitAux++;
                            lcOut = lcAux + lcLitAux;
                        }
                        else
                        {
                            lcOut = tcLiteral.Substring(0, tcLiteral.Length - 1) + "1";
                        }
                        break;
                }
            }
            else lcOut = "1";

            return lcOut;
        }

        /// <summary>
        /// Returns false when the builder yields no script, for example with no line or serial, or
        /// when the serial already has a sale and a return on the document.
        /// </summary>
        public virtual bool _Vender_Serie(IDocumentLinea toLinea = null)
        {
            var query = ObtenerQuery_Vender_Serie(toLinea);

            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }

        // Sería igual que la anterior pero devolviendo la query antes de ejecutarla
        internal string ObtenerQuery_Vender_Serie(IDocumentLinea toLinea = null)
        {
            // The script is a concatenation of statements meant to run as a single batch.
            string lcSQL = "";

            // Sin documento no hay serie
            if (toLinea != null)
            {
                // Stored so that TengoLineaySerie and the query builders below see this line.
                this._oDocLin = toLinea;
            }

            if(TengoLineaySerie())
            {
                string lcError = "Esta serie / montaje ya aparece en el documento como venta y como abono.";

                DataTable tlaVenser = new DataTable();
                // The sale is allowed only while fewer than two VENSER rows exist for this serial:
                // one sale and one return at most.
                if(_ConsultarVenser((brinoria.interficies.IDocumentoLineaExtensiones)toLinea, ref tlaVenser, false, _Serie) &&
                    tlaVenser.Rows.Count < 2)
                {
                    // The order is: remove the serial from Compras, record the history entry, then
                    // insert the VENSER row. A model (montaje) records Borrado_Intermedio instead
                    // of Venta.
                    lcSQL += ObtenerQueryCompras(eOperacionesCompras.Baja);
                    lcSQL += ObtenerQueryHisserie(_Modelo ? eOperacionesHisserie.Borrado_Intermedio
                                                        : eOperacionesHisserie.Venta, 0);
                    lcSQL += ObtenerQueryVenser(eOperacionesVenser.Insertar);
                }
                else
                {
                    // A modal message box is shown from inside the query builder, and the method
                    // then returns "" so nothing is executed.
                    FormBase formBase = new FormBase();
                    formBase._MessageBox(lcError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand,
                                            System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                }
            }

            return lcSQL;
        }

        // *** CAMBIOS PARA DESCOMPONER UN ALBARAN DE VENTA EN LISTAS DE OPERACIONES
        public bool _Cancelar_Venta_Serie(IDocumentLinea toLinea = null)
        {
            // Builds the cancellation script and runs it only when it is not blank; returns false
            // otherwise.
            var query = ObtenerQuery_Cancelar_Venta_Serie(toLinea);

            return !string.IsNullOrWhiteSpace(query) && DB.SQLExec(query);
        }

        /**
         * Devuelve la query resultante de cancelar la venta de la serie/montaje activo.
         * Los parámetros pueden ser _null_, puesto que la mayoría (incluso todos) de los atributos de la serie y asociaciones/relaciones pueden obtenerse
         * a partir de la serie y línea activas.
         */
        protected string ObtenerQuery_Cancelar_Venta_Serie(IDocumentLinea toLinea = null)
        {
            // For a sale that came from a deposit, only the deposit-transfer cancellation is
            // built, and no VENSER delete is added.
            string lcQuery = "";

            if (toLinea != null)
            {
                this._oDocLin = toLinea;
            }

            if(TengoLineaySerie())
            {
                if(_Proviene_de_Deposito())
                {
                    lcQuery = ObtenerQuery_Cancelar_Traspasar_DepToAlbVenta();
                }
                else
                {
                    // When ObtenerQuery_RestablecerCancelacionEnBaseHisserie returns true, it has
                    // already filled lcQuery through the ref argument and neither alternative
                    // below is built.
                    if(!ObtenerQuery_RestablecerCancelacionEnBaseHisserie(ref lcQuery))
                    {
                        // Two alternative scripts are prepared: restore the serial to Compras with
                        // an Abono history entry, or record Borrado_Intermedio (preceded by a
                        // Compras Alta for a montaje line).
                        string lcQueryAltaCompra = "";

                        lcQueryAltaCompra += ObtenerQueryCompras(eOperacionesCompras.Alta);
                        lcQueryAltaCompra += ObtenerQueryHisserie(eOperacionesHisserie.Abono, 0);

                        string lcQueryBajaCompra = "";
                        if (_LaLineaEsUnMontaje())
                        {
                            lcQueryBajaCompra += ObtenerQueryCompras(eOperacionesCompras.Alta);
                        }
                        lcQueryBajaCompra += ObtenerQueryHisserie(eOperacionesHisserie.Borrado_Intermedio, 0);

                        // The dynamic cast makes the ObtenerQuery_UltimoMovimiento overload be
                        // chosen at run time from the concrete type of the stored line.
                        lcQuery +=

                            ObtenerQuery_UltimoMovimiento((dynamic)this._oDocLin, lcQueryAltaCompra, lcQueryBajaCompra);
                    }

                    // The VENSER row is removed in both non-deposit paths, after the stock and
                    // history statements.
                    lcQuery += ObtenerQueryVenser(eOperacionesVenser.Borrar);
                }
            }

            return lcQuery;
        }
    }
}
