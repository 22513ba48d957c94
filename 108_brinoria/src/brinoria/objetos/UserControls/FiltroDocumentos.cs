/*
 * A WinForms user control that shows a title, a "select all" checkbox and a checked list of text
 * options, which can be loaded from a database query. _LoadElementsFrom builds a SELECT from a
 * database, table, field, optional DISTINCT, condition and key column. It stores those arguments
 * so that _Refresh can run the query again, then passes the rows to _Elementos, which rebuilds the
 * list and sets the control's height. The selection is read from the list's checked items and is
 * written by matching item text, or through the row dictionary when a key column was used. The
 * changingstate flag stops the select-all checkbox and the list's ItemCheck handler from
 * triggering each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using brinoria.db;
using brinoria.@global;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Filtro generico con título, seleccionar todos y lista de opciones para marcar/desmarcar.
    /// </summary>
    public class FiltroDocumentos : UserControl
    {
        private string _titulo = "";
        private string _clave = "";
        /// <summary>
        /// Cleared whenever the elements are replaced; the current selection is always read from
        /// the list itself through _Seleccionados.
        /// </summary>
        private List<string> _seleccionados = new List<string>();
        private List<string> _elementos = new List<string>();
        /// <summary>
        /// Keyed by the row's zero-based position as a string ("0", "1", ...), so each key matches
        /// the index of the same row in the checked list. Each value holds two entries, "key" and
        /// "value". It is filled only when _LoadElementsFrom gets a key column.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> elementosDiccionario = new Dictionary<string, Dictionary<string, string>>();

        #region Propiedades
        public string _Titulo
        {
            get
            {
                return _titulo;
            }
            set
            {
                _titulo = value;
                // The title is stored and also shown in the label straight away.
                ewlabelTitol.Text = _titulo;
            }
        }

        public string _Clave
        {
            get
            {
                return _clave;
            }

            set
            {
                _clave = value;
            }
        }

        /// <summary>
        /// Devuelve una lista con los elementos seleccionados
        /// </summary>
        public List<string> _Seleccionados
        {
            get
            {
                // A new list is built on each read, so changing the returned list does not change
                // the control.
                List<string> seleccionados = new List<string>();
                foreach (object o in ewcheckedlistboxOpcions.CheckedItems)
                {
                    seleccionados.Add(o.ToString());
                }
                return seleccionados;
            }

            set
            {
                // Reloads from the stored query first, which clears every check when a query is
                // stored, so the assigned names replace the selection. Every item whose text
                // equals a name is checked, and names not in the list are ignored.
                _Refresh();
                foreach (string a in value)
                {
                    for (int i = 0; i < ewcheckedlistboxOpcions.Items.Count; i++)
                    {
                        if (ewcheckedlistboxOpcions.Items[i].ToString() == a)
                        {
                            ewcheckedlistboxOpcions.SetItemChecked(i, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Devuelve la lista de todos los elementos del filtro
        /// </summary>
        public List<string> _Elementos
        {
            get
            {
                return _elementos;
            }

            set
            {
                _elementos = value;

                // Replacing the elements always leaves no item checked and select-all unchecked.
                _seleccionados.Clear();
                ewcheckedlistboxOpcions.Items.Clear();
                ewcheckboxTodos.Checked = false;
                foreach (string a in _elementos)
                {
                    ewcheckedlistboxOpcions.Items.Add(a);
                }

                // During _Refresh the height is left alone so a reload does not undo the panel's
                // scaling. Otherwise the height is the minimum plus 17 px per item, capped at 220.
                // With the designer minimum of 56, five items give 56 + 85 = 141, and ten items
                // give 226, which is capped to 220.
                if (!refreshing)
                {
                    this.Height = Math.Min(220, this.MinimumSize.Height + (_elementos.Count * 17));
                    // Recorded as the filter's unscaled height, which FiltroDocumentosPanel uses
                    // as its weight when it shares out space.
                    initialHeight = this.Height;
                }
                ewcheckedlistboxOpcions.Visible = _elementos.Count > 0;

                // When there are no elements, the list is hidden and the "no elements" label
                // replaces the select-all checkbox.
                if (_elementos.Count == 0)
                {
                    // Mostrar label que muestre que no hay elementos
                    ewlabelNoElements.Visible = true;
                    // Ocultar checkbox seleccionar todos
                    ewcheckboxTodos.Visible = false;
                }

                ewlabelNoElements.Visible = _elementos.Count == 0;

                // With a single option, select-all is pointless, so it is hidden and the control
                // shrinks to its minimum height.
                if (_elementos.Count == 1)
                {
                    HideTodos();
                }
            }
        }

        public Dictionary<string, List<string>> _SeleccionadosDiccionario
        {
            // Only the keys of the assigned dictionary are used. Each key is compared with the
            // "key" and "value" entries of every row, and a match checks the list item at that
            // row's position.
            set
            {
                _Refresh();
                // With the flag set, the list's ItemCheck handler returns early, so _ItemCheck is
                // not raised and select-all is left unchanged for these programmatic checks.
                this.changingstate = true;
                foreach (KeyValuePair<string, List<string>> a in value)
                {
                    string v = a.Key;
                    foreach (KeyValuePair<string, Dictionary<string, string>> kvp in _ElementosDiccionario)
                    {
                        string key = kvp.Key;
                        foreach (KeyValuePair<string, string> kvp2 in kvp.Value)
                        {
                            if (kvp2.Value == v)
                            {
                                // The position string converts straight to a list index because
                                // list items and dictionary entries are added in the same row
                                // order.
                                ewcheckedlistboxOpcions.SetItemChecked(Convert.ToInt32(key), true);
                                break;
                            }
                        }
                    }
                }
                this.changingstate = false;
            }
        }

        /// <summary>
        /// The height set by the last load or by HideTodos, not the current, possibly scaled
        /// height.
        /// </summary>
        public int _InitialHeight
        {
            get { return initialHeight; }
        }

        private bool _ocultarTodos;

        /// <summary>
        /// Oculta el control 'Seleccionar todos'.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool _OcultarTodos
        {
            get
            {
                return _ocultarTodos;
            }
            set
            {
                // Only true has an effect here; setting it back to false leaves the checkbox
                // hidden and the layout unchanged.
                _ocultarTodos = value;
                if (_ocultarTodos)
                    HideTodos();
            }
        }

        public Dictionary<string, Dictionary<string, string>> _ElementosDiccionario
        {
            get
            {
                return elementosDiccionario;
            }
        }

        #endregion

        #region Eventos
        public event _CollapseEventHandler _Collapse;

        public delegate void _CollapseEventHandler(object sender, CollapseEventArgs e);
        /// <summary>
        /// Forwarded from the list's ItemCheck for single user changes, before the new state is
        /// applied, with the list's own event arguments.
        /// </summary>
        public event _ItemCheckEventHandler _ItemCheck;
        public delegate void _ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

        #endregion

        #region Metodos
        public FiltroDocumentos()
        {
            InitializeComponent();
            CapturarEventos();
        }

        /// <summary>
        /// The key that FiltroDocumentosPanel matches in _GetFiltro and _Refresh(string) to find
        /// this filter.
        /// </summary>
        public FiltroDocumentos(string clave) : this()
        {
            _Clave = clave;
        }

        private void CapturarEventos()
        {
            this.Resize += FiltroDocumentos_Resize;
        }

        /// <summary>
        /// Moves the list up into the checkbox's place and makes it taller by the same gap, so its
        /// bottom edge stays put. With the designer layout the list is at top 40 and the checkbox
        /// at 21, so the gap is 19. Once moved, the gap is 0, so calling this again does not shift
        /// the list twice.
        /// </summary>
        private void HideTodos()
        {
            ewlabelNoElements.Visible = false;
            ewcheckboxTodos.Visible = false;
            int difference = ewcheckedlistboxOpcions.Top - ewcheckboxTodos.Top;
            if (difference != 0)
            {
                ewcheckedlistboxOpcions.Top = ewcheckboxTodos.Top;
                ewcheckedlistboxOpcions.Size = new Size(ewcheckedlistboxOpcions.Size.Width, ewcheckedlistboxOpcions.Size.Height + difference);
            }
            this.Height = this.MinimumSize.Height;
            initialHeight = this.Height;
        }

        /// <summary>
        /// The selection is read before reloading because rebuilding through _Elementos clears
        /// every check. refreshing stays true meanwhile so the setter keeps the current height. The
        /// restore goes through the _Seleccionados setter, which reloads once more before it checks
        /// the saved names.
        /// </summary>
        public void _Refresh(bool keepselecteds = false)
        {
            refreshing = true;
            var seleccionados = _Seleccionados;

            if (elementosDiccionario.Count > 0)
                elementosDiccionario.Clear();

            this._LoadElementsFrom(_database, _table, _field, _distinct, _condicion, _key);

            if (keepselecteds && seleccionados.Count > 0)
                _Seleccionados = seleccionados;
            refreshing = false;
        }

        /// <summary>
        /// Returns without changes when database, table or field is blank, so any earlier stored
        /// query stays in place.
        /// </summary>
        public void _LoadElementsFrom(string database, string table, string field,  bool distinct = false, string condicion = "", string key = "")
        {
            if (string.IsNullOrWhiteSpace(database) || string.IsNullOrWhiteSpace(table) || string.IsNullOrWhiteSpace(field))
                return;

            var items = new List<String>();
            string sql, distinctstring = "", value;

            var usekey = !string.IsNullOrEmpty(key);
            int index = 0;

            // Stored so that _Refresh can repeat the same query later.
            _database = database;
            _table = table;
            _field = field;
            _condicion = condicion;
            _distinct = distinct;
            _key = key;
            elementosDiccionario.Clear();

            if (distinct)
                distinctstring = " Distinct ";

            // For example, field "Name", distinct true, key "Id" and condition "Active = 1" give
            // "Select  Distinct Name, Id From <DB.SQLDatabase result> Where Active = 1 Order By
            // Name".
            sql = "Select " + distinctstring + field;
            if (usekey)
                sql += ", " + key;
            sql += " From " + DB.SQLDatabase(database, table);
            if (!String.IsNullOrWhiteSpace(condicion))
                sql += " Where " + condicion;
            sql += " Order By " + field;

            var resultado = new DataTable();
            // If the query fails, items stays empty and the control shows its "no elements" state.
            if (DB.SQLExec(sql, ref resultado))
            {
                foreach (DataRow registro in resultado.Rows)
                {
                    // Values are trimmed, and this trimmed text is what later selection matching
                    // compares against.
                    value = registro[field].ToString().Trim();
                    items.Add(value);

                    if (usekey)
                    {
                        var dictionary = new Dictionary<string, string>();
                        dictionary.Add("key", Convert.ToString(registro[key]));
                        dictionary.Add("value", value);
                        _ElementosDiccionario.Add(Convert.ToString(index), dictionary);
                        index += 1;
                    }
                }
            }
            _Elementos = items;
        }

        private void FiltroDocumentos_Resize(object sender, EventArgs e)
        {
            // The height is remembered only while the panel is expanded.
            if (this.collapsestate == CollapseEventArgs.Expanded)
                savedheight = this.Height;
        }

        /// <summary>
        /// Applies the checkbox state to every item. With changingstate set, each item's ItemCheck
        /// handler returns early, so bulk changes raise no _ItemCheck.
        /// </summary>
        private void ewcheckboxTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (changingstate)
                return;
            changingstate = true;
            for (int i = 0; i < ewcheckedlistboxOpcions.Items.Count; i++)
            {
                ewcheckedlistboxOpcions.SetItemChecked(i, ewcheckboxTodos.Checked);
            }
            changingstate = false;
        }

        private void ewcheckedlistboxOpcions_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Skips programmatic changes made while the flag is set.
            if (changingstate)
                return;

            if (_ItemCheck != null)
                _ItemCheck(sender, e);

            // Without the flag, unchecking select-all would run its handler and uncheck every
            // item.
            changingstate = true;
            ewcheckboxTodos.Checked = false;
            changingstate = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The 56 px minimum height feeds the height formula in _Elementos, and
        /// the checkbox and list positions are what HideTodos shifts.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabelNoElements = new ewlabel();
            this.ewcheckboxTodos = new ewcheckbox();
            this.ewcheckedlistboxOpcions = new ewcheckedlistbox();
            this.ewlabelTitol = new ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelNoElements
            // 
            this.ewlabelNoElements._PropiedadesDeEstilos._ColorFuente = Color.Gray;
            this.ewlabelNoElements.AutoSize = true;
            this.ewlabelNoElements.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelNoElements.ForeColor = Color.Gray;
            this.ewlabelNoElements.Location = new Point(17, 22);
            this.ewlabelNoElements.Name = "ewlabelNoElements";
            this.ewlabelNoElements.Size = new Size(108, 17);
            this.ewlabelNoElements.TabIndex = 4;
            this.ewlabelNoElements.Text = "Ningún elemento";
            this.ewlabelNoElements.Visible = false;
            // 
            // ewcheckboxTodos
            // 
            this.ewcheckboxTodos._GuardarEnSettings = false;
            this.ewcheckboxTodos._OpcionConfiguracion = "";
            this.ewcheckboxTodos.AutoSize = true;
            this.ewcheckboxTodos.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewcheckboxTodos.Location = new Point(20, 21);
            this.ewcheckboxTodos.Name = "ewcheckboxTodos";
            this.ewcheckboxTodos.Size = new Size(139, 21);
            this.ewcheckboxTodos.TabIndex = 3;
            this.ewcheckboxTodos.Text = "(Seleccionar todos)";
            this.ewcheckboxTodos.UseVisualStyleBackColor = true;
            this.ewcheckboxTodos.CheckedChanged += new EventHandler(this.ewcheckboxTodos_CheckedChanged);
            // 
            // ewcheckedlistboxOpcions
            // 
            this.ewcheckedlistboxOpcions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewcheckedlistboxOpcions.BackColor = SystemColors.Control;
            this.ewcheckedlistboxOpcions.BorderStyle = BorderStyle.None;
            this.ewcheckedlistboxOpcions.CheckOnClick = true;
            this.ewcheckedlistboxOpcions.Font = new Font("Arial", 9.5F);
            this.ewcheckedlistboxOpcions.ForeColor = SystemColors.ControlText;
            this.ewcheckedlistboxOpcions.FormattingEnabled = true;
            this.ewcheckedlistboxOpcions.Location = new Point(19, 40);
            this.ewcheckedlistboxOpcions.Name = "ewcheckedlistboxOpcions";
            this.ewcheckedlistboxOpcions.Size = new Size(157, 102);
            this.ewcheckedlistboxOpcions.TabIndex = 2;
            this.ewcheckedlistboxOpcions.ItemCheck += new ItemCheckEventHandler(this.ewcheckedlistboxOpcions_ItemCheck);
            // 
            // ewlabelTitol
            // 
            this.ewlabelTitol._PropiedadesDeEstilos._ColorFuente = Color.FromArgb(0, 127, 100);
            this.ewlabelTitol.AutoSize = true;
            this.ewlabelTitol.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelTitol.ForeColor = Color.FromArgb(0, 127, 100);
            this.ewlabelTitol.Location = new Point(3, 0);
            this.ewlabelTitol.Name = "ewlabelTitol";
            this.ewlabelTitol.Size = new Size(71, 17);
            this.ewlabelTitol.TabIndex = 0;
            this.ewlabelTitol.Text = "Título filtro";
            // 
            // FiltroDocumentos
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.ewlabelNoElements);
            this.Controls.Add(this.ewcheckedlistboxOpcions);
            this.Controls.Add(this.ewlabelTitol);
            this.Controls.Add(this.ewcheckboxTodos);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new Size(0, 56);
            this.Name = "FiltroDocumentos";
            this.Size = new Size(181, 152);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        #region Variables para recuperar datos
        /// <summary>
        /// Set by _Elementos when not refreshing, and by HideTodos.
        /// </summary>
        private int initialHeight;
        
        private int savedheight;

        private CollapseEventArgs collapsestate;
        /// <summary>
        /// True while code itself changes checks, so the two check handlers ignore those changes.
        /// </summary>
        private bool changingstate = false;
        
        /// <summary>
        /// Arguments of the last accepted _LoadElementsFrom call; _Refresh reuses them.
        /// </summary>
        private string _database;
        private string _table;
        private string _field;
        private string _condicion;
        private string _key;
        private bool _distinct;
        #endregion

        /// <summary>
        /// True during _Refresh, so _Elementos keeps the current height.
        /// </summary>
        private bool refreshing;

        #region Controles
        private System.ComponentModel.IContainer components;
        private ewlabel ewlabelTitol;
        private ewcheckedlistbox ewcheckedlistboxOpcions;
        private ewcheckbox ewcheckboxTodos;
        private ewlabel ewlabelNoElements;
        #endregion
    }
}
