/*
 * Shows the average number of days to collect payment, computed by FUNCTIONS._MediaDiasCobro for
 * one of the three measures in eTipoCobro. Both dropdown properties store enum description
 * strings, which the code maps back to members with _GetEnumFromDescription and a fallback.
 * _TipoCalculo and _Dias set the label's own date window in CalcularIntervaloFechas, which also
 * runs after the base periodicity calculation; _Obtener_Resultado uses the dates it is passed.
 * _Saving and _Loading persist tipocobro, dias and tipocalculo as strings.
 */
using brinoria.functions;
using brinoria.objetos.Widgets;

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

using data = brinoria.db.DB;
using sageclases = brinoria.ewbase.Clases;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace brinoria.objetos
{
  public class EtiquetaDiasCobro : EtiquetaBase
  {

    #region Constructor
    public EtiquetaDiasCobro()
    {
      InitializeComponent();

      this._Titulo = "Días de cobro";
      this._Comentario = "";
    }
    #endregion Constructor

    #region Propiedades
    /// <summary>
    /// Description texts of eTipoCobro in declaration order, supplied to cmb_TiposCobro; _TipoCobro
    /// holds one of these texts.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public List<String> _TiposCobros
    {
      get
      {
        List<String> items = new System.Collections.Generic.List<String>();
        foreach (eTipoCobro value in System.Enum.GetValues(typeof(eTipoCobro)).Cast<eTipoCobro>())
        {
          items.Add(value._GetEnumDescription());
        }
        return items;
      }
    }

    string lTipoCobro = string.Empty;
    /// <summary>
    /// Replaced with a new empty dictionary every time _TipoCobro is assigned.
    /// </summary>
    System.Collections.Generic.Dictionary<string, string> _lstCobros = new System.Collections.Generic.Dictionary<string, string>();
    [System.ComponentModel.Category("Personalizado")]
    [System.ComponentModel.DisplayName("Tipo de cobro")]
    [System.ComponentModel.TypeConverter(typeof(cmb_TiposCobro))]
    [System.ComponentModel.Description("Obtiene o establece el tipo de cobro para el resultado")]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
    [System.ComponentModel.Browsable(true)]
    public string _TipoCobro
    {
      get
      {
        return this.lTipoCobro;
      }
      set
      {
        this._lstCobros = new System.Collections.Generic.Dictionary<string, string>();
        this.lTipoCobro = value;
      }
    }

    [System.ComponentModel.Browsable(false)]
    public List<String> _TiposCalculos
    {
      get
      {
        List<String> items = new System.Collections.Generic.List<String>();
        foreach (eTipoCalculoAmpliado value in System.Enum.GetValues(typeof(eTipoCalculoAmpliado)).Cast<eTipoCalculoAmpliado>())
        {
          items.Add(value._GetEnumDescription());
        }
        return items;
      }
    }

    private string _oTipoCalculo = string.Empty;
    [System.ComponentModel.Category("Personalizado")]
    [System.ComponentModel.DisplayName("Tipo de cálculo")]
    [System.ComponentModel.TypeConverter(typeof(cmb_TipoCalculo))]
    [System.ComponentModel.Description("Indica el tipo de cálculo para el resultado")]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
    [System.ComponentModel.Browsable(true)]
    public string _TipoCalculo
    {
      get
      {
        return this._oTipoCalculo;
      }
      set
      {
        this._oTipoCalculo = value;

        // Compares with the enum member name, not its description; _Dias is shown in the grid only
        // on an exact match, and every assignment recalculates the date window.
        if (this._oTipoCalculo == eTipoCalculoAmpliado.Personalizado.ToString())
          this.__ChangeBrowsableProperty("_Dias", true);
        else
          this.__ChangeBrowsableProperty("_Dias", false);
        this.CalcularIntervaloFechas();
      }
    }

    int _nDias = 1;
    [System.ComponentModel.Category("Personalizado")]
    [System.ComponentModel.DisplayName("Días")]
    [System.ComponentModel.DefaultValue(1)]
    [System.ComponentModel.Description("Indica el número de días de periodicidad para el resultado")]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.ReadOnly(false)]
    public int _Dias
    {
      get
      {
        return this._nDias;
      }
      set
      {
        // Zero is replaced by 1, and other values, negatives included, are stored as given; the
        // window is recalculated only when the value actually changes.
        if(value == 0)
          value = 1;

        if (this._nDias != value)
        {
          this._nDias = value;
          this.CalcularIntervaloFechas();
        }
      }
    }

    #endregion Propiedades

    #region Métodos
    /// <summary>
    /// Calcula el value de la etiqueta según la media de días de cobro
    /// </summary>
    /// <param name="tdFechaIni">Fecha de inicio del intervalo</param>
    /// <param name="tdFechaFin">Fecha de fin del intervalo</param>
    /// <returns>La media de días de cobro.</returns>
    public override string _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out string tcComentario)
    {
      // Colour and comment come from the label itself; no range analysis is applied here.
      toColorEtiqueta = this._ColorFondoEtiqueta;
      tcComentario = this._Comentario;

      this._TotalResultado = decimal.Zero;
      string result = "";

      // With no collection type chosen, the result is an empty string without the " días" suffix,
      // and _TotalResultado stays zero.
      if (String.IsNullOrWhiteSpace(this._TipoCobro))
        return result;

      // An unrecognised description falls back to DiferenciaEmisionVencimiento and gives the same
      // figure as that choice; the cases differ only in the first argument, 1, 2 or 3, passed
      // along with the received dates.
      switch (FUNCTIONS._GetEnumFromDescription<eTipoCobro>(this._TipoCobro, eTipoCobro.DiferenciaEmisionVencimiento))
      {
        case eTipoCobro.DiferenciaEmisionCobro:
          this._TotalResultado = FUNCTIONS._MediaDiasCobro(2, tdFechaIni, tdFechaFin, "", false);
          break;
        case eTipoCobro.DiferenciaVencimientoCobro:
          this._TotalResultado = FUNCTIONS._MediaDiasCobro(3, tdFechaIni, tdFechaFin, "", false);
          break;
        case eTipoCobro.DiferenciaEmisionVencimiento:
        default:
          this._TotalResultado = FUNCTIONS._MediaDiasCobro(1, tdFechaIni, tdFechaFin, "", false);
          break;
      }

      // For example, a _TotalResultado of 23,5 is returned as "23,5 días", formatted by
      // Convert.ToString in the current culture.
      result = Convert.ToString(this._TotalResultado);

      return result + " días";
    }

    public override bool _Loading(Dictionary<string, string> tdictPersonalizado)
    {
      if (base._Loading(tdictPersonalizado))
      {
        // _Dias is set before _TipoCalculo, so the final recalculation sees both loaded values; a
        // "dias" text that does not parse as an integer is ignored.
        if (tdictPersonalizado.ContainsKey("tipocobro"))
          this._TipoCobro = tdictPersonalizado["tipocobro"];
        if (tdictPersonalizado.ContainsKey("dias") && int.TryParse(tdictPersonalizado["dias"], out int lnDias))
          this._Dias = lnDias;
        if (tdictPersonalizado.ContainsKey("tipocalculo"))
          this._TipoCalculo = tdictPersonalizado["tipocalculo"];
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Devuelve el diccionario para guardar la información a parte de los básicos
    /// </summary>
    public override Dictionary<string, string> _Saving()
    {
      var diccionario = base._Saving();
      // tipocobro and dias use Add, which throws if the base dictionary already holds these keys,
      // whereas tipocalculo is overwritten when present.
      diccionario.Add("tipocobro", this._TipoCobro);
      if (diccionario.ContainsKey("tipocalculo"))
        diccionario["tipocalculo"] = this._TipoCalculo;
      else
        diccionario.Add("tipocalculo", this._TipoCalculo);
      diccionario.Add("dias", this._Dias.ToString());
      return diccionario;
    }

    public override void _CalcularIntervaloFechas(eTipoPeriodicidad toPeriodicidad)
    {
      // The base calculation runs first, so the window set by this class replaces any dates the
      // base assigned.
      base._CalcularIntervaloFechas(toPeriodicidad);
      this.CalcularIntervaloFechas();
    }

    /// <summary>
    /// Calcula el intervalo entre fechas
    /// </summary>
    protected internal void CalcularIntervaloFechas()
    {
      // A blank or unknown _TipoCalculo maps to Ultimos365Dias. For example, Personalizado with
      // _Dias 90 spans from 90 days before today to today; the default branch, reached by any
      // other member, collapses the window to today alone.
      switch (FUNCTIONS._GetEnumFromDescription<eTipoCalculoAmpliado>(this._TipoCalculo, eTipoCalculoAmpliado.Ultimos365Dias))
      {
        case eTipoCalculoAmpliado.Ultimos365Dias:
          this._dFechaFin = DateTime.Now.Date;
          this._dFechaIni = DateTime.Now.Date.AddDays(-365);
          break;
        case eTipoCalculoAmpliado.UltimoMes:
          this._dFechaFin = DateTime.Now.Date;
          this._dFechaIni = DateTime.Now.Date.AddDays(-30);
          break;
        case eTipoCalculoAmpliado.Personalizado:
          this._dFechaFin = DateTime.Now.Date;
          this._dFechaIni = DateTime.Now.Date.AddDays(this._nDias * -1);
          break;
        default:
          this._dFechaIni = DateTime.Now.Date;
          this._dFechaFin = this._dFechaIni;
          break;
      }
    }

    #endregion Métodos

    #region Enumerados y tipos
    /// <summary>
    /// Private, so code outside this class handles these measures only through their description
    /// texts.
    /// </summary>
    private enum eTipoCobro
    {
      [DescriptionAttribute("Diferencia Emisión - Vencimiento")] DiferenciaEmisionVencimiento,
      [DescriptionAttribute("Diferencia Emisión - Cobro")] DiferenciaEmisionCobro,
      [DescriptionAttribute("Diferencia Vencimiento - Cobro")] DiferenciaVencimientoCobro,
    }

    /// <summary>
    /// Convierte el value de la propiedad _TipoCobro en una lista desplegable
    /// </summary>
    public class cmb_TiposCobro : cmb_List
    {
      public override List<String> _CargarDatos(ITypeDescriptorContext context)
      {
        if (context != null && context.Instance != null && context.PropertyDescriptor != null)
        {
          return ((EtiquetaDiasCobro)context.Instance)._TiposCobros;
        }

        return base._CargarDatos(context);
      }
    }

    /// <summary>
    /// Convierte el value de la propiedad _TipoCalculo en una lista desplegable
    /// </summary>
    public class cmb_TipoCalculo : cmb_List
    {
      public override List<String> _CargarDatos(ITypeDescriptorContext context)
      {
        if (context != null && context.Instance != null && context.PropertyDescriptor != null)
        {
          return ((EtiquetaDiasCobro)context.Instance)._TiposCalculos;
        }

        return base._CargarDatos(context);
      }
    }

    #endregion Enumerados y tipos

    #region Generado por el diseñador de componentes
    /// <summary>
    /// Variable del diseñador requerida.
    /// </summary>
    System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion Generado por el diseñador de componentes
    

  }
}
