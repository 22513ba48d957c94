/*
 * Dialog that shows a tree of entity columns and lets the user check one field, or several when
 * _MultiSelect is set, to use as an expression; checked definitions collect in _ColumnDefinitions.
 * The entity definitions given to the constructor feed the tree through _GetDatosCarga. Expanding
 * a node for the ALBV_ADI table adds a branch of custom additional fields read from MCAMPOS. Tree
 * navigation is limited to three levels, and the _OnAfterLoad event lets the caller adjust the
 * form once it has loaded.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.formul.Clases;
using brinoria.interficies;
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using brinoria.listados.Clases;

namespace brinoria.formul.Forms
{
    public class FormGeneradorExpresiones : FormBaseColumns
    {
        #region Delegate y evento

        /// <summary>
        /// Signature of _OnAfterLoad; the form passes itself so a handler can reach _TreeView or
        /// _TextInfo.
        /// </summary>
        public delegate void OnAfterLoad(FormGeneradorExpresiones toForm);

        public event OnAfterLoad _OnAfterLoad;

        #endregion

        #region Propiedades

        /// <summary>
        /// When false, checking a field unchecks the previous one and empties _ColumnDefinitions
        /// first.
        /// </summary>
        public bool _MultiSelect { get; set; }

        public bool _IncluirCamposAdicionales { get; set; }

        public string _TextInfo
        {
            get { return ewTextInfo.Text; }
            set { ewTextInfo.Text = value; }
        }

        public brinoria.objetos.ewTreeView _TreeView { get { return ewTreeViewColums; } }

        public List<ColumnDefinitionBase> _ColumnDefinitions
        {
            get { return _oColumnsDefinitions; }
        }

        #endregion

        #region Variables

        private List<ColumnDefinitionBase> _oColumnsDefinitions = new List<ColumnDefinitionBase>();
        /// <summary>
        /// Most recently checked or unchecked definition; in single-select mode it identifies the
        /// nodes to uncheck when another field is checked.
        /// </summary>
        private ColumnDefinitionBase _oColumnDefinition;

        Dictionary<string, IDefEntidad> _oDefEntidades;

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewTextInfo;

        #endregion

        public FormGeneradorExpresiones()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before the title
        /// is set.
        /// </summary>
        public FormGeneradorExpresiones(Dictionary<string, IDefEntidad> toDicDefEntidades, bool tbIncluirCamposAdicionales = false) : this()
        {
            _IncluirCamposAdicionales = tbIncluirCamposAdicionales;
            _oDefEntidades = toDicDefEntidades;

            this.Text = "Generador de expresiones";
        }

        #region Métodos privados

        protected override void _AfterLoad()
        {
            // Collapses the second panel so only the tree shows, then lets subscribers adjust the
            // loaded form.
            ewsplitcontainer1.Panel2Collapsed = true;

            if (_OnAfterLoad != null) _OnAfterLoad.Invoke(this);
        }

        protected override Dictionary<string, IDefEntidad> _GetDatosCarga()
        {
            return DefEntidad._GetDefEntidades(_oDefEntidades, "");
        }

        /// <summary>
        /// Se encarga de bajar al siguiente nivel de arbol
        /// </summary>
        /// <param name="toNode"></param>
        protected override void _TreeViewBeforeExpand(TreeNode toNode)
        {
            base._TreeViewBeforeExpand(toNode);

            // Añade los campos adicionales como nodos hijos
            ColumnDefinitionBase loCol = (toNode.Tag as ColumnDefinitionBase);
            // Adds the additional-fields branch only for the ALBV_ADI entity and only while its
            // definition is not marked loaded; the added nodes carry _IsLoad, so expanding them
            // does not query again.
            if (loCol._DefEntidad._Tabla == "ALBV_ADI" && !loCol._IsLoad)
            {
                List<TreeNode> laNodes = _GetNodesCamposAdicionales(loCol);
                if (laNodes.Count > 0) laNodes.ForEach(f => toNode.Nodes.Add(f));
            }
        }

        protected override void _TreeViewAfterCheck(TreeNode toNode)
        {
            ColumnDefinitionBase loCol = (toNode.Tag as ColumnDefinitionBase);

            if (toNode.Checked)
            {
                // In single-select mode, checking a field with a different code unchecks every
                // node with the previous code anywhere in the tree and empties the list, so only
                // the new definition remains.
                if (!_MultiSelect && _oColumnDefinition != null && loCol._Codigo != _oColumnDefinition._Codigo)
                {
                    ewTreeViewColums.Nodes.Find(_oColumnDefinition._Codigo, true).ToList()
                        .ForEach(f => f.Checked = false);

                    _oColumnsDefinitions.Clear();
                }

                _oColumnDefinition = (toNode.Tag as ColumnDefinitionBase);
                if (_oColumnDefinition != null) _oColumnsDefinitions.Add(_oColumnDefinition);

                toNode.ForeColor = ManagerColumns._Color;
            }
            else
            {
                _oColumnDefinition = (toNode.Tag as ColumnDefinitionBase);
                if (_oColumnDefinition != null) _oColumnsDefinitions.Remove(_oColumnDefinition);

                // Unchecking restores the tree's normal colour after the definition is removed
                // from the list.
                toNode.ForeColor = ewTreeViewColums.ForeColor;
            }
        }

        private List<TreeNode> _GetNodesCamposAdicionales(ColumnDefinitionBase toCol)
        {
            // Returns an empty list if the query fails or finds no rows. Otherwise it returns one
            // parent node, coded as the column's code plus _ca, with one child per MCAMPOS row
            // where FICHERO = 1.
            List<TreeNode> laNodes = new List<TreeNode>();

            string lcNombre;
            DataTable ldt;
            TreeNode loTnFather, loTnSon;
            ColumnDefinitionBase loColDef;

            ldt = new DataTable();
            if (brinoria.db.DB.SQLExec(string.Concat("SELECT CODIGO, NOMBRE FROM ", brinoria.db.DB.SQLDatabase("GESTION", "MCAMPOS"), " WHERE FICHERO = 1 "), ref ldt) && ldt.Rows.Count > 0)
            {
                loColDef = new ColumnDefinitionBase() { _DefEntidad = new ColumnDefEntidad(), _Codigo = toCol._Codigo + "_ca", _ListPath = toCol._ListPath, _IsLoad = true };
                loTnFather = new TreeNode() { Name = "ADI", Text = "Campos adicionales personalizados de documento de ventas", Tag = loColDef };
                laNodes.Add(loTnFather);

                foreach (DataRow ldr in ldt.Rows)
                {
                    // Titles are sentence-cased, so "IMPORTE NETO" becomes "Importe neto"; a
                    // one-letter name is kept as read.
                    lcNombre = Convert.ToString(ldr["NOMBRE"]).Trim();
                    loColDef = new ColumnDefinitionBase()
                    {
                        _DefEntidad = new ColumnDefEntidad(),
                        _ListPath = toCol._ListPath,
                        _Codigo = Convert.ToString(ldr["CODIGO"]),
                        _Titulo = (lcNombre.Length > 1 ? lcNombre.Substring(0, 1).ToUpper() + lcNombre.Substring(1).ToLower() : lcNombre),
                        _IsLoad = true
                    };
                    // Every child points at the MULTICA2 table while keeping the parent column's
                    // list path.
                    loColDef._DefEntidad._Tabla = "MULTICA2";

                    loTnSon = new TreeNode() { Name = loColDef._Codigo, Text = loColDef._Titulo, Tag = loColDef };
                    loTnFather.Nodes.Add(loTnSon);
                }
            }

            return laNodes;
        }

        /// <summary>
        /// max 3 navegables
        /// </summary>
        /// <param name="toNodeParent"></param>
        /// <param name="toNode"></param>
        /// <param name="tnCont"></param>
        /// <returns></returns>
        protected override bool _ValidaLimiteNavegavilidad(TreeNode toNodeParent, TreeNode toNode, ref int tnCont)
        {
            // Counts ancestors upward from toNodeParent and stops at three; toNode is only carried
            // along. With tnCont starting at 0, a parent two levels below the root passes, while
            // one three levels down returns false.
            if (toNodeParent.Parent != null)
            {
                tnCont += 1;
                if (tnCont >= 3)
                    return false;

                return _ValidaLimiteNavegavilidad(toNodeParent.Parent, toNodeParent, ref tnCont);
            }
            return true;
        }
        #endregion

        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the tree fills the top 514 pixels, and panel1 with the instruction text
        /// sits directly below it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGeneradorExpresiones));
            this.ewTextInfo = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
            this.ewsplitcontainer1.Panel1.SuspendLayout();
            this.ewsplitcontainer1.Panel2.SuspendLayout();
            this.ewsplitcontainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewsplitcontainer1
            // 
            this.ewsplitcontainer1.Size = new System.Drawing.Size(644, 514);
            this.ewsplitcontainer1.SplitterDistance = 534;
            // 
            // ewTreeViewColums
            // 
            this.ewTreeViewColums.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.ewTreeViewColums.LineColor = System.Drawing.Color.Black;
            this.ewTreeViewColums.Size = new System.Drawing.Size(644, 514);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ewTextInfo);
            this.panel1.Location = new System.Drawing.Point(0, 514);
            this.panel1.Size = new System.Drawing.Size(644, 64);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(512, 522);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(533, 522);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(386, 522);
            // 
            // ewTextInfo
            // 
            this.ewTextInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewTextInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextInfo.Location = new System.Drawing.Point(7, 8);
            this.ewTextInfo.Name = "ewTextInfo";
            this.ewTextInfo.Size = new System.Drawing.Size(335, 56);
            this.ewTextInfo.TabIndex = 0;
            this.ewTextInfo.Text = "Seleccione el campo que desee y pulse Aceptar para incorporarlo como expresión en la casilla Valor.";
            // 
            // FormGeneradorExpresiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 578);
            this.Name = "FormGeneradorExpresiones";
            this.Text = "FormGeneradorExpresionesFA";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ewsplitcontainer1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.ewsplitcontainer1.Panel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
            this.ewsplitcontainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
