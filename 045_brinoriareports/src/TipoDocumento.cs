/*
 * Wraps one document type from eTipoDocumento and derives three things from it: a table number,
 * the code from _GetTipoCamposAdi, and whether the type counts as sales or purchases. The type is
 * set through a constructor or the _TipoDocumento property. Every other member reads that one
 * private field, so changing the property changes all the results at once. Each enum member
 * carries a Spanish Description attribute. Its values cover 0 to 18 but are declared out of
 * numeric order.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace brinoria.reports
{
    /// <summary>
    /// XmlInclude names the class itself, which registers it as a known type for XmlSerializer.
    /// </summary>
    [XmlInclude(typeof(TipoDocumento))]
    public class TipoDocumento
    {
        #region enum eHelp
        /// <summary>
        /// Enumerado de Tipos de Documentos
        /// </summary>
        public enum eTipoDocumento
        {
            /// <summary>
            /// Sin definir
            /// </summary>
            [Description("Sin definir")]
            SinDefinir = 0,
            // Ventas
            /// <summary>
            /// Pedido de venta
            /// </summary>
            [Description("Pedido de venta")]
            Pediven = 2,
            /// <summary>
            /// Albarán de venta
            /// </summary>
            [Description("Albarán de venta")]
            Albaven = 3,
            /// <summary>
            /// Factura de venta
            /// </summary>
            [Description("Factura de venta")]
            Factuven = 4,
            /// <summary>
            /// Ticket de venta
            /// </summary>
            [Description("Ticket de venta")]
            Ticket = 6,
            /// <summary>
            /// Depósito de venta
            /// </summary>
            [Description("Depósito de venta")]
            Depoven = 5,
            /// <summary>
            /// Presupuesto de venta
            /// </summary>
            [Description("Presupuesto de venta")]
            Presuven = 1,
            /// <summary>
            /// Propuesta de compra
            /// </summary>
            [Description("Propuesta de compra")]
            Precom = 7,
            // Compras
            /// <summary>
            /// Pedido de compra
            /// </summary>
            [Description("Pedido de compra")]
            Pedicom = 8,
            /// <summary>
            /// Albarán de compra
            /// </summary>
            [Description("Albarán de compra")]
            Albacom = 9,
            /// <summary>
            /// Factura de compra
            /// </summary>
            [Description("Factura de compra")]
            Factucom = 10,
            /// <summary>
            /// Depósitos de compra
            /// </summary>
            [Description("Depósitos de compra")]
            Depocom = 11,
            //Fabricación
            /// <summary>
            /// Albaranes de producción
            /// </summary>
            [Description("Albaranes de producción")]
            Albprod = 12,
            /// <summary>
            /// Partes de coste
            /// </summary>
            [Description("Partes de coste")]
            Partcost = 13,
            /// <summary>
            /// Albaranes de producción con Partes de coste
            /// </summary>
            [Description("Albaranes de producción con Partes de coste")]
            Albprodp = 14,
            // Logística
            /// <summary>
            /// Etiquetas de envío
            /// </summary>
            [Description("Etiquetas de envío")]
            Envio = 15,
            /// <summary>
            /// Hojas de reparto
            /// </summary>
            [Description("Hojas de reparto")]
            Hoja_rep = 16,
            /// <summary>
            /// Albaranes de transformación
            /// </summary>
            [Description("Albaranes de transformación")]
            Albtrans = 17,
            /// <summary>
            /// Albaranes de transformación con Partes de coste
            /// </summary>
            [Description("Albaranes de transformación con Partes de coste")]
            Albtransp = 18
        }
        #endregion

        #region public properties
        #region public eTipoDocumento _oTiposReport
        /// <summary>
        /// The setter accepts any value, including numbers outside the declared members, because C#
        /// enums are not range-checked.
        /// </summary>
        public eTipoDocumento _TipoDocumento
        {
            get { return _oTiposReport; }
            set { _oTiposReport = value; }
        }
        #endregion

        #region public int _GetTablaID
        /// <summary>
        /// Returns a fixed number for each listed type. Pedicom, Depocom, Precom and Albacom share
        /// 205, and Albaven and Ticket share 152. Any other type, including Factuven, Factucom and
        /// SinDefinir, returns 0.
        /// </summary>
        public int _GetTablaID()
        {
            int liTablaID = 0;
            switch (_oTiposReport)
            {
                case eTipoDocumento.Pediven:
                    liTablaID = 153;
                    break;
                case eTipoDocumento.Pedicom:
                    liTablaID = 205;
                    break;
                case eTipoDocumento.Depocom:
                    liTablaID = 205;
                    break;
                case eTipoDocumento.Presuven:
                    liTablaID = 155;
                    break;
                case eTipoDocumento.Depoven:
                    liTablaID = 154;
                    break;
                case eTipoDocumento.Precom:
                    liTablaID = 205;
                    break;
                case eTipoDocumento.Albaven:
                    liTablaID = 152;
                    break;
                case eTipoDocumento.Albacom:
                    liTablaID = 205;
                    break;
                case eTipoDocumento.Ticket:
                    liTablaID = 152;
                    break;
            }
            return liTablaID;
        }
        #endregion

        #region public string _GetTipoCamposAdi
        /// <summary>
        /// Returns the code as text, so Pedicom gives "9". Types with no case here, such as Albprod
        /// or SinDefinir, keep the default "1", which is also the value Ticket returns.
        /// </summary>
        public string _GetTipoCamposAdi()
        {
            string lcTipoCamposAdi = "1";
            switch (_oTiposReport)
            {
                case eTipoDocumento.Pediven:
                    lcTipoCamposAdi = "3"; // Pedidos Ventas
                    break;
                case eTipoDocumento.Pedicom:
                    lcTipoCamposAdi = "9"; // Pedidos Compras
                    break;
                case eTipoDocumento.Depocom:
                    lcTipoCamposAdi = "11"; // Depositos compras			
                    break;
                case eTipoDocumento.Presuven:
                    lcTipoCamposAdi = "4";  // Presupuestos	Ventas
                    break;
                case eTipoDocumento.Depoven:
                    lcTipoCamposAdi = "5"; // Depositos Ventas
                    break;
                case eTipoDocumento.Precom:
                    lcTipoCamposAdi = "10"; // Propuestas compras
                    break;
                case eTipoDocumento.Albaven:
                    lcTipoCamposAdi = "0";
                    break;
                case eTipoDocumento.Factuven:
                    lcTipoCamposAdi = "6";
                    break;
                case eTipoDocumento.Factucom:
                    lcTipoCamposAdi = "8";
                    break;
                case eTipoDocumento.Albacom:
                    lcTipoCamposAdi = "7";
                    break;
                case eTipoDocumento.Ticket:
                    lcTipoCamposAdi = "1"; // Tickets TPV		
                    break;
            }
            return lcTipoCamposAdi;
        }
        #endregion

        #region public bool _IsDocVenta
        /// <summary>
        /// Six types count as sales. Every other type except SinDefinir counts as a purchase in
        /// _IsDocCompra.
        /// </summary>
        public bool _IsDocVenta
        {
            get
            {
                return _oTiposReport == eTipoDocumento.Presuven ||
                   _oTiposReport == eTipoDocumento.Pediven ||
                   _oTiposReport == eTipoDocumento.Depoven ||
                   _oTiposReport == eTipoDocumento.Albaven ||
                   _oTiposReport == eTipoDocumento.Factuven ||
                   _oTiposReport == eTipoDocumento.Ticket;
            }
        }
        #endregion

        #region public bool _IsDocCompra
        public bool _IsDocCompra
        {
            get
            {
                // Defined as "not sales", so it returns true for Precom and also for the types
                // listed under the Fabricación and Logística comments, such as Albprod, Envio and
                // Hoja_rep. SinDefinir is the only type for which both flags are false.
                return _oTiposReport != eTipoDocumento.SinDefinir && !_IsDocVenta;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The one value every derived member reads. It is declared below the members that use it,
        /// which C# allows.
        /// </summary>
        private eTipoDocumento _oTiposReport;

        #region public Constructor
        /// <summary>
        /// Starts undefined, so _GetTablaID gives 0, _GetTipoCamposAdi gives "1" and both the sales
        /// and purchase flags are false.
        /// </summary>
        public TipoDocumento()
        {
            _oTiposReport = eTipoDocumento.SinDefinir;
        }
        public TipoDocumento(eTipoDocumento toTipo)
        {
            _oTiposReport = toTipo;
        }
        #endregion
    }
}
