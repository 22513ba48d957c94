/*
 * Draws one row of a navigation tree for an INodo: a colored background, an icon, a description
 * label, an optional expand/collapse arrow, an action icon and a version badge. Construction
 * copies the node and settings into fields and then runs Configurar once to set up events, images,
 * colors and tooltips. Every user action is passed back through the _Click_Nodo event, tagged with
 * an eAccionNodo value. Whether a node has children decides the click behavior: rows with children
 * expand or collapse, and leaf rows run their action or show a context menu. Dispose detaches the
 * handlers and releases the node, the menu, the tooltip and the bitmaps.
 */
using CallaBex.Onboarding.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;
using static System.Convert;
using System.IO;
using Newtonsoft.Json;
using CallaBex.Onboarding.Clases;

namespace CallaBex.Onboarding.UserControls
{
   public class UserNodo : UserControl
   {
      Color _oColorDescripcionSeleccionado = Color.FromArgb(229, 234, 236);
      Color _oColorIconoSeleccionado = Color.FromArgb(229, 234, 236);
      Color _oColorPanel = Color.White;

      Color _oBackColor = Color.White;

      INodo _oNodo;
      string _cVersion = string.Empty, _cCompilacion = string.Empty;
      /// <summary>
      /// _lNodoSoporte starts as true here, but ConstructorUserNodo always overwrites it, and its
      /// own default is false, so the value depends on which constructor is used.
      /// </summary>
      bool _lShowHijos = true, _lShowImageAction = true, _lNodoSoporte = true;

      ToolTip _oTooltip;
      /// <summary>
      /// Set to true by ConfigurarNodosHijos only when children are shown and present;
      /// RefreshColores then gives the row the gray group color instead of the seen/unseen color.
      /// </summary>
      bool _lGrupoNodos = false;
      /// <summary>
      /// Flipped on every click of a row with children; it drives the arrow image, the tooltip text
      /// and the underline on the label.
      /// </summary>
      bool _lNodosExpandidos = false;
      bool _lSelected = false;
      bool _lVisto = false;
      ContextMenuStrip _oContextMenuStrip;
      System.Drawing.Bitmap _oImageWeb;
      System.Drawing.Bitmap _oImageVideo;
      System.Drawing.Bitmap _oImageForm;

      /// <summary>
      /// The handler may set tlOk to report success. EjecutarAccion starts it at false and marks
      /// the row as seen only if the handler sets it to true; the other callers start it at true
      /// and ignore it.
      /// </summary>
      public delegate void _Click_Nodo_Handler(eAccionNodo teAccionNodo, UserNodo toUserNodo, ref bool tlOk);
      public event _Click_Nodo_Handler _Click_Nodo;

      public INodo _Nodo => _oNodo;

      public bool _Selected
      {
         get
         {
            return _lSelected;
         }
         set
         {
            // Colors are refreshed only when the value actually changes, so assigning the same
            // value repeatedly does no work.
            if (_lSelected != value) {
               _lSelected = value;
               RefreshColores();
            }
         }
      }

      public bool _Visto
      {
         get
         {
            return _lVisto;
         }
         set
         {
            _lVisto = value;
            // For leaf nodes RefreshVisto replaces the value just assigned with
            // _oNodo._FechaVisto.HasValue, so the node's date, not the argument, decides the final
            // state.
            if (!NodosHijos()) {
               RefreshVisto();
            }
         }
      }

      public Color _ColorUserNodo
      {
         get
         {
            return _oColorPanel;
         }
         set
         {
            _oColorPanel = value;
            RefreshColores();
         }
      }

      public Color _BackColorUserNodo
      {
         get
         {
            return _oBackColor;
         }
         set
         {
            _oBackColor = value;
            RefreshColores();
         }
      }

      public Bitmap _ImageVideo
      {
         get
         {
            return _oImageVideo;
         }
         set
         {
            // Reassigning a bitmap after construction re-runs LoadImageAccion, so the visible
            // action icon follows the new image.
            _oImageVideo = value;
            LoadImageAccion();
         }
      }

      public Bitmap _ImageWeb
      {
         get
         {
            return _oImageWeb;
         }
         set
         {
            _oImageWeb = value;
            LoadImageAccion();
         }
      }

      public Bitmap _ImageForm
      {
         get
         {
            return _oImageForm;
         }
         set
         {
            _oImageForm = value;
            LoadImageAccion();
         }
      }

      public UserNodo(INodo toNodo, string tcVersion, string tcCompilacion, bool tlShowHijos = true, System.Drawing.Font toFontNodo = null)
      {
         ConstructorUserNodo(toNodo, tcVersion, tcCompilacion, tlShowHijos, toFontNodo);
      }

      public UserNodo(INodo toNodo, string tcVersion, string tcCompilacion, bool tlShowHijos = true, System.Drawing.Font toFontNodo = null, bool tlShowImageAction = true, bool tlNodoSoporte = true)
      {
         ConstructorUserNodo(toNodo, tcVersion, tcCompilacion, tlShowHijos, toFontNodo, tlShowImageAction, tlNodoSoporte);
      }

      public UserNodo(INodo toNodo, string tcVersion, string tcCompilacion, bool tlShowHijos = true, System.Drawing.Font toFontNodo = null, System.Drawing.Bitmap toResourceVideo = null, System.Drawing.Bitmap toResourceWeb = null, System.Drawing.Bitmap toResourceForm = null)
      {
         // Stores only the bitmap that matches the node's action type code (1, 2 or anything
         // else); the other two bitmap arguments are ignored. This runs before
         // ConstructorUserNodo, so LoadImageAccion can already see the custom image.
         switch (toNodo._Accion._Tipo) {
            case 1:
               if (toResourceVideo != null)
                  _oImageVideo = toResourceVideo;
               break;
            case 2:
               if (toResourceWeb != null)
                  _oImageWeb = toResourceWeb;
               break;
            default:
               if (toResourceForm != null)
                  _oImageForm = toResourceForm;
               break;
         }
         // tlShowImageAction and tlNodoSoporte are not passed, so this overload gets the defaults
         // true and false.
         ConstructorUserNodo(toNodo, tcVersion, tcCompilacion, tlShowHijos, toFontNodo);
      }

      private void ConstructorUserNodo(INodo toNodo, string tcVersion, string tcCompilacion, bool tlShowHijos = true, System.Drawing.Font toFontNodo = null, bool tlShowImageAction = true, bool tlNodoSoporte = false)
      {
         InitializeComponent();
         // In the designer no node is available, so all node-based setup is skipped and only the
         // designer layout is built.
         if (!this.DesignMode)
         {
            _oNodo = toNodo;
            _lShowHijos = tlShowHijos;
            _cVersion = tcVersion;
            _cCompilacion = tcCompilacion;
            if (toFontNodo != null)
            {
               // Only the size of the supplied font is used; the label keeps its own family and
               // always becomes Regular.
               if (toFontNodo.Size != labelDescripcion.Font.Size)
                  labelDescripcion.Font = new System.Drawing.Font(labelDescripcion.Font.FontFamily, toFontNodo.Size, FontStyle.Regular);
            }
            _lShowImageAction = tlShowImageAction;
            _lNodoSoporte = tlNodoSoporte;
            Configurar();
         }
      }

      #region Dispose
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      bool disposed = false;
      protected override void Dispose(bool disposing)
      {
         // The flag makes repeated Dispose calls do nothing after the first.
         if (disposed)
            return;

         if (disposing)
         {
            // Handlers are detached before the controls and images are released, so no mouse event
            // can reach a half-disposed row.
            CancelarSubscripcionEventos();
            _oContextMenuStrip?.Items.Clear();
            _oContextMenuStrip?.Dispose();
            // The row disposes the INodo it was given, so the caller must not use that node after
            // disposing the row.
            _oNodo?.Dispose();
            _oNodo = null;
            _oTooltip?.Dispose();
            _oTooltip = null;
            _oImageWeb?.Dispose();
            _oImageWeb = null;
            _oImageVideo?.Dispose();
            _oImageVideo = null;
            _oImageForm?.Dispose();
            _oImageForm = null;
            pictureBoxNodo?.Image?.Dispose();
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
         disposed = true;
      }

      #endregion

      #region Colores
      void RefreshColores()
      {
         // Picks the background: a support row always gets 242,245,246; a group row (not support)
         // keeps the light gray 230,235,237; a leaf row is white when seen and 242,245,246 when
         // not.
         Color lcColorGrisClaro = Color.FromArgb(230, 235, 237);

         Color lcColor = lcColorGrisClaro;
         if (_lNodoSoporte)
            lcColor = Color.FromArgb(242, 245, 246);
         else if (!_lGrupoNodos) {
            lcColor = _lVisto?Color.FromArgb(255, 255, 255):Color.FromArgb(242, 245, 246);
         }
          

         // The color is assigned only when it differs, which avoids repainting the table panel
         // when nothing changed.
         if (tableLayoutPanelNodo.BackColor != lcColor) {
            tableLayoutPanelNodo.BackColor = lcColor;
         }

      }

      #endregion  

      #region Eventos
      #region Subscripción / Cancelar Subscripción
      void ControlSubscripcionEventos(Control toControl, bool tlNodos)
      {
         toControl.MouseHover += Control_MouseHover;
         toControl.MouseLeave += Control_MouseLeave;
         // Rows with children get the expand/collapse handler and leaf rows get the action
         // handler; the two are never attached to the same control by this method.
         if (tlNodos)
         {
            toControl.MouseClick += ExpandirContraerNodos_MouseClick;
         }
         else
         {
            toControl.MouseClick += Control_MouseClick;
         }
      }

      void CancelarControlSubscripcionEventos(Control toControl)
      {
         // Both click handlers are removed because the caller does not know which one was
         // attached; removing one that was never added has no effect.
         toControl.MouseHover -= Control_MouseHover;
         toControl.MouseLeave -= Control_MouseLeave;
         toControl.MouseClick -= ExpandirContraerNodos_MouseClick;
         toControl.MouseClick -= Control_MouseClick;
      }
      #endregion

      #region ExpandirContraerNodos_MouseClick
      private void Control_MouseClick(object sender, MouseEventArgs e)
      {
         // A right click opens the context menu; any other button runs the node's action directly.
         if (e.Button == MouseButtons.Right)
         {
            PresentarOpciones();
            return;
         }
         else
            EjecutarAccion();
      }

      void EjecutarAccion()
      {
         // With no subscriber the click does nothing, and the row is not marked as seen.
         if (_Click_Nodo == null)
            return;

         string lcDocumento = _oNodo._Accion._Documento.TrimEnd();
         bool lOk = false;

         switch (_oNodo._Accion._Tipo)
         {
            // Video documents are normalized first so that the subscriber receives the embed form
            // of the address.
            case (int)eAccion.Video:
               {
                  RevisarVideoNodo();
                  _Click_Nodo(eAccionNodo.PlayVideo, this, ref lOk);
                  break;
               }

            case (int)eAccion.Web:
               {
                  _Click_Nodo(eAccionNodo.OpenURL, this, ref lOk);
                  break;
               }

            case (int)eAccion.Pantalla:
            default:
               {
                  _Click_Nodo(eAccionNodo.LoadForm, this, ref lOk);
                  break;
               }
         }


         // lOk stays false unless the subscriber sets it, so the seen color changes only after a
         // reported success.
         if (lOk)
            ColorVisto();

      }

      void RevisarVideoNodo()
      {
         // The rewrite, including the Trim, happens only when the document does not already
         // contain "embed", so running it more than once leaves the document unchanged.
         if (!_oNodo._Accion._Documento.Contains("embed"))
         {
            _oNodo._Accion._Documento = _oNodo._Accion._Documento.Trim().Replace(@"https://youtu.be/", @"https://www.youtube.com/embed/");
         }
      }

      void PresentarOpciones()
      {

         // The menu is created once and reused; later calls only empty it with ClearMenu(false),
         // so it is not disposed between uses.
         if (_oContextMenuStrip == null)
            _oContextMenuStrip = new ContextMenuStrip();
         else
            ClearMenu(false);

         // OpcionAccion must run first: it puts the action item at index 0, and the code below
         // names Items[1], which relies on the seen/unseen item being the second one added.
         OpcionAccion();
         // Only one of the two toggle items is shown, chosen from whether the node already has a
         // seen date.
         if (!_oNodo._FechaVisto.HasValue)
         {
            _oContextMenuStrip.Items.Add("Marcar contenido como visto");
            _oContextMenuStrip.Items[1].Name = "visto";
            _oContextMenuStrip.Items["visto"].Click += new EventHandler(OpcionMenu_Visto);
            _oContextMenuStrip.Items["visto"].Image = Properties.Resources.eye16x16;
         }
         else
         {
            _oContextMenuStrip.Items.Add("Desmarcar contenido como visto");
            _oContextMenuStrip.Items[1].Name = "novisto";
            _oContextMenuStrip.Items["novisto"].Click += new EventHandler(OpcionMenu_NoVisto);
            _oContextMenuStrip.Items["novisto"].Image = Properties.Resources.eye_disabled16x16;
         }

         // Cursor.Position is in screen coordinates, which matches the Show(x, y) overload used
         // here.
         _oContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
      }

      void OpcionAccion()
      {
         string lcOpcion;
         // The menu item uses the same image as the row's action icon, custom or default.
         System.Drawing.Image loImage = ImageAccion();
         switch (_oNodo._Accion._Tipo)
         {
            case (int)eAccion.Video:
               {
                  lcOpcion = "Ver vídeo";
                  break;
               }
            case (int)eAccion.Web:
               {
                  lcOpcion = "Abrir página web";
                  break;
               }
            default:
               {
                  lcOpcion = "Navegar a pantalla";
                  break;
               }
         }

         _oContextMenuStrip.Items.Add(lcOpcion);
         _oContextMenuStrip.Items[0].Name = "accion";
         _oContextMenuStrip.Items["accion"].Click += new EventHandler(OpcionMenu_Accion);
         _oContextMenuStrip.Items["accion"].Image = loImage;
      }

      void OpcionMenu_Accion(object sender, EventArgs e)
      {
         EjecutarAccion();
      }

      void OpcionMenu_Visto(object sender, EventArgs e)
      {
         NodoVisto(true);
      }

      void OpcionMenu_NoVisto(object sender, EventArgs e)
      {
         NodoNoVisto();
      }

      #endregion

      #endregion

      #region Metodos
      /// <summary>
      /// The order matters: _lVisto and _lGrupoNodos must be set (by the first line and by
      /// ConfigurarNodosHijos) before RefreshColores reads them, and LoadImages must run before
      /// Descripcion, which checks whether the version picture already has an image.
      /// </summary>
      void Configurar()
      {
         pictureBoxNodo.SuspendLayout();
         this.SuspendLayout();

         _lVisto = _oNodo._FechaVisto.HasValue;
         SubscripcionEventos();

        
         ColorNodo();
         ConfigurarNodosHijos();
         LoadImages();
         RefreshColores();

         Descripcion();

         pictureBoxNodo.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      void Descripcion()
      {
         // A new ToolTip is created on each call; Configurar calls this once per row.
         _oTooltip = new ToolTip();

         //Descripcion del nodo
         string lcTexto = _oNodo._Descripcion.TrimEnd();
         // The label always shows the plain description; only the tooltip text changes below.
         labelDescripcion.Text = lcTexto;

         try
         {
            if (!string.IsNullOrWhiteSpace(_cVersion) && !string.IsNullOrWhiteSpace(_oNodo._Version) && Convert.ToDouble(_cVersion) < Convert.ToDouble(_oNodo._Version))
            {
               lcTexto = lcTexto + "." + Environment.NewLine + "Disponible a partir del nivel de producto " + _oNodo._oVersion._Nombre.Trim() + ".";
            }
            else if (CompilacionVersion())
            {
               lcTexto = lcTexto + "." + Environment.NewLine + "Disponible a partir de la versión " + _oNodo._Compilacion.Trim() + Environment.NewLine + "Actualízate a la última versión para disponer de esta funcionalidad.";
            }
            else if (!string.IsNullOrWhiteSpace(_oNodo._ToolTipText))
            {
               // A custom tooltip text replaces the description only when neither version notice
               // applies.
               lcTexto = _oNodo._ToolTipText;
            }
         }
         catch (Exception)
         {
         }

         _oTooltip.SetToolTip(labelDescripcion, lcTexto);
         _oTooltip.SetToolTip(pictureBoxNodo, lcTexto);
         if (pictureBoxVersion.Image != null)
            _oTooltip.SetToolTip(pictureBoxVersion, lcTexto);

         ToolTipPlegarDesplegar();
      }

      void ToolTipPlegarDesplegar()
      {
         // The null check allows this to run before Descripcion has created the tooltip, as
         // happens when ConfigurarNodosHijos refreshes the arrow earlier in Configurar.
         _oTooltip?.SetToolTip(pictureBoxExpandirContraerNodos, _lNodosExpandidos ? "Plegar opciones" : "Desplegar opciones");
      }

      bool CompilacionVersion()
      {
         bool lOk = false;
         string lcMsg = string.Empty;

         try
         {
            // True only when the node's version is not above the current one and its build number
            // is higher. Example: current version 3 build 100 and node version 2 build 120 give
            // true, while node build 90 gives false. Any parse error leaves false.
            lOk =  (!string.IsNullOrWhiteSpace(_cVersion) 
               && Convert.ToDouble(_oNodo._Version) <= Convert.ToDouble(_cVersion));

            if (lOk)
            {
               lOk = (!string.IsNullOrWhiteSpace(_cCompilacion) && !string.IsNullOrWhiteSpace(_oNodo._Compilacion)
               && Convert.ToDouble(_oNodo._Compilacion) > Convert.ToDouble(_cCompilacion));
            }
         }
         catch (Exception)
         {
         }
         return lOk;
      }

      void SubscripcionEventos()
      {
         // The child check is done once here; the handler kind attached to every control depends
         // on it.
         bool lNodos = NodosHijos();

         ControlSubscripcionEventos(labelDescripcion, lNodos);
         ControlSubscripcionEventos(panelDescripcion, lNodos);
         ControlSubscripcionEventos(pictureBoxNodo, lNodos);
         ControlSubscripcionEventos(pictureBoxAccion, lNodos);
         ControlSubscripcionEventos(panelPictureBox, lNodos);
         ControlSubscripcionEventos(pictureBoxExpandirContraerNodos, lNodos);
      }

      void CancelarSubscripcionEventos()
      {
         CancelarControlSubscripcionEventos(labelDescripcion);
         CancelarControlSubscripcionEventos(panelDescripcion);
         CancelarControlSubscripcionEventos(pictureBoxNodo);
         CancelarControlSubscripcionEventos(pictureBoxAccion);
         CancelarControlSubscripcionEventos(panelPictureBox);
         CancelarControlSubscripcionEventos(pictureBoxExpandirContraerNodos);
      }

      bool NodosHijos()
      {
         // A null list and an empty list both count as having no children.
         return (_oNodo._Nodos != null && _oNodo._Nodos.Count > 0);
      }

      System.Drawing.Image ImageAccion()
      {
         System.Drawing.Image loImage;


         switch (_oNodo._Accion._Tipo)
         {
            case (int)eAccion.Video:
               {
                  // A bitmap supplied through the constructor or a property wins; otherwise the
                  // built-in 24x24 resource for the action type is used.
                  if (_oImageVideo != null)
                     loImage = _oImageVideo;
                  else
                     loImage = CallaBex.Onboarding.Properties.Resources.video24x24;
                  break;
               }

            case (int)eAccion.Web:
               {
                  if (_oImageWeb != null)
                     loImage = _oImageWeb;
                  else
                     loImage = CallaBex.Onboarding.Properties.Resources.web24x24;
                  break;
               }

            default:
               {
                  if (_oImageForm != null)
                     loImage = _oImageForm;
                  else
                     loImage = CallaBex.Onboarding.Properties.Resources.pantallas24x24;
                  break;
               }
         }

         return loImage;
      }

      private void LoadImageAccion()
      {
         // Rows with children never show an action icon, and neither do rows built with
         // tlShowImageAction false.
         if (_lShowImageAction && !NodosHijos())
         {
            pictureBoxAccion.Image = ImageAccion();
         }
      }

      void LoadImages()
      {

         LoadImageAccion();

         ImageNodo();
         ImageVersion();
      }

      void ImageVersion()
      {
         try
         {
            // A node that needs a higher version shows its own version icon decoded at 16 pixels;
            // otherwise a newer build shows the alert icon. Any exception leaves the version
            // picture as the designer set it, hidden.
            if (!string.IsNullOrWhiteSpace(_cVersion) && Convert.ToDouble(_cVersion) < Convert.ToDouble(_oNodo._Version))
            {
               System.Drawing.Image loImageVersion = ConvertBase64Image(_oNodo._oVersion._Icono, 16);
               if (loImageVersion != null)
               {
                  pictureBoxVersion.Visible = true;
                  pictureBoxVersion.Image = loImageVersion;
               }

            }
            else if (CompilacionVersion()) {
               pictureBoxVersion.Visible = true;
               pictureBoxVersion.Image = Properties.Resources.alert16x16;
            }
         }
         catch (Exception)
         {
         }
      }

      void ColorVisto()
      {
         // Rows with children have no seen state, so their color is left alone.
         if (NodosHijos())
            return;

         RefreshVisto();
      }

      void RefreshVisto()
      {
         // The flag is always re-read from the node's date, so the color reflects whatever
         // _FechaVisto holds after a handler has run.
         _lVisto = _oNodo._FechaVisto.HasValue;
         RefreshColores();
      }

      void ColorNodo()
      {
         // An empty color string keeps the current panel color; text that ColorTranslator cannot
         // parse falls back to white.
         if (!string.IsNullOrWhiteSpace(_oNodo._Color))
         {
            try
            {
               _oColorPanel = System.Drawing.ColorTranslator.FromHtml(_oNodo._Color);
            }
            catch
            {
               _oColorPanel = Color.White;
            }
         }
      }

      void ConfigurarNodosHijos()
      {
         // When children are hidden the arrow stays invisible and _lGrupoNodos stays false, even
         // for a node that has children.
         if (!_lShowHijos)
            return;

         if (_oNodo._Nodos != null && _oNodo._Nodos.Count > 0)
         {
            pictureBoxExpandirContraerNodos.Visible = true;
            pictureBoxExpandirContraerNodos.SizeMode = PictureBoxSizeMode.StretchImage;
            RefreshImageExpandirContraerNodo();
            _lGrupoNodos = true;
         }
         // Nodes with a positive _IdNodo get an 18-pixel left indent on the label.
         if (_oNodo._IdNodo > 0)
            labelDescripcion.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
      }

      void RefreshImageExpandirContraerNodo()
      {
         if (_lNodosExpandidos)
         {
            pictureBoxExpandirContraerNodos.Image = Properties.Resources.plegar_noticia20x20;
         }
         else
         {
            pictureBoxExpandirContraerNodos.Image = Properties.Resources.desplegar_noticia20x20;
         }
         // Keeps the arrow tooltip ("Plegar" when expanded, "Desplegar" when collapsed) in step
         // with the image.
         ToolTipPlegarDesplegar();

      }

      private void ExpandirContraerNodos_MouseClick(object sender, MouseEventArgs e)
      {
         // Without a subscriber nothing toggles, so the arrow and the subscriber never disagree
         // about the expanded state.
         if (_Click_Nodo != null)
         {
            bool lOk = true;

            _lNodosExpandidos = !_lNodosExpandidos;

            if (_lNodosExpandidos)
            {
               // A new Font is built from the current one, so the family and size are kept and
               // only the style changes to Underline, or back to Regular when collapsing.
               labelDescripcion.Font = new System.Drawing.Font(labelDescripcion.Font, FontStyle.Underline);

            }
            else if (labelDescripcion.Font.Underline)
            {
               labelDescripcion.Font = new System.Drawing.Font(labelDescripcion.Font, FontStyle.Regular);
            }

            RefreshImageExpandirContraerNodo();

            // lOk is passed but not read afterwards; the toggle has already happened whatever the
            // handler reports.
            _Click_Nodo(_lNodosExpandidos ? eAccionNodo.ExpandirNodo : eAccionNodo.ContraerNodo, this, ref lOk);
         }
      }

      /// <summary>
      /// Clearing the items also drops the Click handlers attached to them; with tlDispose false
      /// the strip itself stays usable for the next menu.
      /// </summary>
      void ClearMenu(bool tlDispose=true)
      {
         if (_oContextMenuStrip != null)
         {
            if (_oContextMenuStrip.Items.Count > 0)
               _oContextMenuStrip.Items.Clear();
            if (tlDispose)
               _oContextMenuStrip.Dispose();
         }
      }

      void NodoVisto(bool tlMenuVisto = false)
      {
         if (!NodosHijos())
         {
            if (tlMenuVisto)
            {

               // The event is raised only when the node is not already seen, so repeated requests
               // do not notify the subscriber twice.
               if (!_oNodo._FechaVisto.HasValue)
               {
                  bool lOk = true;
                  if (_Click_Nodo != null)
                     _Click_Nodo(eAccionNodo.NodoVisto, this, ref lOk);

               }
            }
            RefreshVisto();
         }
      }

      void NodoNoVisto()
      {
         if (!NodosHijos())
         {
            if (_Click_Nodo != null)
            {
               // Mirror of NodoVisto: the subscriber is told only when the node currently has a
               // seen date.
               if (_oNodo._FechaVisto.HasValue)
               {
                  bool lOk = true;
                  if (_Click_Nodo != null)
                     _Click_Nodo(eAccionNodo.NodoNoVisto, this, ref lOk);
               }
            }
            RefreshVisto();
         }
      } 

      void ImageNodo()
      {
         if (string.IsNullOrEmpty(_oNodo._Icono))
            return;

         // Node icons are normalized to 24 pixels to fit the 24x24 picture box; a bad base64
         // string yields null and the picture box keeps its image.
         System.Drawing.Image loImage = ConvertBase64Image(_oNodo._Icono,24);
         if (loImage != null)
         {
            pictureBoxNodo.Image = loImage;
         }
      }

      System.Drawing.Image ConvertBase64Image(string tcBaseImage64, int tnHeight)
      {
         System.Drawing.Image loImage = null;
         try
         {

            byte[] loImageBytes;
            // Invalid base64 or image data throws here and is swallowed, so the method returns
            // null for bad input.
            loImageBytes = Convert.FromBase64String(tcBaseImage64);

            using (var stream = new MemoryStream(loImageBytes, 0, loImageBytes.Length))
            {
               loImage = System.Drawing.Image.FromStream(stream, true);


               // Only the height is checked, but the resize makes the image square. Example: a
               // 32x32 icon with tnHeight 24 becomes 24x24, while a 48x24 image is returned
               // unchanged.
               if (loImage.Height != tnHeight)
               {
                  var newBitmap = new Bitmap(loImage, new Size(tnHeight, tnHeight));
                  loImage = newBitmap;
               }

            }

         }
         catch (Exception)
         {
         }

         return loImage;
      }

      private void Control_MouseLeave(object sender, EventArgs e)
      {
         // Together with the hover handler this shows a hand cursor over the clickable parts of
         // the row.
         this.Cursor = System.Windows.Forms.Cursors.Default;
      }

      private void Control_MouseHover(object sender, EventArgs e)
      {
         this.Cursor = System.Windows.Forms.Cursors.Hand;
      }
      #endregion

      #region Epígrafes
      #region InitializeComponent

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          this.tableLayoutPanelNodo = new System.Windows.Forms.TableLayoutPanel();
          this.panelDescripcion = new System.Windows.Forms.Panel();
          this.pictureBoxVersion = new System.Windows.Forms.PictureBox();
          this.pictureBoxAccion = new System.Windows.Forms.PictureBox();
          this.labelDescripcion = new System.Windows.Forms.Label();
          this.panelPictureBox = new System.Windows.Forms.Panel();
          this.pictureBoxExpandirContraerNodos = new System.Windows.Forms.PictureBox();
          this.panelColor = new System.Windows.Forms.Panel();
          this.pictureBoxNodo = new System.Windows.Forms.PictureBox();
          this.panelSeparador = new System.Windows.Forms.Panel();
          this.tableLayoutPanelNodo.SuspendLayout();
          this.panelDescripcion.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVersion)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAccion)).BeginInit();
          this.panelPictureBox.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandirContraerNodos)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNodo)).BeginInit();
          this.SuspendLayout();
          // 
          // tableLayoutPanelNodo
          // 
          this.tableLayoutPanelNodo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.tableLayoutPanelNodo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(246)))));
          this.tableLayoutPanelNodo.ColumnCount = 2;
          this.tableLayoutPanelNodo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
          this.tableLayoutPanelNodo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tableLayoutPanelNodo.Controls.Add(this.panelDescripcion, 1, 0);
          this.tableLayoutPanelNodo.Controls.Add(this.panelPictureBox, 0, 0);
          this.tableLayoutPanelNodo.Location = new System.Drawing.Point(0, 0);
          this.tableLayoutPanelNodo.Margin = new System.Windows.Forms.Padding(0);
          this.tableLayoutPanelNodo.Name = "tableLayoutPanelNodo";
          this.tableLayoutPanelNodo.RowCount = 1;
          this.tableLayoutPanelNodo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
          this.tableLayoutPanelNodo.Size = new System.Drawing.Size(200, 38);
          this.tableLayoutPanelNodo.TabIndex = 0;
          // 
          // panelDescripcion
          // 
          this.panelDescripcion.Controls.Add(this.pictureBoxVersion);
          this.panelDescripcion.Controls.Add(this.pictureBoxAccion);
          this.panelDescripcion.Controls.Add(this.labelDescripcion);
          this.panelDescripcion.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelDescripcion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.panelDescripcion.Location = new System.Drawing.Point(50, 0);
          this.panelDescripcion.Margin = new System.Windows.Forms.Padding(0);
          this.panelDescripcion.Name = "panelDescripcion";
          this.panelDescripcion.Size = new System.Drawing.Size(150, 38);
          this.panelDescripcion.TabIndex = 0;
          // 
          // pictureBoxVersion
          // 
          this.pictureBoxVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.pictureBoxVersion.Location = new System.Drawing.Point(104, 11);
          this.pictureBoxVersion.Margin = new System.Windows.Forms.Padding(0);
          this.pictureBoxVersion.Name = "pictureBoxVersion";
          this.pictureBoxVersion.Size = new System.Drawing.Size(16, 16);
          this.pictureBoxVersion.TabIndex = 5;
          this.pictureBoxVersion.TabStop = false;
          // 
          // pictureBoxAccion
          // 
          this.pictureBoxAccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.pictureBoxAccion.Location = new System.Drawing.Point(122, 7);
          this.pictureBoxAccion.Margin = new System.Windows.Forms.Padding(0);
          this.pictureBoxAccion.Name = "pictureBoxAccion";
          this.pictureBoxAccion.Size = new System.Drawing.Size(24, 24);
          this.pictureBoxAccion.TabIndex = 4;
          this.pictureBoxAccion.TabStop = false;
          // 
          // labelDescripcion
          // 
          this.labelDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.labelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
          this.labelDescripcion.Location = new System.Drawing.Point(3, 9);
          this.labelDescripcion.Name = "labelDescripcion";
          this.labelDescripcion.Size = new System.Drawing.Size(99, 19);
          this.labelDescripcion.TabIndex = 0;
          this.labelDescripcion.Text = "Descripción nodo";
          this.labelDescripcion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;    
          // 
          // panelPictureBox
          // 
          this.panelPictureBox.Controls.Add(this.pictureBoxExpandirContraerNodos);
          this.panelPictureBox.Controls.Add(this.panelColor);
          this.panelPictureBox.Controls.Add(this.pictureBoxNodo);
          this.panelPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panelPictureBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.panelPictureBox.Location = new System.Drawing.Point(0, 0);
          this.panelPictureBox.Margin = new System.Windows.Forms.Padding(0);
          this.panelPictureBox.Name = "panelPictureBox";
          this.panelPictureBox.Size = new System.Drawing.Size(50, 38);
          this.panelPictureBox.TabIndex = 1;
          // 
          // pictureBoxExpandirContraerNodos
          // 
          this.pictureBoxExpandirContraerNodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.pictureBoxExpandirContraerNodos.Location = new System.Drawing.Point(23, 8);
          this.pictureBoxExpandirContraerNodos.Margin = new System.Windows.Forms.Padding(0);
          this.pictureBoxExpandirContraerNodos.Name = "pictureBoxExpandirContraerNodos";
          this.pictureBoxExpandirContraerNodos.Size = new System.Drawing.Size(20, 20);
          this.pictureBoxExpandirContraerNodos.TabIndex = 2;
          this.pictureBoxExpandirContraerNodos.TabStop = false;
          this.pictureBoxExpandirContraerNodos.Visible = false;
          // 
          // panelColor
          // 
          this.panelColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
          this.panelColor.Location = new System.Drawing.Point(1, 0);
          this.panelColor.Margin = new System.Windows.Forms.Padding(0);
          this.panelColor.Name = "panelColor";
          this.panelColor.Size = new System.Drawing.Size(4, 38);
          this.panelColor.TabIndex = 1;
          this.panelColor.Visible = false;
          // 
          // pictureBoxNodo
          // 
          this.pictureBoxNodo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
          this.pictureBoxNodo.Location = new System.Drawing.Point(21, 6);
          this.pictureBoxNodo.Margin = new System.Windows.Forms.Padding(0);
          this.pictureBoxNodo.Name = "pictureBoxNodo";
          this.pictureBoxNodo.Size = new System.Drawing.Size(24, 24);
          this.pictureBoxNodo.TabIndex = 0;
          this.pictureBoxNodo.TabStop = false;
          // 
          // panelSeparador
          // 
          this.panelSeparador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.panelSeparador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(214)))), ((int)(((byte)(219)))));
          this.panelSeparador.Location = new System.Drawing.Point(1, 37);
          this.panelSeparador.Margin = new System.Windows.Forms.Padding(0);
          this.panelSeparador.Name = "panelSeparador";
          this.panelSeparador.Size = new System.Drawing.Size(200, 1);
          this.panelSeparador.TabIndex = 2;
          // 
          // UserNodo
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.panelSeparador);
          this.Controls.Add(this.tableLayoutPanelNodo);
          this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.Margin = new System.Windows.Forms.Padding(0);
          this.Name = "UserNodo";
          this.Size = new System.Drawing.Size(200, 38);
          this.tableLayoutPanelNodo.ResumeLayout(false);
          this.panelDescripcion.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVersion)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAccion)).EndInit();
          this.panelPictureBox.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExpandirContraerNodos)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNodo)).EndInit();
          this.ResumeLayout(false);

      }

      #endregion

      #region Control

      #region Variables

      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Two columns: a fixed 50-pixel column for the icon panel and a percentage column that fills
      /// the rest with the description panel.
      /// </summary>
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanelNodo;
      private System.Windows.Forms.Panel panelDescripcion;
      private System.Windows.Forms.Label labelDescripcion;
      private System.Windows.Forms.Panel panelPictureBox;
      private System.Windows.Forms.PictureBox pictureBoxNodo;
      private System.Windows.Forms.Panel panelSeparador;
      private System.Windows.Forms.Panel panelColor;
      /// <summary>
      /// Hidden by the designer; ConfigurarNodosHijos makes it visible only for nodes with children
      /// when children are shown.
      /// </summary>
      private System.Windows.Forms.PictureBox pictureBoxExpandirContraerNodos;
      private System.Windows.Forms.PictureBox pictureBoxAccion;
      /// <summary>
      /// Also hidden by the designer; ImageVersion shows it only when a version or build notice
      /// applies.
      /// </summary>
      private System.Windows.Forms.PictureBox pictureBoxVersion;
      #endregion
      #endregion
      #endregion
   }
}
