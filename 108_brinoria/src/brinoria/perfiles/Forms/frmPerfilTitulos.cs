/*
 * Edits the text and order of entries copied from PROFILES: page titles when PROFILES.dtTitulos
 * has a "Pagina" column, otherwise the option order in PROFILES.dtOrdenacion, where rows of class
 * ewSeparadorPerfil become dashed separator lines. Load copies the chosen table into the
 * KEY_elementos list bound to the list box. Clicking an entry loads its text into the text box,
 * typing renames it, and the up and down buttons move it one place. Each rename or move sets
 * _lModificado, and only then does Aceptar clear the source table and rewrite it from the list in
 * display order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.images;

namespace brinoria.perfiles.Forms
{
    public partial class frmPerfilTitulos : FormBase
    {
        public bool _Aceptar;
        /// <summary>
        /// Set by any rename or move; Aceptar writes back to PROFILES only when this is true.
        /// </summary>
        private bool _lModificado;
        /// <summary>
        /// Picks option mode: it decides which table is written back and whether rows carry "Clase"
        /// or "PaginaIni".
        /// </summary>
        private bool _lOpciones = false;
        private DataTable _dtTitulos;
        /// <summary>
        /// Column names used both when reading and when writing back: "Pagina" and "Titulo" for
        /// page titles, "Orden" and "Nombre" for options.
        /// </summary>
        private string _lcCampoPaginaOrden = string.Empty;
        private string _lcCampoTitulo = string.Empty;
        /// <summary>
        /// Running count of separators, used to give each one a distinct Nombre_Objeto, such as
        /// ewSeparadorPerfil1 and then ewSeparadorPerfil2.
        /// </summary>
        private int _nSeparador = 0;
        private string _cClaseSeparador = "ewSeparadorPerfil";
        /// <summary>
        /// Bound to listBoxTitulos; its order is the order that Aceptar writes back.
        /// </summary>
        private List<KEY_elementos> listTitulos = new List<KEY_elementos>();

        /// <summary>
        /// Entry last clicked in the list, which EsSeparador reads.
        /// </summary>
        private KEY_elementos _oKEY_elemento;

        /// <summary>
        /// One list entry; ToString returns _Titulo, so the list box shows the title text.
        /// </summary>
        private class KEY_elementos
        {
            public int _Pagina = 0;
            public string _Titulo = string.Empty;
            public string _Nombre_Objeto = string.Empty;
            public int _PaginaIni = 0;
            public string _Clase = string.Empty;

            public KEY_elementos(int tnPagina, string tcTitulo, string tcNombre_Objeto, int tnPaginaIni)
            {
                ConstructorPrivado(tnPagina, tcTitulo, tcNombre_Objeto, tnPaginaIni);
            }
            public KEY_elementos(int tnPagina, string tcTitulo, string tcNombre_Objeto, int tnPaginaIni, string tcClase)
            {
                ConstructorPrivado(tnPagina, tcTitulo, tcNombre_Objeto, tnPaginaIni);
                // The shared helper does not set _Clase, so it is set here; entries built with the
                // four-argument constructor keep an empty class.
                _Clase=tcClase;
            }
            public override string ToString() { return this._Titulo.ToString(); }

            private void ConstructorPrivado(int tnPagina, string tcTitulo, string tcNombre_Objeto, int tnPaginaIni, string tcClase = "")
            {
                this._Pagina = tnPagina;
                this._Titulo = tcTitulo;
                this._Nombre_Objeto = tcNombre_Objeto;
                this._PaginaIni = tnPaginaIni;
            }
        }

        public frmPerfilTitulos()
        {
            InitializeComponent();


            this._MenuOpcionesBoton = false;

        }

        private void frmPerfilTitulos_Load(object sender, EventArgs e)
        {
            string _tcTitulo = string.Empty;
            string _tcClase = string.Empty;
            int _tnOrden = 0;

            if (_lOpciones)
            {
                this.btSubir.Visible = false;
                this.btBajar.Visible = false;
            }
            else
            {
                btSubir.Image = brinoria.images.Properties.Resources.move_up_16;
                btBajar.Image = brinoria.images.Properties.Resources.move_down_16;
            }


            // A "Pagina" column picks the mode. The table is copied, so PROFILES stays unchanged
            // until Aceptar writes back.
            if (PROFILES.dtTitulos.Columns.Contains("Pagina"))
            {
                _lOpciones = false;
                _lcCampoPaginaOrden = "Pagina";
                _lcCampoTitulo = "Titulo";
                _dtTitulos = PROFILES.dtTitulos.Copy();
            }
            else
            {
                _lOpciones = true;
                _lcCampoPaginaOrden = "Orden";
                _lcCampoTitulo = "Nombre";
                _dtTitulos = PROFILES.dtOrdenacion.Copy();
            }

            foreach (DataRow oRow in _dtTitulos.Rows)
            {
                // Each row adds one entry, so only the first row's title is kept to fill the text
                // box.
                if (listTitulos.Count == 0)
                {
                    _tcTitulo = Convert.ToString(oRow[_lcCampoTitulo]);
                }
                if (_lOpciones)
                {
                    // Counts rows from 1, separators included, so an option entry's _Pagina and
                    // _PaginaIni hold its original position; for example, the third row gets 3.
                    _tnOrden++;
                    _tcClase = Convert.ToString(oRow["Clase"]);

                   
                    if (_tcClase== _cClaseSeparador)
                    {
                        //separador
                        Nuevo_Separador(_tnOrden);
                    }
                    else
                    {
                        listTitulos.Add(new KEY_elementos(_tnOrden, Convert.ToString(oRow["Nombre"]), Convert.ToString(oRow["Nombre_Objeto"]), _tnOrden,  _tcClase));
                    }

                }
                else
                {
                    //titulos de las páginas
                    listTitulos.Add(new KEY_elementos(Convert.ToInt32(oRow["Pagina"]), Convert.ToString(oRow["Titulo"]), Convert.ToString(oRow["Nombre_Objeto"]), Convert.ToInt32(oRow["PaginaIni"])));
                }
            }
             
            this.listBoxTitulos.DataSource = listTitulos;
            this.listBoxTitulos.Refresh();

            this.txtTextBox.Text = _tcTitulo;
        }

        /// <summary>
        /// A separator gets 50 dashes as its title, a generated name, _Pagina set to the separator
        /// count and _PaginaIni set to its row position. For example, a second separator found at
        /// row 5 becomes ewSeparadorPerfil2 with _Pagina 2 and _PaginaIni 5.
        /// </summary>
        private void Nuevo_Separador(int tnIndice) {
            string _cTexto = new string('-', 50);
            string _cNombre = "";

            _nSeparador++;
            _cNombre = _cClaseSeparador + Convert.ToString(_nSeparador);

            var _oKeyNew = new KEY_elementos(this._nSeparador, _cTexto, _cNombre, tnIndice, _cClaseSeparador);
            listTitulos.Add(_oKeyNew);
        }

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            // Hides the form without touching PROFILES.
            this.Hide();
        }

        /// <summary>
        /// Rebuilds the given table in place: it clears all rows, then adds one row per list box
        /// item in display order, with the order or page column set to the 0-based index (first
        /// item 0, second 1). The table must have the two mode columns plus "Nombre_Objeto" and
        /// either "Clase" or "PaginaIni". AcceptChanges then marks the new rows as unchanged.
        /// </summary>
        private void Actualizar_Cambios(DataTable tdTitulos)
        {
            tdTitulos.Clear();

            for (int i = 0; i <= this.listBoxTitulos.Items.Count - 1; i++)
            {
                KEY_elementos _oKey = (KEY_elementos)this.listBoxTitulos.Items[i];

                DataRow _oRow = tdTitulos.NewRow();
                _oRow[_lcCampoTitulo] = _oKey._Titulo.Trim();
                _oRow[_lcCampoPaginaOrden] = i;
                _oRow["Nombre_Objeto"] = _oKey._Nombre_Objeto.Trim();


                if (_lOpciones)
                {
                    _oRow["Clase"] = _oKey._Clase.Trim();
                }
                else
                {
                    // Stored as Int16, so Convert.ToInt16 throws OverflowException for values
                    // above 32767.
                    _oRow["PaginaIni"] = Convert.ToInt16(_oKey._PaginaIni);
                }

                tdTitulos.Rows.Add(_oRow);
            }
            tdTitulos.AcceptChanges();
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            // With no edits, the source table keeps its original rows.
            if (_lModificado)
            {
                if (_lOpciones)
                {
                    Actualizar_Cambios(PROFILES.dtOrdenacion);
                }
                else
                {
                    Actualizar_Cambios(PROFILES.dtTitulos);
                }
            }
            this.Hide();
        }

        private void txtTextBox_TextChanged(object sender, EventArgs e)
        {
            int _nIndice = 0;
            _nIndice = this.listBoxTitulos.SelectedIndex;

            if (_nIndice > -1)
            {
                KEY_elementos _oKey = (KEY_elementos)this.listBoxTitulos.Items[_nIndice];
                // Compares trimmed text, so adding or removing only outer spaces does not count as
                // a change.
                if (_oKey._Titulo != this.txtTextBox.Text.Trim())
                {
                    _lModificado = true;
                    _oKey._Titulo = this.txtTextBox.Text.Trim();

                    // The entry is changed in place. Clearing and rebinding the data source makes
                    // the list box redraw the new ToString text and reselect the same index.
                    this.listBoxTitulos.DataSource = null;
                    Reasignar_Datasource(_nIndice);
                }
            }

        }

        private void listBoxTitulos_Click(object sender, EventArgs e)
        {
            int _nIndice = 0;
            _nIndice = this.listBoxTitulos.SelectedIndex;

            if (_nIndice > -1)
            {
                KEY_elementos _oKEY = (KEY_elementos)this.listBoxTitulos.Items[_nIndice];
                _oKEY_elemento = _oKEY;
                if (EsSeparador())
                {
                    // The handler is detached while the box is cleared, so clearing does not run
                    // as a rename of the selected separator.
                    this.txtTextBox.TextChanged -= this.txtTextBox_TextChanged;
                    this.txtTextBox.Text = "";
                    this.txtTextBox.TextChanged += this.txtTextBox_TextChanged;

                    // Separators cannot be renamed; the box stays read-only until a non-separator
                    // entry is clicked.
                    this.txtTextBox.ReadOnly = true;
                    return;
                }
                else
                {
                    this.txtTextBox.ReadOnly = false;
                }

                this.txtTextBox.Text = _oKEY._Titulo;
                this.txtTextBox.Focus();

            }
        }

        private bool EsSeparador()
        {
            // Called only from listBoxTitulos_Click, after _oKEY_elemento has been set.
            return _oKEY_elemento._Clase == _cClaseSeparador;
        }

        private void Reasignar_Datasource()
        {
            // reasignar datasoruce
            this.listBoxTitulos.DataSource = listTitulos;
            this.listBoxTitulos.Refresh();
        }

        private void listBoxTitulos_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void btSubir_Click(object sender, EventArgs e)
        {
            Ordenar_Lista("subir");

        }

        private void btBajar_Click(object sender, EventArgs e)
        {
            Ordenar_Lista("bajar");
        }

        private void Ordenar_Lista(string tcTipo)
        {
            int _nNew_Index = 0;

            int _nIndice_Seleccion = this.listBoxTitulos.SelectedIndex;

            // Moves need a selection and stop at either end of the list.
            if (_nIndice_Seleccion == -1)
            {
                return; // no hi ha cap seleccionat per actualitzar la posició
            }

            if (tcTipo == "subir" && _nIndice_Seleccion == 0)

            {
                return; // ja esta al primer lloc de la llista
            }
            else if (tcTipo == "bajar" && _nIndice_Seleccion == this.listBoxTitulos.Items.Count - 1)

            {
                return; // ja esta a l'últim poc de la llista
            }



            _lModificado = true;
            KEY_elementos _oKeySeleccionado = (KEY_elementos)this.listBoxTitulos.Items[_nIndice_Seleccion];

            if (tcTipo == "subir")
            {
                _nNew_Index = _nIndice_Seleccion - 1;
            }
            else
            {
                _nNew_Index = _nIndice_Seleccion + 1;
            }

            // A List<T> raises no change events, so the binding is dropped before the list changes
            // and set again afterwards.
            this.listBoxTitulos.DataSource = null;
            // Removing the entry and inserting it at the neighbouring index swaps the two. For
            // example, moving index 2 up puts it at 1, and the old item at 1 goes to 2.
            listTitulos.RemoveAt(_nIndice_Seleccion);
            // inserir al nou lllarg de la llista
            listTitulos.Insert(_nNew_Index, _oKeySeleccionado);
            Actualizar_Lista("ordenar_lista");
            // reasignar datasoruce
            Reasignar_Datasource(_nNew_Index);

        }

        /// <summary>
        /// Renumbers _Pagina to the 1-based position of each entry; the write-back uses the 0-based
        /// list index instead.
        /// </summary>
        private void Actualizar_Lista(string tcTipo)
        {
            // Recalcular numeracio posició a totes les línnies
            int i = 0;
            int _nCnt = listTitulos.Count;
            for (i = 0; i <= _nCnt - 1; i++)
            {
                listTitulos[i]._Pagina = i + 1;
            }
        }

        private void Reasignar_Datasource(int tnIndice_Seleccion)
        {
            // reasignar datasoruce
            this.listBoxTitulos.DataSource = listTitulos;
            // Clears the selection made by rebinding and then reselects the given index, so the
            // moved or renamed entry stays highlighted; a negative index leaves nothing selected.
            this.listBoxTitulos.ClearSelected();

            if (tnIndice_Seleccion >= 0 && this.listBoxTitulos.Items.Count > 0)
            {
                this.listBoxTitulos.SetSelected(tnIndice_Seleccion, true);
            }

            // Actualitzar
            this.listBoxTitulos.Refresh();
        }
    }
}
