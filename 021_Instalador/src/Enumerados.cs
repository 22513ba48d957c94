/*
 * Declares the installer's enumerations. Many members carry Description attributes that hold
 * display text, which can differ from the member name. Several enums fix explicit numeric values,
 * which matters wherever values are stored or compared as integers.
 */
namespace Instalador
{
    /// <summary>
    /// Members have implicit values 0 and 1, so a default-initialised TipoOrigen is Internet.
    /// </summary>
    public enum TipoOrigen
    {
        [System.ComponentModel.Description("Descargar última versión publicada")]
        Internet,
        [System.ComponentModel.Description("Utilizar ruta local")]
        Local
    }

    public enum TipoProceso
    {
        Instalar,
        Actualizar
    }

    public enum TipoProcesoAdicional
    {
        PreProceso,
        PostProceso,
        Manual
    }

    /// <summary>
    /// Gestion is declared equal to Comunes, so both names share the value 0 and compare equal.
    /// Enum.GetName or ToString on that value may return either name, so code should not rely on
    /// the text it gets back.
    /// </summary>
    public enum TipoBd
    {
        Comunes,
        Ejercicio,
        Addon,
        // GestionCopiadoTablas names the COMUNES database (opcflag, opcesp, formuls...) Gestion.
        Gestion = Comunes
    }
    public enum TipoModifBd
    {
        CrearTabla,
        CrearCampo,
        ModifificarCampo,
        ModifificarIndice,
        CopiarContenido
    }

    public enum TiposCategoriaDTS
    {
        [System.ComponentModel.Description("Requisitos mínimos")]
        RequisitosMinimos = 1,
        [System.ComponentModel.Description("Modificaciones")]
        Modificaciones = 2,
        [System.ComponentModel.Description("Configuración")]
        Configuracion = 3,
        [System.ComponentModel.Description("Compatibilidad")]
        Compatibilidad = 4,
        [System.ComponentModel.Description("Todos")]
        Todos = 5
    }

    /// <summary>
    /// The Cloud member's Description text differs from its name, so code that shows or matches
    /// Description gets that text, not "Cloud".
    /// </summary>
    public enum eViaActualizacion
    {
        [System.ComponentModel.Description("Manual")]
        Manual = 1
        , [System.ComponentModel.Description("LiveUpdate")]
        LiveUpdate = 2
        ,[System.ComponentModel.Description("GreenCloud")]
        Cloud = 3
    }


    /// <summary>
    /// SinAviso is 0 with an empty description, so an unset value is treated as no notice and shows
    /// no label.
    /// </summary>
    public enum eTiposAviso
    {
        [System.ComponentModel.Description("")]
        SinAviso = 0,
        [System.ComponentModel.Description("ERROR")]
        Error = 1,
        [System.ComponentModel.Description("AVISO")]
        Aviso = 2
    }

    /// <summary>
    /// Tipo de codificado que se aplicará en el tag "Export" del XSD
    /// </summary>
    public enum eTipoEncoding
    {
        /// <summary>
        /// The descriptions hold the standard charset names "ISO-8859-1" and "UTF-8". SinEncoding
        /// is 0 with an empty description, so it is also the default value.
        /// </summary>
        [System.ComponentModel.Description("")]
        SinEncoding = 0,
        [System.ComponentModel.Description("ISO-8859-1")]
        ISO88591 = 1,
        [System.ComponentModel.Description("UTF-8")]
        UTF8 = 2
    }

    /// <summary>
    /// NoAceptado is 0, so an unset value reads as not accepted.
    /// </summary>
    public enum eTipoNotificaciones
    {
        [System.ComponentModel.Description("No aceptado")]
        NoAceptado = 0
        , [System.ComponentModel.Description("Notificaciones requeridas")]
        Requeridas = 1
        , [System.ComponentModel.Description("Notificaciones requeridas y opcionales")]
        Opcionales = 2
    }

    /// <summary>
    /// The numbering skips 5, so casting 5 to this type gives an undefined value that
    /// Enum.IsDefined rejects. Each description repeats its member name.
    /// </summary>
    public enum eTipoDocumento
    {
        [System.ComponentModel.Description("AlbaranVenta")]
        AlbaranVenta = 1,
        [System.ComponentModel.Description("PedidoVenta")]
        PedidoVenta = 2,
        [System.ComponentModel.Description("DepositoVenta")]
        DepositoVenta = 3,
        [System.ComponentModel.Description("PresupuestoVenta")]
        PresupuestoVenta = 4,
        [System.ComponentModel.Description("PedidoCompra")]
        PedidoCompra = 6,
        [System.ComponentModel.Description("AlbaranCompra")]
        AlbaranCompra = 7,
        [System.ComponentModel.Description("DepositoCompra")]
        DepositoCompra = 8,
        [System.ComponentModel.Description("PropuestaCompra")]
        PropuestaCompra = 9
    }
}
