namespace brinoria.perfiles.Forms
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;

    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        protected virtual void ScaleControls(string tcTipo = "", bool tlGestion = false, int tnAncho = 0, int tnAlto = 0, bool tlResizeProperties = false)
        {
            int lnAncho = tnAncho;
            int lnAlto = tnAlto;
            bool llSellosDocumento = false;
            bool llFuenteCabecera = false;
            bool llFuenteBoton = false;
            bool llResizable;

            // C# gives & and ! higher precedence than |, so this reads (!_lGestion && _lEscalable)
            // || tlGestion: passing tlGestion forces scaling even while the layout is being
            // edited.
            if (!this._lGestion & this._lEscalable | tlGestion)
            {
                // Obtengo el tamaño actual del formulario.
                Size loSize = this.Size;

                // Si ha venido de una escalada dinámica (desde gestión de tiendas o ajustar pantalla) asignáo la variable de objetos nativos del perfil.
                if (tcTipo == "_Escalar_Perfil_Desde_VFP" || tcTipo == "frmGestionPerfil_ResizeEnd")
                {
                    // An explicit width replaces the current size, and both are zeroed so
                    // CalcScalePerfil does not receive them again.
                    if (lnAncho > 0)
                    {
                        loSize = new Size(lnAncho, lnAlto);
                        lnAncho = 0;
                        lnAlto = 0;
                    }
                    else
                    {
                        loSize = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;
                    }
                }
                else
                {
                    // Cuando el tamaño actual es superior a la resolución de la pantalla lo adapto al tamaño.
                    // Ene estos casos no escalo y ajusto el tamaño de los controles al tamaño de la pantalla.
                    loSize = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;
                }

                // Unless the saved size is being restored, the target is clamped to the primary
                // screen working area in each dimension.
                if (!this._lRestoreSize)
                {
                    if (loSize.Width > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        loSize.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                    }

                    if (loSize.Height > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height)
                    {
                        loSize.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
                    }

                    // Si tengo que adaptar el tamaño actual del formulario al máximo que puede tener en base a la resolución lo hago sin procesar el evento resize para evitar doble escalada.
                    if (loSize != this.Size)
                    {
                        // Clearing _lEventResize stops the resize handler from starting a second
                        // scaling pass while the size is being set.
                        this._lEventResize = false;
                        if (!this._Mantener_Ejecucion) { this.Size = loSize; }
                        this._lEventResize = true;
                    }
                }

                bool llGestion = this._lGestion;

                // Obtengo los factores de escala basándome en el perfil que se cargará y el lienzo de diseño.
                this.CalcScalePerfil(tcTipo, lnAncho, lnAlto, tlResizeProperties);

                // Inicio de la operación de escalado
                // Desactivo el refresco de pantalla para evitar el parpadeo en los controles cuando los escalo.
                this._LockScreen(true);

                if (this._lMaximizedGridF2) { this.ChangeSizeGridF2(false); }

                // Instancio dos listas de clases de controles cuya fuente trato de forma distinta a la del resto de controles.
                System.Collections.Generic.List<string> laControlesNoChangeHeight = new System.Collections.Generic.List<string> { "ewTotalDoc", "ewLblMonedaDoc" };
                System.Collections.Generic.List<string> laControlesCenterAlign = new System.Collections.Generic.List<string> { "ctDtoPP", "ctRecFinan", "btNavegacionOrden", "lblEstadoSII" };
                
                // Obtengo todos los controles del perfil originado a nivel de usuario y que son los que se mostraran en pantalla en el formulario.
                System.Collections.Generic.List<System.Data.DataRow> laControlesPerfil = this._dtPerfil.AsEnumerable().Cast<System.Data.DataRow>().ToList();

                foreach (System.Data.DataRow item in laControlesPerfil)
                {
                    llGestion = this._lGestion;

                    // Obtengo la instancia de control en la que me situo en el foreach.
                    dynamic loControl = Devolver_Control_Del_Perfil(System.Convert.ToString(item["nombre_objeto"]));

                    // Rows with no matching control, or rows with a menu value, are skipped
                    // entirely.
                    if (loControl != null && string.IsNullOrWhiteSpace(System.Convert.ToString(item["menu"])))
                    {
                        // Calculo las medidas basándome en los factores de escala calculados mediante la función CalcScalePerfil.
                        int lnWidth = System.Convert.ToInt32(System.Convert.ToInt32(item["Ancho"]) * this._flScaleWidth);
                        string lcClase = System.Convert.ToString(item["clase"]);

                        // Si los controles pertenecen a la lista de controles NoChangeHeight no modifico su alto.
                        float lfScaleHeigth = this._flScaleHeight;

                        // In S50 profiles, buttons in the no-change-height list keep their stored
                        // height, but their Y still uses the full height factor.
                        if (this._lPerfilS50 && loControl is brinoria.objetos.ewbutton && this._listControlsNoChangeHeight.Contains(loControl))
                        {
                            lfScaleHeigth = 1;
                        }

                        int lnOffset = 0;

                        // Corrige los pintados de los controles de los distintos grid de los documentos.
                        if (lcClase == this.Devolver_Clase_Documento("grid") && this._nHightOffsetStocks > 0)
                        {
                            lnOffset = this._nHightOffsetStocks;
                        }

                        // The offset is added before scaling, so it grows with the form; an offset
                        // of 10 on height 100 at factor 1.2 gives 132.
                        int lnHeight = System.Convert.ToInt32((System.Convert.ToInt32(item["Alto"]) + lnOffset) * lfScaleHeigth);

                        // The giros grid never shrinks; when the height factor is below 1 it keeps
                        // its stored height and ignores the stocks offset.
                        if (loControl.Name == "gridGiros" && lfScaleHeigth < 1)
                        {
                            lnHeight = System.Convert.ToInt32(item["Alto"]);
                        }

                        // Obtengo la posición del control y los escalo
                        int lnLocationX = System.Convert.ToInt32(System.Convert.ToInt32(item["X"]) * this._flScaleWidth);
                        int lnLocationY = System.Convert.ToInt32(System.Convert.ToInt32(item["Y"]) * this._flScaleHeight);

                        // Aplico el tamaño del control Resizable and
                        if (loControl is brinoria.interficies.IObjetoResizable)
                        {
                            llResizable = ((brinoria.interficies.IObjetoResizable)loControl)._Resizable;
                        }
                        else
                        {
                            llResizable = true;
                        }

                        // Non-resizable controls and excluded classes keep their size but are
                        // still moved.
                        if (llResizable && !this.ExcluirClaseScale(lcClase))
                        {
                            loControl.Size = new Size(lnWidth, lnHeight);
                        }

                        // The three font flags are mutually exclusive and all false while editing:
                        // stamp classes win over buttons, and buttons win over the centre-aligned
                        // classes.
                        llSellosDocumento = !(this._lGestion) && laControlesNoChangeHeight.Contains(lcClase);
                        llFuenteBoton = !(this._lGestion) && llSellosDocumento == false && loControl is brinoria.objetos.ewbutton;
                        llFuenteCabecera = !(this._lGestion) && llSellosDocumento == false && llFuenteBoton == false && laControlesCenterAlign.Contains(lcClase);

                        // Aplico la posición del control
                        loControl.Location = new Point(lnLocationX, lnLocationY);

                        // While editing, the row is overwritten with the scaled values, so a later
                        // pass scales from these rather than the stored design values.
                        if (this._lGestion)
                        {
                            item["Ancho"] = lnWidth;
                            item["Alto"] = lnHeight;
                            item["X"] = lnLocationX;
                            item["Y"] = lnLocationY;
                        }

                        // Aplico la operativa para escalas la fuente o obtenerla del perfil para los control con fuentes escalables.
                        if (llSellosDocumento | llFuenteBoton | llFuenteCabecera || (this._lFuente_Escalable && (loControl is brinoria.objetos.ewlabel || loControl is brinoria.txtbox.UserControls.ewtxtcodlabel || loControl is brinoria.docsven.UserControls.txtClienteDocVen)))
                        {
                            System.Drawing.Font loFont = null;

                            string lcFuente = System.Convert.ToString(item["Fuente"]);

                            if (loControl is brinoria.docsven.UserControls.txtClienteDocVen)
                            {
                                // The customer box keeps its own font, and clearing llGestion
                                // stops this row from writing "Fuente" back.
                                llGestion = false;
                            }
                            else
                            {
                                // With no stored font, a 9.5 pt default is used and then scaled
                                // like any other.
                                if (string.IsNullOrWhiteSpace(lcFuente))
                                {
                                    if (this._lSage50) { loFont = new System.Drawing.Font("Segoe UI", 9.5f); }
                                    else { loFont = new System.Drawing.Font("Arial", 9.5f); }
                                }
                                else
                                {
                                    loFont = this.Str_To_Fuente(lcFuente, true);
                                }

                                float lfSize;
                                // Item "Alto" is still the unscaled height here unless editing, so
                                // this keeps the font unscaled for buttons and header classes
                                // whose height grew; with Alto 20 scaled by 1.5 to 30, a 9.5 font
                                // stays 9.5.
                                if ((llFuenteBoton | llFuenteCabecera) && System.Convert.ToInt32(item["Alto"]) < loControl.Size.Height)
                                {
                                    // Dejo la fuente que quiero como está.
                                    lfSize = loFont.Size;
                                }
                                else
                                {
                                    lfSize = loFont.Size * this._flScaleFont;
                                }

                                loFont = new System.Drawing.Font(loFont.FontFamily, lfSize, loFont.Style);
                            }

                            // Stamps and header classes set _Font, except lblEstadoSII, which
                            // takes Font directly.
                            if (llSellosDocumento | llFuenteCabecera)
                            {
                                if (loControl is brinoria.objetos.lblEstadoSII)
                                {
                                    loControl.Font = loFont;
                                }
                                else
                                {
                                    loControl._Font = loFont;
                                }
                            }
                            else if (llFuenteBoton || loControl is brinoria.objetos.ewlabel)
                            {
                                loControl.Font = loFont;
                            }
                            else if (loControl is brinoria.txtbox.UserControls.ewtxtcodlabel)
                            {
                                loControl._Font = loFont;
                            }
                            else
                            {
                                // Queda como está en el perfil de diseño.
                            }

                            if (llGestion) { item["Fuente"] = this.Fuente_To_Str(loFont); }

                            // Precedence groups this as (!_lGestion && _lEscalable &&
                            // _lFuente_Escalable) | llSellosDocumento | llFuenteCabecera, then &&
                            // IPreferredSize, so stamps and header classes recompute preferred
                            // size even when the form is not scalable.
                            if (!this._lGestion && this._lEscalable && this._lFuente_Escalable | llSellosDocumento | llFuenteCabecera && loControl is brinoria.interficies.IPreferredSize)
                            {
                                loControl._PreferredSize();
                            }
                        }
                    }
                }

                // Recargo los sellos de la cabecera del documento.
                if (this._Documento != null)
                {
                    dynamic loCabecera = this._Documento?._Cabecera;

                    if (loCabecera != null)
                    {
                        loCabecera._Cargar_Sellos(true);
                    }
                }

                // Centring is skipped after a user resize so the window does not jump away from
                // where it was dragged.
                if (this._lSage50 && !this._lRestoreSize && tcTipo != "frmGestionPerfil_ResizeEnd")
                {
                    this.CenterToScreen();
                }

                // Releasing the screen lock must follow the whole pass; an exception before this
                // point leaves it locked.
                this._LockScreen(false);
            }
        }
    }
}
