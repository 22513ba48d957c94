/*
 * Shows the user's desktops as a row of item controls, one table column each, taken from
 * `sage._50.Desktop._GetDesktops`. It has two modes, chosen by `_Refresh`. In selection mode, item
 * clicks keep a single desktop selected. In access-management mode, items can be multi-selected,
 * given an access value (0 or 2), filtered by that value and saved. A virtual "all desktops"
 * column appears when no real desktop matches the current filter. The item list, the
 * `ColumnStyles` of the table panel and each item's `_Columna` are kept in step, so hiding an item
 * collapses its column to zero width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.usuario.interficies;
using sage._50;

namespace brinoria.objetos
{
    public class SelectorDesktopAddon : UserControl
    {
        private int _nIdDesktop;
        private bool _lGestionAccesos;
        private DataTable _dtDesktops;

        private ControladorDesktop _oControladorDesktop;
        private ItemSelectorDesktopAddon _oItemVirtualSelectorDesktop;
        private sage._50.Desktop _oDesktop;

        /// <summary>
        /// Returns the `_Id` of the first selected item, or 0 when none is selected. Note that 0 is
        /// also the id of the unsaved new-desktop row. The setter only marks the matching item and
        /// focuses it; it does not clear other items here.
        /// </summary>
        public int _IdDesktopSeleccionado
        {
            get
            {
                int lcRetorno = 0;

                List<ItemSelectorDesktopAddon> oListItemSeleccionado  =  _lstItemsSelectorDesktopAddon.AsEnumerable()
                                                                            .Where(item => item._Seleccionado)                                                              
                                                                            .ToList();      
                if (oListItemSeleccionado.Count > 0) {
                    lcRetorno = oListItemSeleccionado.First()._Id;
                }

                return lcRetorno;
            }
            set
            {
                // Skips the work when the value is already the selected id; an id with no matching
                // item is ignored.
                if (value != _IdDesktopSeleccionado) {

                    List<ItemSelectorDesktopAddon> oListItemSeleccionado = _lstItemsSelectorDesktopAddon.AsEnumerable()
                                                                                .Where(item => item._Id == value)
                                                                                .ToList();
                    if (oListItemSeleccionado.Count > 0) {
                        ItemSelectorDesktopAddon oItemSeleccionado = oListItemSeleccionado.First();
                        oItemSeleccionado._Seleccionado = true;
                        oItemSeleccionado.Select();
                    }
                }                
            }
        }
        public IAccesoMultigrupo _DatosAcceso { get; set; }

        /// <summary>
        /// Current access filter. Only items whose `_Acceso` equals this are visible. It starts at
        /// 2, the value `_AccesoTotal` assigns.
        /// </summary>
        private int _nFiltroAcceso = 2;
        /// <summary>
        /// Column width used for every desktop column. It is raised by 2 in access-management mode
        /// and lowered again when the selector is rebuilt, so those two steps must stay paired.
        /// </summary>
        private float _nWidthColumnStyle = 345;
        private Color _oSelectBackColor = Color.FromArgb(66, 168, 64);
        private List<ItemSelectorDesktopAddon> _lstItemsSelectorDesktopAddon = new List<ItemSelectorDesktopAddon>();

        public SelectorDesktopAddon() : base()
        {
            InitializeComponent();
            // The controller comes from a global variable. Without it, `ConfigureSelector` builds
            // nothing, so the control stays empty.
            if (!this.DesignMode)
            {
                ControladorDesktop oControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

                if (oControlador != null)
                {
                    _oControladorDesktop = oControlador;
                }

                FindSelectBackColor();
            }
        }        

        public void _AccesoTotal()
        {
            Acceso(2);
        }

        public void _AccesoDenegado()
        {            
            Acceso(0);
        }

        /// <summary>
        /// Rebuilds the selector. When no user is given, the global `wc_usuario` is used. The order
        /// matters: columns are built first, then the access-management layout and virtual column,
        /// and finally the filter hides non-matching items and clears all selections.
        /// </summary>
        public bool _Refresh(string tcEmpresa = "", string tcUsuario = "", bool tlGestionAccesos = false)
        {
            string lcUsuario = string.Empty;
            _lGestionAccesos = tlGestionAccesos;

            if (string.IsNullOrWhiteSpace(tcUsuario))
            {
                lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            }
            else
            {
                lcUsuario = tcUsuario;
            }
            
            // The `Desktop` object is created once and reused, so a later change to `_DatosAcceso`
            // does not reach it.
            if(_oDesktop == null)
            {
                _oDesktop = new sage._50.Desktop
                {
                    _DatosAcceso = _DatosAcceso
                };
            }

            DataTable dtEscritorios = _oDesktop._GetDesktops(lcUsuario, _lGestionAccesos);

            ConfigureSelector(dtEscritorios);

            if (tlGestionAccesos)
            {
                ConfigureVisualGestionAccesos();
            }

            FilterAcceso();

            return true;
        }

        public bool _SaveAccesos()
        {
            bool lResult = true;

            // At least one item must keep access value 2 before anything is saved. Otherwise a
            // warning is shown and `false` is returned without saving.
            if(_lstItemsSelectorDesktopAddon.AsEnumerable().Where(item => item._Acceso == 2).ToList().Count == 0)
            {
                FUNCTIONS._MessageBox("No se puede denegar el acceso a todos los escritorios." + Environment.NewLine + Environment.NewLine +
                    "Es necesario tener al menos un escritorio con accceso." + Environment.NewLine + Environment.NewLine +
                    "Si desea que el usuario no tenga acceso a la información mostrada en los escritorios, cree uno sin widgets de datos y de acceso a este " +
                    "escritorio y posteriormente podrá denegar el acceso al resto de los escritorios.",
                    "Acceso a escritorios", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                lResult = false;
            }
            else
            {
                // Only items with a positive id are saved. This excludes the new-desktop row (id
                // 0) and the virtual column (negative id).
                _lstItemsSelectorDesktopAddon.AsEnumerable().Where(item => item._Id > 0).ToList().ForEach(item => 
                {
                    item._Save();
                });
            }
            
            return lResult;
        }

        /// <summary>
        /// Selecting or deselecting everything has an effect only in access-management mode; in
        /// selection mode the call does nothing.
        /// </summary>
        public void _SelectAllDesktops(bool tlSelect)
        {
            if (_lGestionAccesos)
            {
                _lstItemsSelectorDesktopAddon.AsEnumerable().ToList().ForEach(item =>
                {
                    SelDesktop(item, tlSelect);
                });
            }
        }

        public void _FilterForAccess(int tnAcceso)
        {
            _nFiltroAcceso = tnAcceso;
            FilterAcceso();
        }

        /// <summary>
        /// Applies the access value to every selected item, then re-filters. Example: with filter
        /// 2, selecting two desktops and calling `_AccesoDenegado` sets them to 0, so they
        /// disappear from view and all selections are cleared.
        /// </summary>
        private void Acceso(int tnAcceso)
        {
            if(!_lGestionAccesos)
            {
                return;
            }
            _lstItemsSelectorDesktopAddon.AsEnumerable().Where(item => item._Seleccionado).ToList().ForEach(item =>
            {
                item._Acceso = tnAcceso;
            });            

            FilterAcceso();
        }

        private void ConfigureVisualGestionAccesos()
        {
            // Runs only once per build, because `ConfigureSelector` resets
            // `_oItemVirtualSelectorDesktop` to null and takes the 2 extra pixels back.
            if (_lGestionAccesos && !this.DesignMode && _oItemVirtualSelectorDesktop == null)
            {
                // Widens every existing column by 2, and the virtual column added next gets the
                // same width.
                _nWidthColumnStyle = _nWidthColumnStyle + 2;
                foreach (ColumnStyle item in ewtablelayoutpanelDesktops.ColumnStyles)
                {
                    item.Width = _nWidthColumnStyle;
                }

                AddVirtualDesktop();
            }
        }

        private void AddVirtualDesktop()
        {
            // Needs `_dtDesktops`, which is set only after a successful `ConfigureSelector`.
            if (_oItemVirtualSelectorDesktop == null && _dtDesktops != null)
            {
                ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, _nWidthColumnStyle));

                // The new column goes after the existing ones. Its index is negated to form an id
                // that no real desktop uses. Example: three desktop columns give index 3 and id
                // -3.
                int lnIndiceColumna = ewtablelayoutpanelDesktops.ColumnCount;
                ewtablelayoutpanelDesktops.ColumnCount += 1;

                DataRow oDrVirtual = _dtDesktops.NewRow();
                oDrVirtual["id"] = -1 * lnIndiceColumna;
                oDrVirtual["nombre"] = "Todos los escritorios";

                ItemSelectorDesktopAddon oItemVirtual = new ItemSelectorDesktopAddon(_DatosAcceso, oDrVirtual, _nIdDesktop, _oSelectBackColor, lnIndiceColumna);                
                
                _lstItemsSelectorDesktopAddon.Add(oItemVirtual);
                _oItemVirtualSelectorDesktop = oItemVirtual;
                ewtablelayoutpanelDesktops.Controls.Add(oItemVirtual, lnIndiceColumna, 0);

                if (!VisibilityVirtual())
                {
                    ChangeVisibility(_oItemVirtualSelectorDesktop, false);
                }
            }
        }

        /// <summary>
        /// Each item is shown only if its access matches the filter, and every item is deselected
        /// as a side effect. The virtual column is then shown or hidden depending on whether any
        /// real desktop matched.
        /// </summary>
        private void FilterAcceso()
        {
            _lstItemsSelectorDesktopAddon.AsEnumerable().ToList().ForEach(item => 
            {
                ChangeVisibility(item);
            });

            if (_oItemVirtualSelectorDesktop != null)
            {
                if (VisibilityVirtual())
                {
                    // The virtual item is visible only when no real desktop has the filtered
                    // access. So a filter of 2 means every desktop is denied, and any other filter
                    // means every desktop has total access.
                    _oItemVirtualSelectorDesktop._NombreDesktop = "Todos los escritorios tienen acceso " + (_nFiltroAcceso == 2 ? "denegado" : "total");
                    ChangeVisibility(_oItemVirtualSelectorDesktop, true);
                }
                else
                {
                    ChangeVisibility(_oItemVirtualSelectorDesktop, false);
                }
            }

            ewtablelayoutpanelDesktops.Refresh();
        }

        private bool VisibilityVirtual()
        {
            // Items with `_Id` of 0 or less are not counted, so the virtual column and the
            // new-desktop row never keep the virtual column hidden.
            return _lstItemsSelectorDesktopAddon.AsEnumerable().Where(item => item._Acceso == _nFiltroAcceso && item._Id > 0).ToList().Count == 0;
        }

        private void ChangeVisibility(ItemSelectorDesktopAddon toItemSelectorDesktopAddon)
        {
            bool lVisible = toItemSelectorDesktopAddon._Acceso == _nFiltroAcceso;

            ChangeVisibility(toItemSelectorDesktopAddon, lVisible);

            toItemSelectorDesktopAddon._Seleccionado = false;
        }

        private void ChangeVisibility(ItemSelectorDesktopAddon toItemSelectorDesktopAddon, bool tlVisible)
        {
            toItemSelectorDesktopAddon.Visible = tlVisible;

            // A hidden item's column is set to width 0 so the remaining columns close up.
            // `_Columna` must index `ColumnStyles`, which holds because styles are added in column
            // order.
            float lnNuevoAncho = tlVisible ? _nWidthColumnStyle : 0;
            if (ewtablelayoutpanelDesktops.ColumnStyles[toItemSelectorDesktopAddon._Columna].Width != lnNuevoAncho)
            {
                ewtablelayoutpanelDesktops.ColumnStyles[toItemSelectorDesktopAddon._Columna].Width = lnNuevoAncho;
            }
        }

        /// <summary>
        /// Loads a button style and uses its light background color as the highlight colour handed
        /// to every item.
        /// </summary>
        private void FindSelectBackColor()
        {
            ewbuttonEstilosBase oBtDoc = new btDocsEstilosBase(this, "", "brinoria.objetos.ewbutton");
            oBtDoc._CargarEstilo("brinoria.botones.btDocAceptar");

            _oSelectBackColor = oBtDoc._ColorFondoClaro;
        }

        /// <summary>
        /// When the controller reports id 0, a row with id 0 is appended, named by the controller.
        /// It is appended to the table passed in, which is the same table later kept in
        /// `_dtDesktops`.
        /// </summary>
        private void RowsNewDesktop(ref DataTable tdtEscritorios)
        {
            if (_nIdDesktop == 0)
            {
                DataRow loNewRow = tdtEscritorios.NewRow();
                loNewRow["id"] = 0;
                loNewRow["nombre"] = _oControladorDesktop._NombreDesktop();
                tdtEscritorios.Rows.Add(loNewRow);
            }
        }

        private void ConfigureSelector(DataTable tdtEscritorios)
        {
            // Without a controller the existing columns and items are left as they are.
            if(_oControladorDesktop == null)
            {
                return;
            }
            _nIdDesktop = _oControladorDesktop._GetIdDesktop();

            RowsNewDesktop(ref tdtEscritorios);

            _dtDesktops = tdtEscritorios;
            int lnIndiceColumna = 0;
            int lnNumeroColumnas = tdtEscritorios.Rows.Count;

            // Clears the styles, controls and item list before rebuilding, so repeated refreshes
            // do not pile up columns. The designer's two default columns are replaced here.
            ewtablelayoutpanelDesktops.ColumnStyles.Clear();
            ewtablelayoutpanelDesktops.Controls.Clear();
            _lstItemsSelectorDesktopAddon.Clear();
            if (_oItemVirtualSelectorDesktop != null)
            {
                _oItemVirtualSelectorDesktop = null;
                // Undoes the 2-pixel widening from `ConfigureVisualGestionAccesos` so the width
                // does not keep growing on each refresh.
                _nWidthColumnStyle = _nWidthColumnStyle - 2;
            }

            ewtablelayoutpanelDesktops.ColumnCount = lnNumeroColumnas;
            // Scrolling is enabled only when there are more than two desktop columns.
            ewtablelayoutpanelDesktops.AutoScroll = lnNumeroColumnas > 2;

            foreach (DataRow loItemDatoDesktop in tdtEscritorios.Rows)
            {
                ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, _nWidthColumnStyle));

                ItemSelectorDesktopAddon oItemSelectorDesktop = new ItemSelectorDesktopAddon(_DatosAcceso, loItemDatoDesktop, _nIdDesktop, _oSelectBackColor, lnIndiceColumna);
                _lstItemsSelectorDesktopAddon.Add(oItemSelectorDesktop);
                ewtablelayoutpanelDesktops.Controls.Add(oItemSelectorDesktop, lnIndiceColumna, 0);
                // The click handler that enforces single selection is attached only outside
                // access-management mode.
                if (!_lGestionAccesos)
                {
                    oItemSelectorDesktop._Click_Select_Desktop += ItemDesktop___Click_Select_Desktop;
                }

                lnIndiceColumna += 1;
            }

            ewtablelayoutpanelDesktops.HorizontalScroll.Visible = true;
            // Bottom padding equal to the horizontal scrollbar height keeps the scrollbar from
            // covering the items.
            ewtablelayoutpanelDesktops.Padding = new Padding(0, 0, 0, SystemInformation.HorizontalScrollBarHeight);
        }

        private void ItemDesktop___Click_Select_Desktop(ItemSelectorDesktopAddon toItemSelectorDesktopAddon)
        {
            if (_lGestionAccesos)
            {
                return;
            }

            // When an item becomes selected, every other selected item is cleared, so at most one
            // desktop stays selected. Deselecting an item leaves the others as they are.
            if (toItemSelectorDesktopAddon._Seleccionado)
            {
                _lstItemsSelectorDesktopAddon.AsEnumerable().Where(item => item._Seleccionado && item._Id != toItemSelectorDesktopAddon._Id).ToList().ForEach(item =>
                {
                    SelDesktop(item, false);
                });
            }
        }

        private void SelDesktop(ItemSelectorDesktopAddon toItemSelectorDesktopAddon, bool tlSelect)
        {
            toItemSelectorDesktopAddon._Seleccionado = tlSelect;
        }

        #region Código generado por el diseñador de Windows Forms

        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private IContainer components = null;

        private ewtablelayoutpanel ewtablelayoutpanelDesktops;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; de lo contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ewtablelayoutpanelDesktops = new ewtablelayoutpanel();
            SuspendLayout();
            // 
            // ewtablelayoutpanelDesktops
            // 
            ewtablelayoutpanelDesktops.ColumnCount = 2;
            ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 325F));
            ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 365F));
            ewtablelayoutpanelDesktops.Dock = DockStyle.Fill;
            ewtablelayoutpanelDesktops.Font = new Font("Segoe UI", 9.5F);
            ewtablelayoutpanelDesktops.Location = new Point(0, 0);
            ewtablelayoutpanelDesktops.Margin = new Padding(0);
            ewtablelayoutpanelDesktops.Name = "ewtablelayoutpanelDesktops";
            ewtablelayoutpanelDesktops.Padding = new Padding(0, 2, 0, 0);
            ewtablelayoutpanelDesktops.RowCount = 1;
            ewtablelayoutpanelDesktops.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            ewtablelayoutpanelDesktops.Size = new Size(690, 250);
            ewtablelayoutpanelDesktops.TabIndex = 2;
            // 
            // SelectorDesktopAddon
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtablelayoutpanelDesktops);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Margin = new Padding(0);
            Name = "SelectorDesktopAddon";
            Size = new Size(690, 250);
            ResumeLayout(false);
        }

        #endregion
    }
}
