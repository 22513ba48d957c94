/*
 * Colors the rows of the services document's materials grid by how many units already have serial
 * numbers, and only when the form uses serials. _Pintar_Series either repaints every row, pairing
 * grid row i with _Items[i], or repaints one row located by its _Linea value. Rows needing serials
 * turn green when complete, pale red when none are assigned and orange when partial. Other rows go
 * back to the grid's default back color, and the grid is refreshed at the end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sage;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.docsven;
using brinoria.reports;
using System.Linq;
/* codigo editable */
using gardenix.services.Negocio.Clases;
using gardenix.services.Visual.Forms;
/* codigo editable */

namespace gardenix.services.Visual.Forms {
     public partial class frmServices : FormBaseDocumento {

        /// <summary>
        /// The sentinel -999999999 means repaint all rows; any other value is a _Linea identifier,
        /// not a grid row index.
        /// </summary>
        public void _Pintar_Series(
           Mantegrid toGridArt = null
            ,int toPintarLinia = -999999999
            ) {

            // With serials off, row colors are left exactly as they are.
            if (_lUsaSeries == false) {
               return;
            }

            Color loColorSinSerie = Color.LightGreen;
            Color loColorSinUnidades = Color.FromArgb(255, 234, 234);
            Color loColorParcialUnidades = Color.FromArgb(255, 150, 100);

            Color loColorOriginal;

            bool llCompletarSerie;


            // Without a grid argument it falls back to mantegridserv_mat and quits if that grid or
            // its inner _Grid is null; a passed grid is not checked.
            if (toGridArt == null) {
               toGridArt = servicesserv_mat1.mantegridserv_mat;
               if (toGridArt != null && toGridArt._Grid != null) {
                  // The default back color is what clears a row that needs no serial coloring.
                  loColorOriginal = toGridArt._Grid.DefaultCellStyle.BackColor;
               } else {
                  return;
               }
            } else {
               loColorOriginal = toGridArt._Grid.DefaultCellStyle.BackColor;
            }

            llCompletarSerie = false;

            if (toPintarLinia == -999999999) {
               // Relies on _Items holding at least as many entries as the grid has rows, in the
               // same order.
               for (int i = 0; i < toGridArt._Grid.Rows.Count; i++) {

                  dynamic loLinia = this.services._oMateriales._Items[i];

                  llCompletarSerie = false;

                  if (loLinia._UsaSeries == true) {
                     llCompletarSerie = true;
                  }

                  // Assembly articles only need serials on AlbaranVenta or Factura documents;
                  // elsewhere they are painted as plain rows.
                  if (llCompletarSerie && loLinia._oArticulo._EsMontaje) {
                     if (this._Documento._TipoDocumento != eTipoDocumento.AlbaranVenta &&
                         this._Documento._TipoDocumento != eTipoDocumento.Factura) {
                        llCompletarSerie = false;
                     }
                  }

                  if (llCompletarSerie) {
                     int liUnidadesCompletas = loLinia._UnidadesConSerie;
                     // Example: 5 units with 5 serials gives green, 5 with 0 gives pale red, 5
                     // with 2 gives orange, and 0 with 0 keeps the original color.
                     if (loLinia._Unidades != 0 || liUnidadesCompletas != 0) {
                        if (loLinia._Unidades == liUnidadesCompletas) {
                           toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = loColorSinSerie;
                        } else if (liUnidadesCompletas == 0) {
                           toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = loColorSinUnidades;
                        } else {
                           toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = loColorParcialUnidades;
                        }
                     } else {
                        toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = loColorOriginal;
                     }
                  } else {
                     toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = loColorOriginal;
                  }

               }
            } else {
               // IndexOf turns the found line into a row position, e.g. the line with _Linea 30
               // sitting third in _Lineas paints row 2.
               dynamic loLinia = this.services._oMateriales._Lineas.ToList().Find(lnLinea => lnLinea._Linea == toPintarLinia);

               toPintarLinia = this.services._oMateriales._Lineas.IndexOf(loLinia);

               llCompletarSerie = false;

               // Here the flag comes from the article's _UsaSeries, and the assembly document rule
               // is not applied.
               if (loLinia._oArticulo._UsaSeries) {
                  llCompletarSerie = true;
               }

               if (llCompletarSerie) {

                  int liUnidadesCompletas = loLinia._UnidadesConSerie;
                  if (loLinia._Unidades != 0 || liUnidadesCompletas != 0) {
                     if (loLinia._Unidades == liUnidadesCompletas) {
                        toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = loColorSinSerie;
                     } else if (liUnidadesCompletas == 0) {
                        toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = loColorSinUnidades;
                     } else { 
                        toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = loColorParcialUnidades;
                     }
                  } else {
                     toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = loColorOriginal;
                  }
               } else {
                  toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = loColorOriginal;
               }
            }

            // Refresh makes the new back colors visible at once.
            toGridArt.Refresh();
         }

     }
}
