/*
 * Provides two controls, a toolbar button and an ordinary button, that open document management
 * for a bound object and show through their icon whether it already has documents. Each control
 * owns a DocumentosGestDoc helper and forwards the object set through _Documento to it. A click or
 * a file drop copies a description, taken from the host form's title, and any dropped file paths
 * into the helper, then calls _GestDoc_Click. Drops are deferred through a 100 ms timer so that
 * the helper runs after the drag event has returned. When the helper raises its refresh event, the
 * control asks it whether documents exist and swaps the icon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using gardenix.gestdoc.Negocio.Clases;
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.interficies;
using brinoria.images.Properties;
using brinoria.objetos;

namespace gardenix.gestdoc.Visual.UserControls
{
    /// <summary>
    /// Toolbar version of the document-management button; the host form is supplied from outside
    /// through _Form rather than looked up.
    /// </summary>
    public class ToolStripButtonMantegGestDoc : ToolStripButtonAddon, IObjetoDocumento
    {
        /// <summary>
        /// Created only at run time (not in design mode) and used for every query and action of
        /// this button.
        /// </summary>
        private DocumentosGestDoc _oDocumentosGestDoc;
        private object _oDocumento;
        private string _cDescripcionDocEnlace = string.Empty;
        private List<string> _lstFiles;
        private Timer _oTimerGestDoc;
        private System.Drawing.Color _oBackColor;

        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                // The helper is updated before the local field, so the helper always sees the
                // current bound object when it is next clicked or refreshed.
                _oDocumentosGestDoc._Documento = value;
                _oDocumento = value;
            }
        }

        private Form _oForm;
        public Form _Form {
            get{ return _oForm;}
            set{ _oForm = value;}
        }

        public ToolStripButtonMantegGestDoc()
            :
            base()
        {
            InitializeComponent();

            // Everything below, including the helper, the file list and the drag handlers, is set
            // up only outside the designer.
            if (!DesignMode)
            {
                this.Text = "Docs.";
                this.Name = "ToolStripButtonMantegGestDoc";
                this.ToolTipText = "Gestión documental";
                _oBackColor = this.ForeColor;

                this.Click += new EventHandler(ToolStripButtonMantegGestDoc_Click);
                this.Image = Resources.icon_books_16;
                this._oDocumentosGestDoc = new DocumentosGestDoc();
                // The helper calls back through this event, and the handler re-queries it and
                // updates the icon.
                this._oDocumentosGestDoc._BotonGestionDocumental_Refresh += new gardenix.gestdoc.Negocio.Clases.DocumentosGestDoc._BotonGestionDocumental_Handler(BotonGestionDocumental_Refresh);

                this._lstFiles = new List<string>();
                this.DragEnter += new DragEventHandler(ToolStripButtonMantegGestDoc_DragEnter);
                this.DragDrop += new DragEventHandler(ToolStripButtonMantegGestDoc_DragDrop);
                this.DragOver += new DragEventHandler(ToolStripButtonMantegGestDoc_DragOver);
                // Without AllowDrop the DragEnter, DragOver and DragDrop handlers above would
                // never be raised.
                this.AllowDrop = true;
            }
        }

        private void FindDescripcionDocEnlace()
        {
            // The description is taken once and then kept. If _Form is still null, it stays empty
            // and the lookup is tried again on the next click or drop.
            if (!string.IsNullOrWhiteSpace(_cDescripcionDocEnlace))
                return;

            if (this._Form != null)
            {
                  _cDescripcionDocEnlace = this._Form.Text;
            }
        }

        private void ToolStripButtonMantegGestDoc_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] lstFiles = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, false);
            // Only the first dropped path is checked. When it is an existing file, the whole array
            // is kept. When it is anything else, such as a folder, an error message is shown and
            // nothing is linked.
            if (lstFiles.Count() > 0)
            {
                if (System.IO.File.Exists(lstFiles[0]))
                {
                    _lstFiles = lstFiles.ToList();
                    // The link is not started inside the drop handler. The timer fires after the
                    // drag operation has returned to the message loop.
                    ConfigureTimer();
                }
                else
                {
                    FUNCTIONS._MessageBox("Sólo se pueden añadir documentos a la gestión documental.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void ToolStripButtonMantegGestDoc_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            DragEffect(e);
        }

        private void ToolStripButtonMantegGestDoc_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            DragEffect(e);
        }

        private void DragEffect(System.Windows.Forms.DragEventArgs e)
        {
            // Only file drops get the Link effect; any other data shows the no-drop cursor, and
            // its DragDrop is not raised.
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Link;
            } else {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
        }

        private void ConfigureTimer()
        {
            // A single timer is created lazily and reused for every later drop; re-enabling it
            // restarts the 100 ms wait.
            if (_oTimerGestDoc == null)
            {
                _oTimerGestDoc = new Timer();
                _oTimerGestDoc.Interval = 100;
                _oTimerGestDoc.Tick += new EventHandler(_oTimerGestDoc_Tick);                
            }

            _oTimerGestDoc.Enabled = true;
        }

        private void _oTimerGestDoc_Tick(object sender, EventArgs e)
        {
            // Disabled first so each drop runs the link exactly once. The list is cleared
            // afterwards, so a plain click later sees Count 0 and does not assign dropped files
            // again.
            _oTimerGestDoc.Enabled = false;
            EnlaceGestionDocumental();
            _lstFiles.Clear();
        }

        private void ToolStripButtonMantegGestDoc_Click(object sender, EventArgs e)
        {
            EnlaceGestionDocumental();
        }

        private void EnlaceGestionDocumental()
        {
            FindDescripcionDocEnlace();
            _oDocumentosGestDoc._DescripcionDocEnlace = _cDescripcionDocEnlace;
            // With an empty list (a normal click), _DocumentosEnlace is left untouched and only
            // the description is updated before _GestDoc_Click.
            if (_lstFiles.Count > 0)
            {
                _oDocumentosGestDoc._DocumentosEnlace = _lstFiles;
            }

            _oDocumentosGestDoc._GestDoc_Click();
        }

        private void BotonGestionDocumental_Refresh()
        {
            _DocumentosGestionDocumental();
        }

        public bool _DocumentosGestionDocumental()
        {
            // Returns whatever the helper reports and mirrors it in the icon: true shows
            // icon_books_documents_16, false shows icon_books_16.
            bool _bResultado = _oDocumentosGestDoc._DocumentosGestionDocumental();
            _ImageGestionDocumental(_bResultado);

            return _bResultado;
        }

        public void _ImageGestionDocumental(bool tlDocumentos)
        {
            if (tlDocumentos)
            {
                this.Image = Resources.icon_books_documents_16;
            }
            else
            {
                this.Image = Resources.icon_books_16;
            }            
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }


    /// <summary>
    /// Standalone button with the same click, drop and icon logic, plus a tooltip, optional
    /// 32-pixel icons, resizing support and its own lookup of the host form.
    /// </summary>
    public class ButtonDocumentoGestDoc : ewbutton, IObjetoResizable, IObjetoDocumento
    {
        public bool _Resizable
        {
            get { return _lResizable; }
            set { _lResizable = value; }
        }

        private bool _lResizable = true;
        private object _oDocumento;
        private DocumentosGestDoc _oDocumentosGestDoc;
        private ToolTip _oToolTip;
        private string _cDescripcionDocEnlace = string.Empty;
        private List<string> _lstFiles;
        private Timer _oTimerGestDoc;
        private bool _lIconLarge;
        /// <summary>
        /// Starts as null and is only ever assigned false, either after the first parent change
        /// onto a form or after the first query that finds documents.
        /// </summary>
        private Nullable<bool> _lFirstRefreshDocumento;
        /// <summary>
        /// Starts true. It becomes false once the host form turns out not to be frmAsientos, after
        /// which the description is no longer read.
        /// </summary>
        private bool llDescripcion = true;

        public object _Documento
        {
            get { return _oDocumento; }
            set 
            { 
                _oDocumentosGestDoc._Documento = value;
                _oDocumento = value;
            }
        }

        public ButtonDocumentoGestDoc():
            base()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// tlIconLarge selects the 32-pixel icons; the parameterless constructor uses the 16-pixel
        /// ones.
        /// </summary>
        public ButtonDocumentoGestDoc(bool tlIconLarge) :
            base()
        {
            ConstructorPrivado(tlIconLarge);
        }

        private void ConstructorPrivado(bool tlIconLarge = false)
        {
            InitializeComponent();

            if (!this.DesignMode)
            {
                this._oToolTip = new ToolTip();
                this._lstFiles = new List<string>();

                this.Text = "Docs.";
                this.Name = "ButtonDocumentoGestDoc";
                this._oToolTip.SetToolTip(this, "Gestión Documental");
                this.Click += new EventHandler(Button_Click);
                this._lIconLarge = tlIconLarge;
                // The first image is picked before the helper exists, so it is always the
                // empty-state icon until a refresh runs.
                AssignaImage();
                this._oDocumentosGestDoc = new DocumentosGestDoc();
                this._oDocumentosGestDoc._BotonGestionDocumental_Refresh += new DocumentosGestDoc._BotonGestionDocumental_Handler(BotonGestionDocumental_Refresh);

                this.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                this.ImageAlign = System.Drawing.ContentAlignment.TopCenter;

                this.SuscripcionEventos();

                this.AllowDrop = true;
            }
        }

        private void SuscripcionEventos()
        {
            this.DragEnter += new DragEventHandler(ButtonDocumentoGestDoc_DragEnter);
            this.ParentChanged += new EventHandler(ButtonDocumentoGestDoc_ParentChanged);
            this.DragDrop += new DragEventHandler(ButtonDocumentoGestDoc_DragDrop);
        }
        private void CancelarSuscripcionEventos()
        {
            this.DragEnter -= new DragEventHandler(ButtonDocumentoGestDoc_DragEnter);
            this.ParentChanged -= new EventHandler(ButtonDocumentoGestDoc_ParentChanged);
            this.DragDrop -= new DragEventHandler(ButtonDocumentoGestDoc_DragDrop);
        }

        private void ButtonDocumentoGestDoc_ParentChanged(object sender, EventArgs e)
        {
            // The button learns its form only once it is placed in a form's hierarchy, so the
            // first document query waits for a parent change that makes FindForm return a form.
            // Because the flag is never set true, every such parent change repeats the query.
            if (_lFirstRefreshDocumento == null || !Convert.ToBoolean(_lFirstRefreshDocumento))
                if (this.FindForm() != null)
                {
                    _lFirstRefreshDocumento = false;
                    _DocumentosGestionDocumental(false);
                }
        }

        private void AssignaImage(bool tlDocumentos = false)
        {
            // Picks one of four icons. For example, documents present with _lIconLarge true gives
            // icon_books_documents_32, while no documents with _lIconLarge false gives
            // icon_books_16.
            if (tlDocumentos)
            {
                if (_lIconLarge)
                {
                    this.Image = Resources.icon_books_documents_32;
                }
                else
                {
                    this.Image = Resources.icon_books_documents_16;
                }
            } else {
                if (_lIconLarge)
                {
                    this.Image = Resources.icon_books_32;
                }
                else
                {
                    this.Image = Resources.icon_books_16;
                }
            }
        }

        private void FindDescripcionDocEnlace()
        {
            if (!llDescripcion)
                return;

            Form oFormulario = this.FindForm();
            if (oFormulario != null)
            {
                // On an accounting entry form, the bound object is replaced by the form's _Asiento
                // through the _Documento setter, so the helper receives it as well. llDescripcion
                // stays true here, so this is redone on every click or drop.
                if (oFormulario is frmAsientos)
                {
                    _Documento = ((frmAsientos)this.FindForm())._Asiento;
                }
                else
                {
                    // On any other form, this is the last pass; later calls return early and keep
                    // the title captured below.
                    llDescripcion = false;
                }

                _cDescripcionDocEnlace = oFormulario.Text;
            }
        }

        private void ButtonDocumentoGestDoc_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] lstFiles = (string[])e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop, false);
            // Same rule as the toolbar button: only the first path is tested, and on success the
            // whole list is linked after the timer fires.
            if (lstFiles.Count() > 0)
            {
                if (System.IO.File.Exists(lstFiles[0]))
                {
                    _lstFiles = lstFiles.ToList();
                    ConfigureTimer();
                } else
                {
                    FUNCTIONS._MessageBox("Sólo se pueden añadir documentos a la gestión documental.", "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        private void ConfigureTimer()
        {
            if (_oTimerGestDoc == null)
            {
                _oTimerGestDoc = new Timer();
                _oTimerGestDoc.Interval = 100;
                _oTimerGestDoc.Tick += new EventHandler(_oTimerGestDoc_Tick);
            }

            _oTimerGestDoc.Enabled = true;
        }

        /// <summary>
        /// One-shot: the timer is stopped before linking, and the file list is emptied afterwards
        /// so the next click links no files.
        /// </summary>
        private void _oTimerGestDoc_Tick(object sender, EventArgs e)
        {
            _oTimerGestDoc.Enabled = false;
            EnlaceGestionDocumental();
            _lstFiles.Clear();
        }

        /// <summary>
        /// Only DragEnter is handled here, so the effect chosen on entry is kept for the rest of
        /// the drag.
        /// </summary>
        private void ButtonDocumentoGestDoc_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
            {
                e.Effect = System.Windows.Forms.DragDropEffects.Link;
            } else {
                e.Effect = System.Windows.Forms.DragDropEffects.None;
            }
        }

        private void Button_Click(object sender, System.EventArgs e) {
            EnlaceGestionDocumental();
        }

        private void EnlaceGestionDocumental()
        {
            this.FindDescripcionDocEnlace();
            _oDocumentosGestDoc._DescripcionDocEnlace = _cDescripcionDocEnlace;
            
            if (_lstFiles.Count > 0)
            {
                _oDocumentosGestDoc._DocumentosEnlace = _lstFiles;
            }

            _oDocumentosGestDoc._GestDoc_Click();
        }

        private void BotonGestionDocumental_Refresh()
        {
            _DocumentosGestionDocumental(false);
        }

        public bool _DocumentosGestionDocumental(bool tlDefaultImage = false)
        {
            bool _bResultado;

            // When true, the helper is not queried and the empty-state icon is shown with a false
            // result.
            if (tlDefaultImage)
            {
                _bResultado = false;
            } else { 
                _bResultado = _oDocumentosGestDoc._DocumentosGestionDocumental();
            }

            // A successful query marks the first refresh as done, so a null flag becomes false.
            if (_bResultado && _lFirstRefreshDocumento == null)
                _lFirstRefreshDocumento = false;

            AssignaImage(_bResultado);

            return _bResultado;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a new delegate for the same method and instance detaches the handler
                // added in SuscripcionEventos, because delegates compare equal by target and
                // method.
                this.CancelarSuscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
