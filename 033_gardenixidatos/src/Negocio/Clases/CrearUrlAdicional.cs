/*
 * Reads extra image URLs for an article code from the rows of dtCSV and stores each new one as a
 * numbered image of that article. The constructor reads the guide rows for codigoGuia to find the
 * CSV code column and the URL columns, and keeps them in static fields. UrlAdicional then passes
 * each non-empty URL of the matching rows to SaveURLAdicional.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.listados.Clases;

#pragma warning disable SG0029

namespace gardenix.idatos.Negocio.Clases
{
  public class CrearUrlAdicional : ImportacionBase
  {
    /// <summary>
    /// Set by UrlAdicional and read by SaveURLAdicional, so UrlAdicional must run first.
    /// </summary>
    public static string lcCodigo = "";
    public static string columnaCodigo = "";
    public static string nombreColumnaCodigo = "";
    public static string columnaNombre = "";
    public static string columnaArtURLAdic = "";

    public static List<string> columnaURLAdic = null;
    public static List<string> nombreColumnaURLAdic = null;
    public static List<string> idColumnaURLAdic = null;
    /// <summary>
    /// The lists are static, so each new instance clears them for every user of the class. The
    /// string fields are not reset, and they keep earlier values when the guide lacks their rows.
    /// </summary>
    public CrearUrlAdicional()
    {
      columnaURLAdic = new List<string>();
      nombreColumnaURLAdic = new List<string>();
      idColumnaURLAdic = new List<string>();
      CargarValoresGuia();
    }

    /// <summary>
    /// Returns the value read last: the last URL column of the last matching row. For example, if
    /// the URL columns hold "a.jpg" and "", a.jpg is saved and "" is returned.
    /// </summary>
    public string UrlAdicional(string codigo)
    {
      lcCodigo = codigo;
      var urlCompleta = string.Empty;
      // When no code column is known or no row matches, nothing is saved and the empty string is
      // returned.
      if (!string.IsNullOrEmpty(nombreColumnaCodigo) && dtCSV.AsEnumerable().Where(g => g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo).Select(g => g.Field<string>(nombreColumnaCodigo)).Count() > 0)
      {
        System.Data.DataTable dtAuxImg = null;
        dtAuxImg = ExtensionesListados.__CopyToDataTable(dtCSV.AsEnumerable().Where(g => g.Field<string>(nombreColumnaCodigo).Trim() == lcCodigo).Select(g => g));
        if (dtAuxImg != null && dtAuxImg.Rows.Count > 0)
        {
          foreach (System.Data.DataRow img in dtAuxImg.Rows)
          {
            foreach (string urlArray in nombreColumnaURLAdic)
            {
              urlCompleta = img[urlArray].ToString().Trim();
              if (!string.IsNullOrEmpty(urlCompleta))
              {
                SaveURLAdicional(urlCompleta);
              }
            }
          }
        }
      }
      return urlCompleta;
    }

    private void CargarValoresGuia()
    {
        System.Data.DataTable tmpGuia = new System.Data.DataTable();
      System.Data.DataTable tmpGuiaD2 = new System.Data.DataTable();

      DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref tmpGuia);
      if (tmpGuia != null && tmpGuia.Rows.Count > 0)
      {
        // The guide must hold rows with IDCAMPO 809 and 810, because First throws
        // InvalidOperationException otherwise.
        columnaCodigo = tmpGuia.Rows.OfType<System.Data.DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 809).First()["COLUMNA"].ToString().Trim();
        columnaNombre = tmpGuia.Rows.OfType<System.Data.DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 810).First()["COLUMNA"].ToString().Trim();

        if (tmpGuia.Rows.OfType<System.Data.DataRow>().Where(F => Convert.ToInt32(F["IDTABLA"]) == 167).FirstOrDefault() != null)
        {
          columnaArtURLAdic = tmpGuia.Rows.OfType<System.Data.DataRow>().Where(F => Convert.ToInt32(F["IDTABLA"]) == 167).First()["COLUMNA"].ToString().Trim();
        }
        if (!string.IsNullOrEmpty(columnaArtURLAdic))
        {
          if (!string.IsNullOrEmpty(columnaCodigo))
          {
            int position = posicionColumna(columnaCodigo);
            nombreColumnaCodigo = dtCSV.Columns[position].ColumnName;
          }
          DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE CODIGO = " + DB.SQLString(codigoGuia), ref tmpGuiaD2);
          if (tmpGuiaD2 != null || tmpGuiaD2.Rows.Count >= 0)
          {
            try
            {
              // If a value fails to convert, the catch keeps the empty list that the constructor
              // created.
              idColumnaURLAdic = tmpGuiaD2.Rows.OfType<System.Data.DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 969).Select(dr => dr.Field<string>("ID_D").Trim()).ToList();
            }
            catch
            {
            }
            if (idColumnaURLAdic.Count() > 0)
            {
              foreach (string urlAdic in idColumnaURLAdic)
              {
                // Each ID_D is matched to the PLINTER_D row with the same ID_RELA. That row's
                // COLUMNA and the dtCSV column name at its position are added in the same step, so
                // the two lists stay index-aligned.
                var urlAdic2 = tmpGuia.Rows.OfType<System.Data.DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == urlAdic).First()["COLUMNA"].ToString().Trim();
                columnaURLAdic.Add(urlAdic2);
                int position = posicionColumna(urlAdic2);
                nombreColumnaURLAdic.Add(dtCSV.Columns[position].ColumnName);
              }
            }
          }
        }
      }
    }

    private void SaveURLAdicional(string lcURLAdic)
    {

      Imagenes loImg = new Imagenes(lcCodigo);
      loImg._Load();


      int liposicion = 0;
      if (loImg._Items.Count > 0)
      {
        liposicion = loImg._Items[loImg._Items.Count - 1]._Linia;
      }
      liposicion = liposicion + 1;

      bool mval = false;
      foreach (Imagenes.Imagen imagen in loImg._Items)
      {
        // A URL equal to an existing trimmed image name is skipped, so repeated rows do not add
        // duplicates.
        if (loImg._Items.Where(c => c._Imagen.Trim() == lcURLAdic).FirstOrDefault() != null)
        {
          mval = true;
          break;
        }
      }
      if (!mval)
      {
        Imagenes.Imagen nuevaImagen = new Imagenes.Imagen();
        nuevaImagen._Articulo = lcCodigo;
        nuevaImagen._Imagen = lcURLAdic;
        nuevaImagen._Linia = liposicion;
        nuevaImagen._Orden = liposicion == 1;
        loImg._Items.Add(nuevaImagen);
        loImg._Save();
      }
    }
  }
}
