/*
 * Hosts a ListasPreviasTab that fills the window and turns the row picked in the selected tab's
 * browser grid into a document object. The _Documento getter reads the grid selection and copies
 * each key column's value into the matching property, by reflection. The target is either the
 * browser's maintenance object or a document built for the browser's type, which is then loaded.
 * Window size is read from the config ini at construction and written back on closing. A static
 * instance and the _This accessor let callers reach the open form or a spare one, and _CheckForm
 * shows that instance when none is open.
 */
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul.Clases;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.global;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable IDE1006

namespace brinoria.formul.Forms
{
    public class frmListasPrevias : FormBase
    {
        /// <summary>
        /// Set by the bool constructor; the static instance below is created with true.
        /// </summary>
        bool _bStatica = false;

        #region Controlled dispose

        bool _SePuedeSealir = true;
        /// <summary>
        /// Built once when the type is first used; _This hands it out only while no form named
        /// frmListasPrevias is open, and _CheckForm replaces it after it has been disposed.
        /// </summary>
        static frmListasPrevias __This = new frmListasPrevias(true);

        public bool IsLoading;

        WidgetsNavigateClass _oNavigate = new WidgetsNavigateClass();

        /// <summary>
        /// Show command for ShowWindow that restores a minimized window.
        /// </summary>
        const uint SW_RESTORE = 0x0009;

        bool disposed = false;

        #endregion Controlled dispose

        private System.ComponentModel.IContainer components = null;
        public ListasPreviasTab listasPreviasTab1;

        /// <summary>
        /// Returns null when the selected tab holds no Browser, and also when nothing is selected
        /// in its grid, because browser._Documento is cleared first and set only on success; in
        /// that case the error text is left on the maintenance or document object instead.
        /// </summary>
        public object _Documento
        {
            get
            {
                //si tengo tab, obtenemos datos del browser y devolvemos el objeto correspondiente
                if (listasPreviasTab1.tabForms.SelectedTab.Tag is Clases.Browser)
                {
                    Clases.Browser browser = listasPreviasTab1.tabForms.SelectedTab.Tag as Clases.Browser;
                    browser._Documento = null;

                    if (browser._ewMante != null)
                    {
                        ewMante mnt = browser._ewMante;
                        if (browser._Grid.SelectedCells.Count > 0)
                        {
                            var selection = browser._ObtenerSelection();
                            foreach (var item in selection.Keys)
                            {
                                // _Keys maps a trimmed grid column name to the name of the
                                // property that receives the value; columns not in it are skipped.
                                if (Enumerable.Contains(mnt._Keys.Keys, item.Trim()))
                                {
                                    string nombreCampoClave = mnt._Keys[item.Trim()].ToString();
                                    asignarClaveAPropidadReflection(mnt, selection[item].ToString(), nombreCampoClave);
                                }
                            }
                            browser._Documento = browser._ewMante;
                        }
                        else
                        {
                            browser._ewMante._Error_Message = "No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a solicitar el Documento";
                        }
                    }
                    else
                    {
                        eTipoDocumento tipo_documento = browser._TipoDocumento;
                        dynamic documento = null;
                        documento = ListasPreviasDocs.GetDocumento(tipo_documento);
                        if (documento != null)
                        {
                            Dictionary<string, string>.KeyCollection documentKeys = documento._Keys.Keys;
                            if (browser._Grid.SelectedCells.Count > 0)
                            {
                                var selection = browser._ObtenerSelection();
                                foreach (var item in selection.Keys)
                                {
                                    // Grid columns SERIE and DOCUMENTO are also accepted for
                                    // documents whose keys are named LETRA and NUMERO; the next
                                    // line renames them before the lookup.
                                    if (Enumerable.Contains(documentKeys, item.Trim()) ||
                                       ((item.Trim() == "SERIE" && Enumerable.Contains(documentKeys, "LETRA")) ||
                                        (item.Trim() == "DOCUMENTO" && Enumerable.Contains(documentKeys, "NUMERO"))))
                                    {
                                        string nombreCampoClave = item.Trim() == "SERIE" ? "LETRA" : item.Trim() == "DOCUMENTO" ? "NUMERO" : item;
                                        // Despite its name this holds the property name taken from
                                        // _Keys, not a value; the selected cell value is what gets
                                        // assigned.
                                        string valorCampoClave = documento._Keys[nombreCampoClave.Trim()].ToString();
                                        //Se actualizan las claves del documento, para que asi al realizar el load se cargue el correcto
                                        asignarClaveAPropidadReflection(documento, selection[item].ToString(), valorCampoClave);
                                    }
                                }
                                // A blank company key is filled from the global wc_empresa
                                // variable, so the load below has a company even when the grid has
                                // no such column.
                                if (Enumerable.Contains(documentKeys, "EMPRESA"))
                                {
                                    Type docType = documento.GetType();
                                    PropertyInfo propiedad_empresa = docType.GetProperty(documento._Keys["EMPRESA"].ToString());
                                    if (string.IsNullOrWhiteSpace(propiedad_empresa.GetValue(documento, null).ToString()))
                                        propiedad_empresa.SetValue(documento, Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), null);
                                }
                                // All keys must be set before _Load, which loads the record they
                                // identify.
                                documento._Load();
                                browser._Documento = documento;
                            }
                            else
                            {
                                documento._Mensaje_Error = "No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a solicitar el Documento";
                            }
                        }
                    }

                    return browser._Documento;
                }

                return null;
            }
        }

        private void asignarClaveAPropidadReflection(object obj, object value, string nombreCampoClave)
        {
            // GetProperty returns null when the type has no public property with that name, so
            // this throws NullReferenceException.
            obj.GetType().GetProperty(nombreCampoClave).SetValue(obj, value, null);
        }

        public override string _IDScreen => "LISTASPREVIAS";

        public bool SePuedeSalir
        {
            get => _SePuedeSealir;
            set => _SePuedeSealir = value;
        }

        public static frmListasPrevias _This
        {
            get
            {
                // Looks the form up by its Name, which InitializeComponent sets to
                // frmListasPrevias.
                if (Application.OpenForms["frmListasPrevias"] != null)
                    return (frmListasPrevias) Application.OpenForms["frmListasPrevias"];
                else
                    return __This;
            }
            set
            {
                __This = value;
            }
        }

        public frmListasPrevias()
        {
            InitializeComponent();
            InitiaizeFrmListasPrevias();
            _MenuOpcionesBoton = false;
        }

        void InitiaizeFrmListasPrevias()
        {
            // Example: BROWSERWIDTH 800 gives Math.Max(1000, 800) = 1000, while 1280 is kept; an
            // empty or non-numeric value such as 12a leaves 0, so the current Width is used before
            // the same floor applies.
            int iWidth = 0, iHeight = 0;
            string sWidth = FUNCTIONS.LeerConfigIni("[BROWSERWIDTH]", "", "");
            if (!String.IsNullOrWhiteSpace(sWidth) && sWidth.All(char.IsDigit))
            {
                iWidth = Convert.ToInt32(sWidth);
            }
            string sHeight = FUNCTIONS.LeerConfigIni("[BROWSERHEIGHT]", "", "");
            if (!String.IsNullOrWhiteSpace(sHeight) && sHeight.All(char.IsDigit))
            {
                iHeight = Convert.ToInt32(sHeight);
            }
            if (iWidth == 0) { iWidth = this.Width; }
            if (iHeight == 0) { iHeight = this.Height; }
            this.Width = Math.Max(1000, iWidth);
            this.Height = Math.Max(700, iHeight);
            // These handlers are removed again in CancelarSuscripcionEventos during Dispose.
            this.Resize += FrmListasPrevias_Resize;
            this.FormClosing += FrmListasPrevias_FormClosing;
            this.KeyDown += FrmListasPrevias_KeyDown;
        }

        void CancelarSuscripcionEventos()
        {
            this.Resize -= FrmListasPrevias_Resize;
            this.FormClosing -= FrmListasPrevias_FormClosing;
            this.KeyDown -= FrmListasPrevias_KeyDown;
        }

        void FrmListasPrevias_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.Close();
            }
        }

        void FrmListasPrevias_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The size is saved before the tab control is disposed.
            GuardarSizeForm();
            if (listasPreviasTab1 != null)
            {
                listasPreviasTab1.Dispose();
            }
        }
        void FrmListasPrevias_Resize(object sender, EventArgs e)
        {
        }

        void GuardarSizeForm()
        {
            // Only a normal window's size is saved, so a maximized or minimized size never
            // overwrites the stored one.
            if (this.WindowState == FormWindowState.Normal)
            {
                FUNCTIONS._GuardarConfigIni("[BROWSERWIDTH]", this.Width.ToString().ToUpper(), "", "");
                FUNCTIONS._GuardarConfigIni("[BROWSERHEIGHT]", this.Height.ToString().ToUpper(), "", "");
            }
        }


        /// <summary>
        /// Chains to the parameterless constructor, so the ini size is applied first; the 1024x768
        /// minimum set here then overrides the 640x480 from InitializeComponent and can enlarge the
        /// form.
        /// </summary>
        public frmListasPrevias(bool tbStatica = false) : this()
        {
            _bStatica = tbStatica;
            MinimumSize = new Size(1024, 768);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
        }

        void _CheckForm(Browser toForm = null)
        {
            // Checks by this form's Name; when no such form is open, the static instance is
            // rebuilt if disposed and then shown.
            if (Application.OpenForms[this.Name] == null)
            {
                if (_This.IsDisposed)
                    _This = new frmListasPrevias(true);

                _This.Show();
            }
        }

        void RestoreForm()
        {
            // ShowWindow with SW_RESTORE brings a minimized window back to its previous size and
            // position; BringToFront alone does not un-minimize it.
            if (this.WindowState == FormWindowState.Minimized)
                ShowWindow(this.Handle, SW_RESTORE);

            this.BringToFront();
        }

        #region Controls events

        #endregion Controls events

        [DllImport("user32.dll")] [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int ShowWindow(IntPtr hWnd, uint Msg);

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    CancelarSuscripcionEventos();

                    _oNavigate = null;
                   
                    if (components != null)
                        components.Dispose();
                }

                disposed = true;

                base.Dispose(disposing);

                GC.Collect();
            }
        }

        /// <summary>
        /// Creates the docked tab control and sets the form's Name, which the open-form lookups
        /// depend on; _oErrorProvider is wrapped in BeginInit and EndInit while layout is
        /// suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.listasPreviasTab1 = new ListasPreviasTab();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // listasPreviasTab1
            // 
            this.listasPreviasTab1.BackColor = Color.White;
            this.listasPreviasTab1.Dock = DockStyle.Fill;
            this.listasPreviasTab1.Font = new Font("Segoe UI", 9.5F);
            this.listasPreviasTab1.Location = new Point(0, 0);
            this.listasPreviasTab1.MinimumSize = new Size(640, 480);
            this.listasPreviasTab1.Name = "listasPreviasTab1";
            this.listasPreviasTab1.SePuedeSalir = true;
            this.listasPreviasTab1.Size = new Size(1008, 729);
            this.listasPreviasTab1.TabIndex = 1;
            // 
            // frmListasPrevias
            // 
            this._MostrarAyudaF1 = false;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.listasPreviasTab1);
            this.Font = new Font("Segoe UI", 9.5F);
            this.MinimumSize = new Size(640, 480);
            this.Name = "frmListasPrevias";
            this.ShowIcon = false;
            this.Text = "Listas previas";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
