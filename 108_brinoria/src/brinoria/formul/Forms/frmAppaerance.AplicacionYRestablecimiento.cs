/*
 * Previews the appearance settings edited in this form's property grids and stores two of its
 * setting groups into an XML configuration document. Each PropertyGrid edits a style object
 * (_oFormBase, _oFormListado, _oFormMante or the base style controls); its change events call an
 * apply method that copies colours and flags from that object onto the sample controls, and
 * AplicarValors() runs every such method at once. The reset buttons put single properties back to
 * their defaults, and buttonRestablecerTodo deletes the whole configuration file. Save_Listados
 * and Save_Mantenimientos rebuild their node under the "Apariencia" element and add a _Control
 * value computed from the saved name/value pairs plus textBoxLicencia.Text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using brinoria.functions;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public partial class frmAppaerance : FormAsistente
    {
        /// <summary>
        /// Copies the base button's style onto the combo box's own style object one property at a
        /// time. A property added to _PropiedadesDeEstilos reaches ewcomboboxpantalla only if a
        /// matching assignment is added here.
        /// </summary>
        private void AplicarAlsAltresBotons(ewbutton tobtOrigen, ewcombobox tobtDesti)
        {
             // The on/off flag is copied along with the colours, so the combo box follows the base
             // button's apply setting as well as its colours.
             tobtDesti._PropiedadesDeEstilos._AplicarEstilos= tobtOrigen._PropiedadesDeEstilos._AplicarEstilos;
             tobtDesti._PropiedadesDeEstilos._ColorFuente= tobtOrigen._PropiedadesDeEstilos._ColorFuente;
            tobtDesti._PropiedadesDeEstilos._AnguloDegradado =tobtOrigen._PropiedadesDeEstilos._AnguloDegradado;
            tobtDesti._PropiedadesDeEstilos._ColorBorde= tobtOrigen._PropiedadesDeEstilos._ColorBorde ;
            tobtDesti._PropiedadesDeEstilos._ColorFondoClaro= tobtOrigen._PropiedadesDeEstilos._ColorFondoClaro;
             tobtDesti._PropiedadesDeEstilos._ColorFondoClaroMouseDown= tobtOrigen._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
             tobtDesti._PropiedadesDeEstilos._ColorFondoClaroMouseMove= tobtOrigen._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
             tobtDesti._PropiedadesDeEstilos._ColorFondoOscuro= tobtOrigen._PropiedadesDeEstilos._ColorFondoOscuro;
             tobtDesti._PropiedadesDeEstilos._ColorFondoOscuroMouseDown= tobtOrigen._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
             tobtDesti._PropiedadesDeEstilos._ColorFondoOscuroMouseMove= tobtOrigen._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            tobtDesti._PropiedadesDeEstilos._ColorResalte= tobtOrigen._PropiedadesDeEstilos._ColorResalte;
            tobtDesti._PropiedadesDeEstilos._ColorTransparenteImagen= tobtOrigen._PropiedadesDeEstilos._ColorTransparenteImagen;
            tobtDesti._PropiedadesDeEstilos._DistanciaDegradado= tobtOrigen._PropiedadesDeEstilos._DistanciaDegradado;
            tobtDesti._PropiedadesDeEstilos._EstiloDeBorde= tobtOrigen._PropiedadesDeEstilos._EstiloDeBorde;
            tobtDesti._PropiedadesDeEstilos._EstiloDeBoton= tobtOrigen._PropiedadesDeEstilos._EstiloDeBoton;
            tobtDesti._PropiedadesDeEstilos._RadioRedondeo= tobtOrigen._PropiedadesDeEstilos._RadioRedondeo;
        }

        private void AplicarAlsAltresBotons(ewbutton tobtOrigen, ewgrid tobtDesti)
        {
        }

        /// <summary>
        /// Maps the selected tree node to a tab page by its position. Node.Index is the position
        /// among the node's siblings, so a child node at position 0, 1 or 2 would also select one
        /// of these cases.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            switch (e.Node.Index)
            {
                case 0:
                    changeBehaviour("tabPageForm", false, true, true);
                    break;
                case 1:
                    changeBehaviour("tabPageListados", true, true, true);
                    break;
                case 2:
                    changeBehaviour("tabPageMantenimientos", true, false, true);
                    break;
                // Any node past the third has no matching case and changes nothing.
                default:
                    break;
            }
        }

        /// <summary>
        /// Setup order matters: each PropertyGrid is given its object and category filter before
        /// its apply method runs, so the sample controls start from the loaded values rather than
        /// from designer defaults.
        /// </summary>
        private void frmAppaerance_Load(object sender, EventArgs e)
        {
            // Selecting the first entry puts the sample combo box into a state with visible text
            // before styles are applied to it.
            ewcomboboxpantalla.SelectedIndex = 0;
            
            pgewFormBase.SelectedObject = _oFormBase;

            // muestra solo la categoria requerida
            pgewFormBase.BrowsableAttributes = new AttributeCollection(categoriaVariosApariencia);

            // Full pass over every area, including the listados and mantenimientos previews that
            // are applied again just below.
            AplicarValors();

              pgewListados.SelectedObject = _oFormListado;
              pgewListados.BrowsableAttributes = new AttributeCollection(categoriaVariosAparienciaListados);
              pgewListados_AplicaValors();


            // With DialogResult.None, clicking these sample accept and cancel buttons does not set
            // the form's DialogResult, so a modal form is not closed by the preview.
            btDocAceptar1.DialogResult = DialogResult.None;
            btDocCancelar1.DialogResult = DialogResult.None;
            pgewMantenimientos.SelectedObject = _oFormMante;
            pgewMantenimientos.BrowsableAttributes = new AttributeCollection(categoriaVariosAparienciaMantenimientos);
            pgewMantenimientos_AplicaValors();
            pbLateral.BringToFront();

            // Selecting the first node here raises AfterSelect when the selection changes, which
            // opens the base form tab.
            treeViewObjectes.SelectedNode = treeViewObjectes.Nodes[0];

            // loImg is not reset between the blocks below. When a control has no
            // ToolboxBitmapAttribute, the image from the previous block (or null for the first
            // block) is stored under the new key.
            Image loImg = null;
            ToolboxBitmapAttribute loAtt;
            // boto
            loAtt = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(ewbuttonEstilosBase)[typeof(ToolboxBitmapAttribute)];
            if (loAtt != null)
            {
                loImg = loAtt.GetImage(ewbuttonEstilosBase);
            }
            imageListNodes.Images.Add("boto", loImg);
            // label
            loAtt = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(ewlabelEstilosBase)[typeof(ToolboxBitmapAttribute)];
            if (loAtt != null)
            {
                loImg = loAtt.GetImage(ewlabelEstilosBase);
            }
            imageListNodes.Images.Add("label", loImg);
            // form
            loAtt = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(_oFormBase)[typeof(ToolboxBitmapAttribute)];
            if (loAtt != null)
            {
                loImg = loAtt.GetImage(_oFormBase);
            }
            imageListNodes.Images.Add("form", loImg);
            // grid
            loAtt = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(ewgridXMLMaster)[typeof(ToolboxBitmapAttribute)];
            if (loAtt != null)
            {
                loImg = loAtt.GetImage(ewgridXMLMaster);
            }
            imageListNodes.Images.Add("grid", loImg);

            // panel colapsable
            loAtt = (ToolboxBitmapAttribute)TypeDescriptor.GetAttributes(ewPanelColapsableBase)[typeof(ToolboxBitmapAttribute)];
            if (loAtt != null)
            {
                loImg = loAtt.GetImage(ewPanelColapsableBase);
            }
            imageListNodes.Images.Add("panel", loImg);

            // A blank 16x15 bitmap is stored under "inici" so that key has an empty icon.
            Bitmap bmpImg = new Bitmap(16, 15);
            imageListNodes.Images.Add("inici", bmpImg);

            // The image list is attached before the nodes' ImageKey values are set, so the keys
            // resolve against it.
            treeViewObjectes.ImageList = imageListNodes;


            // All three top-level nodes (form, listados, mantenimientos) use the same "form" icon
            // for both normal and selected states.
            treeViewObjectes.Nodes[0].ImageKey = "form";
            treeViewObjectes.Nodes[0].SelectedImageKey = "form";

            // listados
            treeViewObjectes.Nodes[1].ImageKey = "form";
            treeViewObjectes.Nodes[1].SelectedImageKey = "form";

            // mantenimientos
            treeViewObjectes.Nodes[2].ImageKey = "form";
            treeViewObjectes.Nodes[2].SelectedImageKey = "form";

            // images
            buttonRestablecerForm.Image = brinoria.images.Properties.Resources.mant_undo_16;
            buttonRestablecerListados.Image = brinoria.images.Properties.Resources.mant_undo_16;
            buttonRestablecerMantenimientos.Image = brinoria.images.Properties.Resources.mant_undo_16;
            buttonRestablecerTodo.Image = brinoria.images.Properties.Resources.mant_undo_16;

            tsbEstiloRestablecer.Image = brinoria.images.Properties.Resources.mant_undo_16;
            tsbEstiloGuardar.Image = brinoria.images.Properties.Resources.save_16;
            tsbEstiloBorrar.Image = brinoria.images.Properties.Resources.mant_delete_16;
            tsbEstiloNuevo.Image = brinoria.images.Properties.Resources.doc_new_16;
            tsbEstiloPredeterminado.Image = brinoria.images.Properties.Resources.mant_accept_16;
            tsbEstiloAnterior.Image = brinoria.images.Properties.Resources.move_previous_16;
            tsbEstiloSiguiente.Image = brinoria.images.Properties.Resources.move_next_16;

            tsbCerrar.Image = brinoria.images.Properties.Resources.salir_16x16;

            // Fixed position for lblPredeterminado, set in code after the rest of the layout.
            lblPredeterminado.Location = new Point(275, 67);
        }

        /// <summary>
        /// Runs after Load, once the form is visible: the grid rows exist by now, so their cells
        /// can be painted, and the base form tab is shown again.
        /// </summary>
        private void frmAppaerance_Shown(object sender, EventArgs e)
        {
            BackColor = SystemColors.Control;

            // contorno de las celdas de las lineas
            foreach (DataGridViewRow loRow in ewgridXMLMaster.Rows)
            {
                // PintarLinia_ewgridXMLMaster is applied to each row in turn; rows added later are
                // not handled by this loop.
                PintarLinia_ewgridXMLMaster(loRow);
            }

            // cargamos primer nodo
            changeBehaviour("tabPageForm", false, true, true);
        }

        /// <summary>
        /// Any edit in the base grid marks the form as changed, even when the label matches no case
        /// below and nothing is re-applied.
        /// </summary>
        void pgewFormBase_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            _HiHaCanvis = true;
            // The label of the changed item's parent entry picks which area to refresh. For
            // example, editing a colour nested under the entry labelled
            // "brinoria.objetos.ewlabelEstilosBase" reaches Aplicar_Labels only.
            AplicarValors(e.ChangedItem.Parent.Label);
        }

        /// <summary>
        /// Dispatches one area's apply method by label; the labels must match the grid text
        /// exactly, including the namespace prefix where it appears.
        /// </summary>
        private void AplicarValors(string tcObject)
        {
            switch (tcObject)
            {
                case "FormBase":
                    Aplicar_FormBase();
                    break;
                case "brinoria.objetos.ewlabelEstilosBase":
                    Aplicar_Labels();
                    break;
                case "brinoria.objetos.ewbuttonEstilosBase":
                    AplicarAlsAltresBotons();
                    break;
                case "brinoria.objetos.btNavegacionEstilosBase":
                    AplicarAlsAltresBotons();
                    break;
                case "brinoria.objetos.ewtabcontrolEstilosBase":
                    AplicarTabControl();
                    break;
                // A grid change refreshes both the grid itself and its line styles; a line-style
                // change needs only the second step.
                case "ewgrid":
                    Aplicar_Grid();
                    Aplicar_LiniesGrid();
                    break;
                case "brinoria.objetos.ewEstiloLineaVenta":
                    Aplicar_LiniesGrid();
                    break;
                case "ewPanelColapsable":
                    pgewPaneles_AplicaValors();
                    break;
                case "brinoria.objetos.ewStripsBase":
                    Aplicar_MenuStrip();
                    break;
                case "brinoria.objetos.ewtextboxEstilosBase":
                    Aplicar_TextBox();
                    break;
                // Unknown labels are ignored without error.
                default:
                    break;
            }
        }

        /// <summary>
        /// Re-applies every preview area in sequence. Aplicar_LiniesGrid is not part of this pass;
        /// line styles are redrawn only through the "ewgrid" and line-style cases of the overload
        /// above.
        /// </summary>
        private void AplicarValors()
        {
            Aplicar_FormBase();
            Aplicar_Labels();
            AplicarAlsAltresBotons();
            AplicarTabControl();
            Aplicar_Grid();
            pgewPaneles_AplicaValors();
            Aplicar_MenuStrip();
            Aplicar_TextBox();
            pgewMantenimientos_AplicaValors();
            pgewListados_AplicaValors();
        }

        /// <summary>
        /// Refresh forces an immediate repaint so the grid shows the current style values.
        /// </summary>
        private void Aplicar_Grid()
        {
            ewgridXMLMaster.Refresh();
        }

        /// <summary>
        /// Hiding and reshowing the grid makes it repaint fully, so per-row line styles are drawn
        /// again.
        /// </summary>
        private void Aplicar_LiniesGrid()
        {
            this.ewgridXMLMaster.Visible = false;
            this.ewgridXMLMaster.Visible = true;
        }

        /// <summary>
        /// Spreads the base text box style to the samples: the normal background and font colours
        /// go to the combo box's attached text box and to ewtextboxpantalla.
        /// </summary>
        private void Aplicar_TextBox()
        {
            ewcomboboxpantalla._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFondo;
            ewcomboboxpantalla._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFuente;
            ewtextboxpantalla._PropiedadesDeEstilos._ColorFondo = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFondo;
            ewtextboxpantalla._PropiedadesDeEstilos._ColorFuente = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFuente;

            // The two code and name boxes receive only the locked-state colours, so they preview
            // how a read-only field looks.
            ewtextboxCodigo._PropiedadesDeEstilos._ColorFondoBloqueado = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFondoBloqueado;
            ewtextboxCodigo._PropiedadesDeEstilos._ColorFuenteBloqueado = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFuenteBloqueado;
            ewtextboxNombre._PropiedadesDeEstilos._ColorFondoBloqueado = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFondoBloqueado;
            ewtextboxNombre._PropiedadesDeEstilos._ColorFuenteBloqueado = ewtextboxEstilosBase._PropiedadesDeEstilos._ColorFuenteBloqueado;
        }

        /// <summary>
        /// One shared styler object is pointed at each strip in turn; _oControl must be set before
        /// each _AplicarEstilo call, since that call styles whichever control is assigned at the
        /// time. After this method, _oControl is left on the status strip.
        /// </summary>
        private void Aplicar_MenuStrip()
        {
            _oewStripsBase._oControl = this.menuStripPantalla;
            _oewStripsBase._AplicarEstilo();
            _oewStripsBase._oControl = this.btToolStripPantalla;
            _oewStripsBase._AplicarEstilo();
            _oewStripsBase._oControl = this.menuStripMantenimiento;
            _oewStripsBase._AplicarEstilo();
            _oewStripsBase._AplicarEstilo();
            _oewStripsBase._oControl = this.btToolStripMantenimientos;
            _oewStripsBase._AplicarEstilo();
            _oewStripsBase._oControl = this.ewstatusstrippantalla;
            _oewStripsBase._AplicarEstilo();
        }
        /// <summary>
        /// Picks one back colour and applies it to the four container panels behind the preview:
        /// SystemColors.Control when styling is off, otherwise the edited _BackColor.
        /// </summary>
        private void Aplicar_FormBase()
        {
            Color loCol = SystemColors.Control;
            
            if (!_oFormBase._AplicarEstilos)
            {
                loCol = SystemColors.Control;
            }
            else
            {
                // aplicamos los cambios realizados
                loCol = _oFormBase._BackColor;
            }

            splitContainer2.Panel1.BackColor = loCol;
            splitContainer7.Panel1.BackColor = loCol;
            panelPanelCentral.BackColor = loCol;
            btNavegacionpantalla.BackColor = loCol;
        }

        /// <summary>
        /// When styling is off, the base label's ForeColor is first reset to the system text
        /// colour, so the copies below spread that system colour instead of a styled one.
        /// </summary>
        private void Aplicar_Labels()
        {
            if (!ewlabelEstilosBase._PropiedadesDeEstilos._AplicarEstilos)
            {
                ewlabelEstilosBase.ForeColor = SystemColors.ControlText;
            }
            // ewlabelXMLMaster takes the apply flag and its font colour through its style object,
            // while the name and code labels take the ForeColor directly.
            ewlabelXMLMaster._PropiedadesDeEstilos._AplicarEstilos = ewlabelEstilosBase._PropiedadesDeEstilos._AplicarEstilos;
            ewlabelXMLMaster._PropiedadesDeEstilos._ColorFuente= ewlabelEstilosBase.ForeColor;


            ewlabelNombre.ForeColor = ewlabelEstilosBase.ForeColor;
            ewlabelCodigo.ForeColor = ewlabelEstilosBase.ForeColor;
            // The radio button and check box read _ColorFuente from the style object instead of
            // ForeColor, so the reset at the top of this method does not change what they receive.
            ewradiobuttonpantalla.ForeColor = ewlabelEstilosBase._PropiedadesDeEstilos._ColorFuente;
            ewcheckboxpantalla.ForeColor = ewlabelEstilosBase._PropiedadesDeEstilos._ColorFuente;
        }

        /// <summary>
        /// Copies ewbuttonEstilosBase's style to each sample button and to the combo box in the
        /// listed order; the single-argument call handles the navigation button.
        /// </summary>
        private void AplicarAlsAltresBotons()
        {
            // grid
            AplicarAlsAltresBotons(ewbuttonEstilosBase, ewbuttonXMLMaster);
            AplicarAlsAltresBotons(ewbuttonEstilosBase, btDocAceptar1);
            AplicarAlsAltresBotons(ewbuttonEstilosBase, btDocCancelar1);
            AplicarAlsAltresBotons(ewbuttonEstilosBase, ewbutton1);
            AplicarAlsAltresBotons(ewbuttonEstilosBase, ewbutton2);
            AplicarAlsAltresBotons(ewbuttonEstilosBase, ewbutton3);
            // boton filtro
            AplicarAlsAltresBotons(ewbuttonEstilosBase, ewbuttonFiltro1);
            AplicarAlsAltresBotons(ewbuttonEstilosBase, ewcomboboxpantalla);
            AplicarAlsAltresBotons(_obtNavegacionewbutton);
        }
        
        /// <summary>
        /// Copies the flag from the tab control's style object to its own property, then Invalidate
        /// queues a repaint so the change shows.
        /// </summary>
        private void AplicarTabControl()
        {
            ewtabcontrol1._AplicarEstilos = ewtabcontrol1._PropiedadesDeEstilos._AplicarEstilos;
            ewtabcontrol1.Invalidate();
        }

        /// <summary>
        /// Resets the property currently selected in pgewFormBase, chosen by the group text in
        /// comboBoxElementos; an item must be selected, since SelectedItem is dereferenced
        /// directly.
        /// </summary>
        private void buttonRestablecerForm_Click(object sender, EventArgs e)
        {
            string lcNom = comboBoxElementos.SelectedItem.ToString();
            switch (lcNom)
            {
                case "Formularios base":
                    // Every named case goes through _ResetDefaultPropertyValue, which resets on
                    // the grid's SelectedObject.
                    _ResetDefaultPropertyValue(pgewFormBase, _oFormBase);
                    break;
                case "Menús, barras de botones y barras de estado":
                    _ResetDefaultPropertyValue(pgewFormBase, ewbuttonEstilosBase);
                    break;
                case "Etiquetas, casillas y opciones":
                    _ResetDefaultPropertyValue(pgewFormBase, ewlabelEstilosBase._PropiedadesDeEstilos);
                    break;
                case "Cuadrículas de datos":
                    _ResetDefaultPropertyValue(pgewFormBase, ewgridXMLMaster);
                    break;
                case "Botones y elementos 3D":
                    _ResetDefaultPropertyValue(pgewFormBase, ewbuttonEstilosBase);
                    break;
                case "Botones de navegación":
                    _ResetDefaultPropertyValue(pgewFormBase, _obtNavegacionewbutton);
                    break;
                case "Paneles colapsables":
                    _ResetDefaultPropertyValue(pgewFormBase, ewPanelColapsableBase);
                    break;
                case "Cuadros de texto":
                    _ResetDefaultPropertyValue(pgewFormBase, ewtextboxEstilosBase);
                    break;
                case "Botón aceptar":
                    _ResetDefaultPropertyValue(pgewFormBase, btDocAceptarBase);
                    break;
                case "Botón cancelar":
                    _ResetDefaultPropertyValue(pgewFormBase, btDocCancelarBase);
                    break;
                case "Grupo de páginas":
                    _ResetDefaultPropertyValue(pgewFormBase, ewtabcontrol1);
                    break;
                // Any other group text is treated as a detail-line description and searched for
                // among the grid rows.
                default:

                    // buscamos la linea de detalle
                    foreach (DataGridViewRow loRow in ewgridXMLMaster.Rows)
                    {
                        // Each row must be bound to a DataRowView whose "TipoContingut" column
                        // holds an ewEstiloLineaVenta; otherwise the cast throws.
                        ewEstiloLineaVenta loCnt = (ewEstiloLineaVenta)((DataRowView)loRow.DataBoundItem).Row["TipoContingut"];
                        if (loCnt._Descripcion == lcNom)
                        {
                            // Only a selected property entry has a descriptor; if a category row
                            // is selected, the grid is just refreshed. The loop stops at the first
                            // line whose description matches.
                            if (pgewFormBase.SelectedGridItem.PropertyDescriptor != null)
                            {
                                loCnt._RestablecerColoresPredeterminados(pgewFormBase.SelectedGridItem.PropertyDescriptor.Name);
                            }
                            pgewFormBase.Refresh();
                            break;
                        }
                    }
                    break;
            }
            // After any reset, every preview area is re-applied so the sample controls match the
            // restored values.
            AplicarValors();
        }

        /// <summary>
        /// Returns without change when the selected entry has no descriptor, as for a category row.
        /// Otherwise PropertyDescriptor.ResetValue restores that one property on the grid's
        /// SelectedObject, using its default-value rules, and Refresh redraws the grid.
        /// </summary>
        void _ResetDefaultPropertyValue(PropertyGrid toPropertyGrid, object toCtrl)
        {
            if (toPropertyGrid.SelectedGridItem.PropertyDescriptor == null)
            {
                return;
            }
            toPropertyGrid.SelectedGridItem.PropertyDescriptor.ResetValue(toPropertyGrid.SelectedObject);
            toPropertyGrid.Refresh();
        }

        /// <summary>
        /// Resets every property entry in a PropertyGrid at once by reaching into the grid's
        /// internal view through reflection.
        /// </summary>
        void _ResetAllProperties(PropertyGrid toPropertyGrid)
        {
            // Reads the PropertyGrid's non-public "gridView" field; if the framework has no field
            // by that name, GetField returns null and GetValue throws.
            Object loGrid = toPropertyGrid.GetType().
                GetField("gridView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
                    GetValue(toPropertyGrid);
            // Invokes the view's non-public GetAllGridEntries method to obtain the entries as a
            // GridItemCollection.
            GridItemCollection loGridItemCollection =
                (GridItemCollection)loGrid.GetType().InvokeMember("GetAllGridEntries",
                   System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod |
                     System.Reflection.BindingFlags.Instance, null, loGrid, null);
            foreach (GridItem loItem in loGridItemCollection)
            {
                // Every entry that has a PropertyDescriptor is reset; category rows have none and
                // are skipped.
                if (loItem.PropertyDescriptor != null)
                {
                    loItem.PropertyDescriptor.ResetValue(toPropertyGrid.SelectedObject);
                }
            }
            // A single Refresh after the loop redraws all reset values together.
            toPropertyGrid.Refresh();
        }

        /// <summary>
        /// Wipes the whole stored appearance only after a Yes answer; No leaves everything as it is
        /// and keeps the form open.
        /// </summary>
        private void buttonRestablecerTodo_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Esta opción borrará por completo la actual configuración sin posibilidad de recuperarla." + Environment.NewLine + "¿Desea continuar y borrar la configuración?", "Borrar configuración", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
                // The existence check avoids an exception when no configuration file has been
                // written yet.
                if (File.Exists(_cFitxer))
                {
                    File.Delete(_cFitxer);
                }
                // The in-memory appearance dictionary is cleared as well as the file, and the form
                // then closes.
                _diccionarioAppearence.Clear();
                this.Close();
            }
        }

        /// <summary>
        /// Resets the selected listados property and immediately re-applies the listados preview,
        /// since resetting does not raise PropertyValueChanged.
        /// </summary>
        private void buttonRestablecerListados_Click(object sender, EventArgs e)
        {
            _ResetDefaultPropertyValue(pgewListados, _oFormListado);
            pgewListados_AplicaValors();
        }

        void pgewListados_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            pgewListados_AplicaValors();
        }

        /// <summary>
        /// Colours the listados sample controls from _oFormListado when its apply flag is set;
        /// otherwise it uses fixed system and named colours. In both cases the grid is refreshed at
        /// the end.
        /// </summary>
        private void pgewListados_AplicaValors()
        {
            if (_oFormListado._AplicarEstilosListado)
            {
                // Filter samples show the two states: checkbox2 and ewlabel9 take the
                // active-filter font colour, while the others take the base-filter colour.
                ewcheckbox1.ForeColor = _oFormListado._ColorFuenteListadosFiltroBase;
                ewcheckbox2.ForeColor = _oFormListado._ColorFuenteListadosFiltroActivo;
                ewcheckbox3.ForeColor = _oFormListado._ColorFuenteListadosFiltroBase;
                ewcheckbox4.ForeColor = _oFormListado._ColorFuenteListadosFiltroBase;
                // This check box follows the base label's colour, not a listados setting, and is
                // set only in this branch.
                ewcheckboxpantalla.ForeColor = ewlabelEstilosBase.ForeColor;
                ewlabel5.ForeColor = _oFormListado._ColorFuenteListadosFiltroBase;
                ewlabel9.ForeColor = _oFormListado._ColorFuenteListadosFiltroActivo;
                ewlabel12.ForeColor = _oFormListado._ColorFuenteListadosFiltroBase;
                ewlabel13.ForeColor = _oFormListado._ColorFuenteListadosFiltroBase;

                ewpanelListadosFiltroBase1.BackColor = _oFormListado._ColorFondoListadosFiltroBase;
                ewpanelListadosFiltroBase2.BackColor = _oFormListado._ColorFondoListadosFiltroBase;
                ewpanelListadosFiltroBase3.BackColor = _oFormListado._ColorFondoListadosFiltroBase;
                ewpanelListadosFiltroActivo1.BackColor = _oFormListado._ColorFondoListadosFiltroActivo;

                ewlabelListadoTitulo.ForeColor = _oFormListado._ColorFuenteListadoTitulo;
                ewlabelListadoOpciones.ForeColor = _oFormListado._ColorFuenteListadoOpciones;

                ewpanelListadosFiltros.BackColor = _oFormListado._ColorFondoListadosFiltros;
                ewpanelListadosOpcionesTitulo.BackColor = _oFormListado._ColorFondoListadosOpcionesTitulo;
                ewpanelListadosOpciones.BackColor = _oFormListado._ColorFondoListadosOpciones;
                ewcheckboxListadosOpciones.ForeColor = _oFormListado._ColorFuenteOpcionesListados;
            }
            else
            {
                ewcheckboxListadosOpciones.ForeColor = SystemColors.ControlText;
                ewcheckbox1.ForeColor = SystemColors.ControlText;
                ewcheckbox2.ForeColor = SystemColors.ControlText;
                ewcheckbox3.ForeColor = SystemColors.ControlText;
                ewcheckbox4.ForeColor = SystemColors.ControlText;
                ewlabel5.ForeColor = SystemColors.ControlText;
                ewlabel9.ForeColor = SystemColors.ControlText;
                ewlabel12.ForeColor = SystemColors.ControlText;
                ewlabel13.ForeColor = SystemColors.ControlText;

                ewpanelListadosFiltroBase1.BackColor = SystemColors.Control;
                ewpanelListadosFiltroBase2.BackColor = SystemColors.Control;
                ewpanelListadosFiltroBase3.BackColor = SystemColors.Control;
                // With styling off, the active filter panel keeps a fixed light colour (RGB 220,
                // 255, 220), so it still stands out from the base filter panels.
                ewpanelListadosFiltroActivo1.BackColor =  Color.FromArgb(220,255,220);

                ewlabelListadoTitulo.ForeColor = SystemColors.ControlText;
                ewlabelListadoOpciones.ForeColor = SystemColors.ControlText;

                ewpanelListadosFiltros.BackColor = SystemColors.Control;
                ewpanelListadosOpcionesTitulo.BackColor = Color.DarkGray;

                ewpanelListadosOpciones.BackColor = Color.Gainsboro;
            }
                // The grid is redrawn in both branches so it shows current values after a reset.
                pgewListados.Refresh();
            
        }

        /// <summary>
        /// Replaces the FormListado node under "Apariencia" in _xmlConfiguracion with one child
        /// element per listados setting, followed by a _Control element.
        /// </summary>
        private void Save_Listados()
        {
            XmlElement xmlE;
            String cVal = "";

            // The document must already contain an "Apariencia" element; if it does not,
            // xmlNApariencia is null and the next line throws.
            XmlNode xmlNApariencia = _xmlConfiguracion.SelectSingleNode("Apariencia");
            XmlNode xmlN = xmlNApariencia.SelectSingleNode("brinoria.formul.Forms.FormListado");
            if (xmlN != null)
            {
                // The old node is removed and a new one is appended, so the saved node always ends
                // up as the last child of "Apariencia".
                xmlNApariencia.RemoveChild(xmlN);
            }
            xmlN = _xmlConfiguracion.CreateElement("brinoria.formul.Forms.FormListado");
            xmlNApariencia.AppendChild(xmlN);

            // _AplicarEstilosListado
            xmlE = _xmlConfiguracion.CreateElement("_AplicarEstilosListado");
            // Booleans are written in lower case, as "true" or "false".
            xmlE.InnerText = _oFormListado._AplicarEstilosListado.ToString().ToLower();
            xmlN.AppendChild(xmlE);
            // cVal collects each element name followed by its text, in writing order. For example,
            // it starts "_AplicarEstilosListadotrue_ColorFuenteListadoTitulo" followed by that
            // colour's name.
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFuenteListadoTitulo
            xmlE = _xmlConfiguracion.CreateElement("_ColorFuenteListadoTitulo");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFuenteListadoTitulo);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFuenteListadoOpciones
            xmlE = _xmlConfiguracion.CreateElement("_ColorFuenteListadoOpciones");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFuenteListadoOpciones);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoListadosFiltros
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoListadosFiltros");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFondoListadosFiltros);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoListadosOpciones
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoListadosOpciones");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFondoListadosOpciones);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoListadosOpcionesTitulo
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoListadosOpcionesTitulo");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFondoListadosOpcionesTitulo);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFuenteOpcionesListados
            xmlE = _xmlConfiguracion.CreateElement("_ColorFuenteOpcionesListados");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFuenteOpcionesListados);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoListadosFiltroBase
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoListadosFiltroBase");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFondoListadosFiltroBase);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoListadosFiltroActivo
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoListadosFiltroActivo");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFondoListadosFiltroActivo);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFuenteListadosFiltroBase
            xmlE = _xmlConfiguracion.CreateElement("_ColorFuenteListadosFiltroBase");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFuenteListadosFiltroBase);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFuenteListadosFiltroActivo
            xmlE = _xmlConfiguracion.CreateElement("_ColorFuenteListadosFiltroActivo");
            xmlE.InnerText = Color_To_Name(_oFormListado._ColorFuenteListadosFiltroActivo);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // textBoxLicencia.Text is appended after a "#" separator, so the _Control value
            // changes with that box's content as well as with the settings.
            String loLic = textBoxLicencia.Text;
            cVal += "#" + loLic;
            // The concatenated string is replaced by FUNCTIONS._Md5's result. Reordering the
            // blocks above or renaming an element changes the value written.
            cVal = FUNCTIONS._Md5(cVal);

            // _Md5
            xmlE = _xmlConfiguracion.CreateElement("_Control");
            xmlE.InnerText = cVal;
            xmlN.AppendChild(xmlE);
        }

        /// <summary>
        /// Colours the maintenance title, header and left panel samples from _oFormMante when its
        /// apply flag is set; otherwise it uses fixed colours.
        /// </summary>
        private void pgewMantenimientos_AplicaValors()
        {
            if (_oFormMante._AplicarEstilosMantenimiento)
            {
                labelTituloMantenimiento.ForeColor = _oFormMante._ColorFuenteTitulo;
                panelTituloMantenimiento.BackColor = _oFormMante._ColorFondoCabecera;
                panelIzquierdoMantenimiento.BackColor = _oFormMante._ColorFondoPanelIzquierdo;
            }
            else
            {
                labelTituloMantenimiento.ForeColor = SystemColors.ControlText;
                panelTituloMantenimiento.BackColor = Color.White;
                panelIzquierdoMantenimiento.BackColor = Color.DarkGray;
            }
                // The grid is refreshed in both cases so reset values are redrawn.
                pgewMantenimientos.Refresh();

        }

        /// <summary>
        /// Same pattern as Save_Listados for the FormMante node: the old node is replaced, each
        /// value element is added to the cVal chain, and the chain ends with "#" and
        /// textBoxLicencia.Text before FUNCTIONS._Md5.
        /// </summary>
        private void Save_Mantenimientos()
        {
            XmlElement xmlE;
            String cVal = "";

            // Requires the "Apariencia" element to exist, as in Save_Listados.
            XmlNode xmlNApariencia = _xmlConfiguracion.SelectSingleNode("Apariencia");
            XmlNode xmlN = xmlNApariencia.SelectSingleNode("brinoria.formul.Forms.FormMante");
            if (xmlN != null)
            {
                xmlNApariencia.RemoveChild(xmlN);
            }
            xmlN = _xmlConfiguracion.CreateElement("brinoria.formul.Forms.FormMante");
            xmlNApariencia.AppendChild(xmlN);

            // _AplicarEstilosMantenimiento
            xmlE = _xmlConfiguracion.CreateElement("_AplicarEstilosMantenimiento");
            // The flag is stored as lower-case "true" or "false", and the same text goes into
            // cVal.
            xmlE.InnerText = _oFormMante._AplicarEstilosMantenimiento.ToString().ToLower();
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoCabecera
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoCabecera");
            xmlE.InnerText = Color_To_Name(_oFormMante._ColorFondoCabecera);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFuenteTitulo
            xmlE = _xmlConfiguracion.CreateElement("_ColorFuenteTitulo");
            xmlE.InnerText = Color_To_Name(_oFormMante._ColorFuenteTitulo);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoPanelIzquierdo
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoPanelIzquierdo");
            xmlE.InnerText = Color_To_Name(_oFormMante._ColorFondoPanelIzquierdo);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            // _ColorFondoPanelesCentrales
            xmlE = _xmlConfiguracion.CreateElement("_ColorFondoPanelesCentrales");
            xmlE.InnerText = Color_To_Name(_oFormMante._ColorFondoPanelesCentrales);
            xmlN.AppendChild(xmlE);
            cVal += xmlE.Name + xmlE.InnerText;

            String loLic = textBoxLicencia.Text;
            cVal += "#" + loLic;
            cVal = FUNCTIONS._Md5(cVal);

            // _Md5
            xmlE = _xmlConfiguracion.CreateElement("_Control");
            xmlE.InnerText = cVal;
            xmlN.AppendChild(xmlE);
        }
        /// <summary>
        /// Resets the selected maintenance property, then re-applies the preview, since a reset
        /// does not raise PropertyValueChanged.
        /// </summary>
        private void buttonRestablecerMantenimientos_Click(object sender, EventArgs e)
        {
            _ResetDefaultPropertyValue(pgewMantenimientos, _oFormMante);
            pgewMantenimientos_AplicaValors();
        }

        /// <summary>
        /// Keeps the maintenance preview in step with each edit made in its grid.
        /// </summary>
        void pgewMantenimientos_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            pgewMantenimientos_AplicaValors();
        }
    }
}
