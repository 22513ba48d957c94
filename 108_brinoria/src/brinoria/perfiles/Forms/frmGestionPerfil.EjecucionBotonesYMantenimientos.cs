/*
 * Runs profile-driven button and submenu clicks and keeps the article and subfamily pickers
 * filtered by the related pickers (family, subfamily, brand, characteristic, classification) that
 * the profile places on the form. The profile table _dtPerfil supplies the columns clase,
 * Nombre_Objeto and Filtrar, and each control is found on the form by its Nombre_Objeto. A
 * "Cargar_Perfil" pass only subscribes click handlers such as Familias_Click, Marcas_Click and
 * Filtrar_Subfamilia. Those handlers later call Filtrar_Mantenimientos_Relacionados_Por_Clase
 * again with "Filtrar_Articulo" or "Filtrar_Subfamilia", which rebuilds a browser condition and
 * refreshes the target picker. The profile must therefore be loaded before any re-filtering can be
 * triggered by clicks.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.tpv;




namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Buscar Control en el Perfil y hacer un click Botón
        /// </summary>
        /// <param name="tcNombre_Objeto">Nombre del Button</param>
        private void Ejecutar_Click_Boton(string tcNombre_Objeto) 
        {
            Control loControl = null; 
            // A null result means the profile has no control with that name, and then nothing
            // happens; a found control must be a Button because it is cast without a check.
            loControl = Devolver_Control_Del_Perfil(tcNombre_Objeto);
            if (loControl != null)
            {
                Button btn = (Button)loControl;
                // Enabled and Visible are forced on because Button.PerformClick raises Click only
                // when the button can be selected, which needs it to be both visible and enabled.
                btn.Enabled = true;
                btn.Visible = true;
                btn.PerformClick();
            }
        }

        /// <summary>
        /// Buscar Control en el Perfil y hacer un click en un ToolStripMenuItem
        /// </summary>
        /// <param name="tcNombre_Objeto">Nombre del Button</param>
        private void Ejecutar_Click_ToolStripItem(string tcNombre_Objeto, string tcKeyToolStripMenuItem)
        {
            Control loControl = null ;
            loControl = Devolver_Control_Del_Perfil(tcNombre_Objeto);
            // Only a control that implements IAddonBotonSubmenuDoc is handled; any other control
            // type, or a missing control, is silently ignored.
            if (loControl != null && loControl is IAddonBotonSubmenuDoc)
            {
                var loAddonControls = (IAddonBotonSubmenuDoc)loControl;
                loControl.Enabled =true;
                loControl.Visible = true; 
                // The key is matched against the names of the submenu items, so an unknown key is
                // a silent no-op rather than an exception.
                if (loAddonControls._OpcionesMenu.Items.ContainsKey(tcKeyToolStripMenuItem))
                {
                    loAddonControls._OpcionesMenu.Items[tcKeyToolStripMenuItem].PerformClick();
                }
            }

        } 


        /// <summary>
        /// Filtrar Mantenimientos del Articulo(Familia, SubFamilia...)
        /// </summary>
        /// <param name="tcTipo">Tipo de Filtrado.</param>
        private void Filtrar_Mantenimientos_Relacionados( string tcTipo = "", string tcObjeto_Origen="")
        {
            // "Cargar_Perfil" satisfies both tests, so it wires subfamilies first and then
            // articles. The default empty type matches neither test and does nothing.
            if (tcTipo == "Filtrar_Subfamilia" || tcTipo == "Cargar_Perfil")
            {
                Filtrar_Mantenimientos_Relacionados_Por_Clase(tcTipo, "txtSubFamilia", tcObjeto_Origen);
            }

            if (tcTipo == "Filtrar_Articulo" || tcTipo == "Cargar_Perfil")
            {
                Filtrar_Mantenimientos_Relacionados_Por_Clase(tcTipo, "txtArticulo", tcObjeto_Origen);
            }
        }

        /// <summary>
        /// Mantenimiento Artículos. Filtrado de los Artículos en función de los mantenimientos relacionados Gestionados en el Perfil: Familia, SubFamilia
        /// </summary>
        private void Filtrar_Mantenimientos_Relacionados_Por_Clase(string tcTipo, string tcClase, string tcObjeto_Origen = "")
        {
            string lcFamilia_SubFamilia_Codigo;
            string lcNombre_Objeto_Art;
            string lcClase_Filtrar;
            string lcMarca_Codigo ;
            string lcCondicion;
            string lcArticulosXClasificCodigo;
            string lcCaracteristica_Codigo;
            string lcSubFamilia_Codigo;
            String lcSQL;
            Boolean lbFiltrar;
            int liTotal;
            int liConta;

            lcFamilia_SubFamilia_Codigo = String.Empty;
            lcNombre_Objeto_Art = string.Empty;
            lcClase_Filtrar = string.Empty;
            lcCondicion = string.Empty;
            lcSQL = string.Empty;
            lcMarca_Codigo = string.Empty;
            lcArticulosXClasificCodigo = string.Empty;
            lcCaracteristica_Codigo = string.Empty;
            lcSubFamilia_Codigo = string.Empty;
            lbFiltrar = false;
            liTotal = 0;
            liConta = 0;

            Control[] loFamFiltrarControl = null;
            Control[] loArticulosControl = null;

            //Hay que filtrar
            DataRow[] dr = _dtPerfil.Select("clase = '" + tcClase + "' ");
            if (dr.Count() > 0)
            {
                DataRow[] dr_FSF;
                if (tcClase == "txtArticulo")
                {
                    // With no origin, every related class present in the profile feeds the article
                    // filter; with an origin, only rows of that class are processed. For example,
                    // Marcas_Click passes "txtMarca", so only the brand row contributes.
                    if (string.IsNullOrWhiteSpace(tcObjeto_Origen))
                    {
                        dr_FSF = _dtPerfil.Select("(clase = 'txtFamilia' OR clase = 'txtSubFamilia' OR clase = 'txtMarca' OR clase = 'txtCaracteristica' OR clase = 'txtClasificacion') ");
                    }
                    else
                    {
                        dr_FSF = _dtPerfil.Select("(clase = '" + tcObjeto_Origen + "') ");
                    }

                    // For articles, filtering happens whenever at least one source row exists. The
                    // Filtrar column is not consulted here, unlike the subfamily branch.
                    lbFiltrar = dr_FSF.Count() > 0;
                    lcNombre_Objeto_Art = Convert.ToString(dr[0]["Nombre_Objeto"]);
                    // Controls.Find searches child containers recursively; the code assumes at
                    // least one match, since index 0 is read without a check.
                    loArticulosControl = this.Controls.Find(lcNombre_Objeto_Art, true);

                    if (tcTipo == "Cargar_Perfil")
                        ((txtArticulo)loArticulosControl[0])._Click_Celda += new ewtxtcodlabel.Delegar_Click_Celda(Articulos_Click_txtArticulo);

                    // When the change comes from the subfamily and the subfamily row is marked
                    // Filtrar = 'Si', the family code is read up front from the control named
                    // "txtFamilia". This keeps the family clause in the article condition even
                    // though only the subfamily row is looped over.
                    if (tcClase == "txtArticulo" && tcObjeto_Origen =="txtSubFamilia" && _dtPerfil.Select("clase = 'txtSubFamilia' and filtrar = 'Si'").Count() > 0 )
                    {
                        lcFamilia_SubFamilia_Codigo = ((txtFamilia)Controls.Find("txtFamilia", true)[0])._Codigo;
                    }
                }
                else
                {
                    // Subfamilies are filtered by the family rows, but only when the subfamily
                    // row's Filtrar value is "Si". The target control is looked up only for the
                    // "txtSubFamilia" class.
                    dr_FSF = _dtPerfil.Select("clase = 'txtFamilia' ");

                    if (Convert.ToString(dr[0]["Filtrar"]) == "Si" ) 
                    {
                        lbFiltrar = true;
                        if (tcClase == "txtSubFamilia" )
                        {
                            loArticulosControl = this.Controls.Find("txtSubFamilia", true);
                        }
                    }

                }

                if (lbFiltrar)
                {
                    // liTotal and liConta let the article condition be applied only on the last
                    // row, after every source code has been gathered. A row whose control is not
                    // found still counts, so if the last row's control is missing, the article
                    // refresh does not run.
                    liTotal = dr_FSF.Count();
                    foreach (DataRow drFSF in dr_FSF )
                    {
                        liConta ++;
                        lcNombre_Objeto_Art = Convert.ToString(drFSF["Nombre_Objeto"]);
                        lcClase_Filtrar = Convert.ToString(drFSF["Clase"]);
                        loFamFiltrarControl = null;
                        loFamFiltrarControl = this.Controls.Find(lcNombre_Objeto_Art, true);

                        if (loFamFiltrarControl.Count() > 0)
                        {
                            if (tcClase == "txtArticulo")
                            {
                                //Me Guardo el Control del Para Filtrar
                                txtArticulo txtArtfiltrar = (txtArticulo)loArticulosControl[0];
                                // dynamic lets _Codigo be read from any of the five picker types
                                // without a cast per case; the member is resolved at run time.
                                dynamic loControl = loFamFiltrarControl[0];

                                // On profile load, each source picker gets the click handler that
                                // re-filters articles for its class. The continue skips condition
                                // building, so loading never refreshes the article picker.
                                if (tcTipo == "Cargar_Perfil")
                                {
                                    switch (lcClase_Filtrar)
                                    {
                                        case "txtFamilia":
                                            ((txtFamilia)loFamFiltrarControl[0])._Click_Celda += new ewtxtcodlabel.Delegar_Click_Celda(Familias_Click);
                                            break;
                                        case "txtSubFamilia":
                                            ((txtSubFamilia)loFamFiltrarControl[0])._Click_Celda += new ewtxtcodlabel.Delegar_Click_Celda(SubFamilias_Click);
                                            break;
                                        case "txtMarca":
                                            ((txtMarca)loFamFiltrarControl[0])._Click_Celda += new ewtxtcodlabel.Delegar_Click_Celda(Marcas_Click);
                                            break;
                                        case "txtCaracteristica":
                                            ((txtCaracteristica)loFamFiltrarControl[0])._Click_Celda += new ewtxtcodlabel.Delegar_Click_Celda(Caracteristicas_Click);
                                            break;
                                        case "txtClasificacion":
                                            ((txtClasificacion)loFamFiltrarControl[0])._Click_Celda += new ewtxtcodlabel.Delegar_Click_Celda(Clasificaciones_Click);
                                            break;
                                    }
                                    continue;
                                }

                                switch (lcClase_Filtrar)
                                {
                                    // Choosing a family clears the subfamily, brand and
                                    // characteristic codes, so results depend on row order. If a
                                    // brand row comes before the family row in _dtPerfil, the
                                    // brand code gathered earlier is discarded.
                                    case "txtFamilia":

                                        lcFamilia_SubFamilia_Codigo = loControl._Codigo;
                                        lcSubFamilia_Codigo = string.Empty;
                                        lcMarca_Codigo = string.Empty;
                                        lcCaracteristica_Codigo = string.Empty;
                                        break;

                                    case "txtSubFamilia":

                                        lcSubFamilia_Codigo = loControl._Codigo;
                                        break;

                                    case "txtMarca":
                                        lcMarca_Codigo = loControl._Codigo;
                                        break;

                                    case "txtCaracteristica":
                                        lcCaracteristica_Codigo = loControl._Codigo;
                                        break;

                                    case "txtClasificacion":
                                        lcArticulosXClasificCodigo = loControl._Codigo;
                                        break;
                                }

                                if (liTotal == liConta && tcTipo == "Filtrar_Articulo")
                                {
                                    // The base condition comes from the article picker itself, and
                                    // the profile filters are appended to it.
                                    lcCondicion = this.CondiciontxtCodlabelArticulo(txtArtfiltrar);
                                    // A classification code takes precedence: when set, family,
                                    // subfamily, brand and characteristic are ignored and the
                                    // articles are limited to those listed in the loaded
                                    // classification.
                                    if (!string.IsNullOrWhiteSpace(lcArticulosXClasificCodigo))
                                    {
                                        var loClasificacion = new ClasificacionArticulos { _Codigo = lcArticulosXClasificCodigo };

                                        loClasificacion._Load();

                                        // Builds a comma-separated list of article codes, each
                                        // passed through DB.SQLString. For two articles the result
                                        // is their two quoted codes joined by ",", ready for the
                                        // IN clause.
                                        foreach (ClasificacionArticulos.ArticulosClasifica loArticulos in loClasificacion._Articulos)
                                        {
                                            if (!string.IsNullOrEmpty(lcSQL))
                                            {
                                                lcSQL += ",";
                                            }
                                            lcSQL += DB.SQLString(loArticulos._Articulo);
                                        }

                                        if (!string.IsNullOrWhiteSpace(lcSQL))
                                        {
                                            lcCondicion += " AND " + txtArtfiltrar._Browser_Alias + "codigo IN (" + lcSQL + ")";
                                        }
                                        else
                                        {
                                            // An empty classification appends an always-false
                                            // clause, so the picker shows no articles instead of
                                            // all of them.
                                            lcCondicion += " AND 1=2 ";
                                        }

                                    }
                                    else
                                    {
                                        // Each clause is preceded by " AND " only when the
                                        // condition already has text, so the first clause has no
                                        // leading connector. For example, family F1 plus brand M1
                                        // with an empty base gives alias+"familia = 'F1' AND
                                        // "+alias+"marca = 'M1'", assuming DB.SQLString quotes the
                                        // value.
                                        if (!string.IsNullOrWhiteSpace(lcFamilia_SubFamilia_Codigo))
                                        {
                                            if (!string.IsNullOrWhiteSpace(lcCondicion))
                                            {
                                                lcCondicion += " AND ";
                                            }
                                            lcCondicion += txtArtfiltrar._Browser_Alias + "familia = " + DB.SQLString(lcFamilia_SubFamilia_Codigo) + " ";
                                        }

                                        if (!string.IsNullOrWhiteSpace(lcSubFamilia_Codigo))
                                        {
                                            if (!string.IsNullOrWhiteSpace(lcCondicion))
                                            {
                                                lcCondicion += " AND ";
                                            }
                                            lcCondicion += txtArtfiltrar._Browser_Alias + "subfamilia = " + DB.SQLString(lcSubFamilia_Codigo) + " ";
                                        }

                                        if (!string.IsNullOrWhiteSpace(lcMarca_Codigo))
                                        {
                                            if (!string.IsNullOrWhiteSpace(lcCondicion))
                                            {
                                                lcCondicion += " AND ";
                                            }
                                            lcCondicion += txtArtfiltrar._Browser_Alias + "marca = " + DB.SQLString(lcMarca_Codigo) + " ";
                                        }

                                        if (!string.IsNullOrWhiteSpace(lcCaracteristica_Codigo))
                                        {
                                            if (!string.IsNullOrWhiteSpace(lcCondicion))
                                            {
                                                lcCondicion += " AND ";
                                            }
                                            lcCondicion += txtArtfiltrar._Browser_Alias + "carac = " + DB.SQLString(lcCaracteristica_Codigo) + " ";
                                        }
                                    }

                                    // The condition is assigned before _Refresh so the refresh
                                    // uses the new filter; _PrimeraVez is set together with it on
                                    // every re-filter.
                                    txtArtfiltrar._PrimeraVez = true;
                                    txtArtfiltrar._Browser_Condicion = lcCondicion;
                                    txtArtfiltrar._Refresh();
                                }
                            }
                            else
                            {
                                /*FILTRAR SUBFAMILIA. */
                                
                                //me guardo el Control (SubFamilia)
                                txtSubFamilia txtSubFam = (txtSubFamilia)loArticulosControl[0];
                                lcNombre_Objeto_Art = Convert.ToString(drFSF["Nombre_Objeto"]);
                                loFamFiltrarControl = this.Controls.Find(lcNombre_Objeto_Art, true);
                                // The family row's control is cast to txtFamilia, so a family row
                                // must name a txtFamilia control.
                                txtFamilia txtFam = (txtFamilia)loFamFiltrarControl[0];

                                if (tcTipo == "Cargar_Perfil")
                                {
                                    // Family clicks run Filtrar_Subfamilia, which re-filters the
                                    // subfamilies and then the articles.
                                    txtFam._Click_Celda += new ewtxtcodlabel.Delegar_Click_Celda(Filtrar_Subfamilia);
                                }
                                else
                                {
                                    // Family clauses are joined with OR, so several family rows
                                    // show subfamilies of any of them. For example, F1 and F2 give
                                    // "familia = 'F1' OR familia = 'F2'".
                                    if (!string.IsNullOrWhiteSpace(lcCondicion))
                                    {
                                        lcCondicion += " OR ";
                                    }
                                    lcCondicion += "familia = " + DB.SQLString(txtFam._Codigo) + " ";

                                    // With "Filtrar_Subfamilia", the picker is refreshed after
                                    // every family row using the growing condition, so the last
                                    // refresh carries all families.
                                    if (liTotal == liConta || tcTipo == "Filtrar_Subfamilia")
                                    {
                                        txtSubFam._PrimeraVez = true;
                                        txtSubFam._Browser_Condicion = lcCondicion;
                                        txtSubFam._Refresh();
                                    }
                                }
                            } //Fin Sbfamilia

                        } //Fin Control a filtrar encontrado

                        loFamFiltrarControl = null;
                    }

                } // Fin hay que filtrar

            } //Fin hay que filtrar

        } //Fin para filtrar

        /// <summary>
        /// Cambio Familia. Filtrado de las Subfamilias y de los Artículos en función de la familia
        /// </summary>
        private void Filtrar_Subfamilia ()
        {
            //Filtrar Subfamilias
            Filtrar_Mantenimientos_Relacionados_Por_Clase("Filtrar_Subfamilia","txtSubFamilia", "");

            /*Al cambiarse la familia tenemos que Filtrar Articulos.*/
            Familias_Click();

        } //Fin para filtrar subfamilias

        /// <summary>
        /// Cambio Familias. Filtrado de los Artículos en función de la familia
        /// </summary>
        private void Familias_Click()
        {
            // Passing "txtFamilia" as the origin means only family rows feed the condition. The
            // article filter becomes the base condition plus the family clause, and the other
            // codes stay empty.
            Filtrar_Mantenimientos_Relacionados_Por_Clase("Filtrar_Articulo","txtArticulo","txtFamilia");

        } //Fin Filtrar Familias

        /// <summary>
        /// Cambio Marcas. Filtrado de los Artículos en función de la marca
        /// </summary>
        private void Marcas_Click()
        {
            // Only the brand row is processed, so the article condition becomes the base condition
            // plus the brand clause.
            Filtrar_Mantenimientos_Relacionados_Por_Clase("Filtrar_Articulo", "txtArticulo", "txtMarca");
        } //Fin Marcas

        /// <summary>
        /// Mantenimiento de Artículos, Tenemos que refrescar los Artículos Filtrados antes.
        /// </summary>
        private void ManteArticulos__Click_Before(ref bool tlOk)
        {
            // The caller's name is passed as a tag, and tlOk is passed by reference, so the value
            // Refrescar_Articulo leaves in it reaches whoever raised the Before event.
            Refrescar_Articulo("ManteArticulos__Click_Before", ref tlOk);
        } //Fin ManteArticulos__Click_Before

        /// <summary>
        ///  Mantenimiento de Artículos, Nos situamos en el Codigo
        /// </summary>
        private void ManteArticulos__Click_After()
        {
            Control loControlGrid;

            // The grid may be absent from the profile, so focus is moved only when a control is
            // returned.
            loControlGrid = Devolver_Control_GridArtDoc();
            if (loControlGrid != null)
                loControlGrid.Focus();
        } //FinManteArticulos__Click_After

        /// <summary>
        /// Últimos precios, Tenemos que refrescar los Artículos Filtrados antes.
        /// </summary>
        private void UltimosPrecios_Click_Before(ref bool tlOk)
        {
            // The same refresh as the article maintenance Before hook, but tagged with this
            // handler's name.
            Refrescar_Articulo("UltimosPrecios_Click_Before", ref tlOk);
        } //Fin UltimosPrecios_Click_Before

        
        
    } //Fin Clase
} //Fin NameSpace
