using log4net;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using velnetor;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven
{
    /// <summary>
    /// Implementa la funcionalidad básica (acceso a datos, operaciones sobre líneas, etc.) 
    /// de los documentos de factura, albarán y pedido del módulo de ventas.
    /// Deriva de Sage B.D..
    /// </summary>
    public partial class Docsven
    {
        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>
                where _TipoDocCab : IDocVentaCab
                where _TipoDocLin : IDocVentaLin
                where _TipoDocPie : IDocVentaPie //Mejora 13
        {
            /// <summary>
            /// Indica si el IVA de una FFactura es Reper recargo.
            /// </summary>
            /// <returns>Si se trata de un documento finalizado, indica si es Reper recargo, si no devuelve el valor que tiene en la cabecera</returns>
            bool FacturaIVAReperConRecargo(bool tlRecargo)
            {
                bool llRecargo = tlRecargo;
                // The IVAREPER lookup applies only when the invoice has a number and a journal
                // entry. Otherwise the header flag passed in is returned unchanged.
                if (!string.IsNullOrWhiteSpace(this._Cabecera._Factura) && !string.IsNullOrWhiteSpace(this._Asi))
                {
                    String lcParametro = string.Empty;
                    DataTable loDttIvaReper = new DataTable();
                    // The surcharge is recorded against the final customer when there is one, and
                    // against the document's customer when there is not.
                    string tcCuenta = string.IsNullOrWhiteSpace(this._Cabecera._CliFinal) ? this._Cabecera._oCliente._Codigo : this._Cabecera._CliFinal;
                    DB.SQLExec("SELECT bimpo, recargo, porcen_rec " + Environment.NewLine
                        + " FROM " + DB.SQLDatabase("IVAREPER") + Environment.NewLine
                        + " WHERE empresa =" + DB.SQLString(this._Empresa) + " AND  cuenta = " + DB.SQLString(tcCuenta) + " AND numfra = " + DB.SQLString(this._Cabecera._Factura)
                        , ref loDttIvaReper);
                    if (loDttIvaReper != null && loDttIvaReper.Rows.Count > 0)
                    {
                        // Rows with a zero taxable base are ignored. If all rows are zero, the
                        // header value stands.
                        if (loDttIvaReper.Select("bimpo<>0").Count() > 0)
                        {
                            // The surcharge applies when any row has both a surcharge amount and a
                            // surcharge rate that are non-zero.
                            llRecargo = (loDttIvaReper.Select("recargo<>0 AND porcen_rec<>0").Count() > 0 ? true : false);
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ref loDttIvaReper);
                }
                return llRecargo;
            }

            #region Metodos auxiliares
            /// <summary>
            /// Registra en el log los cambios del documento y lo desbloquea
            /// </summary>
            public void _Destroy()
            {
                // The change log is written once: the nullable _lLog stays set after the first
                // write, so a second call does not log again. An unnumbered document logs null as
                // its final properties.
                if (this._dicGetPropiedadesInicio != null && !this._lLog.HasValue)
                {
                    this._lLog = FUNCTIONS._LogController()?._Log(this
                                                                , this._dicGetPropiedadesInicio
                                                                , string.IsNullOrWhiteSpace(this._Numero) ? null : this._GetPropiedades());
                }

                // The document is unlocked even when nothing was logged.
                this._Bloquear_Documento(false);
            }

            //Mejora 13
            /// <summary>
            /// Vacia el objeto _drCabeceraPieCopia
            /// </summary>
            public void _VaciarDrCabeceraPieCopia()
            {
                this._drCabeceraPieCopia = null;
            }
            //Fin Mejora 13

            /// <summary>
            /// Repinta el formulario
            /// </summary>
            public void _Refrescar_Form()
            {
                // The form must already be created; the refresh is not raised on a form whose
                // window does not exist yet.
                if (this._LinkForm && this._RefreshForm && ((dynamic)this._oForm).Created)
                {
                    this._Dispara_Event_Refrescar_Form();
                }
            }

            /// <summary>
            /// Refresca un control del formulario
            /// </summary>
            /// <param name="tcControlType">Nombre del control</param>
            public void _Refrescar_Control(string tcControlType)
            {
                if (this._LinkForm)
                {
                    ((dynamic)this._oForm)._Refrescar_Control_Documento(tcControlType);
                }
            }

            /// <summary>
            /// Hace un pintado de líneas del documento
            /// </summary>
            public virtual void _Pintar_Linea(IDocumentLinea toLinea = null)
            {
                // With no line, the event asks for all lines to be repainted. With a line, only
                // that line is repainted.
                if (toLinea != null)
                {
                    ewCampo loAcampos = new ewCampo(toLinea);
                    _Dispara_Event_Metode(MetodoFinalizado._Pintar_Linea, loAcampos);
                }
                else
                {
                    _Dispara_Event_Metode(MetodoFinalizado._Pintar_Linea);
                }
            }

            #endregion

            #region Tratamiento de líneas

            /// <summary>
            /// Añade un nuevo registro línea
            /// </summary>
            /// <param name="tnInsertLinea">Indica la posición en el que debe añadirse la línea. Por defecto se añade detrás de la última línea</param>
            /// <returns>Línea del documento</returns>
            public _TipoDocLin _AddLinea(int tnInsertLinea = -1)
            {
                Articulo toArticulo = new Articulo();
                toArticulo._Stock = this._StockArt;
                return this._AddLinea(toArticulo, tnInsertLinea);
            }

            /// <summary>
            /// Añade una línea de detalle
            /// </summary>
            /// <param name="toArticulo">Objeto artículo</param>
            /// <param name="tnInsertLinea">Indica la posición en el que debe añadirse la línea</param>
            /// <param name="tnUnidades">Indica las unidades</param>
            /// <param name="tnPrecio">Indica el precio</param>
            /// <param name="tnPeso">Indica el peso</param>
            /// <param name="tcAgrupacion">Indica el código de agrupación</param>
            /// <param name="tnUnidAgrup">Indica las unidades que agrupa</param>
            /// <param name="tnTipoDoc">Indica el tipo de documento</param>
            /// <returns>Línea del documento</returns>
            public virtual _TipoDocLin _AddLinea(Articulo toArticulo, int tnInsertLinea = -1,
                                                 decimal tnUnidades = 0, decimal tnPrecio = 0, decimal tnPeso = 0, string tcAgrupacion = "",
                                                 decimal tnUnidAgrup = 0, int tnTipoDoc = 0)
            {
                //Se insertan/aumentan unidades en el detalle artículos del documento
                _TipoDocLin lnAddLinea;
                decimal nUnidades = 0, nCajas = 0;
                bool llInsertaLinea = false;

                // Zero units means "one of the default measure". That is one box when the document
                // counts in boxes and the item defines units per box, and one unit otherwise.
                if (tnUnidades == 0)
                {
                    if (this._llCajas && toArticulo != null && !string.IsNullOrWhiteSpace(toArticulo._Codigo) && Convert.ToDecimal(toArticulo._Campo("unicaja")) != 0)
                    {
                        nUnidades = 0;
                        nCajas = 1;
                    }
                    else
                    {
                        nUnidades = 1;
                    }
                }
                else
                {
                    nUnidades = tnUnidades;
                }
                if (toArticulo != null && !string.IsNullOrWhiteSpace(toArticulo._Codigo))
                {
                    // Merging into an existing line only happens for items marked to be merged in
                    // sales, and only when the form is linked. Weighed items merge only on the
                    // touch-screen form, because elsewhere each weighing needs its own line.
                    if (this._LinkForm && (((dynamic)this._oForm)._TipoFormulario == _TiposFormulario.Tactil  || !toArticulo._Con_Peso) && toArticulo._Juntar_en_Ventas)
                    {
                        // A match needs the same item, size, colour, grouping code and grouped
                        // units. A different grouping always produces a new line.
                        lnAddLinea = this._FindArticulo(toArticulo, tcAgrupacion, tnUnidAgrup);

                        if (lnAddLinea != null)
                        {
                            //Se aumentan/suman unidades en el detalle de artículos
                            if (!string.IsNullOrWhiteSpace(tcAgrupacion))
                            {
                                // When a grouping is given, the default quantity is added to the
                                // group count rather than to the units.
                                lnAddLinea._NumAgrup = lnAddLinea._NumAgrup + nUnidades;
                            }
                            else if (this._llCajas && lnAddLinea._Cajas != 0 && nCajas != 0)
                            {
                                lnAddLinea._Cajas = lnAddLinea._Cajas + nCajas;
                            }
                            else
                            {
                                lnAddLinea._Unidades = lnAddLinea._Unidades + nUnidades;
                                if (lnAddLinea._Peso != 0)
                                {
                                    // On a weighed line, a new non-zero weight replaces the stored
                                    // weight instead of adding to it.
                                    lnAddLinea._Peso = tnPeso != 0 ? tnPeso : lnAddLinea._Peso;
                                }
                            }
                            // A non-zero price overwrites the merged line's price. Zero leaves it
                            // unchanged.
                            if (tnPrecio != 0) lnAddLinea._Precio = tnPrecio;
                            return lnAddLinea;
                        }
                        else
                        {
                            llInsertaLinea = true;
                        }
                    }
                }
                //Reperimos un control de insertación de línea y eliminamos si el que hay antes del que va a insetar la línea está completamente vacío
                if (tnInsertLinea == -1)
                {
                    int lnUltimaLinea = this._Lineas.Count - 1;
                    if (lnUltimaLinea >= 0)
                    {
                        // A trailing line with no item, description, VAT type or kit counts as
                        // empty and is removed before appending. Otherwise repeated adds would
                        // leave blank rows in between. A line with _GuiDeviSer set is kept unless
                        // delivery-note integration is active.
                        if (this._Lineas[lnUltimaLinea]._Articulo == "" && this._Lineas[lnUltimaLinea]._Definicion == "" && this._Lineas[lnUltimaLinea]._TipoIva == "" && this._Lineas[lnUltimaLinea]._Escandal == "" 
                                                                        && (this._Lineas[lnUltimaLinea]._GuiDeviSer == 0 || FUNCTIONS._IntegracionModuloActiva(T_ENUM_EstadoIntegracion.ALBARANES, true)))
                        {
                            this._Lineas[lnUltimaLinea]._Delete();
                            // The highest line number is recalculated after the delete so the new
                            // line reuses the freed number instead of skipping it.
                            this._nLinMax = this._Maximo_Numero_Linea(true);
                        }
                    }
                    // With no explicit position, the line goes after the current highest number.
                    // For example, lines 1 to 3 with line 3 empty: 3 is deleted, max becomes 2,
                    // and the new line is 3.
                    this._nLinMax = this._nLinMax + 1;
                    tnInsertLinea = this._nLinMax;
                }

                // The new line is built with the units worked out above and a fixed second amount
                // of 0. Price, weight and grouping are applied afterwards, and only when the
                // caller supplied them.
                lnAddLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), this, toArticulo, Convert.ToDecimal(nUnidades), Convert.ToDecimal(0), tnInsertLinea, tnTipoDoc);
                _TipoDocLin oNuevaLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin));
                bool llLineaInsertada = false;
                // When the constructor flags the line for internal deletion, it is not added. The
                // method then returns a blank line instance that was never added to _Lineas, and
                // the after-hook runs with that blank line.
                if (!lnAddLinea._ControlBorradoInterno)
                {
                    if (llInsertaLinea || tnPeso != 0 || tnPrecio != 0 || !string.IsNullOrWhiteSpace(tcAgrupacion))
                    {
                        if (tnPrecio != 0) lnAddLinea._Precio = tnPrecio;
                        if (tnPeso != 0) lnAddLinea._Peso = tnPeso;
                        if (!string.IsNullOrWhiteSpace(tcAgrupacion)) lnAddLinea._Agrupacion = tcAgrupacion;
                    }
                    oNuevaLinea = this._AddLinea(lnAddLinea, tnInsertLinea);
                    llLineaInsertada = true;
                }

                // The add-ons "after" hook fires here only when no line was inserted. On a
                // successful insert, any hook call is left to the _AddLinea(line, position)
                // overload.
                if (!llLineaInsertada)
                {
                    this._Addons_AddLinea(TipoExecute.After, oNuevaLinea);
                }
                lnAddLinea._Traspasando = false;
                return oNuevaLinea;
            }

            /// <summary>
            /// Obtiene la linea indicada por parametro
            /// </summary>
            public _TipoDocLin _FindLinea(int tnLinea)
            {
                _TipoDocLin lnLocalizaLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), this);
                // Returns null when no line has that number. The instance created above is not
                // used.
                return _Lineas.ToList<_TipoDocLin>().Find(lnLinea => (lnLinea._Linea == tnLinea));
            }

            /// <summary>
            /// Obtiene la linea de escandallo indicada por parametro
            /// </summary>
            public _TipoDocLin _FindEscandal(string tcEscandal)
            {
                _TipoDocLin lnLocalizaLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), this);
                // The comparison ignores surrounding spaces on both sides. tcEscandal must not be
                // null.
                return _Lineas.ToList<_TipoDocLin>().Find(lnLinea => (lnLinea._Escandal.Trim() == tcEscandal.Trim()));
            }

            /// <summary>
            /// Obtiene la linea del articulo indicado por parametro
            /// </summary>
            public _TipoDocLin _FindArticulo(Articulo toArticulo, string tcAgrupacion = "", decimal tnUnidAgrup = 0)
            {
                _TipoDocLin lnLocalizaLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), this);
                // The item code is compared exactly, while size, colour and grouping are trimmed.
                // Returns null when nothing matches.
                return _Lineas.ToList<_TipoDocLin>().Find(lcArticulo => lcArticulo._Articulo == toArticulo._Codigo
                                                                        && lcArticulo._Talla.Trim() == toArticulo._Talla.Trim()
                                                                        && lcArticulo._Color.Trim() == toArticulo._Color.Trim()
                                                                        && lcArticulo._Agrupacion.Trim() == tcAgrupacion.Trim()
                                                                        && lcArticulo._UnidAgrup == tnUnidAgrup);
            }

            /// <summary>
            /// Obtiene la útima linea introducida en el documento.
            /// </summary>
            /// <returns></returns>
            public _TipoDocLin _FindUltimaLinea()
            {

                int tnUltimaLinea = -1;
                _TipoDocLin lnLocalizaLinea = (_TipoDocLin)Activator.CreateInstance(typeof(_TipoDocLin), this);
                // The result is null when the document has no lines, provided no line carries the
                // number the maximum function returns for an empty document.
                tnUltimaLinea = _Maximo_Numero_Linea(true);
                return _FindLinea(tnUltimaLinea);
            }

            #endregion
        }
    }
}
