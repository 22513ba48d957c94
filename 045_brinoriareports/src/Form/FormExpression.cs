/*
 * Shows a modal picker of database fields. The tree is built from the metadata tables "tablas",
 * "campos" and "relacion" that a DataTrasp.Config points to, and the form hands back the chosen
 * field node. On load, root nodes come from the configured tables whose _Parent is 0. Each
 * expandable node gets an empty placeholder child so the tree draws an expander, and
 * tvTables_BeforeExpand replaces it with real children once, then marks the node loaded. Table
 * nodes, add-on table nodes and the Add-ons header can't be chosen. Accepting or double-clicking a
 * field node stores it in _SelectedNode and sets DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.reports.Form
{
    public class FormExpression : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the dialog's result: set to the chosen field node on OK and reset to null on
        /// Cancel.
        /// </summary>
        private BaseNode _oSelectedNode = null;
        /// <summary>
        /// Supplies the table list, the common and add-on databases and query execution. Load
        /// builds no tree while it is null.
        /// </summary>
        private DataTrasp.Config _oConfig = null;
        /// <summary>
        /// Only _IsDocCompra is read from this, and only when additional fields are loaded, so it
        /// must be set before such a table is expanded.
        /// </summary>
        private TipoDocumento _oDocumento = null;
        public FormExpression()
        {
            this.InitializeComponent();
        }

        public TipoDocumento _TipoDocumento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public BaseNode _SelectedNode
        {
            get { return _oSelectedNode; }
            set { _oSelectedNode = value; }
        }

        public String _ConnectionString
        {
            // Reads straight through the config, so _DataTraspConfig must be set before this is
            // read.
            get { return this._DataTraspConfig._ConnectionString; }
        }

        public DataTrasp.Config _DataTraspConfig
        {
            get { return _oConfig; }
            set { _oConfig = value; }
        }

        string _cDocumentName = "";
        public string _DocumentName
        {
            get { return _cDocumentName; }
            set { 
                _cDocumentName = value;
                // Sets the window title from the document name. For example, "Informe" gives
                // "Añadir expresión al informe", and a null or empty name leaves the title blank.
                this.Text = string.IsNullOrEmpty(value) ? string.Empty : string.Format("Añadir expresión al {0}", value.ToLower()) ;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Clearing the selection lets the caller treat a cancelled dialog the same as no
            // choice.
            _oSelectedNode = null;
            this.DialogResult = DialogResult.Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // An empty message means the selection passed validation. Table nodes (_Inicial),
            // add-on table nodes (_AddON) and the Add-ons header (_AddOnCab) are rejected, so only
            // field nodes get through.
            String lcMensaje = "";
            if (this.tvTables.SelectedNode == null)
                lcMensaje = "Seleccione un campo para generar la expresión";
            else
            {
                BaseNode oNode = (BaseNode)this.tvTables.SelectedNode;
                if (oNode._Inicial || oNode._AddON || oNode._AddOnCab)
                    lcMensaje = "No se puede generar la expresión de este campo";
            }

            if (!String.IsNullOrEmpty(lcMensaje))
            {
                System.Windows.Forms.MessageBox.Show(lcMensaje, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting None cancels the close the button click would cause, so the user can
                // pick again after the warning.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
            {
                _oSelectedNode = (BaseNode)this.tvTables.SelectedNode;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void tvTables_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Applies the same rule as button1_Click without a message. Only a node that is
            // already selected and is not a table, add-on table or header closes the dialog;
            // anything else is ignored.
            if (e.Node != null && e.Node.IsSelected)
            {
                BaseNode oNode = (BaseNode)e.Node;
                if (!oNode._Inicial && !oNode._AddON && !oNode._AddOnCab)
                {
                    _oSelectedNode = oNode;
                    this.DialogResult = DialogResult.OK;
                }
            }
        }
        private void FormExpression_Load(object sender, EventArgs e)
        {
            // Without a config the tree stays empty and the form still opens.
            if (_oConfig != null)
            {
                DataTrasp.Config.DataBaseConfig loDataBase = _oConfig._DataBaseComunes;
                // The common database's _Connection value is used as the database name in the
                // bracketed metadata queries, and it is also stored on every root node for later
                // expansion.
                List<TreeNode> toNodesA = _GetNodeTables(loDataBase._Connection, _oConfig._Tables);
                foreach (TreeNode oNode in toNodesA)
                {
                    this.tvTables.Nodes.Add(oNode);
                }
                this.tvTables.ShowNodeToolTips = true;

                // The order of these images is relied on elsewhere. Index 0 is a table with a
                // metadata ID, 1 a field (the default), 2 the selected node, 3 the Add-ons header,
                // and 4 a table or entry with additional fields.
                ImageList loImageList = new ImageList();
                loImageList.Images.Add(Properties.Resources.mant_list_16);
                loImageList.Images.Add(Properties.Resources.columns_16);
                loImageList.Images.Add(Properties.Resources.arrow_right16);
                loImageList.Images.Add(Properties.Resources.viewmosaico16);
                loImageList.Images.Add(Properties.Resources.DocVenta_Adi);

                this.tvTables.ImageList = loImageList;
                this.tvTables.ImageIndex = 1;
                this.tvTables.SelectedImageIndex = 2;

                // Expanding the first root raises BeforeExpand, so that table's fields are loaded
                // straight away.
                if (this.tvTables.Nodes.Count > 0)
                    this.tvTables.Nodes[0].Expand();
            }
        }

        /// <summary>
        /// Obtiene los campos adicionales como nodos
        /// </summary>
        /// <returns></returns>
        private List<TreeNode> _GetNodesCamposAdicionales()
        {
            // Builds one leaf per configured additional field. CODIGO is used both as the node
            // name and as its code.
            List<TreeNode> loNodes = new List<TreeNode>();
            // The flag chooses the filter column. A purchase document queries "WHERE FICHERO2 =
            // 1", and any other document queries "WHERE FICHERO = 1".
            string lcSql = string.Format("SELECT CODIGO, NOMBRE FROM {0} WHERE FICHERO{1} = 1 ", _oConfig._TablaCamposAdicionales, _TipoDocumento._IsDocCompra ? "2" : "");
            DataTable toDtCamposAdi = _ExecuteSQL(lcSql);
            // A failed query reaches here as an empty table from _ExecuteSQL, so the result is an
            // empty list rather than an exception.
            if (toDtCamposAdi.Rows.Count > 0)
            {
                foreach (DataRow loRow in toDtCamposAdi.Rows)
                    loNodes.Add(_CreateNodeAdi(Convert.ToString(loRow["CODIGO"]).Trim(), Convert.ToString(loRow["NOMBRE"]).Trim(), Convert.ToString(loRow["CODIGO"]).Trim()));
            }
            return loNodes;
        }
        private List<TreeNode> _GetNodeTables(string tConnection, List<DataTrasp.Config.TableConfig> toTables)
        {
            TreeNode oNode;
            // Returns one node per matching metadata row for each configured table whose _Parent
            // is 0. Child tables are added later, under their parent, when it is expanded. A table
            // matching several rows gives several nodes, and one matching none gives none.
            List<TreeNode> toNodes = new List<TreeNode>();
            String lcSql, lcNombre, lcText;
            foreach (DataTrasp.Config.TableConfig loTableConfig in toTables)
            {
                if (loTableConfig._Parent == 0)
                {
                    // The metadata row is matched by table name and database name; values are
                    // escaped for a bracketed identifier or a quoted literal.
                    lcSql = string.Format("SELECT ta.ID, ta.TIPO_TABLA, ta.BASEDATOS, ta.TABLA, ta.NOMBRE as NOMBRE_TABLA FROM [{0}].[dbo].[tablas] ta WHERE ta.TABLA = '{1}' AND ta.BASEDATOS = '{2}' ORDER BY ta.ID, ta.NOMBRE  ", _EscapeIdentifier(tConnection), _EscapeLiteral(loTableConfig._Name), _EscapeLiteral(loTableConfig._DataBase));
                    DataTable loDtTables = this._ExecuteSQL(lcSql);
                    foreach (DataRow loRow in loDtTables.Rows)
                    {
                        lcNombre = Convert.ToString(loRow["TABLA"]).Trim();
                        // A non-empty _Description from the config takes precedence over the
                        // metadata NOMBRE as the node text.
                        lcText = !string.IsNullOrEmpty(loTableConfig._Description) ? loTableConfig._Description : Convert.ToString(loRow["NOMBRE_TABLA"]).Trim();

                        oNode = this._CreateNode(tConnection, lcNombre, lcText, Convert.ToString(loRow["ID"]), loTableConfig);

                        toNodes.Add(oNode);
                    }
                }
            }
            return toNodes;
        }
        private static string _EscapeIdentifier(string tcValue)
        {
            // Doubles closing brackets so the value stays inside [..]. For example, "a]b" becomes
            // "a]]b". Null is passed through as null.
            return tcValue == null ? null : tcValue.Replace("]", "]]");
        }
        private static string _EscapeLiteral(string tcValue)
        {
            // Doubles single quotes so the value stays inside '..'. For example, "d'x" becomes
            // "d''x". Null is passed through as null.
            return tcValue == null ? null : tcValue.Replace("'", "''");
        }
        private string _GetTipo(int tnTipo)
        {
            // Maps a type code to a label: 2 gives "Cabecera", 3 gives "Detalle", and any other
            // value gives an empty string.
            switch (tnTipo)
            {
                case 2: return "Cabecera";
                case 3: return "Detalle";
                default: return "";
            }
        }
        /// <summary>
        /// Creacion de un nodo
        /// </summary>
        /// <param name="tcName"></param>
        /// <param name="tcText"></param>
        /// <param name="tcIdMante"></param>
        /// <returns></returns>
        private TreeNode _CreateNode(string tcDataBase, string tcName, string tcText, string tcIdMante, DataTrasp.Config.TableConfig toTableConfig)
        {
            // Creates a table-level node. _Inicial makes it unselectable, _Mante keeps the
            // metadata table ID that BeforeExpand queries, and _DataFieldRelation._Table keeps the
            // table name that the Add-ons header is keyed by.
            NodePath loNode = new NodePath();
            loNode.Name = tcName.ToString().Trim();
            loNode.Text = (tcText ?? tcName).Trim();
            loNode.ToolTipText = tcText;
            loNode._Mante = tcIdMante;
            loNode._Inicial = true;
            loNode._DataBase = tcDataBase.Trim();
            loNode._DataFieldRelation._Table = tcName;
            loNode._TableConfig = toTableConfig;

            // A table without a usable ID (empty or "0") gets no placeholder, so no expander,
            // unless additional fields add one below.
            if (!string.IsNullOrEmpty(tcIdMante) && tcIdMante != "0")
            {
                loNode.Nodes.Add(new TreeNode());
                loNode.ImageIndex = 0;
            }

            // Additional fields need both the table flag and the global flag. The node can end up
            // with two placeholders, and the first expansion clears both. Image 4 then overrides
            // image 0.
            if (toTableConfig._CamposAdicionales && _oConfig._CamposAdicionales)
            {
                loNode.Nodes.Add(new TreeNode());
                loNode.ImageIndex = 4;
            }

            if (!string.IsNullOrEmpty(toTableConfig._CamposRelacionA) && !string.IsNullOrEmpty(toTableConfig._CamposRelacionB))
            {
                // The parent is the configured table whose _Id equals this table's _Parent. If
                // none is found, no join columns are recorded.
                DataTrasp.Config.TableConfig loTableParent = _oConfig._Tables.Find((f) => { return f._Id == toTableConfig._Parent; });
                if (loTableParent != null)
                {
                    Char[] lcSeparador = { ',' };
                    String[] lcRelA = toTableConfig._CamposRelacionA.Split(lcSeparador);
                    String[] lcRelB = toTableConfig._CamposRelacionB.Split(lcSeparador);

                    // Pairs the comma-separated columns by position up to the longer list, filling
                    // the shorter side with empty strings. For example, A="X,Y" and B="P" give
                    // (X,P) and (Y,""). A pair that is empty on both sides, such as one from a
                    // trailing comma in each list, is skipped.
                    int lnCampos = lcRelA.Length > lcRelB.Length ? lcRelA.Length : lcRelB.Length;
                    for (int lnCampo = 0; lnCampo < lnCampos; lnCampo++)
                    {
                        NodePath.DataField loDataFieldA = new NodePath.DataField();
                        NodePath.DataField loDataFieldB = new NodePath.DataField();

                        loDataFieldA._DataBase = loTableParent._DataBase;
                        loDataFieldB._DataBase = toTableConfig._DataBase;

                        loDataFieldA._Table = loTableParent._TableName;
                        loDataFieldB._Table = toTableConfig._TableName;

                        loDataFieldA._Column = lcRelA.Length > lnCampo ? lcRelA[lnCampo] : string.Empty;
                        loDataFieldB._Column = lcRelB.Length > lnCampo ? lcRelB[lnCampo] : string.Empty;

                        if (!String.IsNullOrEmpty(loDataFieldA._Column) || !String.IsNullOrEmpty(loDataFieldB._Column))
                        {
                            NodePath.RelationDataField loTableRelation = new NodePath.RelationDataField(loDataFieldA, loDataFieldB);
                            loNode._RelationDataField.Add(loTableRelation);
                        }
                    }
                }

            }

            return loNode;
        }

        private TreeNode _CreateNodeAddOn(string tcTabla)
        {
            // _Mante holds the table name here instead of an ID. BeforeExpand's _AddOnCab branch
            // uses it to look the same table up in each add-on database. The "AddON" prefix keeps
            // the Name distinct from the table node's own Name.
            return new NodePath()
            {
                Name = string.Format("AddON{0}", tcTabla),
                Text = "Add-ons",
                ImageIndex = 3,
                Nodes = { new TreeNode() },
                _Mante = tcTabla,
                _AddOnCab = true
            };
        }
        private TreeNode _CreateNodeAdi(string tcName, string tcText, string tcCodigo, bool tlIni = false)
        {
            // Additional-field leaves are created with _Load set. Image 4 is used when tlIni is
            // true, otherwise image 1.
            return new NodeFieldAdi()
            {
                Name = tcName.ToString().Trim(),
                Text = tcText.Trim(),
                ToolTipText = tcText,
                ImageIndex = tlIni ? 4 : 1,
                _cCodigo = tcCodigo,
                _Inicial = tlIni,
                _Load = true
            };
        }
        private TreeNode _CreateNodeTextAdi(string tcName, string tcText, string tcCodigo)
        {
            // Used for the "TEXTO…" columns of tables that have additional fields, so they can be
            // told apart from ordinary field nodes.
            return new NodeTextAdi()
            {
                Name = tcName.ToString().Trim(),
                Text = tcText.Trim(),
                ToolTipText = tcText,
                ImageIndex = 1,
                _cCodigo = tcCodigo,
                _Inicial = false,
                _Load = true
            };
        }

        private TreeNode _CreateNode(string tcDataBase, string tcDataBaseField, string tcTable, string tcCampo, string tcText, string tcIdMante, string tcDataBaseRel, string tcTableRel, string tcRel)
        {
            // Creates a field node. The Name comes from ToString; for example, tcDataBase
            // non-empty, tcDataBaseField "DB1", tcTable "T" and tcCampo "C" give "DB1!T!C". The
            // tooltip reads "(C) text".
            NodePath loNode = new NodePath(tcDataBaseField, tcTable, tcCampo, tcDataBaseRel, tcTableRel, tcRel);
            loNode._Mante = tcIdMante;
            loNode._DataBase = tcDataBase;
            loNode.Name = loNode.ToString().Trim();
            loNode.Text = tcText.Trim();
            loNode.ToolTipText = String.Format("({0}) {1}", tcCampo.Trim(), tcText.Trim());

            // A non-empty IDMANTE other than "0" means the field references another metadata
            // table. The placeholder lets the user expand the field into that table's fields.
            if (!string.IsNullOrEmpty(tcIdMante) && tcIdMante != "0")
            {
                loNode.Nodes.Add(new TreeNode());
            }

            return loNode;
        }

        /// <summary>
        /// Evento antes de expandir un  nodo
        /// Comprueba si ha sido cargado previamente constará de bucle infinito de carga (muy lento para el rendimiento).
        /// Si no es nuevo, se cargan los campos o carpetas y objetos ADI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvTables_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Loads children on first expansion only: the node must be a NodePath with _Load still
            // false and a non-empty _Mante. BeginUpdate/EndUpdate batch the additions into one
            // repaint.
            NodePath loNode;
            if (e.Node is NodePath)
            {
                loNode = (NodePath)e.Node;
                if (!loNode._Load)
                {
                    this.tvTables.BeginUpdate();

                    if (!String.IsNullOrEmpty(loNode._Mante))
                    {
                        // Removes the placeholder child or children; otherwise the empty nodes
                        // would stay beside the real ones.
                        loNode.Nodes.Clear();

                        if (loNode._AddOnCab)
                        {
                            // For each add-on database, the header's table name is looked up with
                            // _GetNodeTables against that database. Every resulting node is
                            // flagged _AddON, so it is unselectable and never gets its own Add-ons
                            // header.
                            foreach (DataTrasp.Config.DataBaseConfig loDataBaseAddOn in _DataTraspConfig._DataBaseAddOns)
                            {
                                List<DataTrasp.Config.TableConfig> loTablas = new List<DataTrasp.Config.TableConfig>();
                                loTablas.Add(new DataTrasp.Config.TableConfig(loNode._Mante, loDataBaseAddOn._Name, "GESTION"));

                                foreach (TreeNode loNodeAddOn in this._GetNodeTables(loDataBaseAddOn._Connection, loTablas))
                                {
                                    ((NodePath)loNodeAddOn)._AddON = true;
                                    // These nodes go straight under the Add-ons header.
                                    loNode.Nodes.Add(loNodeAddOn);
                                }
                            }

                        }
                        else
                        {

                            // The query returns the listable, named fields of table ID _Mante.
                            // CAMPOSR replaces CAMPO when it is non-blank, and the LEFT JOIN to
                            // "relacion" supplies the referenced table and join column, or empty
                            // strings when the field references nothing.
                            String lcDataBase = loNode._DataBase;
                            //consulta las relaciones y por cada una, obtiene los campos disponibles para crear un nodo con cada campo
                            String lcSql = string.Format(
                                "SELECT ta.ID, ta.TIPO_TABLA, ta.BASEDATOS,ta.TABLA, " +
                                "CASE WHEN (RTRIM(ca.CAMPOSR) <> '') THEN (ca.CAMPOSR) ELSE (ca.CAMPO) END AS CAMPO, " +
                                "ta.NOMBRE as NOMBRE_TABLA, " +
                                "ca.IDMANTE as IDMANT_NIVEL1, " +
                                "ISNULL(ta2.BASEDATOS, '') as BASEDATOS_NIVEL1 ,  " +
                                "ISNULL(ta2.TABLA, '') as TABLA_NIVEL1, " +
                                "ISNULL(CAMPO_B, '') as CAMPO_RELACION, " +
                                "ca.NOMBRE " +
                                " FROM [{0}].[dbo].[tablas] ta  " +
                                "  INNER JOIN [{0}].[dbo].[campos] ca ON ca.IDTABLA = ta.ID AND ca.NOMBRE <> '' AND ca.LISTADOS = 1 " +
                                " LEFT JOIN [{0}].[dbo].[relacion] re ON IDTABLA_A = ta.ID AND IDTABLA_B = ca.IDMANTE AND ca.CAMPO = re.CAMPO_A " +
                                " LEFT JOIN [{0}].[dbo].[tablas] ta2 ON  ta2.id = IDTABLA_B " +
                                " WHERE ta.ID  = {1} " +
                                " ORDER BY ca.ORDEN asc, ta.ID, ca.NOMBRE ", _EscapeIdentifier(lcDataBase), loNode._Mante);

                            DataTable loDtFiles = _ExecuteSQL(lcSql);
                            // Drops fields hidden by the table's configuration, then by the global
                            // configuration.
                            loDtFiles = _RemoveRows(loNode._TableConfig, loDtFiles);

                            TreeNode oNode;
                            foreach (DataRow loRow in loDtFiles.Rows)
                            {
                                // A table-level node takes the relation path from each row. Deeper
                                // field nodes pass their own _DataFieldRelation down unchanged, so
                                // every level below the first keeps the first-level relation.
                                string lcDataBasePath = loNode._Inicial ? Convert.ToString(loRow["BASEDATOS_NIVEL1"]) : loNode._DataFieldRelation._DataBase;
                                string lcTablePath = loNode._Inicial ? Convert.ToString(loRow["TABLA_NIVEL1"]) : loNode._DataFieldRelation._Table;
                                string lcRelation = loNode._Inicial ? Convert.ToString(loRow["CAMPO_RELACION"]) : loNode._DataFieldRelation._Column;

                                string lcCampo = Convert.ToString(loRow["CAMPO"]).Trim();
                                string lcNombre = Convert.ToString(loRow["NOMBRE"]);

                                // In a table with additional fields, columns whose name starts
                                // with "TEXTO" become text additional-field nodes instead of path
                                // nodes.
                                if (loNode._TableConfig != null && loNode._TableConfig._CamposAdicionales && lcCampo.StartsWith("TEXTO"))
                                    oNode = _CreateNodeTextAdi(lcCampo, lcNombre, lcCampo);
                                else
                                    oNode = _CreateNode(loNode._DataBase, Convert.ToString(loRow["BASEDATOS"]), Convert.ToString(loRow["TABLA"]), lcCampo, lcNombre, Convert.ToString(loRow["IDMANT_NIVEL1"]), lcDataBasePath, lcTablePath, lcRelation);

                                loNode.Nodes.Add(oNode);
                            }

                            if (loNode._TableConfig != null && loNode._TableConfig._CamposAdicionales)
                            {
                                //Obtiene los campos adicionales configurados y los añade al nodo raiz en el caso de no tener tablas relacionadas (clientes)
                                //sino se añade un nodo padre mas dentro del nodo raiz (empresas)
                                List<TreeNode> oNodes = _GetNodesCamposAdicionales();
                                if (oNodes.Count > 0)
                                {
                                    // _Mante must parse as an integer here; Convert.ToInt32 throws
                                    // otherwise.
                                    List<DataTrasp.Config.TableConfig> _oTables = _oConfig._Tables.FindAll((DataTrasp.Config.TableConfig f) => { return f._Parent == Convert.ToInt32(loNode._Mante); });
                                    TreeNode loNodeAdi;
                                    //Comprueba si tiene tablas adicionales configuradas e introduce el nodo
                                    if (_oTables.Count > 0)
                                    {
                                        // The child table node is built already loaded and emptied
                                        // of placeholders, so expanding it shows only the
                                        // additional fields and never queries its own fields.
                                        loNodeAdi = this._CreateNode(_oConfig._DataBaseComunes._Connection, _oTables[0]._TableName, _oTables[0]._Description, Convert.ToString(_oTables[0]._Id), _oTables[0]);
                                        loNodeAdi.Nodes.Clear();
                                        ((NodePath)loNodeAdi)._Load = true;
                                        loNode.Nodes.Add(loNodeAdi);
                                    }
                                    else
                                        loNodeAdi = loNode;

                                    foreach (TreeNode loNodeAdic in oNodes)
                                    {
                                        loNodeAdi.Nodes.Add(loNodeAdic);
                                    }
                                }
                            }
                            else
                            {
                                //Si la tabla no tiene campos adicionales comprueba los hijos y los añade
                                List<DataTrasp.Config.TableConfig> _oTables = _oConfig._Tables.FindAll((DataTrasp.Config.TableConfig f) => { return f._Parent == Convert.ToInt32(loNode._Mante); });
                                // Without additional fields, each configured child table becomes
                                // an ordinary expandable table node under this one.
                                if (_oTables.Count > 0)
                                {
                                    foreach (DataTrasp.Config.TableConfig _oTable in _oTables)
                                    {
                                        TreeNode loNodeAdi = this._CreateNode(_oConfig._DataBaseComunes._Connection, _oTable._TableName, _oTable._Description, Convert.ToString(_oTable._Id), _oTable);
                                        loNode.Nodes.Add(loNodeAdi);
                                    }
                                }
                            }

                            // Only non-add-on table nodes get an Add-ons header, and only when
                            // add-on databases exist. Child table nodes created above are
                            // table-level too, so they get one as well.
                            if (loNode._Inicial && !loNode._AddON && _oConfig._DataBaseAddOns.Count > 0)
                                loNode.Nodes.Add(this._CreateNodeAddOn(loNode._DataFieldRelation._Table));
                        }

                        this.tvTables.EndUpdate();
                        // Marks the node loaded so that collapsing and re-expanding it doesn't
                        // query again.
                        loNode._Load = true;
                    }
                }
            }
        }
        private DataTable _ExecuteSQL(String lcSql)
        {

            // Query errors are reported in a message box and turned into an empty table, so
            // callers just see zero rows.
            DataTable toFiles = new DataTable();
            try
            {
                toFiles = _oConfig._ExecuteSQL(lcSql);
            }
            catch (Exception loEx)
            {
                MessageBox.Show(loEx.Message, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return toFiles;
        }
        private DataTable _RemoveRows(DataTrasp.Config.TableConfig loTable, DataTable toDtFiles)
        {
            // The table-level filter runs first when a table config exists, then the global
            // filter. Each filter's returned table replaces the current one.
            if (loTable != null)
                toDtFiles = loTable._GetSqlNonVisibleFields(toDtFiles);

            toDtFiles = _oConfig._GetSqlNonVisibleFields(toDtFiles);

            return toDtFiles;
        }
        ///<summary>
        ///Clean up any resources being used./// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components along with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        #region VisualDesigner
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tvTables = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(296, 13);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(98, 45);
            this.button1.TabIndex = 0;
            this.button1.Text = "Aceptar";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.button2.Location = new System.Drawing.Point(400, 13);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(98, 45);
            this.button2.TabIndex = 2;
            this.button2.Text = "Cancelar";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tvTables
            // 
            this.tvTables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvTables.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tvTables.Location = new System.Drawing.Point(10, 10);
            this.tvTables.Name = "tvTables";
            this.tvTables.Size = new System.Drawing.Size(491, 552);
            this.tvTables.TabIndex = 3;
            this.tvTables.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvTables_BeforeExpand);
            this.tvTables.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvTables_NodeMouseDoubleClick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(511, 632);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 562);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(511, 70);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.panel2.Controls.Add(this.tvTables);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.panel2.Size = new System.Drawing.Size(511, 562);
            this.panel2.TabIndex = 1;
            // 
            // FormExpression
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 632);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(527, 670);
            this.Name = "FormExpression";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Añadir campo";
            this.Load += new System.EventHandler(this.FormExpression_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// Holds BaseNode subclasses, plus the untyped empty placeholders that exist only until a
        /// node is first expanded.
        /// </summary>
        private System.Windows.Forms.TreeView tvTables;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.ComponentModel.IContainer components = null;
    }
}
