/*
 * Defines the node types used by the field picker: a base carrying selection and loading flags,
 * additional-field nodes that carry a code, and path nodes. A path node describes a database
 * field, the relation that led to it and, for tables, the join columns to their parent table. Its
 * identity is the textual path from ToString, which Equals compares and the picker uses as the
 * node Name.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace brinoria.reports.Form
{
    public abstract class BaseNode : TreeNode
    {
        /// <summary>
        /// _Inicial marks table-level nodes, _AddON tables from add-on databases and _AddOnCab the
        /// Add-ons header; the picker refuses all three as a selection. _Load is set once children
        /// are loaded, so expansion queries only once.
        /// </summary>
        public Boolean _Inicial = false;
        public Boolean _Load = false;
        public Boolean _AddON = false;
        public Boolean _AddOnCab = false;
    }
    public class NodeTextAdi : NodeAdi
    {

    }
    public class NodeFieldAdi : NodeAdi
    {
    }
    public class NodeAdi : BaseNode
    {
        /// <summary>
        /// Codigo reads and writes this same field.
        /// </summary>
        public String _cCodigo;
        public String Codigo { 
            get { return _cCodigo; }
            set { _cCodigo = value; }
        }
    }
    public class NodePath : BaseNode {

        /// <summary>
        /// Pairs a parent-table column (A) with a child-table column (B). Both are fixed at
        /// construction and read-only afterwards.
        /// </summary>
        public class RelationDataField { 
            DataField _oDataFieldA;
            DataField _oDataFieldB;

            public DataField _DataFieldA {
                get { return _oDataFieldA; }
            }

            public DataField _DataFieldB {
                get { return _oDataFieldB; }
            }

            public RelationDataField(DataField toDataFieldA, DataField toDataFieldB) {
                _oDataFieldA = toDataFieldA;
                _oDataFieldB = toDataFieldB;
            }
        }
        public class DataField
        {
            public String _cDataBase;
            public String _cTable;
            public String _cColumn;

            public String _DataBase
            {
                get { return _cDataBase; }
                // The setters trim, so assigning null throws a NullReferenceException. Writing the
                // public fields directly skips the trimming.
                set { _cDataBase = value.Trim(); }
            }

            public String _Table
            {
                get { return _cTable; }
                set { _cTable = value.Trim(); }
            }

            public String _Column
            {
                get { return _cColumn; }
                set { _cColumn = value.Trim(); }
            }

        }
        #region variables 
        /// <summary>
        /// Only decides whether ToString adds a database prefix; the prefix text comes from
        /// _DataField._DataBase.
        /// </summary>
        private String _cDataBase = null;
        /// <summary>
        /// Holds a metadata table ID to load on expansion, or a table name for the Add-ons header.
        /// Empty or null means nothing is loaded.
        /// </summary>
        public String _Mante = null;
        DataField _oDataField = new DataField();
        DataField _oDataRelation = new DataField();
        /// <summary>
        /// Holds the join columns between a child table and its parent. It is empty for root tables
        /// and field nodes.
        /// </summary>
        List<RelationDataField> _oRelationDataField = new List<RelationDataField>();
        private DataTrasp.Config.TableConfig _oTableConfig = null;
        #endregion
        
        public List<RelationDataField> _RelationDataField {
            get { return _oRelationDataField; }
            set { _oRelationDataField = value; }
        }
        public DataField _DataField { 
            get { 
                return _oDataField; 
            } 
        } 
        public DataField _DataFieldRelation { 
            get {
                return _oDataRelation; 
            } 
        } 
        public String _DataBase
        {
            get { return _cDataBase; }
            set { _cDataBase = value; }
        }

        public DataTrasp.Config.TableConfig _TableConfig
        {
            get { return _oTableConfig; }
            set { _oTableConfig = value; }
        }
        /// <summary>
        /// Leaves _DataFieldRelation empty and sets _Mante to empty, so the node never loads
        /// children.
        /// </summary>
        public NodePath(String tcDataBase, String tcTable, String tcColumn)
        {
            this._DataField._Column = tcColumn;
            this._DataField._Table = tcTable;
            this._DataField._DataBase = tcDataBase;
            this._Mante = string.Empty;
        }
        public NodePath()
        {
        }
        public NodePath(String tcDataBase, String tcTable, String tcCampo, String tcDataBaseRel, String tcTableRel, String tcRel)
        {
            // Every argument is trimmed, so any null argument throws.
            _DataField._Column = tcCampo.Trim();
            _DataField._Table = tcTable.Trim();
            _DataField._DataBase = tcDataBase.Trim();

            _DataFieldRelation._Column = tcRel.Trim();
            _DataFieldRelation._Table = tcTableRel.Trim();
            _DataFieldRelation._DataBase = tcDataBaseRel.Trim();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is NodePath))
                return false;

            // Two path nodes are equal when their ToString paths match. Anything that isn't a
            // NodePath is never equal.
            return this.ToString() == ((NodePath)obj).ToString();
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override string ToString()
        {
            // For example, with _DataBase set and field database "DB1", table "T" and column "C",
            // the path is "DB1!T!C". With _DataBase empty it is "T!C".
            return string.Format("{0}{1}!{2}", string.IsNullOrEmpty(_cDataBase) ? string.Empty : string.Format("{0}!", _DataField._DataBase), _DataField._Table, _DataField._Column);
        }
    }
}
