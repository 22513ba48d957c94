/*
 * Creates and fills production delivery notes for this document class in three ways. The first
 * copies a note picked in a dialog into a newly numbered one, including its component lines and,
 * if the user agrees, its linked cost parts. The second builds a note from an order row and checks
 * component stock. The third copies forecast quantities into empty lines. The create paths follow
 * one sequence: `_Suma_Numero`, keep `_Numero`, `_Delete`, write the header row with a raw SQL
 * INSERT through `_produccionDA`, then set `_Numero` back and `_Load`. Line edits are wrapped in
 * `_lSemaforoGuardarLinea`, and a separate helper reports whether an article's components use
 * series, lots or sizes and colours.
 */
using CallaBex.S50.Fabricacion.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.@global;
using brinoria.articulo;
using velnetor;
using System.Data;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranProduccion : brinoria.ewbase.DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        /// <summary>
        /// Copies another production note into a new note with today's date and the next number.
        /// All feedback goes through `_Mensaje_Error` or the `PreguntarSiDuplicarPartes` callback
        /// rather than through a return value.
        /// </summary>
        public void _Produccion_Capturar()
        {
            string lcSql = string.Empty;
            string lcNumeroAcumulado = string.Empty;

            // Precondition: no document may be loaded. Otherwise only the error message is set and
            // nothing else changes.
            if (!string.IsNullOrWhiteSpace(this._Numero))
            {
                this._Mensaje_Error = "Para capturar datos de otra producción, no debe haber ningún documento cargado.";
                return;
            }

            CallaBex.S50.Fabricacion.Visual.Forms.frmUltimosAlbaranesProduccion frmUltimosAlbaranesProduccion = new CallaBex.S50.Fabricacion.Visual.Forms.frmUltimosAlbaranesProduccion();
            // Cancelling the dialog, or confirming it with a blank selection, leaves the object
            // untouched.
            if (frmUltimosAlbaranesProduccion.ShowDialog() == DialogResult.OK)
            {
                string lcAlbaran1    = frmUltimosAlbaranesProduccion.GetAlbaranProduccionSeleccionado();
                if (!string.IsNullOrWhiteSpace(lcAlbaran1))
                {
                    this._Suma_Numero();
                    lcNumeroAcumulado = this._Numero;
                    this._Delete();

                    AlbaranProduccion _oAlbaran1    = new AlbaranProduccion();
                    _oAlbaran1._EstablecerConexion(frmUltimosAlbaranesProduccion._ConexionSeleccionada);
                    _oAlbaran1._Numero = lcAlbaran1;
                    _oAlbaran1._Load();

                    // The header copies warehouse, article, notes, cost, structural percentage,
                    // size, colour, operator, work and boxes from the source. ENTRADA and PESO are
                    // written as 0 and filled through the properties after the reload. Every
                    // value, including the date and the decimals, is passed to `SQLString` as
                    // varchar.
                    lcSql = " INSERT INTO " + this._produccionDA.SQLDatabase("GESTION", "C_PROD")
                            + " (EMPRESA, NUMERO, FECHA, ALMACEN, ARTICULO, ENTRADA, OBSERVA, PMCOM, PORC_ESTRU, TALLA, COLOR, OPERARIO, PESO, OBRA, CAJAS) "
                            + " VALUES ("
                            + this._produccionDA.SQLString(this._lcEmpresa, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(lcNumeroAcumulado, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(System.DateTime.Today, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Almacen, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Articulo, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(0M, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Observa, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Coste, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Porcentaje_Coste_Estructural, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Talla, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Color, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Operario, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(0M, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Obra, SQLValueType.varchar, ' ') + ","
                            + this._produccionDA.SQLString(_oAlbaran1._Cajas, SQLValueType.varchar, ' ') + ")";

                    this._produccionDA.SQLExec(lcSql);

                    this._EstablecerConexion(_lcAny);
                    this._Numero = lcNumeroAcumulado;
                    this._Load();

                    // Units, weight and structural percentage are assigned on the reloaded object
                    // rather than in the INSERT.
                    this._Unidades = _oAlbaran1._Unidades;
                    this._Peso = _oAlbaran1._Peso;
                    this._Porcentaje_Coste_Estructural = _oAlbaran1._Porcentaje_Coste_Estructural;
                    ProgressBarInicializar("Añadiendo líneas de componentes", ((AlbaranProduccionDetalle)_oAlbaran1.detalleDocumento)._Items.Count);
                    // Leemos los componentes
                    int nLinea = 0;
                    foreach (AlbaranProduccionDetalle.Linia dr in _oAlbaran1.detalleDocumento)
                    {
                        nLinea++;
                        // Buscamos la línea correspondiente en el albarán de disco
                        AlbaranProduccionDetalle.Linia _oLineaNueva = new AlbaranProduccionDetalle.Linia();
                        // The flag is raised for each copied line and lowered after it.
                        // `_Produccion_Copiar_Previstas` uses the same pattern before a single
                        // `_Save`.
                        this._lSemaforoGuardarLinea = true;
                        // `_NewItem` supplies the line number. The inner loop then finds the item
                        // with that number in `detalleDocumento` and applies the source values to
                        // it.
                        AlbaranProduccionDetalle.Linia _oLinea = ((AlbaranProduccionDetalle)this.detalleDocumento)._NewItem();
                        _oLinea._Articulo = dr._Articulo;
                        int nLineaDeEsteComponente = _oLinea._Linea;
                        foreach (AlbaranProduccionDetalle.Linia _Linea in this.detalleDocumento)
                        {
                            if (_Linea._Linea == nLineaDeEsteComponente)
                            {
                                _Linea._Almacen = dr._Almacen;
                                // Size and colour are copied only when `_llColor` is set, and the
                                // forecast only when `_llUtilizarPrevistas` is set.
                                if (this._llColor)
                                {
                                    _Linea._Talla = dr._Talla;
                                    _Linea._Color = dr._Color;
                                }
                                if (this._llUtilizarPrevistas)
                                {
                                    _Linea._Prevision = dr._Prevision;
                                }

                                // Weight goes through `_UpdateSilent` with a dictionary keyed by
                                // the string "_privatePeso". A zero source weight, or `_llPeso`
                                // off, leaves the new line's weight as it is.
                                if (this._llPeso && dr._Peso != 0)
                                {
                                    Dictionary<string, object> _oCampos = new Dictionary<string, object>();
                                    _oCampos.Clear();
                                    _oCampos.Add(nameof(_privatePeso), dr._Peso);
                                    _Linea._UpdateSilent(_oCampos);
                                }
                                // A source line with zero units keeps whatever units the new line
                                // already holds.
                                if (dr._Unidades != 0)
                                {
                                    _Linea._Unidades = dr._Unidades;
                                }

                                if (_Linea._oArticulo != null)
                                {
                                    // The cost is the article's cost for the source warehouse at
                                    // this note's date, falling back to the source line's cost
                                    // when that lookup gives 0. For example, a lookup of 0 with a
                                    // source cost of 12.5 yields 12.5.
                                    decimal nCosteConAlmacenYFecha = _Linea._oArticulo._Coste(dr._Almacen, this._Fecha);
                                    _Linea._Coste = nCosteConAlmacenYFecha == 0 ? dr._Coste : nCosteConAlmacenYFecha;
                                }

                                _Linea._Nombre = dr._Nombre;
                            }
                        }
                        // This is an integer percentage: the 3rd of 8 lines gives 300 / 8 = 37.
                        ProgressBarMover((nLinea * 100) / ((AlbaranProduccionDetalle)_oAlbaran1.detalleDocumento)._Items.Count);
                        this._lSemaforoGuardarLinea = false;
                    }
                    ProgressBarCerrar();

                    // The source note is unlocked only after all its lines have been read.
                    _oAlbaran1._Bloquear_Documento(false);

                    /// Buscamos si hay partes de coste.
                    DataTable dtPartes = new DataTable();
                    // Fetches the detail rows of cost parts for this company that point at the
                    // source note with tipo_alb 1, each row carrying its header's TIPO_COSTE.
                    lcSql = " SELECT c.TIPO_COSTE, d.*  FROM "
                            + this._produccionDA.SQLDatabase("GESTION", "C_PARTES") + " c "
                            + " INNER JOIN " + this._produccionDA.SQLDatabase("GESTION", "D_PARTES") + " d ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO "
                            + " WHERE d.empresa = " + this._produccionDA.SQLString(this._lcEmpresa, SQLValueType.varchar, ' ') + " AND d.albaran = " + this._produccionDA.SQLString(lcAlbaran1, SQLValueType.varchar, ' ') + " AND d.tipo_alb = 1 ";
                    this._produccionDA.SQLExec(lcSql, ref dtPartes);
                    if (dtPartes != null && dtPartes.Rows.Count > 0)
                    {
                        string lcMsg = "¿ Desea duplicar los partes de coste del albarán " + lcAlbaran1.ToString() + " para asociarlos al nuevo albarán ?";
                        // A null callback counts as a "no", so parts are duplicated only when a
                        // handler exists and returns true.
                        if (this.PreguntarSiDuplicarPartes != null && this.PreguntarSiDuplicarPartes(lcMsg, "Albarán de producción"))
                        {
                            string lcPartes = "";
                            int nLineaParte = 0;
                            int nDias = 0;
                            PartesCostes _oPte = new PartesCostes();
                            foreach (DataRow row in dtPartes.Rows)
                            {
                                if (lcPartes != row["numero"].ToString())
                                {
                                    if (lcPartes != "")
                                    {
                                        _oPte._ActualizarTotalLinea();
                                        _oPte._Save();
                                    }
                                    _oPte = new PartesCostes();
                                    // Each duplicated part gets its own new number and the cost
                                    // type of the part it copies.
                                    _oPte._Suma_Numero();
                                    _oPte._Tipo_Coste = row["tipo_coste"].ToString();
                                    lcPartes = row["numero"].ToString();
                                    nLineaParte = 0;
                                }

                                // Line numbers restart at 1 within each new part.
                                nLineaParte++;
                                PartesCostes.PartesCostesDetalle.Linia _oLinea = new PartesCostes.PartesCostesDetalle.Linia();
                                _oLinea._Parent = _oPte._Detalle;
                                _oLinea._Operacion = Convert.ToString(row["operacion"]);
                                // This keeps the row's day offset from the source note's date,
                                // moved to today. A row 3 days after the source date gets today
                                // plus 3 days.
                                nDias = Convert.ToInt32((Convert.ToDateTime(row["fecha"]) - _oAlbaran1._Fecha).TotalDays);
                                _oLinea._Fecha = DateTime.Today.AddDays(nDias);
                                _oLinea._Hora_Ini = Convert.ToString(row["hora_ini"]);
                                _oLinea._Hora_Fin = Convert.ToString(row["hora_fin"]);
                                _oLinea._Unidades = Convert.ToDecimal(row["unidades"]);
                                _oLinea._Coste = Convert.ToDecimal(row["coste"]);
                                _oLinea._Tipo_Alb = 1;
                                // The new line points at the new note's number, so the duplicates
                                // attach to the copy and not to the source.
                                _oLinea._Albaran = this._Numero; // Asociamos el nuevo albarán
                                _oLinea._Empresa = _oPte._Empresa;
                                _oLinea._Numero = _oPte._Numero;
                                _oLinea._Linea = nLineaParte;
                                _oPte._Anadir_Linea(_oLinea);
                                _oPte._Save();
                            }
                            _oPte._ActualizarTotalLinea();
                            _oPte._Save();
                        }
                    }

                    this._Save(); // necesario para asociar al partes de coste el número de albarán
                    this._CalcularTotales();
                    this._Refresh();
                }
            }
        }

        /// <summary>
        /// Creates a production note from an order row and returns false, deleting the note, when a
        /// stock rule fails. The row must provide codigo, nomart, talla, color, pedido, unicaja and
        /// peso. `Convert.ToDecimal` throws if pedido, unicaja or peso is DBNull.
        /// </summary>
        public bool _Produccion_Generar(DataRow row, string lcAlmacenDocumento)
        {
            bool lOK = true;
            string lcSql = string.Empty;
            string lcNumero = string.Empty;
            string lcArticulo = row["codigo"].ToString().Trim();
            string lcNombre = row["nomart"].ToString().Trim();
            string lcTalla = row["talla"].ToString().Trim();
            string lcColor = row["color"].ToString().Trim();
            decimal nUnidades = System.Convert.ToDecimal(row["pedido"]);
            decimal nCajas = System.Convert.ToDecimal(row["unicaja"]);
            decimal nPeso = System.Convert.ToDecimal(row["peso"]);
            this._Suma_Numero();
            lcNumero = this._Numero;
            this._Delete();

            // When `_lOperario` is set the operator is left blank. Otherwise the company's default
            // operator code is used.
            string lcOperario = this._lOperario ? string.Empty : EW_GLOBAL._Empresa._CodigoOperarioDefecto;

            // The header is dated today and uses the given warehouse and the order's article,
            // size, colour and boxes. Cost and weight are 0, notes and work are blank, and the
            // structural percentage comes from `_nPorcentajeEstructural`.
            lcSql = " INSERT INTO " + this._produccionDA.SQLDatabase("GESTION", "C_PROD")
                    + " (EMPRESA, NUMERO, FECHA, ALMACEN, ARTICULO, ENTRADA, OBSERVA, PMCOM, PORC_ESTRU, TALLA, COLOR, OPERARIO, PESO, OBRA, CAJAS) "
                    + " VALUES ("
                    + this._produccionDA.SQLString(this._lcEmpresa, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(lcNumero, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(System.DateTime.Today, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(lcAlmacenDocumento, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(lcArticulo, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(0M, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString("", SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(0M, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(this._nPorcentajeEstructural, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(lcTalla, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(lcColor, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(lcOperario, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(0M, SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString("", SQLValueType.varchar, ' ') + ","
                    + this._produccionDA.SQLString(nCajas, SQLValueType.varchar, ' ') + ")";

            this._produccionDA.SQLExec(lcSql);
            this._Numero = lcNumero;
            this._Load();

            // The bill of materials is inserted first. The units and weight are then set, and the
            // bill is recalculated for the ordered units.
            this._Escandallo_Insertar();
            // A form instance is attached to `_FormMante` only while units and weight are
            // assigned, then cleared.
            this._FormMante = new Visual.Forms.frmAlbaranProduccion();
            this._Unidades = nUnidades;
            this._Peso = nPeso;
            this._FormMante = null;
            this._Escandallo_Recalcular(nUnidades);

            this._CalcularTotales();
            this._Refresh();

            // The stock check runs only when forecast quantities are not in use, and lines without
            // an article are skipped.
            if (!this._llUtilizarPrevistas)
            {
                decimal nStockActual = 0.0M;
                //Comporvamos QxAlbaran
                foreach (AlbaranProduccionDetalle.Linia _Linea in detalleDocumento)
                {
                    if (!string.IsNullOrWhiteSpace(_Linea._Articulo))
                    {
                        /// Leemos el stock actual de cada uno de los artículos
                        nStockActual = this._ComprobarStockActual(_Linea);

                        // `stock + units < units` holds exactly when stock is negative. With units
                        // 5, a stock of -2 gives 3 < 5 and fails, while a stock of 0 gives 5 < 5
                        // and passes. The first failing line stops the scan.
                        if (this._lNoPermitirSinStock && (nStockActual + _Linea._Unidades) < _Linea._Unidades)
                        {
                            lOK = false;
                            break;
                        }
                    }
                }
            }

            if (!lOK)
            {
                this._Delete();
            }
            return lOK;
        }

        /// <summary>
        /// Returns true as soon as one component of the article uses series, sizes and colours, or
        /// lots. It returns false when no component is found.
        /// </summary>
        public bool _Comprobar_Escandallo(DataRow row)
        {
            bool lConSeriesLotesOTallasyColores = false;
            string lcArticulo = row["codigo"].ToString().Trim();
            string lcSql = string.Empty;
            DataTable dtb = new DataTable();
            if (this._llUtilizarFormulas)
            {
                // Formula rows are renamed to the shape the loop expects (Componente, Unidades),
                // and talla and color are padded with spaces to the configured lengths.
                lcSql = " SELECT a.Empresa, a.Formula as Articulo, a.Articulo as Componente, a.Nombre, a.Cantidad as Unidades, a.Tipo, a.Linia, space("
                + this._nLongTalla.ToString()
                + ") AS talla, space("
                + this._nLongColor.ToString()
                + ") as color "
                + " FROM " + this._produccionDA.SQLDatabase("Lotes", "D_Formul") + " a "
                + " WHERE a.Empresa = " + this._produccionDA.SQLString(this._lcEmpresa, SQLValueType.varchar, ' ')
                + " AND a.Formula = " + this._produccionDA.SQLString(lcArticulo, SQLValueType.varchar, ' ')
                + " ORDER BY LINIA ";

                this._produccionDA.SQLExec(lcSql, ref dtb);
            }

            // The escandallo table is used when formulas are disabled or return no rows, with Tipo
            // fixed to '*'.
            if (dtb.Rows.Count == 0)
            {
                // Si no se encuentran registros en formulas se leen de escandallo 
                lcSql = " SELECT *, '*' as Tipo"
                        + " FROM " + this._produccionDA.SQLDatabase("GESTION", "ESCANDAL")
                        + " WHERE ARTICULO = " + this._produccionDA.SQLString(lcArticulo, SQLValueType.varchar, ' ')
                        + " ORDER BY LINIA ";
                this._produccionDA.SQLExec(lcSql, ref dtb);
            }

            foreach (DataRow dr in dtb.Rows)
            {
                // Each component article is loaded in full just to read its three flags.
                brinoria.articulo.Articulo _oArt1 = new brinoria.articulo.Articulo(dr.Field<string>("componente"), "", "");
                _oArt1._Load();
                bool lcSeries = _oArt1._UsaSeries;
                bool lcConTallasyColores = _oArt1._Con_TallasyColores;
                bool lcConLotes = _oArt1._Con_Lotes();
                if (lcSeries || lcConTallasyColores || lcConLotes)
                {
                    lConSeriesLotesOTallasyColores = true;
                    break;
                }
            }

            return lConSeriesLotesOTallasyColores;
        }

        public decimal _ComprobarStockActual(AlbaranProduccionDetalle.Linia _oLinea)
        {
            // The nested initializer sets the fields of the `_Stock` object the article already
            // holds rather than assigning a new one. The stock is filtered by the line's
            // warehouse, date, colour and size using calculation type Stocks2.
            brinoria.articulo.Articulo _oArt1 = new brinoria.articulo.Articulo()
            {
                _Codigo = _oLinea._Articulo,
                _Stock =
                {
                    _Almacen = _oLinea._Almacen,
                    _Fecha = _oLinea._Fecha,
                    _Color = _oLinea._Color,
                    _Talla = _oLinea._Talla,
                        _TipoCalculo = Stock.TipoCalculo.Stocks2
                }
            };

            _oArt1._Stock._GetStock();
            // The result is the total stock read after `_GetStock`, which may be negative.
            return _oArt1._Stock._Total_Existencias;
        }
        /// <summary>
        /// Lines with zero units and a nonzero forecast take the forecast as their units, and lines
        /// that already have units keep them. The document is then saved once, totalled and
        /// refreshed.
        /// </summary>
        public void _Produccion_Copiar_Previstas()
        {
            _lSemaforoGuardarLinea = true;
            foreach (AlbaranProduccionDetalle.Linia _Linea in detalleDocumento)
            {
                if (_Linea._Unidades == 0 && _Linea._Prevision != 0)
                {
                    _Linea._Unidades = _Linea._Prevision;
                }
            }
            _lSemaforoGuardarLinea = false;
            _Save();
            _CalcularTotales();
            _Refresh();
        }
    }

}
