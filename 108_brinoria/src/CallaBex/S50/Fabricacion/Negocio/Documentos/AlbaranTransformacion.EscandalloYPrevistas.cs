/*
 * Builds and maintains the component lines of a transformation delivery note from the transformed
 * article's bill of materials, either a lot formula or the standard breakdown table. Insertion
 * replaces or keeps the existing lines, then adds one line per component, scaled by the header
 * quantity. Recalculation rescales the lines already present, saves and updates the totals. Other
 * methods turn planned quantities into real units (optionally recording lots), validate and
 * reactivate discontinued articles, switch the database and read stock. Every bulk change to lines
 * is wrapped in `_lSemaforoGuardarLinea` set to true and then false, followed by `_Save`,
 * `_CalcularTotales` and `_Refresh` where shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using brinoria.usuario;
using CallaBex.S50.Fabricacion.DataAccess;
using CallaBex.S50.Fabricacion.Negocio.Clases;

namespace CallaBex.S50.Fabricacion.Negocio.Documentos
{
    public partial class AlbaranTransformacion : DocumentoBase, IDocLineaFabricacion, IDocumentLinea
    {
        #region Metodos Publicos

        /// <summary>
        /// Adds one detail line per breakdown row returned by `ObtenerDatosEscandallo`, after first
        /// clearing the existing lines unless the user chose to keep them.
        /// </summary>
        public void _Escandallo_Insertar()
        {
            DateTime lfEscandallo = DateTime.Today;
            Decimal lnUnidades;
            object lvPeso;
            bool llAnular = false, llVolverDarAlta = false;

            // Count taken before any deletion; it drives both the "no breakdown" question and the
            // reverse delete loop below.
            int nNumeroLineasDetalle = ((AlbaranTransformacion.AlbaranTransformacionDetalle)detalleDocumento)._Items.Count;

            DataTable loDataTable = ObtenerDatosEscandallo();

            string lcMensaje;
            // The keep-lines question is only asked when the breakdown is empty but lines exist.
            // `llVolverDarAlta` is reused here as the "keep" answer. With a non-empty breakdown,
            // or no handler attached, it stays false and every current line is removed.
            if ((loDataTable.Rows.Count == 0) && (nNumeroLineasDetalle > 0))
            {
                lcMensaje = "El artículo a transformar no dispone de escandallo." + Environment.NewLine + Environment.NewLine + "¿Desea mantener las líneas de componentes?";

                if (PreguntarSiMantenerComponentes != null)
                    llVolverDarAlta = PreguntarSiMantenerComponentes(lcMensaje, "Albarán de transformación");
            }

            if (!llVolverDarAlta)
            {
                // Deleting from the last index down keeps the indexes of lines not yet visited
                // valid while `_Items` shrinks.
                for (int i = nNumeroLineasDetalle; i > 0; i--)
                {
                    var lineaActual = ((AlbaranTransformacion.AlbaranTransformacionDetalle)detalleDocumento)._Items[i - 1];
                    ((AlbaranTransformacion.AlbaranTransformacionDetalle)detalleDocumento)._DeleteItem(lineaActual);
                }
            }

            ProgressBarInicializar("Añadiendo líneas de componentes", loDataTable.Rows.Count);

            int i1 = 0;
            foreach (DataRow lrDataRow in loDataTable.Rows)
            {
                i1++;
                llAnular = false;

                // A discontinued component asks the user about reactivation only if their access
                // to the articles module is above read-only; with read-only or lower access the
                // error message is set and the component is skipped.
                if (Convert.ToBoolean(_transformacionDA.SQLValor("ARTICULO", "CODIGO", lrDataRow.Field<string>("componente"), "BAJA", "GESTION")))
                {
                    _TiposAccesosPantalla lnAcceso = Usuario._This._Acceso("ARTICULOS");
                    if (lnAcceso <= _TiposAccesosPantalla.SoloLectura)
                    {
                        _Error_Message = "Acceso denegado en el módulo 'ARTÍCULOS' ";
                        llAnular = true;
                    }
                    else
                    {
                        lfEscandallo = Convert.ToDateTime(_transformacionDA.SQLValor("ARTICULO", "CODIGO",
                                                                                      lrDataRow.Field<string>("componente"),
                                                                                      "FECHABAJA", "GESTION"));

                        llVolverDarAlta = false;
                        lcMensaje = "El artículo componente " + lrDataRow.Field<string>("componente") + Environment.NewLine +
                            "ha sido dado de baja el día " + lfEscandallo.ToShortDateString() + Environment.NewLine + Environment.NewLine + "¿ Quiere volverlo a dar de alta ?";

                        if (PreguntarSiVolverDarDeAltaArticulo != null)
                            llVolverDarAlta = PreguntarSiVolverDarDeAltaArticulo(lcMensaje, "Albarán de transformación");

                        // A yes from the first prompt is followed by a second prompt with the same
                        // message. The article is reactivated only when that second answer is also
                        // yes; any no skips the component.
                        if (llVolverDarAlta)
                            llVolverDarAlta = PreguntarSiVolverDarDeAltaArticulo(lcMensaje, "Albarán de transformación");

                        if (llVolverDarAlta)
                        {
                            _transformacionDA.SQLExec("UPDATE " + _transformacionDA.SQLDatabase("GESTION", "ARTICULO") + " SET BAJA = 0 WHERE CODIGO = " + _transformacionDA.SQLString(lrDataRow.Field<string>("componente")));
                        }
                        else
                        {
                            llAnular = true;
                        }
                    }
                }

                if (!llAnular)
                {
                    // Formula rows carry a type. With `_Unidades` = 10: "%" and 25 gives 10 × 0.25
                    // = 2.5; "*" and 3 gives 30. Any other type falls back to the plain rule.
                    if (_llUtilizarFormulas)
                    {
                        switch (lrDataRow.Field<string>("tipo"))
                        {
                            case "%":
                                lnUnidades = _Unidades * (lrDataRow.Field<Decimal>("Unidades") / 100);
                                break;
                            case "*":
                                lnUnidades = _Unidades * (lrDataRow.Field<Decimal>("Unidades"));
                                break;
                            default:
                                // The plain rule multiplies by the header quantity. When
                                // `_Unidades` is 0 it uses the breakdown quantity as is, so a row
                                // of 3 still yields 3 instead of 0.
                                lnUnidades = _Unidades != 0 ? _Unidades * lrDataRow.Field<Decimal>("Unidades") : lrDataRow.Field<Decimal>("Unidades");
                                break;
                        }
                    }
                    else
                        lnUnidades = _Unidades != 0 ? _Unidades * lrDataRow.Field<Decimal>("Unidades") : lrDataRow.Field<Decimal>("Unidades");
                    if (_llPeso)
                    {
                        lvPeso = _transformacionDA.SQLValor("ARTICULO", "CODIGO", lrDataRow.Field<string>("componente"), "PESO", "GESTION");
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(lvPeso)))
                        {
                            var lnPeso = _Unidades * Convert.ToDecimal(lvPeso);
                        }
                    }

                    var li = new AlbaranTransformacion.AlbaranTransformacionDetalle.Linia();
                    // The flag stays raised while the new line is created and filled and is
                    // lowered after the progress update. Skipped components never raise it.
                    _lSemaforoGuardarLinea = true;
                    // `_NewItem(-1)` returns the new line, but its fields are set on the item
                    // enumerated from `detalleDocumento` whose `_Linea` matches. That is the
                    // instance held in the collection.
                    li = ((AlbaranTransformacion.AlbaranTransformacionDetalle)this.detalleDocumento)._NewItem(-1);
                    li._Articulo = lrDataRow.Field<string>("componente");
                    var lnLineaAFijar = li._Linea;
                    foreach (AlbaranTransformacion.AlbaranTransformacionDetalle.Linia lo in this.detalleDocumento)
                    {
                        if (lo._Linea == lnLineaAFijar)
                        {
                            lo._Almacen = this._Almacen;
                            // With planned quantities enabled the computed amount goes to
                            // `_Prevision` and `_Unidades` is left untouched. Real units are
                            // filled later by the copy methods below.
                            if (_llUtilizarPrevistas)
                                lo._Prevision = lnUnidades;
                            else
                                lo._Unidades = lnUnidades;
                            // The `Pmanual` column may be absent from the breakdown table. The
                            // row's cost is copied only when the column exists and is true;
                            // otherwise the line keeps whatever cost it gets on its own.
                            if (lrDataRow.Table.Columns.Contains("Pmanual") && lrDataRow.Field<bool>("Pmanual"))
                            {
                                lo._Coste = lrDataRow.Field<decimal>("coste");
                            }
                            if (_llColor)
                            {
                                lo._Talla = lrDataRow.Field<string>("Talla");
                                lo._Color = lrDataRow.Field<string>("Color");

                            }
                        }
                    }
                    // Integer percentage: with 4 rows, the third added component gives 300 / 4 =
                    // 75. Skipped components do not move the bar.
                    ProgressBarMover((i1 * 100) / loDataTable.Rows.Count);
                    _lSemaforoGuardarLinea = false;
                }

            }

            ProgressBarCerrar();

        }

        /// <summary>
        /// Returns true as soon as one component of the article in `row["codigo"]` uses series,
        /// sizes and colours, or lots. It returns false when none does or when no breakdown rows
        /// are found.
        /// </summary>
        public bool _Comprobar_Escandallo(DataRow row)
        {
            bool lbRes = false;
            string lccodigo = row["codigo"].ToString().Trim();
            string lcSql = string.Empty;

            DataTable lcDataTable = new DataTable();

            if (_llUtilizarFormulas)
            {
                // Size and colour are returned as blank strings of the configured lengths
                // `_nLongTalla` and `_nLongColor`, so formula rows have the same columns the
                // breakdown query provides.
                lcSql = " SELECT a.Empresa, a.Formula as Articulo, a.Articulo as Componente, a.Nombre, a.Cantidad as Unidades, a.Tipo, a.Linia, space(" + _nLongTalla + ") AS talla, space(" + _nLongColor + ") as color " +
                        " FROM " + _transformacionDA.SQLDatabase("Lotes", "D_Formul") +
                        " a  WHERE a.Empresa = " + _transformacionDA.SQLString(_lcEmpresa) +
                        " AND a.Formula = " + _transformacionDA.SQLString(lccodigo) +
                        " ORDER BY LINIA ";
                _transformacionDA.SQLExec(lcSql, ref lcDataTable);
            }

            // Also reached when formulas are disabled, because the table is still empty. The
            // standard breakdown rows are then tagged with type "*", i.e. plain multiplication.
            if (lcDataTable.Rows.Count == 0)
            {
                //Cargamos el escandallo
                lcSql = " SELECT *, '*' as Tipo" +
                        " FROM " + _transformacionDA.SQLDatabase("GESTION", "ESCANDAL") +
                        " WHERE ARTICULO = " + _transformacionDA.SQLString(lccodigo) +
                        " ORDER BY LINIA ";
                _transformacionDA.SQLExec(lcSql, ref lcDataTable);
            }

            foreach (DataRow loLinea in lcDataTable.Rows)
            {
                // Each component is loaded as a full `Articulo` to read its flags. The loop stops
                // at the first match, so later components are not loaded.
                var lcArticulo = new Articulo(loLinea.Field<string>("componente"));
                lcArticulo._Load();

                var usaSeries = lcArticulo._UsaSeries;
                var conTallasyColores = lcArticulo._Con_TallasyColores;
                var conLotes = lcArticulo._Con_Lotes();
                if (usaSeries || conTallasyColores || conLotes)
                {
                    lbRes = true;
                    break;
                }
            }

            return lbRes;
        }

        /// <summary>
        /// Re-applies the breakdown to the current lines after the header quantity changes.
        /// `tnOldUnidades` is the previous header quantity, used for lines that have no breakdown
        /// row.
        /// </summary>
        public void _Escandallo_Recalcular(decimal tnOldUnidades)
        {
            Decimal lnUnidades;
            object lvPeso;

            DataTable loDataTable = ObtenerDatosEscandallo();
            _lSemaforoGuardarLinea = true;
            // Works on a copy of the lines so that changing line fields does not disturb
            // enumeration of `detalleDocumento`.
            List<AlbaranTransformacion.AlbaranTransformacionDetalle.Linia> detalleLineasActual = new List<AlbaranTransformacion.AlbaranTransformacionDetalle.Linia>();
            foreach (var lo in this.detalleDocumento)
            {
                var linea = (AlbaranTransformacion.AlbaranTransformacionDetalle.Linia)lo;
                detalleLineasActual.Add(linea);
            }

            ProgressBarInicializar("Actualizando líneas de componentes", detalleLineasActual.Count);

            int i = 0;
            foreach (AlbaranTransformacion.AlbaranTransformacionDetalle.Linia loLinea in detalleLineasActual)
            {
                i++;
                var tcFiltro = string.Empty;
                // Size and colour narrow the match only when both are filled on the line. Single
                // quotes are doubled because `DataTable.Select` filter strings use quote-delimited
                // literals.
                if (!string.IsNullOrWhiteSpace(loLinea._Talla) && !string.IsNullOrWhiteSpace(loLinea._Color))
                {
                    tcFiltro = " And Talla = '" + loLinea._Talla.Replace("'", "''") + "' And Color = '" + loLinea._Color.Replace("'", "''") + "' ";
                }
                var loDataRow = loDataTable.Select("Componente = '" + (loLinea._Articulo ?? string.Empty).Replace("'", "''") + "'" + tcFiltro);
                if (loDataRow.Length > 0)
                {

                    // Unlike insertion, a header quantity of 0 yields 0 here for every type. The
                    // default type behaves like "*".
                    if (_llUtilizarFormulas)
                    {
                        switch (loDataRow[0].Field<string>("tipo"))
                        {
                            case "%":
                                lnUnidades = _Unidades * (loDataRow[0].Field<Decimal>("Unidades") / 100);
                                break;
                            case "*":
                                lnUnidades = _Unidades * (loDataRow[0].Field<Decimal>("Unidades"));
                                break;
                            default:
                                lnUnidades = _Unidades * (loDataRow[0].Field<Decimal>("Unidades"));
                                break;
                        }
                    }
                    else
                        lnUnidades = _Unidades * (loDataRow[0].Field<Decimal>("Unidades"));
                }
                else
                {
                    // Lines without a breakdown row are scaled proportionally: 5 units with an old
                    // quantity of 10 and a new one of 20 give 5 / 10 × 20 = 10. If either quantity
                    // is 0 the units are left as they are.
                    if (tnOldUnidades != 0 && _Unidades != 0)
                        lnUnidades = loLinea._Unidades / tnOldUnidades * _Unidades;
                    else
                        lnUnidades = loLinea._Unidades;
                }

                // With planned quantities only `_Prevision` is updated. Units and manual cost are
                // left unchanged in that mode.
                if (_llUtilizarPrevistas)
                {
                    loLinea._Prevision = lnUnidades;
                }
                else
                {
                    if (_llPeso && loDataRow.Length > 0)
                    {
                        lvPeso = _transformacionDA.SQLValor("ARTICULO", "CODIGO", loDataRow[0].Field<string>("componente"), "PESO", "GESTION");
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(lvPeso)))
                        {
                            var lnPeso = lnUnidades * Convert.ToDecimal(lvPeso);
                        }
                    }

                    // Units are assigned only when they differ, so unchanged lines are not
                    // touched.
                    if (loLinea._Unidades != lnUnidades)
                    {
                        loLinea._Unidades = lnUnidades;
                    }
                    if (loDataRow.Length > 0 && loDataRow[0].Table.Columns.Contains("Pmanual") && loDataRow[0].Field<bool>("Pmanual"))
                    {
                        loLinea._Coste = loDataRow[0].Field<decimal>("coste");
                    }
                }




                ProgressBarMover((i * 100) / detalleLineasActual.Count);
            }

            ProgressBarCerrar();

            _lSemaforoGuardarLinea = false;
            _Save();
            // After saving, the old values of quantity and article are aligned with the new ones,
            // so the saved state no longer reads as a pending change of those fields.
            _nUnidades._OldVal = _nUnidades._NewVal;
            _cArticulo._OldVal = _cArticulo._NewVal;
            _CalcularTotales();

            this._Refresh();
        }

        /// <summary>
        /// Any connection other than `_lcAny` moves this document and every related object in
        /// `_ListewManteTRel` to that database and makes the document read-only. Passing `_lcAny`
        /// changes nothing.
        /// </summary>
        public void _EstablecerConexion(string tcConexion)
        {
            if (tcConexion != _lcAny)
            {
                this._DataBase = tcConexion;
                for (int i = 0; i < _ListewManteTRel.Count; i++)
                {
                    _ListewManteTRel[i]._DataBase = tcConexion;
                }
                this._ReadOnly = true;
            }
        }

        /// <summary>
        /// Assigns each dictionary entry through `_Campo`, in the dictionary's enumeration order,
        /// with no validation of its own.
        /// </summary>
        public void _UpdateSilent(Dictionary<string, object> toValores)
        {
            foreach (var item in toValores)
            {
                this._Campo(item.Key, item.Value);
            }
        }

        /// <summary>
        /// For lines that use lots, have no real units yet and have a planned quantity, inserts one
        /// row into LTDTRAN under the given lot and expiry date. It then makes the planned quantity
        /// the real units.
        /// </summary>
        public void _Transformacion_Asignar_Lotes_Previstas(string tcLote, DateTime? tdCaducidad)
        {
            var lcSql = string.Empty;
            this._lSemaforoGuardarLinea = true;
            foreach (var lo in this.detalleDocumento)
            {
                var li = ((AlbaranTransformacionDetalle.Linia)lo);
                // Requiring `_Unidades` == 0 means lines already converted are skipped, so calling
                // this again does not insert a second row for them.
                if (li._UsaLotes &&
                    li._Unidades == 0 &&
                    li._Prevision != 0)
                {

                    // The stored weight is planned quantity × article weight, e.g. 4 × 2.5 = 10.
                    // `FECHA2` takes the current moment, while `FECHA` is the document date.
                    lcSql = "INSERT INTO " + _transformacionDA.SQLDatabase("LOTES", "LTDTRAN") +
                    "  (EMPRESA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES (" +
                    " " + _transformacionDA.SQLString(this._Empresa) + ", " +
                    " " + _transformacionDA.SQLString(this._Numero) + ", " +
                    " " + _transformacionDA.SQLString(this._Fecha) + ", " +
                    " " + _transformacionDA.SQLString(li._Articulo) + ", " +
                    " " + _transformacionDA.SQLString(li._LineaReal) + ", " +
                    " " + _transformacionDA.SQLString(tcLote) + ", " +
                    " " + _transformacionDA.SQLString(li._Prevision) + ", " +
                    " " + _transformacionDA.SQLString(_lcAny) + ", " +
                    " " + _transformacionDA.SQLString(li._Almacen) + ", " +
                    " " + _transformacionDA.SQLString(tdCaducidad) + ", " +
                    " " + _transformacionDA.SQLString(string.Empty) + ", " +
                    " " + _transformacionDA.SQLString(DateTime.Now) + ", " +
                    " " + _transformacionDA.SQLString(li._Prevision * li._oArticulo._Peso) + ", " +
                    " " + _transformacionDA.SQLString(li._Talla) + ", " +
                    " " + _transformacionDA.SQLString(li._Color) + ", " +
                    " " + _transformacionDA.SQLString(string.Empty) + " " +
                    " ) ";

                    _transformacionDA.SQLExec(lcSql);

                    li._Unidades = li._Prevision;
                }
            }
            this._lSemaforoGuardarLinea = false;
            this._Save();
            _CalcularTotales();
            this._Refresh();
        }

        /// <summary>
        /// Same conversion as the lot variant, planned quantity into units for lines with no units
        /// yet, but for every line and without recording lots.
        /// </summary>
        public void _Transformacion_Copiar_Previstas()
        {
            this._lSemaforoGuardarLinea = true;
            foreach (AlbaranTransformacionDetalle.Linia li in this.detalleDocumento)
            {
                if (li._Unidades == 0 && li._Prevision != 0)
                {

                    li._Unidades = li._Prevision;
                }
            }
            this._lSemaforoGuardarLinea = false;
            this._Save();
            _CalcularTotales();
            this._Refresh();
        }

        /// <summary>
        /// Validates an article code for this document. The delegated extension check runs first,
        /// and its message becomes `_Error_Message` when it fails.
        /// </summary>
        public bool _ValorCorrectoArticulo(string value)
        {
            var lcMsgError = "";
            var lbValor = ExtensionesFabricacionExt.__Gestion_Delegada_Ext_Articulo_Before_Check(this, eCampoDocumentLinea.Articulo, value, ref lcMsgError);
            if (!lbValor)
            {
                _Error_Message = lcMsgError;
                return lbValor;
            }
            DateTime lfEscandallo = DateTime.Today;

            // Non-discontinued articles pass straight to true. Discontinued ones need more than
            // read-only access and a yes to reactivation.
            if (Convert.ToBoolean(_transformacionDA.SQLValor("ARTICULO", "CODIGO", value, "BAJA", "GESTION")))
            {
                _TiposAccesosPantalla lnAcceso = Usuario._This._Acceso("ARTICULOS");
                if (lnAcceso <= _TiposAccesosPantalla.SoloLectura)
                {
                    _Error_Message = "Acceso denegado en el módulo 'ARTÍCULOS' ";
                    return false;
                }

                lfEscandallo = Convert.ToDateTime(_transformacionDA.SQLValor("ARTICULO", "CODIGO", value, "FECHABAJA", "GESTION"));

                bool llVolverDarAlta = false;
                string lcMensaje = "El artículo " + value.ToString() + Environment.NewLine +
                            "ha sido dado de baja el día " + lfEscandallo.ToShortDateString() + Environment.NewLine + Environment.NewLine + "¿ Quiere volverlo a dar de alta ?";

                // Unlike insertion, here a single yes reactivates the article. With no handler
                // attached the answer stays false and the article is rejected.
                if (PreguntarSiVolverDarDeAltaArticulo != null)
                    llVolverDarAlta = PreguntarSiVolverDarDeAltaArticulo(lcMensaje, "Albarán de transformación");

                if (llVolverDarAlta)
                {
                    _transformacionDA.SQLExec("UPDATE " + _transformacionDA.SQLDatabase("GESTION", "ARTICULO") + " SET BAJA = 0 WHERE CODIGO = " + _transformacionDA.SQLString(value));
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Computes stock for the line's article, filtered by the line's warehouse, date, colour
        /// and size using the `Stocks2` calculation. It returns the total existences from that
        /// result.
        /// </summary>
        public Decimal _ComprobarStockActual(AlbaranTransformacionDetalle.Linia _oLinea)
        {

            var lcArticulo = new brinoria.articulo.Articulo()
            {
                _Codigo = _oLinea._Articulo,
                _Stock =
                {
                    _Almacen = _oLinea._Almacen,
                    _Fecha = _oLinea._Fecha,
                    _Color = _oLinea._Color,
                    _Talla = _oLinea._Talla,
                    _TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2
                }
            };
            // `_GetStock` must run before `_Total_Existencias` is read, since the initializer only
            // sets the filter values.
            lcArticulo._Stock._GetStock();
            return (lcArticulo._Stock._Total_Existencias);

        }
        #endregion
    }
}
