// Written from its callers: no file held the journal export. The export dialog (frmISVExportacion)
// takes the folder and the adapt option the add-on keeps (imexasiConfig) and tells whether the
// exported entries are locked; the export history (Hist_ISV) lists the HIST_ISV rows with TIPO 2,
// whose DETALLE holds the dates, the entries and the "only not exported" choice, one "name: value"
// line each; each export is counted (IMEXASI._GrabarOpcFlagsIMPEXP(false)); 108 marks an exported
// entry in ASIENTOS.ISV and its date in EXPORTAR. The journal is written to XDiario.txt in the
// fixed-width Diario ContaPlus layout the import reads (FuenteOrigenDatosTXT): entry, date,
// account, concept, debit and credit; the accounts of the exported lines to XSubCta.txt in its
// Subcuentas layout. As the dialog's notes say, the VAT and IRPF settlement entries are left out, and
// the adapt option leaves out the lines of surcharge borne (their amounts go to the entry's expense
// line) and exports a 4770 account of surcharge charged as 4750.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Visual.Forms;

namespace gardenix.imexasi.Negocio.Listados
{
  public class ExportacionAsientos : Procesos
  {
    public override bool _Process()
    {
      imexasiConfig loConfig = new imexasiConfig();
      loConfig._Load();
      string lcRuta;
      bool llBloquear, llAdaptar;
      using (frmISVExportacion loForm = new frmISVExportacion { RutaExportacion = loConfig._RutaISV, _Adap_AsiC = loConfig._Adap_AsiC })
      {
        loForm._ShowDialog();
        if (loForm.DialogResult != DialogResult.OK)
          return false;
        lcRuta = loForm.RutaExportacion;
        llBloquear = loForm._BloquearAsientosExportados;
        llAdaptar = loForm._Adap_AsiC;
      }

      DateTime? ldDesde = _Filtro_Fecha("FechaDesde"), ldHasta = _Filtro_Fecha("FechaHasta");
      string lcAsiDesde = _Filtro_String("AsientoDesde").Trim(), lcAsiHasta = _Filtro_String("AsientoHasta").Trim();
      bool llNoExportados = _Opcion_Logico("lSolonoexportados");
      List<DB.QueryParams> loParams = new List<DB.QueryParams> { new DB.QueryParams("@EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.Char) };
      string lcWhere = " WHERE EMPRESA = @EMPRESA";
      if (ldDesde != null) { lcWhere += " AND FECHA >= @DESDE"; loParams.Add(new DB.QueryParams("@DESDE", ldDesde.Value.ToString("yyyy-MM-ddTHH:mm:ss"), SqlDbType.DateTime)); }
      if (ldHasta != null) { lcWhere += " AND FECHA <= @HASTA"; loParams.Add(new DB.QueryParams("@HASTA", ldHasta.Value.ToString("yyyy-MM-ddT23:59:59"), SqlDbType.DateTime)); }
      if (lcAsiDesde != "") { lcWhere += " AND NUMERO >= @ASIDESDE"; loParams.Add(new DB.QueryParams("@ASIDESDE", lcAsiDesde, SqlDbType.Int)); }
      if (lcAsiHasta != "") { lcWhere += " AND NUMERO <= @ASIHASTA"; loParams.Add(new DB.QueryParams("@ASIHASTA", lcAsiHasta, SqlDbType.Int)); }
      if (llNoExportados) lcWhere += " AND ISV = 0";
      // The VAT settlements (lines marked LIQUIDAR, as the journal of entries not transferred leaves
      // them out) and the withholding settlements (TIPO_MOV 10) are not exported.
      lcWhere += " AND PROVEEDOR <> 'LIQUIDAR' AND TIPO_MOV <> 10";

      DataTable ldtAsientos = new DataTable();
      if (!DB.SQLExecParams("SELECT NUMERO, FECHA, CUENTA, DEFINICION, DEBE, HABER FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + lcWhere + " ORDER BY NUMERO, LINEA", ref ldtAsientos, loParams) || ldtAsientos.Rows.Count == 0)
      {
        FUNCTIONS._MessageBox("No existen asientos a exportar.", "Exportación de asientos", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }

      // The VAT types' accounts and rates, and the withholding types', for the adaptation and the
      // accounts file; a surcharge account that is no VAT account of any type holds surcharge alone.
      DataTable ldtTiposIva = new DataTable(), ldtTiposRet = new DataTable();
      DB.SQLExec("SELECT CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP, IVA, RECARG FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA"), ref ldtTiposIva);
      DB.SQLExec("SELECT CTA_RE_SOP, CTA_RE_REP, RETENCION FROM " + DB.SQLDatabase("GESTION", "TIPO_RET"), ref ldtTiposRet);
      Func<DataRow, string, string> Texto = (tdr, tcColumna) => Convert.ToString(tdr[tcColumna]).Trim();
      List<string> loCuentasIva = ldtTiposIva.AsEnumerable().SelectMany(t => new[] { Texto(t, "CTA_IV_SOP"), Texto(t, "CTA_IV_REP") }).ToList();
      List<string> loRecargoSop = ldtTiposIva.AsEnumerable().Select(t => Texto(t, "CTA_RE_SOP")).Where(c => c != "" && !loCuentasIva.Contains(c)).ToList();
      List<string> loRecargoRep = ldtTiposIva.AsEnumerable().Select(t => Texto(t, "CTA_RE_REP")).Where(c => c != "" && !loCuentasIva.Contains(c)).ToList();
      Func<string, string> Exportada = tcCuenta => llAdaptar && loRecargoRep.Contains(tcCuenta) && tcCuenta.StartsWith("4770") ? "4750" + tcCuenta.Substring(4) : tcCuenta;
      if (llAdaptar)
      {
        foreach (DataRow ldrRecargo in ldtAsientos.AsEnumerable().Where(r => loRecargoSop.Contains(Texto(r, "CUENTA"))).ToList())
        {
          DataRow ldrGasto = ldtAsientos.AsEnumerable().FirstOrDefault(r => Equals(r["NUMERO"], ldrRecargo["NUMERO"]) && Texto(r, "CUENTA").StartsWith("6"));
          if (ldrGasto == null)
            continue;
          ldrGasto["DEBE"] = Convert.ToDecimal(ldrGasto["DEBE"]) + Convert.ToDecimal(ldrRecargo["DEBE"]);
          ldrGasto["HABER"] = Convert.ToDecimal(ldrGasto["HABER"]) + Convert.ToDecimal(ldrRecargo["HABER"]);
          ldtAsientos.Rows.Remove(ldrRecargo);
        }
      }

      // Each line as the import reads it (1914 characters): entry (1-6), date yyyyMMdd (7-14), account
      // (15-26), concept (55-79), debit (239-254) and credit (255-270), and the whole numbers the reader
      // requires on every line: third-party id type and SII codes 0, invoice and rectification types 1
      // (it takes them only non-zero).
      File.WriteAllLines(Path.Combine(lcRuta, "XDiario.txt"), ldtAsientos.AsEnumerable().Select(r =>
      {
        char[] laLinea = ((Convert.ToString(r["NUMERO"]).Trim().PadLeft(6) + Convert.ToDateTime(r["FECHA"]).ToString("yyyyMMdd") + Exportada(Texto(r, "CUENTA")).PadRight(12).Substring(0, 12)
          + new string(' ', 28) + Convert.ToString(r["DEFINICION"]).Trim().PadRight(25).Substring(0, 25)).PadRight(238)
          + Convert.ToDecimal(r["DEBE"]).ToString("0.00", CultureInfo.InvariantCulture).PadLeft(16) + Convert.ToDecimal(r["HABER"]).ToString("0.00", CultureInfo.InvariantCulture).PadLeft(16)).PadRight(1914).ToCharArray();
        foreach (int lnPos in new[] { 721, 1403, 1405, 1407, 1409, 1511, 1561, 1563 })
          laLinea[lnPos] = '0';
        laLinea[1411] = laLinea[1493] = '1';
        return new string(laLinea);
      }));

      // The accounts of the exported lines as the import reads its accounts file (446 characters):
      // code (1-12), name (13-52), CIF (53-67), address (68-102), town (103-127), province (128-147),
      // postcode (148-152), VAT type (161), surcharge account (171-182), VAT and surcharge rates
      // (208-212, 213-217), identification type (383, 0 as on the journal's lines), IRPF rate
      // (440-444) and key (445-446); a VAT account takes its type's rates, a withholding account its
      // type's rate.
      DataTable ldtCuentas = new DataTable();
      DB.SQLExecParams("SELECT CODIGO, NOMBRE, CIF, DIRECCION, POBLACION, PROVINCIA, CODPOST, TIPOIVA, CLAVEIRPF FROM " + DB.SQLDatabase("GESTION", "CUENTAS") +
        " WHERE CODIGO IN (SELECT CUENTA FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + lcWhere + ")", ref ldtCuentas, loParams);
      File.WriteAllLines(Path.Combine(lcRuta, "XSubCta.txt"), ldtAsientos.AsEnumerable().Select(r => Texto(r, "CUENTA")).Distinct().OrderBy(c => Exportada(c)).Select(lcCuenta =>
      {
        char[] laLinea = new string(' ', 446).ToCharArray();
        Action<int, int, object> Campo = (tnPosicion, tnAncho, toValor) => Convert.ToString(toValor).Trim().PadRight(tnAncho).Substring(0, tnAncho).CopyTo(0, laLinea, tnPosicion, tnAncho);
        Func<object, string> Porcentaje = toValor => Convert.ToDecimal(toValor is DBNull ? 0 : toValor).ToString("0.00", CultureInfo.InvariantCulture);
        Campo(0, 12, Exportada(lcCuenta));
        DataRow ldrCuenta = ldtCuentas.AsEnumerable().FirstOrDefault(c => Texto(c, "CODIGO") == lcCuenta);
        if (ldrCuenta != null)
        {
          Campo(12, 40, ldrCuenta["NOMBRE"]);
          Campo(52, 15, ldrCuenta["CIF"]);
          Campo(67, 35, ldrCuenta["DIRECCION"]);
          Campo(102, 25, ldrCuenta["POBLACION"]);
          Campo(127, 20, ldrCuenta["PROVINCIA"]);
          Campo(147, 5, ldrCuenta["CODPOST"]);
          Campo(160, 1, ldrCuenta["TIPOIVA"]);
          Campo(444, 2, ldrCuenta["CLAVEIRPF"]);
        }
        DataRow ldrIva = ldtTiposIva.AsEnumerable().FirstOrDefault(t => Texto(t, "CTA_IV_SOP") == lcCuenta || Texto(t, "CTA_IV_REP") == lcCuenta);
        if (ldrIva != null)
        {
          Campo(170, 12, Exportada(Texto(ldrIva, Texto(ldrIva, "CTA_IV_SOP") == lcCuenta ? "CTA_RE_SOP" : "CTA_RE_REP")));
          Campo(207, 5, Porcentaje(ldrIva["IVA"]));
          Campo(212, 5, Porcentaje(ldrIva["RECARG"]));
        }
        DataRow ldrRetencion = ldtTiposRet.AsEnumerable().FirstOrDefault(t => Texto(t, "CTA_RE_SOP") == lcCuenta || Texto(t, "CTA_RE_REP") == lcCuenta);
        if (ldrRetencion != null)
          Campo(439, 5, Porcentaje(ldrRetencion["RETENCION"]));
        laLinea[382] = '0';
        return new string(laLinea);
      }));

      if (llBloquear)
        DB.SQLExecParams("UPDATE " + DB.SQLDatabase("GESTION", "ASIENTOS") + " SET ISV = 1, EXPORTAR = @EXPORTAR" + lcWhere,
          loParams.Concat(new[] { new DB.QueryParams("@EXPORTAR", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"), SqlDbType.DateTime) }).ToList());

      // The history's detail, read back by Hist_ISV after each colon: dates, entries, only not exported.
      string lcDetalle = "Fechas: " + (ldDesde?.ToShortDateString() + " - " + ldHasta?.ToShortDateString()).Trim(' ', '-') + Environment.NewLine
        + "Asientos: " + (lcAsiDesde + " - " + lcAsiHasta).Trim(' ', '-') + Environment.NewLine
        + "Solo no exportados: " + (llNoExportados ? "SI" : "NO");
      DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("IMEXASI", "HIST_ISV") + " (USUARIO, EMPRESA, EJERCICIO, ID_PRO, TIPO, FECHA, DESTINO, IMP_RESULT, DETALLE)" +
        " VALUES (@USUARIO, @EMPRESA, @EJERCICIO, @ID_PRO, 2, @FECHA, 1, 0, @DETALLE)", new List<DB.QueryParams> {
          new DB.QueryParams("@USUARIO", Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")), SqlDbType.Char),
          loParams[0],
          new DB.QueryParams("@EJERCICIO", DB.Ejercicio_EW, SqlDbType.Char),
          new DB.QueryParams("@ID_PRO", Guid.NewGuid().ToString(), SqlDbType.Char),
          new DB.QueryParams("@FECHA", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"), SqlDbType.DateTime),
          new DB.QueryParams("@DETALLE", lcDetalle, SqlDbType.VarChar) });

      IMEXASI._GrabarOpcFlagsIMPEXP(false);
      return true;
    }
  }
}
