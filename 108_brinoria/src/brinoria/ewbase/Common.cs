using System.Drawing;
using brinoria.ewbase.interficies;

namespace brinoria.ewbase
{
    public enum DerechaIzquierda { Derecha, Izquierda }
    /// <summary>
    /// NoDeclarado is 0, so it is the value when no process has been set.
    /// </summary>
    public enum ProcesosEnEjecucion { NoDeclarado, FacturacionVentas, FacturacionCompras, PuntoDeVenta, Supervision,
        // Written from their callers in 067 (gestdoc.ModuloYProveedorRgpd.cs): an import and any other background process.
        PROCESO_IMPORT, PROCESO_OTRO,
        // Written from their callers in 038 (RegisterTypesAddon, ExtensionDocFactory): the journal
        // entry processes the offline add-on extends (posting, renumbering, already posted).
        Contabilizar, Renumerar, Contabilizado };
    public enum ColumManteTRel { Articulo, Cliente, Moneda, CPostal, Pais, Actividad }

    /// <summary>
    /// Member position sets each value, and several names contain accented letters. Code that reads
    /// these names as strings must keep the accents.
    /// </summary>
    public enum gridColumnsTypes { Texto, Número, Fecha, Lógico, TextoFormateado, Combo, ComboEditable, Boton, Entero, Imagen, ImagenTexto }

    public enum TipoErrorConexion { Ninguno, Autenticacion, Conexion, Otros }

    /// <summary>
    /// NoAsignado=0 is the default. The other products follow from 1 (CPlus) to 5 (Zallavia).
    /// </summary>
    public enum TipoProducto
    {

        [System.ComponentModel.Description("No asignado")]
        NoAsignado = 0,

        [System.ComponentModel.Description("ContaPlus")]
        CPlus,

        [System.ComponentModel.Description("FacturaPlus")]
        FPlus,

        [System.ComponentModel.Description("FCPlus")]
        FCPlus,

        [System.ComponentModel.Description("S200")]
        S200,
        [System.ComponentModel.Description("Zallavia")]
        Zallavia
    }

  

    #region NBS
    // enumerado para saber si el error es grave, un warning o continuable.
    public enum NivelErrorEwException { Warning = 1, Error, Critic, None }
    #endregion

    /// <summary>
    /// A duplication result: when EjecucionCorrecta is false, Error carries the message.
    /// </summary>
    public interface IResultadoDuplicacion
    {
        bool EjecucionCorrecta { get; }
        string Error { get; }
        string CodigoDestino { get; }
    }

    /// <summary>
    /// Same as IResultadoDuplicacion, plus the target group and company.
    /// </summary>
    public interface IResultadoDuplicacionEnGrupos
    {
        bool EjecucionCorrecta { get; }
        string Error { get; }
        string CodigoDestino { get; }
        string GrupoDestino { get; }
        string EmpresaDestino { get; }
    }

    /// <summary>
    /// Tipo de cambio.
    /// </summary>
    public enum eTipoCambio
    {
        /// <summary>
        /// Indeterminado
        /// </summary> 
        [TipoCambioInfo(KnownColor.White)]
        Indeterminado, 
        /// <summary>
        /// Fecha aproximada
        /// </summary>  
        [TipoCambioInfo(KnownColor.Orange)]
        FechaAproximada,
        /// <summary>
        /// Fecha exacta
        /// </summary>
        [TipoCambioInfo(KnownColor.White)]
        FechaExacta,
        /// <summary>
        /// Pactado
        /// </summary>
        [TipoCambioInfo(KnownColor.LightGreen)]
        Pactado,
        /// <summary>
        /// Inexistente
        /// </summary>
        [TipoCambioInfo(KnownColor.Red)]
        Inexistente,
        /// <summary>
        /// Moneda empresa
        /// </summary>
        [TipoCambioInfo(KnownColor.White)]
        MonedaEmpresa
    }
}
