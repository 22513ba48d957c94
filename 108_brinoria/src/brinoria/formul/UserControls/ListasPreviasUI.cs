/*
 * Abstract WinForms list control that docks a top bar above a grid and works the list through a
 * Browser object: print, export to xlsx, refresh, and reading the selected codes. Assigning
 * _Browser runs the overridable _SetBrowserProperties hook, and subclasses configure the browser
 * there. _MenuComun and _MenuRefresh append items to a caller's context menu, and those items call
 * Imprimir, Exportar and Refresco, which all go through _Browser, so it must be set before the
 * items are clicked. The screen name from _Pantalla drives the access check, and each
 * ParentChanged event decides whether the exit button shows, depending on the hosting form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.Menu50;
using brinoria.usuario;
using brinoria.@global;
using brinoria.reports;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.formul.Clases;
using Browser = brinoria.formul.Clases.Browser;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.UserControls
{
    public abstract class ListasPreviasUI : UserControl
    {
        private Browser browser;
        /// <summary>
        /// Holds the last action passed to EjecutarAccion so overrides and callers can read it back
        /// later.
        /// </summary>
        public ListasPreviasUI.AccionesBrowserTab FormAccion;

        private System.ComponentModel.IContainer components;
        public BarraSuperior barraSuperiorEdicion1;
        public BrowserUserControl browserUserControl1;

        private string pantalla = "";
        /// <summary>
        /// For a ListasPreviasMantes whose Mante is not null, the getter returns the Mante's screen
        /// name and ignores the stored field; the setter always writes the local field, so a set
        /// value is only seen when there is no Mante.
        /// </summary>
        public string _Pantalla
        {
            get
            {
                if (this is ListasPreviasMantes mantesUi && mantesUi.Mante != null)
                    return mantesUi.Mante._Pantalla;
                else
                    return pantalla;
            }
            set { pantalla = value; }
        }

        public  string _TooltipTab = "";
        public Browser _Browser
        {
            get
            {
                return browser;
            }
            set
            {
                browser = value;
                // The hook runs only for non-null values, so assigning null just clears the
                // reference without reconfiguring anything.
                if (browser != null)
                    _SetBrowserProperties();
            }
        }
        protected internal virtual void _SetBrowserProperties()
        {
            // Implementación vacía para que las clases hijas puedan sobrescribirlo
        }

        private bool _SoloLectura;
        public bool SoloLectura
        {
            get
            {
                return _SoloLectura;
            }
            set
            {
                _SoloLectura = value;
                
            }
        }

        private bool _BotonNuevoVisible = true;
        public bool BotonNuevoVisible
        {
            get
            {
                return _BotonNuevoVisible;
            }
            set
            {
                _BotonNuevoVisible = value;

                // Keeps the grid in step with the button: when the new button is shown, the grid
                // control is also told to add a new record if it has none.
                this.browserUserControl1.AddNuevoRegistroSiNoHayNinguno = this._BotonNuevoVisible;
            }
        }
        private bool _BotonBorrarVisible = true;
        public bool BotonBorrarVisible
        {
            get
            {
                return _BotonBorrarVisible;
            }
            set
            {
                _BotonBorrarVisible = value;

                
            }
        }

        public ListasPreviasUI()
        {
            this.InitializeComponent();
            OcultarPanelBotones();
        }

        private string _cEjercicioAnterior = string.Empty;
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

        private void OcultarPanelBotones()
        {
            
            
        }

        /// <summary>
        /// Does nothing while unparented. Under a frmListasPrevias the exit button mirrors its
        /// SePuedeSalir flag; under any other form, or when FindForm returns null and the type test
        /// fails, the button is hidden.
        /// </summary>
        protected void _OcultarBotonSalir()
        {
            if (this.Parent != null)
            {
                if (this.FindForm() is frmListasPrevias)
                {
                    if (!((frmListasPrevias)this.FindForm()).SePuedeSalir)
                    {
                        this.barraSuperiorEdicion1.VerBotonSalir = false;
                        return;
                    }
                    else
                    {
                        this.barraSuperiorEdicion1.VerBotonSalir = true;
                        return;
                    }
                }
                else
                {
                    // Si no es un frmListasPrevias va por aqui y se esconde igualmente
                    // porque no sabemos como se ha esconido el usercontrol
                    this.barraSuperiorEdicion1.VerBotonSalir = false;
                }

            }
        }

        /// <summary>
        /// The separator is added only when the menu already has items, so a menu built by these
        /// helpers never starts with a separator; the menu is only appended to, never replaced,
        /// despite being passed by ref.
        /// </summary>
        protected internal void _MenuComun(ref ewcontextmenustrip loMenuStrip)
        {
            ToolStripMenuItem loToolStrItem;

            // Separador, se pone al principio.
            // Si es el primer item no...
            if (loMenuStrip.Items.Count > 0)
            {
                ToolStripSeparator loToolStrSeparator = new ExtendedToolStripSeparator(System.Drawing.Color.FromArgb(255, 255, 255),
                                                                                        System.Drawing.Color.FromArgb(203, 203, 201));
                loMenuStrip.Items.Add(loToolStrSeparator);
            }

            // Imprimir
            loToolStrItem = new ToolStripMenuItem("Imprimir");
            loToolStrItem.Name = "mante_imprimir";
            loToolStrItem.Tag = AccionesBrowserTab.Editar;
            loToolStrItem.Click += new System.EventHandler((a, b) => { Imprimir(); });
            loToolStrItem.Visible = true;
            loMenuStrip.Items.Add(loToolStrItem);

            // Exportar
            // Esta opción de menú siempre está
            loToolStrItem = new ToolStripMenuItem("Exportar");
            loToolStrItem.Name = "mante_exportar";
            loToolStrItem.Tag = AccionesBrowserTab.Borrar;
            loToolStrItem.Click += new System.EventHandler((a, b) => { Exportar(); });
            loToolStrItem.Visible = true;
            loMenuStrip.Items.Add(loToolStrItem);
        }

        /// <summary>
        /// Same separator rule as _MenuComun, so calling both in either order yields exactly one
        /// separator between their groups.
        /// </summary>
        protected internal void _MenuRefresh(ref ewcontextmenustrip loMenuStrip)
        {
            ToolStripMenuItem loToolStrItem;

            // Separador, se pone al principio.
            // Si es el primer item no...
            if (loMenuStrip.Items.Count > 0)
            {
                ToolStripSeparator loToolStrSeparator = new ExtendedToolStripSeparator(System.Drawing.Color.FromArgb(255, 255, 255),
                                                                                        System.Drawing.Color.FromArgb(203, 203, 201));
                loMenuStrip.Items.Add(loToolStrSeparator);
            }

            // Refrescar
            loToolStrItem = new ToolStripMenuItem("Refrescar");
            loToolStrItem.Name = "mante_refresh";
            loToolStrItem.Tag = AccionesBrowserTab.Refrescar;
            loToolStrItem.Click += new System.EventHandler((a, b) => { Refresco(); });
            loToolStrItem.Visible = true;
            loMenuStrip.Items.Add(loToolStrItem);
        }

        public void ShowFiltros()
        {
        }

        /// <summary>
        /// The base version only records the action in FormAccion; overrides are expected to act on
        /// it.
        /// </summary>
        public virtual void EjecutarAccion(ListasPreviasUI.AccionesBrowserTab toAccion = ListasPreviasUI.AccionesBrowserTab.Ver, bool tlClose = false)
        {
            this.FormAccion = toAccion;

        }

        public enum AccionesBrowserTab
        {
            Ver,
            Nuevo,
            Editar,
            Borrar,
            Refrescar,
            Grafica,
            Imprimir,
            ImpresionMasiva,
        }

        /// <summary>
        /// The title is cleaned before printing; both Imprimir and Exportar dereference _Browser,
        /// which must already be assigned.
        /// </summary>
        public void Imprimir()
        {
            this._RevisarTitulo();        
            this._Browser._Imprimir(Report.ReportAction.prn);
        }

        public void Exportar()
        {
            this._RevisarTitulo();
            this._Browser._Imprimir(Report.ReportAction.xlsx);
        }

        private void _RevisarTitulo()
        { 
        // Removes any bracketed, double-quoted, single-quoted or parenthesised segment; because
        // each .* is greedy, "A (x) B (y)" becomes "A ", since one match spans from the first "("
        // to the last ")", and surrounding spaces are kept.
        this.Text = System.Text.RegularExpressions.Regex.Replace(this.Text, @"(\[.*\])|("".*"")|('.*')|(\(.*\))", "");
        }


        /// <summary>
        /// The output is reset to empty first, so a false return always leaves "". With several
        /// selected entries their values are joined in dictionary order with tcSeparador, for
        /// example "12" and "34" with the default "" give "1234", or "12,34" with ","; a single
        /// entry is read by the browser data's _Clave key instead.
        /// </summary>
        protected internal virtual bool RecuperarCodigo(ref string tcCodigoRecuperado, string tcSeparador= "")
        {
            tcCodigoRecuperado = "";
            var loSeleccion = this.browserUserControl1._ObtenerSelection();

            if (loSeleccion != null && loSeleccion.Count > 0)
            {

                // Si hay más de un codigo recuperado concatenamos todos los valores
                if (loSeleccion.Count > 1)
                {
                    tcCodigoRecuperado = String.Join(tcSeparador, loSeleccion.Values); // String.Join Concatena en un solo String una lista
                }
                else
                {                     
                    tcCodigoRecuperado = loSeleccion[this.browserUserControl1._BrowserData._Clave].ToString(); // Lo mismo que antes con corchetes es acceder por la clave del diccionario
                }

                return true;
            }


            return false;


        }

       

        public virtual void Refresco()
        {
            _Browser._Refrescar();
        }
      
        /// <summary>
        /// The check uses this control's own _Pantalla, trimmed and uppercased. Denied, read-only
        /// and cancelled-subscription access each return false and store a Spanish label in
        /// _TooltipTab; any other level returns true and leaves _TooltipTab holding whatever it had
        /// before.
        /// </summary>
        public virtual bool _ComprobarAccesoPantalla(string tcPantalla)
        {
            bool llResultado = true;

            string lcResultado = "";
            switch (Usuario._This._Acceso(this._Pantalla.Trim().ToUpper(), false))
            {
                case _TiposAccesosPantalla.Denegado:
                    lcResultado = "Denegado";
                    break;
                case _TiposAccesosPantalla.SoloLectura:
                    lcResultado = "Sólo lectura";
                    break;
                case _TiposAccesosPantalla.BajaSuscripcion:
                    lcResultado = "Baja suscripción";
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrWhiteSpace(lcResultado)) {
                llResultado = false;
                _TooltipTab = lcResultado;
            }
            

            return llResultado;

        }



        /// <summary>
        /// Closes the form through the shared FormTabs instance rather than through this control's
        /// own parent.
        /// </summary>
        private void barraSuperiorEdicion1_EventoSalir()
        {
            brinoria.formul.Forms.FormTabs._This.CloseForm();
        }
        private void ewdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        private void browserUserControl1_Load(object sender, EventArgs e)
        {

        }

        private void ListasPreviasUI_ParentChanged(object sender, EventArgs e)
        {
            _OcultarBotonSalir();
        }

        /// <summary>
        /// The browser reference is only dropped, not disposed, while the grid control and the
        /// component container are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                browser = null;
                browserUserControl1?.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The fill grid is added before the top bar; WinForms docks later-added controls first, so
        /// the bar claims its 64 pixels and the grid fills the rest. Several grid dictionaries are
        /// loaded from this control's resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListasPreviasUI));
            this.barraSuperiorEdicion1 = new BarraSuperior();
            this.browserUserControl1 = new BrowserUserControl();
            this.SuspendLayout();
            // 
            // barraSuperiorEdicion1
            // 
            this.barraSuperiorEdicion1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barraSuperiorEdicion1.Location = new System.Drawing.Point(0, 0);
            this.barraSuperiorEdicion1.Name = "barraSuperiorEdicion1";
            this.barraSuperiorEdicion1.Size = new System.Drawing.Size(1173, 64);
            this.barraSuperiorEdicion1.TabIndex = 0;
            this.barraSuperiorEdicion1.VerBotonSalir = true;
            // 
            // browserUserControl1
            // 
            this.browserUserControl1._Browser = null;
            this.browserUserControl1._Codigo_List = ((Dictionary<string, object>)(resources.GetObject("browserUserControl1._Codigo_List")));
            this.browserUserControl1._Codigo_List_Desmarcado = ((Dictionary<string, object>)(resources.GetObject("browserUserControl1._Codigo_List_Desmarcado")));
            this.browserUserControl1._ColumnsImageField = ((Dictionary<string, string>)(resources.GetObject("browserUserControl1._ColumnsImageField")));
            this.browserUserControl1._CondicionAutomatica = null;
            this.browserUserControl1._CondicionDesmarcar = null;
            this.browserUserControl1._CondicionDesmarcarMensaje = null;
            this.browserUserControl1._CondicionSeleccionar = null;
            this.browserUserControl1._CondicionSeleccionarMensaje = null;
            this.browserUserControl1._ListImagesFields = ((Dictionary<string, System.Drawing.Image>)(resources.GetObject("browserUserControl1._ListImagesFields")));
            this.browserUserControl1._Titulos_Campos = null;
            this.browserUserControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.browserUserControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserUserControl1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.browserUserControl1.Location = new System.Drawing.Point(0, 64);
            this.browserUserControl1.Name = "browserUserControl1";
            this.browserUserControl1.Size = new System.Drawing.Size(1173, 738);
            this.browserUserControl1.TabIndex = 1;
            this.browserUserControl1.Load += new System.EventHandler(this.browserUserControl1_Load);
            // 
            // ListasPreviasUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browserUserControl1);
            this.Controls.Add(this.barraSuperiorEdicion1);
            this.Name = "ListasPreviasUI";
            this.Size = new System.Drawing.Size(1173, 802);
            this.ParentChanged += new System.EventHandler(this.ListasPreviasUI_ParentChanged);
            this.ResumeLayout(false);
        }
    }


   
}
