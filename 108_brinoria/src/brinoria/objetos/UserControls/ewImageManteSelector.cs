/*
 * A WinForms user control that lists image entries in a grid on the left and previews the selected
 * one on the right. The entries are the items of an assigned Imagenes collection, and each grid
 * row is bound to an Imagenes.Imagen object. Adding a row opens a context menu of file types plus
 * Url, and the add waits until that menu closes. A chosen file is copied into the destination
 * folder, and only its resulting name is stored on the row. Row changes, bindings and deletes
 * refresh the preview or show a placeholder, and the _Orden column acts as a single default flag.
 * ewPanelBorder draws a border by nesting an inner panel inside a padded outer panel, and its
 * designer exposes the inner panel for design-time editing.
 */
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Control de mantenimiento de selección de imágenes
    /// </summary>
    public class ewImageManteSelector : UserControl
    {
        #region Atributos

        /// <summary>
        /// Lista de imágenes del control
        /// </summary>
        private ewbase.Clases.Imagenes _loImagenes = null;


        /// <summary>
        /// Propiedad utilizada para notificar al main thread de los eventos de interacción en el menú contextual de añadir
        /// </summary>
        private bool _lMenuCerrado = false;

        /// <summary>
        /// Propiedad de la ruta de destino de las imágenes
        /// </summary>
        private string _cPathDestino = "";


        /// <summary>
        /// Set to true only when the file dialog or the URL form returns OK. Row_New_Before reads
        /// it after the menu closes to decide whether the new row is kept.
        /// </summary>
        private bool _llFlag = false;

        /// <summary>
        /// When false, Row_New_Before cancels every add before the menu is built.
        /// </summary>
        private bool _lPermitirNuevasFilas = true;

        /// <summary>
        /// Indica si la última selección ha sido una url
        /// </summary>
        private bool _lSeleccionUrl = false;

        /// <summary>
        /// Propiedad que determina si se muestra la columna de predeterminado
        /// </summary>
        private bool _llMostarColumnaPredet = false;

        /// <summary>
        /// Objeto del formulario de url
        /// </summary>
        private brinoria.formul.Forms.frmSeleccionarUrl _loFormUrl = null;
        #endregion

        #region Controles

        /// <summary>
        /// Designer container, released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        /// <summary>
        /// Grid whose rows are bound to Imagenes.Imagen items, which the handlers below read
        /// through DataBoundItem.
        /// </summary>
        private Mantegrid mtgImagenes;
        private ewpanel ewpanel1;
        /// <summary>
        /// Placeholder picture that is docked over the preview when there is nothing to show.
        /// </summary>
        private ewpicturebox ewImagenDefault;
        /// <summary>
        /// Preview control, which loads whatever path or URL is assigned to _RutaElemento.
        /// </summary>
        private imgArticuloItem imgImagenesArticulo;
        /// <summary>
        /// Kept hidden. Only its open-file dialog, its file-type filter and its _PathDestino are
        /// used, and that path is the folder that stored names are resolved against.
        /// </summary>
        private txtSelFichero txtSelFicheroImages;
        #endregion

        #region Propiedades

        /// <summary>
        /// Instancia del formulario seleccionar URL
        /// </summary>
        private brinoria.formul.Forms.frmSeleccionarUrl _FormUrl
        {
            // The form is created lazily on first access and then reused. Añadir_Url clears _Url
            // before each show, so a previous URL is not carried over.
            get
            {
                if (_loFormUrl == null)
                {
                    _loFormUrl = new brinoria.formul.Forms.frmSeleccionarUrl();
                }
                return _loFormUrl;
            }
        }

        /// <summary>
        /// Propiedad que determina si se muestra la columna de predeterminado
        /// </summary>
        [
        Bindable(false),
        System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Indica si muestra la columna predeterminado"),
        System.ComponentModel.Localizable(true),
        System.ComponentModel.Browsable(true)
        ]
        public bool _MostarColumnaPredet
        {
            // This value is only read when binding completes and when a row is added. Changing it
            // after binding does not hide or show the column until the next binding.
            get { return _llMostarColumnaPredet; }
            set { _llMostarColumnaPredet = value; }
        }
        #endregion

        /// <summary>
        /// Constructor para el diseñador
        /// </summary>
        public ewImageManteSelector()
        {
            // InitializeComponent sets txtSelFicheroImages._PathDestino to null, and the lines
            // below replace that value.
            InitializeComponent();
            // Establezco un valor por defecto
            String lcServidor = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if (String.IsNullOrWhiteSpace(lcServidor))
            {
                lcServidor = Path.GetTempPath().TrimEnd();
            }
            // The result ends with a separator. For example, "D:\srv" becomes
            // "D:\srv\COMUNES\FOTOS\". The _cPathDestino field is not updated here, so the
            // _PathDestino getter returns "" until the property is set.
            this.txtSelFicheroImages._PathDestino = Path.Combine(lcServidor, @"COMUNES\FOTOS\");

            // A checkbox edit only raises CellValueChanged once it is committed. The dirty-state
            // handler commits _Orden edits at once, so the single-default logic runs on the click
            // itself.
            this.mtgImagenes._Grid.CurrentCellDirtyStateChanged += mtgImagenes_CurrentCellDirtyStateChanged;
            this.mtgImagenes._Grid.CellValueChanged += mtgImagenes_CellValueChanged;

            this.mtgImagenes._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.mtgImagenes._Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Handles clicks on button columns, which open the row's file or URL.
            this.mtgImagenes._Grid.CellContentClick += mtgImagenes_CellContentClick;


            // The handlers above are attached to the inner DataGridView. These are Mantegrid's own
            // row events, which ActivarEventosModificacionGrid and
            // SuspenderEventosModificacionGrid attach and detach as a set.
            this.ActivarEventosModificacionGrid();
        }

        #region ActivarEventosModificacionGrid

        /// <summary>
        /// Activar eventos para la modificación del grid
        /// </summary>
        private void ActivarEventosModificacionGrid()
        {
            // After each bind, this applies the _Orden column visibility and loads the preview.
            mtgImagenes._Grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.mtgImagenes_DataGridViewBindingComplete);

            mtgImagenes._Row_Delete_After += new Mantegrid._Row_Delete_After_Handler(this.mtgImagenes__Row_Delete_After);
            mtgImagenes._Row_New_Before += new Mantegrid._Row_New_Before_Handler(this.mtgImagenes__Row_New_Before);

            mtgImagenes._Row_New_After += new Mantegrid._Row_New_After_Handler(this.mtgImagenes__Row_New_After);

            mtgImagenes._RowChange += new Mantegrid._RowChange_Handler(this.mtgImagenes__RowChange);
        }
        #endregion ActivarEventosModificacionGrid

        #region SuspenderEventosModificacionGrid
        /// <summary>
        /// Suspender eventos para la modificación del grid
        /// </summary>
        private void SuspenderEventosModificacionGrid()
        {

            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            mtgImagenes._Grid.DataBindingComplete -= new DataGridViewBindingCompleteEventHandler(this.mtgImagenes_DataGridViewBindingComplete);
            mtgImagenes._Row_Delete_After -= new Mantegrid._Row_Delete_After_Handler(this.mtgImagenes__Row_Delete_After);
            mtgImagenes._Row_New_Before -= new Mantegrid._Row_New_Before_Handler(this.mtgImagenes__Row_New_Before);
            mtgImagenes._Row_New_After -= new Mantegrid._Row_New_After_Handler(this.mtgImagenes__Row_New_After);

            mtgImagenes._RowChange -= new Mantegrid._RowChange_Handler(this.mtgImagenes__RowChange);
        }
        #endregion SuspenderEventosModificacionGrid


        #region _Imagenes
        /// <summary>
        /// Lista de imágenes del control
        /// </summary>
        public ewbase.Clases.Imagenes _Imagenes
        {
            get { return _loImagenes; }
            set
            {
                // The handler is detached before the collection is swapped and re-attached
                // afterwards. This keeps exactly one subscription no matter how often the setter
                // runs.
                this._Grid._RowChange -= new Mantegrid._RowChange_Handler(this.mtgImagenes__RowChange);

                _loImagenes = value;
                if (_loImagenes != null)
                {
                    // A grid is attached only when the collection has none yet. A collection that
                    // already points at a grid keeps it.
                    if (_loImagenes._Grid == null)
                    {
                        _loImagenes._Grid = this._Grid;
                        // Column 0 is the one _MostrarImagen reads the stored file name from.
                        this._Grid._Grid.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
                else
                {
                    // A null collection shows the placeholder, and the grid rows are not touched
                    // here.
                    this._MostrarImagenDefault(true);
                }
                this._Grid._RowChange += new Mantegrid._RowChange_Handler(this.mtgImagenes__RowChange);
            }
        }
        #endregion

        #region _Grid
        /// <summary>
        /// Propiedad que obtiene el mantenimiento de la captura de imágenes
        /// </summary>
        public Mantegrid _Grid
        {
            get { return mtgImagenes; }
        }
        #endregion

        #region _ReadOnly
        /// <summary>
        /// Propiedad que establece en modo de solo lectura el control
        /// </summary>
        public bool _ReadOnly
        {
            // Read-only state lives entirely in the grid.
            get { return mtgImagenes._ReadOnly; }
            set { this.mtgImagenes._ReadOnly = value; }
        }

        #endregion _ReadOnly

        #region _PathDestino
        /// <summary>
        /// Ruta en donde se encuentras las imagenes
        /// </summary>
        public string _PathDestino
        {
            get { return _cPathDestino; }
            set
            {
                // This is kept in sync with the hidden selector, because every path operation in
                // this control reads txtSelFicheroImages._PathDestino.
                _cPathDestino = value;
                this.txtSelFicheroImages._PathDestino = value;
            }
        }
        #endregion _PathDestino

        #region _Comunicados
        /// <summary>
        /// Propiedad que determina si indica si el control se carga desde comunicados o no
        /// </summary>
        public bool _Comunicados { get; set; }
        #endregion _Comunicados


        #region _PermitirNuevasFilas
        /// <summary>
        /// Propiedad que determina si se permiten añadir nuevos registros o no
        /// </summary>
        public bool _PermitirNuevasFilas
        {
            // Checked at the start of Row_New_Before.
            get { return _lPermitirNuevasFilas; }
            set { _lPermitirNuevasFilas = value; }
        }
        #endregion _PermitirNuevasFilas

        #region _MostrarImagen
        /// <summary>
        /// Mostrar imagen elegida
        /// </summary>
        /// <param name="tnIndex"></param>
        private void _MostrarImagen(int tnIndex)
        {
            // An index past the last row is ignored, and the current preview stays as it is.
            if (this.mtgImagenes._Grid.Rows.Count > tnIndex)
            {
                // The placeholder is hidden before the file is checked, so a missing file leaves
                // the preview area showing rather than the placeholder.
                this._MostrarImagenDefault(false);

                // A null cell becomes "" through Convert.ToString.
                String lcImagen = Convert.ToString(this.mtgImagenes._Grid.Rows[tnIndex].Cells[0].Value).TrimEnd();
                // Only a stored name that resolves to an existing file under the destination
                // folder takes this branch.
                if (!string.IsNullOrEmpty(lcImagen) && File.Exists(Path.Combine(this.txtSelFicheroImages._PathDestino, lcImagen)))
                {
                    String lcPath = Path.Combine(this.txtSelFicheroImages._PathDestino, lcImagen);

                    // Files rejected by _Es_Imagen hide the preview, and the previous path stays
                    // in the control.
                    bool lbVisualizable = Is_ExtensionFile_Visualizable(lcPath);

                    this.imgImagenesArticulo.Visible = lbVisualizable;
                    if (lbVisualizable)
                    {
                        this.imgImagenesArticulo._RutaElemento = lcPath;
                    }

                }
                else
                {
                    // Otherwise the raw stored value is handed to the preview unchanged. This
                    // covers URLs, absolute paths and names that were not found.
                    this.imgImagenesArticulo._RutaElemento = lcImagen;
                }
            }
        }
        #endregion _MostrarImagen


        #region mtgImagenes_CurrentCellDirtyStateChanged
        private void mtgImagenes_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // This assumes a current cell exists when the dirty state changes.
            if (mtgImagenes._Grid.Columns[mtgImagenes._Grid.CurrentCell.ColumnIndex].Name == "_Orden")
            {
                // Commits the checkbox edit so CellValueChanged fires immediately.
                mtgImagenes._Grid.EndEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion mtgImagenes_CurrentCellDirtyStateChanged


        #region Añadir_Archivo_Tipo
        /// <summary>
        /// Añadido de archivos por tipo de archivo
        /// </summary>
        /// <param name="lnTipoArchivo"></param>
        private void Añadir_Archivo_Tipo(int lnTipoArchivo)
        {
            // Both flags are reset first, so a cancelled dialog leaves _llFlag false and marks the
            // selection as a file rather than a URL.
            _llFlag = false;
            _lSeleccionUrl = false;

            // The integer is the menu position parsed from the item name. The cast yields the
            // right type only while the enum values run 0, 1, 2 and so on, in declaration order.
            this.txtSelFicheroImages._Tipo_Archivos = (txtSelFichero.eTipo_Archivos)lnTipoArchivo;

            // The name is cleared before showing the dialog, so Row_New_After does not pick up a
            // file chosen on an earlier add.
            txtSelFicheroImages._OpenFileDialog.FileName = string.Empty;
            if (DialogResult.OK == txtSelFicheroImages._OpenFileDialog.ShowDialog())
            {
                _llFlag = true;
            }
        }
        #endregion Añadir_Archivo_Tipo

        #region Añadir_Url
        /// <summary>
        /// Añadido de una url
        /// </summary>
        private void Añadir_Url()
        {
            // _lSeleccionUrl is set even if the form is cancelled. Row_New_After clears it at its
            // end.
            _llFlag = false;
            _lSeleccionUrl = true;

            _FormUrl._Url = string.Empty;

            _FormUrl._ShowDialog();

            // The outcome is read from the form's DialogResult after _ShowDialog returns.
            if (DialogResult.OK == _FormUrl.DialogResult)
            {
                _llFlag = true;
            }
        }

        #endregion Añadir_Url

        #region mtgImagenes__Row_New_Before
        /// <summary>
        /// Evento que se produce cuando se quiere añadir una nueva imagen
        /// </summary>
        /// <param name="tlOk">Indica si se ha añadido o no</param>
        /// <param name="tlInsert"></param>
        private void mtgImagenes__Row_New_Before(ref bool tlOk, bool tlInsert)
        {
            // Si no se permite insertar sale

            if (!_PermitirNuevasFilas)
            {
                // Refuses the insert and skips the menu.
                tlOk = false;
                return;
            }

            // A fresh menu is built on every add attempt.
            ewcontextmenustrip loMenu = new ewcontextmenustrip();

            int i = 0;
            String lcTipoArchivo = "";
            _llFlag = false;
            // There is one menu item per enum value, with its text taken from the enum name
            // through _Proper.
            foreach (int liTipoArchivo in Enum.GetValues(typeof(txtSelFichero.eTipo_Archivos)))
            {
                lcTipoArchivo = Convert.ToString((txtSelFichero.eTipo_Archivos)liTipoArchivo)._Proper();
                loMenu.Items.Add(lcTipoArchivo);

                // Each item's Name encodes its position. For example, the third type becomes "n2",
                // which TipoArchivoSelector_Click parses back to 2.
                loMenu.Items[i].Name = "n" + i.ToString();
                loMenu.Items[i].Click += new EventHandler(this.TipoArchivoSelector_Click);
                loMenu.Items[i].Visible = true;
                i++;
            }
            {
                // The Url item is appended after the last type and named "n" plus the type count.
                // Its click goes to the anonymous handler rather than to
                // TipoArchivoSelector_Click.
                loMenu.Items.Add("Url");
                loMenu.Items[i].Name = "n" + i.ToString();
                loMenu.Items[i].Click += new EventHandler(delegate (object sender, EventArgs e)
                {
                    Añadir_Url();
                });
                loMenu.Items[i].Visible = true;
            }
            // The Closed handler is what ends the wait loop below.
            loMenu.Closed += new ToolStripDropDownClosedEventHandler(loMenu_Closed);

            // The flag is reset before showing, or a true value left by the previous menu would
            // end the loop at once.
            _lMenuCerrado = false;
            loMenu.Show(Cursor.Position.X, Cursor.Position.Y);
            // Messages are pumped with DoEvents until the menu closes. This lets the item click
            // handlers and their dialogs run while this method waits, so the add is decided only
            // after the menu is gone.
            while (!_lMenuCerrado)
            {
                Application.DoEvents();
            }
            // _llFlag decides the result. Closing the menu without a choice, or cancelling a
            // dialog, leaves it false and no row is added.
            tlOk = tlInsert = _llFlag;
        }
        #endregion mtgImagenes__Row_New_Before

        #region TipoArchivoSelector_Click
        /// <summary>
        /// Evento que se produce cuando se hace click en el menú
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TipoArchivoSelector_Click(object sender, EventArgs e)
        {
            // Only the type items built in Row_New_Before are wired to this handler.
            ToolStripMenuItem loItem = (ToolStripMenuItem)sender;

            if (loItem != null && loItem.Name.Length > 0)
            {
                // The leading "n" is stripped and the rest parsed. For example, "n1" gives 1.
                this.Añadir_Archivo_Tipo(Convert.ToInt32(loItem.Name.Substring(1)));
            }

        }
        #endregion TipoArchivoSelector_Click

        #region loMenu_Closed
        /// <summary>
        /// Evento que se produce cuando se cierra el menú
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void loMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Ends the DoEvents loop in Row_New_Before.
            _lMenuCerrado = true;
        }

        #endregion loMenu_Closed

        #region mtgImagenes__Row_Delete_After
        /// <summary>
        /// Evento que se produce al borrar un registro en el grid
        /// </summary>
        /// <param name="trRowDelete">Registro a borrar</param>
        private void mtgImagenes__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            // The placeholder appears only when the last row has been deleted. Otherwise the
            // preview waits for the next row change.
            this._MostrarImagenDefault(mtgImagenes._Grid.Rows.Count == 0);
        }
        #endregion mtgImagenes__Row_Delete_After

        #region _MostrarImagenDefault
        /// <summary>
        /// Mostrar la imagen por defecto
        /// </summary>
        /// <param name="tlShow"></param>
        private void _MostrarImagenDefault(bool tlShow)
        {
            if (tlShow)
            {
                this.ewImagenDefault.Visible = true;

                // BringToFront together with fill docking makes the placeholder cover the preview
                // control in the shared panel.
                this.ewImagenDefault.BringToFront();

                this.ewImagenDefault.Dock = DockStyle.Fill;
                this.ewImagenDefault.Image = brinoria.images.Properties.Resources.picture_no_available;
            }
            else
            {
                // Hiding the placeholder uncovers the preview control underneath.
                this.ewImagenDefault.Visible = false;
            }
        }
        #endregion _MostrarImagenDefault

        #region mtgImagenes_CellValueChanged
        private void mtgImagenes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only reacts when an _Orden cell becomes true. Unchecking a row leaves the other rows
            // unchanged.
            if (mtgImagenes._Grid.Columns[e.ColumnIndex].Name == "_Orden" && Convert.ToBoolean(mtgImagenes._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
            {
                // ToList copies the list, but the items are the same objects, so the flag changes
                // below land on the bound items.
                List<ewbase.Clases.Imagenes.Imagen> loImagenes = this._Imagenes._Items.ToList();
                ewbase.Clases.Imagenes.Imagen loImagenRow = (ewbase.Clases.Imagenes.Imagen)mtgImagenes._Grid.Rows[e.RowIndex].DataBoundItem;

                if (loImagenRow._Orden == true)
                {
                    // All flags are cleared and then the clicked row is set again, so at most one
                    // item is the default. For example, with A true, checking B gives A false and
                    // B true.
                    foreach (ewbase.Clases.Imagenes.Imagen loImagen in loImagenes)
                    {
                        loImagen._Orden = false;
                    }
                    loImagenRow._Orden = true;
                }
            }
        }
        #endregion mtgImagenes_CellValueChanged

        #region mtgImagenes_DataGridViewBindingComplete
        /// <summary>
        /// Setea las propiedades de las columnas del grid y muestra la primera imagen de la lista
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtgImagenes_DataGridViewBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            //Propiedades de las columnas del grid
            if (mtgImagenes._Grid.Columns.Count > 0 && mtgImagenes._Grid.Columns.Contains("_Orden"))
            {
                // Column visibility follows _MostarColumnaPredet on every bind.
                mtgImagenes._Grid.Columns["_Orden"].Visible = this._MostarColumnaPredet;
            }

            //Carga de la imagen en el panel de imágenes
            CargarImagenArticulo();
        }

        #region CargarImagenArticulo
        /// <summary>
        /// Carga de la imagen correspondiente en el panel de imágenes
        /// </summary>
        private void CargarImagenArticulo()
        {
            // The first item with _Orden true is chosen, falling back to the first item. For
            // example, [a.jpg, b.png with _Orden, c.pdf] picks b.png at index 1. _MostrarImagen
            // then reads grid row 1, which assumes the rows follow _Items order.
            if (this._Imagenes._Items.Count > 0)
            {
                int liImagenPrincipal = 0;

                ewbase.Clases.Imagenes.Imagen loImagenMostrar = this._Imagenes._Items[0];

                List<ewbase.Clases.Imagenes.Imagen> loImagenesPredeterminadas = null;
                loImagenesPredeterminadas = this._Imagenes._Items.Where(loRow => loRow._Orden).ToList();

                if (loImagenesPredeterminadas.Count > 0)
                {
                    loImagenMostrar = loImagenesPredeterminadas[0];
                    liImagenPrincipal = this._Imagenes._Items.IndexOf(loImagenMostrar);
                }

                // Only images, .pdf, .htm and .html names, compared case-insensitively, trigger a
                // preview. Other types leave the preview unchanged.
                if (brinoria.functions.FUNCTIONS._Es_Imagen(loImagenMostrar._Imagen) || Path.GetExtension(loImagenMostrar._Imagen.Trim()).ToUpper() == ".PDF" || Path.GetExtension(loImagenMostrar._Imagen.Trim()).ToUpper() == ".HTM" || Path.GetExtension(loImagenMostrar._Imagen.Trim()).ToUpper() == ".HTML")
                {
                    this._MostrarImagen(liImagenPrincipal);
                }
            }
            else
            {
                // An empty collection shows the placeholder.
                this._MostrarImagenDefault(true);
            }
        }
        #endregion CargarImagenArticulo
        #endregion mtgImagenes_DataGridViewBindingComplete

        #region mtgImagenes_CellContentClick
        /// <summary>
        /// Evento que se produce cuando se pincha en una celda del grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mtgImagenes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView loDgv = (DataGridView)sender;
            // Reacts only to button-column clicks on data rows, since header clicks report row -1.
            if (loDgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                ewbase.Clases.Imagenes.Imagen loRow = (ewbase.Clases.Imagenes.Imagen)loDgv.Rows[e.RowIndex].DataBoundItem;

                if (!string.IsNullOrWhiteSpace(loRow._Imagen))
                {
                    bool lbEsURL = brinoria.functions.FUNCTIONS._Es_URL(loRow._Imagen);
                    String lcRuta = "";
                    // A bare name that is not a URL is resolved against the destination folder,
                    // and anything containing a backslash is taken as a full path. For example,
                    // "foto.jpg" becomes "<dest>\foto.jpg", while "C:\x\foto.jpg" is used as it
                    // is.
                    if (!loRow._Imagen.Contains("\\") && !lbEsURL)
                    {
                        lcRuta = Path.Combine(this.txtSelFicheroImages._PathDestino, loRow._Imagen).Trim();
                    }
                    else
                    {
                        lcRuta = loRow._Imagen.Trim();
                    }

                    // URLs skip the existence check and are always passed on to _Open.
                    if (File.Exists(lcRuta) | lbEsURL)
                    {
                        _Open(lcRuta);
                    }
                    else
                    {
                        if (!lbEsURL)
                        {
                            // Only a missing local file produces this message, and a URL never
                            // does.
                            brinoria.functions.FUNCTIONS._MessageBox("No se ha podido localizar el archivo en la ruta especificada (" + lcRuta + ").", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the path or URL as a process. Any exception is logged through Registrar_Error and
        /// shown in a message box, so a failed launch does not propagate to the grid.
        /// </summary>
        private void _Open(string lcArchivo)
        {
            try
            {
                System.Diagnostics.Process.Start(lcArchivo);
            }
            catch (Exception loEx)
            {
                brinoria.db.DB.Registrar_Error(loEx);
                brinoria.functions.FUNCTIONS._MessageBox(loEx.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion mtgImagenes_CellContentClick

        #region mtgImagenes__Row_New_After
        /// <summary>
        /// Evento que se produce después de añadir una nueva imagen
        /// </summary>
        /// <param name="tdgvRowLastInsert">Último registro insertado</param>
        /// <param name="tlInsert">Indica si ha insertado o no</param>
        private void mtgImagenes__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            // A URL is written straight into the new row and the preview. Nothing is copied, and
            // it is stored in full.
            if (_lSeleccionUrl)
            {
                ewbase.Clases.Imagenes.Imagen loRow = (ewbase.Clases.Imagenes.Imagen)tdgvRowLastInsert.DataBoundItem;
                loRow._Imagen = _FormUrl._Url;
                this.imgImagenesArticulo._RutaElemento = _FormUrl._Url;
                this._MostrarImagenDefault(false);
            }
            else
            {
                //Ajustamos que se visualice la imagen
                if (!String.IsNullOrEmpty(txtSelFicheroImages._OpenFileDialog.FileName))
                {
                    FileInfo loFichero = new FileInfo(txtSelFicheroImages._OpenFileDialog.FileName);
                    int liFicheroRepetido = 0;
                    string lcNuevoNombre = string.Empty;
                    // ComprobarImagenRepetida returns the name to store, given the folder, the
                    // current rows and _Comunicados. liFicheroRepetido is passed by reference but
                    // not read afterwards.
                    lcNuevoNombre = FUNCTIONS.ComprobarImagenRepetida(loFichero.Name, this.txtSelFicheroImages._PathDestino, ref liFicheroRepetido, this._Grid._Grid.Rows, _Comunicados);
                    // With overwrite set to true, an existing file with that name in the
                    // destination folder is replaced.
                    File.Copy(loFichero.FullName, Path.Combine(this.txtSelFicheroImages._PathDestino, lcNuevoNombre), true);

                    ewbase.Clases.Imagenes.Imagen loRow = (ewbase.Clases.Imagenes.Imagen)tdgvRowLastInsert.DataBoundItem;

                    // Only the file name is stored. Previews and the open button resolve it
                    // against the destination folder later.
                    loRow._Imagen = lcNuevoNombre;

                    // When the default column is shown, the first image added becomes the default.
                    if (mtgImagenes._Grid.Rows.Count == 1 && _MostarColumnaPredet == true)
                    {
                        loRow._Orden = true;
                    }

                    String lcPath = Path.Combine(this.txtSelFicheroImages._PathDestino, loRow._Imagen).Trim();
                    // Same visibility rule as _MostrarImagen: a file that _Es_Imagen rejects hides
                    // the preview.
                    bool lbVisualizable = Is_ExtensionFile_Visualizable(lcPath);

                    this.imgImagenesArticulo.Visible = lbVisualizable;
                    if (lbVisualizable)
                    {
                        this.imgImagenesArticulo._RutaElemento = lcPath;
                    }

                    this._MostrarImagenDefault(false);
                }
            }
            // Cleared here so the next add starts as a file add unless Url is chosen.
            this._lSeleccionUrl = false;
        }
        #endregion mtgImagenes__Row_New_After

        #region mtgImagenes__RowChange
        /// <summary>
        /// Evento que se produce al cambiar un registro de lugar
        /// </summary>
        /// <param name="tdgvCurrentRow"></param>
        private void mtgImagenes__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            // A null row, meaning there is no current row, leaves the preview unchanged.
            if (tdgvCurrentRow != null)
            {
                this._MostrarImagen(tdgvCurrentRow.Index);
            }
        }

        #endregion mtgImagenes__RowChange

        #region Is_ExtensionFile_Visualizable
        /// <summary>
        /// An empty or whitespace name counts as visualizable. Any other name gets the result of
        /// _Es_Imagen on the trimmed path.
        /// </summary>
        private bool Is_ExtensionFile_Visualizable(string tcFile)
        {
            bool lbVisualizable = true;

            if (!string.IsNullOrWhiteSpace(tcFile))
            {
                string lcExtension = System.IO.Path.GetExtension(tcFile).Trim().ToLower();

                if (!brinoria.functions.FUNCTIONS._Es_Imagen(tcFile.Trim()))
                {
                    lbVisualizable = false;
                }
            }
            return lbVisualizable;
        }
        #endregion Is_ExtensionFile_Visualizable

        #region Diseñador

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-column table split 50/50. The grid sits in the left cell, and a panel
        /// holding the placeholder, the preview and the hidden selector sits in the right cell.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewpanel1 = new ewpanel();
            this.ewImagenDefault = new ewpicturebox();
            this.imgImagenesArticulo = new imgArticuloItem();
            this.txtSelFicheroImages = new txtSelFichero();
            this.mtgImagenes = new Mantegrid();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenDefault)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1._AplicarEstilos = false;
            this.ewtablelayoutpanel1.ColumnCount = 2;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.mtgImagenes, 0, 0);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Size = new Size(534, 341);
            this.ewtablelayoutpanel1.TabIndex = 10;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewImagenDefault);
            this.ewpanel1.Controls.Add(this.imgImagenesArticulo);
            this.ewpanel1.Controls.Add(this.txtSelFicheroImages);
            this.ewpanel1.Dock = DockStyle.Fill;
            this.ewpanel1.Font = new Font("Arial", 9.5F);
            this.ewpanel1.Location = new Point(270, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new Padding(3);
            this.ewpanel1.Size = new Size(261, 335);
            this.ewpanel1.TabIndex = 9;
            // 
            // ewImagenDefault
            // 
            this.ewImagenDefault.Font = new Font("Arial", 9.5F);
            this.ewImagenDefault.Location = new Point(-3, 22);
            this.ewImagenDefault.Name = "ewImagenDefault";
            this.ewImagenDefault.Size = new Size(100, 50);
            this.ewImagenDefault.SizeMode = PictureBoxSizeMode.CenterImage;
            this.ewImagenDefault.TabIndex = 12;
            this.ewImagenDefault.TabStop = false;
            // 
            // imgImagenesArticulo
            // 
            this.imgImagenesArticulo._Alto = 329;
            this.imgImagenesArticulo._Ancho = 255;
            this.imgImagenesArticulo._AutoLoad = true;
            this.imgImagenesArticulo._SizeMode = PictureBoxSizeMode.StretchImage;
            this.imgImagenesArticulo._Zoom = false;
            this.imgImagenesArticulo.Dock = DockStyle.Fill;
            this.imgImagenesArticulo.Location = new Point(3, 3);
            this.imgImagenesArticulo.Margin = new Padding(12);
            this.imgImagenesArticulo.Name = "imgImagenesArticulo";
            this.imgImagenesArticulo.Size = new Size(255, 329);
            this.imgImagenesArticulo.TabIndex = 9;
            // 
            // txtSelFicheroImages
            // 
            this.txtSelFicheroImages._PathDestino = null;
            this.txtSelFicheroImages._Tipo_Archivos = txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFicheroImages.Location = new Point(64, 154);
            this.txtSelFicheroImages.Name = "txtSelFicheroImages";
            this.txtSelFicheroImages.Size = new Size(170, 24);
            this.txtSelFicheroImages.TabIndex = 13;
            this.txtSelFicheroImages.Visible = false;
            // 
            // mtgImagenes
            // 
            this.mtgImagenes._Anadir_Location = new Point(0, 0);
            this.mtgImagenes._Anadir_Text = "&Añadir";
            this.mtgImagenes._Anadir_Visible = true;
            this.mtgImagenes._Borrar_Location = new Point(82, 221);
            this.mtgImagenes._Borrar_Text = "&Borrar";
            this.mtgImagenes._Borrar_Visible = true;
            this.mtgImagenes._CurrentCel = null;
            this.mtgImagenes._ManteTRel = null;
            this.mtgImagenes._MostrarBrowMante = false;
            this.mtgImagenes._ReadOnly = false;
            this.mtgImagenes._RecuadroVisible = true;
            this.mtgImagenes._Tactil = false;
            this.mtgImagenes._Texto_Borrar_Registro = "¿ Desea borrar el registro ?";
            this.mtgImagenes.Dock = DockStyle.Fill;
            this.mtgImagenes.Font = new Font("Segoe UI", 9.5F);
            this.mtgImagenes.Location = new Point(3, 3);
            this.mtgImagenes.Name = "mtgImagenes";
            this.mtgImagenes.Size = new Size(261, 335);
            this.mtgImagenes.TabIndex = 8;
            // 
            // ewImageManteSelector
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MinimumSize = new Size(500, 300);
            this.Name = "ewImageManteSelector";
            this.Size = new Size(534, 341);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenDefault)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Diseñador
    }

    /// <summary>
    /// Links the control to ewPanelBorderDesigner, so the inner panel can be edited at design time.
    /// </summary>
    [System.ComponentModel.Designer(typeof(ewPanelBorderDesigner))]
    public class ewPanelBorder : UserControl
    {
        #region Atributos
        /// <summary>
        /// Applied to the outer panel only through the _BorderColor setter. InitializeComponent
        /// paints the outer panel black.
        /// </summary>
        private Color _oBorderColor = ColorTranslator.FromHtml("#cbcbc9");
        /// <summary>
        /// Border width in pixels, matching the outer panel's initial padding of 1.
        /// </summary>
        private int _nSize = 1;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components = null;
        public ewpanel ewPanelInterior;
        /// <summary>
        /// The outer panel's padding shows its back colour around the inner panel, and that visible
        /// rim is the border.
        /// </summary>
        public ewpanel ewPanelExterior;
        #endregion

        public ewPanelBorder()
        {
            InitializeComponent();
        }

        #region Propiedades

        /// <summary>
        /// Content serialization makes the designer write out the inner panel's properties and
        /// children rather than replace the panel object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ewpanel _Panel
        {
            get { return ewPanelInterior; }
            set
            {
                // The new panel is added directly to this control, not inside ewPanelExterior, and
                // it is docked to fill with no margin. It inherits this control's back colour.
                ewPanelInterior = value;
                this.Controls.Add(value);
                ewPanelInterior.Parent = this;
                ewPanelInterior.Margin = new Padding(0);
                ewPanelInterior.Dock = System.Windows.Forms.DockStyle.Fill;
                ewPanelInterior.BackColor = this.BackColor;
            }
        }

        /// <summary>
        /// Only the inner panel follows the back colour. The outer panel keeps the border colour.
        /// </summary>
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                ewPanelInterior.BackColor = value;
            }
        }

        /// <summary>
        /// The border colour is the outer panel's back colour.
        /// </summary>
        public Color _BorderColor
        {
            get { return _oBorderColor; }
            set
            {
                _oBorderColor = value;
                ewPanelExterior.BackColor = _oBorderColor;
            }
        }
        [System.ComponentModel.DefaultValue(1)]
        public int _BorderWith
        {
            get { return _nSize; }
            set
            {
                // Negative widths are ignored, but the padding is reapplied with the previous
                // width. For example, setting 3 and then -1 leaves 3 on every side.
                if (value >= 0)
                {
                    _nSize = value;
                }
                ewPanelExterior.Padding = new Padding(_nSize, _nSize, _nSize, _nSize);
            }
        }
        #endregion

        #region Diseñador

        /// <summary>
        /// Releases the designer container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer panel fills the control with 1-pixel padding, and the inner panel fills what
        /// remains. Both accept drops.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelExterior = new ewpanel();
            this.ewPanelInterior = new ewpanel();
            this.ewPanelExterior.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelExterior
            // 
            this.ewPanelExterior.BackColor = Color.Black;
            this.ewPanelExterior.Controls.Add(this.ewPanelInterior);
            this.ewPanelExterior.Dock = DockStyle.Fill;
            this.ewPanelExterior.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelExterior.Location = new Point(0, 0);
            this.ewPanelExterior.Margin = new Padding(0);
            this.ewPanelExterior.Name = "ewPanelExterior";
            this.ewPanelExterior.Padding = new Padding(1);
            this.ewPanelExterior.Size = new Size(337, 247);
            this.ewPanelExterior.TabIndex = 0;
            // 
            // ewPanelInterior
            // 
            this.ewPanelInterior.AllowDrop = true;
            this.ewPanelInterior.BackColor = SystemColors.Control;
            this.ewPanelInterior.Dock = DockStyle.Fill;
            this.ewPanelInterior.Font = new Font("Segoe UI", 9.5F);
            this.ewPanelInterior.Location = new Point(1, 1);
            this.ewPanelInterior.Margin = new Padding(0);
            this.ewPanelInterior.Name = "ewPanelInterior";
            this.ewPanelInterior.Size = new Size(335, 245);
            this.ewPanelInterior.TabIndex = 0;
            // 
            // ewPanelBorder
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelExterior);
            this.Font = new Font("Segoe UI", 9.5F);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "ewPanelBorder";
            this.Size = new Size(337, 247);
            this.ewPanelExterior.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Diseñador
    }
    /// <summary>
    /// A parent-control designer, so controls can be placed in the hosted panel at design time.
    /// </summary>
    public class ewPanelBorderDesigner : System.Windows.Forms.Design.ParentControlDesigner
    {
        #region Métodos
        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);

            if (Control is ewPanelBorder)
            {
                // Exposes the inner panel to the designer under the name "_Panel", so dropped
                // controls go into that panel.
                this.EnableDesignMode(((ewPanelBorder)Control)._Panel, "_Panel");
            }
        }
        #endregion
    }
}
