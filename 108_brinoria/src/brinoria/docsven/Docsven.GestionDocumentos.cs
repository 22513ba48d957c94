/*
 * Handles deleting, cloning, printing, grouping and checking the sales documents of the generic
 * document class, working against the GESTION tables through DB.SQLExec. A full delete runs
 * through _Delete, which removes the lines one at a time and then calls _Borrar_Capsalera for the
 * header and its dependent records. The two share the _lBorrandoDocumento flag, which keeps the
 * add-on hooks from firing twice and turns on change logging. Both print paths save the document
 * before printing. _DeletePlantilla keeps the template tables consistent when a document created
 * from a template is removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.serie;
using brinoria.formul.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.db;
using brinoria.empresa;
using brinoria.docsven.Forms;

namespace brinoria.docsven {
    public partial class Docsven {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>  where _TipoDocCab : IDocVentaCab where _TipoDocLin : IDocVentaLin where _TipoDocPie : IDocVentaPie{

            #region Lógica Gestión de documentos
            public virtual _TipoDocLin _Clonar_Linea(_TipoDocLin toLinea, obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento) {
                _TipoDocLin loLin = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), toDocumento);
                loLin._Clonar(toLinea);
                return loLin;
            }
            public virtual _TipoDocPie _Clonar_Pie(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento) {
                _TipoDocPie loLin = (_TipoDocPie)Activator.CreateInstance(typeof(_TipoDocPie), toDocumento);
                loLin._Clonar(_Pie);
                return loLin;
            }

            public virtual bool _Delete() {
                bool _Hecho = false;

                // The flag tells _Borrar_Capsalera that it is part of a full delete, so it skips
                // its own add-on hooks and writes the log entry instead.
                _lBorrandoDocumento = true;
                ActivaOptimizacionSoloLectura(true);

                if (SoloLecturaSinOpcionDeBorrado()) {    //No se eliminan los registros de gestión si es de tipo sólo lectura sin opción de borrado
                    ActivaOptimizacionSoloLectura(false);

                    _Mensaje_Error = "Documento de sólo lectura.";
                    return false;
                }

                if (_DocumentoFacturado())
                    return false;

                if (!_Addons_Delete(TipoExecute.Before)) {
                    ActivaOptimizacionSoloLectura(false);
                    return false;
                }

                if (_Lineas.Count != 0) {
                    // Always deletes the first line, so the loop only ends as successful deletions
                    // shrink _Lineas. A failed deletion breaks out so the loop cannot keep
                    // retrying the same line.
                    while (_Lineas.Count > 0) {
                        _Hecho = _Lineas[0]._Delete(false, false, false);

                        if (!_Hecho) {
                            break;
                        }
                    }
                }
                else
                    _Hecho = true;

                // The After hooks run even when a line failed to delete.
                _Addons_Delete(TipoExecute.After);

                if (_Hecho) {
                    _ReferenciasCliente._Delete();
                }

                // Because of the short-circuit, the header is removed only if every line went;
                // otherwise _Borrar_Capsalera is never called.
                _Hecho = _Hecho && _Borrar_Capsalera();

                _lBorrandoDocumento = false;

                ActivaOptimizacionSoloLectura(false);

                return _Hecho;
            }

            public void _DeletePlantilla(string tcGuid) {
                if (string.IsNullOrWhiteSpace(tcGuid))
                    return;

                DataTable loConsulta = new DataTable();
                // Returns every planthdoc row that shares the same template and template guid as
                // the row linking this document (guid_des). The row count is how many documents
                // still come from that template instance.
                string lcSql = @"
                    Select planthdoc.empresa,planthdoc.plantilla, planthdoc.guid_pla 
                    From " + _DataBase + @".dbo.planthdoc as planthdoc
                    Inner Join (Select guid_pla, plantilla From " + _DataBase + @".dbo.planthdoc 
                                Where guid_des = " + DB.SQLString(tcGuid) + @") as plantAct On planthdoc.plantilla = plantAct.plantilla and planthdoc.guid_pla = plantAct.guid_pla";
                if(DB.SQLExec(lcSql,ref loConsulta)) {
                    int lnRows = loConsulta.Rows.Count;

                    if(lnRows != 0) {
                        string lcEmpresa = Convert.ToString(loConsulta.Rows[0]["empresa"]);
                        string lcPlantilla = Convert.ToString(loConsulta.Rows[0]["plantilla"]);
                        string lcGuid = Convert.ToString(loConsulta.Rows[0]["guid_pla"]);

                        lcSql = @"
                      Delete From " + DB.SQLDatabase(_DataBase,"PLANTHDOC") + " Where guid_des = " + DB.SQLString(tcGuid) + @";";
                        // With one row, this document is the last one linked. A pending D_PLANTPLA
                        // entry (fecha null) is deleted outright, while a dated one is reset to
                        // estado 0 with no document date or type. With, say, three rows, only this
                        // document's link is removed.
                        if(lnRows == 1) {
                            lcSql += @"
                            if Exists(Select * From " + DB.SQLDatabase(_DataBase,"D_PLANTPLA") + @"
                                    Where Guid_id = " + DB.SQLString(lcGuid) + @" and empresa = " + DB.SQLString(lcEmpresa) + @" and plantilla = " + DB.SQLString(lcPlantilla) + @" and fecha is null)
                               Delete From " + DB.SQLDatabase(_DataBase,"D_PLANTPLA") + @" 
                               Where Guid_id = " + DB.SQLString(lcGuid) + @" and empresa = " + DB.SQLString(lcEmpresa) + @" and plantilla = " + DB.SQLString(lcPlantilla) + @" and fecha is null
                            else if Exists(Select * From " + DB.SQLDatabase(_DataBase,"D_PLANTPLA") + @"
                                    Where Guid_id = " + DB.SQLString(lcGuid) + @" and empresa = " + DB.SQLString(lcEmpresa) + @" and plantilla = " + DB.SQLString(lcPlantilla) + @" and fecha is not null)
                               Update " + DB.SQLDatabase(_DataBase,"D_PLANTPLA") + @"
                               Set estado = 0, fecha_doc = null, tipo_doc = 0
                               Where Guid_id = " + DB.SQLString(lcGuid) + @" and empresa = " + DB.SQLString(lcEmpresa) + @" and plantilla = " + DB.SQLString(lcPlantilla) + @" and fecha is not null
                            ";
                        }

                        // The link delete and the optional D_PLANTPLA step are sent together as
                        // one batch.
                        DB.SQLExec(lcSql);
                    }
                }
                FUNCTIONS._DisposeDatatable(ref loConsulta);
            }
            protected internal bool _Puedo_Borrar_Documento_Con_Entregas(IDocVentaLin toLinea) {
                var lbRet = true;

                // With no deliveries recorded there is nothing to protect, so deletion is allowed.
                if (_Entregas == null || _Entregas.Count() == 0)
                    return lbRet;

                var llLineaPrincipal = false;

                // For a line with no principal line above it, _Consultar_Asociadas decides whether
                // only principal lines should be counted. That happens when associated lines exist
                // or the lookup returns null.
                if (toLinea != null && _LineaPrincipal(toLinea._Escandal, toLinea._Linea) == null) {
                    var loLineasAsociadas = _Consultar_Asociadas(toLinea._Escandal, toLinea._Linea);

                    llLineaPrincipal = loLineasAsociadas == null || loLineasAsociadas.Count() != 0;
                }

                // Counts lines that have a definition or an IVA type, optionally limited to
                // principal lines. Deletion is allowed only when more than one is left. For
                // example, two content lines give true and a single one gives false.
                if (_Lineas.ToList().Where(lcConsulta => (!string.IsNullOrEmpty(lcConsulta._Definicion)
            || !string.IsNullOrWhiteSpace(lcConsulta._TipoIva)) && (llLineaPrincipal ? _LineaPrincipal(lcConsulta._Escandal, lcConsulta._Linea) == null : true)).Count() > 1) {
                    lbRet = true;
                } else {
                    lbRet = false;
                }
                return lbRet;
            }
            protected internal bool _Puedo_Borrar_Documento_Con_Entregas() {
                return _Puedo_Borrar_Documento_Con_Entregas(null);
            }

            public virtual bool _Documento_Vacio() {
                var lbRet = false;

                //si no tiene en ninguna línea un definicion, y tiene una línea ó está sin líneas
                if (_Lineas.Count == 0 || (_Lineas.Count == 1 && string.IsNullOrWhiteSpace(_Lineas[0]._Definicion) && (string.IsNullOrWhiteSpace(_Lineas[0]._TipoIva)))) {
                    lbRet = true;
                }

                return lbRet;
            }

            public virtual bool _Borrar_Capsalera() {
                Boolean _Hecho = false;
                if (SoloLecturaSinOpcionDeBorrado()) {
                    return false;
                }

                // During a full delete, _Delete has already run the Before hooks.
                if (!_lBorrandoDocumento)
                    _Addons_Delete(TipoExecute.Before);

                // The header row is only deleted once the document is empty, so a call with lines
                // still present returns false and changes nothing.
                if (_Documento_Vacio()) {
                    // Number and letter go through DB.SQLString with widths 10 and 2, the same as
                    // the albarán quota and shipping label deletes below.
                    _Hecho = DB.SQLExec(" delete from " + DB.SQLDatabase("GESTION", _cTablaCab) + " where empresa = " + DB.SQLString(this._Empresa) + " and numero = " + DB.SQLString(this._Numero, 10, ' ', true) + "  and letra = " + DB.SQLString(this._Letra, 2, ' ', false));

                    if (_Hecho) {
                        //Actualitzar números
                        this._Resta_Numero();
                    }
                }
                else {
                    _Hecho = false;
                }

                // Cash-sale data is removed for every _TipoDoc except 3; quotas and shipping
                // labels are removed only for _TipoDoc 1.
                if (_Hecho && _TipoDoc != 3) {
                    if (this._Cabecera._DatosContado != null) {
                        if (this._Cabecera._DatosContado._Existe) {
                            this._Cabecera._DatosContado._Delete();
                        }
                    }
                }

                if (_Hecho && _TipoDoc == 1) {
                    _DeleteCuotasAlbaran();
                    _DeleteEtiquetasEnvio();
                }
                if (_Hecho && _TipoDocumento != eTipoDocumento.FacturaVenta) {
                    this._Pie._Portes._Delete();
                }
                if (_Hecho) {
                    // Each step runs only if the previous ones succeeded. _Recalcular_Riesgo and
                    // _DeletePlantilla still run whatever the chain returns.
                    _Hecho = _Hecho && this._InfoAdicional._Delete();
                    _Hecho = _Hecho && _ListCamposAdicionales._Delete();
                    _Hecho = _Hecho && _DesmarcarDocEjercicioAnterior();
                    _Recalcular_Riesgo();
                    _DeletePlantilla(_Cabecera._Guid_Id);
                    if (!_lBorrandoDocumento)
                        _Addons_Delete(TipoExecute.After);

                    // The log entry is written only for a full delete, from the properties
                    // captured when the document was loaded.
                    if (_lBorrandoDocumento)
                        _lLog = FUNCTIONS._LogController()?._Log(this, _dicGetPropiedadesInicio, null);

                    // Unloads the data last, because every step above still reads the header and
                    // the keys.
                    this._DescargarDatos();
                }

                return _Hecho;

            }
            public virtual void _UpdateObservaciones(string tcObservaciones) {
                // Unlike the delete statements, number and letter are passed to DB.SQLString
                // without width arguments.
                DB.SQLExec("update " + DB.SQLDatabase("GESTION", _cTablaCab) + " set observacio=" + DB.SQLString(tcObservaciones) + " where empresa = " + DB.SQLString(this._Empresa) + " and numero = " + DB.SQLString(this._Numero) + " and letra = " + DB.SQLString(this._Letra));
            }
            public virtual void _UpdateObservaciones(Dictionary<string, string> toDicObservaciones) {
            }
            private void _DeleteCuotasAlbaran() {
                // Deletes the albarán quota rows, which are keyed by albaran rather than numero.
                DB.SQLExec("delete from " + DB.SQLDatabase("GESTION", "CUO_ALB") + " where empresa = " + DB.SQLString(this._Empresa) + " and albaran = " + DB.SQLString(this._Numero, 10, ' ', true) + "  and letra = " + DB.SQLString(this._Letra, 2, ' ', false));
            }
            private void _DeleteEtiquetasEnvio() {
                DB.SQLExec("delete from " + DB.SQLDatabase("GESTION", "ENVIOETI") + " where empresa = " + DB.SQLString(this._Empresa) + " and numero = " + DB.SQLString(this._Numero, 10, ' ', true) + "  and letra = " + DB.SQLString(this._Letra, 2, ' ', false));
            }

            //genera un datatable con informacion de los documentos que la condición de IVA difiere de los datos del artículo
            public DataTable _ComprobacionIVA() {
                // The five string columns hold the article, the definition, the line's IVA code
                // with its rate, the article's IVA code with its rate, and the line number.
                DataTable _loTabla = new DataTable();

                DataColumn arti = _loTabla.Columns.Add();
                arti.ColumnName = "Articulo";
                arti.DataType = typeof(string);
                arti.MaxLength = 50;

                DataColumn def = _loTabla.Columns.Add();
                def.ColumnName = "Definicion";
                def.DataType = typeof(string);
                def.MaxLength = 250;

                DataColumn antiguoIva = _loTabla.Columns.Add();
                antiguoIva.ColumnName = "IvaAnt";
                antiguoIva.DataType = typeof(string);
                antiguoIva.MaxLength = 50;

                DataColumn ivaArticulo = _loTabla.Columns.Add();
                ivaArticulo.ColumnName = "IvaArt";
                ivaArticulo.DataType = typeof(string);
                ivaArticulo.MaxLength = 50;

                DataColumn linea = _loTabla.Columns.Add();
                linea.ColumnName = "Linea";
                linea.DataType = typeof(string);
                linea.MaxLength = 20;

                if (_Lineas.Count > 0) {
                    // A row is added for each non-suplido line that has an IVA code, whether or
                    // not the two codes match, so the caller compares IvaAnt with IvaArt.
                    foreach (var ldr in _Lineas.Where(lin => !lin._Suplido)) {     //suplidos no importa para comparar IVA

                        //comprobación que tenga iva, no da error comparación objetos
                        if (ldr._TipoIva.Trim() != "") {
                            DataRow dr = _loTabla.NewRow();
                            dr["Articulo"] = ldr._Articulo;
                            dr["Definicion"] = ldr._Definicion;

                            // Looks up the rate of the line's IVA code in TIPO_IVA, giving text
                            // such as "code/ rate %".
                            string _cDescripcion = Convert.ToString(DB.SQLValor("TIPO_IVA", "codigo", ldr._TipoIva, "iva", "GESTION"));
                            dr["IvaAnt"] = ldr._TipoIva + "/ " + _cDescripcion + " %";

                            string lcTipIva = ldr._oArticulo._Codigo_Iva();

                            // If the article has no IVA code, falls back to the company's IVA type
                            // and then to the wc_viva_dol global variable.
                            if (string.IsNullOrWhiteSpace(lcTipIva)) {
                                lcTipIva = EW_GLOBAL._Empresa._TipoIVA;
                                if (string.IsNullOrWhiteSpace(lcTipIva))
                                    lcTipIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_viva_dol"));
                            }

                            string _cIngles = Convert.ToString(DB.SQLValor("TIPO_IVA", "codigo", lcTipIva, "iva", "GESTION"));
                            dr["IvaArt"] = lcTipIva + "/ " + _cIngles + " %";

                            dr["Linea"] = ldr._Linea.ToString();
                            _loTabla.Rows.Add(dr);
                        }
                    }
                }
                 
                return _loTabla;
            }

            public virtual bool _Print() {
                bool _Hecho = false;

                // An unnumbered document has not been created yet, so nothing is printed.
                if (string.IsNullOrWhiteSpace(_Numero)) {
                    return false;
                }

                // Saves first so the print reflects the stored data; the After hook runs even when
                // printing fails.
                _Save();
                _Hecho = _DocPrint._Print();
                
                _Addons_Print(TipoExecute.After);

                return _Hecho;
            }

            [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
            public virtual bool _Show_Print(int tnAbrirEn = 1 /*1: Preview; 2: Vista previa web*/) {
                bool _Hecho = true;

                if (string.IsNullOrWhiteSpace(_Numero)) {
                    return false;
                }

                // Saves before the credit-limit check, so the document is stored even if the check
                // stops the preview.
                _Save();

                //Validar el límite de crédito
                _Hecho = ValidarLimiteCredito();

                if (_Hecho) {
                    _Hecho = _DocPrint._Show_Print(tnAbrirEn);

                    if (_Hecho) {
                        _Printed();

                        // The keys are copied to locals before _DescargarDatos so that _Load gets
                        // them whatever unloading does to the properties. The reload picks up the
                        // changes made by _Printed.
                        string _cEmpresa = _Empresa;
                        string _cNumero = _Numero;
                        string _cLetra = _Letra;

                        this._DescargarDatos();
                        this._Load(_cEmpresa, _cNumero, _cLetra);
                    }
                }
                return _Hecho;
            }

            public virtual void _RecargarDocumento() {
                string _cEmpresa = _Empresa;
                string _cNumero = _Numero;
                string _cLetra = _Letra;

                this._DescargarDatos();
                this._Load(_cEmpresa, _cNumero, _cLetra);
            }

            public virtual bool _Documento_CobradoOPagado(bool tlMensajes = false) {
                bool _Hecho = false;
                decimal lnTotalCobrado ;
                lnTotalCobrado = 0;
                string lcTablaAuxCob = string.Empty;

                // Only orders (ENTRE_PV) and quotes (ENTRE_PR) have a payments table; for any
                // other type the method returns false.
                if (_TipoDocumento == eTipoDocumento.PedidoVenta) {
                    lcTablaAuxCob = "ENTRE_PV";
                }
                else if (_TipoDocumento == eTipoDocumento.PresupuestoVenta) {
                    lcTablaAuxCob = "ENTRE_PR";
                }


                if (!string.IsNullOrWhiteSpace(lcTablaAuxCob)) {
                    string sqlstatment = "Select *  From " + DB.SQLDatabase("GESTION", lcTablaAuxCob) + " Where empresa = " + DB.SQLString(_Empresa) + " And numero = " + DB.SQLString(_Numero) + " And letra = " + DB.SQLString(_Letra);
                    DataTable dt = new DataTable();
                    if (DB.SQLExec(sqlstatment, ref dt)) {
                        if (dt.Rows.Count > 0) {
                            // Sums importediv over all payment rows of the document.
                            lnTotalCobrado = Convert.ToDecimal(dt.Compute("Sum(importediv)", ""));
                        }
                    }

                    if (lnTotalCobrado != 0) {
                        // A positive total counts as paid when payments reach it, for example 100
                        // paid on 100. A negative total counts as paid when payments are at or
                        // below it, for example -60 on -50. No payments always gives false.
                        _Hecho = ((lnTotalCobrado >= _Pie._TotalDocumento) && (lnTotalCobrado > 0)) || ((lnTotalCobrado <= _Pie._TotalDocumento) && (_Pie._TotalDocumento < 0));
                    }
                    FUNCTIONS._DisposeDatatable(ref dt);
                }

                return _Hecho;
            }
            public bool _Agrupar_Documento(ref DataTable loResultados) {


                // Only lines with an IVA type are counted. Units are summed per article, size and
                // colour, so two lines of article A, red, size M with 2 and 3 units become one
                // entry of 5.
                var LLista = (from documento in _Lineas.AsEnumerable()
                              where !string.IsNullOrWhiteSpace(documento._TipoIva)
                              group documento by new { documento._Articulo, documento._Talla, documento._Color } into g
                              select new { articulo = g.Key._Articulo, color = g.Key._Color, talla = g.Key._Talla, unidades = g.Sum(pedido => pedido._Unidades) });

                LLista = LLista.OrderBy(lin => lin.articulo).ThenBy(lin => lin.color);





                // Returns false with loResultados untouched when there is nothing to group.
                if (LLista.Count() == 0) {
                    return false;
                }

                var lmSintalla = 0;

                // Gives the distinct non-blank sizes, each of which becomes its own column.
                var LLitsaTalla = (from lin in LLista
                                   where !string.IsNullOrWhiteSpace(lin.talla)
                                   orderby lin.talla
                                   select lin.talla).Distinct().ToList().Select(s => s);

                object[,] matriz = { {"Articulo" , "string", _nLongArt, "Y"},
                                        {"Color", "string", _nLongColor, "Y"},
                                        {"Sintalla", "decimal", lmSintalla, "Y"} };

                loResultados = DBfunctions._Crear_DtTable(matriz);

                int lnPos = 0;
                while (lnPos < LLitsaTalla.Count()) {
                    // Each size column defaults to 0, so the accumulation below can add to a fresh
                    // row without first setting the value.
                    DataColumn loTallas = loResultados.Columns.Add(LLitsaTalla.ElementAt(lnPos), typeof(decimal));
                    loTallas.DefaultValue = 0.0m;
                    lnPos++;
                }

                DataColumn loTotal = loResultados.Columns.Add("Total", typeof(decimal));
                loTotal.DefaultValue = 0.0m;

                // Keying on article and colour lets Rows.Find merge every size of the same article
                // and colour into one row.
                loResultados.PrimaryKey = new DataColumn[2] { loResultados.Columns["Articulo"], loResultados.Columns["Color"] };

                loResultados.Columns["Articulo"].Caption = "Artículo";
                // DataTable column lookups ignore case when no other column differs only by case,
                // so "color" and "sintalla" find Color and Sintalla.
                loResultados.Columns["color"].Caption = "Color";
                loResultados.Columns["sintalla"].Caption = "Sin Talla";

                bool estaArticulo = true;
                foreach (var documento in LLista) {
                    // Article A red with M=2 and L=3 gives one row with M=2, L=3 and Total=5. The
                    // second entry finds the row that the first one added.
                    DataRow existeDocumento = loResultados.Rows.Find(new object[] { documento.articulo, documento.color });

                    if (existeDocumento == null) {
                        existeDocumento = loResultados.NewRow();
                        existeDocumento["Articulo"] = documento.articulo;
                        existeDocumento["Color"] = documento.color;
                        estaArticulo = false;
                    }
                    else {
                        estaArticulo = true;
                    }

                    if (string.IsNullOrWhiteSpace(documento.talla)) {
                        existeDocumento["SinTalla"] = Convert.ToDecimal(existeDocumento["SinTalla"]) + documento.unidades;
                    }
                    else {
                        existeDocumento[documento.talla] = Convert.ToDecimal(existeDocumento[documento.talla]) + documento.unidades;
                    }

                    existeDocumento["Total"] = Convert.ToDecimal(existeDocumento["Total"]) + documento.unidades;

                    // New rows are added only after being filled; rows found by Find are already
                    // in the table.
                    if (!estaArticulo) {
                        loResultados.Rows.Add(existeDocumento);
                    }
                }

                // Añadir el total
                DataRow loLin = loResultados.NewRow();
                loLin["Articulo"] = "TOTAL";
                // The TOTAL row is built before it is added, so Compute sums only the article
                // rows.
                loLin["Sintalla"] = loResultados.Compute("Sum(sintalla)", "");
                lnPos = 0;
                while (lnPos < LLitsaTalla.Count()) {
                    // Size totals are summed from the grouped list rather than with Compute,
                    // because size names are used as column names and may not be valid in an
                    // expression.
                    loLin[LLitsaTalla.ElementAt(lnPos).ToString()] = LLista.Where(lin => lin.talla == LLitsaTalla.ElementAt(lnPos)).Sum(lin => lin.unidades);

                    lnPos++;
                }
                loLin["TOTAL"] = loResultados.Compute("Sum(TOTAL)", "");
                loResultados.Rows.Add(loLin);

                return true;
            }
            public virtual void _Show_Documento_Agrupado(ref DataTable loResultados) {
                // Without a linked form no dialog is shown, so grouping still works in batch use.
                if (_oForm == null)
                    return;

                if (loResultados.Rows.Count > 0) {
                    var loFormSel = new Seleccionar() {
                        _Titulo = "Agrupación por artículo y color",
                        _Boto_Aceptar = false,
                        _Width = 645,
                        _Height = 400,
                        _Texto_Cancelar = "Cerrar",
                        _ReadOnly = true,
                        _Solo_lectura = true,
                        _Redimensionable = false,
                        _DataTable = loResultados
                    };

                    loFormSel._ShowDialog();
                }

            }

            public virtual string _Facturar(string tcSerieFra, DateTime? tdFechaFactura = null, Boolean tlFechaOperacion = false, Boolean tlPresentarPrevisiones = false, Boolean tlFacturaRectificativa = false, Boolean tlContabilizarCobro = false, Decimal? tnCambio = null) {
                // At this level, invoicing yields an empty string.
                return "";
            }
            public virtual string _Facturar(DateTime? tdFechaFactura = null, Boolean tlFechaOperacion = false, Boolean tlPresentarPrevisiones = false, Boolean tlFacturaRectificativa = false, Boolean tlContabilizarCobro = false, Decimal? tnCambio = null) {
                return "";
            }

            public virtual bool _Convertir_en_Plantilla(string tcNombrePlantilla = "", string tcDivisa = "") {
                bool llResult = false;
                PlantillasVenta loPlantilla = new  PlantillasVenta();
                // The template is built from this document and the screen code; the question below
                // is asked only if that succeeds and a form is linked.
                llResult = loPlantilla._DocumentoToPlantilla(this, _cPantalla, tcNombrePlantilla, tcDivisa);
                // _MessageBoxAutomatico, given the screen and a fixed key, supplies the answer
                // when the question is answered automatically.
                if (llResult && _LinkForm && _MessageBox("Documento convertido correctamente en plantilla de documentos." + Environment.NewLine + Environment.NewLine + "¿Desea ver la plantilla creada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(_cPantalla, "661A542C-5E23-4C87-95DE-485CF2220C59")) == DialogResult.Yes) {
                    string lcSaveCod = loPlantilla._Codigo; //truqué para recarga datos
                    loPlantilla._Codigo = "";
                    loPlantilla._Codigo = lcSaveCod;
                    using (brinoria.docsven.Forms.frmPlantillasVenta loForm = new brinoria.docsven.Forms.frmPlantillasVenta(loPlantilla)) {
                        loForm._ShowDialog();
                    }
                }
                // The template object is disposed whether or not it was created or shown.
                loPlantilla.Dispose();
                loPlantilla = null;
                return llResult;
            }
        }
        #endregion

    }
}
