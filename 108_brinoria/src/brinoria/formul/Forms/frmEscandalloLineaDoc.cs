/*
 * Shows how one line of a sales document breaks down into its component articles. When the form is
 * shown, it finds the line numbered _Linea in _Documento, fills the header with the document
 * letter, number and line article, and binds the grid to the table returned by the line's
 * breakdown method. Grid columns are then renamed, sized and formatted, and Talla and Color are
 * kept only when the global wl_color variable is true. _Documento must be set before the form is
 * shown, or the handler does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

/*Controles para referenciar iconsistencias*/
using brinoria.objetos;
using brinoria.@global;
using brinoria.docsven.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.formul.Forms
{
    public partial class frmEscandalloLineaDoc : FormSalir
    {

        /// <summary>
        /// Held as dynamic, so _FindLinea, _Letra and _Numero are resolved at run time, and a
        /// missing member fails only when the form is shown.
        /// </summary>
        private dynamic _oDocumento;
        #region Definición propiedades públicas
        [System.ComponentModel.Description("Documento de venta")]
        [System.ComponentModel.DefaultValue("")]
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }


        private int _nLinea;
        [System.ComponentModel.Description("Linea")]
        [System.ComponentModel.DefaultValue("")]
        public int _Linea
        {
            get { return _nLinea; }
            set { _nLinea = value; }
        }
        #endregion Fin Definición propiedades públicas

        /// <summary>
        /// Both masks are built from global settings. The units mask formats the total row count
        /// and the Unidades column.
        /// </summary>
        ewbase.ewMascara _oMascaraUnidades = new ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        ewbase.ewMascara _oMascaraImport = new ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

        #region Constructor de la Clase
        public frmEscandalloLineaDoc()
        {
            InitializeComponent();
            _Pantalla = "ESCANUNI"; //De la tabla cfgListadosppl
        }
        #endregion Fin Constructor de la Clase

        private void frmEscandalloLineaDoc_Shown(object sender, EventArgs e)
        {
            if (_Documento != null)
            {
                var linea = _Documento._FindLinea(_Linea);
                txtNumDocVen._Letra        = _Documento._Letra;
                txtNumDocVen._Numero       = _Documento._Numero;
                ewtextboxArticulo.Text     = linea._Articulo;
         
                DataTable dt = linea._Desglose_Escandallo_Articulo();
                ewtextboxTotal.TextAlign = HorizontalAlignment.Right;
                // The total is the number of rows in the breakdown, not a sum of units: a table
                // with 3 rows shows 3, formatted with the units mask.
                ewtextboxTotal.Text = dt.Rows.Count.ToString(_oMascaraUnidades._Mascara_Net);

                // The columns below are looked up by name on this bound table, so a name missing
                // from it would throw a null reference.
                ewgridEscandallo.DataSource = dt;

                // Para que no me salga la fila para añadir 
                ewgridEscandallo.AllowUserToAddRows = false;

                ewgridEscandallo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                ewgridEscandallo.RowHeadersVisible = false;

                // Width of one "A" in the grid font, converted to an integer, is used as the
                // character unit: at 7 px, the Unidades and Importe columns get 8 × 7 = 56 px.
                int nWidthLetra = Convert.ToInt16(this.CreateGraphics().MeasureString("A", ewgridEscandallo.Font).Width);
                int Width8Letras = 8 * nWidthLetra;

                int nLenColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
                int nLenTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
                int nLenArticulo = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));


                ewgridEscandallo.Columns["Articulo"].HeaderText = "Artículo";
                // Sized from the configured article field length: a length of 13 with 7 px letters
                // gives 91 px.
                ewgridEscandallo.Columns["Articulo"].Width = nLenArticulo * nWidthLetra;

                ewgridEscandallo.Columns["Nombre"].HeaderText = "Definición";
                ewgridEscandallo.Columns["Nombre"].Width = 300;

                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
                {
                    ewgridEscandallo.Columns["Talla"].HeaderText = "Talla";
                    // Talla and Color use fixed factors of 15 and 25 per character, not the
                    // measured letter width.
                    ewgridEscandallo.Columns["Talla"].Width = nLenTalla * 15;

                    ewgridEscandallo.Columns["Color"].HeaderText = "Color";
                    ewgridEscandallo.Columns["Color"].Width = nLenColor * 25;
                }
                else
                {
                    // Only the grid columns are removed; the data table keeps its Talla and Color
                    // data.
                    ewgridEscandallo.Columns.Remove("Talla");
                    ewgridEscandallo.Columns.Remove("Color");
                }

                ewgridEscandallo.Columns["Unidades"].HeaderText = "Unidades";
                // Typed as decimal so the mask in Format is applied as a numeric format.
                ewgridEscandallo.Columns["Unidades"].ValueType = typeof(decimal);
                ewgridEscandallo.Columns["Unidades"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridEscandallo.Columns["Unidades"].DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                ewgridEscandallo.Columns["Unidades"].Width = Width8Letras;

                ewgridEscandallo.Columns["Importe"].HeaderText = "Importe";
                ewgridEscandallo.Columns["Importe"].ValueType = typeof(decimal);
                ewgridEscandallo.Columns["Importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridEscandallo.Columns["Importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
                ewgridEscandallo.Columns["Importe"].Width = Width8Letras;
            }
        }
    }
}
