/*
 * Lets the user choose which visual element's style is edited in the property grids, keeps the
 * preview controls in step with those edits, writes the collapsible-panel style into the
 * configuration XML, and manages named styles held in the ldtEstilos table. Element selection runs
 * through comboBoxElementos and a family of Selecciona_ methods, each pointing pgewFormBase or
 * pgewMantenimientos at one style object. Grid rows whose descriptions are not fixed captions are
 * found through ewgridXMLMaster. The style-switching handlers share state: tstbEstiloNombre.Tag
 * holds the last committed style name, _HiHaCanvis marks unsaved edits, and _bComprovantCanvis and
 * _bCambiandoLinea block re-entrant events. Before another style is loaded, the handlers call
 * ComprobarCambiosEstilo and stop when it returns true; CargarNodosXMLTablaEstilos then rebuilds
 * _xmlConfiguracion and _diccionarioAppearence and repaints the form twice, resetting first and
 * loading second.
 */
using log4net;
using log4net.Config;
using Newtonsoft.Json.Linq;
using brinoria.db;
using brinoria.functions;
using EasesFunctions = brinoria.functions.FUNCTIONS;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace brinoria.formul.Forms
{
    public partial class frmAppaerance : brinoria.formul.Forms.FormAsistente
    {


        /// <summary>
        /// Pushes the collapsible-panel style held in ewPanelColapsableBase onto the preview panel,
        /// its title label, its text label and its title line. It then mirrors the same values into
        /// ewPanelColapsableXMLMaster so both objects stay in step. It runs after every edit made
        /// in the panel property grid.
        /// </summary>
        private void pgewPaneles_AplicaValors()
        {
            //Si els estils estan habilitats:
            if (ewPanelColapsableBase._AplicarEstilos)
            {
                // With styles enabled, every preview colour comes from the edited object, and the
                // title line is shown only when _MostrarLineaTitulo is true.
                this.panelPanelCentralColapsable.BackColor = ewPanelColapsableBase._ColorFondo;
                this.labelTituloPanelCentral.BackColor = ewPanelColapsableBase._ColorFondoTitulo;
                this.labelTituloPanelCentral.ForeColor = ewPanelColapsableBase._ColorTextoTitulo;
                this.ewlabelTextoPanelMantenimiento.ForeColor = ewPanelColapsableBase._ColorTextoControl;
                this.ewLinePanelCentral.Visible = ewPanelColapsableBase._MostrarLineaTitulo;
            }
            else
            {
                //Si els estils no estan aplicats agafem els colors del sistema
                this.panelPanelCentralColapsable.BackColor = SystemColors.Control;
                // With styles disabled, the preview falls back to system colours and the title
                // line is hidden, even though the stored colour values are kept.
                this.labelTituloPanelCentral.BackColor = SystemColors.ControlDark;
                this.labelTituloPanelCentral.ForeColor = SystemColors.ControlText;
                this.ewlabelTextoPanelMantenimiento.ForeColor = SystemColors.ControlText;
                this.ewLinePanelCentral.Visible = false;
            }

            // The copy to ewPanelColapsableXMLMaster runs in both branches, so it receives the
            // edited colours even when styles are switched off.
            ewPanelColapsableXMLMaster._AplicarEstilos = ewPanelColapsableBase._AplicarEstilos;
            ewPanelColapsableXMLMaster._ColorFondo = ewPanelColapsableBase._ColorFondo;
            ewPanelColapsableXMLMaster._ColorFondoDisabled = ewPanelColapsableBase._ColorFondoDisabled;
            ewPanelColapsableXMLMaster._ColorFondoTitulo = ewPanelColapsableBase._ColorFondoTitulo;
            ewPanelColapsableXMLMaster._ColorTextoControl = ewPanelColapsableBase._ColorTextoControl;
            ewPanelColapsableXMLMaster._ColorTextoTitulo = ewPanelColapsableBase._ColorTextoTitulo;
            ewPanelColapsableXMLMaster._MostrarLineaTitulo = ewPanelColapsableBase._MostrarLineaTitulo;

            // This runs after the branch, so the picture box follows whichever title colour was
            // just chosen. For example, it becomes SystemColors.ControlDark when styles are off.
            this.ewpicturebox1.BackColor = this.labelTituloPanelCentral.BackColor;
        }


        /// <summary>
        /// Rebuilds the ewPanelColapsable element under the top-level Apariencia node of
        /// _xmlConfiguracion. That node must already exist, because xApariencia is used without a
        /// null check. Each setting becomes a child element, and a final _Control element carries a
        /// digest of all of them plus the licence text.
        /// </summary>
        private void Save_Paneles()
        {
            XmlElement nodePart;
            // Accumulates element name and text in write order, and becomes the input of the
            // digest stored in _Control.
            string tcCadenaMD5 = "";

            XmlNode xApariencia = _xmlConfiguracion.SelectSingleNode("Apariencia");

            // Any previous panel element is removed first, so repeated saves replace the settings
            // instead of adding duplicate sections.
            XmlNode xPanelesColapsables = xApariencia.SelectSingleNode("brinoria.objetos.UserControls.ewPanelColapsable");//Si existeix l'esborrem
            if (xPanelesColapsables != null)
                xApariencia.RemoveChild(xPanelesColapsables);

            xPanelesColapsables = _xmlConfiguracion.CreateElement("brinoria.objetos.UserControls.ewPanelColapsable");
            xApariencia.AppendChild(xPanelesColapsables);

            //Si estan activats els estils:
            nodePart = _xmlConfiguracion.CreateElement("_AplicarEstilos");
            nodePart.InnerText = ewPanelColapsableBase._AplicarEstilos.ToString().ToLower();
            xPanelesColapsables.AppendChild(nodePart);
            tcCadenaMD5 += (nodePart.Name + nodePart.InnerText);

            nodePart = _xmlConfiguracion.CreateElement("_MostrarLineaTitulo");
            nodePart.InnerText = ewPanelColapsableBase._MostrarLineaTitulo.ToString().ToLower();
            xPanelesColapsables.AppendChild(nodePart);
            tcCadenaMD5 += (nodePart.Name + nodePart.InnerText);


            // Colours are stored as whatever text Color_To_Name returns, and that same text goes
            // into the digest input.
            nodePart = _xmlConfiguracion.CreateElement("_ColorFondo");
            nodePart.InnerText = Color_To_Name(ewPanelColapsableBase._ColorFondo);
            xPanelesColapsables.AppendChild(nodePart);
            tcCadenaMD5 += (nodePart.Name + nodePart.InnerText);

            nodePart = _xmlConfiguracion.CreateElement("_ColorFondoDisabled");
            nodePart.InnerText = Color_To_Name(ewPanelColapsableBase._ColorFondoDisabled);
            xPanelesColapsables.AppendChild(nodePart);
            tcCadenaMD5 += (nodePart.Name + nodePart.InnerText);

            nodePart = _xmlConfiguracion.CreateElement("_ColorFondoTitulo");
            nodePart.InnerText = Color_To_Name(ewPanelColapsableBase._ColorFondoTitulo);
            xPanelesColapsables.AppendChild(nodePart);
            tcCadenaMD5 += (nodePart.Name + nodePart.InnerText);

            nodePart = _xmlConfiguracion.CreateElement("_ColorTextoTitulo");
            nodePart.InnerText = Color_To_Name(ewPanelColapsableBase._ColorTextoTitulo);
            xPanelesColapsables.AppendChild(nodePart);
            tcCadenaMD5 += (nodePart.Name + nodePart.InnerText);

            nodePart = _xmlConfiguracion.CreateElement("_ColorTextoControl");
            nodePart.InnerText = Color_To_Name(ewPanelColapsableBase._ColorTextoControl);
            xPanelesColapsables.AppendChild(nodePart);
            tcCadenaMD5 += (nodePart.Name + nodePart.InnerText);

            // The licence text is appended after a "#" separator and the whole string is passed to
            // EasesFunctions._Md5. Changing the order of the elements above, or any value, changes
            // the stored _Control text.
            string tcLicencia = this.textBoxLicencia.Text;
            tcCadenaMD5 = tcCadenaMD5 + "#" + tcLicencia;
            tcCadenaMD5 = EasesFunctions._Md5(tcCadenaMD5);
            // _Control is appended last, after all the elements whose values it covers.
            nodePart = _xmlConfiguracion.CreateElement("_Control");
            nodePart.InnerText = tcCadenaMD5;
            xPanelesColapsables.AppendChild(nodePart);
        }














        /// <summary>
        /// Each property change in the panel grid re-applies the panel preview at once.
        /// </summary>
        private void pgewPaneles_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            pgewPaneles_AplicaValors();
        }


        /// <summary>
        /// Refreshing the grid repaints its rows, and ewgridXMLMaster_RowPrePaint then reapplies
        /// the colours to each one.
        /// </summary>
        private void pgewGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            ewgridXMLMaster.Refresh();
        }

        private void splitContainer2_Panel1_Enter(object sender, EventArgs e)
        {
            Selecciona_splitContainer2();
        }

        /// <summary>
        /// Each Selecciona_ method follows the same pattern: it sets the grid's object, limits the
        /// grid to categoriaVariosApariencia, and syncs the combo. Setting SelectedItem raises
        /// comboBoxElementos_SelectedIndexChanged only when the item actually changes. That handler
        /// calls this method again, which then sets the same item and stops.
        /// </summary>
        private void Selecciona_splitContainer2()
        {
            pgewFormBase.SelectedObject = this._oFormBase;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Formularios base";
        }

        private void menuStripPantalla_Enter(object sender, EventArgs e)
        {
            Selecciona_menuStripPantalla();
        }

        private void Selecciona_menuStripPantalla()
        {
            pgewFormBase.SelectedObject = this._oewStripsBase;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Menús, barras de botones y barras de estado";
        }

        private void ewlabelpantalla_Click(object sender, EventArgs e)
        {
            Selecciona_ewlabelpantalla();
        }

        private void Selecciona_ewlabelpantalla()
        {
            pgewFormBase.SelectedObject = this.ewlabelEstilosBase._PropiedadesDeEstilos;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Etiquetas, casillas y opciones";
        }

        private void ewgridpantalla_Enter(object sender, EventArgs e)
        {
            Selecciona_ewgridpantalla();
        }

        private void Selecciona_ewgridpantalla()
        {
            pgewFormBase.SelectedObject = this.ewgridXMLMaster;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Cuadrículas de datos";
        }

        private void botones_Enter(object sender, EventArgs e)
        {
            Selecciona_botones();
        }

        private void Selecciona_btDocAceptarBase()
        {
            pgewFormBase.SelectedObject = this.btDocAceptarBase._PropiedadesDeEstilos;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Botón aceptar";
        }

        /// <summary>
        /// Unlike the methods around it, this one targets pgewMantenimientos and leaves
        /// comboBoxElementos untouched.
        /// </summary>
        private void Selecciona_btTabsMantesBase()
        {
            pgewMantenimientos.SelectedObject = this.btTabsMantesBase._PropiedadesDeEstilos;
            pgewMantenimientos.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
        }

        /// <summary>
        /// The maintenance form uses its own filter, categoriaVariosAparienciaMantenimientos,
        /// rather than categoriaVariosApariencia.
        /// </summary>
        private void Selecciona_FormMante()
        {
            pgewMantenimientos.SelectedObject = this._oFormMante;
            pgewMantenimientos.BrowsableAttributes = new AttributeCollection(this.categoriaVariosAparienciaMantenimientos);
        }


        private void Selecciona_btDocCancelarBase()
        {
            pgewFormBase.SelectedObject = this.btDocCancelarBase._PropiedadesDeEstilos;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Botón cancelar";
        }



        private void Selecciona_botones()
        {
            pgewFormBase.SelectedObject = this.ewbuttonEstilosBase._PropiedadesDeEstilos;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Botones y elementos 3D";
        }

        private void Selecciona_tabcontrol()
        {
            pgewFormBase.SelectedObject = this.ewtabcontrol1._PropiedadesDeEstilos;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Grupo de páginas";
        }

        private void btNavegacionpantalla_Enter(object sender, EventArgs e)
        {
            Selecciona_btNavegacionpantalla();
        }

        private void Selecciona_btNavegacionpantalla()
        {
            // This method builds its own CategoryAttribute for "Varios_Apariencia" instead of
            // using the categoriaVariosApariencia field.
            System.Attribute CategoryAttribute = new System.ComponentModel.CategoryAttribute("Varios_Apariencia");
            pgewFormBase.SelectedObject = this._obtNavegacionewbutton._PropiedadesDeEstilos;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(CategoryAttribute);
            comboBoxElementos.SelectedItem = "Botones de navegación";
        }

        private void ewPanelColapsablepantalla_Enter(object sender, EventArgs e)
        {
            Selecciona_ewPanelColapsablepantalla();
        }

        private void Selecciona_ewPanelColapsablepantalla()
        {
            pgewFormBase.SelectedObject = this.ewPanelColapsableBase;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Paneles colapsables";
        }

        private void ewtextboxpantalla_Enter(object sender, EventArgs e)
        {
            Selecciona_ewtextboxpantalla();
        }

        private void Selecciona_ewtextboxpantalla()
        {
            pgewFormBase.SelectedObject = this.ewtextboxEstilosBase._PropiedadesDeEstilos;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
            comboBoxElementos.SelectedItem = "Cuadros de texto";
        }
        /// <summary>
        /// Maps each fixed caption in the combo to its Selecciona_ method. Any other text is taken
        /// as a grid line description.
        /// </summary>
        private void comboBoxElementos_SelectedIndexChanged(object sender, EventArgs e)
        {
            string laCategoria = comboBoxElementos.SelectedItem.ToString();
            switch (laCategoria)
            {
                case "Formularios base":
                    Selecciona_splitContainer2();
                    break;
                case "Menús, barras de botones y barras de estado":
                    Selecciona_menuStripPantalla();
                    break;
                case "Etiquetas, casillas y opciones":
                    Selecciona_ewlabelpantalla();
                    break;
                case "Cuadrículas de datos":
                    Selecciona_ewgridpantalla();
                    break;
                case "Botones y elementos 3D":
                    Selecciona_botones();
                    break;
                case "Botones de navegación":
                    Selecciona_btNavegacionpantalla();
                    break;
                case "Paneles colapsables":
                    Selecciona_ewPanelColapsablepantalla();
                    break;
                case "Cuadros de texto":
                    Selecciona_ewtextboxpantalla();
                    break;
                case "Botón aceptar":
                    Selecciona_btDocAceptarBase();
                    break;
                case "Botón cancelar":
                    Selecciona_btDocCancelarBase();
                    break;
                case "Grupo de páginas":
                    Selecciona_tabcontrol();
                    break;
                // The grid is searched for the first row whose TipoContingut object has a
                // _Descripcion equal to the caption. _bCambiandoLinea is raised while CurrentCell
                // moves, so ewgridXMLMaster_SelectionChanged ignores that move instead of writing
                // the combo back. If no row matches, the property grid keeps its previous object.
                default:
                    foreach (DataGridViewRow row in ewgridXMLMaster.Rows)
                    {
                        DataRowView drv = row.DataBoundItem as DataRowView;
                        // Each bound row is expected to be a DataRowView whose TipoContingut
                        // column holds an ewEstiloLineaVenta, because the cast is not checked.
                        ewEstiloLineaVenta laLiniaVenta = (ewEstiloLineaVenta)drv.Row["TipoContingut"];
                        if (laLiniaVenta._Descripcion == laCategoria)
                        {
                            _bCambiandoLinea = true;
                            ewgridXMLMaster.CurrentCell = row.Cells[0];
                            SeleccionarLinia_ewgridXMLMaster(laLiniaVenta);
                            _bCambiandoLinea = false;
                            break;
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// Row colours are applied just before each row is drawn, so any change to the grid or line
        /// styles appears on the next paint.
        /// </summary>
        private void ewgridXMLMaster_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            PintarLinia_ewgridXMLMaster(this.ewgridXMLMaster.Rows[e.RowIndex]);
        }


        /// <summary>
        /// Moure's dins les linies fas que la propietat Enter de la grid no es dispari, que si es dispara la propietat de CurrentCell.
        /// </summary>
        private void ewgridXMLMaster_SelectionChanged(object sender, EventArgs e)
        {
            // Selection moves made by comboBoxElementos_SelectedIndexChanged are ignored here, so
            // the combo and the grid do not feed each other.
            if (_bCambiandoLinea) return;
            DataGridViewRow row = this.ewgridXMLMaster.CurrentRow;
            if (row == null) return;
            DataRowView drv = row.DataBoundItem as DataRowView;
            ewEstiloLineaVenta laLiniaVenta = (ewEstiloLineaVenta)drv.Row["TipoContingut"];
            // A line with a blank description cannot be matched to a combo item, so the grid as a
            // whole is selected instead.
            if (string.IsNullOrWhiteSpace(laLiniaVenta._Descripcion))
            {
                Selecciona_ewgridpantalla();
                return;
            }
            // Setting the combo reaches the default branch of
            // comboBoxElementos_SelectedIndexChanged, which finds this row again and shows the
            // line in the property grid.
            comboBoxElementos.SelectedItem = laLiniaVenta._Descripcion;
        }


        /// <summary>
        /// Shows the line object itself in pgewFormBase. Unlike the other Selecciona_ methods, it
        /// does not set the combo, because its callers arrive from the combo.
        /// </summary>
        private void SeleccionarLinia_ewgridXMLMaster(ewEstiloLineaVenta toLiniaVenta)
        {
            pgewFormBase.SelectedObject = toLiniaVenta;
            pgewFormBase.BrowsableAttributes = new AttributeCollection(this.categoriaVariosApariencia);
        }


        /// <summary>
        /// Lines whose _Nombre begins with "Normal" take the grid-wide colours. Every other line
        /// uses its own font and back colours for both the normal and the selected state, so
        /// selecting it does not change its look. _Nombre is expected to have at least six
        /// characters for the prefix test.
        /// </summary>
        private void PintarLinia_ewgridXMLMaster(DataGridViewRow toRow = null)
        {
            // When no row is passed, the current row is used. If there is none, nothing is
            // painted.
            if (toRow == null)
            {
                toRow = this.ewgridXMLMaster.CurrentRow;
                if (toRow == null) return;
            }
            DataRowView drv = toRow.DataBoundItem as DataRowView;
            ewEstiloLineaVenta laLiniaVenta = (ewEstiloLineaVenta)drv.Row["TipoContingut"];
            if (laLiniaVenta._Nombre.Substring(0, 6) == "Normal")
            {
                // For "Normal" lines, the grid's style colours apply only while _AplicarEstilos is
                // set. Otherwise the colours come from _oDefaultCellStyle.
                if (ewgridXMLMaster._AplicarEstilos)
                {
                    toRow.DefaultCellStyle.ForeColor = ewgridXMLMaster._ColorFuenteCelda;
                    toRow.DefaultCellStyle.BackColor = ewgridXMLMaster._ColorFondoCelda;
                    toRow.DefaultCellStyle.SelectionForeColor = ewgridXMLMaster._ColorFuenteSelCelda;
                    toRow.DefaultCellStyle.SelectionBackColor = ewgridXMLMaster._ColorFondoSelCelda;
                }
                else
                {
                    toRow.DefaultCellStyle.ForeColor = ewgridXMLMaster._oDefaultCellStyle.ForeColor;
                    toRow.DefaultCellStyle.BackColor = ewgridXMLMaster._oDefaultCellStyle.BackColor;
                    toRow.DefaultCellStyle.SelectionForeColor = ewgridXMLMaster._oDefaultCellStyle.SelectionForeColor;
                    toRow.DefaultCellStyle.SelectionBackColor = ewgridXMLMaster._oDefaultCellStyle.SelectionBackColor;
                }
            }
            else
            {
                toRow.DefaultCellStyle.ForeColor = laLiniaVenta._ColorFuente;
                toRow.DefaultCellStyle.BackColor = laLiniaVenta._ColorFondo;
                toRow.DefaultCellStyle.SelectionForeColor = laLiniaVenta._ColorFuente;
                toRow.DefaultCellStyle.SelectionBackColor = laLiniaVenta._ColorFondo;
            }
        }

        private void splitContainer5_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        private void splitContainer7_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }


        private void btToolStripPantalla_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            btToolStripPantalla._btToolStripMantenimientos_Salir += btToolStripPantalla__btToolStripMantenimientos_Salir;

        }

        private void btToolStripPantalla__btToolStripMantenimientos_Salir(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// If a style name is present, unsaved changes are checked first, and choosing Cancel in
        /// that prompt aborts. The combo then switches to DropDown and Text and Tag are cleared, so
        /// the user can type a new name. When focus leaves, the typed name differs from the empty
        /// Tag, and tstbEstiloNombre_Leave loads it as a new style.
        /// </summary>
        private void tsbEstiloNuevo_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.tstbEstiloNombre.Text))
                if (ComprobarCambiosEstilo()) return;
            this.tsbEstiloPredeterminado.CheckState = CheckState.Unchecked;
            this.lblPredeterminado.Visible = false;
            this.tsbEstiloPredeterminado.ForeColor = SystemColors.GrayText;
            this._cFitxer = "";
            this.tstbEstiloNombre.DropDownStyle = ComboBoxStyle.DropDown;
            this.tstbEstiloNombre.Text = "";
            this.tstbEstiloNombre.Tag = "";
            this.tstbEstiloNombre.Focus();
        }

        /// <summary>
        /// Loads the named style from ldtEstilos into _xmlConfiguracion, or registers the name as a
        /// new unsaved style, and then refreshes every preview from it.
        /// </summary>
        private void CargarNodosXMLTablaEstilos(string tcNombreEstilo)
        {
            // Observem quin estil de la taula de estils s'ha escollit.
            DataRow[] loDR_Estils = ldtEstilos.Select("Nombre = '" + Convert.ToString(tcNombreEstilo).Replace("'", "''") + "'");
            bool bEsEstilNouTaula = (loDR_Estils.Length == 0);
            // Carreguem el XML corrensponent al estil preconfigurat per l'empresa o existent

            if (!bEsEstilNouTaula)
            {
                // Only an existing style clears the XML and the dictionary. A new name keeps
                // whatever configuration is currently loaded.
                _diccionarioAppearence.Clear();
                _xmlConfiguracion.RemoveAll();
                string lcXMLEstilPreconfigurat = loDR_Estils[0]["XML"].ToString();
                // A blank stored XML is replaced by an empty Apariencia root, so the child loop
                // below still finds the node.
                if (string.IsNullOrWhiteSpace(lcXMLEstilPreconfigurat))
                    _xmlConfiguracion.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><Apariencia> </Apariencia>");
                else
                    _xmlConfiguracion.LoadXml(lcXMLEstilPreconfigurat);

                foreach (XmlNode loNode in _xmlConfiguracion["Apariencia"].ChildNodes)
                {
                    // Each top-level child is registered under its element name, so later lookups
                    // by name find the node just loaded.
                    _diccionarioAppearence.SetValue(loNode.Name, loNode);
                }

                // A null Predet value counts as not default.
                if (loDR_Estils[0]["Predet"] != System.DBNull.Value && Convert.ToBoolean(loDR_Estils[0]["Predet"]))
                {
                    this.tsbEstiloPredeterminado.CheckState = CheckState.Checked;
                    this.lblPredeterminado.Visible = true;
                    this.tsbEstiloPredeterminado.ForeColor = Color.Green;
                }
                else
                {
                    this.tsbEstiloPredeterminado.CheckState = CheckState.Unchecked;
                    this.lblPredeterminado.Visible = false;
                    this.tsbEstiloPredeterminado.ForeColor = SystemColors.GrayText;
                }
                // A freshly loaded style starts with no pending changes.
                _HiHaCanvis = false;
            }
            else
            {
                this.tsbEstiloPredeterminado.CheckState = CheckState.Unchecked;
                this.tstbEstiloNombre.Tag = tcNombreEstilo;
                this.tstbEstiloNombre.Items.Add(tcNombreEstilo);
                // A new name is added to the combo list and marked as changed, so leaving or
                // switching prompts for a save.
                _HiHaCanvis = true; // Es estil nou, per tant el guardem al sortir.
            }
            // Text and Tag are both set to the loaded name, so the later comparisons against Tag
            // see nothing pending. DropDownList stops further typing.
            this.tstbEstiloNombre.Text = tcNombreEstilo;
            this.tstbEstiloNombre.Tag = tcNombreEstilo;
            this.tstbEstiloNombre.DropDownStyle = ComboBoxStyle.DropDownList;
            // The first pass resets every object to its defaults. The second pass then loads the
            // saved values over them for an existing style, so any setting missing from the XML
            // stays at its default. For a new style, the second pass loads nothing.
            RepintarObjectesForm(true, false);  // Actualitzo els objectes amb l'estil nomes considera els valors del surauxtxt
            RepintarObjectesForm(false, bEsEstilNouTaula);
            AplicarValors();    // Actualitzo els valors del formulari
        }

        /// <summary>
        /// When Text equals Tag, the style is already loaded, as after CargarNodosXMLTablaEstilos
        /// or a Cancel in ComprobarCambiosEstilo, so nothing is done.
        /// </summary>
        private void tstbEstiloNombre_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tstbEstiloNombre.Text == Convert.ToString(tstbEstiloNombre.Tag)) return;
            
            // A true result means the user cancelled the save prompt, so the previous style stays.
            if (ComprobarCambiosEstilo()) return;
            // Fem un bucle per si sortim del combo i tornem a posar un automatic nonmes surti un missatge
            if (!_bComprovantCanvis)
                CargarNodosXMLTablaEstilos(this.tstbEstiloNombre.Text);
        }

        /// <summary>
        /// Repaints the form and its three tab pages through
        /// FUNCIONESESTILOS._RepintarObjectesForm, and then either resets or loads the strips, the
        /// navigation button and the three sample forms. The third argument is true whenever this
        /// call resets or the style is new.
        /// </summary>
        private void RepintarObjectesForm(bool tbRestablecer = false, bool tbEsNou = false)
        {
            FUNCIONESESTILOS._RepintarObjectesForm(this, tbRestablecer, tbRestablecer | tbEsNou);
            FUNCIONESESTILOS._RepintarObjectesForm(this.tabPageForm, tbRestablecer, tbRestablecer | tbEsNou);
            FUNCIONESESTILOS._RepintarObjectesForm(this.tabPageListados, tbRestablecer, tbRestablecer | tbEsNou);
            FUNCIONESESTILOS._RepintarObjectesForm(this.tabPageMantenimientos, tbRestablecer, tbRestablecer | tbEsNou);
            // Resetting returns each object to its defaults and re-enables styles on it.
            if (tbRestablecer)
            {
                this.btToolStripPantalla._StripBase._ResetAllProperties();
                this.btToolStripPantalla._StripBase._AplicarEstilos = true;
                this.btToolStripMantenimientos._StripBase._ResetAllProperties();
                this.btToolStripMantenimientos._StripBase._AplicarEstilos = true;
                this.menuStripMantenimiento._StripBase._ResetAllProperties();
                this.menuStripMantenimiento._StripBase._AplicarEstilos = true;
                this.menuStripPantalla._StripBase._ResetAllProperties();
                this.menuStripPantalla._StripBase._AplicarEstilos = true;
                this._obtNavegacionewbutton._PropiedadesDeEstilos._ResetAllProperties();
                this._obtNavegacionewbutton._PropiedadesDeEstilos._AplicarEstilos = true;

                this._oFormBase._ResetAllProperties(false);
                this._oFormBase._AplicarEstilos = true;
                this._oFormMante._ResetAllProperties(false);
                this._oFormMante._AplicarEstilos = true;
                this._oFormListado._ResetAllProperties(false);
                this._oFormListado._AplicarEstilos = true;
            }
            else if (!tbEsNou)
            {
                this.btToolStripPantalla._StripBase._CargarEstilo();
                this.btToolStripMantenimientos._StripBase._CargarEstilo();
                this.menuStripMantenimiento._StripBase._CargarEstilo();
                this.menuStripPantalla._StripBase._CargarEstilo();
                this._obtNavegacionewbutton._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btNavegacionewbutton");
                this._oFormBase._CargarEstilo();
                this._oFormBase._AplicarEstilo();
                this._oFormMante._CargarEstilo();
                this._oFormMante._AplicarEstilo();
                this._oFormListado._CargarEstilo();
                this._oFormListado._AplicarEstilo();
            }
            // The wizard's own buttons and the form itself are always left unstyled with the
            // system back colour, so the editor does not take on the style being edited.
            this.btAnterior._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSiguiente._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btEjecutar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btCancelar._PropiedadesDeEstilos._AplicarEstilos = false;
            this._AplicarEstilos = false;
            this.BackColor = SystemColors.Control;
            // The grid lines and the form values are refreshed after every repaint, covering any
            // parameter the style lacks.
            this.InicialitzarLiniesVenda();   //Ho fem per actualitzar la grid
            this.AplicarValors();   //Fem la actualitzacó al repintar per si el estil no te algún dels parametres
            this.ewgridXMLMaster.Focus();
        }






        private void tsbEstiloGuardar_Click(object sender, EventArgs e)
        {
            this.ewgridXMLMaster.Focus();
            GuardarEstilo();

        }

        /// <summary>
        /// The target name comes from Tag, which is the last committed name, and falls back to the
        /// combo text. Without either, the user is told to supply one and nothing is saved.
        /// </summary>
        private void GuardarEstilo()
        {
            string lcNombreEstilo = "";
            if ((this.tstbEstiloNombre.Tag != null) && !string.IsNullOrWhiteSpace(this.tstbEstiloNombre.Tag.ToString()))
                lcNombreEstilo = this.tstbEstiloNombre.Tag.ToString().Trim();
            if (string.IsNullOrWhiteSpace(lcNombreEstilo))
                lcNombreEstilo = this.tstbEstiloNombre.Text.ToString().Trim();
            if (string.IsNullOrWhiteSpace(lcNombreEstilo))
            {
                MessageBox.Show("Debe suministrar un nombre para guardar el estilo.", "Guardar estilo",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.tstbEstiloNombre.Focus();
                return;
            }
            // Comprobamos si existe el estilo
            DataRow[] loDR_Estils = ldtEstilos.Select("Nombre = '" + lcNombreEstilo.Replace("'", "''") + "'");
            // An existing name is saved over its row id. Otherwise Save receives 0.
            if (loDR_Estils.Length > 0)
            {
                // Sobreescribe existente
                Save(Convert.ToInt16(loDR_Estils[0]["id"]));
            }
            else
            {
                //Guarda nuevo precondigurado
                Save(0);
            }
            // The flag is cleared after either save path, so the next switch does not prompt.
            _HiHaCanvis = false;

        }



        /// <summary>
        /// Deletion needs confirmation. It is refused while FUNCIONESESTILOS._IsEstiloInAnyPerfil
        /// reports the style as assigned to a profile.
        /// </summary>
        private void tsbEstiloBorrar_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("¿Seguro que desea borrar el estilo seleccionado?", "Borrar estilo", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
            string lcNombreEstilo = this.tstbEstiloNombre.Text.Trim();
            if (!string.IsNullOrWhiteSpace(lcNombreEstilo))
            {
                DataRow[] loDR_Estils = ldtEstilos.Select("Nombre = '" + lcNombreEstilo.Replace("'", "''") + "'");
                if (loDR_Estils.Length > 0)
                {
                    int liID = Convert.ToInt16(loDR_Estils[0]["ID"]);
                    if (FUNCIONESESTILOS._IsEstiloInAnyPerfil(liID))
                    {
                        MessageBox.Show("No puede borrar este estilo porque está asignado a algún perfil.", "Borrar estilo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    // Esborrem el registre de la taula d'estils
                    DB.SQLExec("Delete From " + DB.SQLDatabase("COMUNES", "ESTILOS") + " Where ID = " + DB.SQLString(liID, 0, ' ', false));
                    // Esborrem el fitxer predeterminat
                    if (loDR_Estils[0]["Predet"] != System.DBNull.Value && Convert.ToBoolean(loDR_Estils[0]["Predet"]))
                    {
                        string lcXMLFile = FUNCIONESESTILOS._Get_Estil_File(".predet");
                        if (System.IO.File.Exists(lcXMLFile))
                            System.IO.File.Delete(lcXMLFile);
                    }

                    // Esborrem el registre en  la taula que està en memoria
                    loDR_Estils[0].Delete();
                }
                // The name is removed from the combo and the form is reset even when no stored row
                // matched. With Text now empty, RestablecerEstilo leaves _HiHaCanvis false.
                this.tstbEstiloNombre.Items.Remove(lcNombreEstilo);
                this.tstbEstiloNombre.Text = "";
                this.tstbEstiloNombre.Tag = "";
                RestablecerEstilo();

            }

        }

        private void tstbEstiloNombre_Enter(object sender, EventArgs e)
        {
            // Entering the combo records its current text as the baseline that Leave and KeyPress
            // compare against.
            tstbEstiloNombre.Tag = tstbEstiloNombre.Text;
        }

        private void tstbEstiloNombre_Leave(object sender, EventArgs e)
        {
            // Only a changed name triggers the save check and the load.
            if ((Convert.ToString(tstbEstiloNombre.Tag)) != tstbEstiloNombre.Text)
            {
                if (ComprobarCambiosEstilo()) return;
                // Fem un bucle per si sortim del combo i tornem a posar un automatic nonmes surti un missatge
                CargarNodosXMLTablaEstilos(this.tstbEstiloNombre.Text);
            }
        }

        /// <summary>
        /// Returns true only when the user chooses Cancel. A blank Tag, a check already in
        /// progress, or no pending changes all return false without a prompt.
        /// </summary>
        private bool ComprobarCambiosEstilo()
        {
            bool lbIsError = false;
            string lcEstil = Convert.ToString(tstbEstiloNombre.Tag);
            if (string.IsNullOrWhiteSpace(lcEstil)) return lbIsError;
            // _bComprovantCanvis blocks nested checks raised by events fired while the prompt is
            // open. It is cleared again before returning.
            if (_bComprovantCanvis) return false;
            _bComprovantCanvis = true;
            if (_HiHaCanvis)
            {
                DialogResult ldrResult = MessageBox.Show("¿Desea guardar los cambios en el estilo " + lcEstil + "?",
                    "Guardar estilo", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (ldrResult == DialogResult.Yes)
                {
                    GuardarEstilo();
                    lbIsError = false;
                }
                if (ldrResult == DialogResult.No)
                {
                    // Discarding a style that was never stored removes its name from the combo
                    // list.
                    DataRow[] loDR_Estils = ldtEstilos.Select("Nombre = '" + lcEstil.Replace("'", "''") + "'");
                    if (loDR_Estils.Length == 0)
                        tstbEstiloNombre.Items.Remove(lcEstil);
                    lbIsError = false;
                }
                if (ldrResult == DialogResult.Cancel)
                {
                    // On Cancel, the combo text returns to the committed name. Because Text then
                    // equals Tag, tstbEstiloNombre_SelectedIndexChanged does nothing.
                    tstbEstiloNombre.Text = Convert.ToString(tstbEstiloNombre.Tag);
                    lbIsError = true;
                }
            }
            _bComprovantCanvis = false;
            return lbIsError;
        }

        /// <summary>
        /// Toggling the default flag counts as a change. The label and the button colour follow the
        /// new check state.
        /// </summary>
        private void tsbEstiloPredeterminado_Click(object sender, EventArgs e)
        {
            _HiHaCanvis = true;
            if (tsbEstiloPredeterminado.CheckState == CheckState.Checked)
                tsbEstiloPredeterminado.CheckState = CheckState.Unchecked;
            else
                tsbEstiloPredeterminado.CheckState = CheckState.Checked;
            this.lblPredeterminado.Visible = (tsbEstiloPredeterminado.CheckState == CheckState.Checked);
            if (this.lblPredeterminado.Visible)
                this.tsbEstiloPredeterminado.ForeColor = Color.Green;
            else
                this.tsbEstiloPredeterminado.ForeColor = SystemColors.GrayText;
        }

        private void tsbEstiloRestablecer_Click(object sender, EventArgs e)
        {
            RestablecerEstilo();
        }

        /// <summary>
        /// Clears the dictionary and blanks the XML of the matching in-memory row, without touching
        /// the database. It then repaints with full reset. Changes are flagged only when a style
        /// name is present, so a later switch offers to save the reset state.
        /// </summary>
        private void RestablecerEstilo()
        {
            this._diccionarioAppearence.Clear();
            string lcNomEstil = Convert.ToString(this.tstbEstiloNombre.Text);
            DataRow[] loDR_Estils = ldtEstilos.Select("Nombre = '" + lcNomEstil.Replace("'", "''") + "'");
            if (loDR_Estils.Length > 0)
                loDR_Estils[0]["XML"] = "";
            RepintarObjectesForm(true);
            _HiHaCanvis = !string.IsNullOrWhiteSpace(this.tstbEstiloNombre.Text);
        }

        private void tsbEstiloAnterior_Click(object sender, EventArgs e)
        {
            // Moving by index raises tstbEstiloNombre_SelectedIndexChanged, so navigation runs the
            // same save check and load as picking an item.
            if (tstbEstiloNombre.SelectedIndex > 0)
                tstbEstiloNombre.SelectedIndex = tstbEstiloNombre.SelectedIndex - 1;
        }

        private void tsbEstiloSiguiente_Click(object sender, EventArgs e)
        {
            // With nothing selected (index -1) and a non-empty list, this moves to the first item.
            if (tstbEstiloNombre.SelectedIndex < tstbEstiloNombre.Items.Count - 1)
                tstbEstiloNombre.SelectedIndex = tstbEstiloNombre.SelectedIndex + 1;
        }



        protected override void btCancelar_Click(object sender, EventArgs e)
        {
            // A cancelled save prompt keeps the form open.
            if (ComprobarCambiosEstilo()) return;
            base.btCancelar_Click(sender, e);
        }


        private void tstbEstiloNombre_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter with a changed name runs the same check and load as leaving the
            // combo.
            if ((e.KeyChar == '\r') && Convert.ToString(tstbEstiloNombre.Tag) != tstbEstiloNombre.Text)
            {
                if (ComprobarCambiosEstilo()) return;
                // Fem un bucle per si sortim del combo i tornem a posar un automatic nonmes surti un missatge
                CargarNodosXMLTablaEstilos(this.tstbEstiloNombre.Text);
            }
        }

        private void tstbEstiloNombre_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These handlers run on both Click and Enter, so an element is selected by mouse and by
        /// keyboard focus alike.
        /// </summary>
        private void btDocAceptarBase_Click(object sender, EventArgs e)
        {
            Selecciona_btDocAceptarBase();
        }

        private void btDocCancelarBase_Click(object sender, EventArgs e)
        {
            Selecciona_btDocCancelarBase();
        }

        private void btDocCancelarBase_Enter(object sender, EventArgs e)
        {
            Selecciona_btDocCancelarBase();
        }

        private void btDocAceptarBase_Enter(object sender, EventArgs e)
        {
            Selecciona_btDocAceptarBase();
        }

        private void btTabsMantesBase_Enter(object sender, EventArgs e)
        {
            Selecciona_btTabsMantesBase();
        }

        private void btTabsMantesBase_Click(object sender, EventArgs e)
        {
            Selecciona_btTabsMantesBase();
        }

        private void FormMante_Click(object sender, EventArgs e)
        {
            Selecciona_FormMante();
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The tab control and both labels open the tab control's style.
        /// </summary>
        private void ewtabcontrol1_Enter(object sender, EventArgs e)
        {
            Selecciona_tabcontrol();
        }

        private void label3_Click(object sender, EventArgs e)
        {
            Selecciona_tabcontrol();
        }

        private void label5_Click(object sender, EventArgs e)
        {
            Selecciona_tabcontrol();
        }
    }
}
