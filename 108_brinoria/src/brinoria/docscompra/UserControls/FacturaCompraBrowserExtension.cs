/*
 * Shows, for the purchase invoice selected in a browser, how much of it is still unpaid and its
 * latest due date, read from the PREVIS table in the COMUNES database. The constructor takes the
 * currency from the global variable wc_moneda when running as an executable, builds the controls,
 * blanks the value labels and adds the three columns the query needs to _RequiredFields. When the
 * current row is one that has not already been shown, _CurrentCellChanged queries the unpaid
 * forecast entries for the invoice's period, company, invoice number and supplier, and writes the
 * amount and date into the labels. With no current row, the labels are blanked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul.UserControls;
using brinoria.functions;
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// Extensión de la ventana de propiedades de la Factura de Compra.
    /// </summary>
    public class FacturaCompraBrowserExtension : BrowserPropiedadesExtendidas
    {
        #region Variables privadas
        private DataRow previousRow = null;
        private DataTable datosfactura;
        private Divisa divisa;
        #endregion

        #region Controles
        private IContainer components = null;
        private ewRecuadro ewRecuadroPagos;
        private ewlabel ewlabelUltimoVencimiento;
        private ewlabel ewlabelPendientePago;
        private ewlabel lblVencimiento;
        private ewlabel lblPendiente;
        #endregion

        #region Constructores
        public FacturaCompraBrowserExtension()
        {
            #region Divisa del documento
            // The currency supplies the decimal mask that _CurrentCellChanged uses to format the
            // pending amount.
            if (EW_GLOBAL._EsEjecutable)
            {
                // definimos la moneda del documento para mascaras de decimales
                divisa = new Divisa(EW_GLOBAL._GetVariable("wc_moneda").ToString());
            }            
            #endregion

            // Must run before VaciarControles, which writes to the labels created here.
            InitializeComponent();
            //Extensión del tipo de datos: INICIO
            VaciarControles();
            // These are the columns _CurrentCellChanged reads from _CurrentRow to build its query.
            _RequiredFields.Add("proveedor");
            _RequiredFields.Add("documento");
            _RequiredFields.Add("fecha_fac");
            //Extensión del tipo de datos: FIN
        }

        #endregion

        #region Funciones
        #region UserControl
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentRow != null)
                {
                    // The query runs only when the current row differs from previousRow.
                    if (previousRow == null || (previousRow != _CurrentRow))
                    {
                        decimal dPendiente = 0;
                        DateTime dtVencimiento = DateTime.Today;
                        String sEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        String mascara_decimalD = divisa._MascaraImporte._Mascara_Net;

                        string idDoc = _CurrentRow["documento"].ToString();
                        string sFacturaProvee = _CurrentRow["documento"].ToString();
                        string sCodigoProvee = _CurrentRow["proveedor"].ToString();
                        DateTime dFecha;
                        // A DBNull or unparsable date throws here, before the labels are cleared,
                        // so the catch logs it and the previous values stay on screen.
                        dFecha = Convert.ToDateTime(_CurrentRow["fecha_fac"]);

                        //wss-75439
                        string sQuery = "Select sum(importe) as importe, max(vencim) as vencim " +
                                        " From " + DB.SQLDatabase("COMUNES", "PREVIS") +
                                        " WHERE periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(dFecha), 0, ' ', false) +
                                        " AND empresa = " + DB.SQLString(sEmpresa, 0, ' ', false) +
                                        " AND factura = " + DB.SQLString(sFacturaProvee, 0, ' ', false) +
                                        " AND proveedor = " + DB.SQLString(sCodigoProvee, 0, ' ', false) +
                                        " AND pagada = 'N' " +
                                        " GROUP BY periodo,empresa,factura,proveedor " +
                                        "";

                        VaciarControles();

                        // The query's period comes from the invoice date via
                        // FUNCTIONS._PeriodoPrevision. Because the query groups by the same four
                        // columns it filters on, it returns at most one row: the sum of unpaid
                        // amounts and the latest due date.
                        datosfactura = new DataTable();
                        // Labels are filled only when the query succeeds and returns a row.
                        if ((DB.SQLExec(sQuery, ref datosfactura)) && (datosfactura != null) && (datosfactura.Rows.Count > 0))
                        {
                            dPendiente = Convert.ToDecimal(datosfactura.Rows[0]["importe"]);
                            dtVencimiento = Convert.ToDateTime(datosfactura.Rows[0]["vencim"]);

                            ewlabelPendientePago.Text = dPendiente.ToString(mascara_decimalD);
                            ewlabelUltimoVencimiento.Text = dtVencimiento.ToString(EW_GLOBAL._CustomFormatDate);

                        }
                        else
                        {
                            // No unpaid entries: shows zero in the currency mask, so the user sees
                            // an amount rather than a blank, and leaves the due date empty.
                            ewlabelPendientePago.Text = (0).ToString(mascara_decimalD);
                            ewlabelUltimoVencimiento.Text = "";
                        }
                    }
                }
                else
                    VaciarControles();
            }
            catch (Exception EX)
            {
                // Errors are logged and not rethrown, so a failed query leaves the labels as they
                // were cleared.
                brinoria.db.DB.Registrar_Error(EX);
            }
        }
        /// <summary>
        /// Blanks both value labels. It runs at construction, when there is no current row, and
        /// before every query.
        /// </summary>
        private void VaciarControles()
        {
            ewlabelPendientePago.Text = "";
            ewlabelUltimoVencimiento.Text = "";
        }
        #endregion
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a "Pagos" box with the caption labels at x=6 and the value labels at x=125. The
        /// design-time texts of the value labels are replaced by VaciarControles.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadroPagos = new ewRecuadro();
            this.ewlabelUltimoVencimiento = new ewlabel();
            this.ewlabelPendientePago = new ewlabel();
            this.lblVencimiento = new ewlabel();
            this.lblPendiente = new ewlabel();
            this.ewRecuadroPagos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadroPagos
            // 
            this.ewRecuadroPagos.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewRecuadroPagos.Controls.Add(this.ewlabelUltimoVencimiento);
            this.ewRecuadroPagos.Controls.Add(this.ewlabelPendientePago);
            this.ewRecuadroPagos.Controls.Add(this.lblVencimiento);
            this.ewRecuadroPagos.Controls.Add(this.lblPendiente);
            this.ewRecuadroPagos.Font = new Font("Segoe UI", 9.5F);
            this.ewRecuadroPagos.ForeColor = SystemColors.ControlText;
            this.ewRecuadroPagos.Location = new Point(5, 4);
            this.ewRecuadroPagos.Name = "ewRecuadroPagos";
            this.ewRecuadroPagos.Size = new Size(668, 71);
            this.ewRecuadroPagos.TabIndex = 1;
            this.ewRecuadroPagos.TabStop = false;
            this.ewRecuadroPagos.Text = "Pagos";
            // 
            // ewlabelUltimoVencimiento
            // 
            this.ewlabelUltimoVencimiento.AutoSize = true;
            this.ewlabelUltimoVencimiento.Font = new Font("Segoe UI", 9F);
            this.ewlabelUltimoVencimiento.Location = new Point(125, 41);
            this.ewlabelUltimoVencimiento.Name = "ewlabelUltimoVencimiento";
            this.ewlabelUltimoVencimiento.Size = new Size(109, 15);
            this.ewlabelUltimoVencimiento.TabIndex = 4;
            this.ewlabelUltimoVencimiento.Text = "UltimoVencimiento";
            // 
            // ewlabelPendientePago
            // 
            this.ewlabelPendientePago.AutoSize = true;
            this.ewlabelPendientePago.Font = new Font("Segoe UI", 9F);
            this.ewlabelPendientePago.Location = new Point(125, 20);
            this.ewlabelPendientePago.Name = "ewlabelPendientePago";
            this.ewlabelPendientePago.Size = new Size(93, 15);
            this.ewlabelPendientePago.TabIndex = 3;
            this.ewlabelPendientePago.Text = "PendientePago";
            // 
            // lblVencimiento
            // 
            this.lblVencimiento.AutoSize = true;
            this.lblVencimiento.Font = new Font("Segoe UI", 9F);
            this.lblVencimiento.Location = new Point(6, 41);
            this.lblVencimiento.Name = "lblVencimiento";
            this.lblVencimiento.Size = new Size(112, 15);
            this.lblVencimiento.TabIndex = 1;
            this.lblVencimiento.Text = "Último vencimento:";
            // 
            // lblPendiente
            // 
            this.lblPendiente.AutoSize = true;
            this.lblPendiente.Font = new Font("Segoe UI", 9F);
            this.lblPendiente.Location = new Point(6, 20);
            this.lblPendiente.Name = "lblPendiente";
            this.lblPendiente.Size = new Size(63, 15);
            this.lblPendiente.TabIndex = 0;
            this.lblPendiente.Text = "Pendiente:";
            // 
            // FacturaCompraBrowserExtension
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewRecuadroPagos);
            this.Name = "FacturaVentaBrowserExtension";
            this.Size = new Size(677, 79);
            this.ewRecuadroPagos.ResumeLayout(false);
            this.ewRecuadroPagos.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
