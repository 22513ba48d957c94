/*
 * Builds the line grid of a stock document form and decides which of its controls can be used for
 * the current document. _Configurar_Documento_Columnas_Grid reads the session settings (masks,
 * field lengths, and flags for weight, colour, boxes, series and lots). It removes every existing
 * grid column and adds new ones in a fixed order: article, definition, size and colour, boxes,
 * weight, units. Only article, definition and units are unconditional. It also binds F4 and F5 on
 * several columns to browser and maintenance buttons. _Bloquear_Controles turns the document
 * state, its read-only flag and whether the grid has rows into enabled states, then calls the
 * specific hook and finally the base class.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria;
using velnetor;
using brinoria.objetos;
using brinoria.botones;
using brinoria.formul;
using brinoria.botones.Clases;
using brinoria.serie.UserControls;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;

namespace velnetor.Forms
{
    public partial class FormDocumentStock : FormBaseDocumento, IProgresoObserver<ProgresoProceso>
    {
        /****************************************************************************************************************************/
        protected override void _Configurar_Documento_Columnas_Grid()
        {
            // Default weight mask; outside design mode its VFP mask is replaced by the session
            // weight mask before the weight column uses it.
            ewMascara loMascaraPesos = new ewMascara("999,999.99");
            bool lDesignMode = DesignMode;
            // Fallback lengths in characters; they stay in effect only in design mode, where the
            // session values are never read.
            int nAnchoMaximoColor = 4;
            int nAnchoMaximoTalla = 2;
            int nAnchoMaximoArticulo = 13;
            int nMaximoNombreArticulo = 50;         //si está en diseno no conecta con la vble de sesión.. el if hay que ponerlo antes de usar esta vble
            if (!lDesignMode)
            {
                btArt0.Visible = _Mostrar_Boton_Incluir_ArticulosA0;
                btLectura.Visible = _Mostrar_Boton_Lectura_Automatica;
                btStockInicial.Visible = _Mostrar_Boton_Stock_Inicial;

                // The units mask set here is later applied to the units column; the price and
                // amount masks are only set, not used in this method.
                _MascaraUnidades._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
                _MascaraPrecio._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
                _MascaraImporte._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal));

                loMascaraPesos._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                _Peso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                _Color = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                _Cajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                _Series = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
                // Direct cast: a session value that is not a LotesConfig throws
                // InvalidCastException, and a null one throws NullReferenceException on the member
                // access.
                _Lotes = ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;

                // obtengo los anchos máximos de color y talla, en número de caracteres
                nAnchoMaximoColor = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color);
                nAnchoMaximoTalla = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                nAnchoMaximoArticulo = Convert.ToInt16(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
                Convert.ToInt16(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_barras));
                nMaximoNombreArticulo = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_nombrearticulo);


                btLectura.Image = brinoria.images.Properties.Resources.doc_lectura_automatica;
                btArt0.Image = brinoria.images.Properties.Resources.doc_incluir_articulos_a_cero;
                btEtiquetasArt.Image = brinoria.images.Properties.Resources.rates;
                btStockInicial.Image = brinoria.images.Properties.Resources._32_produccion_capture;

                // The form background takes the colour stored for ewPanel's _ColorFondo style
                // property, parsed as an HTML colour string.
                string sTemp = FUNCIONESESTILOS._GetValueProperty("brinoria.objetos.UserControls.ewPanel", "_ColorFondo");

                BackColor = ColorTranslator.FromHtml(sTemp);
            }
            // Pixel width of one "A" in the grid font is the unit for character-based widths; at 7
            // px, a 13-character article column is 91 px and every numeric column is 8 × 7 = 56
            // px.
            _FactorAnchoColumna = TextRenderer.MeasureText("A", mantegridLinies._Grid.Font).Width;
            _AnchoColumnaNumerica = 8 * _FactorAnchoColumna;

            mantegridLinies._Grid.AutoGenerateColumns = false;

            //CrearColumnas
            foreach (DataGridViewColumn col in new System.Collections.ArrayList(mantegridLinies._Grid.Columns))
            {
                col.Visible = false;
                mantegridLinies._Grid.Columns.Remove(col);
            }
            using (ewDataGridViewTextBoxColumn CodigoArticulo = new ewDataGridViewTextBoxColumn())
            {

                CodigoArticulo.Name = NombreColumnas.Articulo.ToString();
                CodigoArticulo.HeaderText = "Artículo";
                CodigoArticulo.ValueType = typeof(string);
                CodigoArticulo.Width = nAnchoMaximoArticulo * _FactorAnchoColumna;
                CodigoArticulo.DataPropertyName = "_Articulo";
                CodigoArticulo.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridLinies._Grid.Columns.Add(CodigoArticulo);

                // In the article column, F4 opens the article browser and F5 the article
                // maintenance.
                mantegridLinies._TeclaF4(NombreColumnas.Articulo.ToString(), _btBrowArticulo);
                mantegridLinies._TeclaF5(NombreColumnas.Articulo.ToString(), _btManteArticulo);
            }
            // Appended rather than assigned, so any condition already on the browser is kept and
            // this text restricts it to rows with BAJA equal to 0.
            _btBrowArticulo._Condicion += " BAJA = 0 ";

            using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
            {
                col.Name = NombreColumnas.Definicion.ToString();
                col.ValueType = typeof(string);
                col.HeaderText = "Definición";
                col.MaxInputLength = nMaximoNombreArticulo;
                // Width 100 sits below MinimumWidth 120, so the column is never narrower than 120
                // px; Fill mode then gives it the space the other columns leave free.
                col.Width = 100;
                col.MinimumWidth = 120;
                col.DataPropertyName = "_NombreArticulo";
                col._NoParar = true;
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridLinies._Grid.Columns.Add(col);
            }

            if (_Color)
            {
                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
                {
                    col.Name = NombreColumnas.Talla.ToString();
                    col.ValueType = typeof(string);
                    col.HeaderText = "Talla";
                    col.MaxInputLength = nAnchoMaximoTalla;
                    // Size width uses a fixed 15 px per character instead of the font factor; a
                    // 2-character size gives 30 px.
                    col.Width = (nAnchoMaximoTalla * 15);

                    col.DataPropertyName = "_Talla";
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridLinies._Grid.Columns.Add(col);
                }
                // The size browser lists CODIGO and NOMBRE from the TALLAS table of the COMUNES
                // database and returns CODIGO.
                _btBrowTalla._Campo_Predet = "CODIGO";
                _btBrowTalla._Campos = "CODIGO,NOMBRE";
                _btBrowTalla._Clave = "CODIGO";
                _btBrowTalla._Condicion = "";
                _btBrowTalla._DataBase = "COMUNES";
                _btBrowTalla._Tabla = "TALLAS";
                _btBrowTalla._Titulo = "Listado de tallas";
                _btBrowTalla._Titulos_Campos = "Código, Nombre";
                _btBrowTalla._DatatablePersonalizado = new DataTable();
                _btBrowTalla._Click_Before += new btBrowser._Click_Before_Handler(_btBrowTalla__Click_Before);

                mantegridLinies._TeclaF4(NombreColumnas.Talla.ToString(), _btBrowTalla);

                _btManteTalla._NombreManteNet = "TALLAS";

                mantegridLinies._TeclaF5(NombreColumnas.Talla.ToString(), _btManteTalla);

                using (ewDataGridViewTextBoxColumn col = new ewDataGridViewTextBoxColumn())
                {
                    col.Name = NombreColumnas.Color.ToString();
                    col.ValueType = typeof(string);
                    col.HeaderText = "Color";
                    col.MaxInputLength = nAnchoMaximoColor;
                    // Colour gets 15 px per character but never under 50 px; 4 characters give 60
                    // px, 3 characters give 45 raised to 50.
                    col.Width = Math.Max(nAnchoMaximoColor * 15, 50);

                    col.DataPropertyName = "_Color";
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridLinies._Grid.Columns.Add(col);
                }
                // Same browser setup as size, but on the COLORES table.
                _btBrowColor._Campo_Predet = "CODIGO";
                _btBrowColor._Campos = "CODIGO,NOMBRE";
                _btBrowColor._Clave = "CODIGO";
                _btBrowColor._Condicion = "";
                _btBrowColor._DataBase = "COMUNES";
                _btBrowColor._Tabla = "COLORES";
                _btBrowColor._Titulo = "Listado de colores";
                _btBrowColor._Titulos_Campos = "Código, Nombre";
                _btBrowColor._DatatablePersonalizado = new DataTable();
                _btBrowColor._Click_Before += new btBrowser._Click_Before_Handler(_btBrowColor__Click_Before);


                mantegridLinies._TeclaF4(NombreColumnas.Color.ToString(), _btBrowColor);

                _btManteColor._NombreManteNet = "COLORES";

                mantegridLinies._TeclaF5(NombreColumnas.Color.ToString(), _btManteColor);
            }

            // Boxes are shown only when boxes are enabled and the form is not in Torbetro mode.
            if (_Cajas && !_Torbetro)
            {
                // Header text for boxes comes from _cDesCajas rather than a fixed label.
                using (DataGridViewNumericUpDownColumn col = new DataGridViewNumericUpDownColumn())
                {
                    col.Name = NombreColumnas.Cajas.ToString();
                    col.HeaderText = _cDesCajas;
                    col.Width = _AnchoColumnaNumerica;
                    col.DataPropertyName = "_Cajas";
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridLinies._Grid.Columns.Add(col);
                    // The boxes mask is read straight from the session here rather than kept in a
                    // field.
                    NumeriUpDownColProperties(col, new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascaracajas)));
                }
            }

            if (_Peso)
            {
                using (DataGridViewNumericUpDownColumn col = new DataGridViewNumericUpDownColumn())
                {
                    col.Name = NombreColumnas.Peso.ToString();
                    col.HeaderText = "Peso";
                    col.Width = _AnchoColumnaNumerica;
                    col.DataPropertyName = "_Peso";
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    mantegridLinies._Grid.Columns.Add(col);
                    NumeriUpDownColProperties(col, loMascaraPesos);
                }
            }
            using (DataGridViewNumericUpDownColumn col = new DataGridViewNumericUpDownColumn())
            {
                col.Name = NombreColumnas.Unidades.ToString();
                col.HeaderText = _cDesUnidades;
                col.Width = _AnchoColumnaNumerica;
                col.DataPropertyName = "_Unidades";
                // Units become read-only when boxes are on and _lModUniCaja is false; this test
                // ignores _Torbetro, so units can be locked even when no boxes column was added.
                // Grid ReadOnly and the column's _ReadOnly get the same value.
                col.ReadOnly = col._ReadOnly = (_Cajas && !_lModUniCaja);
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                mantegridLinies._Grid.Columns.Add(col);
                NumeriUpDownColProperties(col, _MascaraUnidades);

                if (_Series)
                {
                    // With series enabled, F5 on units goes through _btManteFicticio, and the
                    // grid's F5 before-click event is routed to Evento_Grid__F5_KeyPress.
                    mantegridLinies._TeclaF5(NombreColumnas.Unidades.ToString(), _btManteFicticio);
                    mantegridLinies._F5_BeforeClick += Evento_Grid__F5_KeyPress;
                    _btDocStockSeries._Click_Before += _btSeries__Click_Before;
                }
            }
        }
        /// <summary>
        /// Clears the flag passed by reference; it is registered as the series button's
        /// before-click handler when series are enabled.
        /// </summary>
        private void _btSeries__Click_Before(ref bool tlOk)
        {
            tlOk = false;
        }
        private void Evento_Grid__F5_BeforeClick(ref bool tlOk)
        {
            tlOk = false;
        }
        protected virtual void Evento_Grid__F5_KeyPress(object sender, ref btMante toMante)
        {
            // Only when the maintenance button passed in has a blank name is the series button
            // pointed at the line grid and clicked, so it acts on the current grid lines.
            if (String.IsNullOrWhiteSpace(toMante._NombreManteNet))             // me lleva a las series cuando no hay mante
            {
                _btDocStockSeries._Mantegrid = mantegridLinies;
                _btDocStockSeries._DoClick();
            }
        }

        /****************************************************************************************************************************/
        protected override void _Bloquear_Controles()
        {
            bool blDocumento = false;
            bool blSoloLectura = false;

            // Returns before touching _oDocumento, which is not available at design time.
            if (DesignMode)
                return;

            // Read-only comes from the document and is also stored in the form's own _ReadOnly.
            _ReadOnly = _oDocumento._Solo_Lectura;
            blSoloLectura = _ReadOnly;

            // primero deshabilito los botones que se usan locamente en este objeto
            switch (_EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento:
                    blDocumento = false;

                    btBrowArticulo.Enabled = false;
                    btManteArticulo.Enabled = false;
                    break;
                case EstadosDocumento.HayDocumento:
                    blDocumento = true;
                    break;
                case EstadosDocumento.EntrandoNuevo:
                    blDocumento = true;
                    break;
                // A blocked document still counts as a document; whether it can be edited then
                // depends only on the read-only flag.
                case EstadosDocumento.DocumentoBloqueado:
                    blDocumento = true;
                    break;
                default:
                    blDocumento = false;
                    break;
            }

            // The in-use label is shown and enabled together, both from the document's _EnUso
            // flag.
            lbEnUso.Visible = lbEnUso.Enabled = _oDocumento._EnUso;

            // aquí ya no miro EOF para saber si hay docu que miro si el grid tiene lineas o no 
            bool hayLineas = mantegridLinies._Grid != null && mantegridLinies._Grid.Rows.Count > 0;
            // Both stock text boxes are display-only in every state.
            txtStock.ReadOnly = true;
            txtStockPeso.ReadOnly = true;

            txtFecha.Enabled = blDocumento && !blSoloLectura;
            // Non-short-circuit | on two bools gives the same result as ||: the grid is locked
            // when there is no document or it is read-only.
            mantegridLinies._ReadOnly = !blDocumento | blSoloLectura;

            btNuevo.Enabled = blDocumento;
            btBorrar.Enabled = blDocumento && !blSoloLectura;
            // These buttons also need grid rows, so a new document with no lines leaves
            // lots/series, print and notes disabled.
            btDocStockLotesSeries.Enabled = (blDocumento & hayLineas);
            btImprimir.Enabled = (blDocumento & hayLineas);
            btObserva.Enabled = (blDocumento & hayLineas);
            btBrowArticulo.Enabled = (blDocumento && !blSoloLectura) && hayLineas;
            btManteArticulo.Enabled = (blDocumento && !blSoloLectura) && hayLineas;
            btArt0.Enabled = (blDocumento && !blSoloLectura) && hayLineas;
            btLectura.Enabled = (blDocumento && !blSoloLectura) && hayLineas;
            // Navigation stays enabled in every state, including when there is no document.
            btNavegacion.Enabled = true;

            btEtiquetasArt.Enabled = blDocumento & hayLineas;
            btStockInicial.Enabled = (blDocumento && !blSoloLectura) && hayLineas;

            // The specific hook runs after the generic buttons are set, so it can override them,
            // but before the definition column lock and the base call.
            _Bloquear_Controles_Especificos(blDocumento, blSoloLectura);

            // The check stops the name lookup from returning no column when the definition column
            // has not been created; definition stays read-only in every state.
            if (mantegridLinies._Grid.Columns.Contains(NombreColumnas.Definicion))
            {
                mantegridLinies._Grid.Columns[NombreColumnas.Definicion.ToString()].ReadOnly = true;
            }
            // Base runs last, so its settings win over anything set above.
            base._Bloquear_Controles();
        }
    }
}
