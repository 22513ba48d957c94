/*
 * Enumerates the fields a model row can show, such as dates, amounts, VAT, identifiers and states.
 * Each field has a Description display text, and most also have a Propiedad attribute holding an
 * underscore-prefixed name. Values follow declaration order from 0, so Autorizacion is 0 and Base
 * is 1, and an integer kept for a member would name a different one if a member were inserted
 * above it. Neither attribute is unique: the RECC cobro and pago pairs share Propiedad names, and
 * several display texts repeat, so a reverse lookup by either attribute can match two members.
 */
using System.ComponentModel;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Members keep implicit values in declaration order: Autorizacion 0, Base 1, CamposAdicionales
    /// 2, CausaOperacionNoSujeta 3. Reordering or inserting a member changes the number of every
    /// member after it.
    /// </summary>
    public enum CamposModelos
    {
        /// <summary>
        /// The Propiedad name here is _Autorizacion, which matches the member name, as it does for
        /// most entries.
        /// </summary>
        [Description("Autorización"),
            Propiedad("_Autorizacion")]
        Autorizacion,
        [Description("Base"),
            Propiedad("_Base")]
        Base,
        /// <summary>
        /// This member has no Propiedad attribute, and neither do Rectificativa, SinPropiedad or
        /// LibTipoCompraClave, so code that reads Propiedad finds none for these four.
        /// </summary>
        [Description("Campos adicionales (Botón)")]
        CamposAdicionales,
        [Description("Causa operación no sujeta"),
            Propiedad("_CausaOperacionNoSujeta")]
        CausaOperacionNoSujeta,
        [Description("Causa operación sujeta"),
            Propiedad("_CausaOperacionSujeta")]
        CausaOperacionSujeta,
        [Description("Clave declarado"),
            Propiedad("_ClaveDeclarado")]
        ClaveDeclarado,
        [Description("Clave operación"),
            Propiedad("_ClaveOperacion")]
        ClaveOperacion,
        [Description("Código(Cliente, Cuenta, Proveedor)"),
            Propiedad("_Codigo")]
        Codigo,
        [Description("Contado"),
            Propiedad("_Contado")]
        Contado,
        [Description("Cuenta bancaria"),
           Propiedad("_CuentaBancaria")]
        CuentaBancaria,
        [Description("Descripción operación"),
            Propiedad("_DescripcionOperacion")]
        DescripcionOperacion,
        [Description("Descripción del bien"),
            Propiedad("_DescripcionBien")]
        DescripcionBien,
        [Description("Dirección operador"), Propiedad("_DireccionOperador")]
        DireccionOperador,
        [Description("Ejercicio"),
           Propiedad("_Ejercicio")]
        Ejercicio,
        [Description("Estado"),
            Propiedad("_Estado")]
        Estado,
        [Description("Estado AEAT"),
            Propiedad("_EstadoAEAT")]
        EstadoAEAT,
        [Description("Factura"),
            Propiedad("_Factura")]
        Factura,
        [Description("Fecha cobro"),
            Propiedad("_FechaCobro")]
        FechaCobro,
        [Description("Fecha de asiento"),
            Propiedad("_FechaAsiento")]
        FechaAsiento,
        [Description("Fecha de operación"),
            Propiedad("_FechaOperacion")]
        FechaOperacion,
        [Description("Fecha de expedición"),
            Propiedad("_FechaExpedicion")]
        FechaExpedicion,
        [Description("Fecha inicio"),
            Propiedad("_FechaInicio")]
        FechaInicio,
        [Description("Fecha de pago"),
            Propiedad("_FechaPago")]
        FechaPago,
        [Description("Fecha partida de inventario"),
            Propiedad("_FechaPartidaInventario")]
        FechaPartidaInventario,
        [Description("Identificación entrega"),
            Propiedad("_IdentificacionEntrega")]
        IdentificacionEntrega,
        [Description("Importe"),
            Propiedad("_Importe")]
        Importe,
        [Description("Incidencia"),
            Propiedad("_Incidencia")]
        Incidencia,
        [Description("IVA"),
            Propiedad("_IVA")]
        IVA,
        [Description("IVA deducible"),
            Propiedad("_IVADeducible")]
        IVADeducible,
        [Description("IVA No deducible"),
            Propiedad("_IVANoDeducible")]
        IVANoDeducible,
        [Description("Medio"),
            Propiedad("_Medio")]
        Medio,
        /// <summary>
        /// The display text NIFCIF differs from the Propiedad name _NIF, so code that matches by
        /// one cannot rely on the other.
        /// </summary>
        [Description("NIFCIF"),
            Propiedad("_NIF")]
        NIF,
        [Description("Número factura expedición"),
            Propiedad("_NumeroFacturaExpedicion")]
        NumeroFacturaExpedicion,
        [Description("Nombre/Razón social"),
            Propiedad("_NombreRazonSocial")]
        NombreRazonSocial,
        [Description("Orden"),
            Propiedad("_Orden")]
        Orden,
        [Description("Otras facturas documentación"),
            Propiedad("_OtrasFacturasDocumentacion")]
        OtrasFacturasDocumentacion,
        [Description("Plazon operación"),
            Propiedad("_PlazoOperacion")]
        PlazoOperacion,
        [Description("Prorrata anual definitiva"),
            Propiedad("_ProrrataAnualDefinitiva")]
        ProrrataAnualDefinitiva,
        [Description("Próximo envío"),
            Propiedad("_ProximoEnvio")]
        ProximoEnvio,
        [Description("Recargo"),
            Propiedad("_Recargo")]
        Recargo,
        [Description("Rectificativa (Botón)")]
        Rectificativa,
        [Description("Regularización anual deducción"),
            Propiedad("_RegularizacionAnualDeduccion")]
        RegularizacionAnualDeduccion,
        [Description("Regularización deducción efectuada"),
            Propiedad("_RegularizacionDeduccionEfectuada")]
        RegularizacionDeduccionEfectuada,
        [Description("Selección"),
            Propiedad("_Seleccion")]
        Seleccion,
        [Description("Tipo de identificación"),
            Propiedad("_TipoIdentificacion")]
        TipoIdentificacion,
        [Description("Tipo de documento"),
            Propiedad("_TipoDocumento")]
        TipoDocumento,
        [Description("Tipo de envío"),
            Propiedad("_TipoEnvio")]
        TipoEnvio,
        [Description("Tipo de operación"),
            Propiedad("_TipoOperacion")]
        TipoOperacion,
        /// <summary>
        /// The member name ModClave differs from its display text Clave, but its Propiedad name
        /// _ModClave follows the member name.
        /// </summary>
        [Description("Clave"),
            Propiedad("_ModClave")]
        ModClave,
        [Description("Tipo Ingreso"),
            Propiedad("_TipoIngreso")]
        TipoIngreso,
        /// <summary>
        /// ImporteCobroRECC and ImportePagoRECC both name _ImporteRECC, so they differ only in
        /// display text and numeric value.
        /// </summary>
        [Description("Importe cobro"),
            Propiedad("_ImporteRECC")]
        ImporteCobroRECC,
        /// <summary>
        /// This has the same display text as FechaCobro above but a different Propiedad name,
        /// _FechaRECC, which FechaPagoRECC also uses.
        /// </summary>
        [Description("Fecha cobro"),
            Propiedad("_FechaRECC")]
        FechaCobroRECC,
        /// <summary>
        /// Ejercicio and Medio each appear twice as display text, once on the plain member and once
        /// on the RECC member, so a Description alone cannot tell them apart.
        /// </summary>
        [Description("Ejercicio"),
            Propiedad("_EjercicioRECC")]
        EjercicioRECC,
        [Description("Medio"),
            Propiedad("_MedioRECC")]
        MedioRECC,
        [Description("Cuenta bancaria o descripción medio de cobro/pago"),
            Propiedad("_CuentaODescripcionMedioRECC")]
        CuentaODescripcionMedioRECC,
        [Description("Importe pago"),
            Propiedad("_ImporteRECC")]
        ImportePagoRECC,
        [Description("Fecha pago RECC"),
            Propiedad("_FechaRECC")]
        FechaPagoRECC,
        /// <summary>
        /// Personalizado still carries a Propiedad attribute, whereas SinPropiedad below has only a
        /// Description, so the two differ for code that reads Propiedad.
        /// </summary>
        [Description("Personalizado"),
            Propiedad("")]
        Personalizado,
        [Description("")]
        SinPropiedad,
        [Description("Identificación bien"),
            Propiedad("_IdentificacionBien")]
        IdentificacionBien,
        [Description("Datos adicionales fra."),
            Propiedad("_DatosAdicionalesFra")]
        DatosAdicionalesFra,
        [Description("Territorio"),Propiedad("_Territorio")]
        Territorio,
        [Description("Causa operación sujeta (Canarias)"),
            Propiedad("_CausaOperacionSujetaCanarias")]
        CausaOperacionSujetaCanarias,
        /// <summary>
        /// From here on, the attributes are written as separate bracket lists, which attaches the
        /// same two attributes as a single comma-separated list.
        /// </summary>
        [Description("Fecha registro")]
        [Propiedad("_FechaRegistro")]
        FechaRegistro,
        [Description("Motivo registro")]
        [Propiedad("_MotivoRegistro")]
        MotivoRegistro,
        [Description("Factura rectificativa")]
        [Propiedad("_TipoFacturaRectificativaDatos")]
        TipoFacturaRectificativaDatos,
        /// <summary>
        /// The member name RegistroPrevio and its Propiedad name _SIIPrevio differ.
        /// LibTipoCompraClave, the last member, has neither attribute.
        /// </summary>
        [Description("Registro previo")]
        [Propiedad("_SIIPrevio")]
        RegistroPrevio,
        // Written from their callers in 024 (Negocio/ModelosFiscalLibros/LibroFactucertBase.cs)
        LibTipoCompraClave
    }
}
