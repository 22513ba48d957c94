/*
 * Reopens a finished transformation note, resolves a partly typed article code, copies an existing
 * note into a new one, and builds a new note from a data row. _Transformacion_Abrir clears the
 * finished state, saves, and only then recalculates and saves each line article's last cost.
 * _Transformacion_Capturar and _Transformacion_Generar share one pattern: take the number that
 * _Suma_Numero leaves in _Numero, call _Delete, insert the C_TRANS header by SQL, then set _Numero
 * and _Load so the instance works on that row. All of them act on the shared detalleDocumento
 * lines through _transformacionDA.
 */
using CallaBex.S50.Fabricacion;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Visual.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Negocio;
using static CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion.AlbaranTransformacionDetalle;
using CallaBex.S50.Fabricacion.Visual.UserControls;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranTransformacion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        #region Procedimientos/funciones

        /// <summary>
        /// Reopens the loaded note; when _Numero is blank it only sets _Mensaje_Error and changes
        /// nothing.
        /// </summary>
        public void _Transformacion_Abrir()
        {
            if (String.IsNullOrWhiteSpace(this._Numero))
            {
                _Mensaje_Error = "Es necesario tener un documento cargado.";
                return;
            }

            // Lines without an article are skipped; the others take the header date, are marked
            // unfinished and get _ActualizarCosteArticuloComponente set to false before the save.
            foreach (Linia item in detalleDocumento)
            {
                if (!String.IsNullOrWhiteSpace(item._Articulo))
                {
                    (item)._Fecha = this._Fecha;
                    (item)._Acabado = false;
                    (item)._ActualizarCosteArticuloComponente = false;
                }
            }

            _Acabado = false;
            // The previous finish date is held in _lOldFechaAcabado while the extension closing
            // operations and the save run, and is cleared once the cost loop ends.
            _lOldFechaAcabado = _Fecha_Acabado;
            _Fecha_Acabado = null;
            this.__OperacionesDeCierreDesdeExtensiones(true);

            // The save comes before the cost loop, so every Calcular_Ultimo_Coste call runs after
            // the reopened state has been written.
            this._Save();

            foreach (Linia item in detalleDocumento)
            {
                if (!String.IsNullOrWhiteSpace(item._Articulo))
                {
                    // Two costs are taken per line: the article's overall last cost and, below,
                    // its last cost for the line's warehouse.
                    decimal lcCosteArticulo = item._oArticulo.Calcular_Ultimo_Coste();
                    item._oArticulo._UltimoCoste = lcCosteArticulo;

                    // El coste del articulo se recalcula de 3 formas:
                    //
                    // 1 - Si hay tallas y colores (independientemente de si el articulo tiene ultimo coste por tallas y colores), solo se actualizara el ultimo coste por tallas y colores
                    //
                    // 2 - Si no hay tallas ni colores y el articulo tiene tallas y colores, el coste se actualizara normalmente
                    // 3 - Si no hay tallas ni colores y el articulo no tiene tallas y colores, el coste se actualizara normalmente y se llamara a la Actualizar_Coste_TablaUltimosCostes
                    // para que se actualice el ultimo coste por almacen
                    decimal lcCostePorAlmacen = item._oArticulo.Calcular_Ultimo_Coste(item._Almacen);

                    // Method 1 needs both size and colour non-blank; a line with a size but a
                    // blank colour goes to the else branch.
                    if (!String.IsNullOrWhiteSpace(item._Talla) && !String.IsNullOrWhiteSpace(item._Color))
                    {
                        // Metodo 1
                        item._oArticulo._Actualizar_Coste_TablaUltimosCostes(lcCostePorAlmacen, item._Almacen);
                    }
                    else
                    {
                        // Metodo 2 y 3
                        item._oArticulo._Actualizar_Coste(lcCosteArticulo);
                        // Only articles without sizes and colours also get the per-warehouse cost
                        // table updated (method 3).
                        if (!(item._oArticulo)._Con_TallasyColores)
                        {
                            item._oArticulo._Actualizar_Coste_TablaUltimosCostes(lcCostePorAlmacen, item._Almacen);
                        }
                    }

                    // Each article is saved inside the loop, once per line, so an article on two
                    // lines is recalculated and saved twice.
                    item._oArticulo._Save();
                }
            }

            _lOldFechaAcabado = null;

            // After the refresh, the part-report controls are locked or unlocked to match the
            // form's read-only state; _FormMante must be a frmAlbaranTransformacion or the cast
            // throws.
            _Refresh();

            ((frmAlbaranTransformacion)_FormMante).manteTransformacionPartes._BloquearControles(((frmAlbaranTransformacion)_FormMante)._ReadOnly);
        }

        /// <summary>
        /// Returns true straight away for a note that is not finished; for a finished one, the
        /// extensions decide.
        /// </summary>
        public bool _SePuedeAbrir(bool hayFormulario = false)
        {
            bool lcOk = true;

            // Si está acabada compruebo si puedo abrirlo
            if (this._Acabado)
            {
                lcOk = this.__ComprobarAperturaPermitidaExtensiones(hayFormulario);
            }

            return lcOk;
        }

        /// <summary>
        /// Resolves a typed article code. A blank input, or a code that exists exactly once padded
        /// to _nLongArt, comes back unchanged. Otherwise it runs a prefix search over articles that
        /// are not discontinued.
        /// </summary>
        protected internal string _Buscar_Articulo(string tcArticulo)
        {
            DataTable lcArticulos = new DataTable();
            string lcCodigoMostrar = tcArticulo;
            string lcSqlExec = string.Empty;
            DataRow row = null;

            if (!string.IsNullOrEmpty(tcArticulo.Trim()) &&
                string.IsNullOrEmpty(Convert.ToString(this._transformacionDA.SQLValor("ARTICULO", "CODIGO",
                                                                                    tcArticulo.Trim().PadRight(this._nLongArt), "CODIGO", "GESTION"))))
            {
                lcSqlExec = " SELECT codigo, nombre" +
                            "  FROM " + this._transformacionDA.SQLDatabase("GESTION", "ARTICULO") +
                            " WHERE codigo LIKE " + this._transformacionDA.SQLString(tcArticulo.Trim() + "%") +
                            " AND baja = " + this._transformacionDA.SQLFalse()
                            + " ORDER BY codigo";

                // A failed query returns an empty string, not the typed text.
                if (!_transformacionDA.SQLExec(lcSqlExec, ref lcArticulos))
                {
                    return "";
                }

                // No matches leaves lcCodigoMostrar as the original input.
                int registros = lcArticulos.Rows.Count; // Si hay resultados

                if (registros > 0)
                {
                    if (registros == 1)
                    {
                        // Example: input "TOR" with no exact article and a single match "TORN01"
                        // returns "TORN01" padded to _nLongArt.
                        lcCodigoMostrar = lcArticulos.Rows[0]["CODIGO"].ToString().Trim().PadRight(this._nLongArt);
                    }
                    else
                    {
                        lcArticulos.Columns["codigo"].Caption = "Artículo";
                        lcArticulos.Columns["nombre"].Caption = "Nombre";

                        // With several matches, a selection list captioned with the typed code is
                        // shown; cancelling returns an empty string, and a chosen row's code is
                        // returned as stored in the row.
                        row = new Articulo()._Seleccionar_Articulos("Artículos relacionados con el código " + tcArticulo, lcArticulos);

                        if (row != null)
                        {
                            lcCodigoMostrar = Convert.ToString(row["CODIGO"]);
                        }
                        else
                        {
                            lcCodigoMostrar = String.Empty;
                        }

                        row = null;
                    }
                }
            }

            return lcCodigoMostrar;
        }

        /// <summary>
        /// Recomputes the totals and then refreshes, in that order, so the refresh shows the new
        /// totals.
        /// </summary>
        public void _Transformacion_LineasPartes()
        {
            this._CalcularTotales();
            this._Refresh();
        }

        /// <summary>
        /// Copies a previous transformation note, picked in a dialog, into a new note; it only runs
        /// when no note is loaded.
        /// </summary>
        public void _Transformacion_Capturar()
        {
            string lcSQLExec = String.Empty;
            string lcAlbaranDestino = String.Empty;

            if (!string.IsNullOrWhiteSpace(this._Numero))
            {
                _Mensaje_Error = "Para capturar datos de otra transformación, no debe haber ningún documento cargado.";
                return;
            }

            var lcForm = new frmUltimosAlbaranesTransformacion();
            var lcResultado = lcForm.ShowDialog();

            // Closing the dialog without OK, or confirming with no note picked, ends here before
            // any number is taken.
            if (lcResultado != DialogResult.OK)
            {
                return;
            }

            string lcAlbaranTransformacionSeleccionado = lcForm.GetAlbaranTransformacionSeleccionado();

            if (String.IsNullOrWhiteSpace(lcAlbaranTransformacionSeleccionado))
            {
                return;
            }

            // The new number is kept in lcAlbaranDestino before _Delete, because _Numero is set
            // again from it after the insert.
            this._Suma_Numero();
            lcAlbaranDestino = this._Numero;
            this._Delete();
            // The source note is loaded on the connection chosen in the dialog, which can differ
            // from this instance's.
            AlbaranTransformacion lcAlbaranSeleccionado = new AlbaranTransformacion();
            lcAlbaranSeleccionado._EstablecerConexion(lcForm._ConexionSeleccionada);
            lcAlbaranSeleccionado._Numero = lcAlbaranTransformacionSeleccionado;
            lcAlbaranSeleccionado._Load();

            // The header takes today's date and copies warehouse, article, remarks, cost,
            // structural percentage, size, colour, worker, job, boxes and unit cost from the
            // source; output and weight are written as zero.
            lcSQLExec = " INSERT INTO " + this._transformacionDA.SQLDatabase("GESTION", "C_TRANS") +
                        " (EMPRESA, NUMERO, FECHA, ALMACEN, ARTICULO, SALIDA, OBSERVA, PC, PORC_ESTRUC, TALLA, COLOR, OPERARIO, PESO, OBRA, CAJAS, COSTEUNIT) " +
                        " VALUES (" + this._transformacionDA.SQLString(this._lcEmpresa) + "," + // Empresa
                                      this._transformacionDA.SQLString(lcAlbaranDestino) + "," +
                                      this._transformacionDA.SQLString(DateTime.Today) + "," +
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Almacen) + "," + // Almacen
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Articulo) + "," + // Articulo
                                      this._transformacionDA.SQLString(0m) + "," + // Salida
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Observa) + "," + // Observa
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Coste) + "," + // PC
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Porcentaje_Coste_Estructural) + "," + // PORC_ESTRUCTURAL
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Talla) + "," + // Talla
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Color) + "," + // Color
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Operario) + "," + // operario
                                      this._transformacionDA.SQLString(0m) + "," + // peso
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Obra) + "," + // obra
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Cajas) + "," + // cajas
                                      this._transformacionDA.SQLString(lcAlbaranSeleccionado._Coste_Unitario) + ")"; // coste unitario
            _transformacionDA.SQLExec(lcSQLExec);

            // This instance's own connection (_lcAny) is restored before loading, since the source
            // used the dialog's connection.
            _EstablecerConexion(this._lcAny);
            _Numero = lcAlbaranDestino;
            _Load();

            // Weight, units and structural percentage are copied after the load, so the reload of
            // the inserted header does not overwrite them.
            _nPeso._NewVal = lcAlbaranSeleccionado._Peso;
            _Unidades = lcAlbaranSeleccionado._Unidades;
            _Porcentaje_Coste_Estructural = lcAlbaranSeleccionado._Porcentaje_Coste_Estructural;

            // The progress bar maximum is the source note's line count.
            ProgressBarInicializar(tcTexto: "Añadiendo líneas de componentes", tnValorMaximo: ((AlbaranTransformacionDetalle)lcAlbaranSeleccionado.detalleDocumento)._Items.Count);

            int lcMontitor = 0;

            foreach (Linia detalle in lcAlbaranSeleccionado.detalleDocumento)
            {
                lcMontitor++;
                // _lSemaforoGuardarLinea stays true while each copied line is built and is reset
                // once that line is done.
                _lSemaforoGuardarLinea = true;

                var lcLinea = new AlbaranTransformacionDetalle.Linia();

                // _NewItem(-1) adds the line to this note's detail; its _Linea number is then used
                // to find the same line in the loop below.
                lcLinea = ((AlbaranTransformacionDetalle)detalleDocumento)._NewItem(-1);
                lcLinea._Articulo = detalle._Articulo;
                int lcNumeroRegistro = lcLinea._Linea;

                foreach (Linia linia in detalleDocumento)
                {
                    if (linia._Linea == lcNumeroRegistro)
                    {
                        linia._Almacen = detalle._Almacen;
                        // Size and colour are copied only when _llColor is set, and the forecast
                        // only when _llUtilizarPrevistas is set.
                        if (_llColor)
                        {
                            linia._Talla = detalle._Talla;
                            linia._Color = detalle._Color;
                        }

                        // Se comprueba si se cargan datos de Origen de las previsiones
                        if (_llUtilizarPrevistas)
                            linia._Prevision = detalle._Prevision;

                        // A non-zero weight is written through _UpdateSilent under the key
                        // "_privatePeso".
                        if (_llPeso && detalle._Peso != 0)
                        {
                            Dictionary<string, dynamic> lcReg = new Dictionary<string, dynamic>();
                            lcReg.Clear();
                            lcReg.Add("_privatePeso", detalle._Peso);
                            linia._UpdateSilent(lcReg);
                        }
                        // Zero units on the source line leave the new line's units as _NewItem set
                        // them.
                        if (detalle._Unidades != 0)
                            linia._Unidades = detalle._Unidades;

                        if (linia._oArticulo != null)
                        {
                            // Cost uses the article's cost for the source warehouse at this note's
                            // date; a zero cost falls back to the source line's cost, e.g. 0
                            // becomes the source's 12.5.
                            var lcCoste = linia._oArticulo._Coste(detalle._Almacen, this._Fecha);
                            linia._Coste = lcCoste == decimal.Zero ? detalle._Coste : lcCoste;
                        }
                        linia._Nombre = detalle._Nombre;
                    }
                }

                var lcIntForBar = lcMontitor * 100;
                ProgressBarMover(tnTantoPorCiento: (lcIntForBar / ((AlbaranTransformacionDetalle)lcAlbaranSeleccionado.detalleDocumento)._Items.Count));
                _lSemaforoGuardarLinea = false;
            }

            ProgressBarCerrar();

            // The source note is unlocked before the cost-report query runs.
            lcAlbaranSeleccionado._Bloquear_Documento(false);
            DataTable partes = new DataTable();
            // Reads the cost-report lines linked to the source note with tipo_alb = 2, filtered by
            // this instance's company and joined to their headers for TIPO_COSTE.
            string sqlPartes = " SELECT c.TIPO_COSTE, d.*" +
                                "  FROM " + this._transformacionDA.SQLDatabase("GESTION", "c_partes") +
                                " c " +
                                " INNER JOIN " + this._transformacionDA.SQLDatabase("GESTION", "d_partes") +
                                " d ON c.EMPRESA = d.EMPRESA AND c.NUMERO = d.NUMERO" +
                                "  WHERE d.empresa = " + this._transformacionDA.SQLString(this._lcEmpresa) +
                                " AND d.albaran = " + this._transformacionDA.SQLString(lcAlbaranTransformacionSeleccionado) +
                                " AND d.tipo_alb = 2 ";

            this._transformacionDA.SQLExec(sqlPartes, ref partes);

            if (partes != null && partes.Rows.Count > 0)
            {
                var lcMensaje = "¿ Desea duplicar los partes de coste del albarán " + lcAlbaranTransformacionSeleccionado.ToString() +
                                                                       " para asociarlos al nuevo albarán ?";

                // A null PreguntarSiDuplicarPartes delegate counts as "no", and no reports are
                // copied.
                if (PreguntarSiDuplicarPartes != null && PreguntarSiDuplicarPartes(lcMensaje, "Albarán de transformación"))
                {
                    string lcNumeroParte = "";
                    int lcNumeroLineaParte = 0;
                    int lcNumeroDiasDiferencia = 0;

                    PartesCostes parteCoste = new PartesCostes();

                    foreach (DataRow rowParte in partes.Rows)
                    {

                        // A new report is started, numbered and typed whenever a row's report
                        // number differs from the previous row's; line numbering restarts at 1 for
                        // it.
                        if (lcNumeroParte != rowParte["numero"].ToString())
                        {
                            parteCoste = new PartesCostes();
                            parteCoste._Suma_Numero();
                            parteCoste._Tipo_Coste = rowParte["tipo_coste"].ToString();
                            lcNumeroParte = rowParte["numero"].ToString();
                            lcNumeroLineaParte = 0;
                        }
                        lcNumeroLineaParte++;

                        PartesCostes.PartesCostesDetalle.Linia lineaDetallePartes = new PartesCostes.PartesCostesDetalle.Linia();

                        lineaDetallePartes._Parent = parteCoste._Detalle;
                        lineaDetallePartes._Operacion = Convert.ToString(rowParte["operacion"]);
                        // Dates keep their day offset from the source note's date, applied to
                        // today: source on the 10th and report line on the 12th gives today plus 2
                        // days.
                        lcNumeroDiasDiferencia = Convert.ToInt32((Convert.ToDateTime(rowParte["fecha"]) - lcAlbaranSeleccionado._Fecha).TotalDays);
                        lineaDetallePartes._Fecha = DateTime.Today.AddDays(lcNumeroDiasDiferencia);
                        lineaDetallePartes._Hora_Ini = Convert.ToString(rowParte["hora_ini"]);
                        lineaDetallePartes._Hora_Fin = Convert.ToString(rowParte["hora_fin"]);
                        lineaDetallePartes._Unidades = Convert.ToDecimal(rowParte["unidades"]);
                        lineaDetallePartes._Coste = Convert.ToDecimal(rowParte["coste"]);
                        // Each copied line is linked to the new note as type 2, the same type the
                        // query filtered on.
                        lineaDetallePartes._Tipo_Alb = 2;
                        lineaDetallePartes._Albaran = this._Numero;
                        lineaDetallePartes._Empresa = parteCoste._Empresa;
                        lineaDetallePartes._Numero = parteCoste._Numero;
                        lineaDetallePartes._Linea = lcNumeroLineaParte;

                        parteCoste._Anadir_Linea(lineaDetallePartes);
                        parteCoste._ActualizarTotalLinea();
                        // The report is saved after every added line, so each report is written as
                        // its lines are built.
                        parteCoste._Save();
                    }

                    // Totals are refreshed for each report as its lines are added inside the
                    // loop, and once more here for the last report built in the loop.
                    parteCoste._ActualizarTotalLinea();
                    parteCoste._Save();
                }
            }

            // The new note is saved once all lines and reports are done, then totals are
            // recalculated and shown.
            this._Save();

            this._CalcularTotales();
            this._Refresh();
        }

        /// <summary>
        /// Creates a note for the row's article, size, colour, quantity ("pedido"), boxes
        /// ("unicaja") and weight in the given warehouse, and returns false when the stock check
        /// rejects it.
        /// </summary>
        public bool _Transformacion_Generar(DataRow row, string lcAlmacenDocumento)
        {
            bool _lcContinuar = true;
            string lcSQLExec = String.Empty;
            string lcAlbaranDestino = String.Empty;
            string lcArticulo = row["codigo"].ToString().Trim();
            string lcNombre = row["nomart"].ToString().Trim();
            string lcTalla = row["talla"].ToString().Trim();
            string lcColor = row["color"].ToString().Trim();
            decimal lcCantidad = Convert.ToDecimal(row["pedido"]);
            decimal lcCajas = Convert.ToDecimal(row["unicaja"]);
            decimal lcPeso = Convert.ToDecimal(row["peso"]);

            this._Suma_Numero();
            lcAlbaranDestino = this._Numero;
            this._Delete();

            // The company's default worker code is used only when _lOperario is false; otherwise
            // the worker is left blank.
            string lcOperario = !_lOperario ? EW_GLOBAL._Empresa._CodigoOperarioDefecto : String.Empty;

            // The header is inserted with today's date; remarks, cost, weight, job and unit cost
            // start empty or zero.
            lcSQLExec = " INSERT INTO " + this._transformacionDA.SQLDatabase("GESTION", "C_TRANS") +
                        " (EMPRESA, NUMERO, FECHA, ALMACEN, ARTICULO, SALIDA, OBSERVA, PC, PORC_ESTRUC, TALLA, COLOR, OPERARIO, PESO, OBRA, CAJAS, COSTEUNIT) " +
                        " VALUES (" + this._transformacionDA.SQLString(this._lcEmpresa) + "," + // Empresa
                                      this._transformacionDA.SQLString(lcAlbaranDestino) + "," +
                                      this._transformacionDA.SQLString(DateTime.Today) + "," +
                                      this._transformacionDA.SQLString(lcAlmacenDocumento) + "," +
                                      this._transformacionDA.SQLString(lcArticulo) + "," + // Articulo
                                      this._transformacionDA.SQLString(0m) + "," + // Salida
                                      this._transformacionDA.SQLString("") + "," + // Observa
                                      this._transformacionDA.SQLString(0m) + "," + // PC
                                      this._transformacionDA.SQLString(_nPorcentajeEstructural) + "," + // PORC_ESTRUCTURAL
                                      this._transformacionDA.SQLString(lcTalla) + "," + // Talla
                                      this._transformacionDA.SQLString(lcColor) + "," + // Color
                                      this._transformacionDA.SQLString(lcOperario) + "," + // Operario
                                      this._transformacionDA.SQLString(0m) + "," + // Peso
                                      this._transformacionDA.SQLString("") + "," + // Obra
                                      this._transformacionDA.SQLString(lcCajas) + "," + // CAJAS
                                      this._transformacionDA.SQLString(0m) + ")"; // coste unitario

            this._transformacionDA.SQLExec(lcSQLExec);

            _Numero = lcAlbaranDestino;
            _Load();

            // The components are inserted first, then units and weight are set, and the components
            // are recalculated for lcCantidad before the totals.
            this._Escandallo_Insertar();
            this._Unidades = lcCantidad;
            this._Peso = lcPeso;
            this._Escandallo_Recalcular(lcCantidad);
            this._CalcularTotales();
            this._Refresh();

            // The stock check runs only when forecast quantities are not in use, and stops at the
            // first line that fails.
            if (!this._llUtilizarPrevistas)
            {
                decimal _lcStockActual = 0.0m;
                foreach (Linia lcLinea in detalleDocumento)
                {
                    if (!String.IsNullOrWhiteSpace(lcLinea._Articulo))
                    {
                        _lcStockActual = this._ComprobarStockActual(lcLinea);
                        // Stock plus units below units reduces to negative stock: stock -3 with 5
                        // units gives 2 < 5 and rejects; stock 0 passes.
                        if (this._lNoPermitirSinStock && _lcStockActual + lcLinea._Unidades < lcLinea._Unidades)
                        {
                            _lcContinuar = false;
                            break;
                        }
                    }
                }
            }

            // A rejected note is deleted again, so a false return leaves no generated document
            // behind.
            if (!_lcContinuar)
            {
                _Delete();
            }

            return _lcContinuar;
        }
        #endregion
    }
}
