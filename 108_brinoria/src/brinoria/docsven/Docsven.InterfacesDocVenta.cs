using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.netvfp;
using System.Data;
using brinoria.images;
using brinoria.objetos;
using brinoria.cliente;
using System.ComponentModel;
using System.Runtime.ConstrainedExecution;
using CallaBex.S50.Update;
namespace brinoria.docsven
{
    public partial class Docsven
    {
        /// <summary>
        /// Contract for one line of a sales document. Calculated amounts (_Importe, _ImporteIva and
        /// the currency variants) are read-only here, so callers change them only through the
        /// _Recalcular_* methods or _Importe_Linias.
        /// </summary>
        public interface IDocVentaLin : IDocumentLinea
        {
            /// <summary>
            /// Article linked to the line. Commission lookups and stock validation take an
            /// Articulo, so this should match the article code of the line.
            /// </summary>
            brinoria.articulo.Articulo _oArticulo { get; set; }
            //***************************************PROPIEDADES BASICAS***************************************
            //CAMPOS DE TABLA
            string _Cuenta { get; set; }
            string _Definicion { get; set; }
            string _Familia { get; set; }
            decimal _Cajas { get; set; }
            decimal _Peso { get; set; }
            decimal _Precio { get; set; }
            decimal _PrecioIva { get; set; }
            decimal _PrecioDivisa { get; set; }
            decimal _PrecioDivisaIva { get; set; }
            string _TipoIva { get; set; }
            decimal _Coste { get; set; }
            decimal _Dto1 { get; set; }
            decimal _Dto2 { get; set; }
            /// <summary>
            /// The four amounts have no setter. The net, tax-included, currency and
            /// currency-with-tax values are pushed together through _Importe_Linias so that they
            /// never drift apart.
            /// </summary>
            decimal _Importe { get; }
            decimal _ImporteIva { get; }
            decimal _ImporteDivisa { get; }
            decimal _ImporteDivisaIva { get; }
            decimal _Comision { get; set; }
            decimal _ImpCom { get; set; }
            decimal _PuntoVerde { get; set; }
            decimal _Coste_Lineal { get; }
            string _Escandal { get; set; }
            int _GuiDeviSer { get; set; }
            int _TipoPrec { get; set; }
            bool _ControlBorradoInterno { get; set; }
            string _Agrupacion { get; set; }
            /// <summary>
            /// The units per grouping can only be read. Only the number of groupings (_NumAgrup) is
            /// set directly.
            /// </summary>
            decimal _UnidAgrup { get; }
            decimal _NumAgrup { get; set; }
            bool _LoteNavidad { get; set; }
            string _TipoIvaPV { get; set; }
            bool _UsaSeries { get; set; }
            bool _UsaLotes { get; set; }
            /// <summary>
            /// The customer is exposed read-only on the line and is not set per line.
            /// </summary>
            string _Cliente { get; }
            decimal _Servidas { get; set; }
            decimal _CajaServ { get; set; }
            bool _Traspasando { get; set; }
            /// <summary>
            /// _Doc, _Doc_Lin, _Doc_Num, _Doc_Unid and _Doc_Caja hold the source document reference
            /// and its quantities when the line comes from a transfer. They are kept together with
            /// _Traspasando.
            /// </summary>
            int _Doc { get; set; }
            int _Doc_Lin { get; set; }
            string _Doc_Num { get; set; }
            decimal _Doc_Unid { get; set; }
            decimal _Doc_Caja { get; set; }
            bool _Suplido { get; set; }
            object _Traspasar_Extensiones { get; set; }

            //***************************************METODOS***************************************

            bool _Save(); // Metodo especifico de documentos de venta para guardar una linea
            /// <summary>
            /// tlCapsalera, tlUltimo and tlForzar default to true, false and false. The same method
            /// may cancel the line instead of deleting it.
            /// </summary>
            bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false); // (v) Elimina o anula una línea
            /// <summary>
            /// Runs only after the document has been saved. The database delete is deferred until
            /// then, so an unsaved edit does not remove the stored row.
            /// </summary>
            bool _Delete_After(bool tlPresentarMensaje = true); // Se lanza despues de guardar el documento cuando se ha modificado una linea. Borra la linea en la base de datos y se hacen los procesos necesarios de SII
            void _Calcular_Comision(string tcVendedor = "", bool tlComiPersonalizada = false, decimal tnPorcenComision = 0); // (V) Aplica la Comisión en la línea
            /// <summary>
            /// tdtComision is passed by ref and receives the matching commission rows. The return
            /// value tells whether a rate was found.
            /// </summary>
            bool _Comision_Vendedor(string tcVendedor, brinoria.articulo.Articulo toArticulo, string tcMoneda, decimal tnTanCiento, ref DataTable tdtComision, string tcCliente = "");
            bool _Buscar_Comision(string tcParam, string tcNomParam, string tcVendedor, string tcMoneda, ref DataTable tdtComision, decimal tnTanCiento);
            void _Calcular_Porcentaje_Comision(decimal tnImporte, string tcVendedor = ""); // (v) Lanza calcular comisión
            /// <summary>
            /// Profit is returned and the cost used is returned through the out parameter, so
            /// callers such as _Beneficio_doc can add up both.
            /// </summary>
            decimal _Beneficio(out decimal tnCoste); // (v) Calcula el beneficio

            //Metodos uso interno
            void _Load(DataRow tdrLinea); // Carga la linea al llamar a el metodo _Load de Documento

            /// <summary>
            /// The parameter order (net, currency, currency+tax, tax) differs from the order of the
            /// properties. Callers must pass the values in this order.
            /// </summary>
            void _Importe_Linias(decimal tnImporte, decimal tnImporteDivisa, decimal tnImporteDivisaIva, decimal tnImporteIva);// Metodo que formatea el importe de la linea en la posición indicada
            void _Calcular_Peso(decimal tnPeso = 0); // Metodo interno de calculo de Peso
            void _Recalcular_Coste();

            /// <summary>
            /// Recalcula el precio en divisa e iva y comisiones
            /// </summary>
            void _Recalcular_Precio(bool tlModifUnid = false);

            /// <summary>
            /// Recalcula todos los totales de las lineas
            /// </summary>
            void _Recalcular_Lineas(bool tlModifUnid = false);
            /// <summary>
            /// tlRevisarPrecio defaults to revising the price first. tbNoAplicarPuntVerd skips the
            /// green-point charge in the amount.
            /// </summary>
            void _Recalcular_Importe(bool tlRevisarPrecio = true, bool tbNoAplicarPuntVerd = false);
            void _Recalcular_Stock();
            void _ComprobacionesCalculoPreciosLinea();
            /// <summary>
            /// tlValidar decides whether the credit-limit check is actually enforced.
            /// </summary>
            bool _Validar_Limite_Credito(bool tlValidar);
            void _Clonar(Object toLinea); // copia las propiedades de la línea origen a la línea destino
            void _Anular_Linea();
            /// <summary>
            /// Takes both the previous and the current units, so the check can work on the
            /// difference rather than on the whole quantity.
            /// </summary>
            bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "");
            bool ProvieneDeUnDeposito();
        }

        /// <summary>
        /// Interfaz para los documentos de venta
        /// </summary>
        public interface IDocVentaPie
        {
            // Propiedades
            //CAMPOS DE TABLA
            decimal _DtoPP { get; set; }
            /// <summary>
            /// Financing surcharge, kept next to the early-payment discount _DtoPP. Both feed
            /// _TotalRecFinan and _TotalPP.
            /// </summary>
            decimal _RecFinan { get; set; }
            /// <summary>
            /// Tax breakdown table produced by _Calcular_Iva.
            /// </summary>
            DataTable _Iva { get; set; }
            //PROPIEDADES CALCULADAS
            decimal _TotalDocumento { get; }
            decimal _TotalBase { get; }
            decimal _TotalPP { get; }
            decimal _TotalRecFinan { get; }
            TipoRetencionVentas _TipoRetFiscNoFisc { get; }
            decimal _RetencionDocPorcen { get; }
            /// <summary>
            /// Document withholding worked out on the amount that includes tax.
            /// </summary>
            decimal _RetencionDoc { get; } //Retenicón del documento con Iva
            decimal _TotalImporte { get; }
            decimal _TotalImporteDivisa { get; }
            IPortes _Portes { get; set; }
            decimal _TotalPuntoVerde
            {
                get;
            }

            bool _RecEquiv
            {
                get;
                set;
            }

            #region Retencion
            /// <summary>
            /// Para mirar si el cliente tiene retención.
            /// </summary>
            decimal _RetencionPorcen
            {
                get;
                set;
            }
            /// <summary>
            /// Para saber el tipo de retención del cliente.
            /// </summary>
            brinoria.cliente.Cliente.TipoRetencion _RetencionModo
            {
                get;
                set;
            }

            /// <summary>
            /// Calcula el porcentaje de retención en función del tipo de retencion fiscal o no 
            /// </summary>
            Retencion _oRetencion { get; set; }
            #endregion
            //***************************************METODOS***************************************
            void _Load(DataRow tdrPie); // Metodo interno de carga del campo Pie
            /// <summary>
            /// One pass fills every total through ref parameters: base, with tax, early payment,
            /// financing, withholding, green point, withholding type and percentage. It returns the
            /// tax breakdown. The caller must pass variables for all eight.
            /// </summary>
            DataTable _Calcular_Iva(ref decimal tnTotalSinIva, ref decimal tnTotalConIva, ref decimal tnTotalPronto, ref decimal tnTotalRecFinan, ref decimal tnRetencionDoc, ref decimal tnTotalPuntoVerde, ref TipoRetencionVentas teTipoRetFiscNoFisc, ref decimal tnRetencionDocPorcen);
            void _Calcular_Total();
            bool _DescargarDatos();
            void _Clonar(Object toPie); // copia las propiedades del pie origen al pie destino
        }

        /// <summary>
        /// Interfaz para los documentos de venta
        /// </summary>
        public interface IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocumentoTipado
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            // Propiedades
            string _Empresa { get; set; } // Empresa del documento
            /// <summary>
            /// Number and letter, together with the company, identify the document, as _Load, _New
            /// and _Existe show.
            /// </summary>
            string _Numero { get; set; } // Numero del documento
            string _Letra { get; set; } // Letra del documento
            /// <summary>
            /// Set when another user holds the document, so editing must be blocked.
            /// </summary>
            bool _EnUso { get; set;} // Propiedad para saber si el documento esta siendo ocupado por otro usuario
            string _Mensaje_Error { get; set; }
            int _TipoDoc { get; set; }
            string _ReportBase { get; set; }
            string _FormImp { get; set; }
            bool _Solo_Lectura { get; } // Propiedad para saber si el documento puede ser modificado
            /// <summary>
            /// True when a VFP call created the instance rather than the .NET form.
            /// </summary>
            bool _LinkForm { get; } // Propiedad para saber si el documento fue instanciado por una call VFP
            
            // Objectos que contiene el documento
            _TipoDocCab _Cabecera { get; set; }
            BindingList<_TipoDocLin> _Lineas { get; set; }
            _TipoDocPie _Pie { get; set; }
            IDocPrint _DocPrint { get; set; }
            ewBonotera _Navegacion { get; set; }
            // Metodos
            /// <summary>
            /// Hace el Load del documento
            /// </summary>
            /// <param name="tcLetra">En caso de no ser SKF, no es obligatorio indicarlo</param>
            bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION");
            bool _New(string tcEmpresa, string tcLetra = "", string tcNumero = "");
            bool _Save();
            bool _Delete();
            bool _Print();
            /// <summary>
            /// -1 appends at the end. Any other value inserts at that position.
            /// </summary>
            _TipoDocLin _AddLinea(int tnInsertLinea = -1);
            /// <summary>
            /// Units, price and weight of 0 mean none were given, so the values come from the
            /// article.
            /// </summary>
            _TipoDocLin _AddLinea(Articulo toArticulo, int tnInsertLinea = -1, decimal tnUnidades = 0, decimal tnPrecio = 0, decimal tnPeso = 0, string tcAgrupacion = "", decimal tnUnidAgrup = 0, int tnTipoDoc = 0);
            _TipoDocLin _AddLinea(_TipoDocLin toDocLinea, int tnInserLinea = -1);
            _TipoDocLin _FindLinea(int tnLinea);
            _TipoDocLin _FindEscandal(string tcEscandal);
            _TipoDocLin _FindArticulo(Articulo toArticulo, string tcAgrupacion = "", decimal tnUnidAgrup = 0);
            _TipoDocLin _InsertLinea(int tnInserLinea);
            bool _Existe(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION");
            void _Calcular_Comision_Doc();
            void _Calcular_Costes_Doc();
            decimal _Beneficio_doc(out decimal tnCosteTotal);
            /// <summary>
            /// With tlNegativo the copy is added with negated quantities.
            /// </summary>
            void _Duplicar_Linea(int tnLinea, bool tlNegativo = false); // (V) Duplica la línea indicada
            /// <summary>
            /// tlAbandonaDocumento defaults to true, so validation by default runs in the context
            /// of leaving the document.
            /// </summary>
            bool _Es_Valido(bool tlAbandonaDocumento = true); // (v) Comprueba si el documento es valido
            decimal _Calcular_Peso(_TipoDocLin toDocLinea); // Calcula peso via BaseDatos. Se le pasa una línea en concreto
            decimal _Calcular_Litros(_TipoDocLin toDocLinea); // Calcula litros via BaseDatos. Se le pasa una línea en concreto
            /// <summary>
            /// tnRecalcularPrecios chooses how prices are recalculated for the new customer.
            /// tlRiesgo turns on the credit-risk check.
            /// </summary>
            bool _Procesos_Cambio_Cliente(Cliente toClienteAnterior, Cliente toClienteNuevo, bool tlRiesgo = false, int tnRecalcularPrecios = 0);
            bool _Permitir_Cambio_Cliente(Cliente toCliAnterior, Cliente toClienteNuevo, bool tlRiesgo = false);
            void _Recalcular_Precios(Cliente toClienteNuevo);
            bool _Borrar_Capsalera();
            void _Refrescar_Form(); // Refresca el formulario una vez se ha hecho lo que el documento
            void _Totalizar(); // Totaliza el documento = recalculo de pie
            /// <summary>
            /// Overload that lets the caller skip recalculation. The parameterless form totals the
            /// footer.
            /// </summary>
            void _Totalizar(bool llRecalcular = true);
            DataTable _ComprobacionIVA();

            #region Procesos de "facturación"
            void _Control_Modificado(bool tlModificado);
            /// <summary>
            /// Returns a string result of invoicing. A null date or exchange rate means none was
            /// given.
            /// </summary>
            string _Facturar(DateTime? tdFechaFactura = null, bool tlFechaOperacion = false, bool tlPresentarPrevisiones = false, bool tlFacturaRectificativa = false, bool tlContabilizarCobro = false, decimal? tnCambio = null);
            #endregion

            // Muestra el formulario de mensajes
            DialogResult _MessageBox(string tcMensaje, System.Windows.Forms.MessageBoxButtons toBotones, System.Windows.Forms.MessageBoxIcon toIcono, System.Windows.Forms.MessageBoxDefaultButton toBotonDefecto, System.Windows.Forms.DialogResult toResultadoDefecte);

            #region Metodos para clonar un documento

            /// <summary>
            /// Clona la cabecera de un documento en uno nuevo evitando que se dispare el evento OnModified 
            /// </summary>
            _TipoDocCab _Clonar_Cabecera(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento);

            /// <summary>
            /// Clona las lineas de un documento en uno nuevo
            /// </summary>
            BindingList<_TipoDocLin> _Clonar_Lineas(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento);

            /// <summary>
            /// Clona las lineas de un documento en uno nuevo
            /// </summary>
            /// <param name="toLinea">Linea de origen</param>
            /// <param name="toDocumento">Documento de destino</param>
            _TipoDocLin _Clonar_Linea(_TipoDocLin toLinea, obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento);

            /// <summary>
            /// Clona los impuestos de un documento en uno nuevo
            /// </summary>
            _TipoDocPie _Clonar_Pie(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento);

            /// <summary>
            /// Limpiar el documento para poder clonar los documentos
            /// </summary>
            void _Clonar(obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> toDocumento, ref object _tdDocDup);
            #endregion

            /// <summary>
            /// Evita que se validen los campos y se pueda guardar el doc mientras se esta cargando.
            /// </summary>
            bool _DescarregantDocument { get; set; }

            #region Métodos de navegación
            /// <summary>
            /// Hace la ordenación de los documentos
            /// </summary>
            /// <param name="_Documento">Campo por el que queremos ordenar</param>
            /// <param name="_Factura">Campo por el que queremos ordenar</param>
            /// <param name="_Cuenta">Campo por el que queremos ordenar</param>
            void _NavegacionOrdenConfiguracion(_NavegacionOrdenCampo _Documento, _NavegacionOrdenCampo _Factura, _NavegacionOrdenCampo _Cuenta);
            #endregion

            #region Duplicar documentos

            /// <summary>
            /// Comprueba si el cliente se puede asignar al documento en proceso de duplicar
            /// </summary>
            bool _DuplicarAsignarCliente(string tcCliente, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente);

            /// <summary>
            /// Comprueba si el cliente se puede asignar al documento en proceso de duplicar
            /// </summary>
            bool _DuplicarValidarCliente(string tcCliente, IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> toOrigen);

            /// <summary>
            /// Duplica el documento
            /// </summary>
            IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie> _Duplicar(string tcCliente, bool tlAplicarCondicionesCliente, bool tlAplicarPreciosCliente);

            #endregion

            /// <summary>
            /// tbNoValidarDocumento skips validation before leaving. tlSalirDocumento marks an
            /// actual exit.
            /// </summary>
            bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false);
            void _Refresh(bool tlSave = false);

        }
    }
}
