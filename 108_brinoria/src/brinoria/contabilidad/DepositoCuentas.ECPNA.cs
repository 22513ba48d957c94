/*
 * Builds, stores and regenerates the DepositoCuentas_ECPNA lines for the company code in _Codigo,
 * held in a BindingList. Loading reads the saved DC_ECPNA rows joined to the ANUALES design. When
 * no saved rows exist, it seeds the list from the design with zero amounts and saves it at once.
 * Generation sums journal entries per account for the current period and, when a previous year is
 * configured, for the same period a year earlier; it then reloads the design into _dtAnuales and
 * rebuilds the list from _dtDades, optionally taking last year's figures from that year's stored
 * rows. Load and generate both end by indenting each definition by its depth in the parent tree,
 * and saving replaces all stored rows for the code.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.Json;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using CallaBex.S50.Addons;
using CallaBex.S50.Update;

namespace brinoria.contabilidad
{
  public partial class DepositoCuentas : ewManteExtended
  {
    /// <summary>
    /// Replaces rather than updates: all stored DC_ECPNA rows for _Codigo are deleted, then every
    /// item in the list writes itself again through _Save. When the list is null nothing is deleted
    /// and the call still returns true; it never returns false.
    /// </summary>
    public bool _SaveDepositoCuentasECPNA()
    {
      if (this._DepositoCuentasECPNA != null)
      {
        DB.SQLExec(" DELETE  FROM " + DB.SQLDatabase("GESTION", "DC_ECPNA") + " WHERE codigo = " + DB.SQLString((object)this._Codigo, 0, ' ', false));
        foreach (DepositoCuentas_ECPNA depositoCuentasEcpna in this._DepositoCuentasECPNA)
        {
          // The colour flags are reset to false on each item before it is saved.
          depositoCuentasEcpna._ColorActual = false;
          depositoCuentasEcpna._ColorAnterior = false;
          depositoCuentasEcpna._Save();
        }
      }
      return true;
    }

    /// <summary>
    /// Only rows of the current design (_Fitxer_ECPNA) and report type (_Tipo_Informe) with pb 'N'
    /// are returned, in design order (b.posicion), so rows saved against another design are not
    /// loaded. Always returns true.
    /// </summary>
    public bool _LoadDepositoCuentasECPNA()
    {
      this._PbColumna = "";
      bool flag = false;
      DataTable dtDades = new DataTable();
      DB.SQLExec(" SELECT a.codigo, a.codigodis, b.definicio AS definicion, a.codigodc, a.codigois, a.memoria,  a.ejercicio, a.ejercicioa, b.fc, b.fet, b.pare, b.ap, b.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " + " FROM " + DB.SQLDatabase("GESTION", "DC_ECPNA") + " a " + " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " b ON a.codigodis = b.clau AND b.pb = 'N' " + " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND c.tipo = 'N' " + " AND c.t_informe = " + DB.SQLString((object)this._Tipo_Informe, 0, ' ', false) + " AND b.fitxer = " + DB.SQLString((object)this._Fitxer_ECPNA, 0, ' ', false) + " WHERE a.codigo = " + DB.SQLString((object)this._Codigo, 0, ' ', false) + " ORDER BY b.posicion ", ref dtDades, 0, false);
      // With no saved rows the list is seeded from the design itself: both year amounts are 0.00
      // and memoria comes from the design's notas. flag records that this seed must be persisted.
      if (dtDades.Rows.Count == 0)
      {
        flag = true;
        DB.SQLExec(" SELECT " + DB.SQLString((object)this._Codigo, 0, ' ', false) + " AS codigo, a.clau AS codigodis, a.definicio AS definicion, a.codigodc, a.codigois, a.notas AS memoria, " + " 0.00 AS ejercicio, 0.00 AS ejercicioa, a.fc, a.fet, a.pare, a.ap, a.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " + "  FROM " + DB.SQLDatabase("GESTION", "ECPN") + " b " + " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " a ON b.codigo = a.fitxer AND b.tipo = a.pb AND a.pb = 'N' " + " WHERE b.t_informe = " + DB.SQLString((object)this._Tipo_Informe, 0, ' ', false) + " AND a.fitxer = " + DB.SQLString((object)this._Fitxer_ECPNA, 0, ' ', false) + " ORDER BY a.posicion ", ref dtDades, 0, false);
      }
      List<DepositoCuentas_ECPNA> list = new List<DepositoCuentas_ECPNA>();
      foreach (DataRow row in (InternalDataCollectionBase)dtDades.Rows)
      {
        DepositoCuentas_ECPNA depositoCuentasEcpna = new DepositoCuentas_ECPNA(row);
        list.Add(depositoCuentasEcpna);
      }
      this._DepositoCuentasECPNA = new BindingList<DepositoCuentas_ECPNA>((IList<DepositoCuentas_ECPNA>)((IEnumerable<DepositoCuentas_ECPNA>)list).ToList<DepositoCuentas_ECPNA>());
      // Saving waits until the BindingList is assigned, because _SaveDepositoCuentasECPNA iterates
      // that list. It also runs before indentation, so the stored definitions carry no padding.
      if (flag)
        this._SaveDepositoCuentasECPNA();
      this.IndentDescriptionECPNA();
      this.CargarDatosAnualesECPNA();
      return true;
    }

    /// <summary>
    /// Removes every stored row for _Codigo without touching the in-memory list, then recomputes
    /// _Fitxer_ECPNA through ComprobarTipoInforme.
    /// </summary>
    public void ForzarBorradoBalanceECPNA()
    {
      DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "DC_ECPNA") + " WHERE codigo = " + DB.SQLString((object)this._Codigo, 0, ' ', false));
      this._Fitxer_ECPNA = this.ComprobarTipoInforme();
    }

    /// <summary>
    /// Fills _dtAnuales with every column of the ANUALES lines for the current design and report
    /// type in posicion order, adding coloractual and coloranterior as false bit columns.
    /// </summary>
    private void CargarDatosAnualesECPNA()
    {
      this._PbColumna = "";
      DB.SQLExec("SELECT b.*, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " + " FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " b " + " INNER JOIN " + DB.SQLDatabase("GESTION", "ECPN") + " c ON b.fitxer = c.codigo AND b.pb = c.tipo AND c.tipo = 'N' " + " AND c.t_informe = " + DB.SQLString((object)this._Tipo_Informe, 0, ' ', false) + " AND b.fitxer = " + DB.SQLString((object)this._Fitxer_ECPNA, 0, ' ', false) + " ORDER BY b.posicion ", ref this._dtAnuales, 0, false);
    }

    /// <summary>
    /// Gives each item a depth: 0 when its _Padre has not appeared earlier in the list, otherwise
    /// the parent's depth plus one. It then prefixes _Definicion with five spaces per level: top
    /// line A is depth 0, a child with _Padre A gets 5 spaces, and that child's child gets 10.
    /// Parents must come before their children, a repeated _CodigoDiseno makes Dictionary.Add
    /// throw, and padding is added to the current text, so it belongs once per freshly built list.
    /// </summary>
    private void IndentDescriptionECPNA()
    {
      Dictionary<string, int> dictionary = new Dictionary<string, int>();
      foreach (DepositoCuentas_ECPNA depositoCuentasEcpna in this._DepositoCuentasECPNA)
      {
        if (!dictionary.ContainsKey(depositoCuentasEcpna._Padre))
          dictionary.Add(depositoCuentasEcpna._CodigoDiseno, 0);
        else
          dictionary.Add(depositoCuentasEcpna._CodigoDiseno, dictionary[depositoCuentasEcpna._Padre] + 1);
        depositoCuentasEcpna._Definicion = new string(' ', dictionary[depositoCuentasEcpna._CodigoDiseno] * 5) + depositoCuentasEcpna._Definicion;
      }
    }

    /// <summary>
    /// True as soon as any line has a non-zero current or previous amount; an empty list gives
    /// false.
    /// </summary>
    protected internal bool ExistenDatosECPNA()
    {
      foreach (DepositoCuentas_ECPNA depositoCuentasEcpna in this._DepositoCuentasECPNA)
      {
        if (depositoCuentasEcpna._SaldoActual != 0M || depositoCuentasEcpna._SaldoAnterior != 0M)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Returns false only when the addon refuses modification, and true otherwise even if nothing
    /// was rebuilt. The order matters: CalcularEjercicioAnteriorECPNA sets _lAnterior and
    /// _dtDC_ECPNA, which choose the branch below.
    /// </summary>
    public bool _GenerarECPNA()
    {
      this._PbColumna = "";
      if (!this.SePuedeModificarECPNA())
        return false;
      this.CalcularEjercicioActualECPNA();
      this.CalcularEjercicioAnteriorECPNA();
      this.CargarDatosAnualesECPNA();
      // The formula steps run only when the design has lines, starting from index 0.
      if (this._dtAnuales.Rows.Count > 0)
      {
        this.ReestablecerDades();
        this._nIndice = 0;
        this.NuevoHijo();
        this.ResolverFormulas();
      }
      // When _dtDades is empty the existing list is left as it was.
      if (this._dtDades.Rows.Count > 0)
      {
        DataTable myDataTable = new DataTable();
        // _lAnterior is false with stored previous-year rows present, as when the user chose to
        // keep last year's data; previous figures then come from those rows. Otherwise both
        // amounts are taken straight from actual and anterior in _dtDades.
        if (!this._lAnterior && this._dtDC_ECPNA.Rows.Count > 0)
        {
          // Left join on codigodc: each line keeps its current amount from actual and takes
          // ejercicioa from a matching previous-year row's ejercicio, or 0 when none matches. A
          // codigodc that matches several rows yields several output rows for one line.
          myDataTable = ExtensionesListados.__CopyToDataTable(this._dtDades.AsEnumerable().GroupJoin(this._dtDC_ECPNA.AsEnumerable(), a => new
          {
            codigo = a.Field<string>("codigodc")
          }, b => new
          {
            codigo = b.Field<string>("codigodc")
          }, (a, leftJoin) => new
          {
            a = a,
            leftJoin = leftJoin
          }).SelectMany(a => a.leftJoin.DefaultIfEmpty<DataRow>(), (a, c) => new
          {
            codigo = a.a.Field<string>("empresa"),
            codigodis = a.a.Field<string>("clau"),
            definicion = a.a.Field<string>("definicio"),
            codigodc = a.a.Field<string>("codigodc"),
            codigois = a.a.Field<string>("codigois"),
            memoria = a.a.Field<string>("notas"),
            ejercicio = a.a.Field<Decimal>("actual"),
            ejercicioa = c == null ? 0M : c.Field<Decimal>("ejercicio"),
            fc = a.a.Field<string>("fc"),
            fet = a.a.Field<bool>("fet"),
            pare = a.a.Field<string>("pare"),
            ap = a.a.Field<string>("ap"),
            coloractual = a.a.Field<bool>("coloractual"),
            coloranterior = a.a.Field<bool>("coloranterior")
          }));
          // Collapses the join back to one row per codigodis by taking the maximum of every
          // column. If a line matched previous rows with 100 and 250, ejercicioa becomes 250; with
          // 100 and -300 it becomes 100. GroupBy keeps the order in which each codigodis first
          // appears, so line order is preserved.
          myDataTable = ExtensionesListados.__CopyToDataTable(myDataTable.AsEnumerable().GroupBy(a => new
          {
            codigodis = a.Field<string>("codigodis")
          }).Select(g => new
          {
            codigo = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("codigo"))),
            codigodis = g.Key.codigodis,
            definicion = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("definicion"))),
            codigodc = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("codigodc"))),
            codigois = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("codigois"))),
            memoria = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("memoria"))),
            ejercicio = g.Max<DataRow>((Func<DataRow, Decimal>) (y => y.Field<Decimal>("ejercicio"))),
            ejercicioa = g.Max<DataRow>((Func<DataRow, Decimal>) (y => y.Field<Decimal>("ejercicioa"))),
            fc = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("fc"))),
            fet = g.Max<DataRow, bool>((Func<DataRow, bool>) (y => y.Field<bool>("fet"))),
            pare = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("pare"))),
            ap = g.Max<DataRow, string>((Func<DataRow, string>) (y => y.Field<string>("ap"))),
            coloractual = g.Max<DataRow, bool>((Func<DataRow, bool>) (y => y.Field<bool>("coloractual"))),
            coloranterior = g.Max<DataRow, bool>((Func<DataRow, bool>) (y => y.Field<bool>("coloranterior")))
          }));
        }
        else
          myDataTable = ExtensionesListados.__CopyToDataTable(this._dtDades.AsEnumerable().Select(a => new
          {
            codigo = a.Field<string>("empresa"),
            codigodis = a.Field<string>("clau"),
            definicion = a.Field<string>("definicio"),
            codigodc = a.Field<string>("codigodc"),
            codigois = a.Field<string>("codigois"),
            memoria = a.Field<string>("notas"),
            ejercicio = a.Field<Decimal>("actual"),
            ejercicioa = a.Field<Decimal>("anterior"),
            fc = a.Field<string>("fc"),
            fet = a.Field<bool>("fet"),
            pare = a.Field<string>("pare"),
            ap = a.Field<string>("ap"),
            coloractual = a.Field<bool>("coloractual"),
            coloranterior = a.Field<bool>("coloranterior")
          }));
        // Each resulting row is wrapped in a DepositoCuentas_ECPNA. The rebuilt list is not saved
        // here; persisting it takes a separate _SaveDepositoCuentasECPNA call.
        List<DepositoCuentas_ECPNA> list = new List<DepositoCuentas_ECPNA>();
        foreach (DataRow row in (InternalDataCollectionBase) myDataTable.Rows)
        {
          DepositoCuentas_ECPNA depositoCuentasEcpna = new DepositoCuentas_ECPNA(row);
          list.Add(depositoCuentasEcpna);
        }
        this._DepositoCuentasECPNA = new BindingList<DepositoCuentas_ECPNA>((IList<DepositoCuentas_ECPNA>) ((IEnumerable<DepositoCuentas_ECPNA>) list).ToList<DepositoCuentas_ECPNA>());
        this.IndentDescriptionECPNA();
      }
      return true;
    }

    protected internal bool SePuedeModificarECPNA() => AddonsController.Instance.Methods.DepositoCuentasECPNASePuedeModificar();

    /// <summary>
    /// Sums debe and haber per account over the consolidated companies from _ldPeriodoIni to
    /// _ldPeriodoFin inclusive, leaving out entries with cierre89 set or tipo 8.
    /// </summary>
    private void CalcularEjercicioActualECPNA()
    {
      DataTable myDataTable = new DataTable();
      string str = string.Empty;
      string sqlString = " SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) as nombre, " + " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " + " FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + "" + " INNER JOIN " + DB.SQLDatabase("GESTION", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " + " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.empresa");
      str = sqlString + " AND ((ASIENTOS.cierre89 = 0 AND ASIENTOS.tipo != 8) " + "AND ASIENTOS.fecha >= " + DB.SQLString((object)this._ldPeriodoIni) + " AND ASIENTOS.fecha <= " + DB.SQLString((object)this._ldPeriodoFin) + ") ";
      string selectSql = str + " GROUP BY ASIENTOS.cuenta ";
      DB.SQLExec(selectSql, ref myDataTable, 0, false);
      this._dtPerGan = ExtensionesListados.__CopyToDataTable(myDataTable.AsEnumerable().Where(a => false).GroupBy(a => 1).Select(g => new
      {
        cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
        pergan = g.Sum<DataRow>((Func<DataRow, Decimal>) (x => x.Field<Decimal>("pergan")))
      }));
      // Produces one row per account, ordered by account code, with a sign that depends on the
      // first digit. Accounts starting with 8 use debe minus haber and all others use haber minus
      // debe, replacing the SQL pergan. Account 700 with debe 10 and haber 500 gives 490, while
      // account 800 with debe 300 and haber 50 gives 250.
      this._dtCuentas = ExtensionesListados.__CopyToDataTable(myDataTable.AsEnumerable().GroupBy(a => new
      {
        cuenta = a.Field<string>("cuenta")
      }).Select(g => new
      {
        cuenta = g.Key.cuenta,
        nombre = g.Max<DataRow, string>((Func<DataRow, string>) (x => x.Field<string>("nombre"))),
        pergan = g.Sum<DataRow>((Func<DataRow, Decimal>) (x => !(x.Field<string>("cuenta").Substring(0, 1) == "8") ? x.Field<Decimal>("thaber") - x.Field<Decimal>("tdebe") : x.Field<Decimal>("tdebe") - x.Field<Decimal>("thaber")))
      }).OrderBy(c => c.cuenta));
    }

    /// <summary>
    /// Starts with _lAnterior false and sets it true only when the current year's EJERCICI row
    /// names a non-blank anterior year. No row, or a blank value, leaves _dtDC_ECPNA and the
    /// previous-year tables untouched.
    /// </summary>
    private void CalcularEjercicioAnteriorECPNA()
    {
      DataTable myDataTable = new DataTable();
      string str = string.Empty;
      string selectSql1 = string.Empty;
      this._lAnterior = false;
      DB.SQLExec("SELECT [any] AS ejer, anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_any"), 0, ' ', false), ref myDataTable, 0, false);
      if (myDataTable.Rows.Count > 0)
        str = Convert.ToString(myDataTable.Rows[0]["anterior"]).Trim();
      if (!string.IsNullOrWhiteSpace(str))
      {
        this._lAnterior = true;
        // Reads the previous year's stored lines for _lcEmpresa and this report type from the
        // GESTION-1 database.
        selectSql1 = " SELECT a.codigodis, a.codigodc, a.codigois, a.ejercicio " + " FROM " + DB.SQLDatabase("GESTION-1", "DC_ECPNA") + " a " + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "DC_EMPRE") + " b ON a.codigo = b.codigo " + " WHERE a.CODIGO = " + DB.SQLString((object)this._lcEmpresa, 0, ' ', false) + " AND b.t_informe = " + DB.SQLString((object)this._Tipo_Informe, 0, ' ', false);
        DB.SQLExec(selectSql1, ref this._dtDC_ECPNA, 0, false);
        // The question is asked only when such rows exist, and its default button is No. Answering
        // Yes clears _lAnterior, so the journal recomputation below is skipped and _GenerarECPNA
        // merges these stored figures instead.
        if (this._dtDC_ECPNA.Rows.Count > 0 && DialogResult.Yes == FUNCTIONS._MessageBox("¿Desea mantener los datos de memoria del ejercicio anterior?", "Estado de ingresos y gastos reconocidos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (FormBase)null))
          this._lAnterior = false;
        if (this._lAnterior)
        {
          // The previous period is the current wd_periodoini to wd_periodofin moved back one year.
          // AddYears keeps day and month, except that a leap day becomes the last day of February.
          DateTime dateTime1 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1);
          DateTime dateTime2 = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-1);
          DataTable myDataTable1 = new DataTable();
          // Same filters and grouping as the current-year query, but run against the GESTION-1
          // tables.
          selectSql1 = " SELECT ASIENTOS.cuenta, MAX(CUENTAS.nombre) as nombre, " + " SUM(ASIENTOS.debe) as tdebe, SUM(ASIENTOS.haber) as thaber, SUM(ASIENTOS.debe-ASIENTOS.haber) as pergan " + " FROM " + DB.SQLDatabase("GESTION-1", "ASIENTOS") + "" + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "CUENTAS") + " ON ASIENTOS.cuenta = CUENTAS.codigo " + " WHERE " + EW_GLOBAL._Consolida("ASIENTOS.empresa") + " AND ((ASIENTOS.cierre89 = 0 AND ASIENTOS.tipo != 8) " + "AND asientos.fecha >= " + DB.SQLString(dateTime1) + " AND asientos.fecha <= " + DB.SQLString(dateTime2) + ") " + " GROUP BY ASIENTOS.cuenta ";
          DB.SQLExec(selectSql1, ref myDataTable1, 0, false);
          this._dtPerGanAnt = ExtensionesListados.__CopyToDataTable(myDataTable1.AsEnumerable().Where(a => false).GroupBy(a => 1).Select(g => new
          {
            cuenta = Convert.ToString(EW_GLOBAL._GetVariable("wc_perdi")),
            pergan = g.Sum<DataRow>((Func<DataRow, Decimal>) (x => x.Field<Decimal>("pergan")))
          }));
          // Signs follow the same first-digit rule as _dtCuentas, so both years are comparable
          // line by line.
          this._dtCuentasAnt = ExtensionesListados.__CopyToDataTable(myDataTable1.AsEnumerable().GroupBy(a => new
          {
            cuenta = a.Field<string>("cuenta")
          }).Select(g => new
          {
            cuenta = g.Key.cuenta,
            nombre = g.Max<DataRow, string>((Func<DataRow, string>) (x => x.Field<string>("nombre"))),
            pergan = g.Sum<DataRow>((Func<DataRow, Decimal>) (x => !(x.Field<string>("cuenta").Substring(0, 1) == "8") ? x.Field<Decimal>("thaber") - x.Field<Decimal>("tdebe") : x.Field<Decimal>("tdebe") - x.Field<Decimal>("thaber")))
          }).OrderBy(c => c.cuenta));
        }
      }
    }
  }
}
