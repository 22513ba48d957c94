/*
 * Edits and resets per-printer copies of TPV print layouts. _Report picks the layout, _Codigo
 * picks the printer, and _EditarNET chooses between VFP .FRX/.FRT files under
 * MODULOS\TPV\REPORTS\DOCS_TPV and .report files under reports\brinoria.reports\impresoras, both
 * below the wc_IniServidor folder. Editing first makes sure the printer's copy exists, copying it
 * from the template when missing, then opens the matching editor. Resetting overwrites the
 * printer's copy with the template. Every path reads _Report and _Codigo at click time, so both
 * must be set before the buttons are used.
 */
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.reports;
using brinoria.tpv.Clases;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static brinoria.global.EW_GLOBAL;

namespace brinoria.tpv.UserControls
{
    public partial class btReportTPV : UserControl
    {

        /// <summary>
        /// Member names double as file names: VFP uses the name as written plus the printer code,
        /// and .NET uses it uppercased, except Comprobante, which maps to COMP_EMV.
        /// </summary>
        public enum eReport
        {
            SinDefinir,
            Ticket,
            Vale,
            iRetiros,
            Entrega,
            iPagoVar,
            Cobro,
            Cocina,
            Comprobante,
            TicketPV,
            iReposi,
            CobroFactu,
            PagoFactu
        }

        private string _cCodigo = string.Empty;
        /// <summary>
        /// Captions are indexed by eReport ordinal, so their order must match the enum's 13
        /// members. The '&amp;' marks the access key and is stripped when the caption is quoted in
        /// the reset prompt.
        /// </summary>
        private string[] _aNombresReport = new string[13] { "Sin definir", "&Ticket", "&Vale", "&Retiro", "Ent&rega", "&Pago vario", "C&obro vario", "Coc&ina", "&Comprobante", "Pedido venta", "Repo&sición", "Cobro factura", "Pago factura" };


        bool _lEditarNET = false;
        private eReport _eReport;

        public btReportTPV()
        {
            InitializeComponent();

            btRestablecer.Text = "";
            btRestablecer.Image = brinoria.images.Properties.Resources.mant_undo_16;
            btRestablecer.ImageAlign = ContentAlignment.MiddleCenter;
            btRestablecer.TextAlign = ContentAlignment.MiddleRight;
            btRestablecer.TextImageRelation = TextImageRelation.ImageBeforeText;
            btRestablecer.Padding = new Padding(4, 0, 4, 0);
            btRestablecer.DialogResult = DialogResult.None;

            btModificar.Text = "";
            btModificar.Image = brinoria.images.Properties.Resources.mant_edit_16;
            btModificar.ImageAlign = ContentAlignment.MiddleLeft;
            btModificar.TextAlign = ContentAlignment.MiddleLeft;
            btModificar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btModificar.Padding = new Padding(4, 0, 4, 0);
            btModificar.DialogResult = DialogResult.None;
            btModificar.Click += new EventHandler(Evento_btModificar_Click);
            // This confirming reset handler is added after the designer's btRestablecer_Click, so
            // both run on a click, with this one second.
            btRestablecer.Click += new EventHandler(Evento_btRestablecer_Click);

        }

        private void Evento_btRestablecer_Click(object sender, EventArgs e)
        {


            // Only an explicit No cancels, and no printer or report check runs in this handler.
            if (((FormBase)FindForm())._MessageBox("¿Desea restablecer el informe de " + btModificar.Text.Replace("&", "") + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
                return;

            if (_EditarNET)
                _RestablecerNet();
            else
                _RestablecerVFP();

        }

        private void _RestablecerNet()
        {

            _CopiarFicherosPlantillaNet();

        }

        /// <summary>
        /// Returns true when the folder already exists or was created. Any failure is shown to the
        /// user and yields false, which makes the caller skip the copy.
        /// </summary>
        private bool _CrearDirectoriNet(string tcPath)
        {
            try
            {
                if (!System.IO.Directory.Exists(tcPath))
                {
                    System.IO.Directory.CreateDirectory(tcPath);
                }

                return true;

            }
            catch
            {
                Mostrar_error(string.Format("No se puede crear el directorio {0}", tcPath));
                return false;
            }
        }

        private void _RestablecerVFP()
        {

            string Ruta = string.Empty;
            // The path ends in a backslash because CopiarFicherosPlantillaVFP appends file names
            // by plain concatenation.
            Ruta = System.IO.Path.Combine(Convert.ToString(_GetVariable("wc_IniServidor")).TrimEnd(), @"MODULOS\TPV\REPORTS\DOCS_TPV\");
            CopiarFicherosPlantillaVFP(Ruta);
        }

        /// <summary>
        /// Selects the .NET report path instead of the VFP one for both editing and resetting.
        /// </summary>
        [DefaultValue(false)]
        [Description("Utilizará el report de Sage Reports")]
        public bool _EditarNET
        {
            get
            {
                return _lEditarNET;
            }

            set
            {
                if (_lEditarNET != value)
                {
                    _lEditarNET = value;
                }
            }
        }

        public eReport _Report
        {
            get { return _eReport; }
            set
            {
                _eReport = value;
                // The caption comes from _aNombresReport, and a value outside the 13 defined
                // members throws IndexOutOfRangeException.
                btModificar.Text = _aNombresReport[(int)_eReport];
            }
        }

        public string _Codigo
        {
            get
            {
                return _cCodigo;
            }
            set
            {
                _cCodigo = value;
            }
        }



        private void Evento_btModificar_Click(object sender, EventArgs e)
        {
            // An editor opens only when a printer code and a report type are both set.
            if (ComprovacionesPrevias())
            {
                if (_EditarNET)
                {
                    _ModificarNet();
                }
                else
                {
                    _ModificatVFP();
                }

            }
        }

        private void _ModificatVFP()
        {

            string lcRuta = string.Empty;
            string lcReport = string.Empty;
            bool llReportExiste = false;

            lcRuta = System.IO.Path.Combine(System.Convert.ToString(_GetVariable("wc_IniServidor")).TrimEnd(), @"MODULOS\TPV\REPORTS\DOCS_TPV\");
            // For example, _Report Vale with _Codigo " 01 " gives Vale01.FRX.
            lcReport = _Report.ToString() + _Codigo.Trim() + ".FRX";
            llReportExiste = System.IO.File.Exists(lcRuta + lcReport);

            // A missing copy is created from the template and its existence checked again, so a
            // missing template ends the edit here after its error message.
            if (!llReportExiste)
            {
                CopiarFicherosPlantillaVFP(lcRuta);
                llReportExiste = System.IO.File.Exists(lcRuta + lcReport);
            }

            if (llReportExiste)
            {
                object[] aoPar = new object[1];
                aoPar[0] = lcRuta + lcReport;
                // The VFP function receives the full path of the printer's own copy, never the
                // template.
                NETVFP._Ejecutar_Funcion_VFP("Modificar_Report_Net", aoPar);
            }
        }

        private void _ModificarNet()
        {

            // For example, the server folder plus
            // reports\brinoria.reports\impresoras\personalizados\01, the same folder
            // _CopiarFicherosPlantillaNet writes to.
            string cPath = System.IO.Path.Combine(Convert.ToString(_GetVariable("wc_IniServidor")).TrimEnd(), @"reports\brinoria.reports\impresoras\personalizados", _Codigo.Trim());
            string cReport = _GetReport();

            if (!System.IO.File.Exists(System.IO.Path.Combine(cPath, cReport)))
            {
                _CopiarFicherosPlantillaNet();
            }

            if (System.IO.File.Exists(System.IO.Path.Combine(cPath, cReport)))
            {

                // Ticket layouts open through the ticket print document, built around an empty TPV
                // sales document of type Ticket with address, on-account and VAT printing turned
                // on.
                if (_Report == eReport.Ticket)
                {
                    CobrosCaja loDoc = new CobrosCaja();
                    loDoc._Documento = new obveVanTPV();
                    loDoc._Tipo = MovCaja.TipoCobro.CobrosCaja;
                    loDoc._Documento._Cabecera._Tipo_Doc = Convert.ToInt32(eTipoDocumento.Ticket);

                    DocPrintVentaTicket loDocument = new DocPrintVentaTicket(loDoc);
                    loDocument._ImprimirDireccionEnvio = true;
                    loDocument._ImprimirEntregaCuentaTickets = true;
                    loDocument._ImprimirIVA = true;
                    loDocument._CodigoImpresora = _Codigo.Trim();
                    loDocument._OpenEditor();
                }
                else
                {
                    // Other layouts open as a plain ReportTPV whose path object is pointed at this
                    // printer's code.
                    ReportTPV loDocument = new ReportTPV(_GetReport(), cReport);
                    ((ReportImpresoraPath)loDocument._Path)._CodigoImpresora = _Codigo.Trim();
                    loDocument._OpenEditor();
                }

            }
        }

        /// <summary>
        /// For example, Vale gives "VALE.report" and Comprobante gives "COMP_EMV.report".
        /// </summary>
        private string _GetReport()
        {
            string cReport;


            if (_Report == eReport.Comprobante)
            {
                cReport = "COMP_EMV";
            }
            else
            {
                cReport = _Report.ToString().ToUpper();
            }

            return string.Format("{0}.report", cReport);
        }

        /// <summary>
        /// The hosting form must derive from FormBase, because the cast throws otherwise.
        /// </summary>
        private void Mostrar_error(string tcMensaje)
        {
            ((FormBase)FindForm())._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
        }

        /// <summary>
        /// tcRuta must end with a separator, since file names are appended to it directly. The .FRX
        /// and .FRT files are copied independently, each overwriting the printer's copy, and each
        /// missing template gets its own message. Any I/O exception is shown instead of thrown.
        /// </summary>
        private void CopiarFicherosPlantillaVFP(string tcRuta)
        {

            try
            {
                if (System.IO.File.Exists((tcRuta + _Report.ToString() + ".FRX")))
                {
                    System.IO.File.Copy(tcRuta + _Report.ToString() + ".FRX", tcRuta + _Report.ToString() + _Codigo.Trim() + ".FRX", true);
                }
                else
                {
                    Mostrar_error("No se ha encontrado el fichero plantilla " + _Report.ToString() + ".FRX en " + tcRuta);
                }
                if (System.IO.File.Exists((tcRuta + _Report.ToString() + ".FRT")))
                {
                    System.IO.File.Copy(tcRuta + _Report.ToString() + ".FRT", tcRuta + _Report.ToString() + _Codigo.Trim() + ".FRT", true);
                }
                else
                {
                    Mostrar_error("No se ha encontrado el fichero plantilla " + _Report.ToString() + ".FRT en " + tcRuta);
                }

            }
            catch (Exception ex)
            {
                Mostrar_error(ex.Message);
            }
        }

        private void _CopiarFicherosPlantillaNet()
        {
            try
            {

                string cPathProyecto = System.IO.Path.Combine(Convert.ToString(_GetVariable("wc_IniServidor")).TrimEnd(), @"reports\brinoria.reports\impresoras\personalizados\", _Codigo.Trim());
                // The template is the file of the same name in impresoras\base, e.g.
                // TICKET.report.
                string cPathPlantilla = System.IO.Path.Combine(Convert.ToString(_GetVariable("wc_IniServidor")).TrimEnd(), @"reports\brinoria.reports\impresoras\base");

                string cReport = _GetReport();

                string cFicheroDestino = System.IO.Path.Combine(cPathProyecto, cReport);

                if (_CrearDirectoriNet(cPathProyecto))
                {
                    if (System.IO.File.Exists(System.IO.Path.Combine(cPathPlantilla, cReport)))
                    {
                        System.IO.File.Copy(System.IO.Path.Combine(cPathPlantilla, cReport), cFicheroDestino, true);
                        //COMPROVAR QUE NO TINGUI EL READONLY ACTIVAT
                        var attributes = System.IO.File.GetAttributes(cFicheroDestino);
                        // Only the ReadOnly bit is cleared and other attributes are kept, so the
                        // printer's copy is writable even when the template is read-only.
                        if ((attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                        {
                            System.IO.File.SetAttributes(cFicheroDestino, attributes & ~System.IO.FileAttributes.ReadOnly);
                        }
                    }
                    else
                    {
                        Mostrar_error(string.Format("No se ha encontrado el fichero plantilla {0} en {1} ", cReport, cPathPlantilla));
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are shown rather than thrown, and _ModificarNet re-checks the file
                // afterwards.
                Mostrar_error(ex.Message);
            }
        }

        /// <summary>
        /// Both conditions are checked without stopping at the first, so an unset printer and an
        /// undefined report show two messages in a row.
        /// </summary>
        private bool ComprovacionesPrevias()
        {
            bool llOk = true;

            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                Mostrar_error("No se ha seleccionado ninguna impresora.");
                llOk = false;
            }

            if (_Report == eReport.SinDefinir)
            {
                Mostrar_error("Report destino sin definir.");
                llOk = false;
            }

            return llOk;
        }

        /// <summary>
        /// Wired in the designer, so it runs before Evento_btRestablecer_Click on the same click.
        /// It validates printer and report, then resets with no prompt.
        /// </summary>
        private void btRestablecer_Click(object sender, EventArgs e)
        {
            if (ComprovacionesPrevias())
            {
                if (_EditarNET)
                {
                    _RestablecerNet();
                }
                else
                {
                    _RestablecerVFP();
                }
            }

        }
    }
}
