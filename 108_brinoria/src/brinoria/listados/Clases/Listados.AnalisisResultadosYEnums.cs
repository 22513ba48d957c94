/*
 * Computes per-cell text and background colours for a listing's result table, held in paired
 * string columns named after each data column plus the suffixes "_forecolor" and "_backcolor".
 * _InicializaDataTable adds those columns with default values, and three analysis methods then
 * write RGB strings into them from different sources: per-column definitions, a dictionary of
 * filter expressions, and an XML configuration loaded for the selected configuration ID. Two of
 * them evaluate conditions against the original table and apply the matching row positions to the
 * colour table, so both tables must keep the same row order. If anything throws, each analysis
 * method returns a copy taken before its changes. The enclosing class also declares enums for
 * listing, chart, export, screen, filter, grouping and header kinds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Linq;

using brinoria.functions;
using brinoria.formul.Clases;
using static brinoria.formul.Clases.DefinicionValores;
using brinoria.interficies;

namespace brinoria.listados.Clases
{
    public partial class Listados : IListados
    {
        #region Eventos
        public partial class ColoresAnalisisResultados
        {
            #region Metodos
            /// <summary>
            /// Reads the stored analysis configuration for _nConfiguracion and applies up to two
            /// conditional colourings to toDtData in place: first the text colour, then the
            /// background colour. Each is skipped when its expression is empty. If nothing is found
            /// or the "configuracion" text is blank, toDtData is returned untouched. A missing XML
            /// element or a non-numeric "AplicarEn" value throws, and the catch then returns the
            /// copy taken on entry instead of the partly coloured table.
            /// </summary>
            private DataTable _AnalizaAnalisis(DataTable toDtOriginal, DataTable toDtData)
            {
                DataTable _Data = toDtData.Copy();
                XElement _xmlAnalizar;
                DataTable _DtConfig = new DataTable();
                string _ExpresionLetra;
                string _ExpresionFondo;
                string _lcExpressionSiCumple;
                string _lcExpressionSiNoCumple;
                int _lnAplicarEnIndex = 0;
                try
                {
                    // Only the first row of the returned configuration is read.
                    if (this._oListado._GetUserAnalisis(ref _DtConfig, _nConfiguracion) && !string.IsNullOrWhiteSpace(_DtConfig.Rows[0]["configuracion"].ToString()))
                    {
                        _xmlAnalizar = XElement.Parse(_DtConfig.Rows[0]["configuracion"].ToString()).Element("Analizar");
                        _ExpresionLetra = _xmlAnalizar.Element("ExpresionLetra").Value.ToString();
                        _ExpresionFondo = _xmlAnalizar.Element("ExpresionFondo").Value.ToString();
                        if (!string.IsNullOrEmpty(_ExpresionLetra))
                        {
                            _lcExpressionSiCumple = _xmlAnalizar.Element("ExpresionLetraSiCumple").Value.ToString();
                            _lcExpressionSiNoCumple = _xmlAnalizar.Element("ExpresionLetraSiNoCumple").Value.ToString();
                            // This is a 1-based display position, not a DataTable index:
                            // _ObtenerNombreColumnaByPos turns it into a column code, and 0 means
                            // every column.
                            _lnAplicarEnIndex = Convert.ToInt32(_xmlAnalizar.Element("ExpresionLetraAplicarEn").Value);
                            this._EjecutaExpression(toDtOriginal, toDtData, _ExpresionLetra, "_forecolor", _lcExpressionSiCumple, _lcExpressionSiNoCumple, _lnAplicarEnIndex);
                        }
                        if (!string.IsNullOrEmpty(_ExpresionFondo))
                        {
                            _lcExpressionSiCumple = _xmlAnalizar.Element("ExpresionFondoSiCumple").Value.ToString();
                            _lcExpressionSiNoCumple = _xmlAnalizar.Element("ExpresionFondoSiNoCumple").Value.ToString();
                            _lnAplicarEnIndex = Convert.ToInt32(_xmlAnalizar.Element("ExpresionFondoAplicarEn").Value);
                            this._EjecutaExpression(toDtOriginal, toDtData, _ExpresionFondo, "_backcolor", _lcExpressionSiCumple, _lcExpressionSiNoCumple, _lnAplicarEnIndex);
                        }
                    }
                }
                catch { toDtData = _Data; }
                return toDtData;
            }
            /// <summary>
            /// Maps a 1-based position to a column code, counting only columns that were added or
            /// are listed in _ReportColumns, ordered by _Posicion. For example, with visible codes
            /// A, B, C, index 2 is decremented to 1 and gives "B". Index 0, a negative index, or
            /// index 4 gives "", which _EstableceColor treats as "colour every column".
            /// </summary>
            private string _ObtenerNombreColumnaByPos(int tnIndex)
            {
                string lcRetorno = "";
                string[] laColumnas = this._oListado._Columns.Where(loCol => loCol._ColumnAdded || this._oListado._ReportColumns.Contains(loCol._Codigo)).OrderBy(loCol => loCol._Posicion).Select(loCol => loCol._Codigo).ToArray();
                if (tnIndex >= 0)
                {
                    tnIndex--;
                    lcRetorno = tnIndex >= 0 && laColumnas.Length > tnIndex ? laColumnas[tnIndex] : "";
                }
                return lcRetorno;
            }
            /// <summary>
            /// Colours every row of toDtData with either tcColorCumple or tcColorNoCumple,
            /// depending on whether the same-position row of toDtOriginal satisfies the condition.
            /// The condition is written with bracketed column titles, which are first rewritten to
            /// column codes. For example, "[Importe] &gt; 100" becomes "[IMP] &gt; 100" if a column
            /// titled "Importe" has code "IMP". A title with no matching column is left as written.
            /// If _GenerarExpresion fails, no colour is changed.
            /// </summary>
            private void _EjecutaExpression(DataTable toDtOriginal, DataTable toDtData, string lctbAnalizarLetra, string tcTipo, string tcColorCumple, string tcColorNoCumple, int lnIndexColumnaAplicar)
            {
                DataRow[] laRows;
                // The .*? pattern is lazy, so "[A] > [B]" yields one match per bracketed title.
                MatchCollection loMatches = Regex.Matches(lctbAnalizarLetra, "\\[(?<NAME>.*?)\\]");
                if (loMatches.Count > 0)
                {
                    foreach (Match loMatch in loMatches)
                    {
                        // Titles are trimmed before comparison but the bracketed text is not, so
                        // "[ Importe ]" matches nothing. When several columns share a title, the
                        // first one wins.
                        var lcColumn = this._oListado._Columns.Where(loCol => loCol._Titulo.Trim() == loMatch.Groups["NAME"].Value).Select(loCol => loCol._Codigo).FirstOrDefault();
                        if (!string.IsNullOrEmpty(lcColumn))
                        {
                            // Only the bracketed title is replaced, as literal text.
                            lctbAnalizarLetra = lctbAnalizarLetra.Replace(loMatch.Value, "[" + lcColumn + "]");
                        }
                    }
                }
                brinoria.objetos.gridViewList.ewExpression _Expression = new brinoria.objetos.gridViewList.ewExpression();
                string lcExpression;
                if (_Expression._GenerarExpresion(toDtOriginal, lctbAnalizarLetra, out lcExpression))
                {
                    // The column is resolved before the loop, so every row is coloured in the same
                    // column, or in all columns when the result is "".
                    string _ColumnaAplicar = _ObtenerNombreColumnaByPos(lnIndexColumnaAplicar);
                    laRows = toDtOriginal.Select(lcExpression);
                    // If no row satisfies the condition, every row is given the "does not satisfy"
                    // colour.
                    if (laRows != null)
                    {
                        List<int> _Index = new List<int>();
                        // Colour names are converted to a Color and then to the RGB string format
                        // stored in the colour columns.
                        string _ForeColorCumple = FUNCTIONS.Color_To_Rgb(FUNCTIONS.Name_To_Color(tcColorCumple));
                        string _ForeColorNoCumple = FUNCTIONS.Color_To_Rgb(FUNCTIONS.Name_To_Color(tcColorNoCumple));
                        // Matching rows are recorded by their position in toDtOriginal, and those
                        // positions are then used as row indexes into toDtData.
                        foreach (DataRow _Row in laRows) _Index.Add(toDtOriginal.Rows.IndexOf(_Row));
                        for (int lnRow = 0; lnRow < toDtData.Rows.Count; lnRow++)
                        {
                            string lcColorAplicar = _Index.Contains(lnRow) ? _ForeColorCumple : _ForeColorNoCumple;
                            _EstableceColor(toDtData, lnRow, tcTipo, lcColorAplicar, _ColumnaAplicar);
                        }
                    }
                }
            }
            /// <summary>
            /// Writes one colour string into row tnIndex. With no column given, it writes to the
            /// tcTipo-suffixed partner of every column in _Resultados; otherwise it writes only to
            /// lcColumnAplicar's partner. Those partner columns must already exist, as created by
            /// _InicializaDataTable, or the indexer throws.
            /// </summary>
            private void _EstableceColor(DataTable toDtData, int tnIndex, string tcTipo, string tcColor, string lcColumnAplicar = "")
            {
                if (string.IsNullOrEmpty(lcColumnAplicar))
                {
                    foreach (DataColumn loCol in this._oListado._Resultados.Columns)
                    {
                        string _Name = loCol.ColumnName;
                        toDtData.Rows[tnIndex][_Name + tcTipo] = tcColor;
                    }
                }
                else
                {
                    toDtData.Rows[tnIndex][lcColumnAplicar + tcTipo] = tcColor;
                }
            }
            /// <summary>
            /// Applies colours defined on individual columns. A column with _ColorsChanged gets its
            /// text and background colours on every row. Then each value definition whose colour
            /// changed recolours the text of rows where the column equals that value. Because this
            /// second step runs later, it overrides the column-wide text colour on those rows. Any
            /// exception returns the copy taken on entry.
            /// </summary>
            private DataTable _AnalizaColumnasPersonalizadas(List<ColumnDefinition> toList, DataTable toDtData)
            {
                DataTable _Data = toDtData.Copy();
                try
                {
                    foreach (ColumnDefinition _Col in toList)
                    {
                        if (_Col._ColorsChanged)
                        {
                            string _BackColor = FUNCTIONS.Color_To_Rgb(_Col._ColorFondo);
                            string _ForeColor = FUNCTIONS.Color_To_Rgb(_Col._ColorLetra);
                            foreach (DataRow _Row in toDtData.Rows)
                            {
                                _Row[_Col._Codigo + "_forecolor"] = _ForeColor;
                                _Row[_Col._Codigo + "_backcolor"] = _BackColor;
                            }
                        }
                        foreach (DefinicionValor _Item in _Col._DefinicionValores._Values.Where(f => f._ColorChanged()))
                        {
                            // Single quotes in the value are doubled so the DataTable filter stays
                            // well-formed; for example, O'Neil becomes 'O''Neil'. A null value
                            // becomes an empty string. Unlike the other analyses, this filter runs
                            // on toDtData itself.
                            string _Expression = String.Format("{0} = '{1}' ", _Col._Codigo, (Convert.ToString(_Item._Value) ?? "").Replace("'", "''"));
                            string _ForeColor = FUNCTIONS.Color_To_Rgb(_Item._Color);
                            DataRow[] _Rows = toDtData.Select(_Expression);
                            if (_Rows.Count() > 0)
                            {
                                foreach (DataRow _Row in _Rows)
                                    _Row[_Col._Codigo + "_forecolor"] = _ForeColor;
                            }
                        }
                    }
                }
                catch { toDtData = _Data; }
                return toDtData;
            }
            /// <summary>
            /// Each key of AnalisisResultados is a DataTable filter run against toDtOriginal. Its
            /// value maps parameter names to colours, which are applied to every _Resultados column
            /// of each matching row, found in toDtData at the same position. Parameter names are
            /// trimmed and lowercased, so "ForeColor " counts as "forecolor". Other names are
            /// ignored. A value that is not a Color makes the cast throw, and the whole method then
            /// returns the copy taken on entry, dropping earlier entries too.
            /// </summary>
            private DataTable _AnalizaAnalisisResultados(DataTable toDtOriginal, DataTable toDtData)
            {
                DataTable _Data = toDtData.Copy();
                try
                {
                    foreach (KeyValuePair<string, Dictionary<string, object>> _Analisis in this._oListado.AnalisisResultados)
                    {
                        DataRow[] _Rows = toDtOriginal.Select(_Analisis.Key);
                        if (_Rows.Count() > 0)
                        {
                            foreach (DataRow _Row in _Rows)
                            {
                                foreach (DataColumn _Colum in this._oListado._Resultados.Columns)
                                {
                                    // The position is recomputed for every column, although it
                                    // depends only on the row.
                                    int _Index = toDtOriginal.Rows.IndexOf(_Row);
                                    foreach (KeyValuePair<string, object> _Params in _Analisis.Value)
                                    {
                                        switch (_Params.Key.Trim().ToLower())
                                        {
                                            case "forecolor":
                                                toDtData.Rows[_Index][_Colum.ColumnName + "_forecolor"] = FUNCTIONS.Color_To_Rgb((Color)_Params.Value);
                                                break;
                                            case "backcolor":
                                                toDtData.Rows[_Index][_Colum.ColumnName + "_backcolor"] = FUNCTIONS.Color_To_Rgb((Color)_Params.Value);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch { toDtData = _Data; }
                return toDtData;
            }
            /// <summary>
            /// Returns a copy of toData extended with two string columns per original column, and
            /// leaves toData unchanged. For example, "Importe" gains "Importe_forecolor" and
            /// "Importe_backcolor". Their default values fill existing rows as well as new ones, so
            /// every cell starts with a colour even if no analysis touches it.
            /// </summary>
            private DataTable _InicializaDataTable(DataTable toData, string lcForeColorDefault, string lcBackColorDefault)
            {
                DataTable _Data = toData.Copy();
                DataColumn _Column;
                foreach (DataColumn loCol in toData.Columns)
                {
                    _Column = new DataColumn(loCol.ColumnName + "_forecolor", typeof(string));
                    _Column.DefaultValue = lcForeColorDefault;
                    _Data.Columns.Add(_Column);
                    _Column = new DataColumn(loCol.ColumnName + "_backcolor", typeof(string));
                    _Column.DefaultValue = lcBackColorDefault;
                    _Data.Columns.Add(_Column);
                }
                return _Data;
            }
            #endregion Metodos
            #region Constructores
            /// <summary>
            /// Stores the owning listing and takes the configuration ID from its selected
            /// configuration, or 0 when none is selected. _AnalizaAnalisis later uses this ID to
            /// look up the analysis settings.
            /// </summary>
            public ColoresAnalisisResultados(Listados toListado)
            {
                this._oListado = toListado;
                // Convert.ToInt32 throws if the "ID" field holds text that is not a number.
                this._nConfiguracion = (this._oListado._SelectedConfig != null ? Convert.ToInt32(this._oListado._SelectedConfig["ID"]) : 0);
            }
            #endregion Constructores
        }
        #endregion Eventos

        #region "Enumeracions"

        /// <summary>
        /// Members are numbered implicitly from 0, so inserting a member before the last changes
        /// the integer value of every member after it.
        /// </summary>
        public enum _TipoListado : int
        {
            Compras,
            Ventas,
            Contabilidad,
            Personalizado
        }

        /// <summary>
        /// Numbering starts at 1, so the default value 0 of this type matches no named member.
        /// </summary>
        public enum _TipoListadoTabla : int
        {
            Listado = 1,
            Proceso = 2,
            Grafica = 3,
            Asistente = 4
        }

        /// <summary>
        /// Implicit numbering from 0, with Point as the default value.
        /// </summary>
        public enum TipoGrafica : int
        {
            Point,
            Line,
            Bar,
            Area,
            Column,
            Cylinder,
            Pie
        }

        /// <summary>
        /// The first six members take 0 to 5 implicitly, and the rest carry explicit values,
        /// leaving 6, 8 and 11 to 13 unused. Changing any of these changes the integer each name
        /// converts to.
        /// </summary>
        public enum ExportType : int
        {
            xml,
            pdf,
            html,
            rtf,
            xls,
            txt,
            csv = 7,
            bmp = 9,
            data = 10,
            xlsx = 14
        }

        /// <summary>
        /// Numbered implicitly from 0 in declaration order, so new members belong at the end to
        /// keep existing values unchanged.
        /// </summary>
        public enum Pantalla : int
        {
            AlbaVen,
            Pediven,
            Clientes,
            Articulo,
            Vendedor,
            Factuven,
            AlbaTras,
            AlbaRegu,
            Regulari,
            SolicitudMaterial,
            Ticket,
            Reposicion,
            Retiro,
            Serie,
            Vale,
            CobrosVarios,
            PagosVarios,
            CobrosPrevision,
            EntregasAlbaranes,
            EntregasPedidos,
            CobrosCaja,
            PreciosArticulo,
            Presupuestos,
            Depositos,
            DepoCom,
            Pedicom,
            Proveedores,
            AlbaCom,
            FactuCom,
            Propuestas,
            ClientePotencial,
            Asientos,
            Cuentas,
            Nivel1,
            Nivel2,
            Nivel3,
            Nivel4,
            StockInicial,
            Predefinidos,
            Programables,
            Envioetis,
            PrevisionCobro,
            Familia,
            Produccion,
            Transformacion,
            Entidad,
            LimiteDeCredito,
            RemesaCobro,
            RemesaPago,
            Modelo,
            Incidencia,
            PartesCoste,
            TipoCoste,
            Seccion,
            Operacion,
            PagareCobro,
            PagarePago,
            PrevisionPago,
            Banco,
            Conciliacion,
            Mandatos,
            SII,
            FrmLotesArticulo,
            PlantillasDocumentos,
            PlantillasDocumentosGenerados,
            PlantillasDocumentosAvisosIncidencias,
            Comunicaciones,
            // Written from its caller in 062 (RGPDListadoBase).
            Manejador
        }

        /// <summary>
        /// Three configuration kinds numbered 0 to 2.
        /// </summary>
        public enum TiposConfiguraciones : int
        {
            Buscar,
            Mostrar,
            Analizar
        }

        /// <summary>
        /// Aggregate operations, numbered 0 to 4 in the order shown.
        /// </summary>
        public enum _Operacion_Calculo : int { Max, Min, Avg, Count, Suma }

        #endregion "Enumeracions"

        #region "Filtrado y ordenación"
        /// <summary>
        /// Filter kinds for text fields. Numbering is implicit, so the value of each member depends
        /// on its place in this list.
        /// </summary>
        public enum _Tipo_Filtro_String
        {
            Numero,
            Letra,
            Cliente,
            CuentaCliente,
            FuturoCliente,
            Vendedor,
            Almacen,
            Ruta,
            FPago,
            Operario,
            Articulo,
            Talla,
            Color,
            Marca,
            Familia,
            Caja,
            Obra,
            Subfamilia,
            CodigoPostal,
            Agencia,
            FCobro,
            Usuario,
            Proveedor,
            Tarifa,
            Lote,
            SerieDocumento,
            Albaran,
            Factura,
            FacturaCompra,
            FacturaAutorepercutida,
            TipoRegularizacion,
            TipoFacturacion,
            SerieArticulo,
            Arqueo,
            Canal,
            Banco,
            Actividad,
            ConceptoCuota,
            Cuenta,
            TipoIVA,
            Nivel1,
            Nivel2,
            Nivel3,
            Nivel4,
            PlanAnalitico,
            AnaliticaNivel1,
            AnaliticaNivel2,
            CodigoAnalitico,
            AsientoPredefinido,
            TipoPeriodo,
            Asiento,
            NotaAsiento,
            TipoOperacionIVA,
            ContadorOrdenSoportado,
            PresupuestoContable,
            ConceptoConciliacionBancaria,
            ConceptoSuplidos,
            NivelVariable,
            Meses,
            Referencia,
            Pais,
            ConceptoGastoIngreso,
            CategoriaLote,
            TipoCredito,
            ConceptoIrpf,
            TipoRetencion,
            GrupoContribuyente,
            Motivo,
            Causa,
            Solucion,
            Pedido,
            Seccion,
            TipoCost,
            TipoOperacion,
            OperacionFab,
            ParteCoste,
            AlbaranProduccion,
            AlbaranTransformacion,
            TipoPagare,
            Pagare,
            Modelo,
            Sucursales,
            Configuraciones,
            TipoDato,
            Titulo,
            TipoVehiculo,
            TipoBien,
            TipoOperacionAsientos,
            Contrapar,
            Guia,
            PlantillasDocumentos,
            Terminal,
            // Written from their callers in 024 (Negocio/Listados (EstadoDocumentos, VerificacionRegistros*))
            ContPago,
            Desde_Hasta,
            Etiqueta,
            Ltrim
        }

        /// <summary>
        /// Filter kinds for numeric fields, numbered implicitly from 0.
        /// </summary>
        public enum _Tipo_Filtro_Decimal { Unidades, Peso, Cajas, Coste, Precio, Importe, Dto1, Dto2, Arqueo, Asiento, Periodo, PeriodoRetencion, Unidad }
        /// <summary>
        /// Filter kinds for date fields, numbered implicitly from 0.
        /// </summary>
        public enum _Tipo_Filtro_Fecha { Ejercicio, Fecha, Entrega, FechaFac, Vencim, Caducidad, FechaFinal }

        /// <summary>
        /// None is last, so it is not the default value of this type; default(_TipoAgrupacion) is
        /// Agrupado.
        /// </summary>
        public enum _TipoAgrupacion
        {
            Agrupado,
            Desglosado,
            None
        }
        /// <summary>
        /// As with grouping, None is last and the default value is And.
        /// </summary>
        public enum _Operador_Condicional
        {
            And,
            Or,
            None
        }

        /// <summary>
        /// The default value is SinCabecera.
        /// </summary>
        public enum _TipoCabecera { SinCabecera, Original, UnaLinea }

        #endregion "Filtrado y ordenación"
    }
}
