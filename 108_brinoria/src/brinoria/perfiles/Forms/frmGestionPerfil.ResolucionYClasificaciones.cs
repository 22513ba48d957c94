/*
 * Handles several tasks for the profile-management form: it copies the article of the selected
 * document line into the article-maintenance and last-prices buttons, opens related maintenance
 * screens filtered by article, loads the available resolutions and resizes the form to match,
 * updates the tab-order badges drawn over controls, and checks moves in the tab-order list. The
 * resolution helpers share the fields _dtResoluciones, _listaResoluciones_Propiedades and
 * _cResolucion, and hand off to Cambiar_Resolucion. During programmatic resizes the form sets
 * _lEventResize to false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using DataRow = System.Data.DataRow;
using brinoria.db;
using brinoria.objetos;
using brinoria.botones;
using System.Data.SqlClient;
using Microsoft.VisualBasic.PowerPacks;
using System.Windows;
using Form = System.Windows.Forms.Form;
using Clipboard = System.Windows.Forms.Clipboard;

namespace brinoria.perfiles.Forms
{
    /// <summary>
    /// Clase gestión de perfil.
    /// </summary>
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        /* 06/01/2022 Actualiza el artículo al cambiar de plataforma */
        private void Refrescar_Articulo(string tcTipo, ref bool tlOk)
        {
            Control[] ctrl = null;
            string Codigo = string.Empty;
            string Button = string.Empty;

            // Nothing is done when tlOk is false, so a failed earlier step leaves the buttons
            // unchanged.
            if (tlOk)
            {
                // The grid control is dynamic, so _Documento, _Grid and _Lineas are resolved at
                // run time and are not checked by the compiler.
                dynamic controlActual = this.Devolver_Control_GridArtDoc();
                if (controlActual != null)
                {
                    // A document without a number is skipped, so the buttons keep whatever article
                    // they had before.
                    if (!string.IsNullOrWhiteSpace(controlActual._Documento._Numero))
                    {
                        if (controlActual._Grid.CurrentRow != null)
                        {
                            // The grid row index is used directly as the index into _Lineas. For
                            // example, with row 2 selected, the code comes from
                            // _Lineas[2]._Articulo.
                            int nFila = controlActual._Grid.CurrentRow.Index;
                            Codigo = controlActual._Documento._Lineas[nFila]._Articulo;
                        }
                        else
                        {
                            // With no current row the code stays empty and is still passed on,
                            // which clears the button's article.
                            Codigo = "";
                        }

                        // Only these two event names map to a button; any other tcTipo leaves
                        // Button empty and the method ends without changes.
                        if (tcTipo == "ManteArticulos__Click_Before")
                        {
                            Button = "btManteArticulos";
                        }

                        if (tcTipo == "UltimosPrecios_Click_Before")
                        {
                            Button = "btUltimosPrecios";
                        }

                        if (!string.IsNullOrWhiteSpace(Button))
                        {
                            // The search is recursive (true), so the button is found even inside
                            // nested panels; only the first match is used.
                            ctrl = Controls.Find(Button, true);

                            if (ctrl.Length > 0)
                            {
                                if (tcTipo == "ManteArticulos__Click_Before")
                                {
                                    ((btManteArticulos)ctrl[0])._Codigo = Codigo;
                                }

                                if (tcTipo == "UltimosPrecios_Click_Before")
                                {
                                    ((btUltimosPrecios)ctrl[0])._Articulo = Codigo;
                                }
                            }
                        }
                    }
                }

                // Drops the local references once the buttons have been updated.
                controlActual = null;
                ctrl = null;
            }
        }


        /// <summary>
        /// All three handlers pass the same filter and source field, txtArticulo, and differ only
        /// in the target field.
        /// </summary>
        private void SubFamilias_Click()
        {
            /* 21/01/2020 Se lanzará el mantenimiento con el filtro del artículo */
            Filtrar_Mantenimientos_Relacionados_Por_Clase("Filtrar_Articulo", "txtArticulo", "txtSubFamilia");
        }

        private void Caracteristicas_Click()
        {
            /* 21/01/2020 Se lanzará el mantenimiento con el filtro del artículo */
            Filtrar_Mantenimientos_Relacionados_Por_Clase("Filtrar_Articulo", "txtArticulo", "txtCaracteristica");
        }

        private void Clasificaciones_Click()
        {
            /* 21/01/2020 Se lanzará el mantenimiento con el filtro del artículo */
            Filtrar_Mantenimientos_Relacionados_Por_Clase("Filtrar_Articulo", "txtArticulo", "txtClasificacion");
        }

        private void SetMaxResolution()
        {
            // An empty or missing table is ignored, so the current resolution stays.
            if (_dtResoluciones != null && _dtResoluciones.Rows.Count > 0)
            {
                // Row 0 is taken as the resolution to apply, and it is applied with false as the
                // second argument, unlike Preparar_Resolucion, which passes true.
                _cResolucion = Convert.ToString(_dtResoluciones.Rows[0]["Resolucion"]);
                Cambiar_Resolucion("SetMaxResolution", false);
            }
        }
        private void Cambiar_Resolucion_Formulario(string tcTipo, int tnAncho = 0, int tnAlto = 0)
        {
            /* 20210728 Resolución */
            int nAlto = 0;
            int nAncho = 0;

            /* 20221102 Mantenemos tamaño anterior */
            System.Drawing.Size sizeTmp = this.Size;

            /* 20221104 En Sage300 nos da igual el parámetro tnAncho y tnAlto de entrada en caso que sea Escalable - RVIE */
            if (_lGestion || (!_lGestion && _lEscalable))
            {
                /* 02/08/2022 Zebra1+4(+1) tiene una resolución mas compleja y no coge bien la anchura. Siempre lo dejaremos fijo al primario.*/
                nAncho = Screen.PrimaryScreen.WorkingArea.Width;
                // In management or scalable mode the primary screen's working area is used and
                // tnAncho and tnAlto are ignored; otherwise the arguments are used as given.
                nAlto = Screen.PrimaryScreen.WorkingArea.Height;
            }
            else
            {
                nAncho = tnAncho;
                nAlto = tnAlto;
            }

            // If either dimension is 0, for example when the defaults are used outside management
            // and scalable mode, the form is left as it is.
            if (nAlto != 0 && nAncho != 0)
            {
                this.SuspendLayout();
                // Resize handlers are muted around each programmatic Size assignment so they do
                // not react to it.
                _lEventResize = false;

                Size = new System.Drawing.Size(nAncho, nAlto);

                _lEventResize = true;

                /* 22/09/2020 Tabletpc */
                /*--------------------------------------------------------------------------------------*/
                if (!_lGestion)
                {
                    /* 29/04/2021 ËL parámetro _Mantener_Ejecucion indica si queremos que el formulario adapté su altura al contenido original */
                    if (_Mantener_Ejecucion)
                    {
                        /* 20_04_2021 Guardamos para poder mantener la altura al cambiar de perfil, en si la altura */
                        if (!_lEscalable)
                        {
                            // SystemParameters values are doubles, so Convert.ToInt32 rounds them.
                            // For example, with a border of 1 and a caption of 23, a non-kept
                            // 1920x1040 area becomes 1918x1017.
                            nAlto += Convert.ToInt32(SystemParameters.BorderWidth);
                        }
                        /* 19/11/2021 Podemos perder posición y marco / maximizar/minimizar el marco */
                        nAncho -= Convert.ToInt32(SystemParameters.BorderWidth);
                    }
                    else
                    {
                        nAlto -= Convert.ToInt32(SystemParameters.CaptionHeight);
                        nAncho -= Convert.ToInt32(SystemParameters.BorderWidth) * 2;
                    }

                    // Kept, non-scalable forms get a fixed frame with no maximize box; the window
                    // state is reset only when no profile change is in progress.
                    if (_Mantener_Ejecucion && !_lEscalable)
                    {
                        if (!_lCambiar_Perfil)
                        {
                            /* 09/08/2021 Reestablecemos ventana Normal para cambio de perfil entre Desing_SAge a Ejecucion_Sage u otro */
                            WindowState = FormWindowState.Normal;
                            FormBorderStyle = FormBorderStyle.FixedSingle;
                        }

                        AutoSizeMode = AutoSizeMode.GrowAndShrink;

                        MaximizeBox = false;
                    }
                }

                // The computed size is stored as the resolution reference, except when called
                // while loading a profile.
                if (_lEscalable && tcTipo != "Cargar_Perfil")
                {
                    _nAlto_Resolucion = nAlto;
                    _nAncho_Resolucion = nAncho;
                    _sizeDesign = new System.Drawing.Size(nAlto, nAncho);
                }

                // The final adjusted size is recorded and then applied; the earlier assignment
                // only used the raw size.
                _Size_Integracion = new System.Drawing.Size(nAncho, nAlto);

                _lEventResize = false;

                Size = new System.Drawing.Size(nAncho, nAlto);

                // Only in management mode: Sage50 forms are centred when their size changed, and
                // the profile panel is placed 50 pixels from the right edge.
                if (_lGestion)
                {
                    if (_lSage50 && Size != sizeTmp)
                    {
                        /* 20221102 Cuando cambiamos de escalable a no escalable dejamos el formulario en el medio de la pantalla */
                        CenterToScreen();
                    }

                    /* 05/01/2021 Se recoloca para la prueba del botón maximizar a la derecha */
                    ewPanelPerfil.Left = nAncho - ewPanelPerfil.Width - 50;
                }

                _lEventResize = true;

                // Passing false resumes layout without forcing an immediate layout pass.
                this.ResumeLayout(false);
            }
        }

        private void Preparar_Resolucion(bool tlCambiar_Resolucion = true)
        {
            string cElemento = string.Empty;
            ewResoluciones ewResolucionesData = new ewResoluciones();

            // The table is cleared and refilled by reference, but the list below is only appended
            // to.
            _dtResoluciones.Clear();
            ewResolucionesData._Devolver_Resoluciones(ref _dtResoluciones);

            foreach (DataRow dro in _dtResoluciones.Rows)
            {
                cElemento = Convert.ToString(dro["Resolucion"]);

                // Blank resolution values are left out of the list.
                if (!String.IsNullOrWhiteSpace(cElemento))
                {
                    /* 17/08/2021 Solo se rellena la lista */
                    _listaResoluciones_Propiedades.Add(cElemento);
                }
            }

            // Index 0 is the first entry in the list, so at least one non-blank resolution must
            // have been added before this line.
            _cResolucion = _listaResoluciones_Propiedades[0].ToString();
            if (tlCambiar_Resolucion)
            {
                Cambiar_Resolucion("Preparar_Resolucion", true);
            }
        }

        private void Actualizar_Etiqueta_Tabulacion(string tcTipo, Control tctrlImagen_tabulacion, Control tctrlControl_Actual, clsElementos toClsElemento = null)
        {
            /* 26/04/2021 Pasamos el elemento del diccionario por si queremos ir de detalle a detalle */
            clsElementos oClsElemento = (toClsElemento == null) ? _clsElemento : toClsElemento;

            /* 22/10/2021 Comprobación estructura */
            if (tctrlImagen_tabulacion.Name == "ewImagen_Tabulacion")
            {
                /* 22/10/2021 Comprobación estructura */
                Control lblTabulacion = tctrlImagen_tabulacion.Controls["lblTabulacion_Perfil"];

                // Nothing happens unless the image control has the expected name and holds the
                // lblTabulacion_Perfil label.
                if (lblTabulacion != null)
                {
                    /* 15/10/2020 TabIndex = 0, Ocultamos la imagen del control NO tabulable (Correcciones de Tabulación ahora sí funcional) */
                    if (oClsElemento._TabIndex == 0 && tcTipo != "Presentar_Orden")
                    {
                        // An element with TabIndex 0 counts as not tabbable: its badge is hidden,
                        // the control's Tag is set to 0 and the method ends, except in
                        // Presentar_Orden mode.
                        tctrlImagen_tabulacion.Visible = false;
                        tctrlControl_Actual.Tag = 0;
                        return;
                    }

                    /* 15/10/2020 TabIndex != 0 Mostramos la imagen del TabIndex y ajustamos su posición*/
                    if (!tctrlImagen_tabulacion.Visible)
                    {
                        tctrlImagen_tabulacion.Visible = true;
                    }

                    /* 22/09/2020 Tabletpc */
                    if ((chkPresentar_Orden.Checked == false && tctrlImagen_tabulacion.Visible == true) || _TipoFormulario == _TiposFormulario.Tactil)
                    {
                        // The badge is first shown and then hidden again when order display is
                        // unchecked or the form is tactile, so it stays visible only when
                        // chkPresentar_Orden is checked on a non-tactile form.
                        tctrlImagen_tabulacion.Visible = false;
                    }

                    // In Presentar_Orden mode only visibility changes; the Tag and the label text
                    // keep their earlier values.
                    if (tcTipo != "Presentar_Orden")
                    {
                        tctrlControl_Actual.Tag = oClsElemento._TabIndex;
                        lblTabulacion.Text = oClsElemento._TabIndex.ToString();
                        /* 15/10/2020 Todos los que sean dobles o más digitales su posición cambiará */
                        if (oClsElemento._TabIndex > 9)
                        {
                            // Two-digit indices are moved left to fit, so TabIndex 12 is drawn at
                            // (1,2) and TabIndex 7 at (3,2).
                            lblTabulacion.Location = new System.Drawing.Point(1, 2);
                        }
                        else
                        {
                            lblTabulacion.Location = new System.Drawing.Point(3, 2);
                        }
                    }
                }
            }
        }

        private void cmdSubir_Click(object sender, EventArgs e)
        {
            // Moving up the item at index 1 would displace the document number at index 0, so this
            // is refused unless _Tipodoc is 13.
            if (listBoxOrden.SelectedIndex == 1 && _Tipodoc != 13)
            {
                _MessageBox("El elemento \'Número de documento\' es obligatoriamente " + "" + "el primer control de tabulación.", "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            Ordenar_lista("subir");
        }

        private void cmdBajar_Click(object sender, EventArgs e)
        {
            // The item at index 0 can never be moved down, whatever the document type.
            if (listBoxOrden.SelectedIndex == 0)
            {
                _MessageBox("El elemento \'Número de documento\' es obligatoriamente " + "" + "el primer control de tabulación.", "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // Ordenar_lista takes "subir" or "bajar" to move the selected item up or down.
            Ordenar_lista("bajar");
        }
    }
}
