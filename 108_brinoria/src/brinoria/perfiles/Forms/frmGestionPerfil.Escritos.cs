// Written from its callers (the other pieces of frmGestionPerfil and ewPanel): members of the
// profile designer that no piece holds. The selection of a control is kept on its panel_Perfil
// (ewPanel._Seleccionado), whose OnPaint draws or removes the selection frame; the profile layout
// is kept as the XML of its DataTables (header and detail, see Guardar_Perfil and Cargar_Perfil).
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil
    {
        /// <summary>
        /// States of the profile being designed (_nEstado) that the pieces name: saved (4, "estado
        /// guardado") and a new profile left with changes not stored (3), which is deleted when
        /// they are discarded (Guardar_Perfil, the form's closing); 1 is a new, empty profile.
        /// Elements are added only from Guardado on.
        /// </summary>
        protected internal enum _Estados
        {
            Modificado = 3,
            Guardado = 4
        }

        /// <summary>
        /// Sets the state of the profile being designed; a profile can be deleted once there is one
        /// (any state after the new, empty one), and its options are offered in every state (with
        /// no profile stored, Definir_Menu_Boton_Opciones offers only the import). The callers'
        /// second argument (true only when the profile goes back to new) changes nothing here.
        /// </summary>
        private void Cambiar_Estado_Perfil(int tnEstado, bool tlNuevo)
        {
            _nEstado = tnEstado;
            cmdBorrar.Enabled = _nEstado > 1;
            cmdOpciones.Enabled = true;
        }

        /// <summary>True when the last value is one of the values before it.</summary>
        private static bool _in(params string[] taValores)
        {
            return taValores.Length > 1 && taValores.Take(taValores.Length - 1).Contains(taValores[taValores.Length - 1]);
        }

        /// <summary>The table as XML; with tlEsquema the schema goes with it, so the column types come back.</summary>
        private string Datatable_2_Xml_String(DataTable tdtTabla, bool tlEsquema)
        {
            if (tdtTabla == null)
                return string.Empty;
            if (string.IsNullOrEmpty(tdtTabla.TableName))
                tdtTabla.TableName = "Perfil";
            // WriteXml can't write images: the image columns (Imagen_Defecto, the button's own
            // image) are left out.
            DataColumn[] laImagenes = tdtTabla.Columns.Cast<DataColumn>().Where(c => typeof(System.Drawing.Image).IsAssignableFrom(c.DataType)).ToArray();
            if (laImagenes.Length > 0)
            {
                tdtTabla = tdtTabla.Copy();
                foreach (DataColumn loColumna in laImagenes)
                    tdtTabla.Columns.Remove(loColumna.ColumnName);
            }
            using (StringWriter loWriter = new StringWriter())
            {
                tdtTabla.WriteXml(loWriter, tlEsquema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
                return loWriter.ToString();
            }
        }

        /// <summary>
        /// Reads into tdtTabla the table held in tcXml, passing it through the file tcFichero (the
        /// temporary file the caller has for it). A text that is no table leaves tdtTabla empty.
        /// </summary>
        protected internal void Pasar_Xml_To_Datatable(string tcFichero, string tcXml, ref DataTable tdtTabla)
        {
            tdtTabla = new DataTable();
            if (!String_To_File(tcFichero, tcXml))
                return;
            try
            {
                DataSet loDatos = new DataSet();
                loDatos.ReadXml(tcFichero);
                if (loDatos.Tables.Count > 0)
                    tdtTabla = loDatos.Tables[0];
            }
            catch (Exception loEx)
            {
                brinoria.db.DB.Registrar_Error(loEx);
            }
            finally
            {
                File.Delete(tcFichero);
            }
        }

        /// <summary>Writes tcTexto to the file tcFichero; false when it could not be written.</summary>
        private bool String_To_File(string tcFichero, string tcTexto)
        {
            try
            {
                File.WriteAllText(tcFichero, tcTexto ?? string.Empty);
                return true;
            }
            catch (Exception loEx)
            {
                brinoria.db.DB.Registrar_Error(loEx);
                return false;
            }
        }

        /// <summary>
        /// Class of the document's own control of the kind tcTipo ("grid": the article grid,
        /// "numero": the document number) for the document type being designed: the purchase
        /// documents use the purchase controls, the others the sales ones.
        /// </summary>
        protected internal string Devolver_Clase_Documento(string tcTipo)
        {
            bool llCompras = _Tipodoc >= (int)_Tipipo_Documento_Perfil.AlbaranComp;
            switch (tcTipo)
            {
                case "grid":
                    return llCompras ? "gridArtDocCompra" : "gridArtDocVenta";
                case "numero":
                    return llCompras ? "txtNumDocCompra" : "txtNumDocVen";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// True when the control is selected on the designer. tcSeleccionar "SI" selects it and
        /// "NO" unselects it first (the frame is drawn by _Dibujar_ControlSeleccionado_*).
        /// </summary>
        protected internal bool Control_Seleccionado(Control toControl, string tcSeleccionar = "")
        {
            ewPanel loPanel = toControl == null ? null : _Devolver_Panel_Del_Control(toControl);
            if (loPanel == null)
                return false;
            if (tcSeleccionar == "SI")
                loPanel._Seleccionado = true;
            else if (tcSeleccionar == "NO")
                loPanel._Seleccionado = false;
            return loPanel._Seleccionado;
        }

        /// <summary>Takes the selection frame off the control, which is no longer selected.</summary>
        public void _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(Control toControl)
        {
            ewPanel loPanel = toControl == null ? null : _Devolver_Panel_Del_Control(toControl);
            if (loPanel == null)
                return;
            loPanel._Seleccionado = false;
            loPanel.Refresh();
        }

        /// <summary>Draws the selection frame of the control at its present bounds.</summary>
        public void _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(Control toControl)
        {
            ewPanel loPanel = toControl == null ? null : _Devolver_Panel_Del_Control(toControl);
            if (loPanel == null)
                return;
            loPanel._Seleccionado = true;
            loPanel.Actualizar_Posicion_Rectangulos_Seleccion_Control();
            loPanel.Refresh();
        }

        /// <summary>Empties the selection: the selected controls and toControl lose their frames.</summary>
        protected internal void Deseleccionar_Controles_Seleccionados(Control toControl)
        {
            foreach (Control loControl in _Lista_Controles_Seleccionados.ToList())
                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(loControl);
            _Lista_Controles_Seleccionados.Clear();
            if (Control_Seleccionado(toControl))
                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(toControl);
        }

        /// <summary>Date controls (all of them date pickers): their text is the value, never a caption.</summary>
        private static bool Es_Control_Fecha(Control toControl)
        {
            return toControl is DateTimePicker;
        }

        /// <summary>The drawing classes (horizontal and vertical line, rectangle).</summary>
        private static bool Es_Clase_Dibujo(string tcClase)
        {
            return tcClase == "ewLinea" || tcClase == "ewLinea_Vertical" || tcClase == "ewRectangulo";
        }

        /// <summary>The label classes, those Ver_Propiedades shows with the label property sheet.</summary>
        private static bool Es_Clase_Label(string tcClase)
        {
            switch (tcClase)
            {
                case "ewlabel":
                case "lblFacturable":
                case "EtiquetaDocEnviadoCli":
                case "EtiquetaMayEnviado":
                case "lblTotalPuntoVerde":
                case "lblRetencion":
                case "lblEntregasParciales":
                case "lblPendienteContabilizar":
                case "lblOperario":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Button controls (the program's buttons are all Buttons).</summary>
        private bool Es_Control_Boton(Control toControl)
        {
            return toControl is Button;
        }

        /// <summary>The separator of the option menus.</summary>
        private bool Es_Clase_Separador(string tcClase)
        {
            return tcClase == "ewSeparadorPerfil";
        }

        /// <summary>Border of the _Tipos_BorderStyle name a profile stores (anything else: none).</summary>
        private static BorderStyle Devolver_Estilo_Del_Borde(string tcBorde)
        {
            switch (Convert.ToString(tcBorde).Trim())
            {
                case nameof(_Tipos_BorderStyle.Sencillo):
                    return BorderStyle.FixedSingle;
                case nameof(_Tipos_BorderStyle.Tridimensional):
                    return BorderStyle.Fixed3D;
                default:
                    return BorderStyle.None;
            }
        }

        /// <summary>Look of the tabs of the _Tipos_Estilos_Paginas name a profile stores (anything else: normal).</summary>
        private static TabAppearance Devolver_Estilo_Paginas(string tcEstilo)
        {
            switch (Convert.ToString(tcEstilo).Trim())
            {
                case nameof(_Tipos_Estilos_Paginas.Botones):
                    return TabAppearance.Buttons;
                case nameof(_Tipos_Estilos_Paginas.Flotante):
                    return TabAppearance.FlatButtons;
                default:
                    return TabAppearance.Normal;
            }
        }

        /// <summary>Alignment of the _Tipos_Alineaciones name a profile stores for a button (anything else: centred).</summary>
        private static _Tipos_Alineaciones Devolver_Alineacion_Boton(string tcAlineacion)
        {
            _Tipos_Alineaciones leAlineacion;
            return Enum.TryParse(Convert.ToString(tcAlineacion).Trim(), out leAlineacion) ? leAlineacion : _Tipos_Alineaciones.Centrado;
        }

        /// <summary>
        /// A control the profile requires (Obligatorio) cannot be deleted; with tlMensaje the user is
        /// told so.
        /// </summary>
        private bool Podemos_Borrar_Control(string tcNombre_Objeto, bool tlMensaje = true)
        {
            if (_dtPerfil == null || !_dtPerfil.Columns.Contains("Obligatorio"))
                return true;
            DataRow[] laFilas = _dtPerfil.Select("Nombre_Objeto = '" + Convert.ToString(tcNombre_Objeto).Replace("'", "''") + "' AND Obligatorio = true");
            if (laFilas.Length == 0)
                return true;
            if (tlMensaje)
                _MessageBox("El control es obligatorio en el perfil y no se puede eliminar.", "Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            return false;
        }

        /// <summary>Takes the control out of the tab-order list.</summary>
        private void Eliminar_Elemento_Lista_Tabulacion(string tcTipo, string tcNombre_Objeto)
        {
            _listElementos_Orden?.RemoveAll(e => e._Nombre_Objeto == tcNombre_Objeto);
        }

        /// <summary>Binds the tab-order list box again, so it shows the list as it is now.</summary>
        private void Reasignar_DataSource_listBoxOrden(string tcTipo, bool tlDefinir_Menu)
        {
            listBoxOrden.DataSource = null;
            listBoxOrden.DataSource = _listElementos_Orden;
            listBoxOrden.Refresh();
        }

        /// <summary>Refreshes the designer once the current events are done (TimerRefrescoPerfil_Tick, a one-shot timer).</summary>
        private void TimerRefrescoPerfil()
        {
            Timer loTimer = new Timer();
            loTimer.Interval = 100;
            loTimer.Tick += TimerRefrescoPerfil_Tick;
            loTimer.Start();
        }

        /// <summary>Adds a control that is not selected to the selection (as the menu option "Seleccionar").</summary>
        private void _Seleccionar_Control_NoSeleccionado(Control toControl)
        {
            Opcion_Menu("Seleccionar", toControl.Name);
        }

        /// <summary>Keeps the control inside its container: moved back in where it lies beyond an edge.</summary>
        private void Control_Limites_Pantalla(Control toControl)
        {
            Control loPadre = toControl.Parent ?? this;
            int lnX = Math.Max(0, Math.Min(toControl.Left, loPadre.ClientSize.Width - toControl.Width));
            int lnY = Math.Max(0, Math.Min(toControl.Top, loPadre.ClientSize.Height - toControl.Height));
            if (lnX != toControl.Left || lnY != toControl.Top)
                toControl.Location = new System.Drawing.Point(lnX, lnY);
        }

        /// <summary>
        /// The designer's own controls on the form, which are not profile objects: its tools panel,
        /// the design grid, the selection frame (ewPanel's PanelSel) and the drag rectangle.
        /// </summary>
        protected internal bool Objeto_Propio_Gestion_Perfil(string tcNombre)
        {
            switch (tcNombre)
            {
                case "ewPanelPerfil":
                case "shapeContainerRejilla":
                case "PanelSel":
                case "Panel_Seleccion":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>"Mostrar rejilla de diseño": the design area shows its grid of dots or a plain fill.</summary>
        private void chkRejilla_CheckedChanged(object sender, EventArgs e)
        {
            Refrescar_Rejilla("chkRejilla_CheckedChanged", false);
        }
    }
}
