using brinoria.objetos.Widgets;
using sage._50.Forms;
namespace brinoria.objetos
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using functions;
    using global;
    using interficies;

    /// <summary>
    /// Clase que gestiona los items de escritorios.
    /// </summary>
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    public class SelectorDesktop : Widgets.UserControlIWidget, IElementoContorno
    {
        #region "Variables privadas"

        /// <summary>
        /// Contiene la tabla de los escritorios.
        /// </summary>
        private DataTable _dtDesktops = new DataTable();

        /// <summary>
        /// Contiene el identificador del escritorio actual.
        /// </summary>
        private int _nIdDesktop;

        /// <summary>
        /// Formulario tooltip 
        /// </summary>
        private frmThumbnailDesktop _ofrmThumbnailDesktop;

        /// <summary>
        /// Contenedor de componentes.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Panel con los items de los escritorios.
        /// </summary>
        private ewtablelayoutpanel ewtablelayoutpanelDesktops;

        /// <summary>
        /// Tooltip de los items direccionadores.
        /// </summary>
        private ewToolTip ewToolTipSelector;

        #endregion Variables privadas

        #region "Constructores"

        /// <summary>
        /// Inicializa componentes.
        /// </summary>
        public SelectorDesktop()
        {
            // The panel and tooltip must exist before _OnRefresh or any event handler uses them.
            InitializeComponent();
        }

        #endregion "Constructores"

        /// <summary>
        /// Método que se ejecutará al borrar el control de la BBDD.
        /// </summary>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _Deleting()
        {
            return true;
        }

        /// <summary>
        /// Método que se ejecutará al filtrar el control VACIO
        /// </summary>
        /// <param name="tlBefore">Si se ejecuta antes del filtrado a realizar (true) o despues (false)</param>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        /// <summary>
        /// Método que se ejecutará justo después de haberse creado el control y
        /// colocado en su correspondiente posición en el panel y antes de mostrarse ningún 
        /// dato dentro del contenido del control.
        /// <para>Desde éste método se adiciona contenido al control.</para> 
        /// </summary>
        /// <param name="tdictPersonalizado">Parámetros con los que se generó el control.</param>
        /// <returns>Devuelve true si no hay que editar valores del control</returns>
        public bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            return true;
        }

        /// <summary>
        /// Método que se ejecutará cuando se llame a la función _Reload desde el despacho.
        /// </summary>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _OnRefresh()
        {
            // Reloads the desktops of the user in wc_usuario and rebuilds every item from that
            // table.
            sage._50.Desktop oDesktop = new sage._50.Desktop();
            DataTable tdtEscritorios = oDesktop._GetDesktops(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")), false);
            this.ConfigureSelector(tdtEscritorios);
            return true;
        }

        /// <summary>
        /// Método que se ejecutará cuando el control sea visibilizado.
        /// </summary>
        /// <returns>Devuelve siempre true o false dependiendo de lo que hace con el evento</returns>
        public bool _OnShow()
        {
            // This is the only handler in this class that returns false.
            return false;
        }

        /// <summary>
        /// Pasa todos los valores del objeto actual a un dictionary para que sean almacenados en la base de datos de widgets.
        /// </summary>
        /// <returns>Diccionario con todos los valores del objeto.</returns>
        public Dictionary<string, string> _Saving()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Actualiza el nombre del escritorio.
        /// </summary>
        /// <param name="tnId">Id del escritorio</param>
        public void _RefreshNombre(int tnId)
        {
            // Nothing is renamed before the first ConfigureSelector or when the user has no
            // desktops.
            if (_dtDesktops.Rows.Count == 0)
                return;

            foreach (DataRow oRDesktop in this._dtDesktops.Rows)
            {
                // Only the row of the desktop this selector was built for is touched.
                if (Convert.ToInt32(oRDesktop["id"]) == this._nIdDesktop)
                {
                    // Id 0 marks the placeholder row added by RowsNewDesktop. Once the desktop
                    // gets a real id, both the field and the row adopt it.
                    if (this._nIdDesktop==0)
                    {
                        Control[] oPlaceholder = ewtablelayoutpanelDesktops.Controls.Find("ItemDesktop0", true);
                        if (oPlaceholder.Length > 0)
                            oPlaceholder[0].Name = "ItemDesktop" + Convert.ToString(tnId);
                        this._nIdDesktop = tnId;
                        oRDesktop["id"] = tnId;
                    }
                        
                    // The name is taken from the controller, not from the caller.
                    string cNombre = this._ControladorDesktop._NombreDesktop();
                    oRDesktop["nombre"] = cNombre;
                    // Find searches nested controls by Name. Items are named "ItemDesktop" plus
                    // their id, and only the first match is used.
                    Control[] oControl = ewtablelayoutpanelDesktops.Controls.Find("ItemDesktop" + Convert.ToString(tnId), true);
                    if ((oControl != null) && (oControl.Count() > 0))
                    {
                        ItemSelectorDesktop oItemSelector = (ItemSelectorDesktop)oControl[0];
                        if (oItemSelector._Id != tnId)
                        {
                            oItemSelector._Id = tnId;
                        }
                        oItemSelector._NombreDesktop = cNombre;
                    }
                }
            }
        }

        /// <summary>
        /// Refresca la imagen de un escritorio
        /// </summary>
        /// <param name="tnId">Entero identificador del escritorio</param>
        /// <param name="tcImageBase64">Cadena en base 64 que contiene la imagen.</param>
        public void _RefreshImage(int tnId, String tcImageBase64)
        {
            if (_dtDesktops.Rows.Count == 0)
                return;
            // Every row with this id is updated, and no row is updated when none matches. ToList
            // is needed to call ForEach.
            _dtDesktops.AsEnumerable().Where(myRow => myRow.Field<int>("id") == tnId).ToList().ForEach(myrow => this._RefreshImage(myrow, tnId, tcImageBase64));
        }

        /// <summary>
        /// Refresca la imagen de un escritorio
        /// </summary>
        /// <param name="tdRDesktop">Objeto de tipo fila que contiene datos del escritorio.</param>
        /// <param name="tnId">Entero identificador del escritorio</param>
        /// <param name="tcImageBase64">Cadena en base 64 que contiene la imagen.</param>
        public void _RefreshImage(DataRow tdRDesktop, int tnId, String tcImageBase64)
        {
            // The row and the visible item both receive the new image.
            tdRDesktop["imagen"] = tcImageBase64;
            Control[] oControl = ewtablelayoutpanelDesktops.Controls.Find("ItemDesktop" + Convert.ToString(tnId), true);
            if ((oControl != null) && (oControl.Count() > 0))
            {
                ItemSelectorDesktop oItemSelector = (ItemSelectorDesktop)oControl[0];
                oItemSelector._ImageBase64 = tcImageBase64;
            }
        }

        /// <summary>
        /// Dispose de todos los controles de los items.
        /// </summary>
        private void DisposeControls()
        {
            // Visits every row, and each one disposes the item whose name carries its id. The
            // arrow items are named Before and After, so no row reaches them.
            this._dtDesktops.AsEnumerable().Where(myRow => true).ToList().ForEach(myrow => this.DisposeControl(myrow));
        }

        /// <summary>
        /// Dispose control actual del item.
        /// </summary>
        /// <param name="tdRDesktop">Fila</param>
        private void DisposeControl(DataRow tdRDesktop)
        {
            int lnId = Convert.ToInt32(tdRDesktop["id"]);
            Control[] oControl = this.ewtablelayoutpanelDesktops.Controls.Find("ItemDesktop" + Convert.ToString(lnId), true);
            if ((oControl != null) && (oControl.Count() > 0))
            {
                ItemSelectorDesktop oItemSelector = (ItemSelectorDesktop)oControl[0];
                // The handlers are detached before Dispose so the disposed item holds no
                // references to this selector.
                this.CancelarSubscripcionEventos(oItemSelector);
                oItemSelector.Dispose();
            }
        }

        /// <summary>
        /// Cancela la subscripción de los objetos.
        /// </summary>
        /// <param name="toItemSelectorDesktop">Instancia de la clase ItemSelectorDesktop</param>
        private void CancelarSubscripcionEventos(ItemSelectorDesktop toItemSelectorDesktop)
        {
            toItemSelectorDesktop._Click_Desktop -= this.LoItemDesktop__Click_Desktop;
            toItemSelectorDesktop._MouseEnter_Desktop -= this.LoItemDesktop__MouseEnter_Desktop;
        }

        /// <summary>
        /// Crea el escritorio en el caso de no existir.
        /// </summary>
        /// <param name="tdtEscritorios">Datatable</param>
        private void RowsNewDesktop(ref DataTable tdtEscritorios)
        {
            // A desktop that has no saved id yet still gets an item. Its row has id 0 and the
            // controller's name, and every other column stays empty.
            if (this._nIdDesktop == 0)
            {
                DataRow oRNewDesktop = tdtEscritorios.NewRow();
                oRNewDesktop["id"] = 0;
                oRNewDesktop["nombre"] = this._ControladorDesktop._NombreDesktop();
                tdtEscritorios.Rows.Add(oRNewDesktop);
            }
        }

        /// <summary>
        /// Configura el selector del escritorio.
        /// </summary>
        /// <param name="tdtEscritorios">Datatable</param>
        private void ConfigureSelector(DataTable tdtEscritorios)
        {
            if (this._ControladorDesktop == null)
            {
                return;
            }

            // The id is read first because RowsNewDesktop and every ItemSelectorDesktop depend on
            // it.
            this._nIdDesktop = this._ControladorDesktop._GetIdDesktop();
            this.RowsNewDesktop(ref tdtEscritorios);
            // The selector keeps the same table instance the caller passed in, placeholder row
            // included.
            this._dtDesktops = tdtEscritorios;
            // Column 0 is the left spacer, so placement starts at column 1.
            int lnColumna = 1;
            int lnItems = tdtEscritorios.Rows.Count;
            // The layout is rebuilt from scratch on every refresh.
            this.ewtablelayoutpanelDesktops.ColumnStyles.Clear();
            this.ewtablelayoutpanelDesktops.Controls.Clear();
            // For example, with 3 desktops the spacer takes column 0, Before takes 1, the desktops
            // take 2 to 4, After takes 5 and the last spacer takes 6.
            this.ewtablelayoutpanelDesktops.ColumnCount = lnItems + 3 + 2;
            // Column styles apply by position, so they must be added in the same order as the
            // controls are placed.
            this.ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            // Adds its own 30px column style and moves lnColumna forward by ref.
            this.InsertItemDirect(ItemSelectorDirectDesktop._TipoSelectorDirect.Before, ref lnColumna);
            foreach (DataRow oRDesktop in tdtEscritorios.Rows)
            {
                ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
                ItemSelectorDesktop oSelectorDesktop = new ItemSelectorDesktop(oRDesktop, this._nIdDesktop);
                // Renaming breaks lookup by id in _RefreshNombre, _RefreshImage and
                // DisposeControl.
                oSelectorDesktop.Name = "ItemDesktop" + Convert.ToString(oRDesktop["id"]);
                ewtablelayoutpanelDesktops.Controls.Add(oSelectorDesktop, lnColumna, 0);

                // CancelarSubscripcionEventos removes exactly these two handlers, so the two
                // places must change together.
                oSelectorDesktop._Click_Desktop += this.LoItemDesktop__Click_Desktop;
                oSelectorDesktop._MouseEnter_Desktop += this.LoItemDesktop__MouseEnter_Desktop;
                lnColumna += 1;
            }
            this.InsertItemDirect(ItemSelectorDirectDesktop._TipoSelectorDirect.After, ref lnColumna);
            this.ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        }

        /// <summary>
        /// Inserta el item direccionador al escritorio suministrado (siguiente o anterior).
        /// </summary>
        /// <param name="tnTipo">Si es el siguiente o el item anterior.</param>
        /// <param name="tnColumna">Posición</param>
        private void InsertItemDirect(ItemSelectorDirectDesktop._TipoSelectorDirect tnTipo, ref int tnColumna)
        {
            ItemSelectorDirectDesktop oNewItemSelectorDirectDesktop = new ItemSelectorDirectDesktop(tnTipo);
            // Non-numeric suffixes keep these names from clashing with any desktop id.
            oNewItemSelectorDirectDesktop.Name = "ItemDesktop" + (tnTipo == ItemSelectorDirectDesktop._TipoSelectorDirect.Before ? "Before" : "After");
            this.ewtablelayoutpanelDesktops.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.ewtablelayoutpanelDesktops.Controls.Add(oNewItemSelectorDirectDesktop, tnColumna, 0);
            oNewItemSelectorDirectDesktop._Click_Desktop += this.LoItemDesktopDirect__Click_Desktop;
            oNewItemSelectorDirectDesktop._MouseEnter_Desktop += this.LoItemDesktopDirect__MouseEnter_Desktop;
            tnColumna += 1;
        }

        /// <summary>
        /// Entrada del ratón en el Item Direccionador.
        /// </summary>
        /// <param name="toItemDesktop">Instancia de la clase ItemSelectorDirectDesktop</param>
        private void LoItemDesktopDirect__MouseEnter_Desktop(ItemSelectorDirectDesktop toItemDesktop)
        {
            string lcNombre = string.Empty;
            // The tooltip is set only when a neighbour exists and has a non-blank name. Otherwise
            // the previous tooltip text stays.
            DataRow oRItemDesktop = this.GetIdDesktop(toItemDesktop);
            if (oRItemDesktop != null)
            {
                lcNombre = Convert.ToString(oRItemDesktop["nombre"]).TrimEnd();
            }
            if (!string.IsNullOrWhiteSpace(lcNombre))
            {
                ewToolTipSelector.SetToolTip(toItemDesktop, "Cambiar a escritorio " + lcNombre);
            }
        }

        /// <summary>
        /// Click en el Item Direccionador.
        /// </summary>
        /// <param name="toItemDesktop">Instancia de la clase ItemSelectorDirectDesktop</param>
        private void LoItemDesktopDirect__Click_Desktop(ItemSelectorDirectDesktop toItemDesktop)
        {
            // Switching desktops is ignored while _Editando is set.
            if (_Editando)
                return;
            int lnIdItem = 0;
            DataRow oRItemDesktop = this.GetIdDesktop(toItemDesktop);
            if (oRItemDesktop != null)
            {
                lnIdItem = Convert.ToInt32(oRItemDesktop["id"]);
            }
            // A missing neighbour and the placeholder row both leave the id at 0, so nothing is
            // loaded.
            if (lnIdItem > 0)
            {
                this._ControladorDesktop._LoadDesktop(lnIdItem);
            }
        }

        /// <summary>
        /// Devuelve el valor de la fila de un escritorio
        /// </summary>
        /// <param name="toItemDesktop">Item on click</param>
        /// <returns></returns>
        private DataRow GetIdDesktop(ItemSelectorDirectDesktop toItemDesktop)
        {
            DataRow oRItemDesktop = null;
            // Before the first ConfigureSelector the table is a new DataTable with no columns, and
            // this check returns null for it.
            if (this._dtDesktops == null || !this._dtDesktops.Columns.Contains("id"))
            {
                return oRItemDesktop;
            }

            // The current id comes from the controller, not from _nIdDesktop, so it follows
            // changes made since the last rebuild.
            int lnIdActual = this._ControladorDesktop._GetIdDesktop();
            if (toItemDesktop._TipoSelector == ItemSelectorDirectDesktop._TipoSelectorDirect.Before)
            {
                // Neighbours follow id order, not column order. With ids 2, 5 and 9 and current 5,
                // Before gives 2 and After gives 9. With current 9, After gives null.
                oRItemDesktop = this._dtDesktops.AsEnumerable().Where(x => x.Field<int>("id") < lnIdActual).OrderByDescending(y => y.Field<int>("id")).ToList().FirstOrDefault();
            }
            else
            {
                oRItemDesktop = this._dtDesktops.AsEnumerable().Where(x => x.Field<int>("id") > lnIdActual).OrderBy(y => y.Field<int>("id")).ToList().FirstOrDefault();
            }
            return oRItemDesktop;
        }

        /// <summary>
        /// Entrada del ratón en el Item.
        /// </summary>
        /// <param name="toItemDesktop">Instancia de la clase ItemSelectorDesktop</param>
        private void LoItemDesktop__MouseEnter_Desktop(ItemSelectorDesktop toItemDesktop)
        {
            if (_Editando)
                return;
            // The image is taken before the previous thumbnail is touched.
            Image obitmap = toItemDesktop._Imagen;
            // Only one thumbnail is shown at a time. The previous one is hidden unless already
            // disposed, then dropped.
            if (this._ofrmThumbnailDesktop != null)
            {
                if (!this._ofrmThumbnailDesktop.IsDisposed && !this._ofrmThumbnailDesktop.Disposing)
                {
                    this._ofrmThumbnailDesktop._HideThumbnail();
                }
                this._ofrmThumbnailDesktop = null;
            }

            frmThumbnailDesktop oFormImagenEscritorio = new frmThumbnailDesktop();
            toItemDesktop._Form = oFormImagenEscritorio;
            // An item without an image leaves the form's default in place.
            if (obitmap != null)
            {
                oFormImagenEscritorio._Image = obitmap;
            }
            oFormImagenEscritorio._NombreDesktop = toItemDesktop._NombreDesktop;
            oFormImagenEscritorio._ShowThumbnail();
            this._ofrmThumbnailDesktop = oFormImagenEscritorio;
        }

        /// <summary>
        /// Click en el Item.
        /// </summary>
        /// <param name="toItemDesktop">Instancia de la clase ItemSelectorDesktop</param>
        private void LoItemDesktop__Click_Desktop(ItemSelectorDesktop toItemDesktop)
        {
            // Clicks are ignored while _Editando is set.
            if (_Editando)
                return;
            this._ControladorDesktop._LoadDesktop(toItemDesktop._Id);
        }

        #region Dispose

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Dispose</param>
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (this.disposed)
                return;

            if (disposing == true)
            {
                // Items are released first because their ids are read from _dtDesktops, which is
                // disposed on the next line.
                this.DisposeControls();
                FUNCTIONS._DisposeDatatable(this._dtDesktops);
                this._ControladorDesktop = null;
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
            // The flag is set after the base call, on both disposing paths.
            this.disposed = true;
        }

        /// <summary>
        /// Variable booleana que controla el dispose
        /// </summary>
        private bool disposed = false;

        #endregion Dispose

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanelDesktops = new brinoria.objetos.ewtablelayoutpanel();
            this.ewToolTipSelector = new brinoria.objetos.ewToolTip();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanelDesktops
            // 
            this.ewtablelayoutpanelDesktops.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanelDesktops.ColumnCount = 3;
            this.ewtablelayoutpanelDesktops.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelDesktops.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.ewtablelayoutpanelDesktops.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelDesktops.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelDesktops.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelDesktops.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelDesktops.Name = "ewtablelayoutpanelDesktops";
            this.ewtablelayoutpanelDesktops.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.ewtablelayoutpanelDesktops.RowCount = 1;
            this.ewtablelayoutpanelDesktops.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelDesktops.Size = new System.Drawing.Size(222, 30);
            this.ewtablelayoutpanelDesktops.TabIndex = 1;
            // 
            // SelectorDesktop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelDesktops);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SelectorDesktop";
            this.Size = new System.Drawing.Size(222, 30);
            this.ResumeLayout(false);
        }
    }
}
