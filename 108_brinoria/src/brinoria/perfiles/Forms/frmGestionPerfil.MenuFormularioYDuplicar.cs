namespace brinoria.perfiles.Forms
{
  using global::brinoria.db;
  using global::brinoria.formul;
  using global::brinoria.formul.Forms;
  using global::brinoria.images;
  using Properties = global::brinoria.images.Properties;
  using global::brinoria.objetos;
  using global::brinoria.@global;
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::System.Data;
  using global::System.Drawing;
  using global::System.Globalization;
  using global::System.IO;
  using global::System.Linq;
  using global::System.Threading;
  using System.Windows.Forms;
  using global::Ionic.Zip;

  /// <summary>
  /// Gestionar los diferentes perfiles-
  /// </summary>
  public partial class frmGestionPerfil : FormBase
  {
  /// <summary>
  /// Menú contextual desplegable para realizar diferentes operaciones con los objetos del perfil del diseñador.
  /// </summary>
  /// <param name="tcOpcion">Información del menú concreto.</param>
  /// <param name="tcNombre_Objeto">Nombre del objeto.</param>
    private void Opcion_Menu(string tcOpcion, string tcNombre_Objeto, bool llTabControl = false)
    {
      bool lSeleccionado = false;
      string lcNombre;
      Control oControl = Devolver_Control_Del_Perfil(tcNombre_Objeto);

      // These three options all mean "add to the selection". The other options either take the
      // control out of the selection or act on the whole list.
      lSeleccionado = (tcOpcion == "Seleccionar" || tcOpcion == "Seleccionar_Control" || tcOpcion == "Buscar_Control_Y_Seleccionarlo");

      if (oControl != null)
      {
        if (lSeleccionado || tcOpcion == "Quitar" || tcOpcion == "Quitar_Todos" || tcOpcion == "Cortar" || tcOpcion == "Copiar")
        {
          ewPanel oPanel = _Devolver_Panel_Del_Control(oControl);
          if (oPanel != null)
          {
            if (tcOpcion == "Copiar")
            {
              _oControl_Copiar = oControl;
            }
            if (tcOpcion == "Cortar")
            {

              // Cutting clears the other selected controls, so a later "delete selected" cannot
              // remove controls the user meant to move.
              _oControl_Cortar = oControl;
              // si hay controles seleccionados los deseleccionamos. para que no nos salga mal si posteriormente le damos a borrar un control y no los controles seleccionados que se han cortados
              if (_Lista_Controles_Seleccionados.Count > 0)
                Deseleccionar_Controles_Seleccionados(oControl);
            }
            if (lSeleccionado || tcOpcion == "Quitar" || tcOpcion == "Quitar_Todos")
            {
              if (lSeleccionado)
                _Lista_Controles_Seleccionados.Add(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
              else
              {
                // quitar el control de la lista de controles seleccionados, dicha 'resta' de controles no es necesaria 
                // cuando queremos quitar todos los controles
                if (tcOpcion != "Quitar_Todos")
                  _Lista_Controles_Seleccionados.Remove(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
              }

              oPanel._Seleccionado = lSeleccionado;

              if (tcOpcion == "Quitar" || tcOpcion == "Quitar_Todos")
                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
              else
                // refrescar el panel pq si hacemos click sobre el control 
                // y pulsamos CTRL+V lo pega, entonces hay que refrescar.
                oPanel.Refresh();

              // En el caso de TabControl se hace en Opcion_Menu_Seleccionar_TabControl, para añadir los controles del tabControl
              if (lSeleccionado && !llTabControl)
                RefrescarControlesEdicion("");
            }
          }
        }
      }



      if (tcOpcion == "Izquierda")
      {
        Align_Left(_Lista_Controles_Seleccionados);
      }
      if (tcOpcion == "Derecha")
      {
        Align_Right(_Lista_Controles_Seleccionados);
      }
      if (tcOpcion == "Arriba")
      {
        Align_Top(_Lista_Controles_Seleccionados);
      }
      if (tcOpcion == "Abajo")
      {
        Align_Bottom(_Lista_Controles_Seleccionados);
      }


      // como hay varios controles seleccionados quiere decir que todos los puedo borrar,
      // pq para seleccionar varios seguro que se ha cumplido todas las condiciones para seleccionar un control
      if (tcOpcion == "EliminarCtrSelec")
      {
        if (_Lista_Controles_Seleccionados.Count > 0)
        {
          bool lBorrar = true;
          // Only a single selected control is checked with Podemos_Borrar_Control. With several
          // selected, the check is skipped because each one already passed the selection rules.
          if (_Lista_Controles_Seleccionados.Count == 1)
            lBorrar = Podemos_Borrar_Control(tcNombre_Objeto, true);

          lBorrar = lBorrar && _MessageBox((_Lista_Controles_Seleccionados.Count > 1) ? "¿ Está seguro de eliminar todos los controles seleccionados ?" :
              "¿ Está seguro de eliminar el control seleccionado ?", "Perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
          if (lBorrar)
          {
            foreach (Control item in _Lista_Controles_Seleccionados)
            {
              lcNombre = item.Name.ToString();

              // The selection frame is removed before the control is deleted, so nothing is drawn
              // around a control that no longer exists.
              Opcion_Menu("Quitar_Todos", lcNombre);

              if (Devolver_Nombre_Clase(item).ToLower().Trim() == "ewtabpage")
                Borrar_Control_TabControl(lcNombre);
              else
                Borrar_Control(lcNombre);
            }

            _Lista_Controles_Seleccionados.Clear();
          }
        }
      }

      // borrar solo el control seleccionado
      if (tcOpcion == "Eliminar")
      {
        // A control that is deleted directly is first taken out of the selection, so later bulk
        // actions never touch a deleted control.
        if (Control_Seleccionado(oControl))
          Deseleccionar_Controles_Seleccionados(oControl);

        Borrar_Control(tcNombre_Objeto);
      }

      if (tcOpcion == "Eliminar_TabControl")
      {
        if (Control_Seleccionado(oControl))
          Deseleccionar_Controles_Seleccionados(oControl);

        Borrar_Control_TabControl(tcNombre_Objeto);
      }
    }

  /// <summary>
  /// Acción particular del perfil si sale el mensaje de aviso en el botón de opciones.
  /// </summary>
  /// <param name="tcOpcion">Opción del menú contextual.</param>
  /// <param name="tcNombre_Objeto">Nombre del objeto.</param>
    private void Opcion_Menu_Avisar(string tcOpcion, string tcNombre_Objeto)
    {
      _MessageBox("Para probar las diferentes opciones añadidas en el botón de opciones es necesario ejecutar " +
        "el perfil en modo de no diseño.", "Botón de opciones", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
    }

  /// <summary>
  /// Función para las opciones del menú contextual pegar pata el control.
  /// </summary>
  /// <param name="tcTipo">Tipo de operación en concreto que querta realizar sobre el objeto.</param>
    private void Opcion_Menu_Pegar_Control(string tcTipo)
    {
      string lcNombre_Perfil = string.Empty;
      string lcConsulta = string.Empty;
      string lcPadre = string.Empty;
      string lcPadre2 = string.Empty;
      string lcParent = string.Empty;
      bool lTabControl_Padre = false;
      bool lSeleccionado = false;

      if (_lGestion)
      {
        if (_oControl_Cortar != null)
        {
          lcNombre_Perfil = _oControl_Cortar.Name.ToString();

          // The control name goes inside quotes in a DataTable filter expression, so a name
          // containing a quote would break the filter.
          lcConsulta = "Nombre_Objeto = " + "'" + lcNombre_Perfil + "'";
          foreach (DataRow oRow in _dtPerfil.Select(lcConsulta))
          {
            Actualizar_Datatable_Detalle("Opcion_Menu_Pegar_Control", oRow);

            // The same rows are selected again after Actualizar_Datatable_Detalle, which may have
            // changed the table. The code below uses only the first row.
            DataRow[] arrRow = _dtPerfil.Select(lcConsulta);
            if (arrRow.Count() > 0)
            {
              Control oControl = Devolver_Control_Del_Perfil(lcNombre_Perfil);
              if (oControl != null)
              {
                Control oPadre = oControl.Parent;   // Control padre al que pertenece
                Control oParent = oControl.Parent;  // Control al que pertenece
                lcParent = Devolver_Nombre_Clase(oParent);
                // A control on a tab page belongs logically to the tab control, which is the
                // page's parent; that is what gets stored in "Padre".
                if (lcParent == "ewTabPage")
                  oPadre = oControl.Parent.Parent;
                // The control is hidden while it changes parent, because a control moved between
                // pages of a tab control may otherwise not show.
                oControl.Visible = false;//para evitar que no salga el control al cambiar el control cortado de la pagina de un TabControl a otro

                // The control is moved to the form first, so its Bounds below are in form
                // coordinates and can be compared with the original container's bounds.
                oControl.Parent = this;
                lcPadre = oPadre.Name.ToString();
                if (lcPadre != "frmGestionPerfil")
                {
                  if (tcTipo != "Borrar_Hijos")
                  {
                    lSeleccionado = Control_Seleccionado(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                    if (lSeleccionado)
                      _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                    // Pasted controls go where the context menu opened, 20 pixels higher, and are
                    // then kept inside the screen.
                    oControl.Location = new Point(Menu_Controles.Left, Menu_Controles.Top - 20);
                    Control_Limites_Pantalla(oControl);
                    if (lSeleccionado)
                      _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                    else
                      _Seleccionar_Control_NoSeleccionado(oControl);
                  }

                  // If the new spot still overlaps the old container, the control goes back into
                  // its old parent, with its position recomputed relative to it. Otherwise it
                  // stays on the form with no parent.
                  if (oPadre.Bounds.IntersectsWith(oControl.Bounds) && tcTipo != "Borrar_Hijos")
                  {
                    oControl.Parent = oParent;
                    oControl.Location = Calcular_Posicion_Dentro_Otro_Control(oControl, oParent);
                    arrRow[0]["Padre"] = oPadre.Name.ToString();
                  }
                  else
                  {
                    if (tcTipo == "Borrar_Hijos")
                      lcPadre2 = "frmGestionPerfil";

                    arrRow[0]["Padre"] = string.Empty;
                    // The control is given TabIndex 1000 before the tab order is recalculated,
                    // which puts it after the controls already on the form.
                    arrRow[0]["TabIndex"] = 1000;
                    lSeleccionado = Control_Seleccionado(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                    if (lSeleccionado)
                      _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                    if (tcTipo == "Borrar_Hijos")
                      oControl.Location = new Point(oControl.Left + oParent.Parent.Left, oControl.Top + oParent.Parent.Top);
                    else
                      oControl.Location = new Point(Menu_Controles.Left, Menu_Controles.Top - 20);
                    Control_Limites_Pantalla(oControl);
                    // While many controls are being deleted, or children are being detached, no
                    // selection frame is drawn again.
                    if (!_lBorrar_Controles && tcTipo != "Borrar_Hijos")
                    {
                      if (lSeleccionado)
                        _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                      else
                        _Seleccionar_Control_NoSeleccionado(oControl);
                    }

                    if (tcTipo != "Borrar_Hijos")
                      Incluir_Control_En_Otro_Control("Opcion_Menu_Pegar_Control", lcNombre_Perfil);

                    lcParent = Devolver_Nombre_Clase(oControl);
                    if (lcPadre2 == "frmGestionPerfil")
                    {
                      Incluir_Elemento_Lista_Tabulacion("Opcion_Menu_Pegar_Control", lcNombre_Perfil, lcParent, "", false);
                    }

                    lTabControl_Padre = true;
                  }
                  // Changes are accepted before reordering, so the tab order is worked out from
                  // the updated "Padre" values.
                  _dtPerfil.AcceptChanges();
                  Actualizar_Ordenacion_Tabulacion("Opcion_Menu_Pegar", "", false, "Tabulacion");

                  // The old container's own tab order is recalculated only when the control has
                  // left it.
                  if (lTabControl_Padre)
                    Actualizar_Ordenacion_Tabulacion("Opcion_Menu_Pegar", lcPadre, false, "Tabulacion");
                }
                else
                {
                  arrRow[0]["Padre"] = string.Empty;
                  _dtPerfil.AcceptChanges();

                  lSeleccionado = Control_Seleccionado(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                  if (lSeleccionado)
                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                  oControl.Location = new Point(Menu_Controles.Left, Menu_Controles.Top - 20);
                  Control_Limites_Pantalla(oControl);
                  if (lSeleccionado)
                    _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(Devolver_Nombre_Clase(oControl) == "ewtabcontrol" ? oControl.Controls[0] : oControl);
                  else
                    _Seleccionar_Control_NoSeleccionado(oControl);

                  Incluir_Control_En_Otro_Control("Opcion_Menu_Pegar_Control", lcNombre_Perfil);
                }

                if (!oControl.Visible)
                  oControl.Visible = true;
                oControl.Refresh();
                oControl.BringToFront();
              }
            }
          }

          // A cut can be pasted only once; after that the paste option no longer appears in the
          // menu.
          _oControl_Cortar = null;
        }

      }
    }

  /// <summary>
  /// Creación de la opciones en el menú contextual desplegable.
  /// </summary>
    private void Definir_Menu_Formulario()
    {
      string lcClase = string.Empty;
      string lcDescripcion_Clase = string.Empty;
      int lnPosicion = 0;

      if (_lGestion && _Codigo > 0)
      {
        // With the form as the properties target, "Propiedades" opens the form's own properties.
        _ctrObjeto_Propiedades = this;

        // borramos el menú contextual anterior para que no se nos quede el anterior 
        Menu_Controles.Items.Clear();

        // TITULO
        Menu_Controles.Items.Add("Diseñador de perfiles");
        // lnPosicion must always equal the index of the last item added, so it goes up by one
        // after every Add, separators included. Skipping one makes later Name and Image
        // assignments land on the wrong item.
        Menu_Controles.Items[lnPosicion].Name = "Titulo";
        Menu_Controles.Items[lnPosicion].BackColor = SystemColors.Menu;

        Font oFuente;
        // The title uses the menu's font, one point larger and bold. It is disabled so clicking it
        // does nothing.
        oFuente = new Font(Menu_Controles.Items[lnPosicion].Font.Name, Menu_Controles.Items[lnPosicion].Font.Size + 1, FontStyle.Bold);
        Menu_Controles.Items[lnPosicion].Font = oFuente;
        Menu_Controles.Items[lnPosicion].Enabled = false;
        lnPosicion = lnPosicion + 1;


        Menu_Controles.Items.Add(new ToolStripSeparator());
        lnPosicion = lnPosicion + 1;


        // PROPIEDADES
        Menu_Controles.Items.Add("Propiedades ...");
        Menu_Controles.Items[lnPosicion].Name = "Propiedades";
        Menu_Controles.Items[lnPosicion].Image = Properties.Resources.company_setup_16;
        // Click is attached by looking up the item by Name, so the Name must be set before this
        // line.
        Menu_Controles.Items["Propiedades"].Click += new EventHandler(Ver_Propiedades);
        lnPosicion = lnPosicion + 1;



        // Duplicar etiquetas
        if (_oControl_Copiar != null)
        {
          Menu_Controles.Items.Add(new ToolStripSeparator());
          lnPosicion = lnPosicion + 1;


          Menu_Controles.Items.Add("Duplicar etiqueta de texto fijo ...");
          Menu_Controles.Items[lnPosicion].Name = "Duplicar_Etiqueta";
          Menu_Controles.Items[lnPosicion].Image = Properties.Resources.paste_16;
          Menu_Controles.Items["Duplicar_Etiqueta"].Click += (o, e) => { Opcion_Menu_Copiar_Control("Definir_Menu_Formulario"); };
          lnPosicion = lnPosicion + 1;
        }



        // PEGAR CONTROL
        if (_oControl_Cortar != null)
        {
          // si hay como mucho un control seleccionado, se puede pegar
          if(_Lista_Controles_Seleccionados.Count <= 1)
          {
            Menu_Controles.Items.Add(new ToolStripSeparator());
            lnPosicion = lnPosicion + 1;


            lcClase = Devolver_Nombre_Clase(_oControl_Cortar);
            lcDescripcion_Clase = Devolver_Descripcion_Clase(lcClase).ToLower();

            Menu_Controles.Items.Add("Pegar " + lcDescripcion_Clase);
            Menu_Controles.Items[lnPosicion].Name = "Pegar_Control";
            Menu_Controles.Items[lnPosicion].Image = Properties.Resources.paste_16;
            Menu_Controles.Items["Pegar_Control"].Click += (o, e) => { Opcion_Menu_Pegar_Control("Definir_Menu_Formulario"); };
            lnPosicion = lnPosicion + 1;
          }
        }

        // si hay controles seleccionados, lo visualizamos
        if (_Lista_Controles_Seleccionados.Count > 0)
        {
          Menu_Controles.Items.Add(new ToolStripSeparator());
          lnPosicion = lnPosicion + 1;

          Menu_Controles.Items.Add("Deseleccionar todos los objetos ...");
          Menu_Controles.Items[lnPosicion].Name = "Deseleccionar";
          Menu_Controles.Items[lnPosicion].Image = Properties.Resources.Form_Propiedades_16x16;
          Menu_Controles.Items["Deseleccionar"].Click += (o, e) => { Opcion_Menu_Deseleccionar_Todos("Definir_Menu_Formulario"); };
          lnPosicion = lnPosicion + 1;
        }

        // ELIMINAR
        Menu_Controles.Items.Add(new ToolStripSeparator());
        lnPosicion = lnPosicion + 1;

        Menu_Controles.Items.Add("Eliminar todos los objetos ...");
        Menu_Controles.Items[lnPosicion].Name = "Eliminar_Controles";
        Menu_Controles.Items[lnPosicion].Image = Properties.Resources.trash_16;
        Menu_Controles.Items["Eliminar_Controles"].Click += (o, e) => { Limpiar_Perfil("Definir_Menu_Formulario"); };
        lnPosicion = lnPosicion + 1;





        // ASIGNAR EL MENÚ CONTEXTUAL
        ContextMenuStrip = Menu_Controles;
      }

    }

  /// <summary>
  /// Función que define el menú contextual del perfil.
  /// </summary>
  /// <param name="sender">Sender del evento de activación del menú.</param> 
  /// <param name="e">Argumentos del evento de activación del menú.</param>  
    private void Definir_Menu_Boton_Opciones(object sender, MouseEventArgs e)
    {
      int lnIndice = 0;

      // A profile flagged as wrong never gets the options menu.
      if (_lError_Perfil)
      {
        _MessageBox("El perfil actual no es correcto.", "Control de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        return;
      }

      ContextMenuStrip ContextMenu;

      if (_lGestion)
      {
        ContextMenu = new ContextMenuStrip(components);

        // limpiamos el menú
        ContextMenu.Items.Clear();

        // EXPORTAR
        if (_Codigo > 0)
        {
          ContextMenu.Items.Add("Exportar perfil");
          ContextMenu.Items[lnIndice].Name = "Exportar";
          ContextMenu.Items[lnIndice].Image = Properties.Resources.export_report_16;
          ContextMenu.Items["Exportar"].Click += new EventHandler(Exportar_Perfil);
          lnIndice = lnIndice + 1;
        }

        // IMPORTAR
        ContextMenu.Items.Add("Importar perfil");
        ContextMenu.Items[lnIndice].Name = "Importar";
        ContextMenu.Items[lnIndice].Image = Properties.Resources.import_report_16;
        ContextMenu.Items["Importar"].Click += new EventHandler(Importar_Perfil);
        ContextMenu.Items[lnIndice].BackColor = SystemColors.Menu;
        lnIndice = lnIndice + 1;

        if (_Codigo > 0)
        {
          ContextMenu.Items.Add(new ToolStripSeparator());
          lnIndice = lnIndice + 1;


          // DUPLICAR
          ContextMenu.Items.Add("Duplicar perfil");
          ContextMenu.Items[lnIndice].Name = "Duplicar";
          ContextMenu.Items[lnIndice].Image = Properties.Resources.user_copy_access_16;

          ((ToolStripMenuItem)ContextMenu.Items[lnIndice]).DropDownItems.Add("A Albarán / Ticket",
                                          Properties.Resources.design_sales_16, new EventHandler(Duplicar_A_Albaran));
          ((ToolStripMenuItem)ContextMenu.Items[lnIndice]).DropDownItems.Add("A Pedido",
                                          Properties.Resources.design_orders_16, new EventHandler(Duplicar_A_Pedido));
          ((ToolStripMenuItem)ContextMenu.Items[lnIndice]).DropDownItems.Add("A Factura",
                                          Properties.Resources.design_invoices_16, new EventHandler(Duplicar_A_Factura));


          ContextMenu.Items.Add(new ToolStripSeparator());
          lnIndice = lnIndice + 1;


          // PROPIEDADES
          ContextMenu.Items.Add("Propiedades", Properties.Resources.company_setup_16, new EventHandler(Ver_Propiedades_Perfil));
          // Add with an image and a handler returns the item itself, so the last index is used
          // instead of lnIndice.
          ContextMenu.Items[ContextMenu.Items.Count - 1].BackColor = SystemColors.Menu;
          lnIndice = lnIndice + 1;
        }



        // menú en la posición del ratón y nos lo visualiza
        cmdOpciones.ContextMenuStrip = ContextMenu;

        // The menu is attached only long enough to show it at the mouse position, then detached
        // again. This way a right click on the button does not open it on its own.
        cmdOpciones.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
        cmdOpciones.ContextMenuStrip = null;
      }

    }


  /// <summary>
  /// Función que nos visualiza el editor para los estilos.
  /// </summary>
  /// <param name="sender">Sender del evento de activación del editor de estilos.</param>  
  /// <param name="e">Argumentos del evento de activación del editor de estilos.</param>  
    private void Configuracio_Colors(object sender, EventArgs e)
    {
      ShowEstilosEditor();
    }
  /// <summary>
  /// Función que nos muestra el editor de los estilos.
  /// </summary>
    private void ShowEstilosEditor()
    {
      string lcNombreEstilo = "";

      // "(Sin estilo)" is the list's own entry, not a style name, so the editor is opened with an
      // empty name.
      if (listBoxEstilos.SelectedItem != null && listBoxEstilos.SelectedItem.ToString().Trim() != "(Sin estilo)")
        lcNombreEstilo = listBoxEstilos.SelectedItem.ToString().Trim();

      frmAppaerance _frmAppearance = new frmAppaerance(lcNombreEstilo);

      _frmAppearance.ShowDialog();

      // recargamos la lista de estilos
      Cargar_Lista_Estilos();

      // The style that was selected is chosen again after the list is reloaded. If the editor
      // removed it, nothing is selected and the list falls back to "(Sin estilo)".
      listBoxEstilos.SelectedItem = lcNombreEstilo;

      // si no tiene estilo le añadimos (Sin estilo)
      if (listBoxEstilos.SelectedItem == null)
        listBoxEstilos.SelectedItem = "(Sin estilo)";

    }

  /// <summary>
  /// Función que controla la exportación del perfil desde el menú contextual.
  /// </summary>
  /// <param name="sender">Sender del evento de exportación del perfil.</param> 
  /// <param name="e">Argumentos del evento de exportación del perfil.</param> 
    private void Exportar_Perfil(object sender, EventArgs e)
    {
      string lcFichero_exportar = string.Empty;
      string lcJSON = string.Empty;
      string lcNombre_Perfil = string.Empty;
      string lcDir_Perfiles = string.Empty;
      bool lDevolver = true;
      DataTable dtPerfil = new DataTable();

      // Nombre del perfil, lo cambiamos para que no tenga espacios en blanco.
      lcNombre_Perfil = cmbPerfil.Text.Trim();
      // Spaces become underscores in the suggested file name, e.g. "Perfil tienda" gives
      // "Perfil_tienda". This affects only the default name; the user may still type spaces.
      lcNombre_Perfil = lcNombre_Perfil.Replace(" ", "_");

      // Directorio de los perfiles 
      lcDir_Perfiles = EW_GLOBAL._GetVariable("wc_pathinicio").ToString();


      SaveFileDialog objeto = new SaveFileDialog();
      objeto.Filter = "Perfil|*.perfil";
      objeto.Title = "Especifique el nombre del fichero del perfil a exportar";
      objeto.InitialDirectory = lcDir_Perfiles;
      objeto.FileName = lcNombre_Perfil;

      DialogResult Resultado = objeto.ShowDialog();

      // The profile is queried even when the save dialog was cancelled. A failed query shows its
      // warning in both cases, and the export itself runs only when both succeed.
      lDevolver = Consultar_Perfil("Exportar_Perfil", ref dtPerfil);

      if (lDevolver)
      {
        if (Resultado == DialogResult.OK)
        {
          // A random folder name under the temp path keeps simultaneous exports apart. The whole
          // folder is zipped, so it must hold only this profile and its images.
          string ficdest = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
          Directory.CreateDirectory(ficdest);

          // obtenemos el fichero destino.
          lcFichero_exportar = objeto.FileName;

          // obtenemos el perfil al que estamos en la exportación
          lcJSON = Convert.ToString(dtPerfil.Rows[0]["perfil"]);


          // The JSON is written into the temp folder under the export file's own name, so the
          // archive holds "X.perfil" inside "X.perfil". Import rebuilds that name to find the
          // profile, so both must change together.
          lDevolver = String_To_File(Path.Combine(ficdest, Path.GetFileName(lcFichero_exportar)), lcJSON);


          // exportamos todas la imágenes asociadas a este perfil en concreto
          if (lDevolver)
          {
            Devolver_Imagen_Perfil oDevolverImagen = new Devolver_Imagen_Perfil();
            foreach (DataRow drPerfil in _dtPerfil.Rows)
            {
              string lc_ficheroImagen = drPerfil["imagen"].ToString();
              // The image column can hold several values separated by '|'; only the part before
              // the first '|' is the file. For example "logo.png|x" exports logo.png.
              if (lc_ficheroImagen.Contains("|"))
              {
                char[] scisors = { '|' };
                lc_ficheroImagen = lc_ficheroImagen.Split(scisors)[0];
              }
              if (!String.IsNullOrWhiteSpace(lc_ficheroImagen))
              {
                lc_ficheroImagen = Path.GetFileName(lc_ficheroImagen);

                // These two texts are placeholders, not files, so they are never looked up or
                // copied.
                if (lc_ficheroImagen != "Imagen por defecto" && lc_ficheroImagen != "Sin imagen")
                {
                  // devolvemos el fichero de la imagen donde debe de estar
                  string lcFicheroImagen = oDevolverImagen.Devolver_Fichero_Imagen(lc_ficheroImagen);
                  string lcFicUser = Path.Combine(ficdest, Path.GetFileName(lcFicheroImagen));
                  // Several controls can share one image; it is copied once, and the first copy
                  // wins.
                  if (!File.Exists(lcFicUser))
                    File.Copy(lcFicheroImagen, lcFicUser);
                }
              }
            }
          }
          // hasta aquí se ha gestionado las imagenes


          using (ZipFile objZIP = new ZipFile())
          {
            objZIP.Comment = "Perfil de Sage TPV";
            objZIP.UseZip64WhenSaving = Zip64Option.Never;
            // AddDirectory puts every file in the temp folder at the root of the archive. That is
            // why import only looks at Directory.GetFiles of the top level.
            objZIP.AddDirectory(ficdest);
            objZIP.Save(lcFichero_exportar);
          }
          // The temp folder is removed only after Save returns. If Save throws, the folder stays
          // behind.
          Directory.Delete(ficdest, true);

          if (lDevolver)
          {
            _MessageBox("Se ha generado correctamente la exportación del perfil.", "Exportación de un perfil", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
          }
          else
          {
            _MessageBox("Se ha producido un error en la exportación del perfil.", "Exportación de un perfil", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          }
        }
      }
      else
      {
        _MessageBox("Se ha producido un error al consultar el perfil en la exportación del perfil.", "Exportación de un perfil", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
      }
      objeto = null;
    }

  /// <summary>
  /// Función que controla la importación del perfil desde el menú contextual.
  /// </summary>
  /// <param name="sender">Sender del evento de importación del perfil.</param> 
  /// <param name="e">Argumentos del evento de importación del perfil.</param>   
    private void Importar_Perfil(object sender, EventArgs e)
    {
      string lcFichero_importar = string.Empty;
      string lcPerfil = string.Empty;
      string lcDir_Perfiles = string.Empty;

      lcDir_Perfiles = EW_GLOBAL._GetVariable("wc_pathinicio").ToString();

      // fichero a importar
      OpenFileDialog objeto = new OpenFileDialog();
      objeto.Filter = "Perfil|*.perfil";
      objeto.Title = "Selecciona el fichero del perfil a importar";
      objeto.InitialDirectory = lcDir_Perfiles;     // Directorio de los perfiles 

      if (objeto.ShowDialog() == DialogResult.OK)
      {
        lcFichero_importar = objeto.FileName;

        string ficorig = lcFichero_importar;
        string ficdest = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()));
        Directory.CreateDirectory(ficdest);

        // Extraer los ficheros del .perfil así podemos tener imágenes y fuentes.
        // si no es comprimido no ejecutamos el código.
        if (Ionic.Zip.ZipFile.IsZipFile(ficorig))
        {
          using (ZipFile objZIP = ZipFile.Read(ficorig))
          {
            objZIP.Comment = "Perfil de Sage TPV";
            objZIP.UseZip64WhenSaving = Zip64Option.Never;

            string lcDirBase = Path.GetFullPath(ficdest);
            // The trailing separator makes the prefix test match whole folder names. Without it, a
            // temp folder "abc" would also accept entries that resolve into a sibling folder
            // "abcd".
            if (!lcDirBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
              lcDirBase += Path.DirectorySeparatorChar;

            foreach (ZipEntry oEntrada in objZIP)
            {
              // sólo se extraen las entradas que quedan dentro del directorio temporal
              string lcDestinoEntrada = Path.GetFullPath(Path.Combine(ficdest, oEntrada.FileName));
              // Only entries whose resolved path stays inside the temporary folder are extracted.
              // Entries whose names contain ".." or a rooted path resolve elsewhere and are
              // skipped without any message.
              if (lcDestinoEntrada.StartsWith(lcDirBase, StringComparison.OrdinalIgnoreCase))
                oEntrada.Extract(ficdest);
            }
          }

          Devolver_Imagen_Perfil oDevolverImagen = new Devolver_Imagen_Perfil();

          // The file name is only used to get the images folder from Devolver_Fichero_Imagen; only
          // the directory part is kept.
          string ficImg = oDevolverImagen.Devolver_Fichero_Imagen("unaimagen.png");
          ficImg = Path.GetDirectoryName(ficImg);
          if (!Directory.Exists(ficImg))
            Directory.CreateDirectory(ficImg);
          // recorremos los ficheros que se han extraído
          foreach (string item in Directory.GetFiles(ficdest))
          {
            // si no es el perfil es un fichero de imagen o una fuente
            if (Path.GetExtension(item).ToLower() != ".perfil" && Path.GetExtension(item).ToLower() != ".estil")
            {
              // devolvemos el fichero de la imagen donde debe de estar
              ficImg = oDevolverImagen.Devolver_Fichero_Imagen(Path.GetFileName(item));
              // Images that already exist locally are never overwritten by imported ones, so a
              // profile may end up showing a different image that has the same name.
              if (!File.Exists(ficImg))
              {
                File.Copy(item, ficImg);
              }
            }
          }
          // Import expects the profile inside the archive to have the same base name as the
          // archive itself, with the .perfil extension. Export keeps this rule because it writes
          // the JSON under the chosen file's own name. If the zip was renamed after export, this
          // path points to a file that does not exist.
          ficorig = Path.Combine(ficdest, Path.GetFileName(ficorig));
          ficorig = Path.ChangeExtension(ficorig, "perfil");
        }
        // obtenemos el fichero a importar.
        lcFichero_importar = ficorig;

        // leer el fichero con el perfil.
        StreamReader oFichero = new StreamReader(lcFichero_importar);
        lcPerfil = oFichero.ReadToEnd();
        oFichero.Close();

        Nuevo_Perfil("Importar_Perfil", lcPerfil, lcFichero_importar);

        // Deletion happens after Nuevo_Perfil. If reading or creating the profile throws, the temp
        // folder stays behind.
        Directory.Delete(ficdest, true);
      }

      objeto = null;
    }

  /// <summary>
  /// Función que realiza la duplicación del perfil como pedido desde el menú contextual.
  /// </summary>
  /// <param name="sender">Sender del evento de duplicación como pedido.</param> 
  /// <param name="e">Argumentos del evento de duplicación como pedido.</param> 
    private void Duplicar_A_Pedido(object sender, EventArgs e)
    {
      Nuevo_Perfil("Duplicar_A_Pedido", "");
    }

  /// <summary>
  /// Función que realiza la duplicación del perfil como factura desde el menú contextual.
  /// </summary>
  /// <param name="sender">Sender del evento de duplicación como factura.</param> 
  /// <param name="e">Argumentos del evento de duplicación como factura.</param> 
    private void Duplicar_A_Factura(object sender, EventArgs e)
    {
      Nuevo_Perfil("Duplicar_A_Factura", "");
    }

  /// <summary>
  /// Función que realiza la duplicación del perfil como albarán / ticket desde el menú contextual.
  /// </summary>
  /// <param name="sender">Sender del evento de duplicación como albarán / ticket.</param> 
  /// <param name="e">Argumentos del evento de duplicación como albarán / ticket.</param> 
    private void Duplicar_A_Albaran(object sender, EventArgs e)
    {
      Nuevo_Perfil("Duplicar_A_Albaran", "");
    }

  }

}
