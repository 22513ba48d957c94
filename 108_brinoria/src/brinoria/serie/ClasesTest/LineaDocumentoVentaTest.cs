/*
 * Provides two test classes that satisfy the document-line interfaces without any database access.
 * LineaDocumentoTest holds the common line data as auto-properties and ignores silent updates.
 * LineaDocumentoVentaTest adds the sales-line properties on top of it. Tests set the values they
 * need through the setters and read them back, while every sales-line operation throws
 * NotImplementedException, so a test that reaches one fails at once.
 */
using brinoria.articulo;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.serie.ClasesTest
{
    /// <summary>
    /// Settable properties are plain storage. Get-only ones such as _Empresa, _Almacen, _Fecha and
    /// _LinkForm are never assigned, so they always return their defaults: null, zero,
    /// DateTime.MinValue or false.
    /// </summary>
    public class LineaDocumentoTest : IDocumentoLineaExtensiones, IDocumentLinea
    {
        public string _Articulo { get; set; }
        public decimal _Unidades { get; set; }
        public int _Linea { get; set; }
        public int _LineaReal { get; }
        public string _Empresa { get; }
        public string _Numero { get; }
        public string _Letra { get; }
        public string _Almacen { get; }
        public DateTime _Fecha { get; }
        public string _Talla { get; set; }
        public string _Color { get; set; }
        public Articulo _oArticulo { get; set; }
        public bool _UsaSeries { get; set; }
        public bool _UsaLotes { get; set; }
        /// <summary>
        /// Held as an int, separately from the decimal _Unidades; nothing here keeps the two
        /// consistent.
        /// </summary>
        public int _UnidadesConSerie { get; set; }
        public bool _LinkForm { get; }

        /// <summary>
        /// Ignores the values it receives. The trace line is written only while a debugger is
        /// attached, so a test can see that the call happened without any property changing.
        /// </summary>
        public void _UpdateSilent(Dictionary<string, object> toValores)
        {
            System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached, "Llamada a UpdateSilent");
            //Nada...
        }
    }

    /// <summary>
    /// Inherits the common line data, and the base class's members also satisfy the redeclared
    /// IDocumentLinea.
    /// </summary>
    public class LineaDocumentoVentaTest : LineaDocumentoTest, IDocVentaLin, IDocumentLinea
    {
        public string _Cuenta { get; set; }
        public string _Definicion { get; set; }
        public string _Familia { get; set; }
        public decimal _Cajas { get; set; }
        public decimal _Peso { get; set; }
        public decimal _Precio { get; set; }
        public decimal _PrecioIva { get; set; }
        public decimal _PrecioDivisa { get; set; }
        public decimal _PrecioDivisaIva { get; set; }
        public string _TipoIva { get; set; }
        public decimal _Coste { get; set; }
        public decimal _Dto1 { get; set; }
        public decimal _Dto2 { get; set; }
        /// <summary>
        /// These amounts are get-only and never computed, so they stay 0 whatever price, units or
        /// discounts a test sets.
        /// </summary>
        public decimal _Importe { get; }
        public decimal _ImporteIva { get; }
        public decimal _ImporteDivisa { get; }
        public decimal _ImporteDivisaIva { get; }
        public decimal _Comision { get; set; }
        public decimal _ImpCom { get; set; }
        public decimal _PuntoVerde { get; set; }
        public decimal _Coste_Lineal { get; }
        public string _Escandal { get; set; }
        public int _GuiDeviSer { get; set; }
        public int _TipoPrec { get; set; }
        public bool _ControlBorradoInterno { get; set; }
        public string _Agrupacion { get; set; }
        public decimal _UnidAgrup { get; }
        public decimal _NumAgrup { get; set; }
        public bool _LoteNavidad { get; set; }
        public string _TipoIvaPV { get; set; }
        /// <summary>
        /// Never assigned, so it is always null, even when _Cuenta has been set.
        /// </summary>
        public string _Cliente { get; }
        public decimal _Servidas { get; set; }
        public decimal _CajaServ { get; set; }
        public bool _Traspasando { get; set; }
        public int _Doc { get; set; }
        public int _Doc_Lin { get; set; }
        public string _Doc_Num { get; set; }
        public decimal _Doc_Unid { get; set; }
        public decimal _Doc_Caja { get; set; }
        public bool _Suplido { get; set; }
        public object _Traspasar_Extensiones { get; set; }

        /// <summary>
        /// Every method from here on throws NotImplementedException, so code under test must use
        /// only the properties.
        /// </summary>
        public bool ProvieneDeUnDeposito()
        {
            throw new NotImplementedException();
        }

        public void _Anular_Linea()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before tnCoste is assigned, so a caller never receives a cost.
        /// </summary>
        public decimal _Beneficio(out decimal tnCoste)
        {
            throw new NotImplementedException();
        }

        public bool _Buscar_Comision(string tcParam, string tcNomParam, string tcVendedor, string tcMoneda, ref DataTable tdtComision, decimal tnTanCiento)
        {
            throw new NotImplementedException();
        }

        public void _Calcular_Comision(string tcVendedor = "", bool tlComiPersonalizada = false, decimal tnPorcenComision = 0)
        {
            throw new NotImplementedException();
        }

        public void _Calcular_Peso(decimal tnPeso = 0)
        {
            throw new NotImplementedException();
        }

        public void _Calcular_Porcentaje_Comision(decimal tnImporte, string tcVendedor = "")
        {
            throw new NotImplementedException();
        }

        public void _Clonar(object toLinea)
        {
            throw new NotImplementedException();
        }

        public bool _Comision_Vendedor(string tcVendedor, Articulo toArticulo, string tcMoneda, decimal tnTanCiento, ref DataTable tdtComision, string tcCliente = "")
        {
            throw new NotImplementedException();
        }

        public void _ComprobacionesCalculoPreciosLinea()
        {
            throw new NotImplementedException();
        }

        public bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            throw new NotImplementedException();
        }

        public bool _Delete_After(bool tlPresentarMensaje = true)
        {
            throw new NotImplementedException();
        }

        public void _Importe_Linias(decimal tnImporte, decimal tnImporteDivisa, decimal tnImporteDivisaIva, decimal tnImporteIva)
        {
            throw new NotImplementedException();
        }

        public void _Load(DataRow tdrLinea)
        {
            throw new NotImplementedException();
        }

        public void _Recalcular_Coste()
        {
            throw new NotImplementedException();
        }

        public void _Recalcular_Importe(bool tlRevisarPrecio = true, bool tbNoAplicarPuntVerd = false)
        {
            throw new NotImplementedException();
        }

        public void _Recalcular_Lineas(bool tlModifUnid = false)
        {
            throw new NotImplementedException();
        }

        public void _Recalcular_Precio(bool tlModifUnid = false)
        {
            throw new NotImplementedException();
        }

        public void _Recalcular_Stock()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// _Save and the _Delete methods throw as well, so nothing is persisted or removed through
        /// this class.
        /// </summary>
        public bool _Save()
        {
            throw new NotImplementedException();
        }

        public bool _Validar_Limite_Credito(bool tlValidar)
        {
            throw new NotImplementedException();
        }

        public bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "")
        {
            throw new NotImplementedException();
        }
    }
}
