/*
 * Switches the profile shown by this document-management form and resets the article filter
 * controls of the loaded profile. A switch first compares the requested document type with the
 * form's own; if they differ, it opens the matching document form as a dialog instead of
 * switching. Otherwise it checks the user's access to the profile and loads it with the
 * ControlAdded listener detached. If loading fails, it restores the previous code, then
 * reconfigures the grid and refreshes the document controls. A separate query reports whether the
 * current user has a default profile for this form's document type.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using brinoria.txtbox.UserControls;

using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        #region Cambiar_Perfil_Click
        /// <summary>
        /// Returns false when tnTipodoc equals _Tipodoc, so the caller switches profile in place.
        /// For any other type it opens the form for types 1, 2 or 3 as a dialog; other values open
        /// nothing. It then returns focus to the number field and returns true, which makes the
        /// caller stop.
        /// </summary>
        bool Cambiar_Perfil_Click_TipoDocumento(int tnCodigo, int tnTipodoc)
        {
            if (tnTipodoc == _Tipodoc)
            {
                return false;
            }
            switch (tnTipodoc)
            {
                case 1:
                    new frmDocVentaTpv(tnCodigo)._ShowDialog();
                    break;
                case 2:
                    new brinoria.docsven.Forms.frmDocVentaPed(tnCodigo)._ShowDialog();
                    break;
                case 3:
                    new brinoria.docsven.Forms.frmDocVentaFra(tnCodigo)._ShowDialog();
                    break;
            }
            _Pasar_Foco_Numero();
            return true;
        }

        public void _Cambiar_Perfil_Click(int tnCodigo, int tnTipodoc, bool tlMostrarListaPerfiles = false)
        {
            // Kept so that a failed load can reload the profile that was active before the switch.
            int lnCodigoAnterior = _Codigo;
            if (Cambiar_Perfil_Click_TipoDocumento(tnCodigo, tnTipodoc))
            {
                return;
            }

            // The flag stays set for the whole switch and is cleared both when the search is
            // cancelled and at the end.
            _lCambiar_Perfil = true;
            if (!Buscar_Perfil_Usuario("_Cambiar_Perfil_Click_Control_Usuarios", tnCodigo, tlMostrarListaPerfiles))// Si no estaba el código y ha cancelado la lista no cambiaremos de perfil
            {
                _lCambiar_Perfil = false;
                return;
            }
            Posicionar_Pantalla("");            
            if (!tlMostrarListaPerfiles)
            {
                _Codigo = tnCodigo;
            }

            Inicializar_Perfil_Escalable();

            // Desuscribimos el control added porque no queremos que cuando
            // se carguen los controles del perfil por primera vez se estén creando listeners
            DesusbcribirseControlAdded();

            _lConfigurarGrid = true;
            // On failure the earlier code is restored and that profile reloaded; the default font
            // is assigned only when the new profile loads.
            if (!Cargar_Perfil("_Cambiar_Perfil_Click"))
            {
                _Codigo = lnCodigoAnterior;
                Cargar_Perfil("Restaurar_Perfil_Anterior");
            }
            else
            {
                Asignar_Letra_Defecto("_Cambiar_Perfil_Click");                
            }            
            // Runs after either path. The listener is re-subscribed only after loading, so just
            // controls added later get listeners.
            _ConfigurarColumnasGrid();
            _Pasar_Foco_Numero();
            GestionControlAddded();
            _lCambiar_Perfil = false;
            _Refrescar_Controles_Documento();
        }

        /// <summary>
        /// Empty hook that derived forms can override to adjust grid columns after each profile
        /// change.
        /// </summary>
        protected virtual void _ConfigurarColumnasGrid()
        {
        }

        #endregion

        #region _Inicializar_Filtros_Articulos        
        /// <summary>
        /// Does nothing for _lPerfilS50 profiles. Otherwise it clears the six filter controls
        /// except the one named tcFiltroActual. For example, with "txtMarca" the other five lose
        /// their code and grid selection but are not refreshed. With an empty argument all six are
        /// also marked _PrimeraVez and refreshed.
        /// </summary>
        public void _Inicializar_Filtros_Articulos(string tcFiltroActual = "")
        {
            if (_lPerfilS50)
            {
                return;
            }

            Control loControl = null;
            List<string> laFiltros = new List<string>() { "txtFamilia", "txtMarca", "txtSubFamilia", "txtClasificacion", "txtCaracteristica", "txtArticulo" };
            foreach (string lcControl in laFiltros)
            {
                if (lcControl != tcFiltroActual)
                {
                    loControl = Devolver_Control_Del_Perfil(lcControl);
                    if (loControl != null)
                    {
                        // Every control found under these names is cast to ewtxtcodlabel, so it
                        // must be of that type.
                        ewtxtcodlabel loewtxtcodlabel = (ewtxtcodlabel)loControl;

                        if (lcControl != "txtArticulo")
                        {
                            loewtxtcodlabel._Browser_Condicion = string.Empty;
                        }
                        else
                        {
                            // Unlike the other filters, the article filter keeps a base condition
                            // instead of an empty one.
                            loewtxtcodlabel._Browser_Condicion = CondiciontxtCodlabelArticulo(loewtxtcodlabel);
                        }

                        if (string.IsNullOrWhiteSpace(tcFiltroActual))
                        {
                            loewtxtcodlabel._PrimeraVez = true;
                            loewtxtcodlabel._Refresh();
                        }

                        loewtxtcodlabel._Quitar_Seleccion_Grid();
                        loewtxtcodlabel._Codigo = "";
                    }
                }
            }
            laFiltros.Clear(); laFiltros = null;
        }

        string CondiciontxtCodlabelArticulo(ewtxtcodlabel loewtxtcodlabel)
        {
            // The browser alias prefixes each column. With alias "a." this gives "a.baja = 0 AND
            // a.tipo_art != 3". When the browser table text includes "familias f", it also
            // requires f.vertpv to equal the database's true literal.
            string lcCondicion = string.Format("{0}baja = 0 AND {0}tipo_art != 3  ", loewtxtcodlabel._Browser_Alias);
            if (loewtxtcodlabel._Browser_Tabla.Contains("familias f"))
            {
                lcCondicion += " AND f.vertpv = " + DB.SQLTrue();
            }
            return lcCondicion;
        }
        #endregion

        #region _Tengo_Perfil_Predeterminado
        public bool _Tengo_Perfil_Predeterminado()
        {
            DataTable loDataTable = new DataTable();
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            int lnTipodoc = _Tipodoc;
            // Looks in comunes perf_users for rows marked predet with this form's tipodoc and the
            // user from the wc_usuario global. Both values go through DB.SQLString.
            DB.SQLExec(string.Format("SELECT * FROM {0} WHERE {1} = 'true' AND {2} = {3} AND {4} = {5} ",
                                            DB.SQLDatabase("comunes", "perf_users"),
                                            "predet",
                                            "tipodoc", DB.SQLString(lnTipodoc),
                                            "usuario", DB.SQLString(lcUsuario)),
                                            ref loDataTable);
            // True when at least one row comes back; a null table counts as none.
            bool llHayPerfilPredet = (loDataTable != null && loDataTable.Rows.Count > 0);
            FUNCTIONS._DisposeDatatable(ref loDataTable);
            return llHayPerfilPredet;
        }
        #endregion

        private void Revisar_Cambio_Perfil()
        {
            //Limpiar los valores de defecto de la lista para que el siguiente perfil que se carga
            //se actualice con los nuevos valores y los obtiene de la tabla directamente
            _dtValores_Defecto_Perfil.Clear();
            _dtClaves_Defecto.Clear();
            // Runs only after both default tables are emptied.
            Consultar_Nodos_Y_Objetos(true);
        }
    }
}
