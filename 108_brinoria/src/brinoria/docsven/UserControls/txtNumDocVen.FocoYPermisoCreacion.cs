/*
 * Decides where keyboard focus lands on a sales document form and whether a new document may be
 * created. _Establecer_Foco first tries the customer fields when the wl_pararcli global is true.
 * Otherwise it uses Form_Find_Tabulable_Controls_Recursive to collect focusable controls, keyed by
 * their nested tab order, and focuses the first suitable one. Permitir_Crear_Documento runs a
 * C_ALBVEN query for type 1 documents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using System.Data;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;

namespace brinoria.docsven.UserControls
{
    /// <summary>
    /// Control de usuario para gestionar el número de documento de venta.
    /// </summary>
    public partial class txtNumDocVen : System.Windows.Forms.UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        #region " Funciones "

        /// <summary>
        /// For type 1 documents, returns false only when the query finds no type 1 row with a
        /// higher numero for the same empresa, letra and wc_any year. Other types, and a null
        /// result table, keep true.
        /// </summary>
        private Boolean Permitir_Crear_Documento()
        {
            Boolean lPermitirCrearDoc = true;

            // _oDocumento is read through dynamic, so a missing member fails at run time. The ||
            // short-circuits, so _Cabecera is not read when _TipoDoc is already 1.
            if (((dynamic)_oDocumento)._TipoDoc == 1 || ((dynamic)_oDocumento)._Cabecera._Tipo_Doc == 1)
            {
                String lcMaxAlbVen = "";
                DataTable ldtb_MaxAlbVen = new DataTable();

                // Comprobamos si hay algún albarán con número mayor que el actual
                DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("TPV", "C_ALBVEN") +
                " WHERE empresa= " + DB.SQLString(_Empresa) +
                " AND letra= " + DB.SQLString(_Letra, 2, ' ', false) +
                " AND numero > " + DB.SQLString(_Numero) +
                " AND tipo_doc = 1" +
                " AND ejercicio = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + "", ref ldtb_MaxAlbVen, 0, false);

                // Only an empty result denies creation. A null table leaves permission granted.
                if (ldtb_MaxAlbVen != null && ldtb_MaxAlbVen.Rows.Count == 0) lPermitirCrearDoc = false;
                ldtb_MaxAlbVen = null;
            }

            return lPermitirCrearDoc;
        }
        /// <summary>
        /// Comprueba si todos los controles tabulables que quedan por detras del control de cliente en la tabulación son solo controles de visualización (azules) o no tabulables y por lo tanto el foco debe pasra directamente al cliente.
        /// </summary>
        /// <param name="toControlCliente">Control del cliente en la cabecera.</param>
        /// <returns>True si el foco debe estar en el cliente o false si el foco debe recorrerse buscando otro control.</returns>
        private Boolean Primer_Control_Tabulable_Cliente(Control toControlCliente)
        {
            Boolean lPrimerControlTabulableCliente = false;
            Control loControlParentCliente;
            loControlParentCliente = toControlCliente.Parent;

            // When the parent's base type is named frmGestionPerfil, only the customer's own
            // TabIndex of 2 counts. Otherwise the parent must be at 2 and the customer at 1.
            if (loControlParentCliente.GetType().BaseType.Name == "frmGestionPerfil")
            {
                    lPrimerControlTabulableCliente = (toControlCliente.TabIndex == 2);
            }
            else
            {  
                    lPrimerControlTabulableCliente = (loControlParentCliente.TabIndex == 2 && toControlCliente.TabIndex == 1);
            }    

            return lPrimerControlTabulableCliente;
        }

        private void _Establecer_Foco()
        {
            // txtClienteDocVen is tried before txtCliente. A candidate inside a TabPage is skipped
            // when its ewtabcontrol has _TabStop false. Otherwise its page is selected first so
            // the control can actually take focus.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pararcli")))
            {
                Control oControl = new Control();
                oControl = this.FindForm().__FindControlRecursive("txtClienteDocVen");
                if (oControl != null)
                {
                    Boolean lEstablecerFoco = true;
                    if (oControl.Parent != null && oControl.Parent is TabPage)
                    { // El control está dentro de un tab.
                        if (((ewtabcontrol)oControl.Parent.Parent)._TabStop == false)
                        {
                            lEstablecerFoco = false;
                        }
                        else
                        {
                            ((TabControl)((TabPage)oControl.Parent).Parent).SelectedTab = (TabPage)oControl.Parent;
                        }
                    }
                    if (lEstablecerFoco)
                    {
                        oControl.Focus();
                        return;
                    }
                }
                oControl = this.FindForm().__FindControlRecursive("txtCliente");
                if (oControl != null)
                {
                    Boolean lEstablecerFoco = true;
                    if (oControl.Parent != null && oControl.Parent is TabPage)
                    { // El control está dentro de un tab.
                        if (((ewtabcontrol)oControl.Parent.Parent)._TabStop == false)
                        {
                            lEstablecerFoco = false;
                        }
                        else
                        {
                            ((TabControl)((TabPage)oControl.Parent).Parent).SelectedTab = (TabPage)oControl.Parent;
                        }
                    }
                    if (lEstablecerFoco)
                    {
                        oControl.Focus();
                        return;
                    }
                }
            }

            // Fallback: keys are comma-joined tab index paths, so the dictionary's sort order is
            // the visual tab order across nested containers.
            SortedDictionary<String, Control> loSorteredControles;

            loSorteredControles = new SortedDictionary<String, Control>();
            foreach (Control loControl in this.FindForm().Controls)
            {
                Form_Find_Tabulable_Controls_Recursive(loControl, ref loSorteredControles, "0");
            }

            if (_lSmartFocus)
            {
                // Picks the first control in tab order that is not an ewtextbox, or is an
                // ewtextbox with blank text. Unlike the other branch, there is no Count check, so
                // First throws when nothing qualifies.
                loSorteredControles.First(loEle => (!(loEle.Value is ewtextbox) || (loEle.Value is ewtextbox && String.IsNullOrWhiteSpace(((ewtextbox)loEle.Value).Text)))).Value.Focus();
            }
            else
            {
                if (loSorteredControles.Count > 0) loSorteredControles[loSorteredControles.Keys.First()].Focus();
            }

        }
        /// <summary>
        /// Builds each control's key from its ancestors' indices plus its own. For example, a
        /// textbox at TabIndex 2 inside a panel at TabIndex 1 gets "0,10001,10002".
        /// </summary>
        private void Form_Find_Tabulable_Controls_Recursive(Control toControl, ref SortedDictionary<String, Control> tdicControles, String tcTabIndexHeredado)
        {
            try
            {
                // Children are walked only for containers with a nonzero TabIndex that are not
                // gridArtDocVenta. Tab controls are walked only when _TabStop is true. Children of
                // a container at TabIndex 0 are never collected.
                if (toControl.HasChildren && toControl.TabIndex != 0 && !(toControl is gridArtDocVenta))
                { // El control tiene hijos y no es una grid.
                    if (!(toControl is ewtabcontrol) || toControl is ewtabcontrol && ((ewtabcontrol)toControl)._TabStop == true)
                    {
                        foreach (Control loControlHijo in toControl.Controls)
                        {
                            // Adding 10000 gives every index the same digit count, so string order
                            // matches numeric order. For example, "10003" sorts before "10012",
                            // whereas "3" would sort after "12".
                            Form_Find_Tabulable_Controls_Recursive(loControlHijo, ref tdicControles, tcTabIndexHeredado + "," + (10000 + toControl.TabIndex).ToString());
                        }
                    }
                }

                tcTabIndexHeredado += "," + (10000 + toControl.TabIndex).ToString();

                // Stores focusable leaf controls, plus each grid as a single entry, since grid
                // children are never walked.
                if (toControl.TabStop && toControl.CanFocus && !toControl.HasChildren || toControl is gridArtDocVenta)
                {
                    tdicControles.Add(tcTabIndexHeredado, toControl);
                }

            }
            catch (Exception ex)
            {
                // Any error, including a duplicate key from Add, is shown in a message box. Only
                // the current control's walk ends; the caller's loop goes on.
                String lcError = ex.Message;
                FUNCTIONS._MessageBox(ex.Message, (FormBase)this.FindForm());
            }
        }


        #endregion
    }
}
