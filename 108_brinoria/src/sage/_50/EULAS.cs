/*
 * Reads the rows of the EULAS table in COMUNES and shows the newest one in frmEULA. EULAS loads
 * every row ordered by Fecha, newest first, then ShowDialog gives the dialog that table and an
 * EULA loaded with the first row's Id. In EULA, setting Id is what loads a record: it clears the
 * fields, appends any alliance contract text to the body, and records whether the row exists. Save
 * strips that contract text again, then updates or inserts depending on that flag.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.ewbase.Clases;
using sage._50.Forms;

namespace sage._50
{

  public class EULAS
  {
    /// <summary>
    /// Filled by the constructor through GetUpdates; ShowDialog reads its first row as the newest
    /// EULA.
    /// </summary>
    DataTable updates;

    public EULAS()
    {
      GetUpdates();
    }

    public DataTable GetUpdates()
    {
      string sql = "Select Id, Fecha, Aceptado From " + DB.SQLDatabase("COMUNES", "EULAS") 
        + " Order By Fecha Desc";

      updates = new DataTable();
      DB.SQLExec(sql, ref updates);

      return updates;
    }

    public void ShowDialog()
    {
      EULA eula = new EULA();
      // With no rows, eula keeps Id 0 and its empty defaults, because GetUpdate never runs.
      if (updates.Rows.Count > 0)
        eula.Id = updates.Rows[0].Field<int>("Id");

      frmEULA frm = new frmEULA();
      frm.Updates = updates;

      frm.ShowUpdate(eula);

      frm.ShowDialog();
    }
  }

  public class EULA
  {
    bool exist;
    string EulaAlianza = string.Empty;
    private int id;
    private DateTime fecha;
    private string eula = "";
    private bool aceptado;

    public int Id
    {
      get { return id; }
      set
      {
        // Assigning the same Id again does not reload the record. A new EULA starts at 0, so
        // assigning Id 0 loads nothing.
        if (id != value)
        {
          id = value;
          GetUpdate();
        }
      }
    }

    public DateTime Fecha
    {
      get { return fecha; }
      set { fecha = value; }
    }

    public string Eula
    {
      get { return eula; }
      set { eula = value; }
    }

    public bool Aceptado
    {
      get { return aceptado; }
      set { aceptado = value; }
    }

    public EULA()
    {
    }
    public EULA(int id)
    {
      Id = id;
    }

    void GetUpdate()
    {
      // Fields are reset first, so when no row matches, exist stays false and Save inserts instead
      // of updating.
      Fecha = DateTime.MinValue;
      Eula = "";
      Aceptado = false;
      exist = false;
      EulaAlianza = "";

      GetContratoAlianza();

      string sql = "Select Id, Fecha, Eula, Aceptado"
        + " From " + DB.SQLDatabase("COMUNES", "EULAS")
        + " Where Id = " + DB.SQLString(Id);

      DataTable dt = new DataTable();
      if (DB.SQLExec(sql, ref dt))//comprobamos en las actualizaciones de 50
      {
        if (dt.Rows.Count > 0)
        {
          Fecha = dt.Rows[0].Field<DateTime>("Fecha");
          Eula = AddEulaAlianza(dt.Rows[0].Field<string>("Eula"));
          Aceptado = dt.Rows[0].Field<bool>("Aceptado");
          exist = true;
        }
      }
    }

    public bool Save()
    {
      string sql = "";
      // exist comes from the last GetUpdate, so an EULA whose Id was never set is always inserted.
      if (exist)
        sql = "Update " + DB.SQLDatabase("COMUNES", "EULAS")
              + " Set Id = " + DB.SQLString(Id) +
              ", Fecha = " + DB.SQLString(Fecha) +
              ", Eula = " + DB.SQLString(RemoveEulaAlianza(Eula)) +
              ", Aceptado = " + DB.SQLString(Aceptado) + 
              "  Where Id = " + DB.SQLString(Id);
      else
        sql = "Insert Into " + DB.SQLDatabase("COMUNES", "EULAS")
              + " (Id, Fecha, Eula, Aceptado) "
              + " Values "
              + " (" + DB.SQLString(Id) + ", "
              + DB.SQLString(Fecha) + ", "
              + DB.SQLString(RemoveEulaAlianza(Eula)) + ", "
              + DB.SQLString(Aceptado) + ")";

      return DB.SQLExec(sql);
    }

    string AddEulaAlianza(string tcEula)
    {
      if (String.IsNullOrWhiteSpace(EulaAlianza))
        return tcEula;

      // Every "</body>" gets the contract text before it; a body without that tag is returned
      // unchanged.
      tcEula = tcEula.Replace("</body>", EulaAlianza + Environment.NewLine + "</body>");

      return tcEula;
    }

    string RemoveEulaAlianza(string tcEula)
    {
      if (String.IsNullOrWhiteSpace(EulaAlianza))
        return tcEula;

      // Only removes text that matches the current EulaAlianza followed by a newline, which is
      // exactly what AddEulaAlianza inserted.
      tcEula = tcEula.Replace(EulaAlianza + Environment.NewLine + "</body>", "</body>");

      return tcEula;
    }

    void GetContratoAlianza()
    {
      EulaAlianza = String.Empty;

      Alliances oAlliances = new Alliances();

      // If the alliances cannot be read or the contract is blank, EulaAlianza stays empty and the
      // EULA text is neither changed on load nor on save.
      if (oAlliances._ObtenerAlianzas() && oAlliances._Alliance != null && !String.IsNullOrWhiteSpace(oAlliances._Alliance.contrato))
        EulaAlianza = oAlliances._Alliance.contrato;
    }
  }
}
