/*
 * Holds one period row of an amortization schedule: an annual amount and twelve monthly amounts, a
 * posted flag for the year and for each month, and, for the accounting table only, a text value
 * for the year and each month. A row is either created empty for a period number or loaded from a
 * DataRow with columns IMPORTE, M_01..M_12, A_00..A_12 and, for the accounting table,
 * ASI_0..ASI_12. The owning header supplies the data-access object, the item's account, reference
 * and start year, and the table kind. _Insert builds a column list and a value list that must
 * match in order and count, and _Delete removes the row stored under the same key.
 */
using System;
using System.Data;
using gardenix.amortiza.Negocio.Interficies;

namespace gardenix.amortiza.Negocio.Clases
{
  public class AmortizacionDetalle
  {

    /// <summary>
    /// Header that owns this row; every persistence method and the DataRow constructor dereference
    /// it, so it must be set before they run. The parameterless constructor leaves it null.
    /// </summary>
    protected internal IMetodoAmortizacion _AmortizacionCabecera;

    /// <summary>
    /// Annual total of the period; the linear method sets it to the sum of the monthly amounts it
    /// assigned to this row.
    /// </summary>
    public decimal _ImporteAnual { get; set; }
    /// <summary>
    /// Monthly slots 01 to 12 of the period, stored in columns M_01..M_12.
    /// </summary>
    public decimal _ImporteMes01 { get; set; }
    public decimal _ImporteMes02 { get; set; }
    public decimal _ImporteMes03 { get; set; }
    public decimal _ImporteMes04 { get; set; }
    public decimal _ImporteMes05 { get; set; }
    public decimal _ImporteMes06 { get; set; }
    public decimal _ImporteMes07 { get; set; }
    public decimal _ImporteMes08 { get; set; }
    public decimal _ImporteMes09 { get; set; }
    public decimal _ImporteMes10 { get; set; }
    public decimal _ImporteMes11 { get; set; }
    public decimal _ImporteMes12 { get; set; }

    /// <summary>
    /// Period number kept as text and sent as the row key on delete and insert; the end-date
    /// calculation converts it back with Convert.ToInt32, so it must hold an integer.
    /// </summary>
    public string _Periodo { get; set; } = String.Empty; 

    /// <summary>
    /// Posted flags: the annual one maps to A_00 and the monthly ones to A_01..A_12.
    /// </summary>
    public bool _AsentadoAnual { get; set; }
    public bool _AsentadoMes01 { get; set; }
    public bool _AsentadoMes02 { get; set; }
    public bool _AsentadoMes03 { get; set; }
    public bool _AsentadoMes04 { get; set; }
    public bool _AsentadoMes05 { get; set; }
    public bool _AsentadoMes06 { get; set; }
    public bool _AsentadoMes07 { get; set; }
    public bool _AsentadoMes08 { get; set; }
    public bool _AsentadoMes09 { get; set; }
    public bool _AsentadoMes10 { get; set; }
    public bool _AsentadoMes11 { get; set; }
    public bool _AsentadoMes12 { get; set; }

    /// <summary>
    /// Text values read and written only when the header's table is the accounting table; for other
    /// tables they stay empty.
    /// </summary>
    public string _AsiAnual { get; set; } = String.Empty;
    public string _AsiMes01 { get; set; } = String.Empty;
    public string _AsiMes02 { get; set; } = String.Empty;
    public string _AsiMes03 { get; set; } = String.Empty;
    public string _AsiMes04 { get; set; } = String.Empty;
    public string _AsiMes05 { get; set; } = String.Empty;
    public string _AsiMes06 { get; set; } = String.Empty;
    public string _AsiMes07 { get; set; } = String.Empty;
    public string _AsiMes08 { get; set; } = String.Empty;
    public string _AsiMes09 { get; set; } = String.Empty;
    public string _AsiMes10 { get; set; } = String.Empty;
    public string _AsiMes11 { get; set; } = String.Empty;
    public string _AsiMes12 { get; set; } = String.Empty;

    public AmortizacionDetalle()
    {

    }

    /// <summary>
    /// New row for a period: amounts start at zero, flags false and texts empty; only the header
    /// and the period text are set.
    /// </summary>
    public AmortizacionDetalle(IMetodoAmortizacion tcaPartida ,int tnPeriodo)
    {
      this._AmortizacionCabecera = tcaPartida;
      this._Periodo = Convert.ToString(tnPeriodo);
    }
    
    /// <summary>
    /// Loads a stored row. Convert.ToDecimal and Convert.ToBoolean throw on DBNull, so every amount
    /// and flag column must be non-null, and a missing column name throws.
    /// </summary>
    public AmortizacionDetalle(IMetodoAmortizacion tcaPartida,DataRow tdrItem) 
    {
      this._AmortizacionCabecera = tcaPartida;
      this._Periodo = Convert.ToString(tdrItem["PERIODO"]);
      this._ImporteAnual = Convert.ToDecimal(tdrItem["IMPORTE"]);
      this._ImporteMes01 = Convert.ToDecimal(tdrItem["M_01"]);
      this._ImporteMes02 = Convert.ToDecimal(tdrItem["M_02"]);
      this._ImporteMes03 = Convert.ToDecimal(tdrItem["M_03"]);
      this._ImporteMes04 = Convert.ToDecimal(tdrItem["M_04"]);
      this._ImporteMes05 = Convert.ToDecimal(tdrItem["M_05"]);
      this._ImporteMes06 = Convert.ToDecimal(tdrItem["M_06"]);
      this._ImporteMes07 = Convert.ToDecimal(tdrItem["M_07"]);
      this._ImporteMes08 = Convert.ToDecimal(tdrItem["M_08"]);
      this._ImporteMes09 = Convert.ToDecimal(tdrItem["M_09"]);
      this._ImporteMes10 = Convert.ToDecimal(tdrItem["M_10"]);
      this._ImporteMes11 = Convert.ToDecimal(tdrItem["M_11"]);
      this._ImporteMes12 = Convert.ToDecimal(tdrItem["M_12"]);

      // Convert.ToBoolean accepts booleans, numbers (nonzero is true) and the strings
      // "True"/"False"; other strings such as "1" raise FormatException.
      this._AsentadoAnual = Convert.ToBoolean(tdrItem["A_00"]);
      this._AsentadoMes01 = Convert.ToBoolean(tdrItem["A_01"]);
      this._AsentadoMes02 = Convert.ToBoolean(tdrItem["A_02"]);
      this._AsentadoMes03 = Convert.ToBoolean(tdrItem["A_03"]);
      this._AsentadoMes04 = Convert.ToBoolean(tdrItem["A_04"]);
      this._AsentadoMes05 = Convert.ToBoolean(tdrItem["A_05"]);
      this._AsentadoMes06 = Convert.ToBoolean(tdrItem["A_06"]);
      this._AsentadoMes07 = Convert.ToBoolean(tdrItem["A_07"]);
      this._AsentadoMes08 = Convert.ToBoolean(tdrItem["A_08"]);
      this._AsentadoMes09 = Convert.ToBoolean(tdrItem["A_09"]);
      this._AsentadoMes10 = Convert.ToBoolean(tdrItem["A_10"]);
      this._AsentadoMes11 = Convert.ToBoolean(tdrItem["A_11"]);
      this._AsentadoMes12 = Convert.ToBoolean(tdrItem["A_12"]);

      // The ASI columns are only read for the accounting table, so rows from other tables need not
      // contain them.
      if (this._AmortizacionCabecera.TablaAmortizacion == TablaAmortizacion.Contable)
      {
        this._AsiAnual = Convert.ToString(tdrItem["ASI_0"]);
        this._AsiMes01 = Convert.ToString(tdrItem["ASI_1"]);
        this._AsiMes02 = Convert.ToString(tdrItem["ASI_2"]);
        this._AsiMes03 = Convert.ToString(tdrItem["ASI_3"]);
        this._AsiMes04 = Convert.ToString(tdrItem["ASI_4"]);
        this._AsiMes05 = Convert.ToString(tdrItem["ASI_5"]);
        this._AsiMes06 = Convert.ToString(tdrItem["ASI_6"]);
        this._AsiMes07 = Convert.ToString(tdrItem["ASI_7"]);
        this._AsiMes08 = Convert.ToString(tdrItem["ASI_8"]);
        this._AsiMes09 = Convert.ToString(tdrItem["ASI_9"]);
        this._AsiMes10 = Convert.ToString(tdrItem["ASI_10"]);
        this._AsiMes11 = Convert.ToString(tdrItem["ASI_11"]);
        this._AsiMes12 = Convert.ToString(tdrItem["ASI_12"]);
      }

    }

    /// <summary>
    /// Deletes the stored row keyed by account, reference, table name, the year of the item's
    /// amortization start date and this row's period. The year comes from the start date, so every
    /// row of one item shares it and only the period tells rows apart. Returns the data-access
    /// result unchanged.
    /// </summary>
    protected internal bool _Delete()
    {
      var lbResult = this._AmortizacionCabecera.MetodoAmortizaDA._EliminarRegistroAmortizacion(
        this._AmortizacionCabecera.PartidaInventario._Cuenta,
        this._AmortizacionCabecera.PartidaInventario._Referencia,
        this._AmortizacionCabecera.GetNombreTablaAmortizacion(),
        this._AmortizacionCabecera.PartidaInventario._Fecha_Inicio_Amortizacion.Year,
        this._Periodo);
      return lbResult;
    }

    /// <summary>
    /// Inserts this row: the key values go as separate arguments and the data columns go as two
    /// parallel comma-separated strings built below.
    /// </summary>
    protected internal bool _Insert()
    {
      var lbResult = this._AmortizacionCabecera.MetodoAmortizaDA._InsertarRegistroAmortizacion(
      this._AmortizacionCabecera.PartidaInventario._Cuenta,
      this._AmortizacionCabecera.PartidaInventario._Referencia,
      this._AmortizacionCabecera.GetNombreTablaAmortizacion(),
      this._AmortizacionCabecera.PartidaInventario._Fecha_Inicio_Amortizacion.Year,
      this._Periodo,
      this.ObtenerCamposTablaAmortizacion(),
      this.ObtenerValoresTablaAmortizacion()
      );
      return lbResult;
    }

    /// <summary>
    /// Always inserts; no existence check is made, so calling it twice for the same period issues
    /// two insert requests.
    /// </summary>
    protected internal bool _Save()
    {
      return  this._Insert();
    }

    /// <summary>
    /// Column list for the insert: 26 names (IMPORTE, 12 monthly amounts, 13 flags), or 39 when the
    /// 13 ASI columns are added for the accounting table. Key columns such as PERIODO are not
    /// included here.
    /// </summary>
    private string ObtenerCamposTablaAmortizacion()
    {
      string tcValores = String.Empty;

        tcValores = " IMPORTE, M_01, M_02, M_03, M_04, M_05, M_06, M_07, M_08, M_09, M_10, M_11, M_12, "
                    + " A_00, A_01, A_02, A_03, A_04, A_05, A_06, A_07, A_08, A_09, A_10, A_11, A_12 ";

      if (this._AmortizacionCabecera.TablaAmortizacion == TablaAmortizacion.Contable)
      {
        // The leading comma joins the ASI names to the list, which has no trailing comma.
        tcValores = tcValores + ",  ASI_0, ASI_1, ASI_2, ASI_3, ASI_4, ASI_5, ASI_6, ASI_7, ASI_8, ASI_9, ASI_10, ASI_11, ASI_12 ";
      }

        return tcValores;
    }

    /// <summary>
    /// Value list in exactly the same order as the column list; each value is formatted by the
    /// data-access SQLString overload for its type, so reordering either method without the other
    /// would store values in the wrong columns.
    /// </summary>
    private string ObtenerValoresTablaAmortizacion()
    {
      string tcValores = String.Empty; ;
       
        // Thirteen amounts followed by thirteen flags, joined with ", " and with no separator
        // after the last flag.
        tcValores = this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteAnual) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes01) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes02) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes03) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes04) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes05) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes06) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes07) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes08) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes09) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes10) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes11) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._ImporteMes12) + ", "

        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoAnual) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes01) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes02) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes03) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes04) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes05) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes06) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes07) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes08) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes09) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes10) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes11) + ", "
        + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsentadoMes12);

      // The ", " prefix keeps the list comma-separated when the 13 ASI values are appended, giving
      // 39 values to match the 39 column names.
      if (this._AmortizacionCabecera.TablaAmortizacion == TablaAmortizacion.Contable)
      {
        tcValores = tcValores + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiAnual) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes01) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes02) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes03) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes04) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes05) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes06) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes07) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes08) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes09) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes10) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes11) + ", "
          + this._AmortizacionCabecera.MetodoAmortizaDA.SQLString(this._AsiMes12);
      }

      return tcValores;
    }

  }
}
