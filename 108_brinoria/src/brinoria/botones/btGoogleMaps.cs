/*
 * Shows a listing's rows as points in a map window when the button is clicked. If the listing
 * offers exactly one map source, counting both named button entries and configured map columns,
 * the map opens at once. Otherwise a context menu at the cursor lists each source, and each item's
 * handler routes its key or column config into MostrarMapa. MostrarMapa asks the listing for
 * points plus error text and passes both to a new map window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using static brinoria.formul.Clases.GoogleMapsConfig;

namespace brinoria.botones
{
    public class btGoogleMaps : btNavigate
    {
        public btGoogleMaps(brinoria.listados.Clases.IListados toListado, objetos.gridViewList toGridViewList, string tcClave = "")
        {
            _oListado = toListado;
            _oGrid = toGridViewList;
            _cClave = tcClave;
            Click += btGoogleMaps_Click;
            Image = brinoria.images.Properties.Resources.maps;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleRight;
        }
        /// <summary>
        /// Leaves listing, grid and key unset and attaches no click handler, so a button built this
        /// way opens no map.
        /// </summary>
        public btGoogleMaps() : base()
        {

        }
        private void btGoogleMaps_Click(object sender, EventArgs e)
        {
            btGoogleMaps btM = (btGoogleMaps)sender;
            // A missing listing or grid, or a blank key, makes the click do nothing.
            if (btM._oListado != null && btM._oGrid != null && !string.IsNullOrWhiteSpace(btM._cClave))
            {
                // Example: one button entry and no columns gives 1, so the map opens with this
                // button's own key; no entries and one column opens that column with an empty key.
                // A total of zero goes to the menu branch, which then has no items.
                if (_oListado._NavigateButtonsGoogleMaps.Count + _oListado._GetNavigateGoogleMapsColumns().Count() == 1)
                {
                    if (_oListado._NavigateButtonsGoogleMaps.Count == 1)
                        MostrarMapa(btM._cClave);
                    else
                        MostrarMapa("", _oListado._GetNavigateGoogleMapsColumns().First());
                }
                else
                {
                    ContextMenuStrip mnuGoogleMaps = new ContextMenuStrip();

                    // Items are set up by position, so i must rise with every Add, including the
                    // column loop that continues from where the entries stopped.
                    int i = 0;
                    foreach (KeyValuePair<string, string> loClave in _oListado._NavigateButtonsGoogleMaps)
                    {
                        mnuGoogleMaps.Items.Add(loClave.Value.Trim());
                        mnuGoogleMaps.Items[i].Name = loClave.Key;
                        mnuGoogleMaps.Items[i].BackColor = SystemColors.Menu;
                        mnuGoogleMaps.Items[i].Enabled = true;
                        mnuGoogleMaps.Items[i].Click += new EventHandler(btGoogleMapsContextMenuStrip1_Click);
                        i++;
                    }
                    foreach (GoogleMapsConfigColums loCol in _oListado._GetNavigateGoogleMapsColumns())
                    {
                        // Column items are named "CodigoCP_Codigo"; a button entry already holding
                        // that name keeps its place and the column is not added.
                        string loClave = string.Format("{0}_{1}", loCol._CodigoCP, loCol._Codigo);
                        if(!mnuGoogleMaps.Items.ContainsKey(loClave))
                        {
                            mnuGoogleMaps.Items.Add(loCol._Titulo.Trim());
                            mnuGoogleMaps.Items[i].Name = loClave;
                            mnuGoogleMaps.Items[i].BackColor = SystemColors.Menu;
                            mnuGoogleMaps.Items[i].Enabled = true;
                            // Each pass of foreach has its own loCol, so every item keeps the
                            // column it was built for.
                            mnuGoogleMaps.Items[i].Click += delegate (object SenderClick, EventArgs eClick)
                            {
                                btGoogleMapsAddedColumnsContextMenuStrip1_Click(SenderClick, eClick, loCol);
                            };
                            i++;
                        }
                    }
                    mnuGoogleMaps.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
                }
            }
        }

        private void btGoogleMapsAddedColumnsContextMenuStrip1_Click(object sender, EventArgs e, GoogleMapsConfigColums toConfig)
        {
            MostrarMapa(((ToolStripMenuItem)sender).Name, toConfig);
        }

        /// <summary>
        /// The item's Name is the dictionary key of the chosen button entry.
        /// </summary>
        private void btGoogleMapsContextMenuStrip1_Click(object sender, EventArgs e)
        {
            MostrarMapa(((ToolStripMenuItem)sender).Name, null);
        }

        private void MostrarMapa(string tcClave, GoogleMapsConfigColums toConfig = null)
        {
            List<listados.Clases.GoogleMaps.Point> loPoins = new List<listados.Clases.GoogleMaps.Point>();
            string lcErrores = "";
            listados.Clases.GoogleMaps loVentana = new listados.Clases.GoogleMaps();
            // With a column config the key argument is not used, and the listing is cast to the
            // concrete Listados to reach the config overload.
            if (toConfig != null)
                loPoins = ((listados.Clases.Listados)_oListado)._GoogleMaps(toConfig, out lcErrores);
            else
                loPoins = _oListado._GoogleMaps(tcClave, out lcErrores);
            loVentana._Show(loPoins, lcErrores);
        }
    }
}
