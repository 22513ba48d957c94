#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.@global;
using brinoria.interficies;
using ewBase = brinoria.ewbase;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion

namespace brinoria.docscompra
{
    /// <summary>
    /// Clase que gestiona los datos relativos a los proveedores
    /// del sistema.
    /// </summary>
    public partial class Proveedor : ewBase.ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto,
        ISageReportsFilterProvider, IEntidadComunicado, IProveed, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        public enum _Tipo_Proveedor_New { Codigo, Borrado, Siguiente, ConFormulario }

        /// <summary>
        /// Sistema de certificación para la autofactura de compras
        /// </summary>
        public enum AutoFacturaComprasSistemaCert
        {
            [Description(" ")]
            Vacio = 0,
            [Description("Certificada VERI*FACTU/NO VERI*FACTU")]
            Certificada = 1,
            [Description("SII")]
            SII = 2
        }

        /// <summary>
        /// Sistema de certificación del proveedor
        /// </summary>
        public enum SistemaCertificacionProveedor
        {
            [Description("")]
            NoDeclarado = 0,
            [Description("Certificada VERI*FACTU/NO VERI*FACTU")]
            CertificadaVeriFactuNoVerifactu = 1,
            [Description("SII")]
            SII = 2
        }

        /// <summary>
        /// Tipo de proveedor
        /// </summary>
        public enum TipoProveedor
        {
            [Description("Nacional")]
            Nacional = 1,
            [Description("Comunitario")]
            Comunitario = 2,
            [Description("Extracomunitario")]
            Extracomunitario = 3
        }

        /// <summary>
        /// Tipo de retención
        /// </summary>
        public enum TipoRetencion
        {
            [Description("Sin retención")]
            SinRetencion = 0,
            [Description("Sobre base")]
            SobreBase = 1,
            [Description("Sobre total factura")]
            SobreFactura = 2
        }

        #region Properties

        #region Entregas proveedor

        /// <summary>
        /// Clase para las entregas del proveedor
        /// </summary>
        public partial class EntregasProveedor : ewBase.EntregasFactura
        {

            /// <summary>
            /// Facturacion entregas de proveedor
            /// </summary>
            /// <param name="toEntrega">Parametro entrega liquidar gasto</param>
            /// <param name="toEntregasImpresion">Parametro de entregas posibles para imprmir</param>
            /// <returns></returns>
            public override bool _Facturar(ewBase.EntregasFactura.Entrega toEntrega, ewBase.EntregasFacturaImpresion toEntregasImpresion)
            {
                // Realizo validaciones y calculos de la entrega (asentar)
                if (!this.FacturarValidarEntrega(toEntrega))
                    return false;

                // Facturo la entrega
                return this.FacturarConIVA(toEntrega, toEntregasImpresion);
            }

            /// <summary>
            /// Valida que una entrega cumpla las condiciones iniciales para el asiento de la misma.
            /// </summary>
            /// <param name="toEntrega">Objeto entrega</param>
            /// <returns>Devuelve true si la entrega cumple los requisitos iniciales, en caso contrario false.</returns>
            public bool _AsentarValidarEntrega(ewBase.EntregasFactura.Entrega toEntrega)
            {
                // Each check below runs only while no earlier error is set, so the first failure
                // is the message kept, except the account check at 159, which runs unconditionally
                // and overwrites any earlier message.
                string lcError = string.Empty;

                // No se puede facturar una entrega si no tiene asociada una cuenta
                if (string.IsNullOrWhiteSpace(toEntrega._Cuenta))
                {
                    lcError = "La cuenta de entregas está vacía.";
                }

                // No se puede facturar una entrega que ya está asentada
                if (string.IsNullOrWhiteSpace(lcError) && String.IsNullOrWhiteSpace(toEntrega._Factura) && !String.IsNullOrWhiteSpace(toEntrega._Asi))
                {
                    // No invoice number but an entry number means the delivery was already posted
                    // directly.
                    lcError = "La entrega está asentada.";
                }

                // No se puede asentar una entrega si ya está facturada
                if (string.IsNullOrWhiteSpace(lcError) && !String.IsNullOrWhiteSpace(toEntrega._Factura) && !String.IsNullOrWhiteSpace(toEntrega._Asi))
                {
                    // Both invoice and entry numbers set means it was posted through an invoice.
                    lcError = "La entrega está facturada.";
                }

                // No se puede facturar una entrega que ya está liquidada
                if (string.IsNullOrWhiteSpace(lcError) && toEntrega._Entrega != 0.0M && toEntrega._Entrega == toEntrega._Liquidado)
                {
                    // A zero delivery is not treated as settled even when the settled amount is
                    // also zero; only a non-zero amount fully settled is rejected.
                    lcError = "No es posible facturar una entrega liquidada.";
                }

                // No se puede facturar una entrega que tiene especificado un Código de IVA
                if (string.IsNullOrWhiteSpace(lcError)
                    && !String.IsNullOrWhiteSpace(toEntrega._TipoIva))
                {
                    // Posting here is only for deliveries without a tax code; those with one go
                    // through the invoicing path with tax.
                    lcError = "No es posible asentar una entrega que tiene especificado un código de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")) + ".";
                }

                // El concepto no puede estar vacío
                if (string.IsNullOrWhiteSpace(lcError)
                    && string.IsNullOrWhiteSpace(toEntrega._Concepto))
                {
                    lcError = "El concepto de la entrega está vacío.";
                }

                // Compruebo si puedo tener la cuenta de la entrega
                if (!this._ExisteCuenta(toEntrega._Cuenta))
                {
                    lcError = "No se ha podido crear la cuenta de la entrega del proveedor.";
                }

                // The parent collection decides whose withholding rules apply; when it is null, or
                // its owner is neither a customer nor a supplier, no withholding check is made.
                ewBase.EntregasFactura loPadre = (ewBase.EntregasFactura)toEntrega._Parent;

                if (loPadre != null)
                {
                    if (loPadre._ewMantePrincipal != null && loPadre._ewMantePrincipal is cliente.Cliente)
                    {
                        cliente.Cliente loCliente = (cliente.Cliente)loPadre._ewMantePrincipal;

                        // Validad que el cliente no trabaja con retención
                        if (string.IsNullOrWhiteSpace(lcError) && (loCliente._RetencionFiscal || loCliente._RetencionNoFiscal))
                        {
                            lcError = "El cliente trabaja con retención." + Environment.NewLine + Environment.NewLine +
                                           "No está permitida la facturación de entregas a cuenta si el cliente trabaja con retención.";
                        }
                    }
                    else if (loPadre._ewMantePrincipal != null && loPadre._ewMantePrincipal is Proveedor)
                    {
                        // For suppliers only fiscal withholding blocks posting; for customers
                        // either fiscal or non-fiscal withholding does.
                        Proveedor loProveedor = (Proveedor)loPadre._ewMantePrincipal;

                        // En caso de que el proveedor tenga retención, no se pueden facturar las entregas
                        if (string.IsNullOrWhiteSpace(lcError) && loProveedor._RetencionFiscal)
                        {
                            lcError = "El proveedor trabaja con retención." + Environment.NewLine + Environment.NewLine +
                                           "No está permitida la facturación de entregas a cuenta si el proveedor trabaja con retención.";
                        }
                    }
                }

                bool lbResultado = string.IsNullOrWhiteSpace(lcError) ? true : false;

                if (!lbResultado)
                {
                    this._Error_Message = lcError;
                }

                return lbResultado;
            }

            /// <summary>
            /// Asiente una entrega
            /// </summary>
            /// <param name="toEntrega">Entrega a facturar.</param>
            /// <param name="tdFechaAsiento">Fecha del asiento</param>
            /// <param name="tcBanco">Banco asociado a la entrega.</param>
            /// <returns>Devuelve true si se asienta, en caso contrario false</returns>
            public bool _AsentarEntrega(ewBase.EntregasFactura.Entrega toEntrega, DateTime tdFechaAsiento, string tcBanco)
            {
                // Realizo validaciones y calculos de la entrega (asentar)
                if (!this._AsentarValidarEntrega(toEntrega))
                    return false;

                // Facturo la entrega
                bool lbResultado = this.FacturarContabilizar(toEntrega, tdFechaAsiento, tcBanco);
                // On success the delivery collection is reloaded so the posted entry and invoice
                // fields are read back.
                if (lbResultado)
                {
                    this._Load();
                    return lbResultado;
                }

                // An empty or whitespace message is normalised to empty and left as is; any
                // message already set is replaced by the generic posting error.
                if (string.IsNullOrWhiteSpace(this._Error_Message))
                {
                    this._Error_Message = string.Empty;
                    return lbResultado;
                }

                this._Error_Message = "Se ha producido un error al asentar la entrega.";

                return lbResultado;
            }
            /// <summary>
            /// Objeto de impresion
            /// </summary>
            public override IDocPrint _DocPrint
            {
                get
                {
                    if (_oDocPrint == null)
                    {
                        // Created on first use and cached; the constructor receives this delivery
                        // collection as the printable document.
                        _oDocPrint = (DocPrintEntregaProveedor)Activator.CreateInstance(typeof(DocPrintEntregaProveedor), this);
                    }
                    return (DocPrintEntregaProveedor)_oDocPrint;
                }
                set
                {
                    this._oDocPrint = value;
                }
            }

            /// <summary>
            /// Builds the filter dictionary for the purchase-invoice template: delivery data plus
            /// supplier data plus surcharge and withholding values taken from the delivery's
            /// accounting entry.
            /// </summary>
            public override Dictionary<string, object> _Obtener_Filtros_SageReports(System.Collections.Generic.Dictionary<string, object> tdicParametros = null)
            {
                var ldicDatosObtenidos = new Dictionary<string, object>();
                var ldicDatosBasicos = new Dictionary<string, object>();
                var ldicFiltrosDocumento = new Dictionary<string, object>();

                DocPrintEntregaProveedor loDocPrint = (DocPrintEntregaProveedor)this._DocPrint;
                ewBase.EntregasFactura.Entrega loEntrega = loDocPrint._Entrega;
                // The supplier, currency and entry are loaded from the delivery being printed, not
                // from the collection's owner.
                Proveedor loProveedor = new Proveedor(loEntrega._Codigo);
                ewBase.Divisa loDivisa = new ewBase.Divisa(loEntrega._Moneda);
                Asientos loAsientosBase = new Asientos(loEntrega._Asi, eTipoOrigenAsiento.Defecto);

                // Amounts use the delivery currency mask only when printing in the active
                // currency; otherwise the document's own amount mask.
                ewBase.ewMascara loMascaraImporte = loDocPrint._DivisaActiva ? loDivisa._MascaraImporte : loDocPrint._Mascara_Importes;
                ewBase.ewMascara loMascaraPorcentaje = new ewBase.ewMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc);

                // Filtros de Entrega
                ldicDatosBasicos = base._Obtener_Filtros_SageReports(tdicParametros);
                // Filtros de Proveedor (destinatario)
                ldicDatosObtenidos = loProveedor._Obtener_Filtros_SageReports(tdicParametros);

                // The template expects a generic comment key, so the purchase-invoice comment is
                // copied into it, or empty when absent.
                ldicDatosBasicos.Add("wc_Comentario", ldicDatosBasicos.ContainsKey("wc_ComentarioFacturaCompra") ? Convert.ToString(ldicDatosBasicos["wc_ComentarioFacturaCompra"]) : string.Empty);

                // Recargo Financiero
                ldicDatosBasicos.Add("wl_ImpCompraRec", loAsientosBase._Recc.ToString());
                List<IAsientosLinea> lalsLineasRecFinan = new List<IAsientosLinea>();
                string lcCuentaFinan = "";
                string lcRecFinan = "";
                string lcRecargoFinanciero = Convert.ToString(EW_GLOBAL._GetVariable("wc_RecFinan"));
                // Only the first three characters of the configured surcharge account are used as
                // a prefix; shorter or empty settings leave the surcharge fields empty.
                if (!string.IsNullOrEmpty(lcRecargoFinanciero) && lcRecargoFinanciero.Length > 2) // Si tiene código de recargo financiero
                {
                    lcRecargoFinanciero = lcRecargoFinanciero.Substring(0, 3);
                    lalsLineasRecFinan = loAsientosBase._Lineas.Where(r => r._Cuenta.StartsWith(lcRecargoFinanciero)).ToList();
                    if (lalsLineasRecFinan.Count > 0)
                    {
                        // Summing all matching lines gives the total surcharge for the entry
                        // rather than the first line alone.
                        decimal ldHaberDiv = lalsLineasRecFinan.Sum(r => r._HaberDiv); // Día 07/01/2019 se pone el "= lalsLineasRecFinan.Sum" en vez de "lalsLineasRecFinan.FirstOrDefault()" ya que esta linea se hace a lo largo del año y se quiere el total del mismo.
                        lcRecFinan = loMascaraImporte.StringFormatNet(ldHaberDiv);
                        // Character 160 is a non-breaking space, keeping the label on one line in
                        // the report.
                        lcCuentaFinan = "Recargo" + Convert.ToChar(160) + "Finan.";
                    }
                }
                ldicDatosBasicos.Add("wc_Finan", lcRecFinan);
                ldicDatosBasicos.Add("wc_FinanNombre", lcCuentaFinan);
                // The template needs this key even though no surcharge percentage is shown.
                ldicDatosBasicos.Add("wc_FinanPercent", "");

                //Datos Retencion
                string lcRetencion = string.Empty;
                string lcRetencionPercent = string.Empty;
                string lcRetencionNombre = string.Empty;
                // Withholding is only printed on valued documents; otherwise the three keys are
                // added empty.
                if (loDocPrint._Valorado)
                {
                    decimal ldRetencionDiv = 0;
                    decimal ldPorcenRetencion = 0;
                    string lcClave = "";

                    var llRetencion = loAsientosBase._Lineas.Where(retencion => (retencion._TipoLinea == eTipoCuenta.RetencionRepercutida &&
                                                                                   retencion._DatosRetencion != null && !string.IsNullOrWhiteSpace(retencion._DatosRetencion._CodigoRetencion)));


                    //Si tengo Retencion
                    if (llRetencion.Count() > 0)
                    {
                        //Me quedo con la retencion valida para cliente (porcentaje + Clave)
                        foreach (var loLinea in llRetencion)
                        {
                            ldRetencionDiv = loLinea._DatosRetencion._RetencionDiv;
                            ldPorcenRetencion = loLinea._DatosRetencion._PorcenRetencion;
                            lcClave = loLinea._DatosRetencion._Clave;

                            // With several withholding lines the last one with a non-zero amount
                            // wins; zero-amount lines never overwrite an earlier value.
                            if (ldRetencionDiv != 0)
                            {
                                lcRetencion = loMascaraImporte.StringFormatNet(ldRetencionDiv);
                                lcRetencionPercent = loMascaraPorcentaje.StringFormatNet(ldPorcenRetencion);
                                lcRetencionNombre = lcClave;
                            }
                        }
                    }
                }
                ldicDatosBasicos.Add("wc_RetenPercent", lcRetencionPercent);
                ldicDatosBasicos.Add("wc_RetenNombre", lcRetencionNombre);
                ldicDatosBasicos.Add("wc_Reten", lcRetencion);

                // The base filters may already supply an invoice date; only when missing is the
                // entry date used, e.g. 05/03/24.
                if (!ldicDatosBasicos.ContainsKey("wc_FechaFac"))
                {
                    ldicDatosBasicos.Add("wc_FechaFac", string.Format("{0:dd/MM/yy}", loAsientosBase._Fecha));
                }

                // Lineas de factura
                ldicFiltrosDocumento = new ewDocCompraFACTURA() { _Empresa = loEntrega._Empresa }._Obtener_Filtros_SageReports(tdicParametros);

                // Relleno el diccionario de linea con los valores por defecto.
                this._AddValuesToDiccionary(ldicDatosObtenidos, ref ldicFiltrosDocumento);
                // Añadimos los parámetros por defecto al diccionario.
                this._AddValuesToDiccionary(ldicDatosBasicos, ref ldicFiltrosDocumento);

                return ldicFiltrosDocumento;
            }

            public override System.Data.DataTable _Obtener_Datos_SageReports(System.Collections.Generic.Dictionary<string, object> tdicParametros = null)
            {
                System.Data.DataTable ldtResultado = new System.Data.DataTable();

                DocPrintEntregaProveedor loDocPrint = (DocPrintEntregaProveedor)this._DocPrint;
                ewBase.EntregasFactura.Entrega loEntrega = loDocPrint._Entrega;

                ewDocCompraFACTURA loDocFactura = new ewDocCompraFACTURA() { _Empresa = loEntrega._Empresa };

                // The invoice query only supplies the template's column layout; its rows are
                // cleared and replaced by the delivery rows.
                DataTable ldtEntregaPlantilla = loDocFactura._Obtener_Datos_SageReports(tdicParametros);
                ldtResultado = base._Obtener_Datos_SageReports(tdicParametros);

                ldtEntregaPlantilla.Rows.Clear();

                //Añadimos las filas de los proveedores
                foreach (DataRow ldrRow in ldtResultado.Rows)
                {
                    DataRow ldrRowEntrega = ldtEntregaPlantilla.NewRow();
                    foreach (DataColumn lsColumn in ldtResultado.Columns)
                    {
                        // Columns the template lacks are dropped, and template columns without a
                        // source stay null.
                        if (ldtEntregaPlantilla.Columns.Contains(lsColumn.ColumnName))
                        {
                            ldrRowEntrega[lsColumn.ColumnName] = ldrRow[lsColumn.ColumnName];
                        }
                    }
                    ldtEntregaPlantilla.Rows.Add(ldrRowEntrega);
                }
                // Eliminamos columnas que no necesitamos.
                if (ldtEntregaPlantilla.Columns.Contains("series"))
                    ldtEntregaPlantilla.Columns.Remove("series");

                if (ldtEntregaPlantilla.Columns.Contains("peso"))
                    ldtEntregaPlantilla.Columns.Remove("peso");

                if (ldtEntregaPlantilla.Columns.Contains("color"))
                    ldtEntregaPlantilla.Columns.Remove("color");

                if (ldtEntregaPlantilla.Columns.Contains("talla"))
                    ldtEntregaPlantilla.Columns.Remove("talla");

                if (ldtEntregaPlantilla.Columns.Contains("cajas"))
                    ldtEntregaPlantilla.Columns.Remove("cajas");

                if (ldtEntregaPlantilla.Columns.Contains("pendientes"))
                    ldtEntregaPlantilla.Columns.Remove("pendientes");

                if (ldtEntregaPlantilla.Columns.Contains("dto1"))
                    ldtEntregaPlantilla.Columns.Remove("dto1");

                if (ldtEntregaPlantilla.Columns.Contains("dto2"))
                    ldtEntregaPlantilla.Columns.Remove("dto2");

                return ldtEntregaPlantilla;
            }
        }

        #endregion

        #region Docprint

        /// <summary>
        /// Clase para la entrega del proveedor
        /// </summary>
        public class DocPrintEntregaProveedor : ewBase.DocPrintEntregaFactura
        {
            /// <summary>
            /// Constructor para el docprint.
            /// </summary>
            /// <param name="toDoc"></param>
            public DocPrintEntregaProveedor(IDocumentoImprimible toDoc) : base(toDoc)
            {
                this._oTipoOpcionesImpresion = TipoOpcionesImpresion.EntregaProveedor;
            }

            /// <summary>
            /// Función que obtiene el nombre del fichero a imprimir.
            /// </summary>
            /// <returns>Devuelve el nombre del fichero a imprimir.</returns>
            protected override string _GetReportName()
            {
                string lcReportName;

                // A template code takes precedence; otherwise the company's purchase-invoice
                // report is used, replaced by the language's when one is set and it defines one.
                if (!string.IsNullOrEmpty(this._Template))
                {
                    //Si no se informa nombre, o se ha des asociado el código de impresión,
                    //cogeremos la plantilla por defecto
                    ewBase.ReportTemplate loDoc = new ewBase.ReportTemplate { _Codigo = this._Template };
                    lcReportName = loDoc._Fichero;
                }
                else
                {
                    lcReportName = this._Empresa._Factucom;

                    // Si ha indicado IDIOMA, utilizamos el SageReports de éste en caso de existir, sino, el por defecto.
                    if (!string.IsNullOrEmpty(this._Idioma))
                    {
                        Idiomas loIdioma = new Idiomas();
                        loIdioma._Codigo = this._Idioma;
                        loIdioma._Load();
                        if (!string.IsNullOrEmpty(loIdioma._Factucom))
                            lcReportName = loIdioma._Factucom;
                    }
                }

                //Si no hay plantilla, llamo a la clase padre que le pondrá 
                //el nombre que corresponda en funcion del idioma
                if (string.IsNullOrEmpty(lcReportName))
                {
                    // Falls back to the base name when neither source gives one; the result is
                    // trimmed because stored names may be padded.
                    lcReportName = base._GetReportName();
                }

                return lcReportName.Trim();
            }
        }
        #endregion

        #endregion
    }
}
