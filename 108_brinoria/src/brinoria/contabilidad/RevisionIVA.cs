/*
 * Builds a VAT review report. It loads the output-VAT book (ivareper) and the input-VAT book
 * (ivasopor) for the date filter and checks each entry against the journal lines in asientos that
 * share its asi value. It also looks for journal lines on VAT accounts that have no book entry.
 * _DataTable drives the run: it clears the six check flags, lets _DeterminarQueRevisionesLanzar
 * switch them on from the filters, runs _IvaRepercutido and _IvaSoportado, then runs the
 * missing-entry queries that call _Asiento_Factura. Every finding is appended to the shared
 * dtResultadoRevision, coded "01" for output VAT or "02" for input VAT, then sorted and grouped by
 * that code.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.formul;
using brinoria.interficies;
using System.Windows.Forms;
using System.Data;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Listados subclass: the overrides supply the layout file, the visible columns, captions,
    /// widths, navigation buttons and the data table the base lists.
    /// </summary>
    public class RevisionIVA : Listados
    {

        protected bool llDivisaConta = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_divisaconta"));

        /// <summary>
        /// One flag per review type. _ActivarMarcas(List) maps codes "01" to "06" onto them in
        /// declaration order, and _DataTable clears all six at the start of every run.
        /// </summary>
        protected bool lbIvaInexitenteBlanco;
        protected bool lbFechaNoCoincidente;
        protected bool lbImporteNoCoincidente;
        protected bool lbEntradaIvaConMasAsiento;
        protected bool lbEntradaIvaSinAsiento;
        protected bool lbAsientoSinEntradaIva;

        /// <summary>
        /// Result table shared by every check. Columns are factura, fecha, cuenta, descripcion,
        /// asiento, empresa and iva. At the end of _DataTable the field is replaced by the sorted,
        /// grouped copy that is returned.
        /// </summary>
        protected DataTable dtResultadoRevision;

        /// <summary>
        /// These settings are read once from the global variable store when the object is created,
        /// so later changes to the globals are not seen by this instance.
        /// </summary>
        protected string lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        protected string lcMoneda = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda"));
        protected string lcIva = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iva"));
        /// <summary>
        /// Prefix length used with Substring on the four account settings below. Each of those
        /// settings must be at least this many characters long, or Substring throws
        /// ArgumentOutOfRangeException when the prefixes are cut.
        /// </summary>
        protected int lnDigito3 = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wn_digito3"));
        /// <summary>
        /// _IvaRepercutido and _Asiento_Factura overwrite these fields with their first lnDigito3
        /// characters. Cutting again to the same length returns the same text, so repeated runs see
        /// the same prefixes.
        /// </summary>
        protected string lsDigito3IvaRepercutido = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_IvaRep"));
        protected string lsDigito3RetRepercutido = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_retreper"));
        protected string lsDigito3IvaSoportado = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_IvaSop"));
        protected string lsDigito3RetSoportado = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_retsopor"));


        /// <summary>
        /// A consolidated company (wl_normal false) only gets an information message and no result
        /// table is created. Otherwise the seven-column result table is set up here.
        /// </summary>
        public RevisionIVA() : base()
        {

            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_normal")))
            {
                FUNCTIONS._MessageBox("Una empresa consolidada no puede revisar el IVA" + Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Revisión IVA", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                //lista donde llenaré todos los registros en caso de que la revisión haya dado resultados negativos               
                dtResultadoRevision = new DataTable();
                // Column order matters: every Rows.Add call in this class passes values by
                // position as factura, fecha, cuenta, descripcion, asiento, empresa, iva.
                dtResultadoRevision.Columns.Add("factura", typeof(string));
                dtResultadoRevision.Columns.Add("fecha", typeof(DateTime));
                dtResultadoRevision.Columns.Add("cuenta", typeof(string));
                dtResultadoRevision.Columns.Add("descripcion", typeof(string));
                dtResultadoRevision.Columns.Add("asiento", typeof(string));
                dtResultadoRevision.Columns.Add("empresa", typeof(string));
                dtResultadoRevision.Columns.Add("iva", typeof(string));
            }
        }

        public override string _ReportFile
        {
            get
            {
                // Layout file name handed to the Listados base.
                return "revisionIVA.report";
            }
        }

        /// <summary>
        /// Besides returning the five visible columns, the getter rebuilds _dicDefEntidades so
        /// cuenta links to CUENTAS.CODIGO and asiento links to ASIENTOS.NUMERO, the latter per
        /// company. The empresa and iva columns are not listed and stay hidden.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lstColumns = new List<string>();

                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();
                this._dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                this._dicDefEntidades.Add("asiento", new DefEntidad() { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "NUMERO", _Relacion = "", _Empresa = true });


                lstColumns.Add("factura");
                lstColumns.Add("fecha");
                lstColumns.Add("cuenta");
                lstColumns.Add("asiento");
                lstColumns.Add("descripcion");

                return lstColumns;
            }
        }

        /// <summary>
        /// The tldTranslate argument is not used. The fixed Spanish captions for the five visible
        /// columns are always passed to the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dicCaptions = new Dictionary<string, string>()
            {
                { "factura", "Factura" },
                { "fecha", "Fecha" },
                { "cuenta", "Cuenta" },
                { "asiento", "Asiento" },
                { "descripcion", "Descripción" }
            };

            base._SetColumnCaptions(dicCaptions);
        }

        /// <summary>
        /// As with the captions, the argument is ignored. descripcion gets 400 because it holds the
        /// message text, while the other columns get 80 each.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {

            Dictionary<string, int> dicWidths = new Dictionary<string, int>()
           {
                {"factura" ,80},
                {"fecha",80 },
                {"cuenta",80 },
                { "asiento",80},
                {"descripcion" ,400 }
           };

            base._SetColumnWidth(dicWidths);
        }

        /// <summary>
        /// Runs the chosen reviews and returns the grouped result. The book rows are loaded first,
        /// the flags then decide which checks run, and finally the rows are sorted by the iva code
        /// and grouped. Group header rows come out labelled as output or input VAT.
        /// </summary>
        public override DataTable _DataTable()
        {
            // Clear drops the rows from a previous run but keeps the columns, so the positional
            // Rows.Add calls still line up.
            dtResultadoRevision.Clear();

            // All flags are reset first because _ActivarMarcas(List) only ever sets flags to true.
            // Without this reset, checks chosen in an earlier run would stay on.
            _ActivarMarcas(false);

            DataTable lDtTempIvaRepercutido = new DataTable();
            DataTable lDtTempIvaSoportado = new DataTable();
            DataTable lDtTempIvaRepercutidoSinAsiento = new DataTable();
            DataTable lDtTempIvaSoportadoSinAsiento = new DataTable();

            string lsSqlIvaRepercutido;
            string lsSqlIvaSoportado;

            // Busco los datos de Iva Repercutidos dentro del filtro
            lsSqlIvaRepercutido = "SELECT r.cuenta, r.fecha, r.numfra, r.tipo_iva, r.iva, r.ivadiv, r.asi, t.nombre,  r.recargo, r.recdiv, t.cta_re_rep FROM " + DB.SQLDatabase("GESTION", "ivareper") + " r " +
                                          " LEFT JOIN " + DB.SQLDatabase("GESTION", "tipo_iva") + " t ON r.tipo_iva = t.codigo" +
                                          " WHERE " + brinoria.global.EW_GLOBAL._Consolida("r.Empresa") + " " +
                                          _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "r", "fecha", _Operador_Condicional.And) +
                                          " ORDER BY r.fecha, r.numfra ";

            // The LEFT JOIN keeps entries whose tipo_iva code has no match in tipo_iva; nombre and
            // cta_re_rep then come back null, which the "type does not exist" check reads.
            // Ordering by fecha then numfra keeps lines of one invoice next to each other, which
            // the lcFacturaAnterior test in _IvaRepercutido relies on.
            DB.SQLExec(lsSqlIvaRepercutido, ref lDtTempIvaRepercutido);

            // Busco los datos de Iva Soportados dentro del filtro
            lsSqlIvaSoportado = "SELECT s.cuenta, s.fecha_asi as fecha, s.numfra, s.tipo_iva, s.iva, s.ivadiv, s.asi, s.orden, t.nombre,  s.recargo, s.recdiv, t.cta_re_sop FROM " + DB.SQLDatabase("GESTION", "ivasopor") + " s " +
                                           " LEFT JOIN " + DB.SQLDatabase("GESTION", "tipo_iva") + " t ON s.tipo_iva = t.codigo" +
                                           " WHERE " + brinoria.global.EW_GLOBAL._Consolida("s.Empresa") + " " +
                                           _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "s", "fecha_asi", _Operador_Condicional.And) +
                                           " ORDER BY s.fecha_asi, s.numfra ";

            // fecha_asi is aliased to fecha, so both books expose the same column name to the
            // checks. The date filter is applied to fecha_asi for the input book.
            DB.SQLExec(lsSqlIvaSoportado, ref lDtTempIvaSoportado);

            // Returns false only when the list filter is present but yields an empty list. In that
            // case no check runs, and the empty table still goes through sorting and grouping
            // below.
            if (_DeterminarQueRevisionesLanzar())
            {
                // Codes 01 to 05 work from the book entries outward. Code 06 is handled separately
                // below, starting from the journal side.
                if (this.lbIvaInexitenteBlanco || this.lbFechaNoCoincidente || this.lbImporteNoCoincidente || this.lbEntradaIvaConMasAsiento || this.lbEntradaIvaSinAsiento)
                {
                    _IvaRepercutido(lDtTempIvaRepercutido);
                    _IvaSoportado(lDtTempIvaSoportado);

                }

                // Busco asientos que tienen movimientos de IVA y que no están más en las tabla de ivareper e ivasopor
                if (this.lbAsientoSinEntradaIva)
                {
                    // Selects type '0' journal lines on any output-VAT account (cta_iv_rep),
                    // excluding TIPO_MOV 29 and 8 and proveedor 'LIQUIDAR'. They are left-joined
                    // to ivareper by asi, and coalesce turns a missing book row into blank
                    // factura_iva and critcaja. A line matching several book rows comes back once
                    // per match.
                    string lsSqlIvaRepercutidoVentaSinEntrada = "SELECT a.numero, a.fecha, a.cuenta, a.factura, coalesce(r.numfra, '') AS factura_iva, a.asi, a.empresa, coalesce(r.critcaja, '') AS critcaja" +
                                                               " FROM " + DB.SQLDatabase("GESTION", "asientos") + " a " +
                                                               " LEFT JOIN " + DB.SQLDatabase("GESTION", "ivareper") + " r ON a.asi = r.asi " +
                                                               " WHERE " + brinoria.global.EW_GLOBAL._Consolida("a.Empresa") +
                                                               " AND a.tipo = '0' " +
                                                               " AND a.TIPO_MOV <> 29 AND a.TIPO_MOV <> 8 "+
                                                               " AND a.proveedor<>'LIQUIDAR' "+
                                                               " AND a.cuenta IN (SELECT cta_iv_rep FROM " + DB.SQLDatabase("GESTION", "tipo_iva") + ")" +
                                                               _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha", _Operador_Condicional.And) +
                                                               " ORDER BY fecha ";

                    DB.SQLExec(lsSqlIvaRepercutidoVentaSinEntrada, ref lDtTempIvaRepercutidoSinAsiento);

                    // Revisión de entradas de IVA Repercutido
                    if (lDtTempIvaRepercutidoSinAsiento != null || lDtTempIvaRepercutidoSinAsiento.Rows.Count > 0)
                    {
                        // A line is reported when its factura_iva is blank. A line with a book
                        // match is reported only when _Asiento_Factura also finds another line in
                        // that journal entry outside the output-VAT and withholding prefixes, and
                        // critcaja is non-blank. For example, factura_iva "F1" with critcaja "" is
                        // never reported, whatever _Asiento_Factura returns.
                        foreach (DataRow ldrDataRow in lDtTempIvaRepercutidoSinAsiento.Rows)
                        {
                            // busco en la tabla de ivareper o en c_albven/scompra según si el asiento es factura, nota de abono o recibo
                            if (string.IsNullOrWhiteSpace(Convert.ToString(ldrDataRow["factura_iva"]))
                                   || _Asiento_Factura("ivareper", Convert.ToString(ldrDataRow["empresa"]), Convert.ToString(ldrDataRow["numero"])))
                            {
                                // coalesce turns a missing book row into a blank critcaja, so a
                                // missing book row is tested on its own, besides a joined book row
                                // that has critcaja set.
                                if (string.IsNullOrWhiteSpace(Convert.ToString(ldrDataRow["factura_iva"])) || !string.IsNullOrWhiteSpace(Convert.ToString(ldrDataRow["critcaja"])))
                                {
                                    // asiento gets the journal number so "Ver asiento" can open
                                    // it. empresa gets the current company lcEmpresa, not the
                                    // row's own empresa.
                                    this.dtResultadoRevision.Rows.Add(ldrDataRow["factura"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "Esta factura no tiene entrada en el libro de IVA Repercutido", ldrDataRow["numero"], lcEmpresa, "01");
                                }
                            }
                        }
                    }

                    // Same search on the input side: accounts from cta_iv_sop, TIPO_MOV 9 excluded
                    // instead of 8, joined to ivasopor.
                    string lsSqlIvaSoportadoComprasSinEntrada = "SELECT a.numero, a.fecha, a.cuenta, a.factura, coalesce(r.numfra, '') AS factura_iva, a.asi, a.empresa, coalesce(r.critcaja, '') AS critcaja" +
                                                                " FROM " + DB.SQLDatabase("GESTION", "asientos") + " a " +
                                                                " LEFT JOIN " + DB.SQLDatabase("GESTION", "ivasopor") + " r ON a.asi = r.asi " +
                                                                " WHERE " + brinoria.global.EW_GLOBAL._Consolida("a.Empresa") +
                                                                " AND a.tipo = '0' "+
                                                                " AND a.TIPO_MOV <> 29 AND a.TIPO_MOV <> 9 " +
                                                                " AND a.proveedor<>'LIQUIDAR' " +
                                                                " AND a.cuenta IN (SELECT cta_iv_sop FROM " + DB.SQLDatabase("GESTION", "tipo_iva") + ")" +
                                                                _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "fecha", _Operador_Condicional.And) +
                                                                " ORDER BY fecha ";

                    DB.SQLExec(lsSqlIvaSoportadoComprasSinEntrada, ref lDtTempIvaSoportadoSinAsiento);

                    // Revisión de asientos con IVA soportado sin entrada
                    if (lDtTempIvaSoportadoSinAsiento != null || lDtTempIvaSoportadoSinAsiento.Rows.Count > 0)
                    {
                        // Same reporting rule as for output VAT, with _Asiento_Factura excluding
                        // the input-VAT and withholding prefixes.
                        foreach (DataRow ldrDataRow in lDtTempIvaSoportadoSinAsiento.Rows)
                        {
                            if (string.IsNullOrWhiteSpace(Convert.ToString(ldrDataRow["factura_iva"]))
                                   || _Asiento_Factura("ivasopor", Convert.ToString(ldrDataRow["empresa"]), Convert.ToString(ldrDataRow["numero"])))
                            {
                                // As above, a row is added when there is no input-VAT book row or
                                // the joined one has a non-blank critcaja.
                                if (string.IsNullOrWhiteSpace(Convert.ToString(ldrDataRow["factura_iva"])) || !string.IsNullOrWhiteSpace(Convert.ToString(ldrDataRow["critcaja"])))
                                {
                                    // Coded "02" so the row falls into the input-VAT group.
                                    this.dtResultadoRevision.Rows.Add(ldrDataRow["factura"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "Esta factura no tiene entrada en el libro de IVA Soportado", ldrDataRow["numero"], lcEmpresa, "02");
                                }
                            }
                        }
                    }
                }
            }

            // Sorting by iva puts every "01" row before the "02" rows. ToTable copies the sorted
            // view into a new table that replaces the field.
            System.Data.DataView dvwAux = this.dtResultadoRevision.DefaultView;
            dvwAux.Sort = "iva";
            this.dtResultadoRevision = dvwAux.ToTable();

            // At the end of each run the field holds the grouped table, so these removals drop
            // titulo, codtitulo and bold if a previous grouping left them. __Agrupar then gets the
            // plain columns again.
            if (this.dtResultadoRevision.Columns.Contains("titulo"))
            {
                this.dtResultadoRevision.Columns.Remove("titulo");
            }
            if (this.dtResultadoRevision.Columns.Contains("codtitulo"))
            {
                this.dtResultadoRevision.Columns.Remove("codtitulo");
            }
            if (this.dtResultadoRevision.Columns.Contains("bold"))
            {
                this.dtResultadoRevision.Columns.Remove("bold");
            }

            // Grouped by the iva code. Afterwards, rows with a non-blank titulo are treated below
            // as group headers.
            this.dtResultadoRevision = this.dtResultadoRevision.__Agrupar("iva", "iva", "");

            // Header rows whose trimmed titulo starts with "01" are labelled output VAT, and every
            // other header is labelled input VAT. Substring(0, 2) needs a trimmed titulo of at
            // least two characters.
            foreach (DataRow ldrDataRow in this.dtResultadoRevision.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrDataRow["titulo"])))
                {
                    if (ldrDataRow["titulo"].ToString().Trim().Substring(0, 2) == "01")
                    {
                        ldrDataRow["factura"] = "IVA REPERCUTIDO";
                    }
                    else
                    {
                        ldrDataRow["factura"] = "IVA SOPORTADO";
                    }
                }
            }

            return this.dtResultadoRevision;
        }

        public override void _SetColumnMasks()
        {
            // Masks are only applied once results exist. Without results the base call is skipped.
            if (this._Resultados == null)
            {
                return;
            }
            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(System.Collections.Generic.Dictionary<string, object> toControlsFiltros = null, System.Collections.Generic.Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // One button, keyed "Asiento", which _Navigate handles. The getter always builds a
                // new dictionary, so a value given to the setter is stored in the base but not
                // returned by this getter.
                return new Dictionary<string, string>() { { "Asiento", "Ver asiento" } };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the journal entry of the selected row. If the row carries an ejercicio column, the
        /// fiscal year is switched to that value first and restored after navigating.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            brinoria.functions.Clases.CambioEjercicio lCambioEjercicio = null;
            if (trRow.Table.Columns.Contains("ejercicio"))
            {
                lCambioEjercicio = new brinoria.functions.Clases.CambioEjercicio();

                lCambioEjercicio._Cambiar(trRow["ejercicio"].ToString());
            }

            if (tcKeyNavigate == "Asiento")
            {
                string lsNumero = Convert.ToString(trRow["asiento"]);
                // Rows with an empty asiento, such as group headers or book entries with no
                // journal line, open nothing.
                if (!string.IsNullOrWhiteSpace(lsNumero))
                {
                    _Navegar(Pantalla.Asientos, new List<string>() { lcEmpresa, lsNumero });
                }
            }

            if (lCambioEjercicio != null)
            {
                lCambioEjercicio._Restablecer();
            }
        }


        /// <summary>
        /// Picks the checks from the filters in this order: the list filter, then a Desde/Hasta
        /// range, then a single value. If none of these is given, or there are no filters at all,
        /// every check is switched on.
        /// </summary>
        protected bool _DeterminarQueRevisionesLanzar()
        {
            bool lbRevisionLanzada = false;
            object lobjCondicion = null;
            List<string> lcTipoRevisionSeleccionados = null;
            string lstrIvaDesde = string.Empty;
            string lstrIvaHasta = string.Empty;

            if (this._Filtros != null && this._Filtros.Count > 0)
            {

                // The list filter may arrive as comma-separated text or as a List<string>. Split
                // does not trim, so "01, 02" gives " 02", which matches no case in _ActivarMarcas.
                this._Filtros.TryGetValue("TipoRevision IVALista", out lobjCondicion);
                if (lobjCondicion != null)
                {
                    if (lobjCondicion is string)
                    {
                        lcTipoRevisionSeleccionados = new List<string>(lobjCondicion.ToString().Split(','));
                    }
                    else
                    {
                        // Any other object type makes this cast throw InvalidCastException.
                        lcTipoRevisionSeleccionados = (List<string>)lobjCondicion;
                    }
                    if (lcTipoRevisionSeleccionados != null && lcTipoRevisionSeleccionados.Count > 0)
                    {
                        _ActivarMarcas(lcTipoRevisionSeleccionados);
                        lbRevisionLanzada = true;
                    }
                }
                else
                {
                    // The range is used only when both Desde and Hasta are non-blank; each must
                    // parse as an integer or Convert.ToInt32 throws.
                    this._Filtros.TryGetValue("TipoRevision IVADesde", out lobjCondicion);
                    if (lobjCondicion != null)
                    {
                        lstrIvaDesde = Convert.ToString(lobjCondicion);
                    }
                    lobjCondicion = null;
                    this._Filtros.TryGetValue("TipoRevision IVAHasta", out lobjCondicion);
                    if (lobjCondicion != null)
                    {
                        lstrIvaHasta = Convert.ToString(lobjCondicion);
                    }
                    if (!string.IsNullOrWhiteSpace(lstrIvaDesde) && !string.IsNullOrWhiteSpace(lstrIvaHasta))
                    {
                        int lnIvaDesde = Convert.ToInt32(lstrIvaDesde);
                        int lnIvaHasta = Convert.ToInt32(lstrIvaHasta);

                        List<string> TipoRevisionSeleccionados = new List<string>();

                        // Each number is written with two digits to match the codes. For example,
                        // Desde 2 and Hasta 4 give "02", "03" and "04". If Desde is greater than
                        // Hasta, no code is added, yet the method still returns true with every
                        // flag off.
                        for (int i = lnIvaDesde; i <= lnIvaHasta; i++)
                        {
                            TipoRevisionSeleccionados.Add(i.ToString("00"));
                        }
                        _ActivarMarcas(TipoRevisionSeleccionados);
                        lbRevisionLanzada = true;
                    }
                    else
                    {
                        this._Filtros.TryGetValue("TipoRevision IVAUnico", out lobjCondicion);

                        if(lobjCondicion != null)
                        {
                            List<string> tipoRevisionSeleccionados = new List<string>();
                            // The "00" format applies only to numeric values: an int 3 becomes
                            // "03", but a string "3" is written unchanged as "3" and matches no
                            // check.
                            tipoRevisionSeleccionados.Add(string.Format("{0:00}", lobjCondicion));

                            _ActivarMarcas(tipoRevisionSeleccionados);
                            lbRevisionLanzada = true;
                        }
                        else
                        {
                            // Range incomplete and no single value given: all checks run.
                            _ActivarMarcas(true);
                            lbRevisionLanzada = true;
                        }
                    }
                }
            }
            else
            {
                // No filters at all: all checks run.
                _ActivarMarcas(true);
                lbRevisionLanzada = true;
            }

            return lbRevisionLanzada;
        }

        /// <summary>
        /// Sets flags only to true for the codes "01" to "06". Unknown codes are ignored and
        /// duplicate codes do no harm. Resetting the flags is left to _ActivarMarcas(false).
        /// </summary>
        protected void _ActivarMarcas(List<string> tiposRevisionSeleccionados)
        {
            if (tiposRevisionSeleccionados != null && tiposRevisionSeleccionados.Count > 0)
            {
                foreach (string lsValue in tiposRevisionSeleccionados)
                {
                    switch (lsValue)
                    {
                        case "01":
                            this.lbIvaInexitenteBlanco = true;
                            break;
                        case "02":
                            this.lbFechaNoCoincidente = true;
                            break;
                        case "03":
                            this.lbImporteNoCoincidente = true;
                            break;
                        case "04":
                            this.lbEntradaIvaConMasAsiento = true;
                            break;
                        case "05":
                            this.lbEntradaIvaSinAsiento = true;
                            break;
                        case "06":
                            this.lbAsientoSinEntradaIva = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets all six flags to the same value. _DataTable calls it with false to reset, and the
        /// filter logic calls it with true to run every check.
        /// </summary>
        protected void _ActivarMarcas(bool valor)
        {
            lbIvaInexitenteBlanco = valor;
            lbFechaNoCoincidente = valor;
            lbImporteNoCoincidente = valor;
            lbEntradaIvaConMasAsiento = valor;
            lbEntradaIvaSinAsiento = valor;
            lbAsientoSinEntradaIva = valor;
        }


        /// <summary>
        /// Método realizar las revisiones a lanzar de iva repercutido
        /// </summary>
        /// <param name="lDtTempIvaRepercutido">datatable con datos de ivasrepercutidos</param>
        protected void _IvaRepercutido(DataTable lDtTempIvaRepercutido)
        {
            DataTable lDtAsientosPorIva = new DataTable();
            DataTable lDtFacturas = new DataTable();

            if (lDtTempIvaRepercutido != null && lDtTempIvaRepercutido.Rows.Count > 0)
            {

                // Holds the last invoice number checked for several journal entries, so that check
                // runs once per run of consecutive equal numfra values. For example, book rows F1,
                // F1, F2 query F1 once and F2 once.
                string lcFacturaAnterior = string.Empty;

                // Sales invoice numbers whose asi holds one of the two marker values. A book entry
                // whose numfra is in this list is not reported as lacking a journal line.
                DB.SQLExec(" Select factura From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " Where asi = 'FACTURAPLUS' OR asi = 'CONTABILIZADA' ", ref lDtFacturas);

                foreach (DataRow ldrDataRow in lDtTempIvaRepercutido.Rows)
                {
                    // Journal lines are matched to the book entry by asi. When several lines
                    // match, the checks below use only the first one returned.
                    string lcWhereAsiento = " AND ASI =" + DB.SQLString(ldrDataRow["asi"]);
                    DB.SQLExec("SELECT a.numero, a.fecha, a.cuenta, a.debe, a.debediv, a.haber, a.haberdiv, a.asi, a.usuario " +
                               " FROM " + DB.SQLDatabase("GESTION", "asientos") + " a " +
                               " WHERE " + brinoria.global.EW_GLOBAL._Consolida("a.Empresa") + lcWhereAsiento, ref lDtAsientosPorIva);

                    if (lbEntradaIvaSinAsiento)
                    {
                        if (lDtAsientosPorIva == null || lDtAsientosPorIva.Rows.Count < 1)
                        {

                            // Antes de añadir la factura compruebo que no esté contabilizado el albarán o las ventas de la factura en cuestión
                            if (!Convert.ToString(ldrDataRow["asi"]).Trim().Contains("AUTO") && lDtFacturas != null && lDtFacturas.Select("factura = '" + Convert.ToString(ldrDataRow["numfra"]).Replace("'", "''") + "' ").Length == 0)
                            {
                                this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "No hay asientos correspondientes a esta entrada de IVA repercutido", string.Empty, lcEmpresa, "01");
                            }
                        }
                    }

                    // More than one journal line sharing the entry's asi is reported, with the
                    // first line's number.
                    if (lbEntradaIvaConMasAsiento
                        && lDtAsientosPorIva != null && lDtAsientosPorIva.Rows.Count > 1)
                    {
                        this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "Hay más de un asiento asignado a esta entrada de IVA repercutido", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "01");
                    }
                    if (lbEntradaIvaConMasAsiento
                        && lDtAsientosPorIva != null && lDtAsientosPorIva.Rows.Count > 0)
                    {
                        DataTable lDtFacturasCabecera = new DataTable();
                        string lcNumeroFactura = Convert.ToString(ldrDataRow["numfra"]);
                        string lcCuenta = Convert.ToString(ldrDataRow["cuenta"]);
                        string lcNumeroAsiento = Convert.ToString(lDtAsientosPorIva.Rows[0]["numero"]);
                        int anchoCampos = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

                        // Cuts the output-VAT prefix to lnDigito3 characters before it is compared
                        // with left(cuenta, 3) in the invoice query.
                        lsDigito3IvaRepercutido = lsDigito3IvaRepercutido.Substring(0, lnDigito3);

                        // The header query below selects lines with the same factura, an account
                        // starting with the output-VAT prefix and a blank proveedor.
                        if (lcNumeroFactura != lcFacturaAnterior)
                        {
                            int ldacACT = 0;

                            lcFacturaAnterior = lcNumeroFactura;

                            // Busco facturas que tienen cuentas con el cae 4770000004 Ventas de mercaderías
                            DB.SQLExec("SELECT a.numero, a.fecha, a.factura " +
                                       " FROM " + DB.SQLDatabase("GESTION", "asientos") + " a " +
                                       " WHERE " + brinoria.global.EW_GLOBAL._Consolida("a.Empresa") + " AND FACTURA = " +
                                       DB.SQLString(lcFacturaAnterior) + " AND left(cuenta, 3) =" +
                                       DB.SQLString(lsDigito3IvaRepercutido) + " AND proveedor = '" + string.Empty + "'", ref lDtFacturasCabecera);

                            // Compruebo que la tabla se haya generado y tenga datos
                            if (lDtFacturasCabecera != null && lDtFacturasCabecera.Rows.Count > 1)
                            {
                                //Compruebo cuantas cabeceras de esa factura coinciden para ver si son indivisibles
                                string checkAsiento = string.Empty;

                                // Only rows that repeat the first row's journal number are
                                // deleted; other numbers are kept even if they repeat among
                                // themselves. For example, numbers 100, 100, 205, 205 leave 100,
                                // 205, 205. AcceptChanges then removes the deleted rows from Rows.
                                for (int i = 0; i < lDtFacturasCabecera.Rows.Count; i++)
                                {
                                    //Y la primera vez que pase le asigno a este nuevo campo el valor del numero de asiento
                                    DataRow NewRow = lDtFacturasCabecera.Rows[i];
                                    //Primera vez que pasa por aqui
                                    if (i == 0 && string.IsNullOrWhiteSpace(checkAsiento))
                                    {
                                        checkAsiento = NewRow["numero"].ToString();
                                    }
                                    //Si vuelve a pasar por aqui y el numero de asiento ya no está vacío, significa que no es la primera vez
                                    if (i > 0 && checkAsiento == lDtFacturasCabecera.Rows[i]["numero"].ToString())
                                    {
                                        NewRow.Delete();
                                    }
                                }
                                //Confirmar cambios en el datatable
                                lDtFacturasCabecera.AcceptChanges();
                            }
                            // If more than one row remains, a header row is added with the count,
                            // a null fecha and an empty asiento. Then one indented row is added
                            // per remaining line, each carrying its own journal number. For
                            // example, 100 and 205 give "Existen 2 asientos" plus two detail rows.
                            if (lDtFacturasCabecera != null && lDtFacturasCabecera.Rows.Count > 1)
                            {
                                ldacACT = lDtFacturasCabecera.Rows.Count;
                                this.dtResultadoRevision.Rows.Add(lcNumeroFactura.ToString().Trim(), null, lcCuenta, "Existen " +
                                    ldacACT.ToString() + " asientos correspondientes a esta factura:", string.Empty, lcEmpresa, "01");

                                foreach (DataRow ldrFacturasCabecera in lDtFacturasCabecera.Rows)
                                {
                                    this.dtResultadoRevision.Rows.Add(string.Empty, ldrFacturasCabecera["fecha"], string.Empty, "   - Venta fra. " + Convert.ToString(ldrFacturasCabecera["factura"].ToString()).Trim() + " contabilizada en el asiento " + Convert.ToString(ldrFacturasCabecera["numero"]), ldrFacturasCabecera["numero"], lcEmpresa, "01");

                                }
                            }
                        }
                    }


                    // Dates are compared through their string forms, book fecha against the first
                    // journal line's fecha.
                    if (lbFechaNoCoincidente
                        && lDtAsientosPorIva != null
                        && lDtAsientosPorIva.Rows.Count > 0
                        && Convert.ToString(ldrDataRow["fecha"]) != Convert.ToString(lDtAsientosPorIva.Rows[0]["fecha"]))
                    {
                        this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "La fecha del asiento no coincide con la entrada de IVA repercutido", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "01");
                    }
                    // For output VAT the book iva must equal haber minus debe of the first journal
                    // line, and ivadiv must equal haberdiv minus debediv. For example, iva 21.00
                    // against haber 21.00 and debe 0 passes, while haber 20.00 is reported. Lines
                    // whose usuario is "IMPORTADO-CPLUS" are exempt.
                    if (lbImporteNoCoincidente
                        && lDtAsientosPorIva != null
                        && lDtAsientosPorIva.Rows.Count > 0)
                    {
                        if ((Convert.ToDecimal(ldrDataRow["iva"]) != (Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["haber"]) - Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["debe"])))
                            || (Convert.ToDecimal(ldrDataRow["ivadiv"]) != (Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["haberdiv"]) - Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["debediv"]))))
                        {
                            if (lDtAsientosPorIva.Rows[0]["usuario"].ToString().Trim() != "IMPORTADO-CPLUS")
                            {
                                this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "El importe del asiento no coincide con la entrada de IVA repercutido", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "01");

                            }
                        }


                        // The equivalence-surcharge check runs whenever the amount check is on and
                        // a journal line exists, whatever the VAT comparison gave. It looks for a
                        // line on the tipo_iva cta_re_rep account in the same journal number. This
                        // lookup filters on empresa = lcEmpresa rather than _Consolida, and adds
                        // the date filter without an alias.
                        DataTable lDtAsientosPorIvaRecargoEquivalencia = new DataTable();
                        string lcCtaRe = ldrDataRow["CTA_RE_REP"].ToString();
                        string lcNumAsientoPadre = Convert.ToString(lDtAsientosPorIva.Rows[0]["numero"]).Trim();

                        DB.SQLExec("SELECT NUMERO, FECHA, DEBE, HABER, DEBEDIV, HABERDIV, CUENTA as cuenta_recargo, usuario " +
                                " FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                                " WHERE " + "empresa= " + DB.SQLString(lcEmpresa) +
                                " AND numero= " + DB.SQLString(lcNumAsientoPadre) +
                                " AND cuenta=" + DB.SQLString(lcCtaRe) + " " +
                                _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha", _Operador_Condicional.And), ref lDtAsientosPorIvaRecargoEquivalencia);

                        // If no surcharge line is found, nothing is reported. Otherwise recargo is
                        // compared with haber minus debe, and recdiv with haberdiv minus debediv,
                        // under the same usuario exemption.
                        if (lDtAsientosPorIvaRecargoEquivalencia != null
                             && lDtAsientosPorIvaRecargoEquivalencia.Rows.Count > 0)
                        {
                            if ((Convert.ToDecimal(ldrDataRow["recargo"]) != (Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["haber"]) - Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["debe"])))
                                    || (Convert.ToDecimal(ldrDataRow["recdiv"]) != (Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["haberdiv"]) - Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["debediv"]))))
                            {
                                if (lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["usuario"].ToString().Trim() != "IMPORTADO-CPLUS")
                                {
                                    // The cuenta column shows the surcharge account here, not the
                                    // VAT account.
                                    this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cta_re_rep"], "El importe del asiento no coincide con la entrada de recargo repercutido", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "01");

                                }
                            }
                        }
                    }
                    // Runs only when a journal line exists. A blank tipo_iva is reported as not
                    // entered. A code with no tipo_iva match leaves nombre null through the LEFT
                    // JOIN and is reported as not existing.
                    if (lbIvaInexitenteBlanco
                        && lDtAsientosPorIva != null
                        && lDtAsientosPorIva.Rows.Count > 0)
                    {

                        string lcTipoIva = Convert.ToString(ldrDataRow["tipo_iva"]);
                        string lcNombreIva = Convert.ToString(ldrDataRow["nombre"]);
                        if (string.IsNullOrWhiteSpace(lcTipoIva))
                        {
                            this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "No se ha entrado el tipo de IVA repercutido correspondiente", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "01");
                        }
                        else if (string.IsNullOrWhiteSpace(lcNombreIva))
                        {
                            this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "El tipo de IVA repercutido especificado no existe", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "01");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método realizar las revisiones a lanzar de iva soportado
        /// </summary>
        /// <param name="lDtTempIvaSoportado">datatable con datos de ivassoportados</param>
        protected void _IvaSoportado(DataTable lDtTempIvaSoportado)
        {
            DataTable lDtAsientosPorIva = new DataTable();
            DataTable lDtFacturas = new DataTable();

            if (lDtTempIvaSoportado != null && lDtTempIvaSoportado.Rows.Count > 0)
            {
                // Cargo en un datatable todas las facturas de proveedor contabilizadas desde albaranes o compras y las reviso antes de meterlas en el datatable con todo lo que se ha revisado
                DB.SQLExec(" Select factura From " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " Where asi = 'FACTURAPLUS' OR asi = 'CONTABILIZADA' ", ref lDtFacturas);

                foreach (DataRow ldrDataRow in lDtTempIvaSoportado.Rows)
                {
                    string lcWhereAsiento = " AND ASI =" + DB.SQLString(ldrDataRow["asi"]);
                    DB.SQLExec("SELECT a.numero, a.fecha, a.cuenta, a.debe, a.debediv, a.haber, a.haberdiv, a.asi, a.usuario " +
                                          " FROM " + DB.SQLDatabase("GESTION", "asientos") + " a " +
                                          " WHERE " + brinoria.global.EW_GLOBAL._Consolida("a.Empresa") + lcWhereAsiento, ref lDtAsientosPorIva);

                    // Unlike the output side, there is no "AUTO" exclusion here. Only the marker
                    // list is checked.
                    if (lbEntradaIvaSinAsiento)
                    {
                        if (lDtAsientosPorIva == null || lDtAsientosPorIva.Rows.Count < 1)
                        {

                            // Antes de añadir la factura compruebo que no esté contabilizado el albarán o las compras de la factura en cuestión
                            if (lDtFacturas != null && lDtFacturas.Select("factura = '" + Convert.ToString(ldrDataRow["numfra"]).Replace("'", "''") + "' ").Length == 0)
                            {
                                this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "No hay asientos correspondientes a esta entrada de IVA soportado", string.Empty, lcEmpresa, "02");
                            }
                        }
                    }

                    // Several journal lines sharing the entry's asi are reported once, with the
                    // first line's number. The input side has no per-invoice header check.
                    if (lbEntradaIvaConMasAsiento
                        && lDtAsientosPorIva != null && lDtAsientosPorIva.Rows.Count > 1)
                    {
                        this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "Hay más de un asiento asignado a esta entrada de IVA soportado", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "02");
                    }

                    if (lbFechaNoCoincidente
                        && lDtAsientosPorIva != null
                        && lDtAsientosPorIva.Rows.Count > 0
                        && Convert.ToString(ldrDataRow["fecha"]) != Convert.ToString(lDtAsientosPorIva.Rows[0]["fecha"]))
                    {
                        this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "La fecha del asiento no coincide con la entrada de IVA soportado", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "02");
                    }
                    if (lbImporteNoCoincidente
                        && lDtAsientosPorIva != null
                        && lDtAsientosPorIva.Rows.Count > 0)
                    {
                        // Input VAT sits on the debit side, so the sign is reversed: iva must
                        // equal debe minus haber. For example, iva 10.00 against debe 10.00 and
                        // haber 0 passes. The same usuario exemption applies.
                        if ((Convert.ToDecimal(ldrDataRow["iva"]) != (Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["debe"]) - Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["haber"])))
                            || (Convert.ToDecimal(ldrDataRow["ivadiv"]) != (Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["debediv"]) - Convert.ToDecimal(lDtAsientosPorIva.Rows[0]["haberdiv"]))))
                        {
                            if (lDtAsientosPorIva.Rows[0]["usuario"].ToString().Trim() != "IMPORTADO-CPLUS")
                            {
                                this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "El importe del asiento no coincide con la entrada de IVA soportado", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "02");

                            }
                        }

                        // Same surcharge lookup as on the output side, using the cta_re_sop
                        // account and debe minus haber.
                        DataTable lDtAsientosPorIvaRecargoEquivalencia = new DataTable();
                        string lcCtaRe = ldrDataRow["CTA_RE_SOP"].ToString();
                        string lcNumAsientoPadre = Convert.ToString(lDtAsientosPorIva.Rows[0]["numero"]).Trim();

                        DB.SQLExec("SELECT NUMERO, FECHA, DEBE, HABER, DEBEDIV, HABERDIV, CUENTA as cuenta_recargo, usuario " +
                                " FROM " + DB.SQLDatabase("Gestion", "Asientos") +
                                " WHERE " + "empresa= " + DB.SQLString(lcEmpresa) +
                                " AND numero= " + DB.SQLString(lcNumAsientoPadre) +
                                " AND cuenta=" + DB.SQLString(lcCtaRe) + " " +
                                _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "", "fecha", _Operador_Condicional.And), ref lDtAsientosPorIvaRecargoEquivalencia);

                        if (lDtAsientosPorIvaRecargoEquivalencia != null
                             && lDtAsientosPorIvaRecargoEquivalencia.Rows.Count > 0)
                        {
                            if ((Convert.ToDecimal(ldrDataRow["recargo"]) != (Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["debe"]) - Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["haber"])))
                             || (Convert.ToDecimal(ldrDataRow["recdiv"]) != (Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["debediv"]) - Convert.ToDecimal(lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["haberdiv"]))))
                            {
                                if (lDtAsientosPorIvaRecargoEquivalencia.Rows[0]["usuario"].ToString().Trim() != "IMPORTADO-CPLUS")
                                {
                                    // As on the output side, the cuenta column shows the surcharge
                                    // account.
                                    this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cta_re_sop"], "El importe del asiento no coincide con la entrada de recargo soportado", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "02");

                                }
                            }
                        }
                    }
                    // Same blank-type and unknown-type checks as for output VAT, coded "02".
                    if (lbIvaInexitenteBlanco
                        && lDtAsientosPorIva != null
                        && lDtAsientosPorIva.Rows.Count > 0)
                    {

                        string lcTipoIva = Convert.ToString(ldrDataRow["tipo_iva"]);
                        string lcNombreIva = Convert.ToString(ldrDataRow["nombre"]);
                        if (string.IsNullOrWhiteSpace(lcTipoIva))
                        {
                            this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "No se ha entrado el tipo de IVA soportado correspondiente", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "02");
                        }
                        else if (string.IsNullOrWhiteSpace(lcNombreIva))
                        {
                            this.dtResultadoRevision.Rows.Add(ldrDataRow["numfra"].ToString().Trim(), ldrDataRow["fecha"], ldrDataRow["cuenta"], "El tipo de IVA soportado especificado no existe", lDtAsientosPorIva.Rows[0]["numero"], lcEmpresa, "02");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Comprueba si el asiento es de una factura, nota abono o recibo
        /// </summary>
        /// <param name="tcTipo">tipo de asiento</param>
        /// <param name="tcEmpresa">Empresa actual</param>
        /// <param name="tnASiento">Número de asiento</param>
        /// <returns>Devuelve true si el asiento es de una factura, de lo contrario devolverá false</returns>
        public bool _Asiento_Factura(string tcTipo, string tcEmpresa, string tnASiento)
        {
            // Returns true when the journal entry tnASiento has at least one line outside the two
            // excluded account prefixes for tcTipo. For example, an entry holding only output-VAT
            // and withholding lines gives false for "ivareper".
            bool lbAsientoFactura = false;
            System.Data.DataTable lDtAsiento = new System.Data.DataTable();
            string lcWhereAsiento = string.Empty;

            // All four prefixes are cut to lnDigito3 characters, overwriting the fields. This is
            // why each setting must be at least that long.
            lsDigito3IvaRepercutido = lsDigito3IvaRepercutido.Substring(0, lnDigito3);
            lsDigito3RetRepercutido = lsDigito3RetRepercutido.Substring(0, lnDigito3);
            lsDigito3IvaSoportado = lsDigito3IvaSoportado.Substring(0, lnDigito3);
            lsDigito3RetSoportado = lsDigito3RetSoportado.Substring(0, lnDigito3);

            // For any tcTipo other than "ivareper" or "ivasopor", no account is excluded, and any
            // line of the entry makes the result true.
            if (tcTipo == "ivareper")
            {
                lcWhereAsiento = " AND LEFT(a.cuenta,3) != " + DB.SQLString(lsDigito3IvaRepercutido) + " AND LEFT(a.cuenta,3) != " + DB.SQLString(lsDigito3RetRepercutido) + "";
            }

            if (tcTipo == "ivasopor")
            {
                lcWhereAsiento = " AND LEFT(a.cuenta,3) != " + DB.SQLString(lsDigito3IvaSoportado) + " AND LEFT(a.cuenta,3) != " + DB.SQLString(lsDigito3RetSoportado) + "";
            }
            // The journal number is left-padded with spaces to 10 characters and its quotes
            // doubled before being embedded. Numbers longer than 10 characters pass unpadded. The
            // SQL compares the first three characters of each account with the cut prefixes.
            DB.SQLExec("SELECT a.numero, a.cuenta, a.empresa FROM " + DB.SQLDatabase("GESTION", "asientos") + " a " +
                                  " WHERE " + brinoria.global.EW_GLOBAL._Consolida("a.Empresa") +
                                  "  AND a.numero = '" + tnASiento.PadLeft(10).Replace("'", "''") + "'" +
                                  lcWhereAsiento, ref lDtAsiento);

            if (lDtAsiento != null && lDtAsiento.Rows.Count > 0)
            {
                lbAsientoFactura = true;
            }
            return lbAsientoFactura;
        }
    }
}
