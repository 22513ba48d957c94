using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Widgets;

namespace sage._50.Forms
{
    /// <summary>
    /// Elementos del escritorio (task 15877 Escritorios parametrizables): paso de la definición
    /// guardada (DefElementoDesktop) al widget y vuelta, selección, movimiento y orden de los
    /// contenedores, guardado del diseño en COMUNES!USRDESKTOP y exportación/importación del
    /// diseño en un fichero .odf (zip con el diseño en JSON y sus imágenes de UserGraf).
    /// </summary>
    public partial class frmPrincipal
    {
        private const string FICHERO_DESKTOP_ODF = "desktop.json";
        private const string CARPETA_IMAGENES_ODF = "UserGraf/";
        private const int PRIMER_ID_DESKTOP_USUARIO = 1000;

        /// <summary>
        /// Tamaño de cada elemento a la resolución de referencia, como _PointScaleX/_PointScaleY
        /// del contenedor para su posición: de ahí se vuelve a escalar al cambiar de tamaño la
        /// ventana.
        /// </summary>
        private readonly Dictionary<string, Size> _dictSizeScale = new Dictionary<string, Size>();

        private Timer _oTimerRefreshDesktop;

        #region Elemento <-> widget

        /// <summary>
        /// Widget que lleva un contenedor del escritorio (null si no es un contenedor).
        /// </summary>
        private Control GetWidgetUserControl(Control toUserControl)
        {
            return toUserControl is UserElementoDesktop ? ((UserElementoDesktop)toUserControl)._GetWidget() : null;
        }

        /// <summary>
        /// Contenedor del escritorio en que está el widget (o uno de sus controles).
        /// </summary>
        private UserElementoDesktop GetUserControlWidget(Control toWidget)
        {
            Control loControl = toWidget;
            while (loControl != null && !(loControl is UserElementoDesktop))
            {
                loControl = loControl.Parent;
            }
            return (UserElementoDesktop)loControl;
        }

        private bool IsUserElementoDesktop(Control toControl)
        {
            return toControl is UserElementoDesktop;
        }

        /// <summary>
        /// Un widget se puede redimensionar en la edición salvo que diga lo contrario.
        /// </summary>
        private bool IsUserElementoDesktopResizable(UserElementoDesktop toUserElementoDesktop)
        {
            Control loWidget = GetWidgetUserControl(toUserElementoDesktop);
            return !(loWidget is IElementoResizable) || ((IElementoResizable)loWidget)._Resizable;
        }

        /// <summary>
        /// Definición del elemento tal como está. Con tlScale se da la posición y el tamaño a la
        /// resolución de referencia (para escalarlos de nuevo); sin él, los actuales, que pasan a
        /// ser la referencia.
        /// </summary>
        private DefElementoDesktop SerializeElemento(UserElementoDesktop toUserElementoDesktop, bool tlScale)
        {
            Control loWidget = GetWidgetUserControl(toUserElementoDesktop);
            DefElementoDesktop loDef = ConvertToDefElementoDesktop(toUserElementoDesktop, loWidget);
            loDef._NombreID = toUserElementoDesktop.Name;
            loDef._AplicarEstilos = ((IElemento)loWidget)._AplicarEstilos;

            if (tlScale)
            {
                loDef._X = toUserElementoDesktop._PointScaleX;
                loDef._Y = toUserElementoDesktop._PointScaleY;
                Size loSize;
                if (_dictSizeScale.TryGetValue(toUserElementoDesktop.Name, out loSize))
                {
                    loDef._Ancho = loSize.Width;
                    loDef._Alto = loSize.Height;
                }
            }
            else
            {
                SetDefElementoSizeLocation(loDef, toUserElementoDesktop);
                _dictSizeScale[toUserElementoDesktop.Name] = new Size(Convert.ToInt32(toUserElementoDesktop.Width / _flScaleWidth), Convert.ToInt32(toUserElementoDesktop.Height / _flScaleHeight));
            }
            return loDef;
        }

        /// <summary>
        /// Pone en el widget y su contenedor los datos de la definición: posición, tamaño, anclaje,
        /// estilos y la configuración personalizada. Una definición guardada que se coloca por
        /// primera vez se escala antes a la ventana actual.
        /// </summary>
        private void DefElementoDesktopToWidget(DefElementoDesktop toDefElementoDesktop, Control toWidget, UserElementoDesktop toUserElementoDesktop)
        {
            IElemento loElemento = (IElemento)toWidget;
            bool lbGuardado = !string.IsNullOrWhiteSpace(toDefElementoDesktop._NombreID);

            if (lbGuardado && (toUserElementoDesktop.Parent == null || _lLoadDesktopAddon))
            {
                ScaleDefElementoDesktopLimits(toDefElementoDesktop);
            }
            if (!lbGuardado)
            {
                toDefElementoDesktop._NombreID = toUserElementoDesktop.Name;
            }
            else
            {
                loElemento._AplicarEstilos = toDefElementoDesktop._AplicarEstilos;
            }

            SetIElementoSizeLocation(toDefElementoDesktop, toWidget);
            if (toDefElementoDesktop._Ancho > 0 && toDefElementoDesktop._Alto > 0)
            {
                toWidget.Size = new Size(toDefElementoDesktop._Ancho, toDefElementoDesktop._Alto);
            }
            toUserElementoDesktop.Location = new Point(toDefElementoDesktop._X, toDefElementoDesktop._Y);
            toUserElementoDesktop._PointScaleX = toDefElementoDesktop._X;
            toUserElementoDesktop._PointScaleY = toDefElementoDesktop._Y;
            _dictSizeScale[toUserElementoDesktop.Name] = toWidget.Size;

            if (EsDefElementoWidgetOnBoardingDock(toDefElementoDesktop, toWidget))
            {
                ((IElementoDock)toWidget)._Dock = toDefElementoDesktop._Dock;
                toUserElementoDesktop.Dock = toDefElementoDesktop._Dock;
            }

            toUserElementoDesktop._Personalizado = toDefElementoDesktop._Personalizado ?? new Dictionary<string, string>();
            if (toUserElementoDesktop._Personalizado.Count > 0)
            {
                loElemento._Loading(toUserElementoDesktop._Personalizado);
            }
        }

        private void DeleteElementDictionary(UserElementoDesktop toUserElementoDesktop)
        {
            if (_dictElementos.ContainsKey(toUserElementoDesktop.Name))
            {
                _dictElementos.Remove(toUserElementoDesktop.Name);
            }
        }

        #endregion

        #region Eventos de los elementos

        /// <summary>
        /// Eventos del escritorio en edición: clic en el fondo (quita la selección), menú del
        /// fondo (pegar, propiedades), arrastrar widgets de la paleta y Escape para cancelar.
        /// </summary>
        private void LinkEvents()
        {
            ewpanelContenedorWidgets.MouseDown -= frmPrincipal_MouseDown;
            DragEnter -= frmPrincipal_DragEnter;
            DragDrop -= frmPrincipal_DragDrop;
            KeyPress -= frmPrincipal_Keypress;
            ewpanelContenedorWidgets.ContextMenuStrip = null;

            if (_lEdicion)
            {
                ewpanelContenedorWidgets.MouseDown += frmPrincipal_MouseDown;
                DragEnter += frmPrincipal_DragEnter;
                DragDrop += frmPrincipal_DragDrop;
                KeyPreview = true;
                KeyPress += frmPrincipal_Keypress;

                ContextMenuStrip loMenu = new ContextMenuStrip();
                ToolStripItem loPegar = loMenu.Items.Add("Pegar");
                loPegar.Click += (sender, e) => OpcionMenuForm(_eMenuDesktopForm.PegarControl);
                loMenu.Items.Add("Propiedades del diseño").Click += (sender, e) => OpcionMenuForm(_eMenuDesktopForm.Propiedades);
                loMenu.Opening += (sender, e) => loPegar.Enabled = _oDefElementoDesktop_Mover != null || _oDefElementoDesktop_Duplicar != null;
                ewpanelContenedorWidgets.ContextMenuStrip = loMenu;
            }
        }

        /// <summary>
        /// El contenedor y todo lo que lleva dentro avisan al formulario del ratón, para
        /// seleccionarlo, moverlo o abrir su menú.
        /// </summary>
        private void LinkEventsControl(UserElementoDesktop toUserElementoDesktop)
        {
            void Enlazar(Control toControl)
            {
                toControl.MouseDown += UserElementoDesktop_MouseDown;
                toControl.MouseMove += UserElementoDesktop_MouseMove;
                foreach (Control loHijo in toControl.Controls)
                {
                    Enlazar(loHijo);
                }
            }
            Enlazar(toUserElementoDesktop);
        }

        private void CancelEventsUserElementoDesktop(Control toControl)
        {
            toControl.MouseDown -= UserElementoDesktop_MouseDown;
            toControl.MouseMove -= UserElementoDesktop_MouseMove;
            foreach (Control loHijo in toControl.Controls)
            {
                CancelEventsUserElementoDesktop(loHijo);
            }
        }

        private void UserElementoDesktop_MouseDown(object sender, MouseEventArgs e)
        {
            UserElementoDesktop loUserElementoDesktop = GetUserControlWidget((Control)sender);
            if (loUserElementoDesktop != null)
            {
                Control_MouseDown(sender, e, loUserElementoDesktop);
            }
        }

        private void UserElementoDesktop_MouseMove(object sender, MouseEventArgs e)
        {
            UserElementoDesktop loUserElementoDesktop = GetUserControlWidget((Control)sender);
            if (loUserElementoDesktop != null)
            {
                Control_MouseMove(sender, e, loUserElementoDesktop);
            }
        }

        /// <summary>
        /// Guarda dónde se cogió el control principal (la paleta o un contenedor). En edición, el
        /// botón izquierdo selecciona el contenedor (con Ctrl se añade a la selección) y el
        /// derecho abre su menú.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e, Control toControlPrincipal)
        {
            _offsetMouse = toControlPrincipal.PointToClient(((Control)sender).PointToScreen(e.Location));

            UserElementoDesktop loUserElementoDesktop = toControlPrincipal as UserElementoDesktop;
            if (loUserElementoDesktop == null || !_lEdicion)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                btClick_Menu(loUserElementoDesktop);
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                foreach (Control loControl in _Lista_Controles_Seleccionados.Where(c => c != loUserElementoDesktop).ToList())
                {
                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(loControl);
                    _Lista_Controles_Seleccionados.Remove(loControl);
                }
            }
            if (!_Lista_Controles_Seleccionados.Contains(loUserElementoDesktop) && IsUserElementoDesktopResizable(loUserElementoDesktop))
            {
                _Lista_Controles_Seleccionados.Add(loUserElementoDesktop);
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(loUserElementoDesktop);
            }
            UserElementoDesktopBringToFront(loUserElementoDesktop);
        }

        /// <summary>
        /// Con el botón izquierdo pulsado se arrastra el control principal: en edición la paleta y
        /// los contenedores no anclados; fuera de ella sólo los widgets movibles.
        /// </summary>
        private void Control_MouseMove(object sender, MouseEventArgs e, Control toControlPrincipal)
        {
            if (e.Button != MouseButtons.Left || toControlPrincipal.Parent == null)
            {
                return;
            }

            Point loPunto = toControlPrincipal.Parent.PointToClient(Control.MousePosition);
            UserElementoDesktop loUserElementoDesktop = toControlPrincipal as UserElementoDesktop;
            if (loUserElementoDesktop == null)
            {
                if (_lEdicion)
                {
                    toControlPrincipal.Location = new Point(loPunto.X - _offsetMouse.X, loPunto.Y - _offsetMouse.Y);
                }
                return;
            }

            Control loWidget = GetWidgetUserControl(loUserElementoDesktop);
            bool lbMovable = loUserElementoDesktop._IElementoMovable && ((IElementoMovable)loWidget)._Movable;
            if ((!_lEdicion && !lbMovable) || loUserElementoDesktop.Dock != DockStyle.None)
            {
                return;
            }
            LocationControl(loUserElementoDesktop, loPunto.X, loPunto.Y, _offsetMouse.X, _offsetMouse.Y);
        }

        /// <summary>
        /// Coloca el control en (tnX - tnOffsetX, tnY - tnOffsetY) sin salir del área de diseño
        /// del escritorio (sus márgenes). Un contenedor guarda la nueva posición en su widget y
        /// como referencia para escalar, y lleva consigo su marco de selección.
        /// </summary>
        private void LocationControl(Control toControl, int tnX, int tnY, int tnOffsetX = 0, int tnOffsetY = 0)
        {
            Control loParent = toControl.Parent ?? ewpanelContenedorWidgets;
            int lnX = Math.Max(_FormularioDesktop._LeftDesign, Math.Min(tnX - tnOffsetX, loParent.ClientSize.Width - _FormularioDesktop._RightDesign - toControl.Width));
            int lnY = Math.Max(_FormularioDesktop._TopDesign, Math.Min(tnY - tnOffsetY, loParent.ClientSize.Height - _FormularioDesktop._BottomDesign - toControl.Height));

            if (toControl.Location.X != lnX || toControl.Location.Y != lnY)
            {
                toControl.Location = new Point(lnX, lnY);
            }

            UserElementoDesktop loUserElementoDesktop = toControl as UserElementoDesktop;
            if (loUserElementoDesktop == null)
            {
                return;
            }
            loUserElementoDesktop._PointScaleX = Convert.ToInt32(lnX / _flScaleWidth);
            loUserElementoDesktop._PointScaleY = Convert.ToInt32(lnY / _flScaleHeight);
            Control loWidget = GetWidgetUserControl(loUserElementoDesktop);
            if (loWidget is IElemento)
            {
                ((IElemento)loWidget)._X = lnX;
                ((IElemento)loWidget)._Y = lnY;
            }
            if (loUserElementoDesktop._Seleccionado && loUserElementoDesktop._PanelSelRef != null)
            {
                loUserElementoDesktop.Actualizar_Posicion_Rectangulos_Seleccion_Control();
                loUserElementoDesktop._PanelSelRef.Invalidate();
            }
        }

        /// <summary>
        /// El contenedor pasa al frente con su marco de selección justo detrás.
        /// </summary>
        private void UserElementoDesktopBringToFront(Control toControl)
        {
            UserElementoDesktop loUserElementoDesktop = toControl as UserElementoDesktop;
            if (loUserElementoDesktop != null && loUserElementoDesktop._PanelSelRef != null)
            {
                loUserElementoDesktop._PanelSelRef.BringToFront();
            }
            toControl.BringToFront();
        }

        /// <summary>
        /// Orden de profundidad del diseño: los elementos en el orden en que se guardaron (el
        /// primero al fondo), detrás la rejilla y la imagen de fondo, y la paleta delante.
        /// </summary>
        private void OrdenZControls()
        {
            foreach (string lcNombre in _dictElementos.Keys.ToList())
            {
                Control[] loControles = ewpanelContenedorWidgets.Controls.Find(lcNombre, false);
                if (loControles.Length > 0)
                {
                    UserElementoDesktopBringToFront(loControles[0]);
                }
            }
            if (_oShapeContainerGridDesign != null)
            {
                _oShapeContainerGridDesign.SendToBack();
            }
            _BackGroundToback();
            if (_oPanelWidgets != null)
            {
                _oPanelWidgets.BringToFront();
            }
        }

        #endregion

        #region Menú, borrado y guardado

        /// <summary>
        /// En edición, menú del elemento (propiedades, accesos, mover o duplicar en este diseño o
        /// en otro del usuario, eliminar); fuera de ella, sus propiedades.
        /// </summary>
        private void btClick_Menu(UserElementoDesktop toUserElementoDesktop)
        {
            if (!_lEdicion)
            {
                OpcionMenu(toUserElementoDesktop, _eMenuDesktop.Propiedades);
                return;
            }

            ContextMenuStrip loMenu = new ContextMenuStrip();
            loMenu.Items.Add("Propiedades").Click += (sender, e) => OpcionMenu(toUserElementoDesktop, _eMenuDesktop.Propiedades);
            loMenu.Items.Add("Accesos").Click += (sender, e) => OpcionMenu(toUserElementoDesktop, _eMenuDesktop.Accesos);

            ToolStripMenuItem loMover = new ToolStripMenuItem("Mover a");
            ToolStripMenuItem loDuplicar = new ToolStripMenuItem("Duplicar en");
            loMover.DropDownItems.Add("Este diseño").Click += (sender, e) => OpcionMenu(toUserElementoDesktop, _eMenuDesktop.Mover);
            loDuplicar.DropDownItems.Add("Este diseño").Click += (sender, e) => OpcionMenu(toUserElementoDesktop, _eMenuDesktop.Duplicar);
            foreach (System.Data.DataRow loRow in _oDesktop._LoadUsrDesktops(0).Rows)
            {
                int lnId = Convert.ToInt32(loRow["id"]);
                if (lnId == _nId)
                {
                    continue;
                }
                string lcNombre = Convert.ToString(loRow["nombre"]).Trim();
                loMover.DropDownItems.Add(lcNombre).Click += (sender, e) => OpcionMenu(toUserElementoDesktop, _eMenuDesktop.Mover, lnId);
                loDuplicar.DropDownItems.Add(lcNombre).Click += (sender, e) => OpcionMenu(toUserElementoDesktop, _eMenuDesktop.Duplicar, lnId);
            }
            loMenu.Items.Add(loMover);
            loMenu.Items.Add(loDuplicar);
            loMenu.Items.Add(new ToolStripSeparator());
            loMenu.Items.Add("Eliminar").Click += (sender, e) => _AccionControlador(AccionesControlador.Delete, GetWidgetUserControl(toUserElementoDesktop));
            loMenu.Show(Cursor.Position);
        }

        /// <summary>
        /// Borrado de un elemento pedido por el usuario: confirmado y aceptado por el widget, se
        /// quita del escritorio. Fuera de la edición el diseño se guarda en el momento.
        /// </summary>
        private void btClick_Delete(UserElementoDesktop toUserElementoDesktop, ref bool tlRetorna)
        {
            string lcNombre = Get_Descripcion(toUserElementoDesktop, "nombre");
            if (string.IsNullOrWhiteSpace(lcNombre))
            {
                lcNombre = toUserElementoDesktop.Name;
            }
            if (FUNCTIONS._MessageBox("¿Desea eliminar el elemento '" + lcNombre + "' del diseño del escritorio?", "Borrado de elementos del diseño", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No
                || !((IElemento)GetWidgetUserControl(toUserElementoDesktop))._Deleting())
            {
                tlRetorna = false;
                return;
            }

            DeleteWidget(toUserElementoDesktop);
            tlRetorna = _lEdicion || SaveDesktop(true, true);
        }

        /// <summary>
        /// Quita el elemento del escritorio: de la selección, del diseño y de la pantalla.
        /// </summary>
        private void DeleteWidget(UserElementoDesktop toUserElementoDesktop)
        {
            if (_Lista_Controles_Seleccionados.Contains(toUserElementoDesktop))
            {
                Control_Seleccionado(toUserElementoDesktop, "NO");
                _Lista_Controles_Seleccionados.Remove(toUserElementoDesktop);
            }
            DeleteElementDictionary(toUserElementoDesktop);
            _dictElementosNuevos.Remove(toUserElementoDesktop.Name);
            _dictSizeScale.Remove(toUserElementoDesktop.Name);
            CancelEventsUserElementoDesktop(toUserElementoDesktop);
            toUserElementoDesktop.Dispose();
        }

        /// <summary>
        /// Guarda el diseño en COMUNES!USRDESKTOP: los elementos (con tlDiccionario, tal como están
        /// en el diccionario; sin él, leídos de nuevo de la pantalla), con tlReordenarWidgets en
        /// su orden de profundidad (el del fondo primero), y las propiedades del escritorio. Un
        /// diseño nuevo se da de alta como diseño del usuario, con acceso. Sólo el usuario
        /// propietario modifica un diseño, y uno base no se modifica.
        /// </summary>
        private bool SaveDesktop(bool tlDiccionario, bool tlReordenarWidgets)
        {
            string lcTitulo = "Guardar diseño del escritorio de " + _cNameProd;
            if (_nId > 0 && !_oDesktop._EditDesktop)
            {
                if (_lEdicion)
                {
                    FUNCTIONS._MessageBox(_oDesktop._Base ? "No se permite modificar un diseño base." : "Únicamente puede modificar el diseño el usuario " + _oDesktop._Usuario.Trim() + ".", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            if (!tlDiccionario)
            {
                _dictElementos.Clear();
                foreach (UserElementoDesktop loUserElementoDesktop in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().ToList())
                {
                    _dictElementos[loUserElementoDesktop.Name] = SerializeElemento(loUserElementoDesktop, false);
                }
            }

            IEnumerable<KeyValuePair<string, DefElementoDesktop>> loElementos = _dictElementos;
            if (tlReordenarWidgets)
            {
                // El orden de profundidad es el índice en el contenedor (0 = delante): se guarda
                // primero el del fondo.
                loElementos = loElementos.OrderByDescending(ele =>
                {
                    Control loControl = ewpanelContenedorWidgets.Controls[ele.Key];
                    return loControl == null ? int.MaxValue : ewpanelContenedorWidgets.Controls.GetChildIndex(loControl);
                }).ToList();
            }
            List<DefElementoDesktop> loLista = loElementos
                .Where(ele => !(GetWidgetUserControl(ewpanelContenedorWidgets.Controls[ele.Key]) is IElementoSavable loSavable) || loSavable.Savable)
                .Select(ele => ele.Value)
                .ToList();

            JavaScriptSerializer loSerializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            string lcDesktop = loSerializer.Serialize(loLista);
            string lcDeskProp = loSerializer.Serialize(new FormularioDesktopSerialize
            {
                _ColorFondo = _FormularioDesktop._ColorFondo,
                _Imagen = _FormularioDesktop._Imagen,
                _Resolucion = _FormularioDesktop._Resolucion,
                _TopDesign = _FormularioDesktop._TopDesign,
                _BottomDesign = _FormularioDesktop._BottomDesign,
                _LeftDesign = _FormularioDesktop._LeftDesign,
                _RightDesign = _FormularioDesktop._RightDesign
            });

            string lcTabla = DB.SQLDatabase("COMUNES", "USRDESKTOP");
            string lcUsuario = UsuarioActual;
            bool llOk;
            if (_nId > 0)
            {
                llOk = DB.SQLExecParams("UPDATE " + lcTabla + " SET nombre = @nombre, desktop = @desktop, deskprop = @deskprop WHERE id = @id",
                    new List<DB.QueryParams>
                    {
                        new DB.QueryParams("@nombre", _oDesktop._Nombre.Trim(), System.Data.SqlDbType.VarChar),
                        new DB.QueryParams("@desktop", lcDesktop, System.Data.SqlDbType.VarChar),
                        new DB.QueryParams("@deskprop", lcDeskProp, System.Data.SqlDbType.VarChar),
                        new DB.QueryParams("@id", Convert.ToString(_nId), System.Data.SqlDbType.Int)
                    });
            }
            else
            {
                System.Data.DataTable ldtMax = new System.Data.DataTable();
                DB.SQLExec("SELECT ISNULL(MAX(id), 0) AS maxid FROM " + lcTabla, ref ldtMax);
                int lnNuevo = Math.Max(ldtMax.Rows.Count > 0 ? Convert.ToInt32(ldtMax.Rows[0]["maxid"]) : 0, PRIMER_ID_DESKTOP_USUARIO - 1) + 1;
                llOk = DB.SQLExecParams("INSERT INTO " + lcTabla + " (id, usuario, nombre, desktop, deskprop, guid_id) VALUES (@id, @usuario, @nombre, @desktop, @deskprop, '')",
                    new List<DB.QueryParams>
                    {
                        new DB.QueryParams("@id", Convert.ToString(lnNuevo), System.Data.SqlDbType.Int),
                        new DB.QueryParams("@usuario", lcUsuario, System.Data.SqlDbType.VarChar),
                        new DB.QueryParams("@nombre", _oDesktop._Nombre.Trim(), System.Data.SqlDbType.VarChar),
                        new DB.QueryParams("@desktop", lcDesktop, System.Data.SqlDbType.VarChar),
                        new DB.QueryParams("@deskprop", lcDeskProp, System.Data.SqlDbType.VarChar)
                    });
                if (llOk)
                {
                    new BussinessUsrDeskAcc()._Save(lcUsuario, lnNuevo);
                    _nId = lnNuevo;
                    _oDesktop._Id = lnNuevo;
                    _oDesktop._Usuario = lcUsuario;
                    _oDesktop._Base = false;
                    foreach (Control loSelector in GetWidgets(typeof(SelectorDesktop)))
                    {
                        ((SelectorDesktop)loSelector)._RefreshNombre(_nId);
                    }
                }
            }

            if (!llOk)
            {
                FUNCTIONS._MessageBox("Se ha producido un error al guardar el diseño del escritorio." + Environment.NewLine + Environment.NewLine + DB.Error_Message, lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            _cDesktop = lcDesktop;
            _cDeskProp = lcDeskProp;
            _dictElementosNuevos.Clear();
            return true;
        }

        #endregion

        #region Refresco e imagen del escritorio

        /// <summary>
        /// Refresco automático del escritorio: cada tanto como el menor intervalo de los widgets
        /// con refresco automático se refrescan (fuera de la edición); sin ninguno, se para.
        /// </summary>
        private void TimerRefreshDesktopFOX()
        {
            int lnIntervalo = ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>()
                .Select(ued => ued._GetWidget() as IElemento)
                .Where(ele => ele != null && ele._Refrescar && ele._Intervalo > 0)
                .Select(ele => ele._Intervalo)
                .DefaultIfEmpty(0)
                .Min();

            if (_oTimerRefreshDesktop == null)
            {
                _oTimerRefreshDesktop = new Timer(components);
                _oTimerRefreshDesktop.Tick += (sender, e) =>
                {
                    if (!_lEdicion && !_lClosingForm)
                    {
                        // The widgets with automatic refresh reload their data (_Refresh only repaints).
                        foreach (UserElementoDesktop ued in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().ToArray())
                            if (ued._GetWidget() is IElemento ele && ele._Refrescar)
                                ued._RefreshWidget(false);
                        RefreshWidgetsFox(false);
                    }
                };
            }
            _oTimerRefreshDesktop.Stop();
            if (lnIntervalo > 0)
            {
                _oTimerRefreshDesktop.Interval = lnIntervalo;
                _oTimerRefreshDesktop.Start();
            }
        }

        /// <summary>
        /// Miniatura del escritorio cargado (PNG en base 64) para los selectores de escritorios
        /// que tenga.
        /// </summary>
        private void CaptureDesktop()
        {
            List<Control> loSelectores = GetWidgets(typeof(SelectorDesktop));
            if (loSelectores.Count == 0 || _nId == 0 || !Visible || ewpanelContenedorWidgets.Width <= 0 || ewpanelContenedorWidgets.Height <= 0)
            {
                return;
            }

            try
            {
                string lcImagen;
                using (Bitmap loCaptura = new Bitmap(ewpanelContenedorWidgets.Width, ewpanelContenedorWidgets.Height))
                {
                    ewpanelContenedorWidgets.DrawToBitmap(loCaptura, new Rectangle(Point.Empty, loCaptura.Size));
                    int lnAncho = Math.Min(320, loCaptura.Width);
                    using (Bitmap loMiniatura = new Bitmap(loCaptura, lnAncho, Math.Max(1, loCaptura.Height * lnAncho / loCaptura.Width)))
                    using (MemoryStream loStream = new MemoryStream())
                    {
                        loMiniatura.Save(loStream, ImageFormat.Png);
                        lcImagen = Convert.ToBase64String(loStream.ToArray());
                    }
                }
                foreach (Control loSelector in loSelectores)
                {
                    ((SelectorDesktop)loSelector)._RefreshImage(_nId, lcImagen);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        #endregion

        #region Exportar / importar

        /// <summary>
        /// Exporta el diseño guardado a un fichero .odf: el diseño, sus propiedades, la versión
        /// del producto y las imágenes de UserGraf que usa (la de fondo y las de los widgets).
        /// </summary>
        private bool ExportDesktop()
        {
            string lcTitulo = "Exportar diseño del escritorio de " + _cNameProd;
            if (_lEdicion || _nId == 0)
            {
                FUNCTIONS._MessageBox("Para exportar un diseño es necesario guardar primero el diseño actual.", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string lcFichero;
            using (SaveFileDialog loDialogo = new SaveFileDialog { Title = lcTitulo, Filter = "Diseño del escritorio (*.odf)|*.odf", DefaultExt = "odf", FileName = _oDesktop._Nombre.Trim() })
            {
                if (loDialogo.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                lcFichero = loDialogo.FileName;
            }

            ImportExportDesktop loDatos = new ImportExportDesktop
            {
                _Nombre = _oDesktop._Nombre.Trim(),
                _Desktop = _cDesktop,
                _DeskProp = _cDeskProp,
                _Sabor = FUNCTIONS._ObtenerSabor()
            };
            if (!string.IsNullOrWhiteSpace(_FormularioDesktop._ImagenSinPath))
            {
                loDatos._Imagenes.Add(_FormularioDesktop._ImagenSinPath);
            }
            if (!string.IsNullOrWhiteSpace(_cDesktop))
            {
                foreach (DefElementoDesktop loDef in new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<List<DefElementoDesktop>>(_cDesktop))
                {
                    string lcImagen;
                    if (loDef._Personalizado != null && loDef._Personalizado.TryGetValue("imagesinpath", out lcImagen) && !string.IsNullOrWhiteSpace(lcImagen) && !loDatos._Imagenes.Contains(lcImagen))
                    {
                        loDatos._Imagenes.Add(lcImagen);
                    }
                }
            }

            try
            {
                EscribirDesktopExportado(lcFichero, loDatos, WidgetsFunctions._GetPathUserGraf());
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                FUNCTIONS._MessageBox("Se ha producido un error al exportar el diseño." + Environment.NewLine + Environment.NewLine + ex.Message, lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Importa un diseño exportado a .odf desde la misma versión del producto: sus imágenes
        /// pasan a UserGraf y, con el nombre que se confirme, queda como nuevo diseño del usuario.
        /// </summary>
        private bool ImportDesktop()
        {
            string lcTitulo = "Importar diseño del escritorio de " + _cNameProd;
            if (_lEdicion)
            {
                FUNCTIONS._MessageBox("Para importar un diseño es necesario guardar primero el diseño actual.", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string lcFichero;
            using (OpenFileDialog loDialogo = new OpenFileDialog { Title = lcTitulo, Filter = "Diseño del escritorio (*.odf)|*.odf" })
            {
                if (loDialogo.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                lcFichero = loDialogo.FileName;
            }

            ImportExportDesktop loDatos;
            try
            {
                loDatos = LeerDesktopExportado(lcFichero, WidgetsFunctions._GetPathUserGraf(), FUNCTIONS._ObtenerSabor());
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                FUNCTIONS._MessageBox("El fichero " + lcFichero + " no contiene un diseño del escritorio válido.", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (loDatos == null)
            {
                FUNCTIONS._MessageBox("El diseño se exportó desde otra versión de " + _cNameProd + " y no se puede importar en esta.", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (!NewDesktop(loDatos._Nombre, lcTitulo))
            {
                return false;
            }
            LoadDesktop(0, loDatos._Desktop, loDatos._DeskProp, eReuseDesktop.None);
            return SaveDesktop(false, true);
        }

        /// <summary>
        /// Fichero .odf: zip con el diseño en JSON (desktop.json) y las imágenes que existan en
        /// tcPathImagenes bajo UserGraf/.
        /// </summary>
        private static void EscribirDesktopExportado(string tcFichero, ImportExportDesktop toDatos, string tcPathImagenes)
        {
            if (File.Exists(tcFichero))
            {
                File.Delete(tcFichero);
            }
            using (ZipArchive loZip = ZipFile.Open(tcFichero, ZipArchiveMode.Create))
            {
                ZipArchiveEntry loEntrada = loZip.CreateEntry(FICHERO_DESKTOP_ODF);
                using (StreamWriter loWriter = new StreamWriter(loEntrada.Open(), Encoding.UTF8))
                {
                    loWriter.Write(new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(toDatos));
                }
                foreach (string lcImagen in toDatos._Imagenes)
                {
                    string lcRuta = Path.Combine(tcPathImagenes, lcImagen);
                    if (File.Exists(lcRuta))
                    {
                        loZip.CreateEntryFromFile(lcRuta, CARPETA_IMAGENES_ODF + lcImagen);
                    }
                }
            }
        }

        /// <summary>
        /// Lee un fichero .odf. Si es de otra versión del producto (tcSabor) devuelve null sin
        /// tocar nada; si no, deja sus imágenes en tcPathImagenes (las que ya hay con el mismo
        /// nombre se quedan) y devuelve el diseño.
        /// </summary>
        private static ImportExportDesktop LeerDesktopExportado(string tcFichero, string tcPathImagenes, string tcSabor)
        {
            using (ZipArchive loZip = ZipFile.OpenRead(tcFichero))
            {
                ZipArchiveEntry loEntrada = loZip.GetEntry(FICHERO_DESKTOP_ODF);
                if (loEntrada == null)
                {
                    throw new InvalidDataException("No se encuentra " + FICHERO_DESKTOP_ODF + " en " + tcFichero + ".");
                }
                ImportExportDesktop loDatos;
                using (StreamReader loReader = new StreamReader(loEntrada.Open(), Encoding.UTF8))
                {
                    loDatos = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<ImportExportDesktop>(loReader.ReadToEnd());
                }
                if (loDatos == null || string.IsNullOrWhiteSpace(loDatos._Nombre))
                {
                    throw new InvalidDataException("El fichero " + tcFichero + " no contiene un diseño.");
                }
                if (!string.Equals((loDatos._Sabor ?? "").Trim(), (tcSabor ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                foreach (string lcImagen in loDatos._Imagenes ?? new List<string>())
                {
                    ZipArchiveEntry loImagen = loZip.GetEntry(CARPETA_IMAGENES_ODF + lcImagen);
                    string lcDestino = Path.Combine(tcPathImagenes, Path.GetFileName(lcImagen));
                    if (loImagen != null && !File.Exists(lcDestino))
                    {
                        Directory.CreateDirectory(tcPathImagenes);
                        loImagen.ExtractToFile(lcDestino);
                    }
                }
                return loDatos;
            }
        }

        #endregion
    }
}
