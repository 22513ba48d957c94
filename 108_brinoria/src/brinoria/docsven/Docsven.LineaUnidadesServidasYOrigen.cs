/*
 * Works out default units for a sales line, records whether the line must be inserted, updated or
 * left unchanged, and finds the source document (order, deposit, quote, purchase delivery note or
 * service) that a line came from. Default units are set only when the article code is blank. The
 * company's box setting ("wl_cajas") then decides whether a box or a unit is set. Served-unit
 * handling goes through the add-on hooks, which run before and after resolving the header and
 * detail tables of the source type in _Doc and updating units and the source document. The
 * source-document queries read _Doc, _Doc_Num and _Doc_Lin, and run only when a source number
 * exists.
 */
using System;
using System.Data;
using System.Windows.Forms;
///////////////////////////////////////
using brinoria.articulo;
using brinoria.interficies;
using velnetor;
using brinoria.enumerations;
using brinoria.db;
using brinoria.@global;


namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Temporal (Delete) //

        public partial class obveVanLin : IDocVentaLin
        {
            #region Propiedades y campos protegidos

            /// <summary>
            /// Typed as dynamic, so every member used through it (_LinkForm, _DatarowLinea,
            /// _Cabecera) is resolved at run time; a missing member fails then rather than at
            /// compile time.
            /// </summary>
            public dynamic DocVenta
            {
                get
                {
                    return this._oDocVentaRef;
                }
            }

            #endregion

            #region Metodos Protegidos

            /// <summary>
            /// Defaults apply only when the document is bound to a form and the company option to
            /// fill in default units is on; virtual so derived lines can change the rule.
            /// </summary>
            protected virtual bool _Asignar_Unidades_Por_Defecto()
            {
                return this.DocVenta._LinkForm &&
                       EW_GLOBAL._Empresa._InformarUnidadesDefecto;
            }

            /// <summary>
            /// Antes se ha comprobado que este código del artículo está vacío.
            /// En ese caso se le pasa a este método las unidades por defecto o calculadas durante la limpieza previa
            /// </summary>
            /// <param name="tnUnidades"></param>
            /// <param name="tnUniCaja"></param>
            /// <returns></returns>
            private bool Asignar_Unidades_Por_Defecto(ref decimal tnUnidades, ref decimal tnUniCaja)
            {
                // A line that already has units keeps them, so defaults never overwrite a value
                // already entered.
                if (!this._Asignar_Unidades_Por_Defecto() ||
                    this._Unidades != 0) return false;
                // Calculamos las unidades en función de la configuración empresarial de uso de cajas
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) &&
                    Convert.ToDecimal(this._oArticulo._Campo("unicaja")) > 0)
                    tnUniCaja = 1;
                else
                    tnUnidades = 1;

                // True tells the caller that one of the two ref values was set to 1.
                return true;
            }

            /// <summary>
            /// Both counters start at zero; the helper sets at most one of them to 1 before they
            /// are handed on.
            /// </summary>
            private void Asignar_Unidades_Por_Defecto_TipoIva()
            {
                var lnUnidades = 0M;
                var lnUnidadesCaja = 0M;

                /*
                 * Si el código de artículo está vacío, ponemos 1 unidad por defecto si la configuración de uso
                 * de unidades obliga a ello.
                 */
                if (string.IsNullOrWhiteSpace(this._Articulo) && this.Asignar_Unidades_Por_Defecto(ref lnUnidades, ref lnUnidadesCaja))
                    this.Asignar_Unidades_Articulo(lnUnidades, lnUnidadesCaja);
            }

            /// <summary>
            /// The units come from the article record: with boxes enabled and a non-zero unicaja,
            /// _Tipo_PVP 3 sets _Unidades = 1 and any other type sets _Cajas = 1. Every other case
            /// sets _Unidades = 1.
            /// </summary>
            private bool Asignar_Unidades_Articulo(decimal tnUnidades, decimal tnUniCaja)
            {
                // Calculamos las unidades en función del código de artículo y de su configuración en la ficha:
                //  - Uso por cajas
                //  - Número de unidades por caja
                //  - Tipo mínimo de PVP
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")))
                {
                    // Importe por caja superior a 0
                    tnUniCaja = Convert.ToDecimal(this._oArticulo._Campo("unicaja"));
                    // An article with unicaja 0 cannot be sold by the box, so it falls back to one
                    // unit.
                    if (tnUniCaja != 0)
                    {
                        if (this._oArticulo._Tipo_PVP != 3)
                            // Tipo mínimo de PVP en caja
                            this._Cajas = 1;
                        else
                            // Tipo mínimo de PVP en unidad
                            this._Unidades = 1;
                    }
                    else
                        // Unidades por caja a 0
                        this._Unidades = 1;
                }
                else
                    // No se tienen en cuenta cajas
                    this._Unidades = 1;

                // Always reports success; callers cannot tell which field was set from the return
                // value.
                return true;
            }

            /// <summary>
            /// Tells the stock updater which kind of document it is moving stock for; call it
            /// before the updater runs so stock moves are recorded against the right type.
            /// </summary>
            protected virtual void _Configura_Stock(Update_Stocks._TipoDocumento toTipo)
            {
                this._oUpdatestock._Documento = toTipo;
            }

            /// <summary>
            /// Runs the Before add-on hook, resolves the source tables, updates served units and
            /// then the source document, and finally runs the After hook. Each step runs only if
            /// the previous one succeeded.
            /// </summary>
            protected virtual bool _Gestion_Servidas(bool tlDelete = false)
            {
                var llResultado = false;

                // A document can ask to skip served-unit handling entirely; this counts as success
                // and no add-on hook runs.
                if (_oDocVentaRef != null && this._oDocVentaRef._lSaltarGestionServidas)
                    return true;
                // A Before hook returning false cancels the whole process before any table is
                // touched.
                if (!_AddonsGestionarServidas(TipoExecute.Before, tlDelete)) return false;
                var tcTablaCabecera = string.Empty;
                var tcTablaDetalle = string.Empty;
                llResultado = this._Gestion_Servidas_ObtenerTablas(out tcTablaCabecera, out tcTablaDetalle);
                if (llResultado)
                    llResultado = llResultado && this._Gestion_Servidas_UpdateUnidades(tcTablaCabecera, tcTablaDetalle);
                if (llResultado)
                    llResultado = llResultado && this._Gestion_Servidas_UpdateDocumento(tcTablaCabecera, tcTablaDetalle);
                // The After hook runs even when an earlier step failed, and its result does not
                // change the returned value.
                _AddonsGestionarServidas(TipoExecute.After, tlDelete);
                return llResultado;
            }
            /// <summary>
            /// Método que se encarga de comprobar los tipos de documento y extraer las tablas a utilizar
            /// </summary>
            /// <param name="tcTablaCabecera">Tabla de Cabecera del Documento</param>
            /// <param name="tcTablaDetalle">Tabla de Detalle del Documento</param>
            /// <returns></returns>
            protected virtual bool _Gestion_Servidas_ObtenerTablas(out string tcTablaCabecera, out string tcTablaDetalle)
            {
                // Both outputs start empty, so an unsupported type leaves empty names and returns
                // false, which stops _Gestion_Servidas before any update.
                var llResultado = false;
                tcTablaCabecera = "";
                tcTablaDetalle = "";
                /*
                 * 1) C_PEDIVE		    - Cabecera Pedido de venta
                 * 2) C_ALBDEP       	- Cabecera del deposito
                 * 3) C_PRESUV	  	    - Cabecera Presupuesto de venta
                 * 4) C_ALBCOM          - Cabecera Albaran de compra 
                 */
                switch (this._Doc)
                {
                    case 1:
                        tcTablaCabecera = "c_pedive";
                        tcTablaDetalle = "d_pedive";
                        llResultado = true;
                        break;
                    case 2:
                        tcTablaCabecera = "c_albdep";
                        tcTablaDetalle = "d_albdep";
                        llResultado = true;
                        break;
                    case 3:
                        tcTablaCabecera = "c_presuv";
                        tcTablaDetalle = "d_presuv";
                        llResultado = true;
                        break;
                    case 4:
                        tcTablaCabecera = "c_albcom";
                        tcTablaDetalle = "d_albcom";
                        llResultado = true;
                        break;
                }
                return llResultado;
            }

            /// <summary>
            /// Builds the current DataRow for this line and compares it with the copy saved by the
            /// previous call. A difference means Update, no previous copy means Insert, and an
            /// identical row means Nothing. The new row then becomes the copy for the next
            /// comparison.
            /// </summary>
            protected internal void _InsertUpdateLinea()
            {

				DataRow loDataRowLinea = this.DocVenta._DatarowLinea(this);

                // When only user-modified fields are tracked, they are written into the row before
                // comparison, so the comparison sees exactly what will be saved.
                if (this._lGuardarCamposDistintos)
                {
                    // EN VEZ DE GUARDAR TODOS LOS CAMPOS DE LA LINEA VOY A GUARDAR SOLO LOS CAMPOS
                    // QUE LA USUARIA HAYA MODIFICADO DE LINEA. ESTOS CAMPOS SE GUARDAN EN UNA COLECCION.
                    this.GuardarCamposDistintosDataRow(loDataRowLinea);
                }

                // compare rows
                if (this._drLineaCopia != null)
                {
                    var lDataRow2 = this._drLineaCopia;
                    // DataRowComparer compares the rows column by column, so two distinct row
                    // objects with equal values count as unchanged.
                    var lDataRowComparer = DataRowComparer.Default;

                    if (lDataRowComparer.Equals(lDataRow2, loDataRowLinea) == false)
                    {
                        this._eInsertUpdate = eTipoActualizacionDocumento.Update;
                        // Stamping the header's modification time only on Insert or Update keeps
                        // an untouched line from marking the document as changed.
                        this.DocVenta._Cabecera._Modified = System.DateTime.Now;
                    }
                    else
                    {
                        this._eInsertUpdate = eTipoActualizacionDocumento.Nothing;
                    }
                }
                else
                {
                    this._eInsertUpdate = eTipoActualizacionDocumento.Insert;
                    this.DocVenta._Cabecera._Modified = System.DateTime.Now;
                }
                // The current row replaces the previous copy, so a second call with no edits in
                // between yields Nothing.
                this._drLineaCopia = null;
                this._drLineaCopia = loDataRowLinea;
            }

            /// <summary>
            /// Totals the whole source document (all lines). It returns true only when the query
            /// runs and returns at least one row; loResultados holds the grouped totals.
            /// </summary>
            protected internal bool _Buscar_Document_Origen(ref DataTable loResultados)
            {

                // No source number means nothing to look up. Deposit sources (type 2) are ignored
                // when the company does not use deposits.
                if (string.IsNullOrWhiteSpace(this._Doc_Num) || (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")) &&
                                     this._Doc == 2))
                    return false;

                if (!DB.SQLExec(this.obtenerQueryParaConsultaDeLineaOrigen(false), ref loResultados))
                {
                    return false;
                };
                if (loResultados.Rows.Count > 0) return true;
                return false;
            }

            /// <summary>
            /// Same as _Buscar_Document_Origen, but the query is limited to the source line in
            /// _Doc_Lin, giving that line's totals.
            /// </summary>
            protected internal bool _Buscar_Document_Origen_Filtrado_Por_Linea(ref DataTable loResultados)
            {
                if (string.IsNullOrWhiteSpace(this._Doc_Num) || (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_depositos")) &&
                                     this._Doc == 2))
                    return false;

                if (!DB.SQLExec(this.obtenerQueryParaConsultaDeLineaOrigen(true), ref loResultados))
                {
                    return false;
                };
                if (loResultados.Rows.Count > 0) return true;
                return false;
            }

            /// <summary>
            /// Builds the SELECT for the source of type _Doc; tcNombre becomes the literal "tipo"
            /// column shown with the results.
            /// </summary>
            private string obtenerQueryParaConsultaDeLineaOrigen(bool tlFiltrarPorLinea)
            {
                var tcTablaCabecera = string.Empty;
                var tcTablaDetalle = string.Empty;
                var tcNombre = string.Empty;
                var tcSql = string.Empty;

                switch (this._Doc)
                {
                    case 1:
                        tcTablaCabecera = "c_PEDIVE";
                        tcTablaDetalle = "D_PEDIVE";
                        tcNombre = "Pedido de venta";
                        break;
                    case 2:
                        tcTablaCabecera = "C_ALBDEP";
                        tcTablaDetalle = "D_ALBDEP";
                        tcNombre = "Depósito de venta";
                        break;
                    case 3:
                        tcTablaCabecera = "C_PRESUV";
                        tcTablaDetalle = "D_PRESUV";
                        tcNombre = "Presupuesto de venta";
                        break;
                    case 4:
                        tcTablaCabecera = "C_ALBCOM";
                        tcTablaDetalle = "D_ALBCOM";
                        tcNombre = "Albarán de compra";
                        break;

                    case 7:
                        tcTablaCabecera = "SERVEIS";
                        tcTablaDetalle = "";
                        tcNombre = "Servicio";
                        break;

                    default: break;
                }

                // Orders, deposits and quotes sum boxes, units, served units and served boxes per
                // header. _Doc_Num packs number and letter: for "0000001234AB" the number is
                // "0000001234" and the letter "AB". For these types it must therefore be at least
                // 12 characters, or Substring throws.
                if (this._Doc != 4 && this._Doc != 7)
                {
                    tcSql = "SELECT " + DB.SQLString(tcNombre) +
                                 " as tipo" +
                                 ",c.letra" +
                                 ",c.numero" +
                                 ",sum(d.cajas) as cajas" +
                                 ",sum(d.unidades) as unidades " +
                                 ",sum(d.servidas) as servidas" +
                                 ", sum(d.cajaserv) as cajaserv" +
                                  " FROM " + DB.SQLDatabase(tcTablaCabecera) + " c" +
                                  " INNER JOIN " + DB.SQLDatabase(tcTablaDetalle) + " d" +
                                  " On c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra" +
                                 " WHERE c.empresa= " + DB.SQLString(this._Empresa) +
                                 " and c.numero = " + DB.SQLString(this._Doc_Num.Substring(0, 10)) +
                                 " AND d.letra = " + DB.SQLString(this._Doc_Num.Substring(10, 2)) + " " +
                                 (tlFiltrarPorLinea ? " and d.linia = " + DB.SQLString(this._Doc_Lin) : string.Empty) + "" +
                                 "Group by c.letra,c.numero ";
                }
                else if (this._Doc == 4)
                {
                    // A purchase delivery note is matched by its detail lines whose albven equals
                    // this document's letter plus number, for the given supplier and source line.
                    // The line filter applies here whether or not tlFiltrarPorLinea is set, and
                    // served columns are not returned.
                    tcSql = "SELECT " + "'Albarán de compra'" +
                                 " as tipo" +
                                 ",c.numero" +
                                 ", c.proveedor" +
                                 ",sum(d.cajas) as cajas" +
                                 ",sum(d.unidades) as unidades" +
                                  " FROM " + DB.SQLDatabase(tcTablaCabecera) + " c" +
                                  " INNER JOIN " + DB.SQLDatabase(tcTablaDetalle) + " d" +
                                  " On c.empresa = d.empresa and c.numero = d.numero and c.proveedor = d.proveedor" +
                                 " WHERE d.empresa= " + DB.SQLString(this._Empresa) +
                                 " and d.albven = " + DB.SQLString(this._Letra + this._Numero) +
                                 " and d.numero = " + DB.SQLString(this._Doc_Num.Substring(0, 10)) +
                                 " AND d.linia = " + DB.SQLString(this._Doc_Lin) +
                                 " AND d.proveedor = " + DB.SQLString(this._Proveedor) +
                                 " Group by c.numero, c.proveedor ";
                }
                else
                {
                    // A service has no detail table, so the query only confirms that the service
                    // code exists. It returns fixed blank letra and zero boxes and units so the
                    // columns match the other types.
                    tcSql = "SELECT " + DB.SQLString(tcNombre) +
                                 " as tipo" +
                                 ",'  ' as letra" +
                                 ",c.codigo as numero" +
                                 ", 0 as cajas" +
                                 ", 0 as unidades" +
                                  " FROM " + DB.SQLDatabase("serveis", tcTablaCabecera) + " c" +
                                 " WHERE c.empresa= " + DB.SQLString(this._Empresa) +
                                 " and c.CODIGO = " + DB.SQLString(this._Doc_Num.Substring(0, 10)) + " Group by c.codigo ";
                }
                // Only the first ten characters of _Doc_Num are used for types 4 and 7, so a
                // shorter value fails in Substring here as well.
                return tcSql;

            }

            #endregion
        }



		#endregion









	}
}
