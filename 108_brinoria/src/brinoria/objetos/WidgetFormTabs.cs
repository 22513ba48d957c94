/*
 * Hosts a preview-list tab control inside a desktop widget, so the tabs can live on the business
 * desktop instead of in their own window. _Loading checks the company and user settings, refuses a
 * second copy on the same desktop, and takes over the pages of an already open frmListasPrevias
 * window by merging them into the "TabPagesTitles" entry and closing that window. It then makes
 * its own tab control the shared ListasPreviasTab._This and reopens the listed pages. _Saving
 * writes the pages, the selected page and the autosave flag back into the dictionary that _Loading
 * reads on the next load. _OnRefresh hides the widget while the settings forbid preview lists and
 * otherwise refreshes every list.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Widget que puede añadir la funcionalidad de listas previas al escritorio empresarial
    /// </summary>
    public class WidgetFormTabs : WidgetFormBase, IElementoNoIncluible, IElementoSavable, IElementoCondicional
    {
        /// <summary>
        /// Propiedad para indicar si se guardarán de forma automática los mantenimientos que se vayan añadiendo para que se vuelvan a cargar la proxima vez que carge el escritorio actual.
        /// </summary>
        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Guardar automáticamente")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Description("Indica si se guardarán de forma automática las pestañas que se vayan añadiendo para que se vuelvan a cargar la proxima vez que carge el escritorio actual.")]
        public bool SaveAutomaticamente 
        {
            get { return this._SaveAutomaticamente; } 
            // Turning autosave on clears Savable, and turning it off sets it, so the two flags are
            // opposite after any assignment. Both backing fields start as true until this setter
            // first runs.
            set { this._SaveAutomaticamente = value; this.Savable = !this._SaveAutomaticamente; }
        }
        private Boolean _SaveAutomaticamente = true;

        /// <summary>
        /// _Loading sets this to true when it rejects a second copy of the widget on the same
        /// desktop.
        /// </summary>
        private bool _NoIncluible;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the preview-list pages. _OpenListasPrevias publishes it as the static
        /// ListasPreviasTab._This, which AddTabs is later called through.
        /// </summary>
        private brinoria.formul.Forms.ListasPreviasTab listasPreviasTab1;
        WidgetsNavigateClass _oNavigate = new WidgetsNavigateClass();

        public WidgetFormTabs()
        {
            InitializeComponent();
            brinoria.objetos.Widgets.WidgetsExtensions.__ChangeBrowsableProperty(this, "_BackColor", false);
        }

        /// <summary>
        /// Cierra las páginas de las que dispone el widget de listas previas
        /// </summary>
        public void _ClosePagesWidget()
        {
            // Any exception from DisposePages is swallowed, so callers never see an error from
            // closing the pages.
            try
            {
                this.listasPreviasTab1.DisposePages();
            }
            catch
            {

            }
        }

        public bool NoIncluible
        {
            get
            {
                return this._NoIncluible;
            }
            set
            {
                this._NoIncluible = value;
            }
        }

        public bool Savable
        {
            get
            {
                return this._Savable;
            }
            set
            {
                this._Savable = value;
            }
        }
        private bool _Savable = true;
         
        /// <summary>
        /// Acción al eliminar el escritorio o el widget del escritorio
        /// </summary>
        /// <returns></returns>
        public override bool _Deleting()
        {
            return base._Deleting();
        }

        /// <summary>
        /// Acción de filtro en la barra de widget.
        /// </summary>
        /// <param name="tlBefore">Parámetro que indica si la llamada a la función es antes o no de la acción principal.</param>
        /// <returns></returns>
        public override bool _Filtrar(bool tlBefore = false)
        {
            return base._Filtrar(tlBefore);
        }

        /// <summary>
        /// Acción inicial por si se necesita realizar alguna acción antes de añadir el widget al área de trabajo. Sólo se ejecuta una vez.
        /// </summary>
        /// <param name="tdictPersonalizado">Lista de datos de configuración que se utilizará para realizar acciones personalizadas.</param>
        /// <returns></returns>
        public override bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // The value goes through the SaveAutomaticamente setter, so Savable is updated as
            // well. It reads the "True"/"False" text that _Saving writes.
            if (tdictPersonalizado.ContainsKey("SaveAutomaticamente"))
            {
                SaveAutomaticamente = Convert.ToBoolean(tdictPersonalizado["SaveAutomaticamente"]);
            }
            // Stays empty when no selected page was saved, and is passed as-is to AddTabs.
            string lcPageSelected = "";
            if (tdictPersonalizado.ContainsKey("TabPageSelected"))
            {
                lcPageSelected = Convert.ToString(tdictPersonalizado["TabPageSelected"]);
            }

            // When preview lists are not allowed, the else branch shows a message, hides the
            // widget and returns false.
            if (FUNCTIONS._CheckListasPrevias(true, true))
            {
                //si el widget no existe creo el widget con sus páginas
                if (!this._CheckWidgetExists())
                {
                    //si existe la ventana abierta de listas previas me la cargo (esto pasa si el widget se carga desde la parametrización del escritorio empresarial)
                    if (System.Windows.Forms.Application.OpenForms["frmListasPrevias"] != null)
                    {
                        // Only pages whose Tag is an IBrowser are taken. Each becomes
                        // "Pantalla,ListTypeName,PageName", the same format _Saving writes.
                        string lcPages = string.Empty;
                        foreach (TabPage ltPag in ((brinoria.formul.Forms.frmListasPrevias)System.Windows.Forms.Application.OpenForms["frmListasPrevias"]).listasPreviasTab1.tabForms.TabPages)
                        {
                            if (ltPag.Tag is IBrowser)
                            {
                                string lcTagPag;
                                if (ltPag.Tag is IBrowser)
                                {
                                    lcTagPag = ((IBrowser)ltPag.Tag)._ListasPrevias.Pantalla + "," + ((IBrowser)ltPag.Tag)._ListasPrevias.GetType().Name + "," + ltPag.Name;
                                }
                                else
                                {
                                    lcTagPag = ltPag.Tag.ToString();
                                }

                                // The separator is added only once something is already in the
                                // list. For example, two pages give "A,T1,p1|B,T2,p2".
                                if (!string.IsNullOrWhiteSpace(lcPages)) lcPages += "|";
                                lcPages += lcTagPag;

                            }
                        }

                        if (tdictPersonalizado.ContainsKey("TabPagesTitles") && !string.IsNullOrWhiteSpace(tdictPersonalizado["TabPagesTitles"]))
                        {
                            // Saved entries come first and the open window's pages follow. Saved
                            // "X,T,p0" plus an open "A,T,p1" gives "X,T,p0|A,T,p1", and duplicates
                            // are kept.
                            lcPages = tdictPersonalizado["TabPagesTitles"] + "|" + lcPages;
                        }

                        // The merge is written back into the caller's dictionary, so the split
                        // further down sees it.
                        tdictPersonalizado["TabPagesTitles"] = lcPages;


                        // The standalone window is closed only after its pages have been captured,
                        // so its pages reopen inside the widget.
                        System.Windows.Forms.Application.OpenForms["frmListasPrevias"].Close();
                    }
                    // Must run before AddTabs, which is called through the static instance this
                    // sets.
                    this._OpenListasPrevias();
                }
                else
                {
                    FUNCTIONS._MessageBox("El widget que intenta incluir ya existe en el escritorio actual. Sólo se permite la inclusión de un widget de este tipo por escritorio.", "Listas previas",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // A rejected duplicate returns false before base._Loading runs.
                    this.NoIncluible = true;
                    return false;
                }

                base._Loading(tdictPersonalizado);

                // If the tab control is null or _Editando is true, no tabs are added and execution
                // falls through to the final return false, even though the checks passed.
                if (this.listasPreviasTab1 != null && !_Editando)
                {
                    string[] tcFormularios = new string[0]; 

                    if (tdictPersonalizado.ContainsKey("TabPagesTitles") && !string.IsNullOrWhiteSpace(tdictPersonalizado["TabPagesTitles"]))
                    {
                        // For example, "A,T,p1|B,T,p2" splits into two entries, one per page.
                        tcFormularios = tdictPersonalizado["TabPagesTitles"].Split('|');
                    }

                    if (tcFormularios.Count() > 0) brinoria.formul.Forms.ListasPreviasTab._This.AddTabs(tcFormularios, lcPageSelected);
                    
                    return true;
                }
            }
            else
            {
                string lcMessage = "Para añadir el widget de \"Listas previas\" debe activar la opción \"Trabajar con listas previas en mantenimientos\" o \"Trabajar con listas previas en documentos\" para la empresa actual.";
                // When the user has special option "0089", this message replaces the
                // company-setting message.
                if (Usuario._This._Opcesp("0089")) lcMessage = "No se puede añadir el widget de \"Listas previas\" ya que el usuario actual tiene activa la opción especial \"No trabajar con listas previas\".";
                FUNCTIONS._MessageBox(lcMessage, "Listas previas",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The widget is hidden rather than removed. _OnRefresh makes it visible again once
                // the settings allow preview lists.
                this.Visible = false;
            }

            return false;
        }
        private void _OpenListasPrevias()
        {
            // The instance is static, so the widget loaded most recently owns it. SePuedeSalir is
            // set to false here, while the designer sets it to true.
            brinoria.formul.Forms.ListasPreviasTab._This = listasPreviasTab1;
            brinoria.formul.Forms.ListasPreviasTab._This.SePuedeSalir = false;
        }


        /// <summary>
        /// Asks the desktop controller for widgets matching a new WidgetFormTabs, and a count above
        /// zero means one is already present. Each call constructs that new instance, including its
        /// tab control. Without a controller it reports none.
        /// </summary>
        private bool _CheckWidgetExists()
        {
            if (this._ControladorDesktop != null)
                return this._ControladorDesktop._GetWidgets(new WidgetFormTabs()).Count > 0;
            else
                return false;
        }

        protected internal int _Listas { get { return this.listasPreviasTab1.tabForms.TabPages.Count; } }

        /// <summary>
        /// Acción de refresco del widget.
        /// </summary>
        /// <returns></returns>
        public override bool _OnRefresh()
        {
            // Visibility is restored before the base refresh runs, so a widget hidden earlier
            // comes back as soon as the settings allow it.
            bool bOk = FUNCTIONS._CheckListasPrevias(true, true);
            if (bOk && !this.Visible)
                this.Visible = true;

            bool llOk = base._OnRefresh();
            if (llOk)
            {
                // Not allowed: the message is shown and the widget hidden only when the tab
                // control exists, and then false is returned.
                if (!bOk)
                {
                    if (this.listasPreviasTab1 != null)
                    {
                        string lcMessage = "Para añadir el widget de \"Listas previas\" debe activar la opción \"Trabajar con listas previas en mantenimientos\" o \"Trabajar con listas previas en documentos\" para la empresa actual.";
                        if (Usuario._This._Opcesp("0089")) lcMessage = "No se puede añadir el widget de \"Listas previas\" ya que el usuario actual tiene activa la opción especial \"No trabajar con listas previas\".";

                        FUNCTIONS._MessageBox(lcMessage, "Listas previas",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.Visible = false;
                        return false;
                    }
                }
                else
                {
                    if (this.listasPreviasTab1 != null)
                    {
                        // Only pages whose Tag is an IBrowser have their list refreshed, and other
                        // pages are left untouched.
                        foreach (TabPage ltTab in listasPreviasTab1.tabForms.TabPages)
                        {
                            if (ltTab.Tag is IBrowser)
                            {
                                ((IBrowser)ltTab.Tag)._ListasPrevias.Refresco();
                            }
                        }
                    }
                }
            }
            // Returns the base result, except in the hidden case above.
            return llOk;
        }
        
        /// <summary>
        /// Acción cuando se muestra el widget
        /// </summary>
        /// <returns></returns>
        public override bool _OnShow()
        {
            return base._OnShow();
        }

        /// <summary>
        /// Acción al guardar el escritorio con el widget.
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> tdictPersonalizado = new Dictionary<string, string>();

            // Stored as "True" or "False" and parsed back by _Loading with Convert.ToBoolean.
            tdictPersonalizado.Add("SaveAutomaticamente", Convert.ToString(SaveAutomaticamente));

            if (this.listasPreviasTab1 != null)
            {
                string lcTagPag = string.Empty;
                string lcPages = string.Empty;
                foreach (TabPage ltPag in this.listasPreviasTab1.tabForms.TabPages)
                {
                    // Unlike the merge in _Loading, string tags are kept here verbatim, as
                    // already-formatted entries.
                    if (ltPag.Tag is IBrowser || ltPag.Tag is string)
                    {
                        if (ltPag.Tag is IBrowser)
                        {
                            lcTagPag = ((IBrowser)ltPag.Tag)._ListasPrevias.Pantalla + "," + ((IBrowser)ltPag.Tag)._ListasPrevias.GetType().Name + "," + ltPag.Name;
                        }
                        else
                        {
                            lcTagPag = ltPag.Tag.ToString();
                        }

                        if (!string.IsNullOrWhiteSpace(lcPages)) lcPages += "|";
                        lcPages += lcTagPag;

                    }
                }
                // This is an empty string when no page qualifies. _Loading then skips AddTabs
                // through its IsNullOrWhiteSpace check.
                tdictPersonalizado.Add("TabPagesTitles", lcPages);

                // The selection is stored as empty when nothing is selected, as Pantalla for an
                // IBrowser page, or otherwise as the first comma field of the tag. For example,
                // tag "X,T,p0" gives "X".
                if (this.listasPreviasTab1.tabForms.SelectedTab == null)                
                    tdictPersonalizado.Add("TabPageSelected", "");                
                else if (this.listasPreviasTab1.tabForms.SelectedTab.Tag is IBrowser)
                    tdictPersonalizado.Add("TabPageSelected", ((IBrowser)this.listasPreviasTab1.tabForms.SelectedTab.Tag)._ListasPrevias.Pantalla);
                else
                    tdictPersonalizado.Add("TabPageSelected", Convert.ToString(this.listasPreviasTab1.tabForms.SelectedTab.Tag).Split(',')[0]);


            }


            return tdictPersonalizado;
        }


        /// <summary>
        /// Permite indicar si es posible añadir el widget teniendo en cuenta la parametrización del usuario y los mensajes que se pueden aportar.
        /// </summary>
        /// <param name="tcErrorMessage"></param>
        /// <returns></returns>
        public bool CanAddWidget(out string tcErrorMessage)
        {
            // Uses the same check and messages as _Loading, but shows nothing and leaves
            // visibility unchanged.
            tcErrorMessage = "";

            if (!FUNCTIONS._CheckListasPrevias(true, true))
            {
                tcErrorMessage = "Para añadir el widget de \"Listas previas\" debe activar la opción \"Trabajar con listas previas en mantenimientos\" o \"Trabajar con listas previas en documentos\" para la empresa actual.";
                if (Usuario._This._Opcesp("0089")) tcErrorMessage = "No se puede añadir el widget de \"Listas previas\" ya que el usuario actual tiene activa la opción especial \"No trabajar con listas previas\".";
                return false;
            }

            return true;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region INICIALIZACIÓN DEL FORMULARIO

        /// <summary>
        /// The tab control fills the widget with a 640x480 minimum size. SePuedeSalir starts as
        /// true until _OpenListasPrevias clears it.
        /// </summary>
        private void InitializeComponent()
        {
            this.listasPreviasTab1 = new brinoria.formul.Forms.ListasPreviasTab();
            this.SuspendLayout();
            // 
            // listasPreviasTab1
            // 
            this.listasPreviasTab1.BackColor = System.Drawing.Color.White;
            this.listasPreviasTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listasPreviasTab1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.listasPreviasTab1.Location = new System.Drawing.Point(0, 0);
            this.listasPreviasTab1.MinimumSize = new System.Drawing.Size(640, 480);
            this.listasPreviasTab1.Name = "listasPreviasTab1";
            this.listasPreviasTab1.SePuedeSalir = true;
            this.listasPreviasTab1.Size = new System.Drawing.Size(1190, 880);
            this.listasPreviasTab1.TabIndex = 0;
            // 
            // WidgetFormTabs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listasPreviasTab1);
            this.Name = "WidgetFormTabs";
            this.Size = new System.Drawing.Size(1190, 880);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
