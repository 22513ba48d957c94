/*
 * Provides a lookup button that lists draft invoices or draft tickets for the current company and
 * year, and loads the chosen one into the bound document. The mode comes from DocumentoTicket,
 * which checks the document type first and otherwise reads the form's txtSelTipoDoc selector.
 * RefreshProperties then points the browser's columns, table and titles at FCTICKETS or
 * FCFACTUVEN. Before the list opens, _Click_Before runs the matching query and keeps its rows in
 * _DatatablePersonalizado. After a choice, _Click_After reads the picked number from
 * _CodigosDiccionario, looks it up in that same table for TPV documents and calls _Load on the
 * document.
 */
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.functions;
using brinoria.tpv;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public class btBrowBorrador : btBrowser
    {
        /// <summary>
        /// Parent form, cached by DocumentoTicket once FindForm returns one; while it stays null
        /// the search is repeated on each call.
        /// </summary>
        private Form _oForm = null;
        private string _cAny = string.Empty;
        private string _cEmpresa = string.Empty;
        /// <summary>
        /// Selector control found on the parent form; the lookup is repeated on every
        /// DocumentoTicket call until it is found.
        /// </summary>
        private txtSelTipoDoc _otxtSelTipoDoc = null;
        /// <summary>
        /// Mode last applied by _Refresh; starting at Indeterminado means the first refresh with a
        /// document always applies the properties.
        /// </summary>
        private eTipoDocumento _eTipoDocumento = eTipoDocumento.Indeterminado;

        public btBrowBorrador() : base()
        {
            // Company and year are read once here and then filter both draft queries and the
            // company passed to _Load.
            if (!DesignMode)
            {
                _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                _cAny = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
                _DataBase = FACTUCERT._NombreAddOn;
                _Codigo = "";
                _DatatablePersonalizado = new DataTable();
                SubscripcionEventos();
            }
        }

        /// <summary>
        /// Releases the custom table and detaches the three handlers added by SubscripcionEventos.
        /// </summary>
        ~btBrowBorrador()
        {
            FUNCTIONS._DisposeDatatable(_DatatablePersonalizado);
            CancelarSubscripcionEventos();
        }

        private void btBrowBorrador_VisibleChanged(object sender, EventArgs e)
        {
            // Rebuilds the browser setup each time the button becomes visible, so a change in the
            // form selector is picked up before use.
            if (Visible && !IsDisposed && !Disposing)
            {
                RefreshProperties();
            }
        }

        /// <summary>
        /// Reapplies the setup only when the effective type changes. For example, an invoice
        /// document on a form whose txtSelTipoDoc code is "1" counts as Ticket and switches to
        /// ticket columns.
        /// </summary>
        public override void _Refresh()
        {
            if (_Documento != null)
            {
                eTipoDocumento leTipoDocumento;

                if (DocumentoTicket())
                {
                    leTipoDocumento = eTipoDocumento.Ticket;
                }
                else
                {
                    leTipoDocumento = _Documento._TipoDocumento;
                }

                if (_eTipoDocumento != leTipoDocumento)
                {
                    _eTipoDocumento = leTipoDocumento;
                    RefreshProperties();
                }
            }
        }

        private void SubscripcionEventos()
        {
            _Click_Before += btBrowBorrador__Click_Before;
            _Click_After += btBrowBorrador__Click_After;
            VisibleChanged += btBrowBorrador_VisibleChanged;
        }

        private void CancelarSubscripcionEventos()
        {
            _Click_Before -= btBrowBorrador__Click_Before;
            _Click_After -= btBrowBorrador__Click_After;
            VisibleChanged -= btBrowBorrador_VisibleChanged;
        }

        /// <summary>
        /// The column lists here must match the aliases produced by the matching query. The hidden
        /// fields are still returned by the query so that _Click_After can read numero and letra.
        /// </summary>
        private void RefreshProperties()
        {
            _Campo_Predet = "BORRADOR";

            if (DocumentoTicket())
            {
                _Campos = "borrador,fecha,letra,ticket,cliente,nombre";
                _Clave = "borrador,fecha,letra,ticket,cliente,nombre";
                _Condicion = "";
                _Tabla = "FCTICKETS";
                _Titulo = "Listado de tickets borrador";
                _Titulos_Campos = "Borrador,Fecha,Letra,Ticket,Cliente,Nombre";
                _Campos_No_Visibles = "empresa,numero,letrac,ejercicio";
                _Tooltip = "Buscar ticket borrador";
            }
            else
            {
                _Campos = "borrador,fecha,factura,cliente,nombre";
                _Clave = "borrador,fecha,factura,cliente,nombre";
                _Condicion = "";
                _Tabla = "FCFACTUVEN";
                _Titulo = "Listado de facturas borrador";
                _Titulos_Campos = "Borrador,Fecha,Factura,Cliente,Nombre";
                _Campos_No_Visibles = "empresa,numero,letra,ejercicio";
                _Tooltip = "Buscar factura borrador";
            }
        }

        /// <summary>
        /// A document typed Ticket decides at once; otherwise the form selector decides, and
        /// without a form or selector the result is false.
        /// </summary>
        private bool DocumentoTicket()
        {
            bool lbTicket = (_Documento != null && _Documento._TipoDocumento == eTipoDocumento.Ticket);

            if (!lbTicket)
            {
                if (_oForm == null)
                {
                    _oForm = this.FindForm();
                }

                if (_oForm != null && _otxtSelTipoDoc == null)
                {
                    // The cast requires the parent form to derive from FormBase.
                    Control loControl = ((FormBase)_oForm)._FindControl("txtSelTipoDoc");
                    if (loControl != null)
                    {
                        _otxtSelTipoDoc = (txtSelTipoDoc)loControl;
                    }
                }

                if (_otxtSelTipoDoc != null)
                {
                    // Only the selector code "1" means ticket; any other code, empty included,
                    // means invoice.
                    lbTicket = (_otxtSelTipoDoc._Codigo == "1");
                }
            }
            return lbTicket;
        }

        /// <summary>
        /// Loads the list for the current mode; the query helper's result is handed back through
        /// tlOk.
        /// </summary>
        private void btBrowBorrador__Click_Before(ref bool tlOk)
        {
            if (DocumentoTicket())
            {
                tlOk = DatatablePersonalizadoTickets();
            }
            else
            {
                tlOk = DatatablePersonalizadoFacturas();
            }
        }

        private void btBrowBorrador__Click_After(bool tlAceptar)
        {
            if (_Documento == null)
            {
                return;
            }

            string lcNumero = string.Empty;
            // TICKET is used only for a TPV document in ticket mode. A TPV document in invoice
            // mode uses FACTURA, which the invoice query also returns as a column.
            string lcCampo = (_Documento is obveVanTPV && DocumentoTicket()) ? "TICKET" : "FACTURA";

            if (_CodigosDiccionario != null && _CodigosDiccionario.ContainsKey(lcCampo))
            {
                lcNumero = Convert.ToString(_CodigosDiccionario[lcCampo]);
            }

            // With no number picked, the document is left untouched.
            if (!string.IsNullOrWhiteSpace(lcNumero))
            {
                // The header is cleared only when the document is empty, but _DescargarDatos runs
                // before every load.
                if (_Documento._Documento_Vacio())
                {
                    _Documento._Borrar_Capsalera();
                }

                _Documento._DescargarDatos();

                if (_Documento is obveVanTPV)
                {
                    string lcLetra = string.Empty;
                    // DataTable column lookup falls back to a case-insensitive match, so "TICKET"
                    // finds the "ticket" column. The first matching row supplies the C_ALBVEN
                    // numero and letra, which become the load key in place of the picked number.
                    var lstRows = _DatatablePersonalizado.AsEnumerable().Where(row => Convert.ToString(row.Field<string>(lcCampo)) == lcNumero).ToList();

                    if (lstRows != null && lstRows.Count > 0)
                    {
                        lcLetra = Convert.ToString(lstRows[0]["letra"]);
                        lcNumero = Convert.ToString(lstRows[0]["numero"]);
                        _Documento._Load(_cEmpresa, lcNumero, lcLetra);
                        return;
                    }
                }
                else if (_Documento is obveVanFRA)
                {
                    // An invoice document loads directly by the invoice number taken from the
                    // dictionary, with no lookup in the table.
                    _Documento._Load(_cEmpresa, lcNumero);
                }
            }
        }

        private bool DatatablePersonalizadoFacturas()
        {
            DataTable ldtLocal = new DataTable();

            // Delivery notes are joined to their invoice through c.factura, so one invoice can
            // match several rows. GROUP BY with MAX folds them into one line. When borrador is
            // null, the NVL shows the invoice number in its place and also keeps it in the list.
            if (DB.SQLExec("SELECT MAX(" + DB.SQLNvl("fc.borrador", "fc.numero") + ") AS borrador, MAX(" + DB.SQLNvl("c.fecha_fac", "c.fecha") + ") AS fecha, " + Environment.NewLine +
                                    " MAX(fc.numero) AS factura, " + Environment.NewLine +
                                    " MAX(c.cliente) AS cliente, " + Environment.NewLine +
                                    " MAX(cli.nombre) AS nombre, " + Environment.NewLine +
                                    " MAX(c.numero) AS numero, MAX(c.letra) AS letra, " + Environment.NewLine +
                                    " MAX(fc.ejercicio) AS ejercicio, MAX(fc.empresa) AS empresa " + Environment.NewLine +
                                    " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + " fc " + Environment.NewLine +
                                    " INNER JOIN  " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c ON c.empresa = fc.empresa AND c.factura = fc.numero " + Environment.NewLine +
                                    " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente = cli.codigo " + Environment.NewLine +
                                    " WHERE fc.empresa = " + DB.SQLString(_cEmpresa) + " AND fc.ejercicio = " + DB.SQLString(_cAny) + Environment.NewLine +
                                    " AND " + DB.SQLNvl("fc.borrador", "fc.numero") + " != ''" + Environment.NewLine +
                                    " GROUP BY fc.empresa, fc.borrador" + Environment.NewLine +
                                    " order by fc.borrador DESC", ref ldtLocal) &&
                        ldtLocal != null && ldtLocal.Rows.Count == 0)
            {
                // Only a successful query with no rows shows this notice and returns false. In
                // every other case the returned table replaces _DatatablePersonalizado and true is
                // returned.
                FUNCTIONS._MessageBox("No hay facturas en formato borrador.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No, true, "");
                return false;
            }

            _DatatablePersonalizado = ldtLocal;

            return true;
        }

        private bool DatatablePersonalizadoTickets()
        {
            DataTable ldtLocal = new DataTable();

            // The ticket columns are set again here, so the list matches this query even if
            // RefreshProperties last ran in invoice mode.
            _Campos = "borrador,fecha,letra,ticket,cliente,nombre";
            _Clave = "borrador,fecha,letra,ticket,cliente,nombre";

            // Tickets join delivery notes on both numero and letra. The delivery-note letter is
            // returned as letrac so it does not clash with the ticket's own letra column.
            if (DB.SQLExec("SELECT MAX(" + DB.SQLNvl("fc.borrador", "fc.numero") + ") AS borrador, MAX(c.fecha) AS fecha, " + Environment.NewLine +
                                    " MAX(fc.letra) AS letra, " + Environment.NewLine +
                                    " MAX(fc.numero) AS ticket, " + Environment.NewLine +
                                    " MAX(c.cliente) AS cliente, " + Environment.NewLine +
                                    " MAX(cli.nombre) AS nombre, " + Environment.NewLine +
                                    " MAX(c.numero) AS numero, MAX(c.letra) AS letrac, " + Environment.NewLine +
                                    " MAX(fc.ejercicio) AS ejercicio, MAX(fc.empresa) AS empresa " + Environment.NewLine +
                                    " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCTICKETS") + " fc " + Environment.NewLine +
                                    " INNER JOIN  " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c ON c.empresa = fc.empresa AND c.numero = fc.numero AND c.letra = fc.letra " + Environment.NewLine +
                                    " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli ON c.cliente = cli.codigo " + Environment.NewLine +
                                    " WHERE fc.empresa = " + DB.SQLString(_cEmpresa) + " AND fc.ejercicio = " + DB.SQLString(_cAny) + Environment.NewLine +
                                    " AND " + DB.SQLNvl("fc.borrador", "fc.numero") + " != ''" + Environment.NewLine +
                                    " GROUP BY fc.empresa, fc.borrador" + Environment.NewLine +
                                    " order by fc.borrador DESC", ref ldtLocal) &&
                        ldtLocal != null && ldtLocal.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No hay tickets en formato borrador.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No, true, "");
                return false;
            }

            _DatatablePersonalizado = ldtLocal;

            return true;
        }

        protected override void _Documento_Set()
        {
            // A cancelled-invoice document hides the button, and nothing in this class makes it
            // visible again.
            if (_Documento != null && _Documento is Negocio.Clases.obveVanFraAnulada)
            {
                this.Visible = false;
            }
        }
    }
}
