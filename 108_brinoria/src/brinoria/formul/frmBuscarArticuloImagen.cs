/*
 * Lets the user build a list of articles with quantities by tapping article cells, narrowing the
 * article grid by family, subfamily, brand or classification. Each filter handler builds a
 * condition string and passes it through _RefreshArticulos to txtArticulo1. Clicking an article
 * cell adds a row to _oArticulos or raises its units, and _keyPosition maps each code to its row
 * index. Unit edits in the grid are checked against unidades_validate, the last accepted value.
 * Callers read the collected rows through _Articulos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.txtbox.UserControls;



namespace brinoria.formul
{
    public partial class frmBuscarArticuloImagen : FormBase
    {
        /// <summary>
        /// Code-to-row-index map for _oArticulos. It stays correct only while rows are appended at
        /// the end, so any removal has to rebuild it.
        /// </summary>
        private Dictionary<string, int> _keyPosition;
        private DataTable _oArticulos;
        private articulo.Articulo _oArticulo;
        public object _oDocumento;
        public DataTable _Articulos{get { return _oArticulos; }}
        /// <summary>
        /// The setter also forwards the document to the photo button, which keeps both in step.
        /// </summary>
        public object _Documento { get { return _oDocumento; } set { _oDocumento = value; btArticuloFoto1._Documento = value; } }

        public frmBuscarArticuloImagen()
        {
            InitializeComponent();
            _Pantalla = "IMGARTI";

            
            // With wl_torbetro set, grid rows 4 and 5 (brand header and brand grid) are removed. The
            // last two rows (classification header and grid) move up into rows 4 and 5, leaving
            // six rows.
            if (Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro")))
            { 
                tableLayoutPanel2.SuspendLayout();
                
                //Cojo el browser y el Mante para guardarlo
                Control currentMante = tableLayoutPanel2.GetControlFromPosition(0, tableLayoutPanel2.RowCount-2);
                // RowCount is still 8 here, so these are rows 6 and 7. They are captured before
                // rows 4 and 5 are removed so they can be moved up.
                Control currentBrowser = tableLayoutPanel2.GetControlFromPosition(0, tableLayoutPanel2.RowCount-1);                
                
                //Cojo los controles para eliminar
                Control temp = tableLayoutPanel2.GetControlFromPosition(0, 4);
                tableLayoutPanel2.Controls.Remove(temp); temp.Dispose();
                temp = tableLayoutPanel2.GetControlFromPosition(0, 5);
                tableLayoutPanel2.Controls.Remove(temp); temp.Dispose();

                //Ordeno los controles
                tableLayoutPanel2.SetRow(currentMante, 4);
                tableLayoutPanel2.SetRow(currentBrowser, 5);                
                
                //Elimino los Style
                tableLayoutPanel2.RowStyles.RemoveAt(tableLayoutPanel2.RowCount - 1);
                tableLayoutPanel2.RowStyles.RemoveAt(tableLayoutPanel2.RowCount - 2);
                
                tableLayoutPanel2.ResumeLayout(false);
                tableLayoutPanel2.PerformLayout();

                
                // RowCount is set only after the moved controls have left rows 6 and 7.
                tableLayoutPanel2.RowCount = 6;
                // With the brand filter removed, the option to combine it with family and
                // subfamily has nothing to act on.
                eckFiltrarTodo.Visible = false;                
            }

            // Columns added without a type hold strings, so units are converted with
            // Convert.ToInt32 when incremented.
            _oArticulos = new DataTable();
            _oArticulos.Columns.Add("codigo");
            _oArticulos.Columns.Add("articulo");
            _oArticulos.Columns.Add("unidades");
            _oArticulos.Columns.Add("unidades_validate");
            // Only the designer columns bound by DataPropertyName (articulo, unidades) plus the
            // delete icon are shown. codigo and unidades_validate stay hidden.
            ewgridArticulos.AutoGenerateColumns = false;
            _keyPosition = new Dictionary<string, int>();

            imgArticulos.Image = images.Properties.Resources.products;
            imgFamilias.Image = images.Properties.Resources.categories;
            imgSubFamilias.Image = images.Properties.Resources.subcategories;
            imgMarcas.Image = images.Properties.Resources.brands;
            imgClasificacion.Image = images.Properties.Resources.classes;
            var cEliminarIcon = (DataGridViewImageColumn)ewgridArticulos.Columns["cEliminar"];
            cEliminarIcon.Image = images.Properties.Resources.mant_delete_16;
            cEliminarIcon.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Limits the classification browser to codes that appear in the ART_CLASIF table.
            txtClasificacion1._Browser_Condicion = string.Format("CODIGO IN (SELECT DISTINCT CLASIF FROM {0} ) ", DB.SQLDatabase("COMUNES", "ART_CLASIF"));
            // The chained assignment clears the browser title of all five selector controls.
            txtArticulo1._Browser_Titulo = txtClasificacion1._Browser_Titulo = txtMarca1._Browser_Titulo = txtSubFamilia1._Browser_Titulo = txtFamilia1._Browser_Titulo = "";


            btArticuloFoto1._Valida = false;
            txtFamilia1._SetFirstCellValue();
            _MostrarAccesoFavoritos = _MostrarCrearAccesoDirecto = false;
        }

        /// <summary>
        /// An empty family code yields an empty condition. Quotes are doubled, so a code O'X
        /// becomes familia = 'O''X'. The same condition both narrows the subfamily browser and
        /// replaces the article filter.
        /// </summary>
        private void txtFamilia1__Codigo_Cambiado()
        {
            string lcCondicion = "";
            if (!string.IsNullOrWhiteSpace(txtFamilia1._Codigo))
            {
                lcCondicion = string.Format(" familia = '{0}' ", txtFamilia1._Codigo.Replace("'", "''"));
            }

            // _PrimeraVez is set before every _Refresh call in this form.
            txtSubFamilia1._PrimeraVez = true;
            txtSubFamilia1._Browser_Condicion = lcCondicion;
            txtSubFamilia1._Refresh();

            _RefreshArticulos(lcCondicion);
        }

        /// <summary>
        /// The family and subfamily clauses are joined with AND only when both are present. For
        /// example, family 01 and subfamily 03 give " familia = '01'  AND  subfamilia = '03' ",
        /// while subfamily alone gives only the subfamilia clause.
        /// </summary>
        private void txtSubFamilia1__Codigo_Cambiado()
        {
            string lcCondicion = "";
            if (!string.IsNullOrWhiteSpace(txtFamilia1._Codigo))
            {
                lcCondicion = string.Format(" familia = '{0}' ", txtFamilia1._Codigo.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(lcCondicion) && !string.IsNullOrWhiteSpace(txtSubFamilia1._Codigo))
            {
                lcCondicion += " AND ";
            }
            if (!string.IsNullOrWhiteSpace(txtSubFamilia1._Codigo))
            {
                lcCondicion += string.Format(" subfamilia = '{0}' ", txtSubFamilia1._Codigo.Replace("'", "''"));
            }
            _RefreshArticulos(lcCondicion);
        }

        /// <summary>
        /// When eckFiltrarTodo is unchecked, only the brand clause is used. The AND before marca is
        /// added only when the brand is non-empty, so a set family with an empty brand leaves just
        /// the family clause.
        /// </summary>
        private void txtMarca1__Codigo_Cambiado()
        {
            string lcCondicion = "";
            if (eckFiltrarTodo.Checked)
            {
                if (!string.IsNullOrWhiteSpace(txtFamilia1._Codigo))
                {
                    lcCondicion = string.Format(" familia = '{0}' ", txtFamilia1._Codigo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(lcCondicion) && !string.IsNullOrWhiteSpace(txtSubFamilia1._Codigo))
                {
                    lcCondicion += " AND ";
                }
                if (!string.IsNullOrWhiteSpace(txtSubFamilia1._Codigo))
                {
                    lcCondicion += string.Format(" subfamilia = '{0}' ", txtSubFamilia1._Codigo.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(lcCondicion) && !string.IsNullOrWhiteSpace(txtMarca1._Codigo))
                {
                    lcCondicion += " AND ";
                }
            }

            if (!string.IsNullOrWhiteSpace(txtMarca1._Codigo))
            {
                lcCondicion += string.Format(" marca = '{0}' ", txtMarca1._Codigo.Replace("'", "''"));
            }
            _RefreshArticulos(lcCondicion);
        }

        /// <summary>
        /// The new condition replaces the previous one entirely. Changing any filter therefore
        /// discards the article filter set by another control.
        /// </summary>
        private void _RefreshArticulos(string tcCondicion)
        {
            txtArticulo1._PrimeraVez = true;
            txtArticulo1._Browser_Condicion = tcCondicion;
            txtArticulo1._Refresh();
        }

        public articulo.Articulo _Articulo
        {
            get 
            {
                return _oArticulo;
            }
            // value is dereferenced, and its code is forwarded to both the photo and the
            // maintenance buttons.
            set
            {
                _oArticulo = value;
                btArticuloFoto1._Articulo = value._Codigo;
                btManteArticulos1._Codigo = value._Codigo;
            }
        }

        /// <summary>
        /// For a repeated code, units are incremented and copied into unidades_validate. For a new
        /// code, the article is loaded for its name and appended with 1 unit. Example: tapping A,
        /// then B, then A gives A=0 with 2 units and B=1 with 1 unit.
        /// </summary>
        private void txtArticulo1__Click_Celda()
        {
            var lcArticuloActual = txtArticulo1._Codigo;           
            if(_keyPosition.ContainsKey(lcArticuloActual))
            {
                _oArticulos.Rows[_keyPosition[lcArticuloActual]]["unidades"] = Convert.ToInt32(_oArticulos.Rows[_keyPosition[lcArticuloActual]]["unidades"]) + 1;
                _oArticulos.Rows[_keyPosition[lcArticuloActual]]["unidades_validate"] = Convert.ToInt32(_oArticulos.Rows[_keyPosition[lcArticuloActual]]["unidades"]);

            }
            else
            {
                _Articulo = new articulo.Articulo(lcArticuloActual, "", "");
                var oRow = _oArticulos.NewRow();
                oRow["unidades"] = 1;
                oRow["articulo"] = _Articulo._Campo("nombre");
                oRow["codigo"] = lcArticuloActual;
                oRow["unidades_validate"] = 1;
                _oArticulos.Rows.Add(oRow);

                // The new row is last, so its index is Count - 1.
                _keyPosition.Add(lcArticuloActual, _oArticulos.Rows.Count - 1);                
            }
            // Assigning the same table again rebinds the grid so the new or changed row shows.
            ewgridArticulos.DataSource = _oArticulos;
        }
        

        /// <summary>
        /// Column 2 is cEliminar. Removing a row shifts the later rows up, so the map is rebuilt
        /// from scratch. For example, with rows A, B, C, deleting B leaves A=0 and C=1.
        /// </summary>
        private void ewgridBase1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 2)
            {
                _keyPosition = new Dictionary<string, int>();
                _oArticulos.Rows.RemoveAt(e.RowIndex);
                for (int i = 0; i < _oArticulos.Rows.Count; i++)
                {
                    _keyPosition.Add(Convert.ToString(_oArticulos.Rows[i]["codigo"]), i);           
                }

                ewgridArticulos.Refresh();
            }
        }

        /// <summary>
        /// Column 1 is cUnidades. An integer is stored in both columns. Anything else restores the
        /// cell from unidades_validate. That restore raises this event again, but the restored
        /// value is the last accepted one, so it passes the check. For example, typing abc over 3
        /// shows 3 again.
        /// </summary>
        private void ewgridBase1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                int i;
                if (int.TryParse(Convert.ToString(ewgridArticulos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value), out i))
                {
                    _oArticulos.Rows[e.RowIndex]["unidades"] = ewgridArticulos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    _oArticulos.Rows[e.RowIndex]["unidades_validate"] = ewgridArticulos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                }
                else
                { 
                    ewgridArticulos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _oArticulos.Rows[e.RowIndex]["unidades_validate"];
                }
            }
        }

        /// <summary>
        /// Sets the result in code as well as through the button's DialogResult property.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Each selector control is wired here, so any resize re-runs that control's refresh.
        /// </summary>
        private void txt_SizeChanged(object sender, EventArgs e)
        {
            ewtxtcodlabel oText = (ewtxtcodlabel)sender;
            oText._PrimeraVez = true;
            oText._Refresh();
        }

        /// <summary>
        /// Turns the classification's article list into an IN clause. For example, articles 100 and
        /// 200 give "CODIGO IN ('100','200') ". An empty classification, or one with no articles,
        /// leaves the condition empty.
        /// </summary>
        private void txtClasificacion1__Codigo_Cambiado()
        {
            var lcClasificacion = String.Empty;
            string lcCodArticulos = string.Empty;

            lcClasificacion = txtClasificacion1._Codigo;
            if (!string.IsNullOrWhiteSpace(lcClasificacion))
            {
                tpv.ClasificacionArticulos oTemp = new tpv.ClasificacionArticulos();
                oTemp._Codigo = lcClasificacion;
                oTemp._Load();
                if (oTemp._Articulos.Count > 0)
                {
                    foreach (tpv.ClasificacionArticulos.ArticulosClasifica oArt in oTemp._Articulos)
                    {
                        if (!string.IsNullOrWhiteSpace(lcCodArticulos))
                        {
                            lcCodArticulos += ",";
                        }
                        // Concatenating with "" turns a null code into an empty string before the
                        // quotes are doubled.
                        lcCodArticulos += string.Format("'{0}'", (oArt._Articulo + "").Replace("'", "''"));
                    }
                    lcCodArticulos = string.Format("CODIGO IN ({0}) ", lcCodArticulos);
                }
            }
            _RefreshArticulos(lcCodArticulos);
        }
    }
}
