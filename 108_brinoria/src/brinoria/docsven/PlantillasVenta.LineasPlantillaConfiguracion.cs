/*
 * Configures and runs the line grid of a sales template: the lines live in table D_PLANTLIN, and
 * each one holds an article, size, colour, quantities, prices, discounts and some hidden values.
 * CrearEstructura declares the browse lookups and the grid fields. _Configurar_Grid then shows
 * exactly one of the four price columns, chosen by the parent PlantillasVenta's currency and
 * tariff, and hooks the F4 handler that limits the size and colour lookups to the current article.
 * Codes picked in the multi-select article browser are queued in _listLineas and turned into lines
 * by _RecalcularDatos. Comments and breakdown rows are appended or inserted by their own methods.
 * Deleting a line can also remove the matching per-customer personalisation held by the parent. In
 * LineaPlantilla, the _Articulo setter validates the code and resets the dependent fields, and the
 * _Linea getter numbers new lines on first read.
 */
using brinoria.articulo;
using brinoria.botones;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
	public partial class PlantillasVenta : ewMante
	{
        public partial class LineasPlantilla : ewManteTRel<LineasPlantilla.LineaPlantilla, LineasPlantilla.Clave>
        {
            #region [Configuración Mante]

            /// <summary>
            /// Sets up the lookups and declares every grid field in order through _AddCampoTRel.
            /// The visibility of the size/colour, boxes, weight and discount columns is taken from
            /// _trabajaConTallaColor, _trabajaConCajas, _trabajaConPeso and _numeroDeColumnasDeDto
            /// at the moment this runs, so those values must already be set when it is called.
            /// </summary>
            private void CrearEstructura()
            {
                // --------------------
                // Configuración Browse
                // --------------------
                // ------------
                // Browse talla
                btBrowTallas._Campos = "Codigo,Nombre";
                // The size lookup lists Codigo and Nombre from tallas in COMUNES, searches by
                // Nombre by default and returns CODIGO; the F4 handler later replaces its rows
                // with the current article's own sizes through _DatatablePersonalizado.
                btBrowTallas._Campo_Predet = "Nombre";
                btBrowTallas._Clave = "CODIGO";
                btBrowTallas._DataBase = "COMUNES";
                btBrowTallas._Tabla = "tallas";
                btBrowTallas._Titulo = "Buscar Talla";
                btBrowTallas._Titulos_Campos = "Código,Nombre";

                // -------------
                // Browse color
                btBrowColores._Campos = "Codigo,Nombre";
                // The colour lookup is built the same way over colores; the F4 handler later feeds
                // it the article's colours with the rgb column removed.
                btBrowColores._Campo_Predet = "Nombre";
                btBrowColores._Clave = "CODIGO";
                btBrowColores._DataBase = "COMUNES";
                btBrowColores._Tabla = "colores";
                btBrowColores._Titulo = "Buscar Color";
                btBrowColores._Titulos_Campos = "Código,Nombre";

                // ----------------
                // Browse articulo
                obtBrowArticulo._Condicion = " A.BAJA = " + DB.SQLFalse() + " And A.TIPO_ART != 3 AND A.nombre <> '' ";

                // -------------
                // Estructura
                // -------------
                _DataBase = "GESTION";
                // Lines are read from and written to D_PLANTLIN in GESTION; each _AddCampoTRel
                // call below pairs a line property with the name given as its second argument.
                _Tabla = "D_PLANTLIN";

                // No fixed condition is added here; the Clave class marks _Plantilla as the filter
                // part of the key.
                _Condicion = "";
                _Titulo_Browser = "Buscar artículo";

                //                                                                                         CampoTRel
                //          Campo           |  Descripcion | Dis_Grid          |   Dis_Detalle     | Updatable        | Editable        | Etiqueta Grid      | Tipo Dato             | Mascara    /////////////////////////////////////////
                // ---------------------------------------------------------------------------------------------------------------------------------------------
                _AddCampoTRel("_Plantilla", "Plantilla", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null);
                // The line number is hidden but kept updatable; when it is still 0, the
                // LineaPlantilla._Linea getter assigns it.
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "", gridColumnsTypes.Número, null);

                // The grid header reads "Concepto" when esAsesorContable returns true and
                // "Artículo" otherwise; this is decided once, when the structure is built.
                ewCampoTRel _definicionArticulo = _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, esAsesorContable() ? "Concepto" : "Artículo", gridColumnsTypes.Texto, null);
                _definicionArticulo._PermiteDuplicados = true; // Permite duplicados P364238

                // A typed article code is checked against Codigo in the Articulo table of Gestion,
                // with Nombre as the looked-up field and _Definicion as the target field; the
                // error text below is the message for a code that finds no row.
                _definicionArticulo._Validar_Dato_BaseDatos = "Gestion";
                _definicionArticulo._Validar_Dato_Tabla = "Articulo";
                _definicionArticulo._Validar_Dato_Clave = "Codigo";
                _definicionArticulo._Validar_Dato_Campos = "Nombre";
                _definicionArticulo._Validar_Asignar_Cargando = false;
                _definicionArticulo._Validar_Dato_CampoTRel_Asignar = "_Definicion";
                _definicionArticulo._Error_Validar_Dato = "El código de artículo indicado no existe.";

                // The article lookup allows selecting several rows; after it closes,
                // _Browser__Click_After queues the chosen codes and turns them into lines.
                _definicionArticulo._Browser = obtBrowArticulo;
                _definicionArticulo._Browser._Seleccion_Multiple = true;
                _definicionArticulo._Browser._Click_After += _Browser__Click_After;
                _definicionArticulo._Mante = new btManteArticulos();

                // Añade el campo para hacer visible la descripción del articulo
                ewCampoTRel _definicion = _AddCampoTRel("_Definicion", "Definicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Definición", gridColumnsTypes.Texto, null);
                // The definition column takes the width left over in the grid, but never less than
                // 300 pixels.
                _definicion._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.Fill;
                _definicion._MinimumWidth = 300;

                // The size column is shown only when _trabajaConTallaColor is set, yet it stays
                // updatable, so its value is still saved while hidden.
                ewCampoTRel _Talla = _AddCampoTRel("_Talla", "Talla", _trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Talla", gridColumnsTypes.Texto, null);
                _Talla._PermiteDuplicados = true; // Permite duplicados P364238

                _Talla._Validar_Dato_BaseDatos = "Comunes";
                _Talla._Validar_Dato_Tabla = "Tallas";
                _Talla._Validar_Dato_Clave = "Codigo";
                _Talla._Validar_Dato_Campos = "Nombre";
                _Talla._Validar_Asignar_Cargando = false;
                _Talla._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader; // P197-50759
                // The message points to the article because _Talla is normally filled from the
                // article in the _Articulo setter, not typed by hand.
                _Talla._Error_Validar_Dato = "El código de talla relacionado en el artículo no existe en el mantenimiento de tallas";
                _Talla._Browser = btBrowTallas;
                _Talla._Mante = new btManteTallas();

                ewCampoTRel _Color = _AddCampoTRel("_Color", "Color", _trabajaConTallaColor ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Color", gridColumnsTypes.Texto, null);
                _Color._PermiteDuplicados = true; // Permite duplicados P364238

                _Color._Validar_Dato_BaseDatos = "Comunes";
                _Color._Validar_Dato_Tabla = "Colores";
                _Color._Validar_Dato_Clave = "Codigo";
                _Color._Validar_Dato_Campos = "Nombre";
                _Color._Validar_Asignar_Cargando = false;
                _Color._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.ColumnHeader; // P197-50759
                _Color._Error_Validar_Dato = "El código de color relacionado en el artículo no existe en el mantenimiento de colores";
                _Color._Browser = btBrowColores;
                _Color._Mante = new btManteColores();

                // The boxes header is the trimmed global variable wc_descajas, and the number
                // format comes from the wc_mascaracajas mask; the units header is built the same
                // way from wc_desunidades.
                _AddCampoTRel("_Cajas", "Cajas", _trabajaConCajas ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas")).Trim(), gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_mascaracajas));
                // Units is the only quantity column that is always visible, whatever the
                // configuration flags say.
                _AddCampoTRel("_Unidades", "Unidades", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim(), gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
                _AddCampoTRel("_Peso", "Peso", _trabajaConPeso ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Peso", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));

                // --------------------
                // Precios
                // --------------------
                //                                                                                                                                                                                                                                Campo           |  Descripcion | Dis_Grid          |   Dis_Detalle     | Updatable        | Editable        | Etiqueta Grid      | Tipo Dato             | Mascara   
                _AddCampoTRel("_CalcularPrecio", "Calcular", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Calcular Precio", gridColumnsTypes.Lógico, null, Convert.ToDecimal(8));

                // All four price columns are declared visible here, but _Configurar_Grid hides all
                // of them and shows just one, depending on the currency and whether the tariff
                // includes VAT.
                _AddCampoTRel("_Precio", "Precio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Precio", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
                _AddCampoTRel("_PrecioIVA", "Precioiva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Precio", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));

                _AddCampoTRel("_PrecioDivisa", "Preciodiv", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Precio", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
                _AddCampoTRel("_PrecioDivisaIVA", "Prediviva", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Precio", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));

                // --------------------
                // Descuentos
                // --------------------
                //                                                                                                                                                                   Campo           |  Descripcion | Dis_Grid          |   Dis_Detalle     | Updatable        | Editable        | Etiqueta Grid      | Tipo Dato             | Mascara   
                _AddCampoTRel("_CalcularDescuentos", "Calculard", _numeroDeColumnasDeDto > 0 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Calcular Dtos", gridColumnsTypes.Lógico, null, Convert.ToDecimal(8));
                // The discount columns follow _numeroDeColumnasDeDto. With a value of 1, the
                // calculate flag and Dto1 are shown and Dto2 is hidden; with 2 or more, both
                // discounts are shown; with 0, all three are hidden.
                _AddCampoTRel("_Dto1", "Dto1", _numeroDeColumnasDeDto > 0 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Dto1", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc), Convert.ToDecimal(4));
                _AddCampoTRel("_Dto2", "Dto2", _numeroDeColumnasDeDto > 1 ? ewCampoTRel.Visible.Si : ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Dto2", gridColumnsTypes.Número, new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc), Convert.ToDecimal(4));

                // --------------------
                // Campos auxiliares
                // --------------------
                _AddCampoTRel("_TipoIVA", "Tipo_IVA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                // These hidden, non-editable fields, together with _TipoIVA above, are still
                // updatable, so values set in code (for example _Escandallo from the breakdown
                // methods) are stored with the line.
                _AddCampoTRel("_Coste", "Coste", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Cuenta", "Cuenta", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Escandallo", "Escandal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Usuario", "Usuario", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
            }

            /// <summary>
            /// Runs the base grid configuration first, so the columns looked up below by name
            /// already exist, and then caps typed article codes at 48 characters.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                (((Mantegrid)_Grid)._Grid.Columns["_Articulo"] as Mantegrid.ewDataGridViewTextBoxColumn).MaxInputLength = 48;

                //Prioridad 248597: Oculatamos los campos de precios antes de configurar
                ((Mantegrid)_Grid)._Grid.Columns["_Precio"].Visible = false;
                ((Mantegrid)_Grid)._Grid.Columns["_PrecioIVA"].Visible = false;
                ((Mantegrid)_Grid)._Grid.Columns["_PrecioDivisa"].Visible = false;
                ((Mantegrid)_Grid)._Grid.Columns["_PrecioDivisaIVA"].Visible = false;

                //Verification 2889643 Hidden columns depending on the configuration of it
                if (((PlantillasVenta)_ewMantePrincipal)._Divisa == "000")
                {
                    // For currency "000", _PrecioIVA is shown when the parent's tariff includes
                    // VAT, with _cDesIVAIGIC in the header; otherwise the plain _Precio column is
                    // shown.
                    if (((PlantillasVenta)_ewMantePrincipal).esTarifaIVAIncluido(((PlantillasVenta) _ewMantePrincipal)._Tarifa))
                    {
                        ((Mantegrid)_Grid)._Grid.Columns["_PrecioIVA"].Visible = true;
                        ((Mantegrid)_Grid)._Grid.Columns["_PrecioIVA"].HeaderText = "Precio " + _cDesIVAIGIC;
                    }
                    else
                    {
                        ((Mantegrid)_Grid)._Grid.Columns["_Precio"].Visible = true;
                        ((Mantegrid)_Grid)._Grid.Columns["_Precio"].HeaderText = "Precio";
                    }
                }
                else
                {
                    // For any other currency, the symbol is read from SIMBOLO in the MONEDA table
                    // by the currency code, with trailing spaces trimmed, and placed in the
                    // header: a symbol "X" gives "Precio (X)".
                    string cSimbolo = DB.SQLValor("MONEDA", "CODIGO", ((PlantillasVenta)_ewMantePrincipal)._Divisa, "SIMBOLO", "GESTION").ToString().TrimEnd();
                    // The currency's sale-price mask is applied both to the field definition and
                    // to the column display format, so values are formatted the same way when
                    // edited and when shown.
                    ewMascara mascara = ewbase.Divisa._MascaraDivisa(((PlantillasVenta)_ewMantePrincipal)._Divisa, "preuventa");

                    if(((PlantillasVenta)_ewMantePrincipal).esTarifaIVAIncluido(((PlantillasVenta) _ewMantePrincipal)._Tarifa))
                    {
                        _ListDefCampos["_PrecioDivisaIVA"]._Mascara = mascara;
                        ((Mantegrid)_Grid)._Grid.Columns["_PrecioDivisaIVA"].DefaultCellStyle.Format = mascara._Mascara_Net;
                        ((Mantegrid)this._Grid)._Grid.Columns["_PrecioDivisaIVA"].HeaderText = "Precio " + _cDesIVAIGIC + " (" + cSimbolo + ")";
                        ((Mantegrid)this._Grid)._Grid.Columns["_PrecioDivisaIVA"].Visible = true;
                    }
                    else
                    {
                        _ListDefCampos["_PrecioDivisa"]._Mascara = mascara;
                        ((Mantegrid)_Grid)._Grid.Columns["_PrecioDivisa"].DefaultCellStyle.Format = mascara._Mascara_Net;
                        ((Mantegrid)this._Grid)._Grid.Columns["_PrecioDivisa"].HeaderText = "Precio (" + cSimbolo + ")";
                        ((Mantegrid)this._Grid)._Grid.Columns["_PrecioDivisa"].Visible = true;
                    }

                    // Refreshes the grid only in the foreign-currency branch, after the mask and
                    // column of the currency price have been replaced.
                    _Refresh("");
                }

                ((Mantegrid)_Grid)._F4_BeforeClick += LineasPlantilla__F4_BeforeClick;
            }

            /// <summary>
            /// Deletes a line in three steps. If a matching customer personalisation exists, the
            /// user must confirm; then the base delete runs; only if it succeeds is the first
            /// matching personalisation removed and DeleteLineasAsociadas(false) called.
            /// </summary>
            public override bool _DeleteItem(LineaPlantilla toItem)
            {
                // Starts as true, so a line without a personalisation is deleted without asking.
                bool eliminarLinea = true;

                // Pregunto si el artículo de la línea que quieren eliminar está dado de alta en personalización de artículos por cliente
                if (BuscarPlantillaCliente(toItem))
                {
                    // Only an explicit Yes keeps eliminarLinea true; any other answer cancels the
                    // delete, and the wording switches between concept and article as
                    // esAsesorContable decides.
                    eliminarLinea = FUNCTIONS._MessageBox("El "+ (esAsesorContable() ? "concepto" : "artículo") + " de la línea que se intenta borrar está añadido en personalización de unidades por cliente. " + Environment.NewLine +
                                    "Al eliminar la línea se eliminará también la personalización para dicho " + (esAsesorContable() ? "concepto" : "artículo") + ". " + Environment.NewLine + Environment.NewLine +
                                    "¿Desea eliminar la línea de " + (esAsesorContable() ? "concepto" : "artículo") + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes;
                }

                if(eliminarLinea)
                {
                    // The base result decides whether any cleanup follows; if the base refuses,
                    // neither the personalisation nor the associated lines are touched.
                    eliminarLinea = base._DeleteItem(toItem);
                    if (eliminarLinea)
                    {
                        // Matches on the template, and on article, size and colour compared
                        // without trailing spaces, the same rule as in BuscarPlantillaCliente.
                        foreach (PlantillasVenta.PersonalizacionesArtCli.PersonalizacionArtCli personalizacion in ((PlantillasVenta)_ewMantePrincipal)._Personalizaciones)
                        {
                            if (personalizacion._Plantilla == toItem._Plantilla && personalizacion._Articulo.TrimEnd() == toItem._Articulo.TrimEnd() && personalizacion._Talla.TrimEnd() == toItem._Talla.TrimEnd() && personalizacion._Color.TrimEnd() == toItem._Color.TrimEnd())
                            {
                                ((PlantillasVenta)_ewMantePrincipal)._Personalizaciones._DeleteItem(personalizacion);
                                // Only the first match is removed, and leaving the loop straight
                                // away also stops the enumeration right after the collection has
                                // changed.
                                break;
                            }
                        }

                        toItem.DeleteLineasAsociadas(false);
                    }
                }

                // Returns false both when the user declines and when the base delete refuses.
                return eliminarLinea;
            }

            /// <summary>
            /// Revisa si el artículo de la línea está añadido en personalización de artículos por cliente
            /// </summary>
            /// <param name="lineaPlantilla"></param>
            /// <returns></returns>
            private bool BuscarPlantillaCliente(LineaPlantilla lineaPlantilla)
            {
                // A personalisation matches when _Plantilla is exactly equal and article, size and
                // colour are equal after TrimEnd; for example "A1  " matches "A1". The search
                // stops at the first hit.
                foreach (PlantillasVenta.PersonalizacionesArtCli.PersonalizacionArtCli personalizacion in ((PlantillasVenta)_ewMantePrincipal)._Personalizaciones)
                {
                    if (personalizacion._Plantilla == lineaPlantilla._Plantilla && personalizacion._Articulo.TrimEnd() == lineaPlantilla._Articulo.TrimEnd() && personalizacion._Talla.TrimEnd() == lineaPlantilla._Talla.TrimEnd() && personalizacion._Color.TrimEnd() == lineaPlantilla._Color.TrimEnd())
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
			/// Función que averigüa si se está trabajando con Asesoria Contable.
			/// Primero se averigua el número de asesor contable y después se comprueba la solución, si es preXXI, con el número de asesor comprueba si es una solución contable. Sinó no es contable.
			/// Esto lo debemos hacer desde EW ya que no tiene acceso a BrinoRia.SIVA.DLL.
			/// </summary>
			/// <returns></returns>
			private bool esAsesorContable()
            {
                // Convert.ToInt32 turns a null variable into 0, so with no wn_AsesorContable value
                // the result depends only on whether _Solucion equals 1.
                int wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                return EW_GLOBAL._Solucion == 1 || wn_AsesorContable > 0;
            }

            /// <summary>
            /// Se establece datos que corresponden a los browser antes de aburir cualquiera
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="toBrowser"></param>
            private void LineasPlantilla__F4_BeforeClick(object sender, ref btBrowser toBrowser)
            {
                // Reads the line bound to the current grid row, so a current row must exist when
                // F4 is pressed.
                LineaPlantilla toItem = (LineaPlantilla)((Mantegrid)_Grid)._Grid.CurrentRow.DataBoundItem;
                DataTable dtActual = new DataTable();
                // The name of the current cell's column decides which lookup, if any, gets a
                // custom row source.
                String cCampoActual = ((Mantegrid)_Grid)._Grid.CurrentCell.OwningColumn.Name;
                switch (cCampoActual)
                {
                    case "_Talla":
                        // Limits the size lookup to the sizes of the current line's article;
                        // reading _oArticulo relies on it having been built from the line's code.
                        dtActual = toItem._oArticulo._Tallas();
                        btBrowTallas._DatatablePersonalizado = dtActual;
                        break;
                    case "_Color":
                        dtActual = toItem._oArticulo._Colores();
                        // The rgb column is dropped from the article's colour table before the
                        // table is handed to the colour lookup.
                        dtActual.Columns.Remove("rgb");
                        btBrowColores._DatatablePersonalizado = dtActual;
                        break;
                    // Any other column leaves both lookups unchanged.
                    default:
                        break;
                }
            }

            /// <summary>
            /// Carga los articulos seleccionados en la ventana de selección de artículos del mantenimiento
            /// </summary>
            /// <param name="tlAceptar"></param>
            private void _Browser__Click_After(bool tlAceptar)
            {
                // Acts only when the lookup returned at least one code; a null or empty selection
                // adds no lines.
                if (obtBrowArticulo._Codigo_List != null && obtBrowArticulo._Codigo_List.Count > 0)
                {
                    // The selected codes are the keys of _Codigo_List and are queued in that
                    // dictionary's enumeration order.
                    foreach (String articulo in obtBrowArticulo._Codigo_List.Keys)
                    {
                        _listLineas.Add(articulo);
                    }

                    // Turns the queued codes into grid lines and empties the queue.
                    _RecalcularDatos();

                    // Clearing the selection stops the same codes being added again on the next
                    // accept; afterwards the current cell moves to the first column of the last
                    // row.
                    obtBrowArticulo._Codigo_List.Clear();

                    //Incidencia 2064463
                    ((Mantegrid)_Grid)._Grid.CurrentCell = ((Mantegrid)_Grid)._Grid[0, ((Mantegrid)_Grid)._Grid.Rows.Count - 1];
                }
            }

            /// <summary>
            /// Calcula los datos de cada línea
            /// </summary>
            protected internal void _RecalcularDatos()
            {

                // For each queued code, the last line is reused when its article is blank;
                // otherwise a new line is added first. Assigning _Articulo runs the validating
                // setter. Example: lines [A, blank] and queue [X, Y] give [A, X, Y]. If X fails
                // validation, the blank line keeps its empty code and Y is placed on that same
                // line.
                foreach (String articulo in _listLineas)
                {
                    if (_Items.Count == 0 || !String.IsNullOrWhiteSpace(_Items[_Items.Count - 1]._Articulo))
                    {
                        this._NewItem(-1);
                    }

                    _Items[_Items.Count - 1]._Articulo = articulo;
                }
                // Empties the queue so a later call does not add the same codes again.
                _listLineas.Clear();
            }

            /// <summary>
            /// Añade líneas de comentarios
            /// </summary>
            /// <param name="tcDefinicion"></param>
            protected internal void _AnadirComentarios(string tcDefinicion, string tcEscandallo)
            {
                // The last line is reused only when its _Definicion is blank; for example, a last
                // line with an article but no definition gets the comment written into it.
                if (_Items.Count == 0 || !String.IsNullOrWhiteSpace(_Items[_Items.Count - 1]._Definicion))
                {
                    this._NewItem(-1);
                }
                int i = _Items.Count - 1;
                _Items[i]._Definicion = tcDefinicion;
                _Items[i]._Escandallo = tcEscandallo;
            }

            /// <summary>
            /// Añade líneas de escandalllo al final de la tabla
            /// </summary>
            /// <param name="dataRow"></param>
            protected internal void _AnadirEscandallo(DataRow dataRow,string tcEscandallo)
            {
                // As in _AnadirComentarios, the decision to reuse or append looks only at the last
                // line's _Definicion, not its article.
                if (_Items.Count == 0 || !String.IsNullOrWhiteSpace(_Items[_Items.Count - 1]._Definicion))
                {
                    this._NewItem(-1);
                }
                Int32 i = _Items.Count - 1;
                // Stores the breakdown identifier followed by "LIN"; for example, "E01" becomes
                // "E01LIN".
                _Items[i]._Escandallo = tcEscandallo + "LIN";
                // The article is set first because its setter resets size, colour, _TipoIVA, units
                // and weight; size, colour, units and price from the row are written afterwards so
                // they are not overwritten.
                _Items[i]._Articulo = (dataRow.Field<string>("componente"));
                _Items[i]._Talla = (dataRow.Field<string>("talla"));
                _Items[i]._Color = (dataRow.Field<string>("color"));
                // Field<decimal> needs non-null values in uniescan2 and precio1, and Field<Int32>
                // below needs a non-null ndesglose.
                _Items[i]._Unidades = (dataRow.Field<decimal>("uniescan2"));
                _Items[i]._Precio = (dataRow.Field<decimal>("precio1"));

                // When ndesglose is 4, the "00" VAT type set by the article setter is replaced
                // with an empty string.
                if (dataRow.Field<Int32>("ndesglose") == 4)
                {
                    _Items[_Items.Count - 1]._TipoIVA = String.Empty;
                }
            }

            /// <summary>
            /// Inserta escandallos a partir de la línea del escandallo
            /// </summary>
            /// <param name="tnLinea"></param>
            /// <param name="dataRow"></param>
            /// <param name="tcEscandallo"></param>
            protected internal void _InsertarEscandallo(Int32 tnLinea, DataRow dataRow, string tcEscandallo)
            {
                // A new line is requested at tnLinea - 1 unless the last line is blank in both
                // article and definition. The fields are then written to the item at index
                // tnLinea, which must exist after this step.
                if (_Items.Count == 0 || !String.IsNullOrWhiteSpace(_Items[_Items.Count - 1]._Articulo) || !String.IsNullOrWhiteSpace(_Items[_Items.Count - 1]._Definicion))
                {
                    this._NewItem(tnLinea - 1);
                }
                // Follows the same order as _AnadirEscandallo: the article first, then the row
                // values that its setter would otherwise reset.
                _Items[tnLinea]._Escandallo = tcEscandallo + "LIN";
                _Items[tnLinea]._Articulo = (dataRow.Field<string>("componente"));
                _Items[tnLinea]._Talla = (dataRow.Field<string>("talla"));
                _Items[tnLinea]._Color = (dataRow.Field<string>("color"));
                _Items[tnLinea]._Unidades = (dataRow.Field<decimal>("uniescan2"));
                _Items[tnLinea]._Precio = (dataRow.Field<decimal>("precio1"));

                // Clears the VAT type under the same ndesglose rule as in _AnadirEscandallo.
                if (dataRow.Field<Int32>("ndesglose") == 4)
                {
                    _Items[tnLinea]._TipoIVA = String.Empty;
                }
            }
            #endregion

            #region [Clase Clave]
            /// <summary>
            /// The key of a template line: _Plantilla is the filter part, and _Linea carries the
            /// line number but is not flagged as key, filter or line field.
            /// </summary>
            public class Clave : interficies.IClaves
            {
                #region [Propiedades]
                public ClaveTRel _Plantilla { get; set; }
                public ClaveTRel _Linea { get; set; }
                #endregion

                #region [Metodos]
                public Clave()
                {
                    // Starts with an empty template code.
                    _Plantilla = new ClaveTRel { _EsFiltro = true, _Valor = "" };
                    // _Linea starts as the integer 0, not as a string like _Plantilla.
                    _Linea = new ClaveTRel { _EsCampoLinea = false, _EsFiltro = false, _EsClave = false, _Valor = 0 };
                }
                #endregion
            }
            #endregion

            #region [Clase LineaPlantilla]
            public partial class LineaPlantilla : interficies.ILinTRel, interficies.IDocumentLinea
            {
                #region [Sempaforos]
                internal bool _lSemaforoEscandallo;
                internal bool _lSemaforoArticulo;
                #endregion

                #region [Atributos de Clase]
                /// <summary>
                /// A value of 0 means the line has not been numbered yet; the _Linea getter assigns
                /// a number on first read.
                /// </summary>
                private int _nLinea;
                /// <summary>
                /// The owning grid. When it is null, the _Articulo setter skips both article
                /// validation and the duplicate check, and accepts the code as given.
                /// </summary>
                private LineasPlantilla loParent;
                private decimal _privateCajas;
                private decimal _privateUnidades;
                private decimal _privatePeso;
                private bool _lCalcularPrecio;
                private decimal _nPrecio;
                private decimal _nPrecioIVA;
                private decimal _nPrecioDivisa;
                private decimal _nPrecioDivisaIVA;
                private bool _lCalcularDescuentos;
                private decimal _nDto1;
                private decimal _nDto2;
                private decimal _cCoste;
                #endregion

                #region [Propiedades]
                //Cumplimiento IVA IGIC IVAIGIC
                public int _LineaReal { get { return _Linea; } }
                /// <summary>
                /// These interface members return fixed values: an empty letter, number and
                /// company, today's date and document 0.
                /// </summary>
                public string _Letra { get { return string.Empty; } }
                public string _Numero { get { return string.Empty; }}
                /// <summary>
                /// Exposes the editable definition text, so callers see whatever the user typed
                /// there rather than a catalogue name.
                /// </summary>
                public string _NombreArticulo {get { return _Definicion; }} // P204-55978
                /// <summary>
                /// Reads the warehouse from the parent PlantillasVenta on every access, so loParent
                /// must be set.
                /// </summary>
                public string _Almacen { get { return ((PlantillasVenta)loParent._ewMantePrincipal)._Almacen; } }
                public string _Empresa { get { return string.Empty; } }
                public DateTime _Fecha { get { return DateTime.Today; } }
                public Int32 _Doc { get { return 0; } }

                /// <summary>
                /// Indica si se tienen que efectuar comprobaciones cuando la empresa trabaja con configuraciones EDI para formularios de enlace
                /// </summary>
                public Boolean _LinkForm { get { return ((PlantillasVenta)loParent._ewMantePrincipal)._LinkForm; } }

                public string _Plantilla
                {
                    get
                    {
                        return _cPlantilla;
                    }
                    set
                    {
                        _cPlantilla = value;
                    }
                }

                /// <summary>
                /// Reading the code can rebuild _oArticulo: a new Articulo is created when none
                /// exists or when its _Codigo is not exactly equal to the stored code, so trailing
                /// spaces count as a difference.
                /// </summary>
                public string _Articulo
                {
                    get
                    {
                        if (_oArticulo == null || !_oArticulo._Codigo.Equals(_privateArticulo))
                        {
                            _oArticulo = new Articulo(_privateArticulo);
                        }

                        return _privateArticulo;
                    }
                    set
                    {
                        // Assigning the current code again does nothing, so no validation runs and
                        // no fields are reset.
                        if (_privateArticulo != value)
                        {
                            #region [Atributos del Articulo]
                            // The trimmed text is what gets validated, but when loParent is null
                            // the untrimmed value is stored.
                            string cArticulo = value.Trim();
                            string cDescripcion = string.Empty;
                            Decimal nCajas = 0.0M;
                            Decimal nUnidades = 0.0M;
                            Decimal nPeso = 0.0M;
                            Boolean lPrecioIvaIncluido = false;
                            #endregion

                            if (loParent != null)
                            {
                                // _Validar_Articulo receives the boxes, units, weight,
                                // VAT-included flag and description by ref. If it fails, value
                                // falls back to the old code, so the comparison below finds no
                                // change and the line stays as it was.
                                if (!this._Validar_Articulo(ref nCajas, ref nUnidades, ref nPeso, ref lPrecioIvaIncluido, ref cDescripcion, this, cArticulo))
                                {
                                    // No existe el artículo
                                    value = _privateArticulo;
                                }
                                else
                                {
                                    // The accepted code is taken from _oArticulo after validation,
                                    // so it may differ from the text that was typed.
                                    string cArticuloNuevo = _oArticulo._Codigo;

                                    // A true result keeps the previous code; false accepts the
                                    // resolved code.
                                    if (loParent.CamposTRel_Validar_Valor("_Articulo", cArticuloNuevo, this))
                                    {
                                        value = _privateArticulo;
                                    }
                                    else
                                    {
                                        value = cArticuloNuevo;
                                    }
                                }
                            }

                            // Dependent fields are reset only when the accepted code really
                            // differs from the stored one.
                            if (_privateArticulo != value)
                            {
                                _privateArticulo = value;
                                // Size and colour come from the article and the VAT type is reset
                                // to "00"; if _oArticulo still belongs to another code, it is
                                // rebuilt and size, colour and boxes are cleared.
                                _Talla = _oArticulo._Talla;
                                _Color = _oArticulo._Color;
                                _TipoIVA = "00";

                                // Si el código ha cambiado, actualizamos el oArticulo
                                if (_oArticulo._Codigo != value)
                                {
                                    _oArticulo = new Articulo(value);
                                    _Talla = string.Empty;
                                    _Color = string.Empty;
                                    _Cajas = 0;
                                }

                                //Verification 2141487
                                if (!loParent._bIsLoading && nCajas != 0.0M)
                                {
                                    // Outside loading, with a non-zero nCajas, units take nCajas
                                    // and weight takes nUnidades. When nUnidades is zero and the
                                    // article has a weight, nUnidades is first set to nCajas times
                                    // that weight: nCajas 2, nUnidades 0 and weight 1.5 give units
                                    // 2 and weight 3.
                                    _Unidades = nCajas;

                                    if (_oArticulo._Peso != Decimal.Zero && nUnidades == Decimal.Zero)
                                    {
                                        nUnidades = nCajas * _oArticulo._Peso;
                                    }

                                    _Peso = nUnidades;
                                }
                                else
                                {
                                    // While loading, or when nCajas is 0, units and weight are set
                                    // to zero, so any stored quantities must be assigned after the
                                    // article to keep their values.
                                    _Unidades = 0.0M;
                                    _Peso = 0.0M;
                                }

                                if (!loParent._bIsLoading)
                                {
                                    // The definition is extended only outside loading, so lines
                                    // read from the table keep their stored text.
                                    _Ampliacion_Definicion();
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// On first read, a line numbered 0 takes the highest _nLinea among the parent's
                /// items plus one; for lines numbered 1, 2 and 5 the new line gets 6. This line's
                /// own 0 does not raise the maximum, so the only line in the grid gets 1.
                /// </summary>
                public int _Linea
                {
                    get
                    {
                        if (_nLinea == 0)
                        {
                            _nLinea = ((LineasPlantilla)_Parent)._Items.Max(x => x._nLinea);
                            _nLinea++;
                        }
                        return _nLinea;
                    }
                    // The setter stores the value as given; setting 0 makes the next read assign a
                    // new number.
                    set { _nLinea = value; }
                }

                /// <summary>
                /// A plain accessor for the definition text; _NombreArticulo and the article
                /// lookup's target field both use it.
                /// </summary>
                public string _Definicion
                {
                    get
                    {
                        return _cDefinicion;
                    }
                    set
                    {
                        _cDefinicion = value;
                    }
                }
                #endregion
            }
            #endregion
        }
	}
}
