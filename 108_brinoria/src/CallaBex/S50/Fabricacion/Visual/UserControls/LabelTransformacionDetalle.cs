/*
 * A one-row WinForms strip that shows the cost, stock and optional weight of the article on a
 * document line, and tints its background by the sign of the stock. Callers assign _Documento and
 * _Linea and then call _Refresh. _Refresh first calls _Reset, which puts back zero texts, the
 * positive colour pair and the current _Font. It then checks the line, queries stock and cost
 * through an Articulo built from the line's fields, and picks the colours through _SetColors. The
 * weight is queried and shown only when the global variable wl_Peso is true.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
  /// <summary>
  /// Label para mostrar información del artículo al escanear el código de barras.
  /// Muestra:
  /// - Artículo seleccionado
  /// - Coste
  /// - Stock Actual
  /// - Peso Actual
  /// 
  /// Dependiendo del stock el fondo será:
  /// - Positivo: Verde
  /// - Negativo: Salmón
  /// </summary>
  public class LabelTransformacionDetalle : System.Windows.Forms.UserControl
  {

    #region

    /// <summary>
    /// Held as dynamic so _Refresh can read _Almacen and _Fecha at run time. The setter accepts any
    /// object, so a missing member only fails when _Refresh binds it.
    /// </summary>
    private dynamic _oDocumento;

    public object _Documento
    {
      get { return _oDocumento; }
      set { _oDocumento = value; }
    }

    /// <summary>
    /// _Refresh binds _Numero, _Articulo, _Almacen, _Color and _Talla on this object at run time.
    /// </summary>
    private dynamic _oLinea;

    public object _Linea
    {
      get { return _oLinea; }
      set { _oLinea = value; }
    }

    private System.ComponentModel.IContainer components = null;

    private brinoria.objetos.ewlabel ewlabelArticulo;
    private brinoria.objetos.ewlabel ewlabelPesoActual;
    private brinoria.objetos.ewlabel ewlabelUltimoCoste;
    private brinoria.objetos.ewlabel ewlabelStockActual;

    // Mascaras de importes 
    private ewMascara _oMascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
    private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
    private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
    private ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
    /// <summary>
    /// Read once per instance, when the field is initialised. It decides both whether the weight is
    /// queried in _Refresh and whether the weight label stays visible.
    /// </summary>
    private bool _llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
    /// <summary>
    /// Used for zero stock as well as positive stock, because _Reset applies the positive pair
    /// before any sign check.
    /// </summary>
    private System.Drawing.Color _oBackColorPositivo = System.Drawing.Color.FromArgb(255, 65, 169, 64);
    private System.Drawing.Color _oBackColorNegativo = System.Drawing.Color.Salmon;
    private System.Drawing.Color _oForeColorPositivo = System.Drawing.Color.White;
    private System.Drawing.Color _oForeColorNegativo = System.Drawing.Color.White;
    private System.Drawing.Font _oFont = new System.Drawing.Font("Segoe UI", 9.5F);

    public System.Drawing.Color _BackColorPositivo
    {
      get { return _oBackColorPositivo; }
      set { _oBackColorPositivo = value; }
    }

    public System.Drawing.Color _BackColorNegativo
    {
      get { return _oBackColorNegativo; }
      set { _oBackColorNegativo = value; }
    }

    public System.Drawing.Color _ForeColorPositivo
    {
      get { return _oForeColorPositivo; }
      set { _oForeColorPositivo = value; }
    }

    public System.Drawing.Color _ForeColorNegativo
    {
      get { return _oForeColorNegativo; }
      set { _oForeColorNegativo = value; }
    }

    public System.Drawing.Font _Font
    {
      get { return _oFont; }
      set
      {
        // Null is ignored, so _Reset never hands a null font to the labels.
        if (value != null)
          if (value != null)
            _oFont = value;
      }
    }
    #endregion

    #region Constructor
    public LabelTransformacionDetalle()
    {
      InitializeComponent();

      ewlabelArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
      ewlabelUltimoCoste._PropiedadesDeEstilos._AplicarEstilos = false;
      ewlabelStockActual._PropiedadesDeEstilos._AplicarEstilos = false;
      ewlabelPesoActual._PropiedadesDeEstilos._AplicarEstilos = false;

      InicializarLabels();
    }

    /// <summary>
    /// Método para colocar los valores iniciales de los labels del control
    /// </summary>
    private void InicializarLabels()
    {
      // One zero feeds all three labels, each formatted with its own mask. For example, the stock
      // label becomes "Stock actual: " followed by zero in the units mask.
      decimal ldCosteUltimo = 0;

      //Coste
      ewlabelUltimoCoste.Text = "Coste: " + ldCosteUltimo.ToString(_oMascaraCoste._Mascara_Net).Trim();

      // Stock actual
      ewlabelStockActual.Text = "Stock actual: " + ldCosteUltimo.ToString(_oMascaraUnidades._Mascara_Net).Trim();

      // Peso actual
      if (_llPeso)
        ewlabelPesoActual.Text = "Peso actual: " + ldCosteUltimo.ToString(_oMascaraPeso._Mascara_Net).Trim();
      else
        ewlabelPesoActual.Visible = false;
    }

    /// <summary>
    /// Método para resetear los labels de la clase
    /// </summary>
    public void _Reset()
    {
      // Colour and font property changes only reach the labels here, so a new _Font shows after
      // the next _Reset or _Refresh.
      InicializarLabels();

      _SetColors(_oBackColorPositivo, _oForeColorPositivo);

      ewlabelUltimoCoste.Font = _oFont;
      ewlabelArticulo.Font = _oFont;
      ewlabelStockActual.Font = _oFont;
      ewlabelPesoActual.Font = _oFont;
    }

    /// <summary>
    /// Método para cambiar los colores de los label del control
    /// </summary>
    private void _SetColors(Color toBackColor, Color toForeColor)
    {
      // The labels have a transparent BackColor, so only the control's background is set, while
      // the text colour is pushed to each label.
      this.BackColor = toBackColor;
      this.ForeColor = toForeColor;

      ewlabelUltimoCoste.ForeColor = toForeColor;
      ewlabelArticulo.ForeColor = toForeColor;
      ewlabelStockActual.ForeColor = toForeColor;
      ewlabelPesoActual.ForeColor = toForeColor;

      // Repaints at once rather than waiting for the next paint message.
      this.Refresh();
    }

    /// <summary>
    /// Método para actualizar la información del control en función del control de artículo seleccionado
    /// </summary>
    public void _Refresh()
    {
      // The totals start at zero, so any early return leaves the zeroed texts written by _Reset.
      decimal ldTotalStock = 0;
      decimal ldTotalPeso = 0;
      decimal ldTotalCoste = 0;

      //Reseteamos el control
      this._Reset();


      #region Validaciones
      // Returning here keeps the reset state: zero values and the positive colours.
      if (_oLinea == null || _oDocumento == null)
        return;

      // Si la línea no tiene número
      if (String.IsNullOrWhiteSpace(_oLinea._Numero))
      {
        // Clearing the line means later _Refresh calls stop at the null check until a new line is
        // assigned.
        _oLinea = null;
        return;
      }

      //Si el artículo está vacío
      if (String.IsNullOrWhiteSpace(_oLinea._Articulo))
        return;
      #endregion


      //Inicializamos el artículo
      Articulo loArticulo = new Articulo();

      loArticulo._Codigo = _oLinea._Articulo;

      //Filtros del stock
      loArticulo._Stock._Almacen = _oLinea._Almacen;
      // Stock is filtered as of today, while cost uses the document's warehouse and date.
      loArticulo._Stock._Fecha = DateTime.Today;
      loArticulo._Stock._Color = _oLinea._Color;
      loArticulo._Stock._Talla = _oLinea._Talla;

      loArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Stocks2;
      // Stocks2 fills _Total_Existencias with units, which is copied out before the weight query
      // reuses the same field.
      loArticulo._Stock._GetStock();

      //Total de stock
      ldTotalStock = loArticulo._Stock._Total_Existencias;

      // The cost call is made before the calculation type is switched to Peso.
      ldTotalCoste = loArticulo._Coste(this._oDocumento._Almacen, this._oDocumento._Fecha);


      //Peso actual
      if (_llPeso)
      {
        // Reuses the same stock object. The second _GetStock overwrites _Total_Existencias with
        // the weight total.
        loArticulo._Stock._TipoCalculo = velnetor.Stock.TipoCalculo.Peso;
        loArticulo._Stock._GetStock();
        ldTotalPeso = loArticulo._Stock._Total_Existencias;
      }

      //Color del fondo y la letra del control
      if (ldTotalStock != 0)
      {
        // Zero stock skips this block and keeps the positive colours from _Reset. For example, -3
        // gives the negative pair and 5 gives the positive pair.
        if (ldTotalStock < 0)
          _SetColors(_oBackColorNegativo, _oForeColorNegativo);
        else
          _SetColors(_oBackColorPositivo, _oForeColorPositivo);
      }

      ewlabelUltimoCoste.Text = "Coste: " + ldTotalCoste.ToString(_oMascaraCoste._Mascara_Net).Trim();
      ewlabelStockActual.Text = "Stock actual: " + ldTotalStock.ToString(_oMascaraUnidades._Mascara_Net).Trim();
      // Written even when the label is hidden. When wl_Peso is false it shows zero, since
      // ldTotalPeso is never assigned.
      ewlabelPesoActual.Text = "Peso actual: " + ldTotalPeso.ToString(_oMascaraPeso._Mascara_Net).Trim();
    }

    #endregion

    #region Dispose
    //Usar Dispose si hay que limpiar algo
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here. The _oFont instance and the four labels rely
      // on base.Dispose for the child controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Diseño del componente
    //No uses el editor de código para modificar este método.
    //El editor de código puede volver a crearlo.
    private void InitializeComponent()
    {
      this.ewlabelArticulo = new brinoria.objetos.ewlabel();
      this.ewlabelPesoActual = new brinoria.objetos.ewlabel();
      this.ewlabelUltimoCoste = new brinoria.objetos.ewlabel();
      this.ewlabelStockActual = new brinoria.objetos.ewlabel();
      this.SuspendLayout();
      this.ewlabelArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabelArticulo.AutoSize = true;
      this.ewlabelArticulo.BackColor = System.Drawing.Color.Transparent;
      this.ewlabelArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewlabelArticulo.Location = new System.Drawing.Point(3, 1);
      this.ewlabelArticulo.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
      this.ewlabelArticulo.Name = "ewlabelArticulo";
      this.ewlabelArticulo.Size = new System.Drawing.Size(135, 17);
      this.ewlabelArticulo.TabIndex = 8;
      this.ewlabelArticulo.Text = "Artículo seleccionado:";
      this.ewlabelArticulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ewlabelPesoActual
      // 
      this.ewlabelPesoActual._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabelPesoActual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ewlabelPesoActual.AutoSize = true;
      this.ewlabelPesoActual.BackColor = System.Drawing.Color.Transparent;
      this.ewlabelPesoActual.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewlabelPesoActual.Location = new System.Drawing.Point(549, 1);
      this.ewlabelPesoActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
      this.ewlabelPesoActual.Name = "ewlabelPesoActual";
      this.ewlabelPesoActual.Size = new System.Drawing.Size(115, 17);
      this.ewlabelPesoActual.TabIndex = 10;
      this.ewlabelPesoActual.Text = "ewlabelPesoActual";
      this.ewlabelPesoActual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // ewlabelUltimoCoste
      // 
      this.ewlabelUltimoCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabelUltimoCoste.AutoSize = true;
      this.ewlabelUltimoCoste.BackColor = System.Drawing.Color.Transparent;
      this.ewlabelUltimoCoste.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewlabelUltimoCoste.Location = new System.Drawing.Point(155, 1);
      this.ewlabelUltimoCoste.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
      this.ewlabelUltimoCoste.Name = "ewlabelUltimoCoste";
      this.ewlabelUltimoCoste.Size = new System.Drawing.Size(123, 17);
      this.ewlabelUltimoCoste.TabIndex = 12;
      this.ewlabelUltimoCoste.Text = "ewlabelUltimoCoste";
      this.ewlabelUltimoCoste.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ewlabelStockActual
      // 
      this.ewlabelStockActual._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabelStockActual.AutoSize = true;
      this.ewlabelStockActual.BackColor = System.Drawing.Color.Transparent;
      this.ewlabelStockActual.Font = new System.Drawing.Font("Segoe UI", 9.5f);
      this.ewlabelStockActual.Location = new System.Drawing.Point(359, 1);
      this.ewlabelStockActual.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
      this.ewlabelStockActual.Name = "ewlabelStockActual";
      this.ewlabelStockActual.Size = new System.Drawing.Size(118, 17);
      this.ewlabelStockActual.TabIndex = 11;
      this.ewlabelStockActual.Text = "ewlabelStockActual";
      this.ewlabelStockActual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // LabelTransformacionDetalle
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.LemonChiffon;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.ewlabelPesoActual);
      this.Controls.Add(this.ewlabelUltimoCoste);
      this.Controls.Add(this.ewlabelStockActual);
      this.Controls.Add(this.ewlabelArticulo);
      this.Name = "LabelTransformacionDetalle";
      this.Size = new System.Drawing.Size(700, 20);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
