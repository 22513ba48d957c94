/*
 * Shows an article's latest cost, current stock and, when weight handling is on, current weight in
 * a coloured strip, all read from whatever document is assigned to _Documento. Callers set the
 * document and then call _Refresh, which first calls _Reset to clear the strip back to zeros and
 * the positive colours. It then checks that the document has a number and an article, queries
 * stock and cost for that article, and writes the formatted values. The background turns to the
 * negative colours only when stock is below zero.
 */
namespace brinoria.formul.UserControls
{
    #region Using fichero
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.articulo;
    using velnetor;
    #endregion

    /// <summary>
    /// Label con la información de un artículo cogido desde el documento pasado
    /// </summary>
    public class LabelProduccionCabecera : UserControl, IObjetoDocumento, IObjetoRefresh
    {
        #region Variables
        /// <summary>
        /// Held as dynamic so any document type exposing _Numero, _Articulo, _Almacen, _Fecha,
        /// _Color and _Talla works; a missing member fails at run time, not at compile time.
        /// </summary>
        dynamic _oDocumento;

        /// <summary>
        /// Documento de donde se cogerá el artículo
        /// </summary>
        public object _Documento {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        /// <summary>
        /// The format masks and the weight flag are read from global settings once, when the
        /// control is built, and are not read again afterwards.
        /// </summary>
        ewMascara _oMascaraCoste = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_precioven));

        ewMascara _oMascaraPorcent = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        
        ewMascara _oMascaraUnidades = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_unidades));

		ewMascara _oMascaraPeso = new ewMascara(brinoria.global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));

        /// <summary>
        /// When false, the weight label is hidden and _Refresh skips the weight query.
        /// </summary>
        bool _llPeso = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Peso"));

        Color _oBackColorPositivo = Color.FromArgb(255, 65, 169, 64);
        public Color _BackColorPositivo { get { return _oBackColorPositivo; } set { _oBackColorPositivo = value; }}

        Color _oBackColorNegativo = Color.Salmon;
        public Color _BackColorNegativo { get { return _oBackColorNegativo; } set { _oBackColorNegativo = value; } }

        Color _oForeColorPositivo = Color.White;
        public Color _ForeColorPositivo { get { return _oForeColorPositivo; } set { _oForeColorPositivo = value; } }

        Color _oForeColorNegativo = Color.White;
        public Color _ForeColorNegativo { get { return _oForeColorNegativo; } set { _oForeColorNegativo = value; } }

        Font _oFont = new Font("Segoe UI", 9.5f);

        /// <summary>
        /// A null font is ignored, so _Reset can always assign _oFont to the labels.
        /// </summary>
        public Font _Font { get { return _oFont; } set { if (value != null) { _oFont = value; } } }
        #endregion

        #region Constructor
        public LabelProduccionCabecera()
        {
            InitializeComponent();
            // Automatic styles are turned off on the three labels so the colours set by _SetColors
            // are not overridden.
            ewlabelUltimoCoste._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelStockActual._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelPesoActual._PropiedadesDeEstilos._AplicarEstilos = false;
            InicializarLabels();
        }
        #endregion

        #region Metodos privados

        private void InicializarLabels()
        {
            decimal lz = 0;
            // _Mascara_Net is used as a .NET numeric format string, so each label shows zero in
            // the same format as the real values.
            ewlabelUltimoCoste.Text = "Coste: " + lz.ToString(_oMascaraCoste._Mascara_Net).Trim();
            ewlabelStockActual.Text = "Stock actual: " + lz.ToString(_oMascaraUnidades._Mascara_Net).Trim();
            if (_llPeso)
            {
                ewlabelPesoActual.Text = "Peso actual: " + lz.ToString(_oMascaraPeso._Mascara_Net).Trim();
            }
            else
            {
                ewlabelPesoActual.Visible = false;
                // Shrinks the strip to end 30 pixels past the stock label. With the designer's
                // values, 189 + 118 + 30 gives 337.
                Width = ewlabelStockActual.Left + ewlabelStockActual.Width + 30;
            }
        }

        /// <summary>
        /// Resetea el label dejando los valores por defecto
        /// </summary>
        public void _Reset()
        {
            // Re-running the initialisation also repeats the width shrink when weight is off.
            InicializarLabels();
            _SetColors(_oBackColorPositivo,_oForeColorPositivo);
            ewlabelUltimoCoste.Font = _oFont;
            ewlabelStockActual.Font = _oFont;
            ewlabelPesoActual.Font = _oFont;
        }

        /// <summary>
        /// The child labels have transparent backgrounds, so only the control's BackColor is
        /// changed; the labels only need their ForeColor.
        /// </summary>
        private void _SetColors(Color toBackColor, Color toForeColor)
        {
            BackColor = toBackColor;
            ForeColor = toForeColor;
            ewlabelUltimoCoste.ForeColor = toForeColor;
            ewlabelStockActual.ForeColor = toForeColor;
            ewlabelPesoActual.ForeColor = toForeColor;
            base.Refresh();
        }
        #endregion

        #region Interficies
        /// <summary>
        /// Sobrecarga de refresh
        /// <para>Ejecutamos ewlabel cabecera con la información de quwien envía el refresh</para>
        /// </summary>
        public void _Refresh()
        {

            decimal existencias = 0;
            decimal pesoActual = 0;
            decimal ultimoCoste = 0;

            // Resetting first means any early return below leaves zeros and positive colours, not
            // the previous article's figures.
            _Reset();

            if (_oDocumento == null)
                return;

            if (String.IsNullOrWhiteSpace(_oDocumento._Numero))
                return;

            if (String.IsNullOrWhiteSpace(_oDocumento._Articulo))
                return;

            Articulo _oArticulo = new Articulo();
            _oArticulo._Codigo = _oDocumento._Articulo;
            _oArticulo._Stock._Almacen = _oDocumento._Almacen;
            _oArticulo._Stock._Fecha = DateTime.Today;
            _oArticulo._Stock._Color = _oDocumento._Color;
            _oArticulo._Stock._Talla = _oDocumento._Talla;
            // Stocks2 is used for unit stock. Below, the same Articulo is switched to Peso and
            // queried again, so its _Total_Existencias is read before that switch.
            _oArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2;
            _oArticulo._Stock._GetStock();
            existencias = _oArticulo._Stock._Total_Existencias;
            // Cost uses the document's own date, while stock uses today's date.
            ultimoCoste = _oArticulo._Coste(_oDocumento._Almacen, _oDocumento._Fecha);
            if (_llPeso)
            {
                _oArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Peso;
                _oArticulo._Stock._GetStock();
                pesoActual = _oArticulo._Stock._Total_Existencias;
            }

            // Zero stock keeps the positive colours already set by _Reset. For example, -3 gives
            // the negative colours and 5 gives the positive ones.
            if (existencias != 0)
            {
                if (existencias < 0)
                {
                    _SetColors(_oBackColorNegativo,_oForeColorNegativo);
                }
                else
                {
                    _SetColors(_oBackColorPositivo,_oForeColorPositivo);
                }
            }
            ewlabelUltimoCoste.Text = "Coste: " + ultimoCoste.ToString(_oMascaraCoste._Mascara_Net).Trim();
            ewlabelStockActual.Text = "Stock actual: " + existencias.ToString(_oMascaraUnidades._Mascara_Net).Trim();
            // When weight is off, pesoActual stays 0 and this text goes to the hidden label.
            ewlabelPesoActual.Text = "Peso actual: " + pesoActual.ToString(_oMascaraPeso._Mascara_Net).Trim();
            
        }
        #endregion

        #region Auto codigo designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the container is disposed only on an explicit Dispose,
            // then the base class releases the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabelPesoActual = new brinoria.objetos.ewlabel();
            this.ewlabelStockActual = new brinoria.objetos.ewlabel();
            this.ewlabelUltimoCoste = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelPesoActual
            // 
            this.ewlabelPesoActual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelPesoActual.AutoSize = true;
            this.ewlabelPesoActual.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelPesoActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPesoActual.Location = new System.Drawing.Point(379, 1);
            this.ewlabelPesoActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelPesoActual.Name = "ewlabelPesoActual";
            this.ewlabelPesoActual.Size = new System.Drawing.Size(115, 17);
            this.ewlabelPesoActual.TabIndex = 1;
            this.ewlabelPesoActual.Text = "ewlabelPesoActual";
            this.ewlabelPesoActual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabelStockActual
            // 
            this.ewlabelStockActual.AutoSize = true;
            this.ewlabelStockActual.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelStockActual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelStockActual.Location = new System.Drawing.Point(189, 1);
            this.ewlabelStockActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelStockActual.Name = "ewlabelStockActual";
            this.ewlabelStockActual.Size = new System.Drawing.Size(118, 17);
            this.ewlabelStockActual.TabIndex = 2;
            this.ewlabelStockActual.Text = "ewlabelStockActual";
            this.ewlabelStockActual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewlabelUltimoCoste
            // 
            this.ewlabelUltimoCoste.AutoSize = true;
            this.ewlabelUltimoCoste.BackColor = System.Drawing.Color.Transparent;
            this.ewlabelUltimoCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelUltimoCoste.Location = new System.Drawing.Point(3, 1);
            this.ewlabelUltimoCoste.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.ewlabelUltimoCoste.Name = "ewlabelUltimoCoste";
            this.ewlabelUltimoCoste.Size = new System.Drawing.Size(123, 17);
            this.ewlabelUltimoCoste.TabIndex = 4;
            this.ewlabelUltimoCoste.Text = "ewlabelUltimoCoste";
            this.ewlabelUltimoCoste.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelProduccionCabecera
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LemonChiffon;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewlabelPesoActual);
            this.Controls.Add(this.ewlabelUltimoCoste);
            this.Controls.Add(this.ewlabelStockActual);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "LabelProduccionCabecera";
            this.Size = new System.Drawing.Size(500, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in InitializeComponent, so all three labels are non-null once the constructor
        /// has run.
        /// </summary>
        private global::brinoria.objetos.ewlabel ewlabelPesoActual;
        private global::brinoria.objetos.ewlabel ewlabelStockActual;
        private global::brinoria.objetos.ewlabel ewlabelUltimoCoste;
        #endregion

    }
}
