/*
 * Shows, for the purchase delivery note selected in the parent browser, its warehouse, origin
 * document type and number, and invoice number. When the current row changes, _CurrentCellChanged
 * runs one grouped query over the header and detail tables, stores the result in datosalbaran and
 * fills the labels. Both buttons then reuse that stored result together with the current row, so
 * they show data for the row loaded last. Resize shares the control's width among three of the
 * boxes.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;

using brinoria.db;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.UserControls;

namespace brinoria.docscompra.UserControls
{
    public partial class AlbaranCompraBrowserExtension : BrowserPropiedadesExtendidas
    {
        private DataRow previousRow = null;
        /// <summary>
        /// Result of the last query. It is replaced on each row change and read by both button
        /// handlers.
        /// </summary>
        private DataTable datosalbaran;

        public AlbaranCompraBrowserExtension()
        {
            InitializeComponent();
            
            // The agency box is hidden, and its labels are only ever cleared.
            ewRecuadroAgencia.Visible = false;
            VaciarControles();

            // These are the three columns this class reads from _CurrentRow.
            _RequiredFields.Add("proveedor");
            _RequiredFields.Add("documento");
            _RequiredFields.Add("factura");
        }
        public override void _CurrentCellChanged(Object sender, EventArgs e)
        {
            // Cada vez que cambia el registro del combo.
            try
            {
                // With no current row, every label is cleared and no query runs.
                if (_CurrentRow != null)
                {
                    // Mirar si ha cambiado al registro anterior.
                    if ((previousRow == null) || previousRow != _CurrentRow)
                    {
                        // Cantidad inicial de campos para cargar en combos de almacen y documento si estos estan vacios.
                        var almacen = "";
                        var nomalmacen = "";
                        // These defaults stay when the query returns no rows: an empty warehouse
                        // and number, and this text as the type.
                        var tipodoc = "No hay documento origen";
                        var docnumorigen = "";

                        string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        // The supplier is trimmed before it goes into the SQL comparison; the
                        // document number is not.
                        string proveedor = _CurrentRow["proveedor"].ToString().Trim();
                        string documento = _CurrentRow["documento"].ToString();
                        string factura = _CurrentRow["factura"].ToString();

                        // The query groups by d.doc, so a note whose lines come from several
                        // origin types returns one row per type. Only the first row is used later,
                        // and MAX picks one number per type.
                        string consulta = "Select max(c.almacen) as almacen, d.doc, max(d.doc_num) as doc_num, max(a.nombre) as nomalmacen, max(d.proveedor) as proveedor From " + DB.SQLDatabase("c_albcom") + " c " +
                                          "Inner Join " + DB.SQLDatabase("d_albcom") + " d on c.empresa = d.empresa and c.numero = d.numero and c.proveedor = d.proveedor " +
                                          "Left Join " + DB.SQLDatabase("almacen") + " a on c.almacen = a.codigo " +
                                          "Where c.empresa = " + DB.SQLString(empresa) + " and c.proveedor = " + DB.SQLString(proveedor) + " and c.numero = " + DB.SQLString(documento) +
                                          "Group by c.empresa, c.proveedor, c.numero, d.doc";                        

                        // Clearing first means a failed query or an exception never leaves the
                        // previous row's values on screen.
                        VaciarControles();

                        // Cargar la informacion del albarán también en el primer registro
                        datosalbaran = new DataTable();

                        // The labels take query values only when the query succeeds and returns at
                        // least one row.
                        if (DB.SQLExec(consulta, ref datosalbaran) && datosalbaran != null && datosalbaran.Rows.Count > 0)
                        {
                            almacen = datosalbaran.Rows[0]["almacen"].ToString();
                            nomalmacen = datosalbaran.Rows[0]["nomalmacen"].ToString();
                            // A null doc makes Convert.ToInt16 throw, which goes to the catch with
                            // the labels already cleared. Codes 1 to 4 map to a type name, and any
                            // other code keeps the default text.
                            var doc = Convert.ToInt16(datosalbaran.Rows[0]["doc"]);
                            docnumorigen = datosalbaran.Rows[0]["doc_num"].ToString();

                            if (doc == 1)
                                tipodoc = "Pedido de compra";
                            if (doc == 2)
                                tipodoc = "Propuesta de compra";
                            if (doc == 3)
                                tipodoc = "Depósito de compra";
                            if (doc == 4)
                                tipodoc = "Albarán de compra";
                        }

                        ewlabelAlmacenCodigo.Text = almacen;
                        ewlabelAlmacenNombre.Text = nomalmacen;
                        ewlabelTipoDocOrigen.Text = tipodoc;
                        ewlabelNumDocOrigen.Text = docnumorigen;
                        // The invoice number comes from the browser row, not from the query, so it
                        // shows even when the query finds nothing.
                        ewlabelFactura.Text = factura;
                    }
                }
                else
                    VaciarControles();
            }

            catch (Exception ex)
            {
                // Errors are logged, not shown, so the user only sees empty labels.
                DB.Registrar_Error(ex);
            }
        }
        private void VaciarControles()
        {
            ewlabelAlmacenCodigo.Text = "";
            ewlabelAlmacenNombre.Text = "";
            ewlabelAgenciaCodigo.Text = "";
            ewlabelAgenciaNombre.Text = "";
            ewlabelTipoDocOrigen.Text = "";
            ewlabelNumDocOrigen.Text = ""; 
            ewlabelFactura.Text = "";
        }
        private void AlbaranCompraBrowserExtension_Resize(object sender, EventArgs e)
        {
            // The width minus 23 pixels (two 6-pixel gaps plus an 11-pixel margin) is split into
            // three. For example, at 912 wide each box is 889 / 3 = 296, placed at Left 5, 307 and
            // 609.
            int anchoRecuadro = (this.Width - (2 * 6 + 11)) / 3;
            ewRecuadroAlmacen.Width = anchoRecuadro;
            ewRecuadroDocOrigen.Width = anchoRecuadro;
            ewRecuadroFactura.Width = anchoRecuadro;

            ewRecuadroDocOrigen.Left = ewRecuadroAlmacen.Left + anchoRecuadro + 6;
            ewRecuadroFactura.Left = ewRecuadroDocOrigen.Left + anchoRecuadro + 6;
        }
        private void ewbuttonVerFactura_Click(object sender, EventArgs e)
        {
            // Reading a Deleted row's values throws, so a missing, detached or deleted row is
            // rejected before any indexing.
            if (_CurrentRow == null || _CurrentRow.RowState == DataRowState.Detached || _CurrentRow.RowState == DataRowState.Deleted)
            {
                NotificarAlUsuario("No se ha seleccionado ningún registro.");
                return;
            }
            string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            string factura = _CurrentRow["factura"].ToString();
            // The supplier comes from the stored query result when it has rows, and from the
            // browser row otherwise.
            string proveedor = (datosalbaran != null && datosalbaran.Rows.Count > 0)
                ? datosalbaran.Rows[0]["proveedor"].ToString()
                : _CurrentRow["proveedor"].ToString();

            if (!string.IsNullOrWhiteSpace(factura))
            {
                // The using block disposes the form as soon as _Show_Factura returns.
                using (PrevisionPago frm = new PrevisionPago()) 
                {
                    frm._Empresa = empresa;
                    frm._Factura = factura;
                    frm._Proveedor = proveedor;
                    frm._Show_Factura();
                }
                    
            }
            else
            {
                NotificarAlUsuario("El albarán no está facturado.");
            }
        }
        private void ewbuttonVerDocumento_Click(object sender, EventArgs e)
        {
            string docnum = "";

            // If the stored result is null or empty, docnum stays empty and the final message is
            // shown.
            if (datosalbaran != null && datosalbaran.Rows.Count > 0)
            {
                int doc = Convert.ToInt16(datosalbaran.Rows[0]["doc"]);
                docnum = datosalbaran.Rows[0]["doc_num"].ToString();
                var proveedor = datosalbaran.Rows[0]["proveedor"].ToString();
                string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

                if (doc > 0 && !string.IsNullOrWhiteSpace(docnum))
                {
                    // Only the albarán form also receives the supplier in _Load. A code above 4
                    // with a number opens nothing and shows no message.
                    if (doc == 1)
                    {
                        var docspedido = new docscompra.Forms.frmDocCompraPedido();
                        docspedido._Documento._Load(empresa, docnum);
                        docspedido._Show();
                    }
                    if (doc == 2)
                    {
                        var docspropuesta = new docscompra.Forms.frmDocCompraPropuesta();
                        docspropuesta._Documento._Load(empresa, docnum);
                        docspropuesta._Show();
                    }
                    if (doc == 3)
                    {
                        var docsdeposito = new docscompra.Forms.frmDocCompraDeposito();
                        docsdeposito._Documento._Load(empresa, docnum);
                        docsdeposito._Show();
                    }
                    if (doc == 4)
                    {
                        var docsalbaran = new docscompra.Forms.frmDocCompraAlbaran();
                        docsalbaran._Documento._Load(empresa, docnum, proveedor);
                        docsalbaran._Show();
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(docnum))
                NotificarAlUsuario("El registro seleccionado no tiene documento origen.");
        }
        private void NotificarAlUsuario(string mensaje)
        {
            // The control must be hosted on a FormBase: a different form type makes the cast
            // throw, and no form makes the call throw.
            FormBase parent = (FormBase)this.FindForm();
            parent._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
