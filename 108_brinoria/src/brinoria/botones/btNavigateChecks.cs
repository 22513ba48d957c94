/*
 * Navigates with the rows checked in a listing, marked by a boolean CheckSelec column in
 * _ResultadoOriginal. On click, if the listing offers exactly one check-navigation option and
 * _MostrarUnaOpcion is false, it navigates at once with this button's key. Otherwise it shows a
 * context menu at the cursor: a bold header with the count of checked rows, a separator, and one
 * item per entry of _NavigateButtonsCheck. Each item is also handed to the listing's results form,
 * and clicking it navigates with that item's Name as the key. NavegarChecks gathers the rows and
 * passes them to _NavigateChecks, or shows a message when none are selected.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;
using brinoria.listados.Clases;

using brinoria.botones;

namespace brinoria.botones
{
    /// <summary>
    /// Botón que navegará desde el formulario listado con los registros seleccionados.
    /// </summary>
    public class btNavigateChecks : ewbutton
    {
        /// <summary>
        /// Datagrid.
        /// </summary>
        protected gridViewList _oGrid;

        /// <summary>
        /// Datagrid.
        /// </summary>
        public gridViewList _Grid { set { _oGrid = value; } get { return _oGrid; } }

        /// <summary>
        /// Clave de navegación.
        /// </summary>
        protected string _cClave = "";

        /// <summary>
        /// Clave de navegación.
        /// </summary>
        public string _Clave { set { _cClave = value; } get { return _cClave; } }

        /// <summary>
        /// Defaults to false, so a single option skips the menu.
        /// </summary>
        private Boolean _bMostrarUnaOpcion;

        /// <summary>
        /// Mostrar el menú de opciones aunque sólo haya una.
        /// </summary>
        public Boolean _MostrarUnaOpcion { get { return _bMostrarUnaOpcion; } set { _bMostrarUnaOpcion = value; } }
        
        /// <summary>
        /// Listado.
        /// </summary>
        protected IListados _oListado;

        /// <summary>
        /// Listado.
        /// </summary>
        public IListados _Listado { set { _oListado = value; } get { return _oListado; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toListado"></param>
        /// <param name="toGridViewList"></param>
        /// <param name="tcClave"></param>
        public btNavigateChecks(IListados toListado, gridViewList toGridViewList, string tcClave = "")
        {
            _oListado = toListado;
            _oGrid = toGridViewList;
            _cClave = tcClave;

            // Only this constructor hooks Click; the parameterless one leaves the button inert.
            this.Click += new EventHandler(btNavigateChecks_Click);
        }

        /// <summary>
        /// Constructor por omisión
        /// </summary>
        public btNavigateChecks() : base()
        {

        }

        /// <summary>
        /// Evento al hacer click sobre el botón.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btNavigateChecks_Click(object sender, EventArgs e)
        {
            Int32 lnCountCheck = 0;

            btNavigateChecks loButtonListadoNavigate = (btNavigateChecks)sender;
            if (loButtonListadoNavigate._oListado != null && loButtonListadoNavigate._oGrid != null && !string.IsNullOrWhiteSpace(loButtonListadoNavigate._cClave ))
            {
                // Example: with Count == 1 and _MostrarUnaOpcion false, no menu appears and this
                // button's own key is used, not the dictionary entry's key.
                if (_oListado._NavigateButtonsCheck.Count == 1 && !_MostrarUnaOpcion  )
                {
                    NavegarChecks(_cClave);
                }
                else
                {
                    // Without a CheckSelec column the header shows 0.
                    if (_oListado._ResultadoOriginal.Columns.Contains("CheckSelec"))
                    {
                        // For example, three rows with CheckSelec true give the header "Elementos
                        // seleccionados:   3".
                        lnCountCheck = loButtonListadoNavigate._oListado._ResultadoOriginal.Select("CheckSelec = true").Length;
                    }
                    ContextMenuStrip cml2 = new ContextMenuStrip();

                    // The header is informational only and gets no click handler.
                    ToolStripMenuItem loToolStripMenuItemRegSelec = new ToolStripMenuItem("Elementos seleccionados:   " + lnCountCheck.ToString());
                    loToolStripMenuItemRegSelec.Font = new Font(loToolStripMenuItemRegSelec.Font, FontStyle.Bold);
                    cml2.Items.Add(loToolStripMenuItemRegSelec);
                    cml2.Items.Add(new ToolStripSeparator());
                    foreach (var de in loButtonListadoNavigate._oListado._NavigateButtonsCheck)
                    {
                        // The entry's Value, trimmed, is the item text.
                        ToolStripMenuItemBase lMenuItem = new ToolStripMenuItemBase(de.Value.Trim(), de.Key, "");
                        cml2.Items.Add(lMenuItem);
                        lMenuItem.BackColor = SystemColors.Menu;
                        lMenuItem.Enabled = true;
                        // The handler navigates with the clicked item's Name.
                        lMenuItem.Click += btNavigateCheckMenuStrip1_Click;

                        // Lets the results form add its own click handling to the item.
                        FormListadoResulado_AddToolStripMenuItemButton(lMenuItem);
                    }
                    // The menu opens at the mouse pointer's screen position.
                    cml2.Show(new Point(Cursor.Position.X, Cursor.Position.Y));
                }
            }
        }

        private void FormListadoResulado_AddToolStripMenuItemButton(ToolStripMenuItemBase toToolStripMenuItemBase)
        {
            if (_oListado != null)
            {
                // Cast to Listados to reach _FormListadoResultados; a listing of another IListados
                // type makes the cast throw.
                Listados loListados = (Listados)_oListado;
                if (loListados._FormListadoResultados != null)
                    loListados._FormListadoResultados._AddToolStripMenuItemButtonEventosOnClick(toToolStripMenuItemBase);
            }
        }

        void btNavigateCheckMenuStrip1_Click(object sender, EventArgs e)
        {
            NavegarChecks(((ToolStripMenuItem)sender).Name);
        }

        void NavegarChecks(string tcClave)
        {
            if (_oListado._ResultadoOriginal.Columns.Contains("CheckSelec"))
            {
                // The listing decides, per key, whether navigation requires checked rows.
                bool lbNoValidarRegistrosSeleccionados  =_oListado._NoValidarRegistrosSeleccionados(tcClave);
                // When validation is off, every row of _ResultadoOriginal is passed, checked or
                // not.
                DataRow[] resultado = (lbNoValidarRegistrosSeleccionados) ? _oListado._ResultadoOriginal.AsEnumerable().ToArray() : _oListado._ResultadoOriginal.Select("CheckSelec = true");

                if (_oListado != null && _oGrid != null && !string.IsNullOrWhiteSpace(tcClave))
                {
                    // Navigates when validation is off, even with zero rows, or when at least one
                    // row is checked; with validation on and no checked rows, the message below is
                    // shown instead.
                    if ((resultado.Length > 0 && !lbNoValidarRegistrosSeleccionados) || lbNoValidarRegistrosSeleccionados)
                    {
                        _oListado._NavigateChecks(tcClave, resultado);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("No hay ningún registro seleccionado en el listado" , "Selección", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                // A listing without a CheckSelec column is reported as having nothing selected.
                FUNCTIONS._MessageBox("No hay ningún registro seleccionado en el listado", "Selección", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
