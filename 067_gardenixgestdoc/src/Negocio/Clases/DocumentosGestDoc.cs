/*
 * Links a business document, held in the dynamic field _Documento, to a document-management store
 * and shows the files attached to it. On a click, Documentos decides from the document's type and
 * content whether it can be linked, derives library, folder and class names from its runtime type,
 * gets a link id and loads the attached files. When files come back they are listed in a context
 * menu at the cursor, followed by an entry that opens the management dialog; otherwise the dialog
 * opens straight away. Documentos must run before GestDocShow so that _oEnlace and _cValuekeys are
 * current, and closing the dialog raises the refresh event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using brinoria.formul;
using gardenix.gestdoc.Visual.UserControls;
using gardenix.gestdoc.Negocio.Interfices;

namespace gardenix.gestdoc.Negocio.Clases
{
    public class DocumentosGestDoc
    {
        /// <summary>
        /// One menu instance is reused; _GestDoc_Click clears it before rebuilding, so items never
        /// pile up across clicks.
        /// </summary>
        private brinoria.objetos.ewcontextmenustrip _ewcontextmenustrip;
        /// <summary>
        /// _cClase, _cLibreria and _cCarpeta are written only by LibreriaDocumento and read by
        /// IdEnlace; when no link resolves they keep their previous values.
        /// </summary>
        private string _cClase;
        private string _cLibreria;
        private string _cCarpeta;
        /// <summary>
        /// Reset on every Documentos call and set only when a link id above zero is found;
        /// GestDocShow hands link details to the dialog only when this is not blank.
        /// </summary>
        private string _cValuekeys = string.Empty;

        /// <summary>
        /// Result of the latest EnlaceGestionDocumental call, or null when the document cannot be
        /// linked.
        /// </summary>
        private brinoria.interficies.IGestionDocumental _oEnlace;

        protected internal string _DescripcionDocEnlace = string.Empty;
        /// <summary>
        /// While this list has entries, Documentos skips the file lookup and returns an empty
        /// table, so a click opens the dialog, which receives the list.
        /// </summary>
        protected internal List<string> _DocumentosEnlace = new List<string>();
        /// <summary>
        /// Declared dynamic, so members such as _Numero or _Lineas are resolved at runtime and a
        /// missing member throws instead of failing to compile.
        /// </summary>
        public dynamic _Documento;

        public string _Error_message;

        public delegate void _BotonGestionDocumental_Handler();
        public event _BotonGestionDocumental_Handler _BotonGestionDocumental_Refresh;

        private void BotonGestionDocumental_Refresh()
        {
            if (_BotonGestionDocumental_Refresh != null)
                _BotonGestionDocumental_Refresh();
        }

        public DocumentosGestDoc()
        {
            _ewcontextmenustrip = new brinoria.objetos.ewcontextmenustrip();
        }

        /// <summary>
        /// With at least one attached file the menu is shown at the cursor. An empty table, or a
        /// null one when the link has no keys or a blank key string, opens the dialog instead.
        /// </summary>
        protected internal void _GestDoc_Click()
        {
            if (_ewcontextmenustrip.Items.Count > 0)
                _ewcontextmenustrip.Items.Clear();

            DataTable ldtDocumentos = Documentos();
            if (ldtDocumentos != null && ldtDocumentos.Rows.Count > 0)
            {
                AddDocumentosMenuContextual(ldtDocumentos);
                _ewcontextmenustrip.Show(Cursor.Position.X, Cursor.Position.Y);
            }

            else
                GestDocShow();
        }

        /// <summary>
        /// Runs the same lookup as a click, so it also refreshes _oEnlace, _cValuekeys and the
        /// library, folder and class names as a side effect.
        /// </summary>
        protected internal bool _DocumentosGestionDocumental()
        {
            DataTable ldtDocumentos = Documentos();
            return (ldtDocumentos != null && ldtDocumentos.Rows.Count > 0);
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so _View(0) is called only for an id above zero; on
        /// failure the document's error text is copied for the caller.
        /// </summary>
        public bool ViewDocumento(int tnId)
        {
            IDocumento loDocumento = new Documento(tnId);
            bool llOk = (loDocumento._Id > 0 && loDocumento._View(0));
            if (!llOk)
                _Error_message = loDocumento._Error_message;

            return llOk;
        }

        /// <summary>
        /// Opens the document with _Show rather than _View; the mouse handler uses it for
        /// right-button clicks.
        /// </summary>
        private bool ShowDocumento(int tnId)
        {
            IDocumento loDocumento = new Documento(tnId);
            bool llOk = (loDocumento._Id > 0);
            if (llOk)
                loDocumento._Show();

            else
                _Error_message = loDocumento._Error_message;

            return llOk;
        }

        /// <summary>
        /// The dialog is modal, and the refresh event fires after it closes, whatever happened
        /// inside it.
        /// </summary>
        private void GestDocShow()
        {
            Visual.Forms.frmGestDoc lofrmGestionDocumental = new Visual.Forms.frmGestDoc();
            if (lofrmGestionDocumental != null)
            {
                if (_oEnlace != null && !string.IsNullOrWhiteSpace(_cValuekeys))
                {
                    lofrmGestionDocumental._DescripcionDocEnlace = _DescripcionDocEnlace;
                    lofrmGestionDocumental._Enlace = this._oEnlace;
                    lofrmGestionDocumental._DocumentosEnlace = _DocumentosEnlace;
                }

                lofrmGestionDocumental._ShowDialog();
                BotonGestionDocumental_Refresh();
            }
        }

        /// <summary>
        /// Linkable cases: Stock needs lines; Venta and Compra need a number and lines;
        /// FacturaCompra needs a number and a supplier; Asiento needs a number above zero and
        /// lines; Mante always qualifies; Otro and any unlisted type never do.
        /// </summary>
        private brinoria.interficies.IGestionDocumental EnlaceGestionDocumental()
        {
            if (_Documento == null)
                return null;

            brinoria.interficies.IGestionDocumental loEnlace = null;
            eTipoDocumentoGestDoc leTipoDocumento = FunctionsGestDoc._TipoDocumento(_Documento);
            bool llEnlace = false;
            switch (leTipoDocumento)
            {
                case eTipoDocumentoGestDoc.Stock:
                    llEnlace = EnlaceGestionDocumentalStocks();
                    break;
                case eTipoDocumentoGestDoc.Venta:
                case eTipoDocumentoGestDoc.Compra:
                    llEnlace = EnlaceGestionDocumentalVentasCompras();
                    break;
                case eTipoDocumentoGestDoc.FacturaCompra:
                    llEnlace = EnlaceGestionDocumentalFacturaCompra();
                    break;
                case eTipoDocumentoGestDoc.Asiento:
                    llEnlace = EnlaceGestionDocumentalAsientos();
                    break;
                case eTipoDocumentoGestDoc.Mante:
                    llEnlace = true;
                    break;
                case eTipoDocumentoGestDoc.Otro:
                    break;
            }

            if (llEnlace)
                loEnlace = (brinoria.interficies.IGestionDocumental)_Documento;

            // Library, folder and class names are refreshed only for a linkable document, because
            // IdEnlace depends on them.
            if (loEnlace != null)
                LibreriaDocumento();

            return loEnlace;
        }

        /// <summary>
        /// Library is the module file name without its extension and folder is the namespace minus
        /// that library prefix. Example: module "abc.dll" with namespace "abc.Ventas" gives library
        /// "abc" and folder "Ventas"; namespace "abc" gives an empty folder.
        /// </summary>
        private void LibreriaDocumento()
        {
            if (_Documento != null)
            {
                string tcCarpeta = string.Empty;
                Type toType = _Documento.GetType();

                _cLibreria = Convert.ToString(toType.Module);
                // Types loaded from this executable module are mapped by namespace prefix instead,
                // because the module name does not identify their library.
                if (_cLibreria == "sage.50.exe")
                    _cLibreria = Sage50Assembly(toType, Convert.ToString(toType.Namespace), ref tcCarpeta);

                else
                {
                    _cLibreria = System.IO.Path.GetFileNameWithoutExtension(_cLibreria);
                    tcCarpeta = toType.Namespace;
                    if (_cLibreria == tcCarpeta)
                        tcCarpeta = string.Empty;

                    else
                        tcCarpeta = tcCarpeta.Replace(_cLibreria + ".", "");
                }

                _cCarpeta = tcCarpeta;
                _cClase = toType.Name;
            }
        }

        /// <summary>
        /// The first entry in list order that the namespace starts with becomes the library. With
        /// no match, the namespace itself is returned and the folder is left as the caller passed
        /// it, which is empty.
        /// </summary>
        private static string Sage50Assembly(Type toType, string tcLibreria, ref string tcCarperta)
        {
            List<string> loLibrerias = new List<string>()
            {
                "brinoria.empresa","CallaBex.S50.Comunicados","CallaBex.S50.Fabricacion","CallaBex.S50.Fintech","CallaBex.S50.Modelos","CallaBex.S50.NuevoEjercicio"
                ,"CallaBex.S50.S50Update","brinoria.articulo","brinoria.botones","brinoria.cliente","brinoria.contabilidad","brinoria.docscompra","brinoria.docsven"
                ,"brinoria.docventatpv","brinoria.ewbase","brinoria.formul","brinoria.functions","brinoria.global","brinoria.graficas","brinoria.listados"
                ,"brinoria.lote","brinoria.o365","brinoria.objetos","brinoria.perfiles","brinoria.sepa"
                ,"brinoria.serie","velnetor","brinoria.tpv","brinoria.txtbox","brinoria.usuario"
            };

            string lcLibreria = tcLibreria;
            List<string> loLibreria = loLibrerias.AsEnumerable().Where(l => lcLibreria.StartsWith(l)).ToList();
            if (loLibreria != null && loLibreria.Count > 0)
            {
                lcLibreria = loLibreria.First();
                // Strips the library prefix plus its dot, so "velnetor.Movimientos" gives
                // folder "Movimientos". A namespace equal to the library gives an empty folder.
                if (tcLibreria.StartsWith(lcLibreria + "."))
                    tcCarperta = tcLibreria.Replace(lcLibreria + ".", "");

                else
                    tcCarperta = tcLibreria.Replace(lcLibreria, "");
            }

            // The class named empresa in brinoria.empresa is filed under library brinoria.ewbase,
            // with brinoria.empresa as its folder.
            if (lcLibreria == "brinoria.empresa" && Convert.ToString(toType.Name).ToLower() == "empresa")
            {
                lcLibreria = "brinoria.ewbase";
                tcCarperta = "brinoria.empresa";
            }

            return lcLibreria;
        }

        /// <summary>
        /// Stock documents link only once they have at least one line.
        /// </summary>
        private bool EnlaceGestionDocumentalStocks()
        {
            return (_Documento._DocumentLineas.Count > 0);
        }

        private bool EnlaceGestionDocumentalMantenimientos()
        {
            return true;
        }

        /// <summary>
        /// Purchase invoices need both a document number and a supplier on the header before they
        /// can link.
        /// </summary>
        private bool EnlaceGestionDocumentalFacturaCompra()
        {
            return (!string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor));
        }

        /// <summary>
        /// The number is kept dynamic so that the &gt; 0 comparison works for whatever numeric type
        /// the entry exposes.
        /// </summary>
        private bool EnlaceGestionDocumentalAsientos()
        {
            dynamic lnNumero = _Documento._Numero;
            return (lnNumero > 0 && _Documento._Lineas.Count > 0);
        }

        private bool EnlaceGestionDocumentalVentasCompras()
        {
            return (!string.IsNullOrWhiteSpace(_Documento._Numero) && _Documento._Lineas.Count > 0);
        }

        /// <summary>
        /// Returns an empty table when there is no document, no link, no link id above zero, or a
        /// preset _DocumentosEnlace list. Returns null when the link has no keys or its key values
        /// are blank. Otherwise it returns the lookup result.
        /// </summary>
        private DataTable Documentos()
        {
            DataTable ldtDocumentos = new DataTable();
            _oEnlace = EnlaceGestionDocumental();
            _cValuekeys = string.Empty;

            if (_Documento != null && _oEnlace != null)
            {
                // Keys are checked before building the value string, so a keyless link stops here
                // with null.
                if (_oEnlace._Keys.Count == 0)
                    return null;

                string lcValueKeys = FunctionsGestDoc._ValueKeys(_oEnlace);
                if (string.IsNullOrWhiteSpace(lcValueKeys))
                    return null;

                int lnEnlace = IdEnlace(_oEnlace);
                if (lnEnlace > 0)
                {
                    _cValuekeys = lcValueKeys;
                    if (_DocumentosEnlace.Count == 0)
                        ldtDocumentos = FunctionsGestDoc._DocumentosEnlace(_oEnlace, lnEnlace, lcValueKeys);
                }
            }

            return ldtDocumentos;
        }

        private int IdEnlace(brinoria.interficies.IGestionDocumental toEnlace)
        {
            return FunctionsGestDoc._Enlace(toEnlace, _cLibreria, _cClase, _cCarpeta);
        }

        /// <summary>
        /// Expects columns iconSmall (an Icon, possibly DBNull), titulo and iddoc. Each item's Name
        /// stores the file id, which the mouse handler parses back.
        /// </summary>
        private void AddDocumentosMenuContextual(DataTable tdtDocumentos)
        {
            Icon loImage;
            ToolStripItem[] loOpciones = new ToolStripItem[tdtDocumentos.Rows.Count];
            int lnAdd = 0;

            foreach (DataRow ldRow in tdtDocumentos.Rows)
            {
                loImage = null;
                // IsNull catches DBNull, which the != null test alone would not, so empty icon
                // cells leave the item without an image.
                if (ldRow["iconSmall"] != null && !ldRow.IsNull("iconSmall"))
                    loImage = (Icon)ldRow["iconSmall"];

                ToolStripItem lsBoton = new ToolStripMenuItem();
                lsBoton.Text = Convert.ToString(ldRow["titulo"]).Trim();
                lsBoton.Name = Convert.ToString(ldRow["iddoc"]);
                lsBoton.MouseDown += ToolStripButtonDocumento_MouseDown;
                if (loImage != null)
                    lsBoton.Image = loImage.ToBitmap();

                loOpciones[lnAdd] = lsBoton;

                lnAdd += 1;
            }

            _ewcontextmenustrip.Items.AddRange(loOpciones);
            // A separator and the management entry always follow the file items; the entry's Click
            // opens the dialog.
            _ewcontextmenustrip.Items.Add(new ToolStripSeparator());
            _ewcontextmenustrip.Items.Add("Gestión documental");
            _ewcontextmenustrip.Items[_ewcontextmenustrip.Items.Count - 1].Name = "gestdocumental";
            _ewcontextmenustrip.Items[_ewcontextmenustrip.Items.Count - 1].Click += ToolStripButtoNavigateGestDoc_Click;
        }

        private void ToolStripButtoNavigateGestDoc_Click(object sender, EventArgs e)
        {
            GestDocShow();
        }

        /// <summary>
        /// A right-button press shows the document and any other button views it. A Name that does
        /// not parse as an integer produces a warning, while an id of zero or less does nothing.
        /// </summary>
        private void ToolStripButtonDocumento_MouseDown(object sender, MouseEventArgs e)
        {
            bool llVerDocumento = false;
            int tnId = 0;
            string tcMessage = string.Empty;
            try
            {
                tnId = Convert.ToInt32(((ToolStripItem)sender).Name);

            }
            catch (Exception)
            {
                tcMessage = "Se ha producido un error al abrir al documento.";
            }


            if (tnId > 0 && string.IsNullOrWhiteSpace(tcMessage))
            {
                if (e.Button == MouseButtons.Right)
                    llVerDocumento = ShowDocumento(tnId);

                else
                    llVerDocumento = ViewDocumento(tnId);

                if (!llVerDocumento)
                    tcMessage = _Error_message;
            }

            if (!string.IsNullOrWhiteSpace(tcMessage))
                brinoria.functions.FUNCTIONS._MessageBox(tcMessage, "Gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public bool _DeleteDocumentos(brinoria.interficies.IGestionDocumental toDocumento)
        {
            return FunctionsGestDoc._DeleteDocumentos(toDocumento, "");
        }

        /// <summary>
        /// Searches the whole control tree of the document's form for the button named
        /// ButtonDocumentoGestDoc and has it re-check its files. All exceptions are swallowed, for
        /// example when the document has no _FormDocumento member or the control is of another
        /// type.
        /// </summary>
        public void _DocumentosGestionDocumental(brinoria.interficies.IGestionDocumental toDocumento)
        {
            _Documento = toDocumento;
            try
            {
                FormBase _FormFactura = ((dynamic)toDocumento)._FormDocumento;
                if (_FormFactura != null)
                {
                    Control[] control = _FormFactura.Controls.Find("ButtonDocumentoGestDoc", true);
                    if (control != null && control.Count() > 0)
                        ((ButtonDocumentoGestDoc)control[0])._DocumentosGestionDocumental(false);
                }
            }
            catch (Exception)
            {
                ;
            }
        }

        /// <summary>
        /// Same search as above, but it only enables the button found; any exception is ignored.
        /// </summary>
        public void _EnabledGestionDocumental(brinoria.interficies.IGestionDocumental toDocumento)
        {
            _Documento = toDocumento;
            try
            {
                FormBase _FormFactura = ((dynamic)toDocumento)._FormDocumento;
                if (_FormFactura != null)
                {
                    Control[] control = _FormFactura.Controls.Find("ButtonDocumentoGestDoc", true);
                    if (control != null && control.Count() > 0)
                        control[0].Enabled = true;
                }
            }
            catch (Exception)
            {
                ;
            }
        }
    }
}
