// Written from its callers: the ids of the data dictionary's tables (COMUNES TABLAS.ID) and fields
// (CAMPOS.IDCAMPO, the module's virtual fields from 50000 on) that the imports name. Each value is
// the one the module's own files use as a literal for the same table or field: articles 68 with
// code 809 and name 810 (CrearTallaYColor), families 1, brands 2 and subfamilies 135
// (ImportacionBase.3), sizes 292 and colours 290 (CrearStocks, CrearCodigosBarras), size and
// colour columns 50000 and 50001 and the combination column 50005 (CrearTallaYColor), warehouses 3
// (CrearStocks), rates 136 (CrearTarifaYAnadirPrecios), bar codes 19 (CrearCodigosBarras), article
// URLs 167 (CrearUrlAdicional), the stock column 50003 (CrearStocks), the minimum and maximum stock
// fields 814 and 815, the box pricing key 857 and the guarantee days key 863 (the inforadi pages
// that edit them), and the code fields the article (809) and supplier reference (1265, name 1229)
// imports pass as their own (ImportacionArticulos, ImportacionReferenciasProv).
// The callers name more ids that no file of the tree gives, so they are not written here: tables
// ARTICULO_REFPRO and RelacionNegocio_Referencias; fields ARTICULO_CODIGOFAMILIA, ARTICULO_ADIC_URL,
// CODCOM_COMPRA, CODCOM_VENTA; the supplier-reference fields of ImportacionCampos (Proveedor,
// Predeterminado, MonedaArticulo) and of ImportCampos (size, colour, supplier, reference, currency,
// price, date, exchange, six discounts, expense).
namespace gardenix.idatos.Negocio.Clases
{
    public enum KeysDiccionarioTablas
    {
        FAMILIA = 1,
        MARCA = 2,
        ALMACEN = 3,
        BARRAS = 19,
        ARTICULO = 68,
        SUBFAMILIA = 135,
        CODCOM = 136,
        ARTICULO_URLIMAGEN = 167,
        COLOR = 290,
        COLORES = 290,
        TALLA = 292,
        TALLAS = 292,
    }

    public enum KeyDiccionarioCampos
    {
        ARTICULO_CODIGO = 809,
        ARTICULO_NOMBRE = 810,
        ARTICULO_ADIC_AVISOMINIMO = 814,
        ARTICULO_ADIC_AVISOMAXIMO = 815,
        ARTICULO_ADIC_PRECIOVENTABASE = 857,
        VENTA_GARANTIAMANTIENEN = 863,
        ARTICULO_TALLA = 50000,
        ARTICULO_COLOR = 50001,
        ADIC_UNISTOCK = 50003,
        ADIC_LOTE = 50005,
    }

    public enum TablaNegocio
    {
        Articulo = 68,
        Color = 290,
        Talla = 292,
    }

    public enum ImportacionCampos
    {
        Artículo = 809,
        TallaArticulo = 50000,
        ColorArticulo = 50001,
    }

    public enum ImportCampos
    {
        PropietarioNombre = 1229,
        Artículo_Referencias = 1265,
    }

    public enum TablasIDatos
    {
        TABLA_COLORES = 290,
        TABLA_TALLAS = 292,
    }

    /// <summary>
    /// Kinds of import incidence (RegistrarIncidencia): 3 is the most serious, the one that
    /// replaces a row's earlier kind; 2 the warnings most checks register.
    /// </summary>
    public enum TipoIncidencia
    {
        Info = 1,
        Warning = 2,
        Error = 3,
        Critico = 3,
    }
}
