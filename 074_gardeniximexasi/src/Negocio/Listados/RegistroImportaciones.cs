/*
 * Lists the import history kept in HIST_ISV (rows with TIPO 1), filtered by company consolidation,
 * date, exercise and result, newest first. Each row can open its stored log, and the selected rows
 * can have their imported accounting entries deleted. _NavigateChecks asks for confirmation, then
 * runs _ExecuteDelete as the work of a ProcessBar, which gathers per-process results into the
 * bar's _Result. _ShowResult runs when that work completes and reads the dictionary to list
 * failures or report the count. _GetAsis supplies, for each process, the recorded entries that
 * still exist in the entries table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.functions;
using gardenix.imexasi.Negocio.Enums;
using brinoria.formul.Classes;
using brinoria.contabilidad;
using brinoria.contabilidad.Procesos;
using brinoria.formul;
using brinoria.formul.Forms;
namespace gardenix.imexasi.Negocio.Listados
{
  public class RegistroImportaciones : brinoria.listados.Clases.Listados
  {

    /// <summary>
    /// Shared between the delete work and its completion handler: _ExecuteDelete stores its results
    /// here and _ShowResult reads them back.
    /// </summary>
    private ProcessBar _oProcessBar;
    public override string _ReportFile
    {
      get { return "list_registro_importaciones.report"; }
    }

    public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
    {

      // Hides the import-type label and combo among the option controls, when they are present.
      base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
      if (toControlsOpciones.ContainsKey("ewlabelTipodeimporta"))
        ((System.Windows.Forms.Control)toControlsOpciones["ewlabelTipodeimporta"]).Visible = false;
      if (toControlsOpciones.ContainsKey("cmbcombo"))
        ((System.Windows.Forms.Control)toControlsOpciones["cmbcombo"]).Visible = false;
    }

    public override List<string> _ReportColumns
    {
      get
      {
        // ID_PRO and LOG are also selected in _DataTable but are not listed here; _Navigate and
        // _ExecuteDelete read them from the row.
        return new List<string>() { "IMP_RESULT", "FECHA", "EJERCICIO", "IMP_RT_CTA", "IMP_RT_ASI", "IMP_RT_OBS", "NUM_CTA", "NUM_ASI" };
      }
    }

    public override Dictionary<string, string> _NavigateButtons
    {
      get => new Dictionary<string, string>() { { "resultado", "Detalle resultado" } };
      set => base._NavigateButtons = value;
    }

    public override DataTable _DataTable()
    {
      string s;
      int nTodos = 0;
      DataTable loTable = new DataTable();
      Dictionary<string, string> resultado = _GetDescripcionesResultado();
      // The processed-files folder is MODULOS\imexasi\imexasi under the server path, falling back
      // to MODULOS\imexasi when only that folder exists; if neither exists the nested path is
      // kept, and procesados\ is appended either way.
      string ruta = Path.Combine(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")), @"MODULOS\imexasi\imexasi");
      if (!Directory.Exists(ruta) && Directory.Exists(Path.Combine(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")), @"MODULOS\imexasi")))
        ruta = Path.Combine(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")), @"MODULOS\imexasi");
      ruta = Path.Combine(ruta, @"procesados\");
      // Each non-blank file column becomes a full path in SQL, e.g. cta.txt under server path X
      // becomes X\MODULOS\imexasi\imexasi\procesados\cta.txt, while blanks stay ''. Single quotes
      // in the path are doubled so the literal stays valid.
      string SQL_Ruta_RT_CTA = string.Format(@"{0} as IMP_RT_CTA", DB.SQLIif("RTRIM(IMP_RT_CTA) <> '' ", string.Format("'{0}' + IMP_RT_CTA ", ruta.Replace("'", "''")), "''"));
      string SQL_Ruta_RT_ASI = string.Format(@"{0} as IMP_RT_ASI", DB.SQLIif("RTRIM(IMP_RT_ASI) <> '' ", string.Format("'{0}' + IMP_RT_ASI ", ruta.Replace("'", "''")), "''"));
      string SQL_Ruta_RT_OBS = string.Format(@"{0} as IMP_RT_OBS ", DB.SQLIif("RTRIM(IMP_RT_OBS) <> '' ", string.Format("'{0}' + IMP_RT_OBS ", ruta.Replace("'", "''")), "''"));
      // IMP_RESULT is turned into its description by a CASE built from the enum, with '' for
      // unknown codes.
      s = string.Format(@"SELECT {1} as IMP_RESULT, FECHA, EJERCICIO, {2}, {3}, {4}, NUM_CTA, NUM_ASI, ID_PRO, LOG FROM {0} h ", DB.SQLDatabase("IMEXASI", "HIST_ISV"), DB.SQLCase("IMP_RESULT", resultado, "''"), SQL_Ruta_RT_CTA, SQL_Ruta_RT_ASI, SQL_Ruta_RT_OBS);
      s += string.Format(" WHERE h.TIPO = 1 AND {0} ", brinoria.@global.EW_GLOBAL._Consolida("h.EMPRESA", false, false, ""));
      s += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "h", "FECHA");
      if (_Ejercicios.Count() > 0)
      {
        s += string.Format(@"AND EJERCICIO IN ({0}) ", string.Join(",", _Ejercicios));
      }
      // Option 0, and any value other than 1 to 4, adds no result filter.
      nTodos = _Opcion_Entero("nTodosCorrectoConi", 0);
      switch (nTodos)
      {
        case 1:
          s += string.Format(" AND IMP_RESULT = {0} ", Convert.ToInt32(ResultadoImportacion.Correcto));
          break;
        case 2:
          s += string.Format(" AND IMP_RESULT = {0} ", Convert.ToInt32(ResultadoImportacion.ConIncidencias));
          break;
        case 3:
          s += string.Format(" AND IMP_RESULT = {0} ", Convert.ToInt32(ResultadoImportacion.Cancelada));
          break;
        case 4:
          s += string.Format(" AND IMP_RESULT = {0} ", Convert.ToInt32(ResultadoImportacion.ConErrores));
          break;
      }
      s += " ORDER BY FECHA desc ";
      DB.SQLExec(s, ref loTable);
      return loTable;
    }

    /// <summary>
    /// Maps each result enum value, as its integer text, to its description already quoted as a SQL
    /// string, ready for DB.SQLCase.
    /// </summary>
    private Dictionary<string, string> _GetDescripcionesResultado()
    {
      Dictionary<string, string> resultado = new Dictionary<string, string>();
      foreach (ResultadoImportacion item in Enum.GetValues(typeof(ResultadoImportacion)))
      {
        resultado.Add(Convert.ToInt32(item).ToString(), item.__GetDescription().SQLString());
      }
      return resultado;
    }

    public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
    {
      Dictionary<string, string> ldTranslateInternal = new Dictionary<string, string>();
      ldTranslateInternal.Add("IMP_RT_CTA", "Fichero de cuentas");
      ldTranslateInternal.Add("IMP_RT_ASI", "Fichero de asientos");
      ldTranslateInternal.Add("IMP_RT_OBS", "Fichero de observaciones");
      ldTranslateInternal.Add("NUM_CTA", "Cuentas importadas");
      ldTranslateInternal.Add("NUM_ASI", "Asientos importados");
      ldTranslateInternal.Add("IMP_RESULT", "Resultado");
      base._SetColumnCaptions(ldTranslateInternal);
    }

    public override void _SetColumnMasks()
    {
      // The same date-and-time mask is set whether or not one already exists, before the base
      // applies the masks.
      if (_Resultados.Columns.Contains("FECHA"))
      {
        if (_Resultados.Columns["FECHA"].ExtendedProperties.ContainsKey("Mascara"))
          _Resultados.Columns["FECHA"].ExtendedProperties["Mascara"] = "dd/MM/yyyy HH:mm:ss";
        else
          _Resultados.Columns["FECHA"].ExtendedProperties["Mascara"] = "dd/MM/yyyy HH:mm:ss";
      }
      base._SetColumnMasks();
    }

    public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
    {
      // Widths are keyed by lower-case column names.
      Dictionary<string, int> ldFieldWidth = new Dictionary<string, int>();
      ldFieldWidth.Add("imp_rt_cta", 500);
      ldFieldWidth.Add("imp_rt_asi", 500);
      ldFieldWidth.Add("imp_rt_obs", 500);
      ldFieldWidth.Add("fecha", 120);
      ldFieldWidth.Add("num_cta", 60);
      ldFieldWidth.Add("num_asi", 60);
      ldFieldWidth.Add("imp_result", 120);
      base._SetColumnWidth(ldFieldWidth);
    }

    public override void _Navigate(string tcKeyNavigate, DataRow trRow)
    {
      // Only the resultado button is handled; it shows the row's LOG text read-only in a window
      // titled with the process date.
      if ((trRow != default) && (tcKeyNavigate == "resultado"))
      {
        var frmInformacion = new frmInformacion();
        frmInformacion.Text = $"Resultado del proceso de importación {trRow["FECHA"]}";
        frmInformacion.Informacion = Convert.ToString(trRow["LOG"]);
        frmInformacion.MaximizeBox = true;
        frmInformacion._ReadOnly = true;
        frmInformacion.Size = new System.Drawing.Size(650, 550);
        frmInformacion._ShowDialog();
      }
    }

    public override Dictionary<string, string> _NavigateButtonsCheck
    {
      get => new Dictionary<string, string>() { { "borrar", "Borrar asientos importados" } };
    }

    public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
    {
      string lcMessage;
      System.Windows.Forms.DialogResult lnResult = System.Windows.Forms.DialogResult.Yes;
      // An empty selection does nothing.
      if (trRowList.Length > 0)
      {
        // Only rows of the working exercise can be deleted; the others are dropped here, and this
        // list is what the delete step receives.
        List<DataRow> loListEjercicioActual = (from loRow in trRowList where (Convert.ToString(loRow["EJERCICIO"]).Trim() == DB.Ejercicio_EW) select loRow).ToList();
        // Three cases: when no row is in the working exercise, a warning offers only OK; with a
        // mix, e.g. 3 selected and 2 in the working exercise, a warning asks whether to delete
        // just those 2; when all are in it, a plain confirmation is asked.
        if (loListEjercicioActual.Count == 0 || trRowList.Length > loListEjercicioActual.Count)
        {
          lcMessage = $"No se puede eliminar asientos de ejercicios diferentes al de trabajo ({DB.Ejercicio_EW}). Si desea borrar estos registros deberá cambiar de ejercio y volver a ejecutar el proceso.";
          if (loListEjercicioActual.Count == 0)
          {
            lnResult = brinoria.functions.FUNCTIONS._MessageBox(lcMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, default, System.Windows.Forms.DialogResult.No);
          }
          else
          {
            lcMessage = string.Format("{2}{1}{1}¿ Desea continuar con el proceso y eliminar los asientos del ejercicio {0} ?", DB.Ejercicio_EW, Environment.NewLine, lcMessage);
            lnResult = brinoria.functions.FUNCTIONS._MessageBox(lcMessage, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, default, System.Windows.Forms.DialogResult.Yes);
          }
        }
        else
        {
          lcMessage = $"Se van a eliminar los asientos importados en {(trRowList.Length > 1 ? "los procesos seleccionados" : "el proceso seleccionado")}.{Environment.NewLine}{Environment.NewLine}¿ Está seguro que desea continuar con el proceso ?";
          lnResult = brinoria.functions.FUNCTIONS._MessageBox(lcMessage, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, default, System.Windows.Forms.DialogResult.Yes);
        }
        // The delete starts only on Yes; the work runs first, and _ShowResult is wired to run
        // after it completes.
        if (lnResult == System.Windows.Forms.DialogResult.Yes)
        {
          _oProcessBar = new ProcessBar(true, "Eliminando asientos");
          _oProcessBar._Delegar_Work += new ProcessBar.Delegar_Work(() => { _ExecuteDelete(loListEjercicioActual); });
          _oProcessBar._Delegar_OnCompleteWork += new ProcessBar.Delegar_OnCompleteWork(() => { _ShowResult(); });
          _oProcessBar._Start();
        }
      }
    }

    private void _ShowResult()
    {
      int nNumErroneous = 0;
      DataTable ldErrores = new DataTable();
      // Nothing is shown if the work left no result dictionary.
      if (_oProcessBar._Result is Dictionary<string, List<ResultadoOperacionEliminacionAsientos>>)
      {
        var loResult = (_oProcessBar._Result as Dictionary<string, List<ResultadoOperacionEliminacionAsientos>>);
        ldErrores = new DataTable();
        ldErrores.Columns.Add("ID_PRO").Caption = "Proceso";
        // ASI is hidden but kept so the selected entry can be opened.
        ldErrores.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);
        ldErrores.Columns.Add("NUMERO").Caption = "Asiento";
        ldErrores.Columns.Add("DESCRIPCION").Caption = "Motivo";
        // The process column is hidden when only one process produced results.
        if (loResult.Count == 1)
          ldErrores.Columns["ID_PRO"].ExtendedProperties.Add("NoVisible", true);
        foreach (var kvResult in loResult)
        {
          // Only failed operations, ordered by entry number, become rows of the error table.
          List<ResultadoOperacionEliminacionAsientos> lrOrdenado = (from loError in kvResult.Value where !loError.Resultado orderby loError.Numero select loError).ToList();
          // Counts every operation of the process, failed or not; with no failures this is the
          // number reported as deleted, e.g. 3 + 4 gives "Se han eliminado 7 asientos
          // correctamente."
          nNumErroneous += kvResult.Value.Count;
          foreach (var loError in lrOrdenado)
          {
            var loRowErr = ldErrores.NewRow();
            loRowErr["ID_PRO"] = kvResult.Key.Trim();
            loRowErr["NUMERO"] = loError.Numero;
            loRowErr["ASI"] = loError.Asi;
            loRowErr["DESCRIPCION"] = loError.Mensaje.Trim();
            ldErrores.Rows.Add(loRowErr);
          }
        }
        if (ldErrores.Rows.Count > 0)
        {
          var frmSeleccionar = new Seleccionar();
          frmSeleccionar._Titulo = "No se han podido borrar los siguientes asientos:";
          frmSeleccionar.MinimumSize = new System.Drawing.Size(550, 400);
          frmSeleccionar._Grid.Margin = new System.Windows.Forms.Padding(10);
          frmSeleccionar._Boto_Aceptar = true;
          frmSeleccionar._Width = 550;
          frmSeleccionar._Height = 400;
          frmSeleccionar._Texto_Aceptar = "Ver asiento";
          frmSeleccionar._Texto_Cancelar = "Salir";
          frmSeleccionar._Solo_lectura = true;
          frmSeleccionar._Redimensionable = true;
          frmSeleccionar._DataTable = ldErrores;
          // The list is shown again after each opened entry, until the user leaves or accepts with
          // no row selected.
          while ((System.Windows.Forms.DialogResult.OK == frmSeleccionar.ShowDialog()) && frmSeleccionar._DataRowSelect != default)
          {
            var loTemp = new Asientos(Convert.ToString(frmSeleccionar._DataRowSelect["ASI"]), eTipoOrigenAsiento.Defecto);
            loTemp._Show();
          }
          _Error_Message = "";
        }
        else
        {
          brinoria.functions.FUNCTIONS._MessageBox((nNumErroneous > 0) ? $"Se ha{((nNumErroneous > 1) ? "n" : "")} eliminado {nNumErroneous} asiento{((nNumErroneous > 1) ? "s" : "")} correctamente." : "No se han encontrado asientos para su eliminación.", "Resultado del proceso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, null);
        }
      }
    }

    private void _ExecuteDelete(List<DataRow> toList)
    {
      string lcIdProceso;
      // A single EliminarAsientos instance, subscribed to the progress bar with its own notices
      // turned off, is reused for every process.
      EliminarAsientos loEliminarAsientos = new EliminarAsientos();
      var ldResultado = new Dictionary<string, List<ResultadoOperacionEliminacionAsientos>>();
      loEliminarAsientos._MostrarAviso = false;
      loEliminarAsientos.Subscribe(_oProcessBar);
      foreach (DataRow loRow in toList)
      {
        lcIdProceso = Convert.ToString(loRow["ID_PRO"]);
        loEliminarAsientos._Asis = _GetAsis(lcIdProceso, Convert.ToString(loRow["EJERCICIO"]));
        // Processes with no remaining entries are skipped and get no key in the result dictionary,
        // so _ShowResult does not count them.
        if (loEliminarAsientos._Asis.Count > 0)
        {
          _oProcessBar._SleepTime = 25;
          _oProcessBar._Title = $"Eliminando asientos del proceso {loRow["FECHA"]}";
          // The gauge restarts for each process, running over that process's entry count.
          _oProcessBar.InitGauge(0, loEliminarAsientos._Asis.Count, _oProcessBar._Title);
          loEliminarAsientos._Execute_Process();
          ldResultado.Add(lcIdProceso, loEliminarAsientos._ResultadoOperacion);
        }
      }
      // Stored on the bar so that the completion handler can read it.
      _oProcessBar._Result = ldResultado;
    }

    private List<string> _GetAsis(string tcIdProceso, string tcEjercicio)
    {
      DataTable ldt = new DataTable();
      // The inner join keeps only entries still present in GESTION.ASIENTOS, with the most
      // recently created first.
      DB.SQLExec($@"SELECT h.ASI FROM {DB.SQLDatabase("IMEXASI", "HIST_ASI")} h " +
        $@"INNER JOIN {DB.SQLDatabase("GESTION", "ASIENTOS")} a ON a.ASI = h.ASI " +
        $@"WHERE h.ID_PRO = {tcIdProceso.SQLString()} ORDER BY a.CREATED desc", ref ldt);
      return ldt.AsEnumerable().Select(loRow => Convert.ToString(loRow["ASI"])).ToList();
    }
  }
}
