/*
 * Gives a do-nothing card-terminal implementation that derived terminals override. Every operation
 * reports success without acting, printing is on by default, and the report providers return empty
 * results. A DocPrintTPV over this object is created on first access to _DocPrint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using EW = brinoria.@global.EW_GLOBAL;
using System.Windows.Forms;

namespace brinoria.tpv.Clases
{

    public class DatafonoBase : IDatafono, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        public DatafonoBase()
        {
        }
        /// <summary>
        /// Printing is enabled unless a caller turns it off.
        /// </summary>
        bool _bImprimir = true;
        public bool _Imprimir { get => _bImprimir; set => _bImprimir = value; }

        public string _Mensaje_Error { get; set; }
        /// <summary>
        /// Succeeds without touching the lines.
        /// </summary>
        public virtual bool _ProcesarCobro(List<IMovCajaLinea> tlisMovCajaLineas)
        {
            return true;
        }

        /// <summary>
        /// Leaves the ref strings unchanged and reports success.
        /// </summary>
        public virtual bool _ObtenerDatosCobro(IMovCajaLinea mvlItem, ref string tcFormasCobro, ref string tcImporteCobro, ref string tcDevolucion)
        {
            return true;
        }


        public virtual bool _ImprimirComprobanteOperacionCobro(IMovCajaLinea mvlItem)
        {
            return true;
        }


        /// <summary>
        /// The current date, in the current culture's short date format, rather than a stored date.
        /// </summary>
        public virtual string _Fecha => DateTime.Now.ToShortDateString();

        // Nombre del comprobante
        public virtual string _Nombre => "";

        //Nombre del report base, necesario para Sage Reports
        public virtual string _ReportBase { get => "" ; set { } }
        //Necesario para Sage Reports. Si no existe valor, por defecto aparecerá _Nombre
        public virtual string _ReportTitlePreview { get => _Nombre; set {} }

        private DocPrintTPV _oDocPrintTPV = null;
        /// <summary>
        /// Created lazily; a value that is not a DocPrintTPV is silently ignored.
        /// </summary>
        public virtual IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrintTPV == null)
                    _oDocPrintTPV = new DocPrintTPV(this);
                return _oDocPrintTPV;
            }
            set
            {
                if (value is DocPrintTPV)
                    _oDocPrintTPV = (DocPrintTPV)value;
            }

        }

        /// <summary>
        /// Read from the global company variable on each access; assignments are discarded.
        /// </summary>
        public virtual string _Empresa { get => Convert.ToString(EW._GetVariable("wc_empresa")); set {} }

        /// <summary>
        /// Reports success without showing anything.
        /// </summary>
        public virtual bool _Show_Print(int tnAbrirEn)
        {
            return true;
        }

        /// <summary>
        /// Returns a new empty dictionary and ignores the parameters.
        /// </summary>
        public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros)
        {          

            var dicVariablesSageReports = new Dictionary<string, object>();


            return dicVariablesSageReports;
        }

        public virtual DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
        {

            // An empty table with no columns.
            DataTable dtbDataTable = new DataTable();

            return dtbDataTable;
        }

    }
}
