/*
 * Runs a maintenance form for a related table. The data object is held as a dynamic value and
 * assigned through _ewManteTRel, which also links the main maintenance's navigation and attaches
 * field definitions to the bound text boxes. Each toolbar event forwards to a public virtual
 * method, so a derived form can change one action without rewiring the event. Three recursive
 * walks over the control tree share one rule: they touch only leaf ewtextboxM controls with a
 * non-blank _Binding_dataMember, to bind them, lock them or attach their field definition. The
 * Shown handler binds against the data object; with none assigned, the boxes are only blanked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.botones;
using System.Drawing;

namespace brinoria.formul.Forms
{
    public partial class FormManteTRel : FormBase
    {
        /// <summary>
        /// Assigning this links the rest of the form to the object: _oewMante takes its
        /// _ewMantePrincipal, the main navigation control gets that object's Navegacion when it is
        /// not null, and bound text boxes receive their field definitions.
        /// </summary>
        public dynamic _ewManteTRel
        {
            get { return _oewManteTRel; }
            set { _oewManteTRel = value; this._oewMante = _oewManteTRel._ewMantePrincipal; if (_oewMante != null) btNavegacionewMante._Navegacion = _oewMante.Navegacion; _Configurar_Controles_Enlazados(this); }
        }

        /// <summary>
        /// After the designer layout, the header gets its 48x48 image and the toolbar's chart
        /// button is hidden, so the chart hook below is not reached from the toolbar.
        /// </summary>
        public FormManteTRel()
        {
            InitializeComponent();
            
            this.ewImagenMante.Image = brinoria.images.Properties.Resources.general_48x48;
            this.btToolStripMantenimientos.Items["tsbGrafica"].Visible = false;
        }


        /// <summary>
        /// Typed main maintenance, taken from the related-table object in the _ewManteTRel setter.
        /// </summary>
        private brinoria.ewbase.ewMante _oewMante;
        /// <summary>
        /// Dynamic, so every member used on it is resolved only at run time.
        /// </summary>
        private dynamic _oewManteTRel;

        public virtual void _Show_Error_Message(string tcErrorMessage)
        {
            // Shown as an error box titled for data checking and owned by this form.
            FUNCTIONS._MessageBox(tcErrorMessage, "Verificar dato", MessageBoxButtons.OK,MessageBoxIcon.Error, this);
        }

        /// <summary>
        /// An empty or blank tcPropiedad rebinds every bound box, while a field name limits
        /// rebinding to boxes bound to that member.
        /// </summary>
        public virtual void _Refresh(string tcPropiedad="")
        {
            this._Enlazar_Controles(this, tcPropiedad);
        }

        private void _Enlazar_Controles(Control toCtrlBase, string tcPropiedad = "")
        {
            // Containers with children are walked recursively, and only leaf ewtextboxM controls
            // are bound.
            foreach (Control ctrlCtrlHijo in toCtrlBase.Controls)
            {
                if (ctrlCtrlHijo.Controls.Count > 0)
                {
                    this._Enlazar_Controles(ctrlCtrlHijo);
                }
                else if (ctrlCtrlHijo is ewtextboxM)
                {
                    ewtextboxM wTxt = (ewtextboxM)ctrlCtrlHijo;

                    if (!string.IsNullOrWhiteSpace(wTxt._Binding_dataMember))
                    {
                        if (string.IsNullOrWhiteSpace(tcPropiedad)
                            || tcPropiedad == wTxt._Binding_dataMember)
                        {
                            // Se borran los enlaces previos para no duplicarlos
                            wTxt.DataBindings.Clear();

                            // With no data object or no current item, the box is blanked and left
                            // unbound instead of being bound to null.
                            if (_oewManteTRel == null
                                || _oewManteTRel._CurrentItem == null)
                            {
                                wTxt.Text = "";
                            }
                            else
                            {
                                // Binds Text to the current item's member with formatting enabled,
                                // so non-string values are converted for display.
                                wTxt.DataBindings.Add("Text", _oewManteTRel._CurrentItem, wTxt._Binding_dataMember, true);
                            }
                        }
                    }
                }
            }
        }

        public virtual void _Buscar_Registro()
        {
            // Without a data object the search is skipped.
            if (_ewManteTRel == null)
                return;

            string wcCampos = "";
            string wcTitulosCampos = "";

            string wcPrefijo = "";

            string wcCamposNoVisibles = "";
            string wcPrefijoNoVisible = "";

            string wcCampoPredeterminado = "";

            string wcClave = "";
            string wcPrefijoKey = "";

            // Builds comma-separated lists in definition order. For example, A (visible, key), B
            // (hidden) and C (visible) give fields "A,B,C", hidden "B", default field "A" and key
            // "A". The prefix becomes "," after the first entry, so no list starts with a comma.
            foreach (KeyValuePair<string, ewCampoTRel> wItem in _ewManteTRel._ListDefCampos)
            {
                wcTitulosCampos += (wcPrefijo + wItem.Value._Titulo);
                wcCampos += (wcPrefijo + wItem.Value._Nombre);
                wcPrefijo = ",";

                if (!wItem.Value._Visible)
                {
                    // Only the hidden-field list is uppercased.
                    wcCamposNoVisibles += (wcPrefijoNoVisible + wItem.Value._Nombre.ToUpper());
                    wcPrefijoNoVisible = ",";
                }
                else if (string.IsNullOrWhiteSpace(wcCampoPredeterminado))
                {
                    wcCampoPredeterminado = wItem.Value._Nombre;
                }

                if (_ewManteTRel.EsCampoClave(wItem.Value._Nombre))
                {
                    wcClave += (wcPrefijoKey + wItem.Value._Nombre);
                    wcPrefijoKey = ",";
                }
            }

            Browser wOBrowser = new Browser();
            wOBrowser._Campo_Predet = wcCampoPredeterminado;
            wOBrowser._Campos = wcCampos;
            wOBrowser._Campos_No_Visibles = wcCamposNoVisibles;
            wOBrowser._Clave = wcClave;
            // The browser lists the object's own DataTable, filtered by the object's filter
            // string, rather than querying the database itself.
            wOBrowser._DatatablePersonalizado = _oewManteTRel._ToDataTable();
            wOBrowser._Titulo = _oewManteTRel._Titulo_Browser;
            wOBrowser._Titulos_Campos = wcTitulosCampos;
            wOBrowser._Condicion = _oewManteTRel._CadenaFiltroRegistros();

            // Only an OK result loads the chosen code through _GetItem; cancelling leaves the
            // current item as it is.
            if (wOBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _ewManteTRel._GetItem(wOBrowser._Codigo, true);
            }
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Buscar(object sender, EventArgs e)
        {
            this._Buscar_Registro();
        }

        public virtual void _Cancelar_Cambios()
        {
            // Discards edits by reloading the data object.
            _ewManteTRel._Load();
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Cancelar(object sender, EventArgs e)
        {
            this._Cancelar_Cambios();
        }

        public virtual void _Editar_Registro() 
        {
            // Only changes the object's state; any locking follows from whatever applies that
            // state, such as _BloquearControles.
            _ewManteTRel._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Editar(object sender, EventArgs e)
        {
            this._Editar_Registro();
        }

        /// <summary>
        /// Both editing states lock the main navigation and unlock the bound boxes, and both
        /// viewing states do the reverse, so a record cannot be left mid-edit through main
        /// navigation. For any other state, navigation keeps its setting and the boxes are
        /// unlocked, because lbBloquear stays false.
        /// </summary>
        public virtual void _BloquearControles(ewMante._EstadosMantenimiento teEstado)
        {
            bool lbBloquear = false;

            // The toolbar gets the state first, whichever branch follows.
            btToolStripMantenimientos._Estado = teEstado;

            switch (teEstado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    {
                        this.btNavegacionewMante._ReadOnly = true;
                        lbBloquear = false;
                        break;
                    }
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    {
                        this.btNavegacionewMante._ReadOnly = true;
                        lbBloquear = false;
                        break;
                    }
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                    {
                        this.btNavegacionewMante._ReadOnly = false;
                        lbBloquear = true;
                        break;
                    }
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    {
                        this.btNavegacionewMante._ReadOnly = false;
                        lbBloquear = true;
                        break;
                    }
            }

            _Bloquear_Controles_Enlazados(this, lbBloquear);
        }

        private void _Bloquear_Controles_Enlazados(Control toCtrlBase, bool tbBloquear)
        {
            foreach (Control wCtrl in toCtrlBase.Controls)
            {
                if (wCtrl.Controls.Count > 0)
                {
                    this._Bloquear_Controles_Enlazados(wCtrl, tbBloquear);
                }
                else if (wCtrl is ewtextboxM)
                {
                    ewtextboxM wTxt = (ewtextboxM)wCtrl;

                    // Boxes without a data member stay as they are.
                    if (!string.IsNullOrWhiteSpace(wTxt._Binding_dataMember))
                    {
                        wTxt.ReadOnly = tbBloquear;
                    }
                }
            }
        }

        private void _Configurar_Controles_Enlazados(Control toCtrlBase)
        {
            foreach (Control wCtrl in toCtrlBase.Controls)
            {
                if (wCtrl.Controls.Count > 0)
                {
                    this._Configurar_Controles_Enlazados(wCtrl);
                }

                else if (wCtrl is ewtextboxM)
                {
                    ewtextboxM wTxt = (ewtextboxM)wCtrl;

                    if (!string.IsNullOrWhiteSpace(wTxt._Binding_dataMember))
                    {
                        // The field definition is looked up by the box's data member; a null entry
                        // leaves the box's _ewCampoTRel unchanged.
                        ewCampoTRel lwCampoTRel = _oewManteTRel._ListDefCampos[wTxt._Binding_dataMember];

                        if (lwCampoTRel != null)
                        {
                            wTxt._ewCampoTRel = lwCampoTRel;
                        }
                    }
                }
            }
        }

        public virtual void _Borrar_Registro()
        {
            // The current item is removed and then saved at once, so deletion takes effect without
            // a separate save.
            _oewManteTRel._DeleteItem(this._oewManteTRel._CurrentItem);

            _oewManteTRel._Save();
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Eliminar(object sender, EventArgs e)
        {
            this._Borrar_Registro();
        }

        /// <summary>
        /// Empty virtual hook; its toolbar button is hidden in the constructor.
        /// </summary>
        public virtual void _Mostrar_Grafica()
        {
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Grafica(object sender, EventArgs e)
        {
            this._Mostrar_Grafica();
        }

        public virtual void _Guardar_Registro()
        {
            _oewManteTRel._Save();
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Guardar(object sender, EventArgs e)
        {
            this._Guardar_Registro();
        }

        /// <summary>
        /// Empty here; being virtual, a derived form can supply printing.
        /// </summary>
        public virtual void _Imprimir_Registro()
        {
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Imprimir(object sender, EventArgs e)
        {
            this._Imprimir_Registro();
        }

        public virtual void _Nuevo_Registro()
        {
            _oewManteTRel._NewItem();
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Nuevo(object sender, EventArgs e)
        {
            this._Nuevo_Registro();
        }

        /// <summary>
        /// Empty here, so the exit button does not close the form unless a derived form overrides
        /// this.
        /// </summary>
        public virtual void _Cerrar_Formulario()
        {
        }

        private void btToolStripMantenimientos__btToolStripMantenimientos_Salir(object sender, EventArgs e)
        {
            this._Cerrar_Formulario();
        }

        private void FormManteTRel_Shown(object sender, EventArgs e)
        {
            // First binding happens here, after the form is displayed, so the data object must
            // already be assigned by then.
            _Refresh("");
        }

        private void btNavegacionewbuttonPrimer1_Click(object sender, EventArgs e)
        {
            // The four arrow buttons move within the related-table object itself, independent of
            // the main navigation control.
            _oewManteTRel._Goto(EW_GLOBAL._AccionsBotonera.Primero);
        }

        private void btNavegacionewbuttonAnterior1_Click(object sender, EventArgs e)
        {
            _oewManteTRel._Goto(EW_GLOBAL._AccionsBotonera.Anterior);
        }

        private void btNavegacionewbuttonSeguent1_Click(object sender, EventArgs e)
        {
            _oewManteTRel._Goto(EW_GLOBAL._AccionsBotonera.Siguiente);
        }

        private void btNavegacionewbuttonUltim1_Click(object sender, EventArgs e)
        {
            _oewManteTRel._Goto(EW_GLOBAL._AccionsBotonera.Ultimo);
        }
    }
}
