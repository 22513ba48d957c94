/*
 * Provides a label control that evaluates an arithmetic formula over accounting data and grades
 * the result against ranges the user can edit. _Obtener_Resultado calls Procesar. With a balance
 * selected, Procesar hands the formula to a Balance or Perdida object built from that balance;
 * with none, it validates the formula and computes it locally through _ProcesarCuentas and
 * ComputeMathString. The result is matched against AnalisisResultadosDataTable rows (min, max,
 * texto, color) to pick the comment and colour. _Saving and _Loading persist balance, formula,
 * unit and the ranges table, the table as XML, while the ECR subclasses only set title, formula,
 * balance and default ranges in their constructors.
 */
using brinoria.functions;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

using data = brinoria.db.DB;
using sageclases = brinoria.ewbase.Clases;

namespace brinoria.objetos
{
  public class EtiquetaContabilidadRatio : EtiquetaBase
  {
    #region Variables privadas
    /// <summary>
    /// Created lazily in ProcesarFormula and reused by later evaluations without a balance; Dispose
    /// drops the reference.
    /// </summary>
    private sageclases.ewManteBalancePerdida _oewManteBalancePerdida;

    /// <summary>
    /// Holds the balance name, which is the dictionary value from GetListaBalances, not its
    /// codigo|Tipo key; the setter translates a key into its name.
    /// </summary>
    private string _IdBalance = string.Empty;
    private string _Formula = string.Empty;
    /// <summary>
    /// Only the display text shown in the property grid for the ranges editor; the ranges
    /// themselves live in _AnalisisResultadosDataTable.
    /// </summary>
    private string _AnalisisResultados = "(Gestión de resultados)";
    private DataTable _AnalisisResultadosDataTable;
    private string _cUnidadMedida = string.Empty;
    /// <summary>
    /// Makes Dispose run its release steps once, even if it is called again.
    /// </summary>
    private bool disposed;

    #endregion Variables privadas

    /// <summary>
    /// Sets base defaults; derived constructors run after this one and overwrite _Titulo and
    /// _Comentario.
    /// </summary>
    public EtiquetaContabilidadRatio()
    {
      _Init();
    }

    private void _Init()
    {
      InitializeComponent();

      this._Titulo = "Balance";
      this._Comentario = "Balance";
      this.ActualizaTextosColores = true;
    }

    #region Dispose
    /// <summary>
    /// Release all resources used by this control.
    /// </summary>
    /// <param name="disposing">
    /// Pass <see langword="true"/> if managed resources are to be released.
    /// Pass <see langword="false"/> if managed resources are not to be released.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      if (disposed) return;

      if (disposing)
      {
        //Se cierra la tablas de datos.
        FUNCTIONS._DisposeDatatable(this.AnalisisResultadosDataTable);

        this._oewManteBalancePerdida = null;

        if (components != null)
        {
          components.Dispose();
        }
      }

      this.disposed = true;

      base.Dispose(disposing);
    }
    #endregion Dispose

    #region Propiedades

    [System.ComponentModel.Category("Personalizado")]
    [System.ComponentModel.DisplayName("Balance")]
    [System.ComponentModel.TypeConverter(typeof(cmb_Balances))]
    [System.ComponentModel.Description("Indica el tipo de balance del que se recogerán los valores de variables para la fórmula.")]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
    [System.ComponentModel.Browsable(true)]
    public string IdBalance
    {
      get { return _IdBalance; }
      set
      {
        // Only a changed value is checked, so assigning the same value again skips the database
        // queries inside GetListaBalances.
        if (_IdBalance != value)
        {
          // Validación balance válido
          var listaBalances = GetListaBalances();
          // A value that already equals a balance name is stored as is; otherwise it is tried as a
          // codigo|Tipo key. For example, the ratio subclasses assign "N1|B", which is stored as
          // the name of the CTAANUAL row with codigo N1 if there is one. An unknown or empty value
          // is stored unchanged, and Procesar later rejects it, or bypasses the balance path if it
          // is blank.
          if (listaBalances.Count <= 0 || !listaBalances.ContainsValue(value))
          {
            string comentario = listaBalances.FirstOrDefault(x => x.Key == value).Value;
            if (!String.IsNullOrWhiteSpace(comentario))
            {
              _IdBalance = comentario;
            }
            else
            {
              _IdBalance = value;
            }
          }
          else
          {
            _IdBalance = value;
          }
        }
      }
    }

    [System.ComponentModel.Category("Personalizado")]
    [System.ComponentModel.DisplayName("Fórmula")]
    [System.ComponentModel.Description("Indica la fórmula que se aplicará en la etiqueta.")]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
    [System.ComponentModel.Browsable(true)]
    public string Formula
    {
      get { return _Formula; }
      set { this._Formula = value; }
    }

    [System.ComponentModel.Editor(typeof(Editor_AnalisisResultados), typeof(UITypeEditor))]
    [System.ComponentModel.Category("Personalizado")]
    [System.ComponentModel.DisplayName("Analisis de resultados")]
    [System.ComponentModel.Description("Indica como se evaluarán los resultados de la fórmula mediante textos y colores personalizados.")]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
    [System.ComponentModel.Browsable(true)]
    [System.ComponentModel.DefaultValue("(Gestión de resultados)")]
    public string AnalisisResultados
    {
      get { return _AnalisisResultados; }
      set { _AnalisisResultados = value; }
    }

    [System.ComponentModel.Browsable(false)]
    public DataTable AnalisisResultadosDataTable
    {
      get
      {
        // Built on first read, so callers such as the ratio constructors can add rows straight
        // away; min and max are decimal columns, so the range filter in _Obtener_Resultado
        // compares numbers.
        if (_AnalisisResultadosDataTable == null)
        {
          DataTable dt = new DataTable("AnalisisResultadosDataTable");
          dt.Columns.Add("min", typeof(decimal));
          dt.Columns.Add("max", typeof(decimal));
          dt.Columns.Add("texto", typeof(string));
          dt.Columns.Add("color", typeof(string));
          this._AnalisisResultadosDataTable = dt;
        }
        return _AnalisisResultadosDataTable;
      }
      set { _AnalisisResultadosDataTable = value; }
    }

    /// <summary>
    /// Redeclared with new so these base properties are hidden from the property grid while still
    /// reading and writing the base values.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public new Color _ColorFondoEtiqueta { get { return base._ColorFondoEtiqueta; } set { base._ColorFondoEtiqueta = value; } }

    [System.ComponentModel.Browsable(false)]
    public new String _Comentario { get { return base._Comentario; } set { base._Comentario = value; } }

    [System.ComponentModel.Category("Personalizado")]
    [System.ComponentModel.DisplayName("Unidad de medida")]
    [System.ComponentModel.Description("Indica la unidad de medida a presentar en el resultado.")]
    [System.ComponentModel.RefreshProperties(System.ComponentModel.RefreshProperties.All)]
    [System.ComponentModel.Browsable(true)]
    public string UnidadMedida
    {
      get
      {
        return this._cUnidadMedida;
      }
      set
      {
        this._cUnidadMedida = value;
      }
    }

    #endregion Propiedades

    #region Métodos

    /// <summary>
    /// Calcula el value de la etiqueta mediante la fórmula indicada
    /// </summary>
    /// <param name="tdFechaIni">Fecha de inicio del intervalo</param>
    /// <param name="tdFechaFin">Fecha de fin del intervalo</param>
    /// <param name="toColorEtiqueta">Color (analizador) del resultado</param>
    /// <param name="tcComentario">Comentario (analizador) del resultado</param>
    /// <returns>El resultado de la fórmula</returns>
    public override string _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out string tcComentario)
    {
      string result = "";
      string error = "";

      // These defaults remain when the result falls in no range. For example, a liquidity ratio of
      // 1,495 lies between the 1,49 and 1,50 rows of ECRLiquidez and stays RoyalBlue with an empty
      // comment.
      toColorEtiqueta = Color.RoyalBlue;
      tcComentario = "";
      if (Procesar(ref result, ref error))
      {
        if (AnalisisResultadosDataTable != null && AnalisisResultadosDataTable.Rows.Count > 0)
        {
          System.Data.DataRow[] rows = null;
          try
          {
            // Builds a filter of the form min <= x and max >= x from the formatted result; any
            // exception from Select is swallowed, leaving rows null and the defaults in place.
            rows = AnalisisResultadosDataTable.Select("min <= " + data.SQLString(result) + " and max >= " + data.SQLString(result));
          }
          catch (Exception)
          {
          }

          if (rows != null && rows.Count() > 0)
          {
            // When ranges overlap, the first returned row decides; in ECRTesoreria a value of
            // exactly 1 matches both the second and the third row. Text and colour are applied
            // separately, so a row with a blank colour still sets the comment.
            var registro = rows.First();
            if (!String.IsNullOrWhiteSpace(registro["texto"].ToString()))
            {
              tcComentario = registro["texto"].ToString();
            }

            if (!string.IsNullOrWhiteSpace(registro["color"].ToString()))
            {
              toColorEtiqueta = functions.FUNCTIONS.Name_To_Color(registro["color"].ToString());
            }
          }
        }
      }
      else
      {
        // On failure, any message the processors wrote to the output, such as "Fórmula no
        // establecida", is kept, and only an empty output becomes "Error"; the detailed reason
        // goes to the comment, shown in red.
        if (String.IsNullOrWhiteSpace(result))
        {
          result = "Error";
        }
        tcComentario = error;
        toColorEtiqueta = Color.Red;
      }

      // For example, a result of 12,5 with unit % becomes "12,5 %"; the literal "Error" is left
      // without a unit.
      if (!String.IsNullOrWhiteSpace(UnidadMedida) && result != "Error")
      {
        result += " " + UnidadMedida;
      }
      return result;
    }

    public override Dictionary<string, string> _Saving()
    {
      // Adds to the base keys; the ranges table is written as XML text so every value in the
      // dictionary stays a string.
      var diccpersonalizado = base._Saving();

      diccpersonalizado["balance"] = this.IdBalance;
      diccpersonalizado["formula"] = this.Formula;
      diccpersonalizado["unidadmedida"] = this.UnidadMedida;
      diccpersonalizado["analisisresultadosdatatable"] = this._SerializeAnalisisResultados();

      return diccpersonalizado;
    }

    public override bool _Loading(Dictionary<string, string> tdictPersonalizado)
    {
      if (base._Loading(tdictPersonalizado))
      {
        // Assigning through the IdBalance setter means loading queries the balance lists and turns
        // a stored key into its name; a missing key leaves the current value, such as a
        // constructor default.
        if (tdictPersonalizado.ContainsKey("balance"))
          this.IdBalance = tdictPersonalizado["balance"];
        if (tdictPersonalizado.ContainsKey("formula"))
          this.Formula = tdictPersonalizado["formula"];
        if (tdictPersonalizado.ContainsKey("unidadmedida"))
          this.UnidadMedida = tdictPersonalizado["unidadmedida"];
        // Replaces the ranges table rather than merging into it, so rows added by a subclass
        // constructor are discarded.
        if (tdictPersonalizado.ContainsKey("analisisresultadosdatatable"))
          this._DeserializeAnalisisResultados(tdictPersonalizado["analisisresultadosdatatable"]);
        return true;
      }
      return false;
    }

    /// <summary>
    /// Realiza el cálculo/procesado de la fórmula
    /// </summary>
    /// <returns>True es que el procesado es correcto; en otro caso False.</returns>
    private bool Procesar(
      ref string tcSalida
      , ref string tcError)
    {
      bool Result = false;

      /*
       * Si el IdBalance está informado, se recoge la información relativa a que tipo de balance es sobre el listado de balances y se crea el objeto
       * necesario para ser procesado
       */
      if (!String.IsNullOrWhiteSpace(this._IdBalance))
      {
        var balances = this.GetListaBalances();
        // The stored name must still be present in the lists; if it is not, this message is set
        // and the result is false.
        if (balances.Count <= 0 || !balances.ContainsValue(this.IdBalance))
          tcError = "El balance seleccionado no existe. Seleccione un nuevo balance.";
        else
        {
          // Reverse lookup from the name to the first matching codigo|Tipo key; the Tipo part, 'B'
          // from CTAANUAL or 'P' from PERANUAL, selects a Balance or a Perdida object for that
          // codigo.
          var datosBalance = balances.FirstOrDefault(x => x.Value == this.IdBalance).Key.Split('|');
          sageclases.ewManteBalancePerdida oewClase;
          if (datosBalance[1].Trim() == "B")
            oewClase = new sageclases.Balance(datosBalance[0]);
          else
            oewClase = new sageclases.Perdida(datosBalance[0]);
          Result = oewClase.ProcesarFormula(this._Formula, ref tcSalida, ref tcError);
          // An error message left on the processor overrides a true result from its
          // ProcesarFormula.
          if (!String.IsNullOrWhiteSpace(oewClase._Error_Message))
          {
            Result = false;
            tcError = oewClase._Error_Message;
          }
        }
      }
      /*
       * Si no hay balance indicado, se procesa directamente la fórmula
       */
      else
      {
        Result = this.ProcesarFormula(this._Formula, ref tcSalida, ref tcError);
      }
      return Result;
    }

    private bool ProcesarFormula(
      string tcFormula
      , ref string tcSalida
      , ref string tcError)
    {
      if (!_ValidarFormula(tcFormula, ref tcSalida, ref tcError))
      {
        return false;
      }

      var VariablesSaldo = new System.Collections.Generic.Dictionary<string, decimal>();
      // Created once and kept in the field for later calls.
      if (_oewManteBalancePerdida == null)
      {
        _oewManteBalancePerdida = new sageclases.ewManteBalancePerdida();
      }
      // _ProcesarCuentas fills VariablesSaldo and returns the text that ComputeMathString
      // evaluates; when called from Procesar the last argument is always false, because this path
      // is reached only when _IdBalance is blank.
      string tcMathOperation = _oewManteBalancePerdida._ProcesarCuentas(tcFormula, ref VariablesSaldo, !String.IsNullOrWhiteSpace(this.IdBalance));
      // ComputeMathString writes both the value and any error through its out parameters,
      // replacing what validation left in them.
      if (FUNCTIONS.ComputeMathString(tcMathOperation
           , out tcSalida
           , out tcError))
      {
        return true;
      }

      return false;
    }

    private bool _ValidarFormula(
      string tcFormula
      , ref string tcSalida
      , ref string tcError)
    {
      // Both outputs are cleared first, so a formula that passes validation leaves them empty for
      // the computation.
      tcSalida = "";
      tcError = "";

      if (String.IsNullOrWhiteSpace(tcFormula))
      {
        tcSalida = "Fórmula no establecida";
        tcError = "No se puede procesar la fórmula ya que no se ha definido. Edite las propiedades de la etiqueta para definir una fórmula válida.";
        return false;
      }

      // Rejects only formulas made up entirely of letters, such as "BG"; "BG/BAF" contains '/' and
      // passes, leaving its variables to _ProcesarCuentas.
      if (System.Text.RegularExpressions.Regex.IsMatch(tcFormula, "^[a-zA-Z]+$"))
      {
        tcSalida = "Error";
        tcError = "No se puede procesar la fórmula ya que contiene variables. Edite las propiedades de la etiqueta para modificar la fórmula o defina un balance.";
        return false;
      }

      return true;
    }

    public Dictionary<string, string> GetListaBalances()
    {
      DataTable dtBG = new DataTable();
      DataTable dtDIYO = new DataTable();
      DataTable dt = new DataTable();

      // Balance-sheet definitions come from CTAANUAL, tagged 'B', and profit-and-loss definitions
      // from PERANUAL, tagged 'P'; every call runs both queries.
      data.SQLExec(
        "SELECT codigo, rtrim(nombre) as nombre, 'B' as Tipo " +
        "from " + data.SQLDatabase("GESTION", "CTAANUAL"),
        ref dtBG);

      data.SQLExec(
        "SELECT codigo, rtrim(nombre) as nombre, 'P' as Tipo " +
        "from " + data.SQLDatabase("GESTION", "PERANUAL"),
        ref dtDIYO);

      dt = dtBG.Copy();
      dt.Merge(dtDIYO);

      // Keys are codigo|Tipo and values are the trimmed names, so codigo N1 from CTAANUAL gives
      // the key "N1|B". ToDictionary throws if a key repeats, and no rows yield an empty
      // dictionary that callers test through Count.
      if (dt.Rows.Count > 0)
        return dt.AsEnumerable().ToDictionary(row => row.Field<String>(0) + "|" + row.Field<String>(2), row => row.Field<String>(1));
      else
        return new Dictionary<string, string>();
    }
    #endregion Métodos

    /// <summary>
    /// Serializa la propiedad AnalisisResultadosDataTable para almacenarlo en la base de datos
    /// </summary>
    /// <returns>Objeto en formato string</returns>
    private string _SerializeAnalisisResultados()
    {
      string result = string.Empty;

      // Produces the text that _DeserializeAnalisisResultados reads back with an XmlSerializer for
      // DataTable.
      XmlSerializer oSerializer = new XmlSerializer(this.AnalisisResultadosDataTable.GetType());

      using (StringWriter textWriter = new StringWriter())
      {
        oSerializer.Serialize(textWriter, this.AnalisisResultadosDataTable);
        result = textWriter.ToString();
      }

      return result;
    }

    /// <summary>
    /// Deserializa la propiedad AnalisisResultadosDataTable recuperada de la base de datos
    /// </summary>
    /// <param name="tcAnalisisResultadosDataTable">Objeto en formato string</param>
    private void _DeserializeAnalisisResultados(string tcAnalisisResultadosDataTable)
    {
      // Text that is not a serialized DataTable makes Deserialize throw, and the exception
      // propagates out of _Loading.
      XmlSerializer mySerializer = new XmlSerializer(typeof(DataTable));
      StringReader reader = new StringReader(tcAnalisisResultadosDataTable);
      this.AnalisisResultadosDataTable = (DataTable)mySerializer.Deserialize(reader);
    }
    #region Generado por el diseñador de componentes
    /// <summary> 
    /// Variable del diseñador requerida.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Método necesario para admitir el Diseñador. No se puede modificar 
    /// el contenido del método con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
    #endregion Generado por el diseñador de componentes

    #region Cmb boxes y editores
    /// <summary>
    /// Convierte el valor del dato en la propiedad en una lista desplegable
    /// </summary>
    public class cmb_Balances : cmb_Dictionary
    {
      #region Métodos

      public override Dictionary<String, String> _CargarDatos(ITypeDescriptorContext context)
      {
        if (context != null && context.Instance != null && context.PropertyDescriptor != null)
        {
          Dictionary<String, String> values = ((EtiquetaContabilidadRatio)context.Instance).GetListaBalances();
          // Adds an empty choice so the balance can be cleared; the setter stores the empty value,
          // and Procesar then evaluates the formula without a balance.
          values.Add("", "");
          return values;
        }

        return base._CargarDatos(context);
      }

      #endregion Métodos
    }

    public class Editor_AnalisisResultados : UITypeEditor
    {
      #region Métodos

      public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
      {
        return UITypeEditorEditStyle.Modal;
      }

      public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
      {
        // The dialog edits a copy of the table, so cancelling leaves the label's ranges untouched.
        if (provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService)
        {
          frmEtiquetaContabilidadRatio frm = new frmEtiquetaContabilidadRatio();
          frm.AnalisisResultadosDataTable = (context.Instance as EtiquetaContabilidadRatio).AnalisisResultadosDataTable.Copy();

          frm._ShowDialog();

          if (frm.DialogResult == DialogResult.OK)
          {
            (context.Instance as EtiquetaContabilidadRatio).AnalisisResultadosDataTable = frm.AnalisisResultadosDataTable.Copy();

            // On OK the edited copy replaces the table, and the returned display text gains a
            // trailing "*"; the ranges are not held in this string.
            value = Translate._This._Get("gestion_resultados", "(Gestión de resultados)") + "*";
          }
        }
        // Without the editor service, or when the dialog is cancelled, the incoming value is
        // returned unchanged.
        return value;
      }
      #endregion Métodos
    }
    #endregion Cmb boxes y editores
  }
}
