// Written from its callers (DocPrintPrevisionCobro, PrevisionCobro._GetRecibo, ReciboLetraCnv,
// OpcionesImpresionRecibos, frmReciboEspecial, Cliente's advance-payment print and btReciboEspecial):
// the customer receipt as a printable document, with the values the receipt report shows.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;

namespace brinoria.cliente
{
    /// <summary>
    /// Normal receipt. Its report is the company's receipt report, or "RECIBO" when the company
    /// has none; the subclasses change the report, the name and the print helper.
    /// </summary>
    public class Recibo : IDocumentoImprimible
    {
        protected IDocPrint _oDocPrint;
        private string _cNombre;

        public string _Empresa { get; set; } = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        public string _Recibo { get; set; } = "";
        public string _Cliente { get; set; } = "";
        public string _ClienteERP { get; set; } = "";
        public string _Proveedor { get; set; } = "";
        public string _Divisa { get; set; } = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        public decimal _Importe { get; set; }
        public DateTime _Fecha_Expedicion { get; set; } = DateTime.Today;
        public DateTime _Fecha_Vencimiento { get; set; } = DateTime.Today;
        public int _Tipo_Vencimiento { get; set; }
        public string _Concepto { get; set; } = "";
        public string _Lugar { get; set; } = "";
        public string _DatosCliente { get; set; } = "";
        public string _DatosLibres { get; set; } = "";
        public int _Banco_Persona_Entidad { get; set; }
        public string _Banco_Persona { get; set; } = "";
        public string _Banco_Entidad { get; set; } = "";
        public string _Banco_Domicilio { get; set; } = "";
        public string _Banco_Poblacion { get; set; } = "";
        public string _Banco_Cuenta { get; set; } = "";
        public string _Printer { get; set; } = "";

        /// <summary>The amount in words in the receipt's currency, without the "#" markers.</summary>
        public string _Importe_Letras
        {
            get { return FUNCTIONS._Importe_To_Letras(this._Importe.ToString(), string.IsNullOrWhiteSpace(this._Divisa) ? EW_GLOBAL._Moneda._Codigo : this._Divisa).Replace("#", ""); }
        }

        /// <summary>"RECIBO" plus the receipt number unless a name was given.</summary>
        public virtual string _Nombre
        {
            get { return this._cNombre ?? this._TrataNombre("RECIBO", "RECIBO" + this._Recibo); }
            set { this._cNombre = this._TrataNombre(this._cNombre, value); }
        }

        public virtual string _ReportBase
        {
            get { return "RECIBO"; }
            set { }
        }

        public virtual string _ReportTitlePreview
        {
            get { return "Recibo"; }
            set { }
        }

        public string _Fecha
        {
            get { return this._Fecha_Expedicion.ToShortDateString(); }
        }

        public virtual IDocPrint _DocPrint
        {
            get
            {
                if (this._oDocPrint == null)
                    this._oDocPrint = this._PrepararDocPrint(new DocPrintRecibo(this));
                return this._oDocPrint;
            }
            set { this._oDocPrint = value; }
        }

        /// <summary>
        /// The name is used as a file name: characters a file name can't hold become "_"; an empty
        /// value keeps the current name.
        /// </summary>
        protected string _TrataNombre(string tcNombreActual, string tcValor)
        {
            if (string.IsNullOrWhiteSpace(tcValor))
                return tcNombreActual;
            foreach (char lc in Path.GetInvalidFileNameChars())
                tcValor = tcValor.Replace(lc, '_');
            return tcValor.Trim();
        }

        /// <summary>Copies from the "recibos" billing setting, printer from _Printer when given.</summary>
        protected IDocPrint _PrepararDocPrint(DocPrintRecibo toDocPrint)
        {
            toDocPrint._Numero_Copias = Convert.ToInt32(EW_GLOBAL._diccionarioCfgFact.GetValue("recibos"));
            if (!string.IsNullOrWhiteSpace(this._Printer))
                toDocPrint._Printer = this._Printer;
            return toDocPrint;
        }

        public bool _Print()
        {
            return this._DocPrint._Print();
        }

        /// <summary>Clears the receipt for a new one, keeping company, currency and printer.</summary>
        public void _Nuevo()
        {
            this._Recibo = this._Cliente = this._ClienteERP = this._Proveedor = this._Concepto = "";
            this._Lugar = this._DatosCliente = this._DatosLibres = this._Banco_Persona = "";
            this._Banco_Entidad = this._Banco_Domicilio = this._Banco_Poblacion = this._Banco_Cuenta = "";
            this._Importe = 0;
            this._Tipo_Vencimiento = this._Banco_Persona_Entidad = 0;
            this._Fecha_Expedicion = this._Fecha_Vencimiento = DateTime.Today;
            this._cNombre = null;
            this._oDocPrint = null;
        }

        /// <summary>
        /// Print options dialog; on OK its choices go to the print helper and true is returned.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            DocPrint loDocPrint = (DocPrint)this._DocPrint;

            var loPrinter = new frmReportAction();
            loPrinter._UserControlAdicional = loDocPrint._UserControlAdicional;
            loPrinter._ReportBase = this._ReportBase;
            loPrinter._Nombre = this._Nombre;
            loPrinter._PrinterCopies = Convert.ToInt16(loDocPrint._Numero_Copias);
            loPrinter._MostrarExportacionCSV = false;
            loPrinter._MostrarOpcionColores = false;
            loPrinter._Printer = loDocPrint._Printer;
            loPrinter._ShowEditMode = false;
            loPrinter._ImpresionNormalMultiple = loDocPrint._ImpresionNormalMultiple;
            loPrinter._ShowDialog();

            if (loPrinter.DialogResult != DialogResult.OK)
                return false;

            loDocPrint._Vista_Preliminar = loPrinter._VistaPreliminar;
            loDocPrint._Ruta_Fichero = loPrinter._FilePath;
            loDocPrint._Numero_Copias = loPrinter._PrinterCopies;
            loDocPrint._Printer = loPrinter._Printer;
            loDocPrint._Exportar = loPrinter._Exportar;
            loDocPrint._EditMode = loPrinter._EditMode;
            loDocPrint._FieldRandomBackColor = loPrinter._FieldRandomBackColor;
            loDocPrint._Formato_exportacion = loPrinter._FormatoExportacion;
            return true;
        }

        /// <summary>
        /// The company's values, then the receipt's under "wc_" keys; the amount and the dates as
        /// text, as the promissory note gives them (the print takes filters, text, numbers and
        /// flags only).
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> loDic = new Empresa(this._Empresa)._Obtener_Filtros_SageReports(tdicParametros);
            ewMascara loMascTotal = new ewMascara(KeyDiccionarioMascara.wc_grantotal);
            foreach (KeyValuePair<string, object> loValor in this._Valores())
                loDic["wc_" + loValor.Key] = loValor.Value is decimal ? loMascTotal.StringFormatNet((decimal)loValor.Value) :
                                             loValor.Value is DateTime ? ((DateTime)loValor.Value).ToShortDateString() : loValor.Value;
            return loDic;
        }

        /// <summary>One row named RECIBO holding the receipt's values.</summary>
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable loDt = new DataTable("RECIBO");
            Dictionary<string, object> loValores = this._Valores();
            foreach (KeyValuePair<string, object> loValor in loValores)
                loDt.Columns.Add(loValor.Key, loValor.Value.GetType());
            DataRow loRw = loDt.NewRow();
            foreach (KeyValuePair<string, object> loValor in loValores)
                loRw[loValor.Key] = loValor.Value;
            loDt.Rows.Add(loRw);
            return loDt;
        }

        protected virtual Dictionary<string, object> _Valores()
        {
            return new Dictionary<string, object>
            {
                { "Recibo", this._Recibo },
                { "Cliente", this._Cliente },
                { "ClienteERP", this._ClienteERP },
                { "Proveedor", this._Proveedor },
                { "Divisa", this._Divisa },
                { "Importe", this._Importe },
                { "ImporteLetras", this._Importe_Letras },
                { "FechaExpedicion", this._Fecha_Expedicion },
                { "FechaVencimiento", this._Fecha_Vencimiento },
                { "TipoVencimiento", this._Tipo_Vencimiento },
                { "Concepto", this._Concepto },
                { "Lugar", this._Lugar },
                { "DatosCliente", this._DatosCliente },
                { "DatosLibres", this._DatosLibres },
                { "BancoPersonaEntidad", this._Banco_Persona_Entidad },
                { "BancoPersona", this._Banco_Persona },
                { "BancoEntidad", this._Banco_Entidad },
                { "BancoDomicilio", this._Banco_Domicilio },
                { "BancoPoblacion", this._Banco_Poblacion },
                { "BancoCuenta", this._Banco_Cuenta }
            };
        }
    }

    /// <summary>Receipt of one instalment of an invoice.</summary>
    public class ReciboCuota : Recibo
    {
        public string _Factura { get; set; } = "";

        public override string _ReportBase
        {
            get { return "RECCUOTA"; }
            set { }
        }

        public override IDocPrint _DocPrint
        {
            get
            {
                if (this._oDocPrint == null)
                    this._oDocPrint = this._PrepararDocPrint(new DocPrintReciboCuota(this));
                return this._oDocPrint;
            }
            set { this._oDocPrint = value; }
        }

        protected override Dictionary<string, object> _Valores()
        {
            Dictionary<string, object> loValores = base._Valores();
            loValores["Factura"] = this._Factura;
            return loValores;
        }
    }

    /// <summary>Receipt typed by hand in frmReciboEspecial, for a customer or a supplier.</summary>
    public class ReciboEspecial : Recibo
    {
        public override string _ReportBase
        {
            get { return "REC_ESPE"; }
            set { }
        }

        public override string _ReportTitlePreview
        {
            get { return "Recibo especial"; }
            set { }
        }

        public override IDocPrint _DocPrint
        {
            get
            {
                if (this._oDocPrint == null)
                    this._oDocPrint = this._PrepararDocPrint(new DocPrintReciboEspecial(this));
                return this._oDocPrint;
            }
            set { this._oDocPrint = value; }
        }

        /// <summary>Opens the special receipt form on this receipt, without waiting for it.</summary>
        public void _Show()
        {
            new Forms.frmReciboEspecial(this).Show();
        }
    }
}
