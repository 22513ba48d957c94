/*
 * Lets the user reorder the selected document grid columns, then writes the new order back into
 * the shared PROFILES.dtColumnas table. The constructor copies the selected columns, except the
 * one named Articulo, sorted by DisplayIndex, into a private table and into a list of
 * KEY_elementos bound to the list box. The up and down buttons move one entry through
 * Ordenar_Lista, which renumbers and rebinds the list. On Aceptar, and only after a move,
 * Cambios_Datatable turns list positions into DisplayIndex values and rebuilds the shared table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.images;
using brinoria.objetos;
using brinoria.functions;

namespace brinoria.perfiles.Forms
{
    public partial class frmPerfilGridOrden : brinoria.formul.FormBase
    {
        /// <summary>
        /// List entry for one column: its title, shown through ToString, with its position at load
        /// and its current 1-based position.
        /// </summary>
        private class KEY_elementos
        {
            public int _Orden_Inicial = 0;
            public int _Orden_Actual = 0;
            public string _Nombre = string.Empty;

            public KEY_elementos(string tcNombre, int tnOrden_Inicial, int tnOrden_Actual)
            {
                _Nombre = tcNombre;
                _Orden_Inicial = tnOrden_Inicial;
                _Orden_Actual = tnOrden_Actual;
            }

            public override string ToString()
            {
                return _Nombre.ToString();
            }
        }

        /// <summary>
        /// Set true only when Aceptar is pressed after at least one move; Cancelar or an unchanged
        /// list leave it false.
        /// </summary>
        public bool _Aceptar;
        private bool _lModificado;

        private List<KEY_elementos> listElementos_Orden = new List<KEY_elementos>();
        DataTable _dtColumnas;

        internal System.Windows.Forms.Button btSubir;
        internal System.Windows.Forms.Button cmdCancelar;
        internal System.Windows.Forms.Button cmdAceptar;
        internal System.Windows.Forms.ListBox listBoxOrden;
        private ewRecuadro ewRecuadro2;
        internal System.Windows.Forms.Button btBajar;

        public frmPerfilGridOrden()
        {
            InitializeComponent();

            _MenuOpcionesBoton = false;

            int lnOrden = 0;

            btSubir.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.move_up_16;
            btBajar.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.move_down_16;

            // Clone copies only the schema, so the loop fills the copy with the selected rows
            // already in DisplayIndex order.
            _dtColumnas = PROFILES.dtColumnas.Clone();
            foreach (DataRow loRow in PROFILES.dtColumnas.Select("Nombre_Columna <> 'Articulo' AND Seleccion = True", "DisplayIndex"))
                _dtColumnas.ImportRow(loRow);
            _dtColumnas.AcceptChanges();

            if (_dtColumnas != null)
            {
                foreach (DataRow loRow_Orden in _dtColumnas.Rows)
                {
                    lnOrden++;
                    // Both orders start at the 1-based row position, e.g. the third imported row
                    // gets 3 and 3.
                    listElementos_Orden.Add(new KEY_elementos(Convert.ToString(loRow_Orden["Titulo"]), lnOrden, lnOrden));
                }
            }
            listBoxOrden.DataSource = listElementos_Orden;
            listBoxOrden.Refresh();
        }

        private void Ordenar_Lista(string tcTipo)
        {
            int lnIndice_Destino = 0;
            string lcClase = string.Empty;
            string lcNombre_Objeto = string.Empty;
            // No selection (-1), moving the first entry up or moving the last one down all return
            // without marking the list changed.
            int lnIndice_Origen = listBoxOrden.SelectedIndex;

            if (lnIndice_Origen == -1)
                return;

            if (tcTipo == "subir" && lnIndice_Origen == 0)
                return;

            if (tcTipo == "bajar" && lnIndice_Origen == listBoxOrden.Items.Count - 1)
                return;

            _lModificado = true;


            KEY_elementos oItem = (KEY_elementos)listBoxOrden.Items[lnIndice_Origen];
            if (tcTipo == "subir")
                lnIndice_Destino = lnIndice_Origen - 1;
            else
                lnIndice_Destino = lnIndice_Origen + 1;

            // The binding is dropped before the List is edited and reassigned afterwards, so the
            // list box rebuilds its items in the new order.
            listBoxOrden.DataSource = null;

            listElementos_Orden.RemoveAt(lnIndice_Origen);
            // Removing and then inserting swaps the entry with its neighbour: with A, B, C and C
            // selected, subir gives A, C, B, and C stays selected at index 1.
            listElementos_Orden.Insert(lnIndice_Destino, oItem);

            Actualizar_Lista("ordenar_lista");
            Reasignar_Datasource(lnIndice_Destino);
        }

        private void Actualizar_Lista(string tcTipo)
        {
            int lnIndice = 0;
            int lnItems = listElementos_Orden.Count;

            // Renumbers _Orden_Actual from 1 to Count by list position, while _Orden_Inicial keeps
            // the load position.
            for (lnIndice = 0; lnIndice < lnItems; lnIndice++)
                listElementos_Orden[lnIndice]._Orden_Actual = lnIndice + 1;
        }

        private void btSubir_Click(object sender, System.EventArgs e)
        {
            Ordenar_Lista("subir");
        }

        private void btBajar_Click(object sender, System.EventArgs e)
        {
            Ordenar_Lista("bajar");
        }

        private void Reasignar_Datasource(int tnIndice_Seleccion)
        {
            listBoxOrden.DataSource = listElementos_Orden;

            listBoxOrden.ClearSelected();
            if (tnIndice_Seleccion >= 0 && listBoxOrden.Items.Count > 0)
                listBoxOrden.SetSelected(tnIndice_Seleccion, true);

            listBoxOrden.Refresh();
        }

        private void cmdCancelar_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void cmdAceptar_Click(object sender, System.EventArgs e)
        {
            if (_lModificado)
            {
                _Aceptar = true;
                Cambios_Datatable("Aceptar");
            }
            this.Hide();
        }

        private void Cambios_Datatable(string tcTipo)
        {
            string lcColumna = string.Empty;
            int lnIndice = 0;
            int lnIndex = 0;
            int lnItems = listBoxOrden.Items.Count;
            Boolean lbAceptar = false;

            // Hidden columns are numbered after the listed ones, so the counter starts at the list
            // count.
            lnIndex = lnItems;
            for (lnIndice = 0; lnIndice < lnItems; lnIndice++)
            {
                lcColumna = ((KEY_elementos)listBoxOrden.Items[lnIndice])._Nombre.ToString();

                // Titles are matched with single quotes doubled for the filter syntax. When
                // several rows share a title, only the first one is updated.
                DataRow[] loRows = PROFILES.dtColumnas.Select("Titulo = '" + lcColumna.Replace("'", "''") + "' ");
                // The entry at position i gets DisplayIndex i+1, and lbAceptar records whether any
                // value actually changed.
                if (loRows.Count() > 0 && Convert.ToInt32(loRows[0]["DisplayIndex"]) != lnIndice + 1)
                {
                    loRows[0]["DisplayIndex"] = lnIndice + 1;
                    lbAceptar = true;
                }
            }

            foreach (DataRow loColumna in PROFILES.dtColumnas.Rows)
            {
                // Each row with Visible false takes the next number in table order: with 3 listed
                // and 2 hidden, the hidden rows become 4 and 5. Other rows keep their
                // DisplayIndex.
                if (Convert.ToBoolean(loColumna["Visible"]) == false)
                {
                    lnIndex++;
                    if (Convert.ToInt32(loColumna["DisplayIndex"]) != lnIndex)
                    {
                        loColumna["DisplayIndex"] = lnIndex;
                        lbAceptar = true;
                    }
                }
            }

            if (lbAceptar)
            {
                // The table is rebuilt from a copy so that its rows are physically ordered by
                // DisplayIndex. Only rows below 100 are imported back, and AcceptChanges then
                // marks them unchanged.
                DataTable loTable_Origen = PROFILES.dtColumnas.Copy();
                PROFILES.dtColumnas.Clear();

                foreach (DataRow loRow in loTable_Origen.Select("DisplayIndex < 100", "DisplayIndex"))
                {
                    PROFILES.dtColumnas.ImportRow(loRow);
                }
                PROFILES.dtColumnas.AcceptChanges();
            }
        }
    }
}
