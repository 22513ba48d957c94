/*
 * Edits the ordered list of profile menu options held in PROFILES.dtOrdenacion: entries can be
 * moved, separators inserted and entries removed. Load turns each table row into a KEY_elementos
 * and creates a fresh separator entry for each separator row. Every edit changes the list,
 * renumbers _Orden_Actual and rebinds the list box. On Aceptar, and only if something changed, the
 * table is cleared and refilled from the list in its on-screen order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.images;
using brinoria.objetos;
using brinoria.functions;


namespace brinoria.perfiles.Forms
{
    public partial class frmPerfilMenu : brinoria.formul.FormBase
    {
        /// <summary>
        /// List entry for one menu option: the displayed name, its class, its object name, and its
        /// load and current 1-based positions.
        /// </summary>
        private class KEY_elementos
        {
            public int _Orden_Inicial = 0;
            public int _Orden_Actual = 0;
            public string _Nombre = string.Empty;
            public string _Clase = string.Empty;
            public string _Nombre_Objeto = string.Empty;

            public KEY_elementos(string tcNombre, string tcNombre_Clase, string tcNombre_Objeto, int tnOrden_Inicial, int tnOrden_Actual)
            {
                _Nombre = tcNombre;
                _Clase = tcNombre_Clase;
                _Nombre_Objeto = tcNombre_Objeto;
                _Orden_Inicial = tnOrden_Inicial;
                _Orden_Actual = tnOrden_Actual;
            }

            public override string ToString()
            {
                return _Nombre.ToString();
            }
        }

        public bool _Aceptar;
        private bool _lModificado;

        /// <summary>
        /// Separator counter shared by Nuevo_Separador and cmdAceptar_Click. It gives the names
        /// ewSeparadorPerfil1, 2 and so on, and is reset to 0 when the table is rewritten.
        /// </summary>
        private int _intSeparador = 0;

        private List<KEY_elementos> listElementos_Orden = new List<KEY_elementos>();

        public frmPerfilMenu()
        {
            InitializeComponent();

            _MenuOpcionesBoton = false;

        }

        private void frmPerfilMenu_Load(object sender, EventArgs e)
        {
            int lnOrden = 0;
            string lcClase = string.Empty;

            btSubir.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.move_up_16;
            btBajar.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.move_down_16;
            btBorrar.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.mant_delete_16;
            btLinea.Image = (System.Drawing.Image)brinoria.images.Properties.Resources.separator_16;


            // Rows are read in table order, and each row, separators included, gets the running
            // row number as both of its positions.
            if (PROFILES.dtOrdenacion != null)
            {
                foreach (DataRow loRow_Orden in PROFILES.dtOrdenacion.Rows)
                {
                    lnOrden++;

                    lcClase = System.Convert.ToString(loRow_Orden["Clase"]);
                    // Separator rows are not copied; a new separator with a freshly numbered
                    // object name is appended instead, e.g. the second separator row becomes
                    // ewSeparadorPerfil2.
                    if (Es_Separador(lcClase))
                        Nuevo_Separador("frmPerfilMenu_Load", lnOrden);
                    else
                        listElementos_Orden.Add(new KEY_elementos(Convert.ToString(loRow_Orden["Nombre"]), Convert.ToString(loRow_Orden["Clase"]), Convert.ToString(loRow_Orden["Nombre_Objeto"]), lnOrden, lnOrden));
                }
            }

            listBoxOrden.DataSource = listElementos_Orden;
            listBoxOrden.Refresh();

        }

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void cmdAceptar_Click(object sender, EventArgs e)
        {
            int lnIndice = 0;
            int lnItems = 0;
            string lcClase = string.Empty;
            string lcNombre = string.Empty;


            if (_lModificado)
            {
                _Aceptar = true;

                // The table is cleared and rebuilt from the list, so entries removed in the dialog
                // disappear and the rows follow the on-screen order.
                PROFILES.dtOrdenacion.Clear();
                lnItems = listElementos_Orden.Count;

                // Separators are renumbered from 1 in list order, so the written names stay
                // consecutive after moves, inserts and deletes. The Nombre column of a separator
                // row gets this name, while Nombre_Objeto keeps the name given when the entry was
                // created.
                _intSeparador = 0;
                for (lnIndice = 0; lnIndice < lnItems; lnIndice++)
                {
                    DataRow loRow_Nuevo = PROFILES.dtOrdenacion.NewRow();
                    // Clase is trimmed before the separator test, and the trimmed value is the one
                    // stored.
                    lcClase = listElementos_Orden[lnIndice]._Clase.Trim();
                    if (Es_Separador(lcClase))
                    {
                        _intSeparador++;
                        lcNombre = "ewSeparadorPerfil" + Convert.ToString(_intSeparador);
                    }
                    else
                    {
                        lcNombre = listElementos_Orden[lnIndice]._Nombre;
                    }

                    loRow_Nuevo["Nombre"] = lcNombre;
                    loRow_Nuevo["Clase"] = lcClase;
                    loRow_Nuevo["Nombre_Objeto"] = listElementos_Orden[lnIndice]._Nombre_Objeto;
                    loRow_Nuevo["Orden"] = listElementos_Orden[lnIndice]._Orden_Actual;

                    PROFILES.dtOrdenacion.Rows.Add(loRow_Nuevo);
                }

            }
            this.Hide();
        }

        private Boolean Es_Separador(string tcClase)
        {
            Boolean lbValue = false;

            // The comparison is exact and case-sensitive; cmdAceptar_Click trims the class first,
            // but load does not.
            if (tcClase == "ewSeparadorPerfil")
                lbValue = true;

            return lbValue;
        }

        private void Ordenar_Lista(string tcTipo)
        {
            int lnIndice_Destino = 0;
            string lcClase = string.Empty;
            string lcNombre_Objeto = string.Empty;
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

            // The binding is dropped before the List is edited and reassigned afterwards. For
            // example, with A, B, C and B selected, bajar gives A, C, B, with B selected at index
            // 2.
            listBoxOrden.DataSource = null;

            listElementos_Orden.RemoveAt(lnIndice_Origen);
            listElementos_Orden.Insert(lnIndice_Destino, oItem);

            Actualizar_Lista("ordenar_lista");
            Reasignar_Datasource(lnIndice_Destino);
        }

        private void Actualizar_Lista(string tcTipo)
        {
            int lnIndice = 0;
            int lnItems = listElementos_Orden.Count;

            // The 1-based position set here is the value later written to the Orden column.
            for (lnIndice = 0; lnIndice < lnItems; lnIndice++)
                listElementos_Orden[lnIndice]._Orden_Actual = lnIndice+1;
        }

        private void btSubir_Click(object sender, EventArgs e)
        {
            Ordenar_Lista("subir");
        }

        private void btBajar_Click(object sender, EventArgs e)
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

        private void btLinea_Click(object sender, EventArgs e)
        {
            // The separator goes just below the selection, or at the top when nothing is selected
            // (-1). Selecting index 2 inserts at 3 and selects the new separator.
            int lnIndice_Seleccionado = listBoxOrden.SelectedIndex + 1;

            _lModificado = true;
            listBoxOrden.DataSource = null;

            Nuevo_Separador("btLinea_Click", lnIndice_Seleccionado);

            Actualizar_Lista("ordenar_lista");
            Reasignar_Datasource(lnIndice_Seleccionado);
        }

        private void Nuevo_Separador(string tcTipo, int tnIndice)
        {
            // The displayed name is a line of 50 dashes, and the object name takes the next
            // counter value.
            string lcNombre_Titulo = new string('-', 50);
            _intSeparador++;
            string lcNombre = "ewSeparadorPerfil"+Convert.ToString(_intSeparador);

            KEY_elementos oItem = new KEY_elementos(System.Convert.ToString(lcNombre_Titulo), "ewSeparadorPerfil", lcNombre, tnIndice, tnIndice);
            // Only the button path inserts at tnIndice; the load path appends and uses tnIndice
            // only as the position numbers.
            if (tcTipo == "btLinea_Click")
                listElementos_Orden.Insert(tnIndice, oItem);
            else
                listElementos_Orden.Add(oItem);
        }

        private void btBorrar_Click(object sender, EventArgs e)
        {
            int lnIndice_Origen = listBoxOrden.SelectedIndex;
            string lcNombre_Objeto = string.Empty;

            if (lnIndice_Origen < 0)
            {
                // The warning tells an empty list apart from a list with nothing selected.
                if (listBoxOrden.Items.Count == 0)
                    FUNCTIONS._MessageBox("No hay opciones para eliminar.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                else
                    FUNCTIONS._MessageBox("Es necesario seleccionar una opción.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning, this);
                return;
            }

            listElementos_Orden.RemoveAt(lnIndice_Origen);
            _lModificado = true;


            KEY_elementos oItem = (KEY_elementos)listBoxOrden.Items[lnIndice_Origen];
            listBoxOrden.DataSource = null;
            lcNombre_Objeto = oItem._Nombre_Objeto;

            Actualizar_Lista("ordenar_lista");

            // Selection moves to the entry above the removed one. Removing the first entry selects
            // the new first entry, or nothing if the list is now empty.
            if(lnIndice_Origen > 0)
                lnIndice_Origen = lnIndice_Origen -1;
            else if(lnIndice_Origen > 0 && lnIndice_Origen > listBoxOrden.Items.Count - 1)
                lnIndice_Origen = lnIndice_Origen - 1;

            Reasignar_Datasource(lnIndice_Origen);
        }
    }
}
