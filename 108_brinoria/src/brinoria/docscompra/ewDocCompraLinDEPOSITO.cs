/*
 * Implements a purchase-document line stored against the C_DEPCOM/D_DEPCOM tables. Its property
 * setters block changes to article, weight, units or boxes once units have been served, and keep
 * the sign of lines with assigned series. Negative quantities are turned into a return linked to
 * an origin line (_Doc = 3). Those return helpers write the origin line's servidas/cajaserv and
 * its header's traspasado flag straight to the database with SQL. Transfer and reserved quantities
 * are kept as ewCampo old/new pairs, loaded with the line and committed only after the
 * document-level save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static brinoria.docscompra.DocsCompra;
using brinoria.articulo;
using brinoria.db;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.lote.Clases;
using brinoria.serie;
using brinoria.serie.Clases;
using velnetor;

namespace brinoria.docscompra
{
    /// <summary>
    /// Adds to the base purchase line the served-unit guards, the return linking against deposit
    /// lines and the transfer counters used through ILineaTraspasable.
    /// </summary>
    public class ewDocCompraLinDEPOSITO : ewDocCompraLin, ILineaTraspasable
    {
        //Propiedades de trabajo
        protected internal ewCampo _nTraspaso = new ewCampo();
        /// <summary>
        /// Each ewCampo keeps a previous value (_OldVal) and a current value (_NewVal); the
        /// wrapping properties below write to _NewVal and shift the prior value into _OldVal.
        /// </summary>
        protected internal ewCampo _nReservadas = new ewCampo();
        protected internal ewCampo _nTraspasar_Cajas = new ewCampo();
        protected internal ewCampo _nTraspasar_Unidades = new ewCampo();
        protected internal ewCampo _nTraspasar_Peso = new ewCampo();
        /// <summary>
        /// Plain flag with no validation or event, read and written only through _TraspasarLinea.
        /// </summary>
        protected internal bool _lTraspasarLinea = false;
        /// <summary>
        /// Read once per instance from the global variable; when true, a linked return copies talla
        /// and color from the chosen origin line.
        /// </summary>
        protected internal bool _llColor = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_color"));

        public ewDocCompraLinDEPOSITO() : base()
        {
        }

        public ewDocCompraLinDEPOSITO(Object toParent)
        {
            // The document reference is set directly and nothing else is initialised, so
            // _oArticulo and the field values come later, e.g. from _Load_Linea.
            _oDocumentoRef = toParent;
        }

        public ewDocCompraLinDEPOSITO(dynamic toDocCompra, Articulo toArticulo, decimal tnUnidades = 1, decimal tnPrecio = 0.0m, int tnInsertLinea = -1)
        {
            bool llInicializado = Inicializar_Constructor_ewDocCompra_Lin(toDocCompra, toArticulo, tnUnidades, tnPrecio, tnInsertLinea);
        }

        public override string _Articulo
        {
            get
            {
                return base._Articulo;
            }
            set
            {
                // _Servidas is compared with != 0, so a linked return line, whose servidas is
                // negative, is locked against an article change as well as a served line.
                if (base._Articulo != value && _Servidas != 0)
                {
                    _oDocumentoRef._MessageBox("Hay unidades traspasadas. No se puede modificar el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
                base._Articulo = value;
            }
        }

        public override decimal _Peso
        {
            get
            {
                return base._Peso;
            }

            set
            {
                if (base._Peso != value)
                {
                    // HayUnidadesServidas only tests _Servidas > 0, so weight can still be edited
                    // on linked return lines with negative servidas.
                    if (HayUnidadesServidas(value, 0)) return;
                }
                base._Peso = value;
            }
        }

        public override decimal _Unidades
        {
            get
            {
                return base._Unidades;
            }
            set
            {
                // Comprobaciones de valores en unidades
                if (_UnidadesConSerie != 0)
                {
                    // The sign of the current units gives the series count a sign; e.g. 3 series
                    // on a line of -3 units gives nCant = -3, and a new value of 2 is then
                    // refused.
                    int nSigno = 1;
                    if (_Unidades < 0) nSigno = -1;
                    int nCant = nSigno * _UnidadesConSerie;
                    // && binds tighter than ||, so this reads: (count nonzero and new value zero)
                    // or positive count with negative value or negative count with positive value.
                    // For series articles the value is truncated first, so 0.5 counts as zero.
                    if (nCant != 0 && (_oArticulo._UsaSeries ? Math.Truncate(value) : value) == 0 || (nCant > 0 && value < 0) || (nCant < 0 && value > 0))
                    {
                        _oDocumentoRef._MessageBox("No se puede cambiar el signo ni poner las unidades a 0 en artículos con series asignadas. Borre la línea o quite las series asignadas.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                        return;
                    }
                }

                // Articles with series only take whole units; the truncated value is what the
                // remaining checks and the stored field see.
                if (_oArticulo._UsaSeries) value = Math.Truncate(value);
                if(!_ValorCorrectoUnidades(value)) return;

                // Si el valor no ha cambiado, no hay que hacer nada.
                if (_ExisteLineaOrigen(value, true, Convert.ToDecimal(_nUnidades._OldVal))) return;

                // A false result leaves the base value untouched; the return helpers may already
                // have set _nUnidades._NewVal themselves, e.g. to 0 when the selection form is
                // cancelled.
                if (!Devolucion_Unidades_Cajas(value)) return;

                base._Unidades = value;
                // Runs only after the base setter has stored the new units.
                _ValidaCantidadMax();
            }
        }

        public override int _UnidadesConSerie
        {
            get
            {
                // Without an article, or for articles without series, the count is 0, which turns
                // off the sign checks in the _Unidades setter.
                if (_oArticulo == null || !_oArticulo._UsaSeries) return 0;
                else
                {
                    DataTable dtLineaSeries = new DataTable();
                    // The count is the number of detail rows fetched for this line, one per
                    // assigned series; if the fetch fails the count is 0.
                    if (this.__Obtener_Detalle(ref dtLineaSeries)) return dtLineaSeries.Rows.Count;
                    else return 0;
                }
            }
        }

        public override decimal _Cajas
        {
            get
            {
                return base._Cajas;
            }

            set
            {

                if (base._Cajas != value)
                {
                    // Boxes are converted to units through the article's units per box, e.g. 2
                    // boxes × 6 = 12 units, so the same origin and return checks used for units
                    // apply.
                    decimal nUnidades = value * _oArticulo._Unicaja;
                    if (_ExisteLineaOrigen(nUnidades, true, _Unidades)) return;
                    // Passes both figures; positive units with positive boxes do not match either
                    // early-accept case, so a box change always reaches the served-unit check.
                    if (!Devolucion_Unidades_Cajas(nUnidades, value)) return;
                }

                base._Cajas = value;
            }
        }

        public decimal _Traspaso
        {
            get
            {
                // The getters write 0 into a null _NewVal, so reading a counter that was never
                // loaded also initialises it.
                if (_nTraspaso._NewVal == null) _nTraspaso._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspaso._NewVal);
            }

            set
            {
                if (_nTraspaso._NewVal == null) _nTraspaso._NewVal = 0.0m;
                // The old value is captured before overwriting, so _Changed can compare the two
                // afterwards.
                _nTraspaso._OldVal = _nTraspaso._NewVal;
                _nTraspaso._NewVal = value;
            }
        }

        public decimal _Reservadas
        {
            get
            {
                if (_nReservadas._NewVal == null) _nReservadas._NewVal = 0.0m;
                return Convert.ToDecimal(_nReservadas._NewVal);
            }
            set
            {
                if (_nReservadas._NewVal == null) _nReservadas._NewVal = 0.0m;
                _nReservadas._OldVal = _nReservadas._NewVal;
                _nReservadas._NewVal = value;
                // The clone is taken after the assignment, so listeners receive a copy holding the
                // new value and not the live field.
                var loCampoNew = _nReservadas._Clonar();
                //Dispara el evento en la línea DEPOSITO
                if (_nReservadas._Changed())
                {
                    // The event fires only when old and new differ; setting the same figure twice
                    // raises nothing.
                    _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Reservadas, this, loCampoNew);
                }
            }
        }

        
        public bool _TraspasarLinea
        {
            get
            {
                return _lTraspasarLinea;
            }
            set
            {
                _lTraspasarLinea = value;
            }
        }

        public decimal _Traspasar_Cajas
        {
            get
            {
                if (_nTraspasar_Cajas._NewVal == null) _nTraspasar_Cajas._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspasar_Cajas._NewVal);
            }

            set
            {
                if (_nTraspasar_Cajas._NewVal == null) _nTraspasar_Cajas._NewVal = 0.0m;
                _nTraspasar_Cajas._OldVal = _nTraspasar_Cajas._NewVal;
                _nTraspasar_Cajas._NewVal = value;
            }
        }

        public decimal _Traspasar_Unidades
        {
            get
            {
                if (_nTraspasar_Unidades._NewVal == null) _nTraspasar_Unidades._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspasar_Unidades._NewVal);
            }

            set
            {
                if (_nTraspasar_Unidades._NewVal == null) _nTraspasar_Unidades._NewVal = 0.0m;
                _nTraspasar_Unidades._OldVal = _nTraspasar_Unidades._NewVal;
                _nTraspasar_Unidades._NewVal = value;
            }
        }

        public decimal _Traspasar_Peso
        {
            get
            {
                if (_nTraspasar_Peso._NewVal == null) _nTraspasar_Peso._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspasar_Peso._NewVal);
            }

            set
            {
                if (_nTraspasar_Peso._NewVal == null) _nTraspasar_Peso._NewVal = 0.0m;
                _nTraspasar_Peso._OldVal = _nTraspasar_Peso._NewVal;
                _nTraspasar_Peso._NewVal = value;
            }
        }

        /// <summary>
        /// Returns open deposit lines that a return on this line can draw from. The table is empty
        /// when the article or supplier is blank, and otherwise is filled by DB.SQLExec.
        /// </summary>
        public DataTable _ObtenerDocumentosDevolucion(string tcBusquedaSerie = "")
        {
            DataTable ldtRes = new DataTable();
            if (!string.IsNullOrEmpty(_Articulo) && !string.IsNullOrEmpty(_Proveedor))
            {
                string lcCampos, lcFrom, lcWhere;
                // Remaining weight is the line weight minus the served share; e.g. peso 24,
                // unidades 12, servidas 2 gives 24 - 2 × 2 = 20. Lines without weight report 0,
                // which avoids dividing by zero units.
                lcCampos = string.Format(" 0 as ACTIVO, D.EMPRESA, D.NUMERO, '' as LETRA, C.FECHA, D.ARTICULO, D.DEFINICION, D.CAJAS - D.CAJASERV AS CAJAS, {0} as PESO, D.TALLA, D.COLOR, D.UNIDADES - D.SERVIDAS as UNIDADES, D.SERVIDAS, D.LINIA", DB.SQLIif("D.PESO > 0", "D.PESO - (D.SERVIDAS * (D.PESO / D.UNIDADES))", "0"));
                lcFrom = string.Format(" {0} C INNER JOIN  {1} D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO ", DB.SQLDatabase("GESTION", "C_DEPCOM"), DB.SQLDatabase("GESTION", "D_DEPCOM"));
                // Excludes the current document by comparing the concatenated company and number,
                // so a line never lists its own document.
                lcWhere = string.Format(" C.EMPRESA + C.NUMERO != {0}", DB.SQLString(string.Format("{0}{1}", _Empresa, _Numero)));

                if (_oArticulo._UsaSeries)
                {
                    lcCampos += ", DS.SERIE ";
                    // The inner join to series returns one row per series still on the line, and
                    // drops series flagged BAJA = 'S', so the grid can pick individual serial
                    // numbers.
                    lcFrom += string.Format(" INNER JOIN {0} DS ON DS.EMPRESA = D.EMPRESA AND DS.ALBARAN = D.NUMERO AND DS.LETRA = D.LETRA AND DS.LINEA = D.LINIA INNER JOIN {1} SER ON SER.SERIE = DS.SERIE AND SER.BAJA <> 'S' ", DB.SQLDatabase("GESTION", "DEPCSER"), DB.SQLDatabase("GESTION", "COMSER"));
                }
             
                string lcSql = string.Format("SELECT {0} ", lcCampos);
                lcSql += string.Format("FROM {0} WHERE C.EMPRESA = {1} AND C.ALMACEN = {2} AND C.PROVEEDOR = {3}  AND D.ARTICULO = {4} ", lcFrom, DB.SQLString(_Empresa), DB.SQLString(_Almacen), DB.SQLString(_Proveedor),DB.SQLString(_Articulo));
                // Size and color filter only when the article uses them and both values are
                // filled; otherwise all sizes and colors of the article are listed.
                if (_oArticulo._Con_TallasyColores && !string.IsNullOrWhiteSpace(_Talla) && !string.IsNullOrWhiteSpace(_Color)) lcSql += string.Format(" AND D.TALLA= {0} AND D.COLOR = {1}", DB.SQLString(_Talla), DB.SQLString(_Color));
                // Only headers not yet marked traspasado and lines with units still pending
                // (unidades > servidas) qualify.
                lcSql += string.Format(" AND C.TRASPASADO = {0} AND D.UNIDADES > D.SERVIDAS AND {1} ", DB.SQLFalse(), lcWhere);
                // The search text is trimmed and wrapped in % wildcards, so any series containing
                // it matches.
                if (_oArticulo._UsaSeries && !String.IsNullOrWhiteSpace(tcBusquedaSerie)) lcSql += string.Format(" AND DS.SERIE LIKE {0} ", DB.SQLString(string.Format("%{0}%", tcBusquedaSerie.Trim())));

                DB.SQLExec(lcSql, ref ldtRes);
            }
            return ldtRes;
        }

        // Controla el borrado de la línea de devolución de proveedor DEPOSITO si éste está ligado a líneas de Compra. Si esto pasa lo obliga a borrar las líneas de compra
        public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            // A line still tied to other documents is never deleted here; the caller receives
            // false.
            if (_Buscar_Documento_Linea()) return false;
            else
            {
                bool lbRes = base._Delete(tlCapsalera, tlUltimo, tlForzar);

                // The header's state is refreshed only after the base delete succeeded.
                if (lbRes) _oDocumentoRef._Marca_Documento_Traspasado();
                return lbRes;
            }
        }

        protected override void _Load_Linea(DataRow tdrLinea)
        {
            base._Load_Linea(tdrLinea);

            // Loaded into both old and new so the counters start unchanged and do not count as
            // edits.
            _nTraspaso._OldVal = _nTraspaso._NewVal = Convert.ToDecimal(tdrLinea["traspaso"]);
            _nServidas._OldVal = _nServidas._NewVal = Convert.ToDecimal(tdrLinea["servidas"]);
            _nCajaserv._OldVal = _nCajaserv._NewVal = Convert.ToDecimal(tdrLinea["cajaserv"]);
            _nReservadas._OldVal = _nReservadas._NewVal = Convert.ToDecimal(tdrLinea["reservadas"]);
            _UsaSeries = _oArticulo._UsaSeries;
        }

        protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
        {
            // Skipped on the first pass. Later passes recalculate the price before the lot
            // assignment, whose resulting units replace the line's units.
            if (_UsaLotes && !tlPrimera)
            {
                LoteDocCompraDeposito loLote = new LoteDocCompraDeposito();
                loLote._ewUnidades = _nUnidades;
                _Recalcular_Precio(false);
                loLote._Iniciar_Asignacion_Lotes(this, true, false);
                _nUnidades._NewVal = loLote._ewUnidades._NewVal;
            }
        }

        protected internal override bool _SaveLineas(bool tlForzar = false)
        {
            bool lbRes;
            lbRes = base._SaveLineas(tlForzar);

            // Lines marked Nothing skip the document-level save and keep the base result.
            if (lbRes && _eInsertUpdate != eTipoActualizacionDocumento.Nothing)
            {
                if (((dynamic)_oDocumentoRef)._Save_Linea(this))
                {
                    // The counters are committed only after the document save succeeds; if it
                    // fails the method returns false even though the base save worked.
                    _nTraspaso._Update();
                    _nReservadas._Update();

                    lbRes = true;
                }
                else lbRes = false;
            }
            return lbRes;
        }

        protected override bool _Gestion_Servidas(bool tlDelete = false)
        {
            // For a line linked to a deposit origin (_Doc 3), served quantities are skipped unless
            // deleting, since the return helpers below already write the origin's servidas and
            // cajaserv with SQL.
            if (_Doc == 3 && tlDelete == false) return true;
            return base._Gestion_Servidas(tlDelete);
        }

        protected override void _Cambio_Numero_Linea(int tnOldLinea, int tnNewLinea)
        {
            base._Cambio_Numero_Linea(tnOldLinea, tnNewLinea);
            // Series and lot links follow the new line number unless a transfer is running.
            if (_UsaSeries && _oArticulo._UsaSeries && !_Traspasando)
            {
                new Serie()._Actualizar_Numero_Linia(this, tnNewLinea);
            }

            if (_UsaLotes && !_Traspasando)
            {
                _oArticulo._Lote._Actualizar_Numero_Linia(this, tnNewLinea);
            }
        }

        public override void _UpdateSilent(Dictionary<string, object> toValores)
        {
            // Instance non-public fields of this type and its inherited protected ones are matched
            // by name against the dictionary keys, bypassing the property setters, so none of
            // their checks, messages or events run.
            foreach (System.Reflection.FieldInfo fi in typeof(brinoria.docscompra.ewDocCompraLinDEPOSITO).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (toValores.ContainsKey(fi.Name))
                {
                    try
                    {
                        if(fi.Name == "_nUnidades")
                        {
                            // _nUnidades keeps its own ewCampo instance: only the new value is
                            // copied across and the previous value moves to _OldVal. A non-ewCampo
                            // entry under that key is ignored.
                            ewCampo loCampo = toValores[fi.Name] as ewCampo;
                            if (loCampo != null)
                            {
                                _nUnidades._OldVal = _nUnidades._NewVal;
                                _nUnidades._NewVal = Convert.ToDecimal(loCampo._NewVal);
                            }
                            
                        }
                        else fi.SetValue(this, toValores[fi.Name]);
                    }
                    catch (Exception e)
                    {
                        // A value that cannot be assigned is logged and the loop goes on with the
                        // remaining fields.
                        DB.Registrar_Error(e);
                    }
                }
            }
        }

        // Configura el tipo de documento para la actualizacion del stock y ventas de clientes
        protected override void _Configura_Stock(Update_Stocks._TipoDocumento toTipo)
        {
            // The argument is ignored; stock is always updated as a DepCom document type.
            base._Configura_Stock(Update_Stocks._TipoDocumento.DepCom);
        }

        protected override void Cargar_Valores_Por_Defecto(decimal tnPeso = 0)
        {
            base.Cargar_Valores_Por_Defecto(tnPeso);
            // The line's series flag mirrors the article after the defaults are loaded, as
            // _Load_Linea does for saved lines.
            _UsaSeries = _oArticulo._UsaSeries;
        }

        protected override void _Insertar_Articulo_Escandallo_Linea(DataRow tdrLinEsc, string tcAsiPpal, ref dynamic toLinEsc)
        {
            base._Insertar_Articulo_Escandallo_Linea(tdrLinEsc, tcAsiPpal, ref toLinEsc);
            // Only component lines with a VAT type set go through lot assignment; the units it
            // settles on overwrite the component's units.
            if (!string.IsNullOrWhiteSpace(toLinEsc._TipoIva))
            {
                if (toLinEsc._UsaLotes)
                {
                    LoteDocCompraDeposito loLote = new LoteDocCompraDeposito();
                    loLote._ewUnidades = toLinEsc._nUnidades;
                    loLote._Iniciar_Asignacion_Lotes(toLinEsc, true);
                    toLinEsc._nUnidades._NewVal = loLote._ewUnidades._NewVal;
                }
            }
        }

        private bool _ValorCorrectoUnidades(decimal value)
        {
            string lcErrorDelegada = "";
            bool lbDelegada = this.__Gestion_Delegada_Ext_Unidades_Before_Check(CampsDocCompraLin.Unidades, value, ref lcErrorDelegada);
            // The delegated check's message is shown only when the document is linked to a form.
            // The boolean result is returned either way.
            if (!lbDelegada && (bool)_oDocumentoRef._LinkForm == true)
            {
                _oDocumentoRef._MessageBox(lcErrorDelegada, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return lbDelegada;
        }

        private bool HayUnidadesServidas(decimal tnUnidades = 0, decimal tnCajas = 0)
        {
            if (_Servidas > 0)
            {
                // The message says "parcialmente" unless every unit of the line has been served.
                string lcParcial = _Unidades == _Servidas ? "" : "parcialmente";
                _oDocumentoRef._MessageBox("Esta línea ha sido traspasada " + lcParcial + " generando movimiento de stock." + Environment.NewLine + "No se permite su modificación.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return true;
            }
            return false;
        }

        private bool Devolucion_Unidades_Cajas(decimal tnUnidades = 0, decimal tnCajas = 0)
        {            
            // && binds before ||: positive units with no boxes, or no units with positive boxes,
            // are accepted at once. Zero, negative or mixed figures go on to the return logic.
            if(tnUnidades > 0 && tnCajas == 0 || tnUnidades == 0 && tnCajas > 0) return true;
            // A line with units served is never modified further.
            if (HayUnidadesServidas(tnUnidades, tnCajas)) return false;

            // En caso de ser una devolución de deposito solo modifica por la línea de origen
            Devolucion_Unidades_Cajas_Depositos(tnUnidades, tnCajas);

            //En caso de ser devolución por servidas modifica por la línea o líneas de Documentos de origen.
            return Devolucion_Unidades_Cajas_Otros_Documentos(tnUnidades, tnCajas);
        }

        private void Devolucion_Unidades_Cajas_Depositos(decimal tnUnidades = 0, decimal tnCajas = 0)
        {
            // Only lines already linked to a deposit origin (_Doc 3) are adjusted here; the others
            // fall through to the next helper.
            if (_Doc != 3) return;
            //Prepara los datos origen
            string lcNumdoc = "";
            int lnLinea = 0;
            // The document number is trimmed and left-padded to 10 characters before it is used in
            // the WHERE clauses.
            lcNumdoc = _Doc_Num.Trim().PadLeft(10);
            lnLinea = _Doc_Lin;
            decimal lnCajaOrigen = 0;
            decimal lnUnidOrigen = 0;
            // The origin figures are captured before any reset, so an unlink below still releases
            // the whole linked quantity in SQL.
            lnCajaOrigen = _Doc_Caja;
            lnUnidOrigen = _Doc_Unid;

            // Si el valor introducido es negativo inferior a las unidades traspasadas --> Sale por pantalla
            if ((_Doc_Caja != 0 && (tnCajas < _Doc_Caja * -1 || tnCajas == 0)) || (_Doc_Caja == 0 && tnUnidades < _Doc_Unid * -1 || tnUnidades == 0))
            {
                // This branch unlinks the line and clears its served counters. Worked case: linked
                // 5 units, new value -7 < -5, and the SQL below subtracts the full 5 from the
                // origin.
                _Doc = 0;
                _Doc_Num = "";
                _Doc_Lin = 0;
                _Doc_Caja = 0;
                _Doc_Unid = 0;
                _nServidas._NewVal = 0;
                _CajaServ = 0; 
            }

            //Prepara las unidades a devolver
            else
            {
                // A partial change returns only the difference. Worked case: linked 5 units, new
                // value -3, so lnUnidOrigen = 5 + (-3) = 2, servidas rises by 2 and _Doc_Unid
                // drops to 3.
                if (_Cajas != 0)
                {
                    lnCajaOrigen = _Doc_Caja + tnCajas;
                    lnUnidOrigen = _oArticulo._Unicaja * lnCajaOrigen;
                }
                else
                {
                    // Without boxes the adjustment is unit-based and no boxes are released.
                    lnUnidOrigen = _Doc_Unid + tnUnidades;
                    lnCajaOrigen = 0;
                }
                _CajaServ = _CajaServ + lnCajaOrigen;
                _nServidas._NewVal = Convert.ToDecimal(_nServidas._NewVal) + lnUnidOrigen;
                _Doc_Unid -= lnUnidOrigen;
                _Doc_Caja -= lnCajaOrigen;
            }
            //Modifica y desmarca siempre que sea posible las líneas de Depositos de proveedor
            string lcSql = "Update " + DB.SQLDatabase("gestion", "d_depcom") + " set servidas = servidas - " + DB.SQLString(lnUnidOrigen) + ", cajaserv = cajaserv - " + DB.SQLString(lnCajaOrigen) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " where empresa=" + DB.SQLString(_oDocumentoRef._Empresa) + " and " + "numero=" + DB.SQLString(lcNumdoc) + " and " + "linia=" + DB.SQLString(lnLinea);
            // Runs in both branches, so the origin line's servidas and cajaserv fall by the amount
            // released.
            DB.SQLExec(lcSql);
            // The origin header is always marked as not traspasado, since releasing units leaves
            // it with pending quantity again.
            lcSql = "Update " + DB.SQLDatabase("gestion", "c_depcom") + " set traspasado =  " + DB.SQLString(false) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " where empresa=" + DB.SQLString(_oDocumentoRef._Empresa) + " and " + "numero=" + DB.SQLString(lcNumdoc);
            DB.SQLExec(lcSql);
        }



        private bool Devolucion_Unidades_Cajas_Otros_Documentos(decimal tnUnidades = 0, decimal tnCajas = 0)
        {         
            // Only unlinked lines with a negative quantity are linked here. Because the previous
            // helper can reset _Doc to 0, a line unlinked there can be relinked in the same call.
            if (_Doc != 3)
            {
                if(tnUnidades < 0 || tnCajas < 0)
                {
                    string lcNumero = "";
                    string lcProveedor = "";
                    string lcTalla = "";
                    string lcColor = "";
                    int lnLinea = 0;

                    //Selecciona linea de origen y número.
                    frmDevDep lform = new frmDevDep(this, tnUnidades);
                    // The user picks the origin deposit lines in a modal form that receives this
                    // line and the requested units.
                    lform._ShowDialog();
                    if (lform.DialogResult == DialogResult.OK)
                    {
                        // Selected rows are grouped by number and line, so several series rows of
                        // one line count once; only the first group is used below.
                        var lDatos = (from data in lform._SelectedRows
                                      group data by new uf<string, int>(Convert.ToString(data["NUMERO"]), Convert.ToInt32(data["LINIA"])) into lGrupo
                                      select new { Key = lGrupo.Key._Numero, Key2 = lGrupo.Key._Linia });

                        // Si no hay linea de Deposito de proveedor pone las unidades a 0 y las cajas serv a 0   
                        if (lDatos.Count() == 0)
                        {
                            // An empty selection zeroes the units and stops the caller from
                            // storing the typed value.
                            _nUnidades._NewVal = 0;
                            return false;
                        }

                        lcNumero = lDatos.First().Key;                        
                        lcProveedor = _Proveedor;
                        lnLinea = lDatos.First().Key2;

                        DataTable ldtRes = new DataTable();

                        // A failing query returns false; an empty result falls through to return
                        // true without linking anything.
                        if (DB.SQLExec("Select d.empresa,d.numero,d.articulo,d.definicion,d.cajas-d.cajaserv as cajas,d.peso,d.talla,d.color,d.unidades, " + "d.servidas,d.linia,d.precio,d.preciodiv,d.dto1,d.dto2, " + "c.fecha " + "From " + DB.SQLDatabase(DB.GESTION, "c_depcom") + " c " + " Inner Join " + DB.SQLDatabase(DB.GESTION, "d_depcom") + " d " + "On d.empresa = c.empresa and d.numero = c.numero " + "Where c.empresa = " + DB.SQLString(_Empresa) + " and " + "c.numero = " + DB.SQLString(lcNumero) + " and " + "d.linia = " + DB.SQLString(lnLinea), ref ldtRes) == false) return false;
                        if (ldtRes.Rows.Count > 0)
                        {
                            // Available boxes are the origin's cajas minus cajaserv.
                            decimal lnCajas = Convert.ToDecimal(ldtRes.Rows[0]["cajas"]);
                            decimal lnCajasNew = tnCajas;
                            decimal lnUnid = tnUnidades;
                            decimal lnPeso = 0;
                            // Box-based path: units are converted to boxes when no boxes were
                            // given, the return is capped at the available boxes, and units follow
                            // from the boxes unless all boxes are returned.
                            if (lnCajasNew != 0 || lnCajas != 0)
                            {
                                if(lnCajasNew == 0 && _oArticulo._Unicaja != 0)
                                {
                                    lnCajasNew = lnUnid / _oArticulo._Unicaja;
                                }
                                // Cap on boxes; e.g. 3 boxes available and -5 requested gives -3.
                                if (lnCajas < lnCajasNew * -1) lnCajasNew = lnCajas * -1;
                                // Returning every box takes the exact pending units rather than
                                // boxes × units per box, so rounding leaves nothing on the origin
                                // line.
                                if (lnCajas == lnCajasNew * -1) lnUnid = (Convert.ToDecimal(ldtRes.Rows[0]["unidades"]) - Convert.ToDecimal(ldtRes.Rows[0]["servidas"])) * -1;
                                else lnUnid = lnCajasNew * _oArticulo._Unicaja;
                            }
                            else
                            {
                                lnCajasNew = 0;
                                // Unit-based cap; e.g. unidades 12, servidas 2 leaves 10 pending,
                                // so a request of -15 becomes -10.
                                if ((Convert.ToDecimal(ldtRes.Rows[0]["unidades"]) - Convert.ToDecimal(ldtRes.Rows[0]["servidas"])) < lnUnid * -1) lnUnid = (Convert.ToDecimal(ldtRes.Rows[0]["unidades"]) - Convert.ToDecimal(ldtRes.Rows[0]["servidas"])) * -1;
                            }
                            // Weight is prorated from the origin line when the document uses
                            // weight; e.g. peso 24, unidades 12, lnUnid -10 gives -20.
                            if (_oDocumentoRef._llPeso && (Convert.ToDecimal(ldtRes.Rows[0]["peso"]) > 0) && (Convert.ToDecimal(ldtRes.Rows[0]["unidades"]) != 0)) lnPeso = lnUnid * (Convert.ToDecimal(ldtRes.Rows[0]["peso"]) / Convert.ToDecimal(ldtRes.Rows[0]["unidades"]));
                            if (_llColor)
                            {
                                lcTalla = Convert.ToString(ldtRes.Rows[0]["talla"]);
                                lcColor = Convert.ToString(ldtRes.Rows[0]["color"]);
                            }
                            //Almacena internamente los datos seleccioando
                            
                            // Comprueba artículos en escandallo y coge el primero.
                            String sArtEsc = DB.SQLDatabase("GESTION", "ARTICULO");
                            String sFrom = DB.SQLDatabase("GESTION", "ESCANDAL");
                            String sWhere = " Artesc.empresa = " + DB.SQLString(_Empresa);
                            sWhere += " and Artesc.codigo = " + DB.SQLString(_Articulo.Trim()) + " order by [linia]";
                            DataTable ldtEscandallo = new DataTable();
                            // The component rows of the article are read from ESCANDAL in linia
                            // order; components are inserted only if rows exist and lnUnid is
                            // positive.
                            DB.SQLExec("Select * From " + sFrom + " Artesc WHERE " + sWhere, ref ldtEscandallo, 0, false);
                            if (ldtEscandallo.Rows.Count > 0 && lnUnid > 0) _Insertar_Articulos_Escandallo(lnUnid, false);
                            _nCajas._NewVal = lnCajasNew;
                            _nUnidades._NewVal = lnUnid;
                            if (_llColor)
                            {
                                _cTalla._NewVal = lcTalla;
                                _cColor._NewVal = lcColor;
                            }
                            // Weight, price and discounts are stored with old equal to new, so
                            // they are not seen as pending edits.
                            _nPeso._NewVal = _nPeso._OldVal = lnPeso;
                            // _Traspasando stays true only while the fields are copied and the
                            // line recalculated; _Cambio_Numero_Linea skips series and lot
                            // renumbering while it is set.
                            _Traspasando = true;
                            _Doc = 3;
                            _Doc_Num = lcNumero;
                            _Doc_Lin = lnLinea;
                            // The link stores positive amounts (the negated return), which
                            // Devolucion_Unidades_Cajas_Depositos later compares new values
                            // against.
                            _Doc_Caja = lnCajasNew * -1;
                            _Doc_Unid = lnUnid * -1;
                            _nPrecio._NewVal = _nPrecio._OldVal = Convert.ToDecimal(ldtRes.Rows[0]["precio"]);
                            _nDto1._NewVal = _nDto1._OldVal = Convert.ToDecimal(ldtRes.Rows[0]["dto1"]);
                            _nDto2._NewVal = _nDto2._OldVal = Convert.ToDecimal(ldtRes.Rows[0]["dto2"]);
                            // Corrección para que la actualización de stock cuando hay dto1 o dto2 sea la correcta
                            _Recalcular_Lineas();
                            _Traspasando = false;
                                
                                
                            // The delegated credit step is skipped only for lines with series
                            // whose article is not _EsMontaje.
                            if(!(_UsaSeries & !_oArticulo._EsMontaje))
                            {
                                this.__Gestion_Delegada_Ext_Unidades_Abono(lnUnid, new Dictionary<string, string>() { { "Empresa", _Empresa }, { "Numero", lcNumero}, { "Proveedor", lcProveedor }, { "Linia", lnLinea.ToString() }});
                                // If the delegated step left the line at zero units, the
                                // quantities and the link are cleared and false is returned, so no
                                // origin update is written.
                                if (_Unidades == 0)
                                {
                                    _nCajas._NewVal = 0;
                                    _nUnidades._NewVal = 0;
                                    _nPeso._NewVal = 0;
                                    _Doc = 0;
                                    _Doc_Num = string.Empty;
                                    _Doc_Lin = 0;
                                    _Doc_Caja = 0;
                                    _Doc_Unid = 0;
                                    return false;
                                }
                            }  
                           
                            // The line's servidas holds the negative returned units, which the
                            // origin line gains as positive served units in the SQL below.
                            _nServidas._NewVal = lnUnid;                            
                            _nCajaserv._NewVal = _nCajaserv._OldVal = lnCajasNew;
                            string lcSql = "Update " + DB.SQLDatabase("gestion", "d_depcom") + " set servidas = servidas + " + DB.SQLString(lnUnid * -1) + ", cajaserv = cajaserv + " + DB.SQLString(lnCajasNew * -1) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " where empresa=" + DB.SQLString(_oDocumentoRef._Empresa) + " and " + "numero=" + DB.SQLString(lcNumero) + " and " + "linia=" + DB.SQLString(lnLinea);
                            DB.SQLExec(lcSql);

                            // ldtRes is reused to list the lines of the same deposit that still
                            // have units pending.
                            string lcSqlPendientes = "select linia From " + DB.SQLDatabase("gestion", "d_depcom") + " WHERE empresa= " + DB.SQLString(_oDocumentoRef._Empresa) + " and numero= " + DB.SQLString(lcNumero) + " and unidades>servidas ";
                            // The header is marked traspasado only when the query succeeds and no
                            // line remains pending.
                            if (DB.SQLExec(lcSqlPendientes, ref ldtRes) == true && ldtRes.Rows.Count == 0)
                            {
                                //Marca el depósito como traspasado al no quedar unidades pendientes.
                                lcSql = "Update " + DB.SQLDatabase("gestion", "c_depcom") + " set traspasado =  " + DB.SQLString(true) + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " where empresa=" + DB.SQLString(_oDocumentoRef._Empresa) + " and " + "numero=" + DB.SQLString(lcNumero);
                                DB.SQLExec(lcSql);
                            }
                        }
                    }
                    else
                    {
                        // A cancelled form zeroes boxes and units, and false keeps the setter from
                        // storing the typed value.
                        _nCajas._NewVal = 0;
                        _nUnidades._NewVal = 0;
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
