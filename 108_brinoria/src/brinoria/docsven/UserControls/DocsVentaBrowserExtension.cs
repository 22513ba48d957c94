/*
 * Shows a status panel under a browser of sales documents for the selected row: how far its lines
 * have been transferred, the pending amount, the document it came from and the latest document it
 * was transferred to. When the current cell changes, the row's serie and documento feed an SQL
 * query built by a subclass. The first row of that query gives the status and the origin, and a
 * second subclass method returns the destination row. The three protected _TraspasadoA... helpers
 * each search one detail table and can be chained so the most recent destination is kept. The
 * query result and the destination row stay in fields so the two 'Ver documento' buttons can later
 * open the matching form, and the resize handler spreads the three group boxes across the
 * control's width.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.formul.UserControls;

#endregion

namespace brinoria.docsven.UserControls
{
    /// <summary>
    /// Subclasses supply the status SQL and the destination lookup for their document type; this
    /// base class turns their results into labels and navigation.
    /// </summary>
    public abstract class DocsVentaBrowserExtension : BrowserPropiedadesExtendidas
    {
        private DataRow previousRow = null;
        /// <summary>
        /// Result of the last status query. It is kept so ewbuttonVerDocumentoOrigen_Click reads
        /// the same doc and doc_num that the panel showed, and it is replaced by a new table on
        /// every row change.
        /// </summary>
        private DataTable datosdocumento;
        /// <summary>
        /// Currency built from wc_moneda; its .NET amount mask formats the pending amount. It is
        /// only created when EW_GLOBAL._EsEjecutable is true.
        /// </summary>
        private brinoria.ewbase.Divisa divisa;
        /// <summary>
        /// Destination row last shown, or null; the destination button reads it to choose and load
        /// a form.
        /// </summary>
        private DataRow datarowDocDestino;
        private System.ComponentModel.IContainer components = null;

        private ewbutton ewbuttonVerDocumentoDestino;
        private ewRecuadro ewRecuadroDocDestino;
        private ewlabel ewlabelNumDocOrigen;
        private ewlabel lblNumeroDocOrigen;
        private ewlabel ewlabelTipoDocOrigen;
        private ewRecuadro ewRecuadroDocOrigen;
        private ewbutton ewbuttonVerDocumentoOrigen;
        private ewlabel ewlabelEstadoTraspaso;
        private ewRecuadro ewRecuadroEstado;
        private ewlabel ewlabelImportePendiente;
        private ewlabel lblImprtePendiente;
        private ewlabel ewlabelNumDocDestino;
        private ewlabel lblNumeroDocDestino;
        private ewlabel ewlabelTipoDocDestino;

        /// <summary>
        /// Must return SQL whose first row has the columns unidades, servidas, traspasado,
        /// imppendiente, doc and doc_num, plus cancelado unless the instance is a
        /// DepositoVentaBrowserExtension; only Rows[0] is read.
        /// </summary>
        protected internal abstract string _GetSqlPorTipoDocumento(string empresa, string numero, string letra);

        /// <summary>
        /// Must return null when there is no destination, or a row with the columns tipodocdestino,
        /// numero and letra.
        /// </summary>
        protected internal abstract DataRow _GetDocDestinoPorTipoDocumento(string empresa, string numero, string letra);

        public DocsVentaBrowserExtension()
        {
            if (brinoria.global.EW_GLOBAL._EsEjecutable)
            {
                divisa = new brinoria.ewbase.Divisa(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda").ToString());
            }
            // The controls must exist before VaciarControles blanks designer placeholder texts
            // such as NumDocOrigen.
            InitializeComponent();
            VaciarControles();
            // serie and documento are the two columns read from _CurrentRow when the selection
            // changes.
            _RequiredFields.Add("serie");
            _RequiredFields.Add("documento");
        }

        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentRow is null == false)
                {
                    if (previousRow is null || previousRow != _CurrentRow)
                    {
                        string Estado = "";
                        Color ColorEstado = Color.Black;
                        string NombreOrigen = "No hay documento origen";
                        string NombreDestino = "No hay documento destino";
                        string DocOrigen = "";
                        string DocDestino = "";
                        decimal dImpPendiente = 0;

                        string wsIdEmpresaSql = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        string ir = divisa._MascaraImporte._Mascara_Net;
                        // The series is trimmed, but the number is passed as stored, so any
                        // padding held in documento reaches the subclass query.
                        string sLetra = _CurrentRow["serie"].ToString().Trim();
                        string sNumero = _CurrentRow["documento"].ToString();

                        var sql = _GetSqlPorTipoDocumento(wsIdEmpresaSql, sNumero, sLetra);
                        // Clearing before the query means a failed query or an exception leaves
                        // blank labels instead of the previous row's data, and resetting
                        // datarowDocDestino stops the destination button from opening the previous
                        // row's document.
                        VaciarControles();
                        datosdocumento = new DataTable();
                        datarowDocDestino = null;

                        // When the query fails or returns no rows, the labels get the defaults
                        // above: a blank state in black, 0 formatted with the mask, and the two
                        // 'No hay documento' names.
                        if (DB.SQLExec(sql, ref datosdocumento) && datosdocumento != null && datosdocumento.Rows.Count > 0)
                        {
                            // Deposit browsers skip the cancelled flag and always go to the units
                            // comparison; for the others, a cancelled document shows CANCELADO in
                            // black whatever its units.
                            if (this is DepositoVentaBrowserExtension == false && Convert.ToBoolean(datosdocumento.Rows[0]["cancelado"]) == true)
                            {
                                Estado = "CANCELADO";
                            }
                            else
                            {
                                // Convert throws on DBNull here, and that exception ends in the
                                // catch below.
                                decimal idec_unidades = Convert.ToDecimal(datosdocumento.Rows[0]["unidades"]);
                                decimal idec_servidas = Convert.ToDecimal(datosdocumento.Rows[0]["servidas"]);
                                bool iboo_traspasado = Convert.ToBoolean(datosdocumento.Rows[0]["traspasado"]);

                                // Equality is tested first, so 0 units with 0 served counts as
                                // TOTAL. Example: unidades 10 with servidas 10 gives TOTAL in
                                // green, servidas 0 gives PENDIENTE in red and servidas 4 gives
                                // PARCIALMENTE in orange; traspasado true gives TOTAL whatever the
                                // counts.
                                if (idec_unidades == idec_servidas || iboo_traspasado == true)
                                {
                                    Estado = "TOTAL";
                                    ColorEstado = Color.Green;
                                }
                                else if (idec_servidas == 0)
                                {
                                    Estado = "PENDIENTE";
                                    ColorEstado = Color.Red;
                                }
                                else
                                {
                                    Estado = "PARCIALMENTE";
                                    ColorEstado = Color.Orange;
                                }
                            }

                            dImpPendiente = Convert.ToDecimal(datosdocumento.Rows[0]["imppendiente"]);

                            // Origin type: 1 pedido, 2 depósito, 3 presupuesto, and 4 a c_albven
                            // document whose name is looked up; any other value keeps 'No hay
                            // documento origen'.
                            short iintTipoDocOrigen = Convert.ToInt16(datosdocumento.Rows[0]["doc"]);

                            // doc_num holds the origin number in its first 10 characters and the
                            // series in the next 2.
                            DocOrigen = datosdocumento.Rows[0]["doc_num"].ToString();

                            if (string.IsNullOrWhiteSpace(DocOrigen) == false)
                            {
                                // With wl_factser on, the series is shown first: a doc_num of '
                                // 1234A1' becomes 'A1 - 1234'.
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                                {
                                    DocOrigen = DocOrigen.Substring(10, 2) + " - " + DocOrigen.Substring(0, 10).Trim();
                                }
                                else
                                {
                                    DocOrigen = DocOrigen.Trim();
                                }
                            }

                            if (iintTipoDocOrigen == 1) { NombreOrigen = "Pedido de venta"; }
                            if (iintTipoDocOrigen == 2) { NombreOrigen = "Depósito de venta"; }
                            if (iintTipoDocOrigen == 3) { NombreOrigen = "Presupuesto de venta"; }
                            // The name is looked up in C_ALBVEN with the origin's number and series
                            // from doc_num. A TIPO_DOC outside 1 to 3 leaves the origin name blank.
                            string sDocNumOrigen = datosdocumento.Rows[0]["doc_num"].ToString();
                            // The length check keeps Substring within bounds; a shorter doc_num
                            // keeps the default origin name.
                            if (iintTipoDocOrigen == 4 && sDocNumOrigen.Length >= 12) { NombreOrigen = GetNombreTipoDocTPV(wsIdEmpresaSql, sDocNumOrigen.Substring(0, 10), sDocNumOrigen.Substring(10, 2)); }

                            // Only reached after the status query found a row, so a document
                            // missing from that query never shows a destination.
                            datarowDocDestino = _GetDocDestinoPorTipoDocumento(wsIdEmpresaSql, sNumero, sLetra);

                            if (datarowDocDestino != null)
                            {
                                short iShortTipoDocDestino = Convert.ToInt16(datarowDocDestino["tipodocdestino"]);
                                DocDestino = datarowDocDestino["numero"].ToString();

                                // Unlike the origin, numero and letra come as separate columns, so
                                // no substring split is needed; with wl_factser on, both are
                                // trimmed and joined as series then number.
                                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
                                {
                                    DocDestino = datarowDocDestino["letra"].ToString().Trim() + " - " + datarowDocDestino["numero"].ToString().Trim();
                                }
                                else
                                {
                                    DocDestino = DocDestino.Trim();
                                }

                                // Destination numbering differs from the origin's: 1 is a c_albven
                                // document named by its TIPO_DOC, 2 pedido, 3 depósito, 4
                                // presupuesto.
                                if (iShortTipoDocDestino == 1) { NombreDestino = GetNombreTipoDocTPV(wsIdEmpresaSql, datarowDocDestino["numero"].ToString(), datarowDocDestino["letra"].ToString()); }
                                if (iShortTipoDocDestino == 2) { NombreDestino = "Pedido de venta"; }
                                if (iShortTipoDocDestino == 3) { NombreDestino = "Depósito de venta"; }
                                if (iShortTipoDocDestino == 4) { NombreDestino = "Presupuesto de venta"; }
                            }
                        }

                        ewlabelEstadoTraspaso.Text = Estado;
                        ewlabelEstadoTraspaso.ForeColor = ColorEstado;

                        // ir is the currency's .NET format mask, so the amount follows the
                        // configured currency's format.
                        ewlabelImportePendiente.Text = dImpPendiente.ToString(ir);

                        ewlabelTipoDocOrigen.Text = NombreOrigen;
                        ewlabelNumDocOrigen.Text = DocOrigen;

                        ewlabelTipoDocDestino.Text = NombreDestino;
                        ewlabelNumDocDestino.Text = DocDestino;
                    }
                }
                else
                {
                    // A null current row, such as in an empty grid, blanks the panel.
                    VaciarControles();
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the handler returns; labels cleared by
                // VaciarControles stay blank.
                brinoria.db.DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Maps the TIPO_DOC stored in c_albven for the given company, number and series to
        /// 'Ticket', 'Albarán de venta' or 'Factura de venta', and returns an empty string for any
        /// other value. It names origin type 4 and destination type 1.
        /// </summary>
        private string GetNombreTipoDocTPV(string empresa, string numero, string letra)
        {
            string sNombreTipoDocOrigen = "";


            short shortTipoDocTpv = Convert.ToInt16(DB.SQLValor("C_ALBVEN", new string[] { "EMPRESA", "NUMERO", "LETRA" }, new string[] { empresa, numero, letra }, "TIPO_DOC", "TPV"));

            if (shortTipoDocTpv == 1) { sNombreTipoDocOrigen = "Ticket"; }
            if (shortTipoDocTpv == 2) { sNombreTipoDocOrigen = "Albarán de venta"; }
            if (shortTipoDocTpv == 3) { sNombreTipoDocOrigen = "Factura de venta"; }

            return sNombreTipoDocOrigen;
        }

        /// <summary>
        /// Blanks only the six value labels; captions, buttons and visibility are left alone.
        /// </summary>
        private void VaciarControles()
        {
            ewlabelEstadoTraspaso.Text = "";
            ewlabelImportePendiente.Text = "";

            ewlabelTipoDocDestino.Text = "";
            ewlabelNumDocDestino.Text = "";

            ewlabelTipoDocOrigen.Text = "";
            ewlabelNumDocOrigen.Text = "";
        }

        /// <summary>
        /// Finds the c_albven headers whose d_albven lines came from the given document: lines with
        /// the origin type in doc and numero followed by letra in doc_num. Rows are sorted by date
        /// descending, so Rows[0] is the latest, and the later of it and datarowdocany is returned;
        /// datarowdocany comes back unchanged when nothing matches or the query fails. Passing in a
        /// previous result lets a subclass chain the three helpers and keep the newest destination
        /// across tables.
        /// </summary>
        protected internal DataRow _TraspasadoAAlbaran(string empresa, string numero, string letra, int tipodocorigen, DataRow datarowdocany = null)
        {
            DataRow datarowdoc = datarowdocany;

            // The join gives one row per matching line, so a header can appear more than once;
            // only the first row is used. The constant 1 tells the destination button to open a
            // ticket or albarán form.
            var sql = "Select c.fecha, c.letra, c.numero, 1 as tipodocdestino "
             + "From " + DB.SQLDatabase("d_albven") + " d "
             + "Inner Join " + DB.SQLDatabase("c_albven") + " c on d.empresa=c.empresa and d.letra=c.letra and d.numero=c.numero "
             + "Where d.empresa = " + DB.SQLString(empresa)
             + " and d.doc = " + tipodocorigen
             + " and d.doc_num = " + DB.SQLString(numero + letra) + " "
             + " Order by c.fecha desc ";


            DataTable dtdoc = new DataTable();

            if (DB.SQLExec(sql, ref dtdoc) && dtdoc != null && dtdoc.Rows.Count > 0)
            {
                datarowdoc = GetDataRowMaxDate(dtdoc.Rows[0], datarowdocany);
            }

            return datarowdoc;
        }

        /// <summary>
        /// Same search over d_pedive and c_pedive, with tipodocdestino 2 so the pedido form opens.
        /// </summary>
        protected internal DataRow _TraspasadoAPedido(string empresa, string numero, string letra, int tipodocorigen, DataRow datarowdocany = null)
        {
            DataRow datarowdoc = datarowdocany;

            var sql = "Select c.fecha, c.letra, c.numero, 2 as tipodocdestino "
            + "From " + DB.SQLDatabase("d_pedive") + " d "
            + "Inner Join " + DB.SQLDatabase("c_pedive") + " c on d.empresa=c.empresa and d.letra=c.letra and d.numero=c.numero "
            + "Where d.empresa = " + DB.SQLString(empresa)
            + " and d.doc = " + tipodocorigen
            + " and d.doc_num = " + DB.SQLString(numero + letra) + " "
            + " Order by c.fecha desc ";


            DataTable dtdoc = new DataTable();

            if (DB.SQLExec(sql, ref dtdoc) && dtdoc != null && dtdoc.Rows.Count > 0)
            {
                datarowdoc = GetDataRowMaxDate(dtdoc.Rows[0], datarowdocany);
            }

            return datarowdoc;
        }

        /// <summary>
        /// Same search over d_albdep and c_albdep, with tipodocdestino 3 so the deposit form opens.
        /// </summary>
        protected internal DataRow _TraspasadoADeposito(string empresa, string numero, string letra, int tipodocorigen, DataRow datarowdocany = null)
        {
            DataRow datarowdoc = datarowdocany;

            var sql = "Select c.fecha, c.letra, c.numero, 3 as tipodocdestino "
            + "From " + DB.SQLDatabase("d_albdep") + " d "
            + "Inner Join " + DB.SQLDatabase("c_albdep") + " c on d.empresa=c.empresa and d.letra=c.letra and d.numero=c.numero "
            + "Where d.empresa = " + DB.SQLString(empresa)
            + " and d.doc = " + tipodocorigen
            + " and d.doc_num = " + DB.SQLString(numero + letra) + " "
            + " Order by c.fecha desc ";


            DataTable dtdoc = new DataTable();

            if (DB.SQLExec(sql, ref dtdoc) && dtdoc != null && dtdoc.Rows.Count > 0)
            {
                datarowdoc = GetDataRowMaxDate(dtdoc.Rows[0], datarowdocany);
            }

            return datarowdoc;
        }

        /// <summary>
        /// Returns the row with the later fecha, or the non-null one when only one is given. Ties
        /// go to datarow2, so in a chain the row passed in wins over the new table's row on equal
        /// dates.
        /// </summary>
        private DataRow GetDataRowMaxDate(DataRow datarow1, DataRow datarow2)
        {
            DataRow datarow = datarow1 != null ? datarow1 : datarow2;

            if (datarow1 != null && datarow2 != null)
            {
                if (Convert.ToDateTime(datarow1["fecha"]) > Convert.ToDateTime(datarow2["fecha"]))
                {
                    datarow = datarow1;
                }
                else
                {
                    datarow = datarow2;
                }
            }

            return datarow;
        }

        /// <summary>
        /// Spreads the visible group boxes evenly. With the designer size, (912 - 23) / 3 gives 296
        /// pixels each, placed at 5, 307 and 609 with 6-pixel gaps. A hidden box takes the previous
        /// box's Left, so the next visible box moves into its place: with the status box hidden,
        /// each box gets (912 - 23) / 2 = 444, origin at 5 and destination at 455.
        /// </summary>
        private void DocsVentaBrowserExtension_Resize(object sender, EventArgs e)
        {
            int numberControlsVisibles = this.Controls.OfType<ewRecuadro>().Where((ewRecuadro control) => control.Visible).Count();

            // With no visible boxes nothing changes, which also avoids dividing by zero.
            if (numberControlsVisibles > 0)
            {
                int widthRecuadro = (this.Width - 23) / numberControlsVisibles;

                ewRecuadroEstado.Width = widthRecuadro;
                ewRecuadroDocOrigen.Width = widthRecuadro;
                ewRecuadroDocDestino.Width = widthRecuadro;

                if (ewRecuadroEstado.Visible)
                {
                    ewRecuadroDocOrigen.Left = ewRecuadroEstado.Left + widthRecuadro + 6;
                }
                else
                {
                    ewRecuadroDocOrigen.Left = ewRecuadroEstado.Left;
                }

                if (ewRecuadroDocOrigen.Visible)
                {
                    ewRecuadroDocDestino.Left = ewRecuadroDocOrigen.Left + widthRecuadro + 6;
                }
                else
                {
                    ewRecuadroDocDestino.Left = ewRecuadroDocOrigen.Left;
                }
            }
        }

        /// <summary>
        /// Opens the origin of the row last loaded into datosdocumento, splitting doc_num into the
        /// untrimmed 10-character number and the 2-character series.
        /// </summary>
        private void ewbuttonVerDocumentoOrigen_Click(object sender, EventArgs e)
        {
            string DocOrigen = "";

            if (datosdocumento != null && datosdocumento.Rows.Count > 0)
            {
                short iintTipoDocOrigen = Convert.ToInt16(datosdocumento.Rows[0]["doc"]);
                DocOrigen = datosdocumento.Rows[0]["doc_num"].ToString();

                string wsIdEmpresaSql = EW_GLOBAL._GetVariable("wc_empresa").ToString();

                // Type 0 or a blank doc_num opens nothing and leads to the message below; a type
                // outside 1 to 4 with a number opens nothing and shows no message.
                if (iintTipoDocOrigen > 0 && string.IsNullOrWhiteSpace(DocOrigen) == false)
                {
                    if (iintTipoDocOrigen == 1)
                    {
                        brinoria.docsven.Forms.frmDocVentaPed frmDocVentaPed = new docsven.Forms.frmDocVentaPed();

                        frmDocVentaPed._Documento._Load(wsIdEmpresaSql, DocOrigen.Substring(0, 10), DocOrigen.Substring(10, 2));

                        frmDocVentaPed._Show();
                    }

                    if (iintTipoDocOrigen == 2)
                    {
                        brinoria.docsven.Forms.frmDocVentaDeposito frmDocVentaDeposito = new docsven.Forms.frmDocVentaDeposito();

                        frmDocVentaDeposito._Documento._Load(wsIdEmpresaSql, DocOrigen.Substring(0, 10), DocOrigen.Substring(10, 2));

                        frmDocVentaDeposito._Show();
                    }

                    if (iintTipoDocOrigen == 3)
                    {
                        brinoria.docsven.Forms.frmDocVentaPresupuesto frmDocVentaPresupuesto = new docsven.Forms.frmDocVentaPresupuesto();

                        frmDocVentaPresupuesto._Documento._Load(wsIdEmpresaSql, DocOrigen.Substring(0, 10), DocOrigen.Substring(10, 2));

                        frmDocVentaPresupuesto._Show();
                    }

                    if (iintTipoDocOrigen == 4)
                    {
                        // The TPV form opens when wl_sage50 is on and wc_cajatpv is not blank;
                        // otherwise the albarán form opens, which must be assignable to
                        // frmDocVentaTpv for this to compile.
                        brinoria.perfiles.Forms.frmDocVentaTpv frm = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString())
                            ? new brinoria.perfiles.Forms.frmDocVentaTpv(true)
                            : new brinoria.docsven.Forms.frmDocVentaAlbaran();

                        frm._Documento._Load(wsIdEmpresaSql, DocOrigen.Substring(0, 10), DocOrigen.Substring(10, 2));

                        frm._Show();
                    }
                }
            }

            // The cast needs the control to sit on a FormBase.
            if (string.IsNullOrWhiteSpace(DocOrigen))
            {
                ((brinoria.formul.FormBase)this.FindForm())._MessageBox("El registro seleccionado no tiene documento origen.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Opens the destination row kept from the last row change, passing numero and letra
        /// exactly as the row holds them.
        /// </summary>
        private void ewbuttonVerDocumentoDestino_Click(object sender, EventArgs e)
        {
            string DocDestino = "";

            if (datarowDocDestino != null)
            {
                short iin16Typedoc = Convert.ToInt16(datarowDocDestino["tipodocdestino"]);
                DocDestino = datarowDocDestino["numero"].ToString();
                string DocDestinoLetra = datarowDocDestino["letra"].ToString();

                string wsIdEmpresaSql = EW_GLOBAL._GetVariable("wc_empresa").ToString();

                if (iin16Typedoc > 0 && string.IsNullOrWhiteSpace(DocDestino) == false)
                {
                    // Destination type 1 uses the same form choice as origin type 4, because both
                    // are c_albven documents.
                    if (iin16Typedoc == 1)
                    {
                        brinoria.perfiles.Forms.frmDocVentaTpv frm = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv")).ToString())
                            ? new brinoria.perfiles.Forms.frmDocVentaTpv(true)
                            : new brinoria.docsven.Forms.frmDocVentaAlbaran();

                        frm._Documento._Load(wsIdEmpresaSql, DocDestino, DocDestinoLetra);

                        frm._Show();
                    }

                    if (iin16Typedoc == 2)
                    {
                        docsven.Forms.frmDocVentaPed frmDocVentaPed = new docsven.Forms.frmDocVentaPed();

                        frmDocVentaPed._Documento._Load(wsIdEmpresaSql, DocDestino, DocDestinoLetra);

                        frmDocVentaPed._Show();
                    }

                    if (iin16Typedoc == 3)
                    {
                        docsven.Forms.frmDocVentaDeposito frmDocVentaDeposito = new docsven.Forms.frmDocVentaDeposito();

                        frmDocVentaDeposito._Documento._Load(wsIdEmpresaSql, DocDestino, DocDestinoLetra);

                        frmDocVentaDeposito._Show();
                    }

                    if (iin16Typedoc == 4)
                    {
                        var frm = new docsven.Forms.frmDocVentaPresupuesto();

                        frm._Documento._Load(wsIdEmpresaSql, DocDestino, DocDestinoLetra);

                        frm._Show();
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(DocDestino))
            {
                ((brinoria.formul.FormBase)this.FindForm())._MessageBox("El registro seleccionado no tiene documento destino.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

        }

        #region InitializeComponent

        /// <summary>
        /// Designer disposal of the components container before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three 221-pixel group boxes at x 5, 232 and 459 for status, origin and latest
        /// destination. The constructor's VaciarControles clears the placeholder texts set here,
        /// and the Resize handler later replaces these widths and positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewbuttonVerDocumentoDestino = new brinoria.objetos.ewbutton();
            this.ewRecuadroDocDestino = new brinoria.objetos.ewRecuadro();
            this.ewlabelNumDocDestino = new brinoria.objetos.ewlabel();
            this.lblNumeroDocDestino = new brinoria.objetos.ewlabel();
            this.ewlabelTipoDocDestino = new brinoria.objetos.ewlabel();
            this.ewlabelNumDocOrigen = new brinoria.objetos.ewlabel();
            this.lblNumeroDocOrigen = new brinoria.objetos.ewlabel();
            this.ewlabelTipoDocOrigen = new brinoria.objetos.ewlabel();
            this.ewRecuadroDocOrigen = new brinoria.objetos.ewRecuadro();
            this.ewbuttonVerDocumentoOrigen = new brinoria.objetos.ewbutton();
            this.ewlabelEstadoTraspaso = new brinoria.objetos.ewlabel();
            this.ewRecuadroEstado = new brinoria.objetos.ewRecuadro();
            this.ewlabelImportePendiente = new brinoria.objetos.ewlabel();
            this.lblImprtePendiente = new brinoria.objetos.ewlabel();
            this.ewRecuadroDocDestino.SuspendLayout();
            this.ewRecuadroDocOrigen.SuspendLayout();
            this.ewRecuadroEstado.SuspendLayout();
            this.SuspendLayout();
            this.ewbuttonVerDocumentoDestino._Tooltip = "";
            this.ewbuttonVerDocumentoDestino.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonVerDocumentoDestino.Location = new System.Drawing.Point(9, 64);
            this.ewbuttonVerDocumentoDestino.Name = "ewbuttonVerDocumentoDestino";
            this.ewbuttonVerDocumentoDestino.Size = new System.Drawing.Size(108, 26);
            this.ewbuttonVerDocumentoDestino.TabIndex = 4;
            this.ewbuttonVerDocumentoDestino.Text = "Ver documento";
            this.ewbuttonVerDocumentoDestino.UseVisualStyleBackColor = true;
            this.ewbuttonVerDocumentoDestino.Click += new System.EventHandler(this.ewbuttonVerDocumentoDestino_Click);
            this.ewRecuadroDocDestino.Controls.Add(this.ewlabelNumDocDestino);
            this.ewRecuadroDocDestino.Controls.Add(this.lblNumeroDocDestino);
            this.ewRecuadroDocDestino.Controls.Add(this.ewlabelTipoDocDestino);
            this.ewRecuadroDocDestino.Controls.Add(this.ewbuttonVerDocumentoDestino);
            this.ewRecuadroDocDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroDocDestino.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroDocDestino.Location = new System.Drawing.Point(459, 3);
            this.ewRecuadroDocDestino.Name = "ewRecuadroDocDestino";
            this.ewRecuadroDocDestino.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroDocDestino.TabIndex = 7;
            this.ewRecuadroDocDestino.TabStop = false;
            this.ewRecuadroDocDestino.Text = "Último documento destino";
            this.ewlabelNumDocDestino.AutoSize = true;
            this.ewlabelNumDocDestino.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelNumDocDestino.Location = new System.Drawing.Point(85, 41);
            this.ewlabelNumDocDestino.Name = "ewlabelNumDocDestino";
            this.ewlabelNumDocDestino.Size = new System.Drawing.Size(91, 15);
            this.ewlabelNumDocDestino.TabIndex = 7;
            this.ewlabelNumDocDestino.Text = "NumDocOrigen";
            this.lblNumeroDocDestino.AutoSize = true;
            this.lblNumeroDocDestino.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblNumeroDocDestino.Location = new System.Drawing.Point(6, 41);
            this.lblNumeroDocDestino.Name = "lblNumeroDocDestino";
            this.lblNumeroDocDestino.Size = new System.Drawing.Size(73, 15);
            this.lblNumeroDocDestino.TabIndex = 6;
            this.lblNumeroDocDestino.Text = "Documento:";
            this.ewlabelTipoDocDestino.AutoSize = true;
            this.ewlabelTipoDocDestino.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelTipoDocDestino.Location = new System.Drawing.Point(6, 20);
            this.ewlabelTipoDocDestino.Name = "ewlabelTipoDocDestino";
            this.ewlabelTipoDocDestino.Size = new System.Drawing.Size(68, 15);
            this.ewlabelTipoDocDestino.TabIndex = 5;
            this.ewlabelTipoDocDestino.Text = "DocDestino";
            this.ewlabelNumDocOrigen.AutoSize = true;
            this.ewlabelNumDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelNumDocOrigen.Location = new System.Drawing.Point(85, 41);
            this.ewlabelNumDocOrigen.Name = "ewlabelNumDocOrigen";
            this.ewlabelNumDocOrigen.Size = new System.Drawing.Size(91, 15);
            this.ewlabelNumDocOrigen.TabIndex = 2;
            this.ewlabelNumDocOrigen.Text = "NumDocOrigen";
            this.lblNumeroDocOrigen.AutoSize = true;
            this.lblNumeroDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblNumeroDocOrigen.Location = new System.Drawing.Point(6, 41);
            this.lblNumeroDocOrigen.Name = "lblNumeroDocOrigen";
            this.lblNumeroDocOrigen.Size = new System.Drawing.Size(73, 15);
            this.lblNumeroDocOrigen.TabIndex = 1;
            this.lblNumeroDocOrigen.Text = "Documento:";
            this.ewlabelTipoDocOrigen.AutoSize = true;
            this.ewlabelTipoDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelTipoDocOrigen.Location = new System.Drawing.Point(6, 20);
            this.ewlabelTipoDocOrigen.Name = "ewlabelTipoDocOrigen";
            this.ewlabelTipoDocOrigen.Size = new System.Drawing.Size(64, 15);
            this.ewlabelTipoDocOrigen.TabIndex = 0;
            this.ewlabelTipoDocOrigen.Text = "DocOrigen";
            this.ewRecuadroDocOrigen.Controls.Add(this.ewbuttonVerDocumentoOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelNumDocOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.lblNumeroDocOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelTipoDocOrigen);
            this.ewRecuadroDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroDocOrigen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroDocOrigen.Location = new System.Drawing.Point(232, 3);
            this.ewRecuadroDocOrigen.Name = "ewRecuadroDocOrigen";
            this.ewRecuadroDocOrigen.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroDocOrigen.TabIndex = 6;
            this.ewRecuadroDocOrigen.TabStop = false;
            this.ewRecuadroDocOrigen.Text = "Documento origen";
            this.ewbuttonVerDocumentoOrigen._Tooltip = "";
            this.ewbuttonVerDocumentoOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonVerDocumentoOrigen.Location = new System.Drawing.Point(9, 64);
            this.ewbuttonVerDocumentoOrigen.Name = "ewbuttonVerDocumentoOrigen";
            this.ewbuttonVerDocumentoOrigen.Size = new System.Drawing.Size(108, 26);
            this.ewbuttonVerDocumentoOrigen.TabIndex = 3;
            this.ewbuttonVerDocumentoOrigen.Text = "Ver documento";
            this.ewbuttonVerDocumentoOrigen.UseVisualStyleBackColor = true;
            this.ewbuttonVerDocumentoOrigen.Click += new System.EventHandler(this.ewbuttonVerDocumentoOrigen_Click);
            this.ewlabelEstadoTraspaso._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelEstadoTraspaso.AutoSize = true;
            this.ewlabelEstadoTraspaso.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelEstadoTraspaso.Location = new System.Drawing.Point(6, 20);
            this.ewlabelEstadoTraspaso.Name = "ewlabelEstadoTraspaso";
            this.ewlabelEstadoTraspaso.Size = new System.Drawing.Size(89, 15);
            this.ewlabelEstadoTraspaso.TabIndex = 3;
            this.ewlabelEstadoTraspaso.Text = "EstadoTraspaso";
            this.ewRecuadroEstado.Controls.Add(this.ewlabelImportePendiente);
            this.ewRecuadroEstado.Controls.Add(this.lblImprtePendiente);
            this.ewRecuadroEstado.Controls.Add(this.ewlabelEstadoTraspaso);
            this.ewRecuadroEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroEstado.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroEstado.Location = new System.Drawing.Point(5, 3);
            this.ewRecuadroEstado.Name = "ewRecuadroEstado";
            this.ewRecuadroEstado.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroEstado.TabIndex = 4;
            this.ewRecuadroEstado.TabStop = false;
            this.ewRecuadroEstado.Text = "Estado traspaso";
            this.ewlabelImportePendiente.AutoSize = true;
            this.ewlabelImportePendiente.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelImportePendiente.Location = new System.Drawing.Point(120, 41);
            this.ewlabelImportePendiente.Name = "ewlabelImportePendiente";
            this.ewlabelImportePendiente.Size = new System.Drawing.Size(84, 15);
            this.ewlabelImportePendiente.TabIndex = 5;
            this.ewlabelImportePendiente.Text = "ImpPendiente:";
            this.lblImprtePendiente.AutoSize = true;
            this.lblImprtePendiente.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblImprtePendiente.Location = new System.Drawing.Point(6, 41);
            this.lblImprtePendiente.Name = "lblImprtePendiente";
            this.lblImprtePendiente.Size = new System.Drawing.Size(108, 15);
            this.lblImprtePendiente.TabIndex = 4;
            this.lblImprtePendiente.Text = "Importe pendiente:";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.Controls.Add(this.ewRecuadroDocDestino);
            this.Controls.Add(this.ewRecuadroDocOrigen);
            this.Controls.Add(this.ewRecuadroEstado);
            this.Name = "DocsVentaBrowserExtension";
            this.Size = new System.Drawing.Size(912, 103);
            this.Resize += new System.EventHandler(this.DocsVentaBrowserExtension_Resize);
            this.ewRecuadroDocDestino.ResumeLayout(false);
            this.ewRecuadroDocDestino.PerformLayout();
            this.ewRecuadroDocOrigen.ResumeLayout(false);
            this.ewRecuadroDocOrigen.PerformLayout();
            this.ewRecuadroEstado.ResumeLayout(false);
            this.ewRecuadroEstado.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
