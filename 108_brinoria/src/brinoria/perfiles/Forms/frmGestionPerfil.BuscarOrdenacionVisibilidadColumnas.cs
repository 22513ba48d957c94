/*
 * Reads the columns of a wrapped grid into a table of name, display position, visibility and
 * width, then either hands that table back to the caller or stores it in the profile. A column is
 * kept only if Columnas_Disponibles_Ordenacion accepts it, except when saving a profile, where
 * every column is kept. Each kept column's visibility first passes through
 * Revisar_Visibilidad_Columna. Rows are sorted by DisplayIndex before use. In the properties mode
 * the sorted table is returned through the ref parameter; in any other mode it is flattened to a
 * string and written into the matching row of _dtPerfil.
 */
using Microsoft.Win32;
using brinoria.formul;
using System;
using System.Data;
using System.Linq;
using System.Resources;
using System.Runtime.Remoting;
using System.Windows.Forms;
namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        private void Buscar_Ordenacion_Visibilidad_Columnas(string tcTipo, dynamic toGrid, ref DataTable tdtColumnas_Ordenado, clsElementos toClsElemento = ((clsElementos)(null)))
        {
            int iIndex = 0;
            int lnNumeroColumnas = 0;
            bool lbVisible = false;
            string lcNombreColumna = string.Empty;
            string lcColumnas_Propio = string.Empty;
            string lcColumnas = string.Empty;
            string lcCheckedPropiedad = string.Empty;
            if ((toClsElemento == null))
            {
                toClsElemento = _clsElemento;
            }

            DataTable ldtColumnas = new DataTable("Columnas");
            DataTable ldtColumnas_Ordenado = new DataTable("Columnas_Ordenado");

            #region Ordenar Grid

            // The properties mode adds a selection column and a header title ahead of the common
            // columns. Its rows then carry the grid's header text and a tick that starts out equal
            // to the column's visibility.
            if ((tcTipo == "Ver_Propiedades_Preparar_GridArtDoc"))
            {
                ldtColumnas.Columns.Add(new DataColumn("Seleccion", Type.GetType("System.Boolean")));
                ldtColumnas.Columns.Add(new DataColumn("Titulo", Type.GetType("System.String")));
            }

            ldtColumnas.Columns.Add(new DataColumn("Nombre_Columna", Type.GetType("System.String")));
            ldtColumnas.Columns.Add(new DataColumn("DisplayIndex", Type.GetType("System.Int32")));
            ldtColumnas.Columns.Add(new DataColumn("Visible", Type.GetType("System.Boolean")));
            ldtColumnas.Columns.Add(new DataColumn("Ancho", Type.GetType("System.Int32")));

            // Clone copies only the schema, so the ordered table starts empty with the same
            // columns, ready for Pasar_DataRow_To_Datatable to fill with the sorted rows.
            ldtColumnas_Ordenado = ldtColumnas.Clone();

            // With no grid nothing is built, the ref table keeps whatever the caller passed in and
            // the profile is not touched.
            if ((toGrid != null))
            {
                lnNumeroColumnas = toGrid._Grid.ColumnCount;

                for (iIndex = 0; (iIndex < lnNumeroColumnas); iIndex++)
                {
                    lcNombreColumna = toGrid._Grid.Columns[iIndex].Name;
                    lcNombreColumna.ToLower();

                    if ((Columnas_Disponibles_Ordenacion(lcNombreColumna) || (tcTipo == "Guardar_Perfil")))
                    {
                        lbVisible = toGrid._Grid.Columns[iIndex].Visible;
                        lbVisible = Revisar_Visibilidad_Columna(lcNombreColumna, lbVisible);

                        DataRow ldr = ldtColumnas.NewRow();

                        ldr["Nombre_Columna"] = (Convert.ToString(toGrid._Grid.Columns[iIndex].Name));
                        ldr["Visible"] = (Convert.ToBoolean(lbVisible));
                        ldr["DisplayIndex"] = (Convert.ToInt32(toGrid._Grid.Columns[iIndex].DisplayIndex));
                        ldr["Ancho"] = (Convert.ToInt32(toGrid._Grid.Columns[iIndex].Width));

                        if ((tcTipo == "Ver_Propiedades_Preparar_GridArtDoc"))
                        {
                            ldr["Titulo"] = (Convert.ToString(toGrid._Grid.Columns[iIndex].HeaderText));
                            ldr["Visible"] = (Convert.ToBoolean(lbVisible));
                            ldr["Seleccion"] = (Convert.ToBoolean(lbVisible));
                        }

                        ldtColumnas.Rows.Add(ldr);
                    }
                }

                // An empty filter selects every row, and ordering by DisplayIndex puts them in
                // on-screen order rather than in the order of the grid's column collection.
                DataRow[] laColumnas_Ordenada = ldtColumnas.Select(string.Empty, ("DisplayIndex"));
                brinoria.functions.FUNCTIONS.Pasar_DataRow_To_Datatable(laColumnas_Ordenada, ref ldtColumnas_Ordenado);

                if ((tcTipo == "Ver_Propiedades_Preparar_GridArtDoc"))
                {
                    tdtColumnas_Ordenado = ldtColumnas_Ordenado.Copy();
                }
                else
                {
                    foreach (DataRow ldr in ldtColumnas_Ordenado.Rows)
                    {
                        // Each column becomes "name,index,visible,width|". For example, column B
                        // at position 0, hidden, 50 wide, followed by column A at position 1,
                        // visible, 80 wide, gives "B,0,False,50|A,1,True,80|", and the string
                        // keeps its trailing separator.
                        lcColumnas = (lcColumnas
                                    + (Convert.ToString(ldr["Nombre_Columna"])
                                    + (","
                                    + (Convert.ToString(ldr["DisplayIndex"]).Trim()
                                    + (","
                                    + (Convert.ToString(ldr["Visible"])
                                    + (","
                                    + (Convert.ToString(ldr["Ancho"]).Trim() + "|"))))))));
                    }

                    // Only the first row whose Clase equals the grid's document class receives the
                    // string. If no row matches, the string built above is discarded.
                    DataRow[] laFilas = _dtPerfil.Select(("Clase = \'" + (Devolver_Clase_Documento("grid") + "\' ")));
                    if ((laFilas.Count() > 0))
                    {
                        laFilas[0]["Columnas"] = lcColumnas;
                    }

                }
            }

            #endregion Ordenar Grid

            ldtColumnas_Ordenado = null;
            ldtColumnas = null;
        }
    }
}
