using System.Windows.Forms;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Generic;
using brinoria.formul.ButtonTittle;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.botones.UserControls;
using brinoria.usuario;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase.Clases;

namespace brinoria.formul
{
	public partial class FormBase : System.Windows.Forms.Form , brinoria.interficies.IFormBase
    {

        #region Propiedades, campos y colecciones.

        #region Propiedades, campos y colecciones.(Del Addons)

        // Campos del formulario origen para tratamiento en Addons
        public bool _SaveReuseFormSettings { get; set; } = true;
        private string _cPantalla = "";
        public Dictionary<string, object> _ValoresAccesoDirecto = new Dictionary<string, object>();

        private string _cSufijo = string.Empty;

        // Control de mostrar o no acronimo y sufijo en el titulo de la pantalla. true por defecto.
        private bool _bMostrarAcronimo = true;
        private bool _bMostrarSufijo = true;

        //Campo para permitir o no gestión de privilegios de la pantalla
        private bool _lGestionPermisos = true;

        // Control de lista de opciones entregadas para añadir al menu de opciones de Pantalla.
        private List<System.Windows.Forms.Control> lstOpcionesMenuAddon = new List<System.Windows.Forms.Control>();

        /// <summary>
        /// Contextmenú de opciones del botón de menú.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public brinoria.objetos.ewcontextmenustrip _MenuContext_Opciones = new objetos.ewcontextmenustrip();

        protected bool _CambiarFuente { get; set; } = true;

        private _TiposAccesosPantalla _nNivelAcceso = _TiposAccesosPantalla.Completo;

        protected List<string> _AddonsExtVisualCreacionAplazada = new List<string>();

        private bool _bAplicarEstilos = true;

        Color _eBackColor = SystemColors.Control;
        Color _eDefaultBackColor = SystemColors.Control;

        private Dictionary<string, object> ldicBotons = new Dictionary<string, object>();

        // Flag para mostrar menú de opciones de pantalla. Por defecto lo muestra.
        // Mostrará menu de opciones todas la pantallas que se abran mediante programa con el evento Show.
        private bool _bMenuOpcionesBoton = true;

        // Flag para mostrar el acceso directo a favertios en el menu de opciones de pantalla. Por defecto lo muestra.
        private bool _bMostrarAccesoFavoritos = true;

        // Flag para mostrar el acceso directo a crear un accesi directo en el menu de opciones de pantalla. Por defecto lo muestra.
        private bool _bMostrarCrearAccesoDirecto = true;

        // Flag para mostrar el acceso directo para la personalización de menús en el menú de opciones de pantalla. Por defecto lo muestra.
        private bool _bMostrarGestionAccesos = true;

        // Flag para mostrar la ayuda contextual tal como ahora.
        // El resto con el sistema de ayuda contextuales.
        private brinoria.@global.eAyudaContextual botonayuda = brinoria.@global.eAyudaContextual.No;

        // Flag para mostrar la ayuda de la pantalla al pulsar F1.
        private bool mostrarayudaf1 = true;

        #endregion

        #region Propiedades, campos y colecciones.(Desarrollo propio)
        private Dictionary<string, IDisposable> _dictBindForm = new Dictionary<string, IDisposable>();
        private Timer timer = new Timer();
        protected string _cConfigUserOptionsPantalla = "";
        protected List<brinoria.objetos.ToolStripMenuItemBase> _ToolStripMenuItemsBase = new List<objetos.ToolStripMenuItemBase>();

        // Campo para la activación del form
        private bool _lFormActivated = true;
        #endregion

        // Campo del titutlo del formulario
        private string _cTituloFormulario = "";

        #endregion

        public FormBase() : this(false)
        {
        }

        public FormBase(bool tlPrincipal = false)
        {
            InitializeComponent();

            // Event subscriptions are skipped in the designer. Executable-only subscriptions also
            // depend on EW_GLOBAL._EsEjecutable.
            if (!this.DesignMode)   // Validamos el seteo de las propiedades en tiempo de diseño para que no al abrir el Diseñador se desconfigure 
            {
                SuscripcionEventosVisuales();
                if (EW_GLOBAL._EsEjecutable)
                    SuscripcionEventosDeEjecutable();
            }
        }

        protected override void OnCreateControl()
        {
            // _AfterConstructorBase runs before the base creates the control. The saved user
            // settings are loaded afterwards, so they are applied over whatever the form set up
            // earlier.
            _AfterConstructorBase();
            base.OnCreateControl();
            LoadOpcionesGenerales();
            if (_OpcionesGenerales.Count > 0)
            {
                SetOpcionesGenerales();
            }
        }

        #region Métodos de FormBase.cs

        /// <summary>
        /// Mostrar menu de opciones del botón.
        /// </summary>
        private void _MostrarMenuOpcionesBoton()
        {
            // Si no está visible y no está impidido su presentación, no se hace nada.
            if (!_bMenuOpcionesBoton || this.FormBorderStyle == FormBorderStyle.None || this.IsDisposed || this.Disposing)
                return;

            // Si se trata de la "Gestión de Perfiles" y no es Sage50, no hay OPCIONES de Pantalla
            if (this is brinoria.perfiles.Forms.frmGestionPerfil && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
                return;


            if (this.FormBorderStyle != FormBorderStyle.None && !this.IsDisposed && !this.Disposing)
            {
                menu = ActiveMenu.GetInstance(this);

                bool lbOpciones = false;

                // Recorremos la muestra de opciones de pantalla
                foreach (ActiveButton item in menu.Items)
                {
                    if (item.Name == "MenuPantalla")
                    {
                        lbOpciones = true;
                        if (!_bMenuOpcionesBoton)
                            menu.Items.Remove(item);
                        break;
                    }
                }

                // Si no existe control Options/"MenuPantalla"...
                if (_bMenuOpcionesBoton && !lbOpciones && !EsPantalla0)
                {
                    var lbPanel = new ButtonTittle.ActiveButtonAyuda();

                    lbPanel.Name = "MenuPantalla";
                    lbPanel.Text = " ";
                    lbPanel.Image = brinoria.images.Properties.Resources.settings_16;
                    menu.ToolTip.SetToolTip(lbPanel, "Opciones de pantalla ...");
                    lbPanel.Click += new System.EventHandler(buttonMenu_Click);
                    menu.Items.Add(lbPanel);
                    lbPanel.ChangeColors();

                    var lbHelp = new ButtonTittle.ActiveButtonAyuda();

                    lbHelp.Name = "Help";
                    lbHelp.Text = " ";
                    lbHelp.Image = brinoria.images.Properties.Resources.help_black_16;
                    menu.ToolTip.SetToolTip(lbHelp, "Ayuda (F1)");
                    lbHelp.Click += new System.EventHandler(buttonHelp_Click);
                    menu.Items.Add(lbHelp);
                    lbHelp.ChangeColors();
                }

                lbOpciones = false;

                // Recorremos la muestra de ayuda contextual
                foreach (ActiveButton item in menu.Items)
                {
                    if (item.Name == "Ayuda")
                    {
                        lbOpciones = true;
                        if (botonayuda != brinoria.@global.eAyudaContextual.No)
                            menu.Items.Remove(item);
                        break;
                    }
                }

                // Si no existe control Options/"AyudaContextual"...
                if (botonayuda == brinoria.@global.eAyudaContextual.No && !lbOpciones && !EsPantalla0)
                {
                    var lbAyudaContextual = new ButtonTittle.ActiveButtonAyuda();

                    lbAyudaContextual.Name = "Ayuda";
                    lbAyudaContextual.Text = " ";
                    lbAyudaContextual.Image = brinoria.images.Properties.Resources.info_16;
                    menu.ToolTip.SetToolTip(lbAyudaContextual, "Panel de notificaciones");
                    lbAyudaContextual.Click += new System.EventHandler(ButtonAyuda_Click);
                    menu.Items.Add(lbAyudaContextual);
                    lbAyudaContextual.ChangeColors();
                }
            }
            else
            {
                if (menu != null)
                    menu.Items.Clear();
            }
        }


        private Color GetPixel(Point position)
        {
            // Reads the colour of one screen pixel by copying a 1x1 area from the screen into a
            // bitmap.
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(position, new Point(0, 0), new Size(1, 1));
                }
                return bmp.GetPixel(0, 0);
            }
        }

        #endregion

        #region Usado en Addons

        #region  Gestión de menú y botones de opciones...

        /// <summary>
        /// Captura evento de click en el botón de ayuda.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            _MostrarAyudaPantalla();
        }

        /// <summary>
        /// Captura evento de click en el botón de ayuda.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonAyuda_Click(object sender, System.EventArgs e)
        {
            _MostrarAyuda();
        }

        /// <summary>
        /// Metodo para mostrar ventana de ayuda contextual.
        /// </summary>
        public virtual void _MostrarAyuda()
        {
            MostrarAyuda(null);
        }

        /// <summary>
        /// Metodo para mostrar la configuración de usabilidad.
        /// </summary>
        public virtual void _MostrarCfgUsabilidad()
        {
            // Settings are reloaded after the configuration dialog closes, so changes made there
            // apply to this open screen straight away.
            MostrarCfgUsabilidad();
            LoadOpcionesGenerales();
            if (_OpcionesGenerales.Count > 0)
            {
                SetOpcionesGenerales();
            }
        }

        private void LoadOpcionesGenerales()
        {
            DataTable lDtOpciones = new DataTable();
            DB.SQLExec("SELECT * " +
                       "FROM " + DB.SQLDatabase("COMUNES", "USROPCPANT") +
                       " WHERE usuario = " + DB.SQLString(brinoria.usuario.Usuario._This._Codigo) + " AND pantalla = " + DB.SQLString(_cPantalla), ref lDtOpciones);

            // The list is cleared before reloading, so repeated calls do not duplicate entries.
            // With no rows it stays empty, and callers then skip SetOpcionesGenerales.
            _OpcionesGenerales.Clear();
            if (lDtOpciones != null && lDtOpciones.Rows.Count > 0)
            {
                foreach (var item in lDtOpciones.Rows)
                {
                    var opciones = new ewbase.Clases.UserGenerales((DataRow)item);
                    _OpcionesGenerales.Add(opciones);
                }
            }
        }

        private bool SaveOpcionesGenerales()
        {
            bool ok = true;
            string error = string.Empty;
            // Nothing is saved unless an override of GetOpcionesGenerales returns true; the base
            // version always returns false. Only the first element of _OpcionesGenerales is
            // serialized, so it must exist when the override returns true.
            if (GetOpcionesGenerales())
            {
                StringBuilder lcSQL = new StringBuilder();
                var cConfigNormals = _OpcionesGenerales[0].SerializeOpciones(_OpcionesGenerales[0]._Opciones);
                var lGruposEmpresaFiltrados = ObtenerGruposEmpresa();

                // This is an update-or-insert keyed on usuario and pantalla, so there is at most
                // one settings row per user and screen.
                lcSQL.Append($@"
                            IF EXISTS(SELECT * FROM COMUNES!USROPCPANT
                                      WHERE usuario = {DB.SQLString(brinoria.usuario.Usuario._This._Codigo)} AND pantalla = {DB.SQLString(_cPantalla)})
                                UPDATE COMUNES!USROPCPANT 
                                    SET opgenerado = {DB.SQLString(cConfigNormals)}, MODIFIED = GETDATE()
                                WHERE usuario = {DB.SQLString(brinoria.usuario.Usuario._This._Codigo)} AND pantalla = {DB.SQLString(_cPantalla)}
                            ELSE
                                INSERT INTO COMUNES!USROPCPANT 
                                    (usuario, pantalla, opgenerado, modified) 
                                VALUES({DB.SQLString(brinoria.usuario.Usuario._This._Codigo)}, {DB.SQLString(_cPantalla)}, {DB.SQLString(cConfigNormals)}, GETDATE())
                                ;");

            
                // The statement runs once per company group in the list, and every result is
                // checked. Errors from all groups are joined into a single message, and ok becomes
                // false if any group fails.
                var resultados = DB.SQLExec(lcSQL.ToString(), lGruposEmpresaFiltrados);

                //Evaluamos todas las empresas para lanzar mensaje de error controlado.
                foreach (DB.ResultadoSQLExec lResultado in resultados)
                {
                    if (!lResultado.Resultado)
                    {
                        ok = false;
                        error += lResultado.Error;

                    }
                }

                //Sólo mostramos error si lo hay.
                if (!String.IsNullOrWhiteSpace(error))
                {
                    //Lanzamos mensaje de error.
                    FUNCTIONS._MessageBox(error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return ok;
        }

        private List<string> ObtenerGruposEmpresa()
        {
            //Recuperar los grupos de empresas del usuario.
            string lcGrupoActual = "";
            string lcDatosGrupos = "";
            List<string> lGrupoEmpresa = new List<string>();

            GrupoempTools._Obtener_Numero_Grupos(out lcGrupoActual, out lcDatosGrupos, out lGrupoEmpresa);

            // A user with no _IdUsuario only gets the current group, so settings are saved there
            // alone. Other users get every group that _Obtener_Numero_Grupos returns.
            if (string.IsNullOrWhiteSpace(brinoria.usuario.Usuario._This._IdUsuario))
            {
                lGrupoEmpresa = lGrupoEmpresa.AsEnumerable().Where(grupo => grupo == lcGrupoActual).ToList();
            }

            return lGrupoEmpresa;
        }

        /// <summary>
        /// Captura de evento de click en boton menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMenu_Click(object sender, System.EventArgs e)
        {
            ActiveMenuImpl menu = ((ActiveButton)sender).Parent as ActiveMenuImpl;
            // The anchor is the bottom-right corner of the title-bar menu. The menu is shown with
            // direction Left, so it opens leftward from that corner.
            var p = new Point(menu.Location.X + menu.Size.Width, menu.Location.Y + menu.Size.Height);
            _MostrarOpcionesPantalla(p);
        }

        /// <summary>
        /// Método para mostrar el contexmenú de pantalla en un xy.
        /// </summary>
        /// <param name="toLocation"></param>
        public void _MostrarOpcionesPantalla(Point toLocation)
        {
            if (!_PresentarGestionAccesos())
            {
                // These two items are only ever hidden here and never shown again. Once hidden,
                // they stay hidden for the life of the form.
                contextMenuStripPantalla.Items["gestiónDeAccesosToolStripMenuItem"].Visible = false;
            }
            if (!_PresentarAccesoFavoritos())
            {
                contextMenuStripPantalla.Items["gestiónDeFavoritosToolStripMenuItem"].Visible = false;
            }
            contextMenuStripPantalla.Items["crearApunteCalendarioItem"].Visible = _PresentarApunteCalendario();
            contextMenuStripPantalla.Items["crearTareaProgramadaItem"].Visible = _PresentarTareaProgramada();
            contextMenuStripPantalla.Items["ayudaPantallaToolStripMenuItem"].Visible = false; //Ocultamos opcion hasta que se asigne la pantalla asociada.
            // Shown only while a debugger is attached.
            contextMenuStripPantalla.Items["ShowPropertiesToolStripMenuItem"].Visible = System.Diagnostics.Debugger.IsAttached;

            GetOpcionesHerramientas();
            contextMenuStripPantalla.Show(toLocation, ToolStripDropDownDirection.Left);

        }

        void GetOpcionesHerramientas()
        {
            // With no subscribers, no snapshot of the menu is built.
            if (_GetOpcionesHerramientas == null) return;

            List<ToolStripMenuItemBase> lstToolStripMenuItemsBase = new List<objetos.ToolStripMenuItemBase>();
            // Handlers receive copies holding only text, name and tooltip of the top-level items,
            // plus the real menu to add their own items to.
            contextMenuStripPantalla.Items.OfType<ToolStripMenuItem>().ToList().ForEach(item => lstToolStripMenuItemsBase.Add(new ToolStripMenuItemBase(item.Text, item.Name, item.ToolTipText)));
            GetOpcionesHerramientasInvoke(contextMenuStripPantalla, lstToolStripMenuItemsBase);
        }

        #endregion

        #region Control de datos

        private void DisposeBindFormClass()
        {
            if (_dictBindForm == null) return;

            if (_dictBindForm.Count > 0)
            {
                try//Como no se sabe que propiedad se creo , siempre estaran en un try para evitar bloqueos
                {
                    foreach (var lcKey in _dictBindForm)
                    {
                        IDisposable lcObject = lcKey.Value;
                        lcObject.Dispose();
                    }
                    _dictBindForm.Clear();
                }
                catch (Exception)
                {
                }
            }
            // After disposal the dictionary is set to null, so a second call returns at the first
            // check.
            _dictBindForm = null;
        }
        #endregion

        protected bool _PresentarGestionAccesos()
        {
            return _bMostrarGestionAccesos;
        }

        protected virtual bool _PresentarTareaProgramada()
        {
            return _bMostrarCrearTareaProgramada;
        }

        protected bool _PresentarAccesoFavoritos()
        {
            return _MostrarAccesoFavoritos;
        }

        /// <param name="tcPantalla"></param>
        /// <returns></returns>
        protected bool _StateServiceForm(string tcPantalla = "")
        {
            bool lResult = true;
            string error = string.Empty;
            //Comprobamos si la pantalla esta bloqueada por serie.
            string cPantMirar = (string.IsNullOrWhiteSpace(tcPantalla) ? _Pantalla : tcPantalla).ToUpper();
            List<string> lstExclusion = new List<string> { "CENTRO_USUARIOS" };

            if (!string.IsNullOrWhiteSpace(cPantMirar) && !lstExclusion.Contains(cPantMirar))
            {
                lResult = FUNCTIONS._StateServiceForm(cPantMirar, out error);
            }
            lstExclusion.Clear();
            lstExclusion = null;
            if (!lResult)
            {
                // The form is made fully transparent before Close, so it is not painted while it
                // closes. Callers must stop using the form when this returns false.
                this.Opacity = 0;
                this.Close();
            }
            return lResult;
        }

        /// <param name="loCtrl"></param>
        /// <returns></returns>
        private bool ControlReadOnly(Control loCtrl)
        {

            Type loType = loCtrl.GetType();

            //Lista de controles que se excluyen del recorrido dentro de los controles del formulario.
            List<Type> listaControlesExluidos = new List<Type>();

            listaControlesExluidos.Add(typeof(ewlabel));
            listaControlesExluidos.Add(typeof(brinoria.objetos.UserControls.ewSello));
            listaControlesExluidos.Add(typeof(btNavegacion));
            listaControlesExluidos.Add(typeof(talnoVanBrowser));
            listaControlesExluidos.Add(typeof(System.Windows.Forms.WebBrowser));
            listaControlesExluidos.Add(typeof(UserControls.EditorHTML));
            listaControlesExluidos.Add(typeof(brinoria.botones.btDocSalir));
            listaControlesExluidos.Add(typeof(brinoria.botones.btSalir));
            listaControlesExluidos.Add(typeof(brinoria.botones.btDocCancelar));

            List<string> listaControlesPorStringExluidos = new List<string>();
            listaControlesPorStringExluidos.Add("CallaBex.S50.Modelos.UserWebBrowserModelo");
            listaControlesPorStringExluidos.Add("gardenix.gestdoc.Visual.UserControls.usercontrolGestDoc");


            // A type is excluded if it equals a listed type or derives from one, so subclasses of
            // btSalir, ewlabel and the others are left alone too. The string list is different: it
            // matches FullName exactly and excludes only that type, not its subclasses.
            bool lbIncluido = !listaControlesExluidos.Any(f => f == loType || f.IsAssignableFrom(loType));
            bool lbIncluidoString = !listaControlesPorStringExluidos.Any(f => f == loType.FullName);


            return lbIncluido && lbIncluidoString;
        }

        private bool FormularioExcluidoReadOnly()
        {
            var lbExcluir = false;
            if (this is brinoria.perfiles.Forms.frmGestionPerfil ||
                this is brinoria.usuario.Forms.frmAsistenteNuevoUsuario ||
                this is sage._50.Forms.frmConsolaAdmin)
            {
                lbExcluir = true;
            }

            return lbExcluir;
        }

        /// <param name="toControl"></param>
        /// <param name="tbReadOnly"></param>
        protected void setReadOnly(Control toControl, bool tbReadOnly)
        {
            bool lHasControls = false;

            //En estos formularios a pesar de la solo lectura, aparecen botones deshabilitados entre los controles.
            if (FormularioExcluidoReadOnly())
                tbReadOnly = false;

            //Recorremos todos los controles del formularios.
            foreach (Control loCtrl in toControl.Controls)
            {
                lHasControls = false;

                if (ControlReadOnly(loCtrl))
                {
                    // A public _ReadOnly property, found by reflection, wins over everything else.
                    // The control gets the flag, and only an ewtablelayoutpanel is also walked
                    // into. Any other control that has _ReadOnly keeps its children as they are.
                    var lcInfo = loCtrl.GetType().GetProperty("_ReadOnly");
                    if (lcInfo != null)
                    {
                        lcInfo.SetValue(loCtrl, tbReadOnly);

                        //Entramos en esta condición cuando encontramos tablelayout , que aunque tenga _ReadOnly se le puede asignar a sus hijos esa condición.
                        if (loCtrl.HasChildren && loCtrl is ewtablelayoutpanel)
                        {
                            setReadOnly(loCtrl, tbReadOnly);
                        }
                    }
                    else
                    {
                        //Aquí entramos por que el control no dispone de la propiedad _ReadOnly  y no quiere ejecutar la propiedad Controls.Count false y para el resto
                        try
                        {
                            lcInfo = loCtrl.GetType().GetProperty("Controls");
                            lHasControls = lcInfo != null;
                        }
                        catch (Exception ex)
                        {
                            // GetProperty throws AmbiguousMatchException when a control type hides
                            // Controls with a new member of the same name. In that case the real
                            // child count decides whether to recurse. Any other exception is
                            // rethrown.
                            if (ex is AmbiguousMatchException)
                            {
                                if (loCtrl.Controls.Count > 0)
                                    lHasControls = true;
                            }
                            else
                            {
                                throw ex;
                            }
                        }

                        // A container with children is never locked itself; its children are
                        // handled instead. A container with no children falls through to the
                        // ReadOnly or Enabled handling below.
                        if (lHasControls && loCtrl.Controls.Count > 0)
                        {
                            setReadOnly(loCtrl, tbReadOnly);
                        }
                        else
                        {
                            lcInfo = loCtrl.GetType().GetProperty("ReadOnly");
                            if (lcInfo != null)
                            {
                                lcInfo.SetValue(loCtrl, tbReadOnly);
                            }
                            else
                            {
                                lcInfo = null;
                                lcInfo = loCtrl.GetType().GetProperty("Enabled");

                                // TabPage is never disabled here. Its children are only reached
                                // through the recursion above, when it has any.
                                if (lcInfo != null && !(loCtrl is TabPage))
                                {
                                    lcInfo.SetValue(loCtrl, !tbReadOnly);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <param name="nombreTabla"></param>
        /// <param name="maxRegistros"></param>
        /// <returns></returns>
        protected _TiposAccesosPantalla EvaluarNivelAccesoFormularioPorCantidadDeRegistrosEn(string nombreTabla, int maxRegistros = -1)
        {
            _TiposAccesosPantalla lnTipoAcceso = this._nNivelAcceso;
            // The reason is reset on every call, so FormularioDeSoloLecturaPorSerUnaDemo reflects
            // only the latest evaluation.
            _motivoDeSoloLectura = eMotivoSoloLectura.Normal;
            // This only lowers an access level that is Completo. A screen that already has a lower
            // level keeps it, and its reason stays Normal, so it is not reported as a demo.
            if (TengoAccesoCompleto() && EvaluarRegistrosTabla(nombreTabla, maxRegistros))
            {
                lnTipoAcceso = _TiposAccesosPantalla.SoloLectura;
                _motivoDeSoloLectura = eMotivoSoloLectura.VersionDemo;
            }
            return lnTipoAcceso;
        }

        /// <param name="documento"></param>
        /// <returns></returns>
        protected _TiposAccesosPantalla EvaluarNivelAccesoDocumentosPorCantidadDeRegistros(dynamic documento)
        {

            _TiposAccesosPantalla lnTipoAcceso = this._nNivelAcceso;
            _motivoDeSoloLectura =  eMotivoSoloLectura.Normal;
            if (TengoAccesoCompleto())
            {
                if (documento._Es_Version_Evaluacion)
                {
                    lnTipoAcceso = _TiposAccesosPantalla.SoloLectura;
                    _motivoDeSoloLectura = eMotivoSoloLectura.VersionDemo;
                }
            }
            return lnTipoAcceso;
        }

        /// <param name="nombreTabla"></param>
        /// <param name="registros"></param>
        /// <returns></returns>
        private bool EvaluarRegistrosTabla(string nombreTabla, int registros = -1)
        {
            // Zero, negative and the default -1 all fall back to a limit of 50. For example,
            // (tabla, 0) and (tabla, -1) both check against 50, while (tabla, 200) checks against
            // 200.
            if (registros > 0)
                return FUNCTIONS._Es_Version_Evaluacion(nombreTabla, registros);
            else
                return FUNCTIONS._Es_Version_Evaluacion(nombreTabla, 50);
        }

        /// <summary>
        /// Metodo que nos informa si el formulario es de sólo lectura por ser una versión de evaluación.
        /// </summary>
        /// <returns></returns>
        public bool FormularioDeSoloLecturaPorSerUnaDemo()
        {
            // True only after one of the Evaluar methods has set the demo reason.
            return _motivoDeSoloLectura == eMotivoSoloLectura.VersionDemo;
        }

        private bool TengoAccesoCompleto()
        {
            return this._nNivelAcceso == _TiposAccesosPantalla.Completo;
        }

        /// <summary>
        /// Método no habilitado para la manipulación de los formularios base en los addons , utilizar extensionces visuales.
        /// </summary>
        /// <param name="objeto"></param>
        public virtual void _AddonsAddCustomObject(Control objeto)
        {
            // The base form always rejects add-on controls. Subclasses must override this to allow
            // them.
            throw new Exception("Este formulario no se permite la personalización para Add-ons");
        }
        #endregion

        public virtual void SetOpcionesGenerales()
        {

        }

        public virtual bool GetOpcionesGenerales() { return false; }
    }
}
