/*
 * Validates the selected rows of a book, builds a DataTable of its printable columns for printing
 * or Excel export, and opens the accounting, customer, supplier and invoice screens that belong to
 * a row. Each validator here walks the `_Filas` rows that are selected and whose `_Territorio`
 * equals `_TerritorioGeneracion`. For every failing row it adds a `RespuestaFacturaBase` with an
 * error text and clears `_Seleccion`, so the other validators, which filter on `_Seleccion`, skip
 * that row. `_ToDataTable` reads row values by reflection, using the column definitions in
 * `_Columnas`. The navigation handlers work on the company held in the `wc_empresa` global
 * variable.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.DataAccess;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.cliente;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.reports;
using System.Diagnostics.CodeAnalysis;
using brinoria.formul;
using brinoria.docscompra;
using brinoria.docsven;

namespace CallaBex.S50.Modelos
{
    /// <summary>
    /// Respuesta base de un libro generico
    /// </summary>
    public partial class LibroBase : ILibro, IDisposable
    {
        #region Métodos privados

        /// <summary>
        /// Valida el codigo del país
        /// </summary>        
        private List<IRespuestaFactura> ValidarLetraPais(List<IRespuestaFactura> tlstRespuestasNif)
        {
            // A new list is built on each call, so the caller gets only the country errors found
            // in this pass, not those already collected for the NIF.
            List<IRespuestaFactura> lstRespuestas = new List<IRespuestaFactura>();
            // `ToList` copies the filtered rows before `ForEach`, because `LetraPaisValido` clears
            // `_Seleccion` on failing rows, and that is the very property the filter reads.
            _Filas.Where(f => f._Seleccion && f._Territorio == _TerritorioGeneracion).ToList().ForEach(f => LetraPaisValido(f, ref lstRespuestas, tlstRespuestasNif));
            return lstRespuestas;
        }

        /// <summary>
        /// Valida si contenido en el codigo del país es válido
        /// </summary>        
        /// <remarks>
        /// El codigo del país no debe contener números
        /// </remarks>
        private bool LetraPaisValido(ILibroFila toLibroFila, ref List<IRespuestaFactura> loRespuesta, List<IRespuestaFactura> tlstRespuestasNif)
        {
            // Rows whose invoice already has an answer in the NIF results are skipped, so one
            // invoice never gets a NIF error and a country error at the same time.
            List<IRespuestaFactura> lstExistente = tlstRespuestasNif.AsEnumerable().Where(lst => lst._IdentificacionFactura == toLibroFila._IdentificacionFactura).ToList();
            if (lstExistente != null && lstExistente.Count > 0)
                return true;

            bool lbValido = true;

            // The row is cast to `IDatosIVA` to reach `_LetraPais`, so every row passed in must
            // implement that interface or the cast throws.
            string lcLetraPais = ((IDatosIVA)toLibroFila)._LetraPais.Trim();
            // An empty or blank country code is not checked and adds no error.
            if (!string.IsNullOrWhiteSpace(lcLetraPais))
            {
                // An error is recorded only when the helper rejects the trimmed code. The message
                // below tells the user the code is a number.
                if (!FUNCTIONS._ValidateCadenaSinNumeros(lcLetraPais))
                {
                    var lcCuenta = string.Empty;
                    RespuestaFacturaBase loRespuestaFactura = new RespuestaFacturaBase();
                    loRespuestaFactura._Libro = this;
                    // If the issue date is not a `DateTime` (for example an empty nullable), the
                    // answer is stamped with the current time instead.
                    loRespuestaFactura._FechaExpedicion = ((object)toLibroFila._FechaExpedicion is DateTime) ? Convert.ToDateTime(toLibroFila._FechaExpedicion) : DateTime.Now;
                    loRespuestaFactura._Factura = toLibroFila._Factura;

                    // The message names the account as "cliente" when `_EsCliente` accepts the
                    // row's code, and as "proveedor" otherwise.
                    lcCuenta = CONTABILIDAD._EsCliente(toLibroFila._Codigo) ? "cliente" : "proveedor";
                    loRespuestaFactura._Error._Descripcion = $"El país del {lcCuenta} de la factura {toLibroFila._Factura.Trim()} tiene por sigla {lcLetraPais} y no puede ser un número. Revise la codificación del país.";
                    loRespuesta.Add(loRespuestaFactura);
                    // Unselecting the failing row keeps it out of the later validations and of the
                    // rows still marked for sending.
                    toLibroFila._Seleccion = false;
                }
            }

            return lbValido;
        }

        /// <summary>
        /// Obtiene el código del tipo de IVA configurado en la tipificación de operaciones
        /// de Sage 50
        /// </summary>
        /// <returns>Devuelve el código del tipo de IVA o vacío si no se encuentra</returns>
        private string TipoConfIvaConfiguradoModelos(string tcTipoIva, string tcTipoModelo)
        {
            // Returns an empty string when no row of `_dtModTipo` matches.
            string lcTipoConf = "";
            // The stored `tipo_iva` and `modelo` values are trimmed before comparing, but the
            // parameters are not, so callers must pass them already trimmed. With several matches,
            // the first one in table order wins.
            DataRow loRegistroTipos =
                 _dtModTipo.AsEnumerable().Where(l => Convert.ToString(l.Field<string>("tipo_iva")).Trim() == tcTipoIva &&
                     Convert.ToString(l.Field<string>("modelo")).Trim() == tcTipoModelo).FirstOrDefault();

            if (loRegistroTipos != null)
                lcTipoConf = Convert.ToString(loRegistroTipos["tipo"]).Trim();

            return lcTipoConf;
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Pre-send validation is delegated to `_ValidarXML`, and its list of answers is returned
        /// unchanged.
        /// </summary>
        public List<IRespuestaFactura> _ValidarEnvio()
        {
            return _ValidarXML();
        }

        /// <summary>
        /// Obtiene un datatable para la impresión y/o exportación a excel
        /// </summary>
        /// <param name="toAction">Tipo de acción sobre el datatable</param>
        /// <returns>Datatable resultante para impresión y/o exportación a excel</returns>
        public virtual DataTable _ToDataTable(Report.ReportAction toAction)
        {
            // When `_Columnas` is empty, this table is returned with no columns and no rows.
            DataTable loDt = new DataTable();

            // Both Excel actions count as an export. They take the `_Titulo` captions and keep the
            // four status columns apart, while every other action uses `_TituloImpresion` and
            // merges them.
            bool lbExcel = toAction == Report.ReportAction.ExportToExcel || toAction == Report.ReportAction.ImprimirExportarExcel;
            if (_Columnas.Count > 0)
            {
                DataColumn loDc;
                // Black is the default text colour for every companion "_forecolor" column. Rows
                // later overwrite it with their own `_Color` when the property is found.
                var lcForeColor = FUNCTIONS.Color_To_Rgb(Color.Black);
                var loMascara = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));

                // The properties are taken from the first row's runtime type and reused for all
                // rows, so all rows are expected to share that type.
                List<System.Reflection.PropertyInfo> llstPropertys = _Filas.Count > 0 ? _Filas.First().GetType().GetProperties().ToList() : new List<System.Reflection.PropertyInfo>();
                // One empty row is added per book row before any column exists, so `loDt.Rows[i]`
                // lines up with `_Filas[i]` in the value loop below.
                _Filas.ToList().ForEach(f =>
                {
                    loDt.Rows.Add(loDt.NewRow());
                });
                // A column is included when it is printable (_ColumnaImprimible), for printing and
                // for the spreadsheet export alike.
                foreach (ILibroColumnaDef lcDef in _Columnas.Where(lc => lc._ColumnaImprimible).ToList())
                {
                    // Custom columns name their property in `_PropiedadNombrePersonalizado`. The
                    // rest use the code of the `CamposModelos` value.
                    string lcPropertyName = (lcDef._Propiedad == CamposModelos.Personalizado) ? lcDef._PropiedadNombrePersonalizado.Trim() : lcDef._Propiedad.__Codigo();
                    System.Reflection.PropertyInfo loPropInfo = llstPropertys.Where(p => p.Name == lcPropertyName).FirstOrDefault();
                    // Underscores become "c" in the column name, so property `_Estado` yields
                    // column `cEstado`. That is the name the merge step below looks for.
                    lcPropertyName = lcPropertyName.Replace("_", "c");
                    loDc = new DataColumn();
                    loDc.ColumnName = lcPropertyName;
                    loDc.Caption = lbExcel ? lcDef._Titulo : lcDef._TituloImpresion;

                    // Only numeric and integer columns get a typed DataType, and numeric ones also
                    // carry the total mask under "Mascara". Every other type keeps the DataColumn
                    // default type.
                    switch (lcDef._Tipo)
                    {
                        case TipoColumnaModelos.Numerica:
                            loDc.DataType = typeof(decimal);
                            loDc.ExtendedProperties.Add("Mascara", loMascara._Mascara_Net);
                            break;
                        case TipoColumnaModelos.Entero:
                            loDc.DataType = typeof(int);
                            break;
                    }

                    loDt.Columns.Add(loDc);
                    // Each data column is followed by a "<name>_forecolor" string column that
                    // holds the RGB text colour for that cell.
                    loDc = new DataColumn($"{lcPropertyName}_forecolor", typeof(string));
                    loDc.DefaultValue = lcForeColor;
                    loDt.Columns.Add(loDc);

                    // When no property matches the name, the column stays with empty values and
                    // only the default colour is filled in.
                    if (loPropInfo != null)
                    {
                        for (int i = 0; i < _Filas.Count; i++)
                        {
                            object loPropValue = loPropInfo.GetValue(_Filas[i], null);
                            switch (lcDef._Tipo)
                            {
                                case TipoColumnaModelos.Combo:
                                    // Combo values are stored as the display text that
                                    // `_GetValueCombo` finds in the column's possible values, or
                                    // as an empty string when no text is found.
                                    loDt.Rows[i][lcPropertyName] = _GetValueCombo(lcDef, loPropValue);
                                    break;
                                case TipoColumnaModelos.Date:
                                    // Dates are stored as short-date text, and anything that is
                                    // not a `DateTime` becomes an empty string.
                                    loDt.Rows[i][lcPropertyName] = (loPropValue is DateTime) ? ((DateTime)loPropValue).ToShortDateString() : string.Empty;
                                    break;
                                default:
                                    loDt.Rows[i][lcPropertyName] = loPropValue;
                                    break;
                            }
                            loDt.Rows[i][$"{lcPropertyName}_forecolor"] = FUNCTIONS.Color_To_Rgb(_Filas[i]._Color);
                        }
                    }
                }

                // For printing, the status-like columns are folded into one: `cEstado` gets the
                // joined caption, and the joined values are written into the first column (index
                // 0) of each row. After that, the three extra columns and their colour columns are
                // dropped.
                if (!lbExcel)
                {
                    // Example: captions "Estado" and "Tipo" (`cEstado`, `cTipoEnvio`) give "
                    // Estado\ Tipo".
                    loDt.Columns["cEstado"].Caption = sumaCaptions(loDt.Columns);
                    foreach (DataRow loRow in loDt.Rows)
                    {
                        loRow[0] = sumaCamposRow(loRow, loDt.Columns);
                    }
                    if (loDt.Columns.Contains("cTipoEnvio"))
                    {
                        loDt.Columns.Remove("cTipoEnvio");
                    }
                    if (loDt.Columns.Contains("cEstadoAEAT"))
                    {
                        loDt.Columns.Remove("cEstadoAEAT");
                    }
                    if (loDt.Columns.Contains("cProximoEnvio"))
                    {
                        loDt.Columns.Remove("cProximoEnvio");
                    }
                    if (loDt.Columns.Contains("cTipoEnvio_forecolor"))
                    {
                        loDt.Columns.Remove("cTipoEnvio_forecolor");
                    }
                    if (loDt.Columns.Contains("cEstadoAEAT_forecolor"))
                    {
                        loDt.Columns.Remove("cEstadoAEAT_forecolor");
                    }
                    if (loDt.Columns.Contains("cProximoEnvio_forecolor"))
                    {
                        loDt.Columns.Remove("cProximoEnvio_forecolor");
                    }
                }
            }

            return loDt;
        }

        /// <summary>
        /// Método que recorre las columnas unificadas en columna para crear la nueva cabecera
        /// </summary>
        /// <param name="columnas">Columnas del dataTable</param>
        /// <returns>
        /// Devuelve un string con la unificación de las columnas que hay que unificar.
        /// </returns>
        private string sumaCaptions(DataColumnCollection columnas)
        {
            // Appends the caption of each present column in a fixed order: `cEstado`,
            // `cTipoEnvio`, `cEstadoAEAT`, `cProximoEnvio`. Each one after the first is preceded
            // by a backslash, and every one by a space.
            string cResult = "";
            int cont = 0;
            if (columnas.Contains("cEstado"))
            {
                cResult += " " + columnas["cEstado"].Caption;
                cont += 1;
            }
            if (columnas.Contains("cTipoEnvio"))
            {
                // `cont` counts the captions already added, so the separator is skipped only
                // before the first caption present, even when `cEstado` is absent.
                cResult += (cont > 0 ? "\\ " : " ") + columnas["cTipoEnvio"].Caption;
                cont += 1;
            }
            if (columnas.Contains("cEstadoAEAT"))
            {
                cResult += (cont > 0 ? "\\ " : " ") + columnas["cEstadoAEAT"].Caption;
                cont += 1;
            }
            if (columnas.Contains("cProximoEnvio"))
            {
                cResult += (cont > 0 ? "\\ " : " ") + columnas["cProximoEnvio"].Caption;
                cont += 1;
            }
            return cResult;
        }

        /// <summary>
        /// Método que concatena los campos por fila para pasarlos a la nueva columna creada.
        /// </summary>
        /// <param name="loRow"> Fila a concatenar</param>
        /// <param name="columnas">Columnas del dataTable</param>
        /// <returns>Devuelve un string con la concatenación del texto de los camos para pasarlo a la columna creada.</returns>
        private string sumaCamposRow(DataRow loRow, DataColumnCollection columnas)
        {
            // Builds the row text in the same column order as `sumaCaptions`, so the merged values
            // line up with the merged caption. For example, values "A" and "B" give " A\ B".
            string cResult = "";
            int cont = 0;
            if (columnas.Contains("cEstado"))
            {
                // `string.Format` writes a `DBNull` cell as an empty string, so a missing value
                // leaves only the space.
                cResult += string.Format(" {0}", loRow["cEstado"]);
                cont += 1;
            }
            if (columnas.Contains("cTipoEnvio"))
            {
                cResult += ((cont > 0 ? "\\" : "") + string.Format(" {0}", loRow["cTipoEnvio"]));
                cont += 1;
            }
            if (columnas.Contains("cEstadoAEAT"))
            {
                cResult += ((cont > 0 ? "\\" : "") + string.Format(" {0}", loRow["cEstadoAEAT"]));
                cont += 1;
            }
            if (columnas.Contains("cProximoEnvio"))
            {
                cResult += ((cont > 0 ? "\\" : "") + string.Format(" {0}", loRow["cProximoEnvio"]));
                cont += 1;
            }
            return cResult;
        }

        private string _GetValueCombo(ILibroColumnaDef toLibroCol, object toValue)
        {
            string lcValue = "";
            // The possible values are stored as an untyped object. Only three exact dictionary
            // types are recognised, and any other type leaves the result empty.
            var loGetValueCombo = toLibroCol._PosiblesValores._Key;
            try
            {
                // Exact type comparison is used, so a subclass of these dictionaries does not
                // match.
                if (loGetValueCombo.GetType() == typeof(Dictionary<string, string>))
                {
                    Dictionary<string, string> dic = (Dictionary<string, string>)toLibroCol._PosiblesValores._Key;
                    // String-keyed maps look up `Convert.ToString` of the value. A key that is
                    // missing leaves the result empty.
                    if (dic.ContainsKey(Convert.ToString(toValue)))
                        lcValue = dic[Convert.ToString(toValue)];
                }
                else if (loGetValueCombo.GetType() == typeof(Dictionary<int, string>))
                {
                    Dictionary<int, string> dic = (Dictionary<int, string>)toLibroCol._PosiblesValores._Key;
                    // Int-keyed maps convert the value with `Convert.ToInt32`. A value that cannot
                    // convert throws, and the empty catch below turns that into an empty result.
                    if (dic.ContainsKey(Convert.ToInt32(toValue)))
                        lcValue = dic[Convert.ToInt32(toValue)];
                }
                else if (loGetValueCombo.GetType() == typeof(Dictionary<object, string>))
                {
                    Dictionary<object, string> dic = (Dictionary<object, string>)toLibroCol._PosiblesValores._Key;
                    // Object-keyed maps first try the value as a key. An int not found as a key is
                    // then taken as a position in enumeration order. For example, value 2 with
                    // three entries returns the third entry's text.
                    if (dic.ContainsKey(toValue))
                        lcValue = dic[toValue];
                    else if (toValue is int && dic.Count > Convert.ToInt32(toValue))
                        lcValue = dic.ElementAt(Convert.ToInt32(toValue)).Value;
                }
            }
            catch (Exception)
            {
            }
            // Any exception during lookup or conversion is swallowed, so this always returns a
            // string, empty when nothing was found.
            return lcValue;
        }

        /// <summary>
        /// Borra la respuesta
        /// </summary>
        /// <param name="toRespuesta"></param>
        /// <returns>Si el borrado de la respuesta es correcto</returns>
        public bool _BorrarEstado(IRespuestaFactura toRespuesta)
        {
            // A null answer returns false without setting `_cMensaje_Error`.
            if (toRespuesta == null)
                return false;

            StringBuilder lcConsulta = new StringBuilder();
            // `_DatosBorrarEstado` fills the builder with the statement text, and
            // `EjecutarConsulta` then runs it through the data access object.
            _DatosBorrarEstado(toRespuesta, ref lcConsulta);
            bool lbOk = EjecutarConsulta(lcConsulta);
            // `_cMensaje_Error` is set only on failure and is not cleared on success, so an older
            // message can remain after a later successful delete.
            if (!lbOk)
                _cMensaje_Error = "Error al borrar el estado.";

            return lbOk;
        }

        private bool ExcluirFila(ILibroFila toFila)
        {
            DatosIVABase loFilaenBase = (DatosIVABase)toFila;

            return false;
        }

        private bool Evento_AddFilaExtended(Dictionary<string, object> toDicParams = null)
        {
            // With no subscribers, the row is always accepted.
            if (_AddFilaExtended != null)
            {
                if (toDicParams == null)
                    toDicParams = new Dictionary<string, object>();
                // `_Return` starts as true, so a handler must set it to false to veto the row. A
                // handler can also add or read entries in `_Parameters`.
                EventoArgs loArgs = new EventoArgs { _Parameters = toDicParams, _Return = true };
                try
                {
                    _AddFilaExtended(this, loArgs);
                }
                catch (Exception ex)
                {
                    // An exception thrown by a handler is logged and not rethrown. Whatever
                    // `_Return` value the arguments hold at that point still decides the result.
                    DB.Registrar_Error(ex); //De cara a evitar que se caiga el evento el control de errores lo hace el propio componente
                }
                if (!loArgs._Return)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Comprueba si la operación es IVA Europeo o no
        /// </summary>
        /// <param name="tnOperacion">Código de la operación</param>
        /// <returns>Si la operación es IVA Europeo</returns>
        private bool OperacionIVAEuropeo(int tnOperacion)
        {
            // True only for operation codes 32, 33, 34 and 35. Any other value, including zero,
            // returns false.
            List<int> lstIvaEuropeo = new List<int>() { 32, 33, 34, 35 };
            return lstIvaEuropeo.Contains(tnOperacion);
        }

        /// <summary>
        /// Se comprueba que si el tipo id fiscal de una factura es NIF, entonces
        /// NIF en particular (Libro191202) no sea blanco.
        /// </summary>
        /// <returns></returns>
        private List<IRespuestaFactura> _ValidarNIF()
        {
            List<IRespuestaFactura> lstRespuestas = new List<IRespuestaFactura>();

            // Checks only rows that are selected, in the generation territory, not due as a `Baja`
            // next, with NIF identification, not cash sales, and with a blank trimmed `_NIF`.
            _Filas.Where(f => f._Seleccion && f._Territorio == _TerritorioGeneracion).Where(f => f._ProximoEnvio != TipoEnvioModelos.Baja).Where(loFila => loFila._TipoIdentificacion == TipoIdentificacionFiscal.NIF && !loFila._Contado && string.IsNullOrEmpty(loFila._NIF.Trim())).ToList().ForEach(loFila =>
            {
                var loRespuestaFactura = new RespuestaFacturaBase()
                {
                    _Libro = this,
                    _FechaExpedicion = (object)loFila._FechaExpedicion is DateTime ? Convert.ToDateTime(loFila._FechaExpedicion) : DateTime.Now,
                    _Factura = loFila._Factura
                };
                loRespuestaFactura._Error._Descripcion = "El NIF no puede estar vacio.";
                lstRespuestas.Add(loRespuestaFactura);
                // Unselecting the row keeps it out of the other validations, which filter on
                // `_Seleccion`.
                loFila._Seleccion = false;
            });

            return lstRespuestas;
        }

        /// <summary>
        /// Comprueba que la respuesta no sea de una factura anulada con baja aceptada, por ejemplo.
        /// </summary>
        protected List<IRespuestaFactura> _ValidarEnvioBaja()
        {
            // Rows are flagged when `_SIINoFact` is set, `_SIIEstado` is 1 or 2, and `_SIITeSig`
            // is 4. Each flagged row gets an error and is unselected.
            var llstRespuestasReemvio = new List<IRespuestaFactura>();
            _Filas.Where(f => f._Seleccion && f._Territorio == _TerritorioGeneracion).Where(loFila =>
            {
                // The casts require every selected row in the territory to implement `IDatosIVA`,
                // even rows that will not be flagged.
                if (((IDatosIVA)loFila)._SIINoFact)
                {
                    if (((IDatosIVA)loFila)._SIIEstado == 1 || ((IDatosIVA)loFila)._SIIEstado == 2)
                        return ((IDatosIVA)loFila)._SIITeSig == 4;
                }
                return false;
            }).ToList().ForEach(loFila =>
            {
                RespuestaFacturaBase loRespuestaFactura = new RespuestaFacturaBase();
                loRespuestaFactura._Libro = this;
                loRespuestaFactura._FechaExpedicion = (object)loFila._FechaExpedicion is DateTime ? Convert.ToDateTime(loFila._FechaExpedicion) : DateTime.Now;
                loRespuestaFactura._Factura = loFila._Factura;
                loRespuestaFactura._Error._Descripcion = "No es posible enviar facturas dadas de baja ya aceptadas.";
                llstRespuestasReemvio.Add(loRespuestaFactura);
                loFila._Seleccion = false;
            });
            return llstRespuestasReemvio;
        }

        [ExcludeFromCodeCoverage]
        private bool EjecutarConsulta(StringBuilder tcConsulta)
        {
            // Returns the success flag of the data access layer's `_EjecutarConsulta` as is.
            return _libroBaseDA._EjecutarConsulta(tcConsulta);
        }

        /// <summary>
        /// Carga el asiento seleccionado y lo muestra
        /// </summary>
        private void OnClickNavegarAsiento(ILibroFila toLibroFila)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            // A journal entry number of zero or less means the row has no entry, and a warning is
            // shown instead.
            if (toLibroFila._Asiento > 0)
            {
                // The entry screen is disposed as soon as `_Show` returns, because of the `using`
                // block.
                using (Asientos loNavegador = new Asientos())
                {
                    loNavegador._Load(lcEmpresa, toLibroFila._Asiento);
                    loNavegador._Show();
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido localizar el asiento contable.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void OnClickNavegarFacturaVenta(ILibroFila toLibroFila)
        {
            String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // When the invoice has no sales document, the user is offered the journal entry
            // instead, through `NavegarAsiento`.
            if (!CONTABILIDAD._Existen_Albaranes_factura_Venta(lcEmpresa, toLibroFila._Factura))
            {
                NavegarAsiento(toLibroFila, "No hay documento de factura asociado.");
                return;
            }

            using (PrevisionCobro loForm = new PrevisionCobro())
            {
                loForm._Empresa = lcEmpresa;
                loForm._Factura = toLibroFila._Factura;
                loForm._Show_Factura();
            }
        }

        private void OnClickNavegarFacturaCompra(ILibroFila toLibroFila)
        {
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Purchase invoices are looked up by invoice number together with the supplier code
            // taken from the row's `_Codigo`.
            if (!CONTABILIDAD._Existen_Albaranes_factura_Compra(lcEmpresa, toLibroFila._Factura, toLibroFila._Codigo))
            {
                NavegarAsiento(toLibroFila, "No hay documento de factura de compra asociado.");
                return;
            }

            using (PrevisionPago loForm = new PrevisionPago())
            {
                loForm._Empresa = lcEmpresa;
                loForm._Factura = toLibroFila._Factura;
                loForm._Proveedor = toLibroFila._Codigo;
                loForm._Show_Factura();
            }
        }

        private void OnClickNavegarFactura(ILibroFila toLibroFila)
        {
            // Rows whose `_Codigo` is a customer open the sales invoice, and all others open the
            // purchase invoice.
            var lbEsCliente = CONTABILIDAD._EsCliente(toLibroFila._Codigo);

            if (lbEsCliente)
                OnClickNavegarFacturaVenta(toLibroFila);
            else
                OnClickNavegarFacturaCompra(toLibroFila);
        }

        private void NavegarAsiento(ILibroFila toLibroFila, string tcMensaje)
        {
            // The Yes/No question defaults to the second button (No), so pressing Enter does not
            // open the entry.
            if (FUNCTIONS._MessageBox(tcMensaje + Environment.NewLine + "¿Deseas ver el asiento contable?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes, true, "") == DialogResult.Yes)
            {
                OnClickNavegarAsiento(toLibroFila);
            }
        }

        private void OnClickNavegarCliente(ILibroFila toLibroFila)
        {
            // Codes that are not customers fall back to the generic account screen.
            if (CONTABILIDAD._EsCliente(toLibroFila._Codigo))
            {
                Cliente loForm = new Cliente { _Codigo = toLibroFila._Codigo };
                loForm._Show();
            }
            else
                OnClickNavegarCuenta(toLibroFila);
        }

        private void OnClickNavegarAlbaranesPendientacturar(ILibroFila toLibroFila)
        {
            // Opens the "ALBA_PF" listing with its customer range filter preset to the row's code
            // only, through `_Unico`.
            brinoria.botones.Clases.btListados loBoton = new brinoria.botones.Clases.btListados { _NombreListado = "ALBA_PF" };
            brinoria.listados.Clases.ConfiguradorFiltroVisual loConfigFiltro = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
            loConfigFiltro._Unico = toLibroFila._Codigo;
            loBoton._DefaultValues.Add("txtClienteDesdeHasta", loConfigFiltro);
            loBoton.PerformClick();
        }

        private void OnClickNavegarProveedor(ILibroFila toLibroFila)
        {
            // Codes that are not suppliers fall back to the generic account screen.
            if (CONTABILIDAD._EsProveedor(toLibroFila._Codigo))
            {
                Proveedor loForm = new Proveedor { _Codigo = toLibroFila._Codigo };
                loForm._Show();
            }
            else
                OnClickNavegarCuenta(toLibroFila);
        }

        private void OnClickNavegarCuenta(ILibroFila toLibroFila)
        {
            Cuenta loNavegador = new Cuenta { _Codigo = toLibroFila._Codigo };
            loNavegador._Show();
        }

        private void OnClickNavegarPartidaInventario(ILibroFila toLibroFila)
        {
            IDatosIVA loFila = (IDatosIVA)toLibroFila;
            string lcEmpresa = "";

            lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            brinoria.botones.Clases.btMantes loButton = new brinoria.botones.Clases.btMantes();
            loButton._NombreMante = "PARTINV";
            // The stock item record is opened as a dialog only when both the account and the
            // reference are filled in. Otherwise nothing happens and no message is shown.
            if (!string.IsNullOrWhiteSpace(loFila._CuentaPartinve) && !string.IsNullOrWhiteSpace(loFila._ReferenciaPartinve))
            {
                // The record key is company, account and reference joined by "|".
                loButton._Codigo = $"{lcEmpresa}|{loFila._CuentaPartinve}|{loFila._ReferenciaPartinve}";
                loButton._ShowDialog = true;
                loButton.PerformClick();
            }
        }

        private void OnClickNavegarDatosFacturaRectificativa(ILibroFila toLibroFila)
        {
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (toLibroFila._Asiento > 0)
            {
                using (var loNavegador = new Asientos())
                {
                    loNavegador._Load(lcEmpresa, toLibroFila._Asiento);
                    // `_Numero > 0` is taken as the sign that `_Load` found the entry. Otherwise
                    // nothing is shown.
                    if (loNavegador != null && loNavegador._Numero > 0)
                    {
                        // The corrective invoice data opens read-only when the entry is read-only
                        // or its date falls in a closed month.
                        bool lbReadOnly = loNavegador._Solo_Lectura || FUNCTIONS._Comprovar_Mes_Cerrado(loNavegador._Fecha);
                        loNavegador._DatosAdicionalesFactura._DatosRectificativa._ShowRectificativas(lbReadOnly);
                        // `_DescargarDatos` is called after the dialog closes, before the `using`
                        // block disposes the entry.
                        loNavegador._DescargarDatos();
                    }
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido localizar el asiento contable.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected virtual void OnClickNavegarCamposAdicionales(ILibroFila toLibroFila)
        {
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            if (toLibroFila._Asiento > 0)
            {
                using (var loNavegador = new Asientos())
                {
                    loNavegador._Load(lcEmpresa, toLibroFila._Asiento);
                    if (loNavegador != null && loNavegador._Numero > 0)
                    {
                        bool lbReadOnly = loNavegador._Solo_Lectura || FUNCTIONS._Comprovar_Mes_Cerrado(loNavegador._Fecha);
                        // The entry is saved only when the SII additional fields dialog returns
                        // true. Otherwise any error message from the entry is shown.
                        if (loNavegador._ShowAdicionalesSII(lbReadOnly))
                            loNavegador._Save();
                        else if (!string.IsNullOrWhiteSpace(loNavegador._Mensaje_Error))
                            FUNCTIONS._MessageBox(loNavegador._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        loNavegador._DescargarDatos();
                    }
                }
            }
            else
            {
                FUNCTIONS._MessageBox("No se ha podido localizar el asiento contable.", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void OnClickNavegarDatosAdicionalesFactura(ILibroFila toLibroFila)
        {
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            //Mirar si es estado rechazada o no
            if (toLibroFila._EstadoAEAT == EstadoAEATModelos.Rechazada)
            {
                FUNCTIONS._MessageBox($"El estado de la factura {toLibroFila._Factura} es rechazada, no se puede navegar a los datos adicionales.", "Datos adicionales factura", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if(toLibroFila._TipoDocumento != "FACTURA")
            {
                FUNCTIONS._MessageBox($"Solamente se puede navegar a los datos adicionales de facturas certificadas.", "Datos adicionales factura", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (obveVanFRA loNavegador = new obveVanFRA())
            {
                // If the invoice cannot be loaded for the current company, a warning is shown and
                // nothing else is opened.
                if (!loNavegador._Load(lcEmpresa, toLibroFila._Factura))
                {
                    FUNCTIONS._MessageBox($"No se ha podido cargar la factura {toLibroFila._Factura}.", "Datos adicionales factura", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                loNavegador._DatosAdicionalesFactura._ShowAdicionales(false, false, false);
            }
        }

        #endregion
    }
}
