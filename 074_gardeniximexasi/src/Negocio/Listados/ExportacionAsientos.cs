// Written from its callers: no file held the journal export. The export dialog (frmISVExportacion)
// takes the folder and the adapt option the add-on keeps (imexasiConfig) and tells whether the
// exported entries are locked; the export history (Hist_ISV) lists the HIST_ISV rows with TIPO 2,
// whose DETALLE holds the dates, the entries and the "only not exported" choice, one "name: value"
// line each; each export is counted (IMEXASI._GrabarOpcFlagsIMPEXP(false)); 108 marks an exported
// entry in ASIENTOS.ISV and its date in EXPORTAR. The journal is written to XDiario.txt in the
// fixed-width Diario ContaPlus layout the import reads (FuenteOrigenDatosTXT): entry, date,
// account, concept, debit and credit.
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
      bool llBloquear;
      using (frmISVExportacion loForm = new frmISVExportacion { RutaExportacion = loConfig._RutaISV, _Adap_AsiC = loConfig._Adap_AsiC })
      {
        loForm._ShowDialog();
        if (loForm.DialogResult != DialogResult.OK)
          return false;
        lcRuta = loForm.RutaExportacion;
        llBloquear = loForm._BloquearAsientosExportados;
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

      DataTable ldtAsientos = new DataTable();
      if (!DB.SQLExecParams("SELECT NUMERO, FECHA, CUENTA, DEFINICION, DEBE, HABER FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + lcWhere + " ORDER BY NUMERO, LINEA", ref ldtAsientos, loParams) || ldtAsientos.Rows.Count == 0)
      {
        FUNCTIONS._MessageBox("No existen asientos a exportar.", "Exportación de asientos", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return false;
      }

      // Each line as the import reads it (1914 characters): entry (1-6), date yyyyMMdd (7-14), account
      // (15-26), concept (55-79), debit (239-254) and credit (255-270), and the whole numbers the reader
      // requires on every line: third-party id type and SII codes 0, invoice and rectification types 1
      // (it takes them only non-zero).
      File.WriteAllLines(Path.Combine(lcRuta, "XDiario.txt"), ldtAsientos.AsEnumerable().Select(r =>
      {
        char[] laLinea = ((Convert.ToString(r["NUMERO"]).Trim().PadLeft(6) + Convert.ToDateTime(r["FECHA"]).ToString("yyyyMMdd") + Convert.ToString(r["CUENTA"]).Trim().PadRight(12).Substring(0, 12)
          + new string(' ', 28) + Convert.ToString(r["DEFINICION"]).Trim().PadRight(25).Substring(0, 25)).PadRight(238)
          + Convert.ToDecimal(r["DEBE"]).ToString("0.00", CultureInfo.InvariantCulture).PadLeft(16) + Convert.ToDecimal(r["HABER"]).ToString("0.00", CultureInfo.InvariantCulture).PadLeft(16)).PadRight(1914).ToCharArray();
        foreach (int lnPos in new[] { 721, 1403, 1405, 1407, 1409, 1511, 1561, 1563 })
          laLinea[lnPos] = '0';
        laLinea[1411] = laLinea[1493] = '1';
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
