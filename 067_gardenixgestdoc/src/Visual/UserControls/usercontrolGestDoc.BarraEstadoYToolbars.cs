/*
 * Helpers shared by the document-management user control across its two list views, the folder
 * tree ("Documentos") and the search results ("Filtros"). They build parenthesised OR fragments
 * for the search SQL and post progress text to each view's status bar. They gate write operations
 * on documents and folders behind a fixed sequence of checks, each of which shows a message box
 * before refusing. They load and save each user's view style in the usercfg table and keep the
 * name-column widths of both list views in step on resize. They also wire toolbar and tab events,
 * so the setup methods are meant to run once, because each call adds another set of handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos.UserControls;
using System.Diagnostics;
using brinoria.objetos;
using brinoria.db;
using gardenix.gestdoc.Negocio.Clases;
using brinoria;
using brinoria.formul;

namespace gardenix.gestdoc.Visual.UserControls
{
    public partial class usercontrolGestDoc : UserControl
    {
        /// <summary>
        /// Función para concatenar los valores de las Propiedades y los valores seleccionados en el filtro,
        /// para seleccionar luego los valores de sus propiedades correspondientes en el query de datos
        /// </summary>
        /// <param name="toFiltroDocumentoPropiedades"></param>
        /// <returns></returns>
        private string ConcatenarValoresPropiedadOr(FiltroDocumentos toFiltroDocumentoPropiedades)
        {
            // An empty selection on the parameter short-circuits to an empty string; the loop
            // below reads the control's own filtrosGestdoc._PropiedadesSeleccionadas, not the
            // parameter.
            if (toFiltroDocumentoPropiedades._Seleccionados.Count == 0)
            {
                return "";
            }

            // lcOr starts empty and becomes " or" after the first pair, so the separator goes only
            // between terms, never before the first one.
            string lcIntro = string.Empty;
            string lcOr = string.Empty;

            foreach (var lListaPorpiedadesValor in filtrosGestdoc._PropiedadesSeleccionadas)
            {
                string lcPropiedad = lListaPorpiedadesValor.Key;

                // Each value of a property yields its own (propiedad AND valor) term; for example
                // a key "Color" with values "Red" and "Blue" gives two terms joined by or.
                foreach (var lcValor in lListaPorpiedadesValor.Value)
                {
                    lcIntro += lcOr + " (docprop.propiedad = " + DB.SQLString(lcPropiedad, 0, ' ', false) + " AND docprop.valor = " + DB.SQLString(lcValor, 0, ' ', false) + ") ";
                    lcOr = " or";
                }
            }

            // The whole disjunction is parenthesised only when something was built, so the caller
            // can AND it with other conditions without changing precedence; otherwise the empty
            // string is returned as is.
            if (!String.IsNullOrWhiteSpace(lcIntro) && filtrosGestdoc._PropiedadesSeleccionadas.Count > 0)
            {
                lcIntro = " (" + lcIntro + ") ";
            }

            return lcIntro;
        }

        /// <summary>
        /// Builds " (campo=v1 or  campo=v2 ) " from a list of values, each passed through
        /// DB.SQLString; an empty list yields an empty string so the caller can skip the condition.
        /// </summary>
        private string ConcatenarValoresOr(string tcCampo, List<string> toListaStrings)
        {
            string lcSentenciaQuery = "";
            if (toListaStrings.Count == 0)
            {
                return "";
            }

            foreach (string lcValor in toListaStrings)
            {
                // Every value is followed by " or ", so the last one leaves a dangling "or" that
                // is cut off below.
                lcSentenciaQuery += $" {tcCampo}={DB.SQLString(lcValor, 0, ' ', false)} or ";
            }

            // Trim removes the trailing space, which leaves the text ending exactly in "or"; this
            // is what lets the Substring below drop it by removing two characters.
            lcSentenciaQuery = lcSentenciaQuery.Trim();

            if (!String.IsNullOrWhiteSpace(lcSentenciaQuery))
            {
                // Example with campo "ext" and values a, b: the text ends in "ext=<a> or  ext=<b>
                // or", and cutting two characters leaves "ext=<a> or  ext=<b> ", which is then
                // wrapped in parentheses.
                lcSentenciaQuery = lcSentenciaQuery.Substring(0, lcSentenciaQuery.Length - 2);
                lcSentenciaQuery = " (" + lcSentenciaQuery + ") ";
            }

            return lcSentenciaQuery;
        }

        /// <summary>
        /// Called before opening or saving a document; it does work only for encrypted documents or
        /// ones above 10,000,000 bytes, where the operation may take noticeable time. The matching
        /// barraEstadoOperacionDocCarpAfter must run afterwards to restore the status text and the
        /// cursor.
        /// </summary>
        private void barraEstadoOperacionDocCarpBefore(TipoListView toTipoListView, Documento toDocumento,
                                                       OperacionDocCarp teOperacionDocCarp )
        {
            if (toDocumento._Encripta || toDocumento._Bytes > 10000000)
            {
                // Cursor de espera
                Cursor.Current = Cursors.WaitCursor;

                string lcMensaje = "";
                // Operations not listed here leave lcMensaje empty, so the status bar then shows
                // only the quoted document name followed by "...".
                switch (teOperacionDocCarp)
                {
                    case OperacionDocCarp.Abrir:
                        lcMensaje = (toDocumento._Encripta ? "Desencriptando y abriendo" : "Abriendo") +" documento";
                        break;
                    case OperacionDocCarp.GuardarCambios:
                        lcMensaje = (toDocumento._Encripta ? "Encriptando y guardando" : "Guardando") + " cambios del documento";
                        break;
                    case OperacionDocCarp.GuardarCopiaLocal:
                        lcMensaje = (toDocumento._Encripta ? "Desencriptando y guardando" : "Guardando") + " copia local del documento";
                        break;
                }

                barraEstadoEscribirTexto(toTipoListView, lcMensaje + $" '{toDocumento._Nombre.Trim()}' ...");

            }
        }

        /// <summary>
        /// Restores the status text only under the same encrypted-or-large condition used by the
        /// Before call, but it always resets the cursor, so calling it after a small file is
        /// harmless.
        /// </summary>
        private void barraEstadoOperacionDocCarpAfter(TipoListView toTipoListView, Documento toDocumento,
                                                      string tcTextoRestaura)
        {
            if (toDocumento._Encripta || toDocumento._Bytes > 10000000)
            {
                barraEstadoEscribirTexto(toTipoListView, tcTextoRestaura);
            }

            // Cursor normal
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Any value other than Filtros clears the documents bar; Refresh forces the label to
        /// repaint immediately, even while a long operation keeps the message loop busy.
        /// </summary>
        private void barraEstadoVaciar(TipoListView toTipoListView)
        {
            if (toTipoListView == TipoListView.Filtros)
            {
                ewTsLblEstadoFiltros.Text = "";
                ewstatusstripEstadoFiltros.Refresh();
            }
            else
            {
                ewTsLblEstadoDocs.Text = "";
                ewstatusstripEstadoDocs.Refresh();
            }            
        }

        /// <summary>
        /// The test is inverted compared with barraEstadoVaciar: here any value other than
        /// Documentos goes to the filters bar. Refresh repaints at once so the text is visible
        /// before blocking work starts.
        /// </summary>
        private void barraEstadoEscribirTexto(TipoListView toTipoListView, string tcTexto)
        {
            if (toTipoListView == TipoListView.Documentos)
            {
                ewTsLblEstadoDocs.Text = tcTexto;
                ewstatusstripEstadoDocs.Refresh();
            }
            else
            {
                ewTsLblEstadoFiltros.Text = tcTexto;
                ewstatusstripEstadoFiltros.Refresh();
            }
        }

        /// <summary>
        /// Gate for write operations on a document. The checks run in a fixed order: subscription,
        /// read-only screen, document lookup, optional editing-lock rules, then access level. The
        /// first one that fails shows its own message and returns false, so callers only need to
        /// test the result.
        /// </summary>
        private bool documentoOperacionesEscrituraPermitidas(int tnIdDocumento, bool tlExigirNadieEditando = false, 
                                                             bool tlExigirEditandoMismoUsuario = false)
        {
            // sólo si está suscrito
            if (_oGestDoc._BajaSuscripcion)
            {
                FUNCTIONS._MessageBox("No está al corriente de subscripción del addon de gestión documental." + System.Environment.NewLine +
                    System.Environment.NewLine + "Operación no permitida.",
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // Si el usuario tiene acceso a la pantalla con solo lectura                 
            if (this.accesoUserFormSoloLectura())
            {
                FUNCTIONS._MessageBox("El usuario activo '" + _cUsuarioActivo.Trim() + "' tiene acceso de solo lectura a la pantalla." +
                          System.Environment.NewLine + System.Environment.NewLine + "Operación no permitida.",
                          "Gestión documental",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error,
                          MessageBoxDefaultButton.Button1);
                return false;
            }

            // The document is reloaded by id here, so the lock and permission checks use its
            // current stored state rather than what the list view shows.
            Documento loDocumento = new Documento(tnIdDocumento);
            // An id of zero or less after loading is treated as "not found".
            if (loDocumento._Id <= 0)
            {
                FUNCTIONS._MessageBox("Error interno al identificar el documento activo. No se realizará la operación sobre el documento.",
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // Verificar que nadie esté editando el documento
            if (tlExigirNadieEditando && !String.IsNullOrWhiteSpace(loDocumento._UsuarioEdicion))
            {
                FUNCTIONS._MessageBox("El documento '" + loDocumento._Nombre.Trim() + " está siendo editado por el usuario '" + loDocumento._UsuarioEdicion.Trim() + "'."
                    +System.Environment.NewLine+ System.Environment.NewLine + "Operación no permitida en este momento.",
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // Verificar que el usuario esté editando el documento
            if (tlExigirEditandoMismoUsuario)
            {
                // With tlExigirEditandoMismoUsuario the document must be locked, and by the active
                // user, compared after trimming both names; an unlocked document fails as well.
                if (String.IsNullOrWhiteSpace(loDocumento._UsuarioEdicion) ||
                    (!String.IsNullOrWhiteSpace(loDocumento._UsuarioEdicion) && loDocumento._UsuarioEdicion.Trim() != _cUsuarioActivo.Trim()))
                {
                    FUNCTIONS._MessageBox("El documento '" + loDocumento._Nombre.Trim() + " no está siendo editado por el usuario activo '" + _cUsuarioActivo.Trim() + "'."
                        + System.Environment.NewLine + System.Environment.NewLine + "Operación no permitida.",
                        "Gestión documental",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            // Verificar que el usuario tiene permisos de escritura en el documento
            eTipoAcceso leTipoAcceso = loDocumento._AccesoUsuario(_cUsuarioActivo);
            // Only eTipoAcceso.Completo allows writing; every other access level is refused.
            if (leTipoAcceso != eTipoAcceso.Completo)
            {
                FUNCTIONS._MessageBox("No tiene permisos de escritura para realizar esta operación en el documento '" + loDocumento._Nombre.Trim() + "'.", 
                    "Gestión documental",
                      MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Devolverá true si el usuario está en la pantalla con acceso modo sólo lectura.
        /// En caso contrario devolverá false.
        /// </summary>
        /// <returns></returns>
        private bool accesoUserFormSoloLectura()
        {
            // Returns false when the control is not on a form, or when the parent form is not a
            // FormBase: the cast below then throws and the catch turns the exception into false.
            bool llRetorno = false;

            try
            {
                Form loParent = this.FindForm();
                if (loParent != null)
                {
                    // The cast goes through object, so a form that is not a FormBase fails at run
                    // time and is handled by the catch instead of failing to compile.
                    FormBase loForm = (FormBase)(object)loParent;
                    if (loForm._NivelAcceso == _TiposAccesosPantalla.SoloLectura)
                    {
                        llRetorno = true;
                    }
                }
            }
            catch
            {
                llRetorno = false;
            }

            return llRetorno;
        }


         /// <summary>
         /// Folder counterpart of documentoOperacionesEscrituraPermitidas, with the same
         /// subscription, read-only and access checks in the same order, but with no editing-lock
         /// rules; tlVerificarNodoRaiz also refuses the folder whose id is 1.
         /// </summary>
         private bool carpetaOperacionesEscrituraPermitidas(int tnIdCarpeta, bool tlVerificarNodoRaiz)
         {
            // sólo si está suscrito
            if (_oGestDoc._BajaSuscripcion)
            {
                FUNCTIONS._MessageBox("No está al corriente de subscripción del addon de gestión documental." + System.Environment.NewLine +
                    System.Environment.NewLine + "Operación no permitida.",
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // Si el usuario tiene acceso a la pantalla con solo lectura                 
            if (this.accesoUserFormSoloLectura())
            {
                FUNCTIONS._MessageBox("El usuario activo '" + _cUsuarioActivo.Trim() + "' tiene acceso de solo lectura a la pantalla." +
                          System.Environment.NewLine + System.Environment.NewLine + "Operación no permitida.",
                          "Gestión documental",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error,
                          MessageBoxDefaultButton.Button1);
                return false;
            }

            // The folder is loaded from its id, and an id of zero or less after loading means the
            // lookup failed.
            Carpeta loCarpeta = new Carpeta(tnIdCarpeta);
            if (loCarpeta._Id <= 0)
            {
                FUNCTIONS._MessageBox("Error interno al identificar la carpeta activa. No se realizará la operación.", 
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // Verificar que no sea el nodo raíz
            if (tlVerificarNodoRaiz && loCarpeta._Id == 1)
            {
                FUNCTIONS._MessageBox("No está permitido realizar esta operación en la carpeta raíz de la gestión documental.", 
                    "Gestión documental",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // Verificar que el usuario tiene permisos de escritura en la carpeta
            eTipoAcceso leTipoAcceso = loCarpeta._AccesoUsuario(_cUsuarioActivo);
            // As with documents, only full access lets the operation go ahead.
            if (leTipoAcceso != eTipoAcceso.Completo)
            {
                FUNCTIONS._MessageBox("No tiene permisos de escritura para realizar esta operación en la carpeta '" + loCarpeta._Nombre.Trim() + "'.",
                    "Gestión documental",
                      MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
         }

        /// <summary>
        /// Stretches colNombre to fill the list view's width left over by the other columns, minus
        /// 30 pixels. When tlActualizarSegundoListView is set, it applies the same pixel change to
        /// the other list view's width and its colNombre, so both views move together.
        /// </summary>
        private void vistaDetallesAnchoColumnaNombreAjustar(TipoListView toTipoListView, ewListView toListView, bool tlActualizarSegundoListView)
        {
            // si existe la columna
            if (toListView.Columns.ContainsKey("colNombre"))
            {
                int lnAncho = toListView.Width;
                // Example: a list 800 wide with two other columns of 200 and 150 leaves 450, so
                // colNombre becomes 420.
                foreach (ColumnHeader loColumna in toListView.Columns)
                {
                    if (loColumna.Name != "colNombre")
                    {
                        lnAncho -= loColumna.Width;
                    }
                }

                // When the other columns already overflow the control, a fallback of 150 is used,
                // giving a name column 120 wide.
                if (lnAncho < 0)
                {
                    lnAncho = 150;
                }

                int lnAntes = toListView.Columns["colNombre"].Width;
                toListView.Columns["colNombre"].Width = lnAncho - 30;
                
                // Actualizar listview workspace
                int lnDiferencia =  toListView.Columns["colNombre"].Width - lnAntes;

                if (tlActualizarSegundoListView)
                {
                    // The other list view is expected to have a column keyed "colNombre", because
                    // the indexer is used directly with no check.
                    switch(toTipoListView)
                    {
                        case TipoListView.Documentos:
                            ewListViewFiltros.Width += lnDiferencia;
                            ewListViewFiltros.Columns["colNombre"].Width += lnDiferencia;
                            break;
                        case TipoListView.Filtros:
                            ewListViewGestDoc.Width += lnDiferencia;
                            ewListViewGestDoc.Columns["colNombre"].Width += lnDiferencia;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the active user's stored style for the requested list from the usercfg table. It
        /// returns Detalles when the user has no row, or when the stored text does not parse as an
        /// EstiloVista name, for example an empty value.
        /// </summary>
        private EstiloVista obtenerEstiloVistaUser(TipoListView toTipoListView)
        {
            // Buscar config usuario
            DataTable lotabla = new DataTable();
            EstiloVista leRetorno = EstiloVista.Detalles;

            DB.SQLExec("Select vistadocs, vistafiltr from " + DB.SQLDatabase("gestdoc","usercfg") + " where usuario=" + DB.SQLString(_cUsuarioActivo, 0, ' ', false), ref lotabla, 0, false);
            if (lotabla.Rows.Count > 0)
            {
                string lcEstiloVista = "";
                if (toTipoListView == TipoListView.Documentos)
                {
                    lcEstiloVista = Convert.ToString(lotabla.Rows[0]["vistadocs"]);
                }
                else
                {
                    lcEstiloVista = Convert.ToString(lotabla.Rows[0]["vistafiltr"]);
                }

                try
                {
                    // The stored text must match an enum member name after trimming; anything else
                    // throws and falls back to Detalles.
                    leRetorno = (EstiloVista)Enum.Parse(typeof(EstiloVista), lcEstiloVista.Trim());
                }
                catch
                {
                    leRetorno = EstiloVista.Detalles;
                }
            }

            return leRetorno;
        }

        /// <summary>
        /// Saves the style for one list. The column is chosen by list type, and the select decides
        /// between updating the existing row and inserting a new one.
        /// </summary>
        private bool guardarEstiloVistaUser(TipoListView toTipoListView, EstiloVista toEstiloVista)
        {
            bool llretorno = false;
            DataTable lotabla = new DataTable();

            string lcNombreColumnaEstiloVista = toTipoListView == TipoListView.Documentos ? "vistadocs" : "vistafiltr";

            // Aun así guardamos en cfg user.
            DB.SQLExec("Select vistadocs, vistafiltr from " + DB.SQLDatabase("gestdoc", "usercfg") + " where usuario=" + DB.SQLString(_cUsuarioActivo, 0, ' ', false), ref lotabla, 0, false);
            if (lotabla.Rows.Count > 0)
            {
                // Updates only the column for this list, so the other list's saved style is left
                // as it was.
                DB.SQLExec("update " + DB.SQLDatabase("gestdoc", "usercfg") + " set " + lcNombreColumnaEstiloVista+ "='"+ 
                    toEstiloVista.ToString() + "' where usuario=" + DB.SQLString(_cUsuarioActivo, 0, ' ', false));
            }
            else
            {
                // A first-time user gets a new row with the same style written to both columns, so
                // the other list also starts with this style until it is changed.
                DB.SQLExec("insert into " + DB.SQLDatabase("gestdoc", "usercfg") + 
                            " (usuario, vistadocs, vistafiltr) values " +
                            "(" + DB.SQLString(_cUsuarioActivo, 0, ' ', false) + ", '" + toEstiloVista.ToString () + "', '" + toEstiloVista.ToString()+"')");
            }

            return llretorno;
        }

        /// <summary>
        /// Shows the bar and resets it to 0 with step 1. When maximo is 0 or negative, Maximum is
        /// set to 0; otherwise it is set to maximo itself.
        /// </summary>
        private void progressBarInicializar(ToolStripProgressBar toProgressBar, int maximo)
        {
            toProgressBar.Visible = true;
            toProgressBar.Minimum = 0;
            toProgressBar.Maximum = maximo - 1 < 0 ? 0 : maximo;
            toProgressBar.Value = 0;
            toProgressBar.Step = 1;
        }

        /// <summary>
        /// Expects a tag of the form "&lt;text&gt;|&lt;number&gt;", for example "x|42", which
        /// returns 42. It returns 0 when the tag does not split into exactly two parts, and
        /// Convert.ToInt32 throws if the second part is not an integer.
        /// </summary>
        private int idFromTag(object oTag)
        {
            string[] lcValores = Convert.ToString(oTag).Split('|');
            if (lcValores.GetLength(0) != 2) return 0;

            return Convert.ToInt32(lcValores[1]);
        }


        /// <summary>
        /// File.GetAttributes throws when the path does not exist, so callers should pass existing
        /// paths only.
        /// </summary>
        private bool esCarpeta(string tcCadenaCarpetaFichero)
        {
            return ((File.GetAttributes(tcCadenaCarpetaFichero) & FileAttributes.Directory) == FileAttributes.Directory);
        }

        private void abrirCarpetaFisicaNodoArbol()
        {
            // The selected node's FullPath, joined with the tree's path separator, is appended
            // directly to _RutaRaizDocumentos to form the disk path.
            string lcPathAbsoluto = ArbolGestDoc.SelectedNode.FullPath;

            FUNCTIONS._Grupo_Actual();
            lcPathAbsoluto = _RutaRaizDocumentos + lcPathAbsoluto;

            // Si el focus está en el listview y está seleccionada una carpeta en el listview
            if (ewListViewGestDoc.Focused && ewListViewGestDoc.SelectedItems.Count == 1 && 
                    tipoListViewItemActivo== TipoItemListView.Carpeta)
            {
                lcPathAbsoluto = lcPathAbsoluto + "\\"+ewListViewGestDoc.SelectedItems[0].Text;
            }

            // Process.Start with a folder path hands it to the shell, which opens it in a file
            // browser; a missing folder only shows a message.
            if (Directory.Exists(lcPathAbsoluto))
            {
                System.Diagnostics.Process.Start(lcPathAbsoluto);
            }
            else
            {
                FUNCTIONS._MessageBox("La ruta '" + lcPathAbsoluto + "' no existe.",
                                        "Gestión documental",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Opens the disk folder of the document that is active in the search-results list, taken
        /// from idListViewFiltrosItemActivo, using the document's _FullPath.
        /// </summary>
        private void abrirCarpetaFisicaDocumento()
        {
            Documento loDocumento = new Documento(idListViewFiltrosItemActivo);

            // When the load fails, the message includes the document's own _Error_message, and
            // nothing is opened.
            if (loDocumento._Id <= 0)    
            {
                FUNCTIONS._MessageBox("No se ha podido identificar el documento de ID "+ idListViewFiltrosItemActivo.ToString ()+ Environment.NewLine + Environment.NewLine +
                    loDocumento._Error_message,
                                       "Gestión documental",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error,
                                       MessageBoxDefaultButton.Button1);
                return;
            }

            string lcPathAbsoluto = loDocumento._FullPath.Trim();

            if (Directory.Exists(lcPathAbsoluto))
            {
                System.Diagnostics.Process.Start(lcPathAbsoluto);
            }
            else
            {
                FUNCTIONS._MessageBox("La ruta '" + lcPathAbsoluto + "' no existe.",
                                        "Gestión documental",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1);
            }
        }

        private bool hayEscanner()
        {
            bool llRetorno = false;

            try
            {
                llRetorno = false;                
            }
            catch (Exception)
            {
                llRetorno = false;
            }

            return llRetorno;
        }

        /// <summary>
        /// Clears the back/forward navigation history; an index of -1 means there is no current
        /// position, and the toolbar state is reset to match.
        /// </summary>
        private void listaNodosVisitadosVaciar()
        {
            lstNodosVisitados.Clear();
            _nIndiceNodosVisitados = -1;
            _ToolBarNavegacionEstado = EstadoToolBarNavegacion.Nada;
        }

        /// <summary>
        /// Subscribes the resize, search button and tab-change handlers; each call adds another
        /// subscription, so it must run only once per control.
        /// </summary>
        private void eventosUserControl()
        {
            this.Resize += new EventHandler (usercontrolGestDoc_Resize);
            ewbtBuscarDocs.Click += new EventHandler(ewbtBuscarDocs_Click);
            ewtcGestionDoc.Selected += new TabControlEventHandler(ewtcGestionDoc_Selected);
        }

        /// <summary>
        /// Reloads the Tags and Extension lists of the documents filter panel and the Propiedad
        /// list of the properties panel.
        /// </summary>
        public void _RefreshFiltros()
        {
            filtrosGestdoc._ObjetoPanelFiltroDocumentos._Refresh("Tags", true);
            filtrosGestdoc._ObjetoPanelFiltroDocumentos._Refresh("Extension", true);
            filtrosGestdoc._ObjetoPanelFiltroPropiedades._Refresh("Propiedad", true);
        }

        private void ewtcGestionDoc_Selected(object sender, TabControlEventArgs e)
        {
            // Opening the search tab (index 1) always refreshes the filter lists so they include
            // any tags, extensions or properties added since.
            if (e.TabPageIndex == 1)
            {
                this._RefreshFiltros();
            }

            // When hosted as a widget, the tab that was not shown at start gets its data loaded
            // only on the first switch; the flag then stops later switches from reloading either
            // page.
            if (_lEnWidget && !_lRefrescoOtraPagWidgetRealizado)
            {
                switch (e.TabPageIndex)
                {
                    case 0:
                            DataTable loTabla = this._ArbolInicialObtenerDatos();
                            this._ArbolInicialMostrarDatos(loTabla);
                        break;
                    case 1:
                        DataTable loTablaBusq = this._BusquedaObtenerDatos();
                        this._BusquedaMostrarDatos(loTablaBusq);
                        break;
                }

                _lRefrescoOtraPagWidgetRealizado = true;
            }
        }


        /// <summary>
        /// Only the list view on the visible tab is measured; the other list view follows through
        /// the difference applied inside vistaDetallesAnchoColumnaNombreAjustar.
        /// </summary>
        private void usercontrolGestDoc_Resize(object sender, EventArgs e)
        {
            if (ewtcGestionDoc.SelectedIndex == 0)
            {
                this.vistaDetallesAnchoColumnaNombreAjustar(TipoListView.Documentos,
                                                                this.ewListViewGestDoc,true);
            }
            else
            {
                this.vistaDetallesAnchoColumnaNombreAjustar(TipoListView.Filtros,
                                                                this.ewListViewFiltros,true);
            }
        }

        /// <summary>
        /// Función para obtener el nombre por el que ha de empezar la búsqueda para el nuevo nodo 
        /// Si existe el nombre "NuevaCarpeta" entonces comenzará por "NuevaCarpeta (1)"
        /// </summary>
        /// <param name="toNodo"></param>
        /// <returns></returns>
        private string ObtenerNombreNuevaSubCarpeta(TreeNode toNodo)
        {
            string lcNombreFijo = "NuevaCarpeta";
            string lcNombreAComprobar = "NuevaCarpeta";
            int lnContador = 0;
            bool lleFinal = false;
            
            // Each pass rescans every child, so the loop ends at the first numbered name that is
            // free.
            while (!lleFinal)
            {
                bool llExisteNodo = false;
                //comprobar que no existe el nuevo nodo dentro
                foreach (TreeNode loNodo in toNodo.Nodes)
                {
                    if (loNodo.Text.Trim().ToUpper() == lcNombreAComprobar.Trim().ToUpper())
                    {
                        llExisteNodo = true;
                        break;
                    }
                }

                if (!llExisteNodo) lleFinal = true;
                else
                {
                    //aun existe el nodo con el nombre que queremos darle así que acumulamos en el contador
                    lnContador++;
                    // actualizamos el nombre hasta comprobar que no exista
                    lcNombreAComprobar = lcNombreFijo + " (" + lnContador.ToString().Trim () + ")";
                }
            }
            return lcNombreAComprobar;
        }

        /// <summary>
        /// Sets up the documents toolbar and status bar. Every view button is routed to a shared
        /// handler that receives TipoListView.Documentos, so the same handlers serve both lists;
        /// because the subscriptions add up, this should run once.
        /// </summary>
        private void toolbarsConfigurarDocs()
        {
            // opciones vista
            ewTsVistaDetallesDocs.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            ewTsVistaDetallesDocs.ImageScaling = ToolStripItemImageScaling.SizeToFit;

            ewTsVistaIconosMuyGrandesDocs.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaIconosGrandesDocs.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaIconosMedianosDocs.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaIconosPequenosDocs.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaDetallesDocs.Image = brinoria.images.Properties.Resources.viewdetails16;
            ewTsVistaListaDocs.Image = brinoria.images.Properties.Resources.viewlist16;
            ewTsVistaMosaicoDocs.Image = brinoria.images.Properties.Resources.viewmosaico16;

            ewTsVistaIconosMedianosDocs.ToolTipText = "Vista de iconos medianos";
            ewTsVistaIconosGrandesDocs.ToolTipText = "Vista de iconos grandes";
            ewTsVistaIconosMuyGrandesDocs.ToolTipText = "Vista de iconos muy grandes";
            ewTsVistaIconosPequenosDocs.ToolTipText = "Vista de iconos pequeños";
            ewTsVistaDetallesDocs.ToolTipText = "Vista de detalles";
            ewTsVistaListaDocs.ToolTipText = "Vista de lista";
            ewTsVistaMosaicoDocs.ToolTipText = "Vista de mosaico";

            // The lambda adds the list type as a third argument, which the standard EventHandler
            // signature cannot carry.
            ewTsVistaDetallesDocs.Click += (sender, e) => ewTsVistaDetalles_Click(sender, e, TipoListView.Documentos);
            ewTsVistaMosaicoDocs.Click += (sender, e) => ewTsVistaMosaico_Click(sender, e, TipoListView.Documentos);
            ewTsVistaIconosPequenosDocs.Click += (sender, e) => ewTsVistaIconosPequeños_Click(sender, e, TipoListView.Documentos);
            ewTsVistaIconosMedianosDocs.Click += (sender, e) => ewTsVistaIconosMedianos_Click(sender, e, TipoListView.Documentos);
            ewTsVistaIconosGrandesDocs.Click += (sender, e) => ewTsVistaIconosGrandes_Click(sender, e, TipoListView.Documentos);
            ewTsVistaIconosMuyGrandesDocs.Click += (sender, e) => ewTsVistaIconosMuyGrandes_Click(sender, e, TipoListView.Documentos);
            ewTsVistaListaDocs.Click += (sender, e) => ewTsVistaLista_Click(sender, e, TipoListView.Documentos);

            ewTsAtras.Image = brinoria.images.Properties.Resources.arrow_left16;
            ewTsAtras.AutoToolTip = false;
            ewTsAdelante.Image = brinoria.images.Properties.Resources.arrow_right16;
            ewTsAdelante.AutoToolTip = false;

            ewTsAtras.Click += new EventHandler(ewTsAtras_Click);
            ewTsAdelante.Click += new EventHandler(ewTsAdelante_Click);

            // Both progress bars start hidden; progressBarInicializar makes a bar visible when
            // work begins.
            tsProgressBarDocs1.Visible = false;
            tsProgressBarDocs2.Visible = false;
       
            // Spring lets the label take the free width of the status strip, so long messages are
            // not cut early.
            ewTsLblEstadoDocs.Spring = true;
            ewTsLblEstadoDocs.TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Same setup as toolbarsConfigurarDocs for the search-results toolbar. The handlers
        /// receive TipoListView.Filtros, and there is a single progress bar.
        /// </summary>
        private void toolbarsConfigurarFiltros()
        {
            // opciones vista
            ewTsVistaDetallesFiltros.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            ewTsVistaDetallesFiltros.ImageScaling = ToolStripItemImageScaling.SizeToFit;

            ewTsVistaIconosMuyGrandesFiltros.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaIconosGrandesFiltros.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaIconosMedianosFiltros.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaIconosPequenosFiltros.Image = brinoria.images.Properties.Resources.viewimage16;
            ewTsVistaDetallesFiltros.Image = brinoria.images.Properties.Resources.viewdetails16;
            ewTsVistaListaFiltros.Image = brinoria.images.Properties.Resources.viewlist16;
            ewTsVistaMosaicoFiltros.Image = brinoria.images.Properties.Resources.viewmosaico16;

            ewTsVistaIconosMedianosFiltros.ToolTipText = "Vista de iconos medianos";
            ewTsVistaIconosGrandesFiltros.ToolTipText = "Vista de iconos grandes";
            ewTsVistaIconosMuyGrandesFiltros.ToolTipText = "Vista de iconos muy grandes";
            ewTsVistaIconosPequenosFiltros.ToolTipText = "Vista de iconos pequeños";
            ewTsVistaDetallesFiltros.ToolTipText = "Vista de detalles";
            ewTsVistaListaFiltros.ToolTipText = "Vista de lista";
            ewTsVistaMosaicoFiltros.ToolTipText = "Vista de mosaico";

            ewTsVistaDetallesFiltros.Click += (sender, e) => ewTsVistaDetalles_Click(sender, e, TipoListView.Filtros);
            ewTsVistaMosaicoFiltros.Click += (sender, e) => ewTsVistaMosaico_Click(sender, e, TipoListView.Filtros);
            ewTsVistaIconosPequenosFiltros.Click += (sender, e) => ewTsVistaIconosPequeños_Click(sender, e, TipoListView.Filtros);
            ewTsVistaIconosMedianosFiltros.Click += (sender, e) => ewTsVistaIconosMedianos_Click(sender, e, TipoListView.Filtros);
            ewTsVistaIconosGrandesFiltros.Click += (sender, e) => ewTsVistaIconosGrandes_Click(sender, e, TipoListView.Filtros);
            ewTsVistaIconosMuyGrandesFiltros.Click += (sender, e) => ewTsVistaIconosMuyGrandes_Click(sender, e, TipoListView.Filtros);
            ewTsVistaListaFiltros.Click += (sender, e) => ewTsVistaLista_Click(sender, e, TipoListView.Filtros);

            tsProgressBarFiltros.Visible = false;

            ewTsLblEstadoFiltros.Spring = true;
            ewTsLblEstadoFiltros.TextAlign = ContentAlignment.MiddleLeft;
        }

                /// <summary>
                /// Función para adaptar el formato del toolstrip al formato indicado el toolstrip afectado
                /// </summary>
                /// <param name="toToolStrip"></param>
                private void adaptarFormatoToolbarVista(ewtoolstrip toToolStrip, FormatoToolbarVista teformatoToolbarVista)
                {
                    // Applies the format to every item of the strip. Text hides the images;
                    // TextoImagen puts each image before its text. Any other value leaves the
                    // items unchanged.
                    switch (teformatoToolbarVista)
                    {
                        case FormatoToolbarVista.Texto:
                            foreach (ToolStripItem loItem in toToolStrip.Items)
                            {
                                loItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                            }
                            break;
                        case FormatoToolbarVista.TextoImagen:
                            foreach (ToolStripItem loItem in toToolStrip.Items)
                            {
                                loItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                loItem.ImageAlign = ContentAlignment.MiddleCenter;
                                loItem.TextImageRelation = TextImageRelation.ImageBeforeText;
                            }
                            break;
                    }
                }

       
        /// <summary>
        /// Releases the designer-created components before the base class disposes the control;
        /// this runs only on explicit disposal, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
