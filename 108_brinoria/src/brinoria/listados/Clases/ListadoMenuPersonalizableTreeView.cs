/*
 * Shows one module's custom report menu as a tree of nodes. Setting _Modulo upper-cases the module
 * and records whether it is an addon, so it must be set before _CargarArbolInformesPersonalizables
 * runs, because that flag picks the query. Loading clears the tree, reads the top-level entries
 * into _InformesPersonalizables and adds them under a single root node. It then walks folder
 * entries recursively, and each entry's children are read from the database only when that folder
 * is reached.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.objetos;
using brinoria.usuario;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Control tipo TreeView que nos sirve para mostrar el arbol de informes personalizables
    /// y añadir carpetas directamente arrastrándolas a través del árbol tipo ListView Groups.
    /// </summary>
    public class ListadoMenuPersonalizableTreeView : ewTreeView
    {
        /// <summary>
        /// Top-level entries of the current module, replaced on each load; entries below them hang
        /// off each folder's own lazily loaded list.
        /// </summary>
        public List<ListadoMenuPersonalizable> _InformesPersonalizables;
        private string _cModulo = "";
        private Usuario _oUsuario = Usuario._This;

        #region Variables y propiedades

        [System.ComponentModel.Category("Personalizado"),
         System.ComponentModel.DisplayName("Módulo seleccionado"),
         System.ComponentModel.TypeConverter(typeof(brinoria.objetos.Widgets.cmb_Modulos)),
         System.ComponentModel.Description("Indica la lista de módulos instalados (Ventas, Compras, Contabilidad, etc.)"),
         System.ComponentModel.Browsable(true),
         System.ComponentModel.DefaultValue("")]
        public string _Modulo
        {
            get { return _cModulo; }
            set
            {
                // This exact value is ignored, so the previous module and addon flag stay as they
                // were.
                if (value != "___________")
                {
                    _cModulo = value.Trim().ToUpper();
                    // Aqui se hace la comprobación de que el modulo es un addon
                    _IsAddon = ListadoMenuPersonalizable._ModulosIsAddon(_cModulo);
                }
            }
        }
        //Propiedad para comprobar si es MOD
        public bool _IsAddon;
        public Usuario _Usuario
        {
            get { return _oUsuario; }
        }
        #endregion
        /// <summary>
        /// Método encargado de cargar en el árbol del control la lista de informes personalizables
        /// </summary>
        public void _CargarArbolInformesPersonalizables()
        {
            List<ListadoMenuPersonalizable> ltListadosMenu = null;
            string lcNombreNodoRaiz = string.Empty;

            // Clearing first means a reload never leaves nodes from the previous module.
            this.Nodes.Clear();

            string lcModulo = "";
            // The setter stores the module in upper case, so the text is searched in upper case.
            if (this._Modulo.Length >= 6 && this._Modulo.IndexOf("MENU50") != -1)
                lcModulo = "TODOS";
            else
                lcModulo = this._Modulo;

            this._CargaInformesPersonalizables(lcModulo);

            lcNombreNodoRaiz = "Informes personalizables (" + lcModulo + ")";

            this.Nodes.Add(lcNombreNodoRaiz);


            if (lcModulo == "TODOS")
            {
                this.Enabled = false;
            }
            else
            {
                this.Enabled = true;
                ltListadosMenu = this._InformesPersonalizables;
                this._AddNodosHijos(ltListadosMenu, this.Nodes[0]);
            }

            // Expanding everything here shows the whole tree at once, with no lazy loading on
            // expand.
            this.ExpandAll();
        }

        /// <summary>
        /// Método encargado de cargar las carpetas y listados personalizables del informe
        /// </summary>
        private bool _CargaInformesPersonalizables(string tcModulo = "")
        {
            string lcSql;
            bool llResult = true;
            DataTable ldtDatos = new DataTable();

            // An empty module loads nothing and leaves _InformesPersonalizables as it was, still
            // returning true.
            if (! string.IsNullOrEmpty(tcModulo))
            {
                if (_IsAddon)
                {
                    // The parent id comes from _GetIdListados, which may insert a "Listados"
                    // option into the addon's MENU50 if none is found, so this read can write to
                    // the database.
                    lcSql = string.Format("SELECT a.ID, a.PARENT, a.NOMBRE, a.PANTALLA as FORMUL, CASE WHEN a.PANTALLA <> '' THEN 2 ELSE 1 END AS TIPO , CASE WHEN b.NOMBRE <> '' THEN UPPER(LTRIM(RTRIM(b.NOMBRE))) ELSE a.MODULO END as MODULO FROM {0} as a LEFT JOIN {1} as b ON a.MODULO = {2} WHERE a.PARENT = {3} AND b.COMANDO like '%'{2}'%'  AND LOWER(RTRIM(LTRIM(b.NOMBRE))) <> 'sage tpv extra' AND LOWER(RTRIM(LTRIM(b.NOMBRE))) <> 'trazabilidad / lotes'", DB.SQLDatabase(ListadoMenuPersonalizable._GetDbModulo(tcModulo), "MENU50"), DB.SQLDatabase("GESTION", "PROGRAMS"), DB.SQLString(ListadoMenuPersonalizable._GetDbModulo(tcModulo)), ListadoMenuPersonalizable._GetIdListados(tcModulo));
                }
                else
                { 
                    // Only root rows (PARENT = 0) are read; the upper-casing applies to the
                    // already quoted literal.
                    lcSql = string.Format("SELECT * FROM {0} WHERE PARENT = 0 AND MODULO = {1}", DB.SQLDatabase("COMUNES", "LIST_MENU"), DB.SQLString(tcModulo).ToUpper());
                }

                DB.SQLExec(lcSql, ref ldtDatos);

                this._InformesPersonalizables = new List<ListadoMenuPersonalizable>();

                foreach (DataRow ldrRow in ldtDatos.Rows)
                {
                    this._InformesPersonalizables.Add(new ListadoMenuPersonalizable(ldrRow));
                }
            }

            return llResult;
        }

        /// <summary>
        /// Servicio encargado de generar los nodos hijos del TreeNode árbol a partir
        /// del árbol de clase ListadoMenuPersonalizable
        /// </summary>
        private void _AddNodosHijos(List<ListadoMenuPersonalizable> tlstInformesPersonalizables,
            System.Windows.Forms.TreeNode tNodeRaiz)
        {
            // A null list ends the recursion; an empty list simply adds nothing.
            if (tlstInformesPersonalizables == null)
                return;

            foreach (var laInformePersonalizable in tlstInformesPersonalizables)
            {
                System.Windows.Forms.TreeNode tNodeNew = null;
                // Both branches add a node named after the entry with the entry in Tag, but only a
                // folder keeps its node in tNodeNew for recursion.
                if (laInformePersonalizable._Tipo == ListadoMenuPersonalizable.TipoRegistroMenuPersonalizable.Carpeta)
                {
                    tNodeNew = tNodeRaiz.Nodes.Add(laInformePersonalizable._Nombre);
                    tNodeNew.Tag = laInformePersonalizable;
                }
                else
                {
                    System.Windows.Forms.TreeNode nodo = tNodeRaiz.Nodes.Add(laInformePersonalizable._Nombre);
                    nodo.Tag = laInformePersonalizable;
                }

                // For screen entries tNodeNew stays null, so the check stops before the getter,
                // which would otherwise query the database for children. For a folder, reading the
                // getter triggers that query once and caches the result.
                if (tNodeNew != null && laInformePersonalizable._InformesPersonalizables.Count > 0)
                {
                    this._AddNodosHijos(laInformePersonalizable._InformesPersonalizables, tNodeNew);
                }
            }
        }
    }
}
