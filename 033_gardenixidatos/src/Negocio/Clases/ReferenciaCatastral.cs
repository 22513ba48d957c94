/*
 * Fills a static dictionary that maps field ids to field names, using the importable fields of
 * table 356 in the COMUNES CAMPOS table. NombreCampo looks up names by numeric id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;

namespace gardenix.idatos.Negocio.Clases
{
  public class ReferenciaCatastral : ImportacionBase
  {
    public static Dictionary<string, string> dcCamposCatrastral;

    public ReferenciaCatastral()
    {
      dcCamposCatrastral = new Dictionary<string, string>();
      CargarValoresGuia();
    }

    /// <summary>
    /// Always returns false, whatever arguments it is given.
    /// </summary>
    public bool ComprobarRegistrosPredeterminados(int fila, DataTable dtCSV, DataRow dataRowEnImportacion, DataTable dtAuxArticulo, List<string> lstArtPredet, List<string>lstArtPro,
                                                  int idTablaNegocio, ref DataRow rowReferpro)
    {
      return false;
    }

    private void CargarValoresGuia()
    {
      DataTable tmpGuia = new DataTable();
      DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " WHERE IDTABLA = '356' AND IMPORTABLE = '1'", ref tmpGuia);
      foreach (DataRow row in tmpGuia.Rows)
      {
        // Add throws if two rows share an idcampo.
        dcCamposCatrastral.Add(row["idcampo"].ToString().Trim(), row["campo"].ToString().Trim());
      }
    }
    public string NombreCampo(int idcampo)
    {
     // An id that is not present yields the default pair, so the method returns null.
     return dcCamposCatrastral.Where(p => p.Key == Convert.ToString(idcampo)).FirstOrDefault().Value;
    }
  }
}
