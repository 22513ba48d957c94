/*
 * Maps a value of the nested ExtensionsMantes enum to an extension object for a given IMante, and
 * builds each object through the shared DependencyInjector container. For the chosen value,
 * GetExtensionMante first registers the concrete type with constructor arguments taken from this
 * call: the IMante, plus in most cases an IManteExtGenericoDA retrieved from the same container.
 * It then retrieves that type, so registration must come before retrieval. The m_form value is
 * also gated by a flag read from a global variable, and a value without a case, or a closed flag,
 * yields null.
 */
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using gardenix.offline.DataAccess;
using brinoria.interficies;
using gardenix.offline.Negocio.Documentos;

namespace gardenix.offline.Negocio.Mantes
{
    /// <summary>
    /// Keeps no fields, so each call depends only on its arguments, the container and, for m_form,
    /// the global lot settings. Being internal, the class is visible only inside its own assembly,
    /// and outside code names the enum as ExtensionManteFactory.ExtensionsMantes because it is
    /// nested here.
    /// </summary>
    internal class ExtensionManteFactory
    {
        /// <summary>
        /// Returns the extension for extension, built around mantePrincipal, or null. Each case
        /// takes the same two steps on DependencyInjector.Instance. First, Register&lt;T&gt; with
        /// an InjectionConstructor whose fixed values are mantePrincipal and, for most types, an
        /// IManteExtGenericoDA retrieved on the spot. Then Retrieve&lt;T&gt;. Unity picks the
        /// constructor of T whose parameters fit those values in order, so a type whose constructor
        /// does not accept them fails at retrieval. Nothing is caught here, so such a failure
        /// reaches the caller. Callers must be ready for a null result.
        /// </summary>
        public IExtensionMante GetExtensionMante(ExtensionsMantes extension, IMante mantePrincipal)
        {
            // Starts as null so that any path that assigns nothing returns null instead of
            // failing: factorptos, an integer cast to the enum outside 0 to 78, or m_form with the
            // lot module off.
            IExtensionMante result = null;
            // There is no default branch, so an unmatched value falls through to the final return.
            // Case order here differs from declaration order (m_form comes first although its
            // value is 60), which does not affect matching. A duplicate case label would not
            // compile, so each member maps to at most one type.
            switch (extension)
            {
                // m_form (value 60) is the only case with a precondition: its extension is built
                // only when the lot module is on.
                case ExtensionsMantes.m_form:
                    // Reads the global variable named wo_lotesconfig and casts it to LotesConfig.
                    // If the stored object is of another type the cast throws, and if the lookup
                    // yields null the member access throws, so this global must be set up before
                    // m_form is requested. Example: with _ModuloLotes false, nothing is registered
                    // and the method returns null.
                    if (((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes)
                    {
                        // The registration sits inside the flag check, so with the module off the
                        // container is left untouched for ManteExtFormulas.
                        DependencyInjector.Instance.Register<ManteExtFormulas>(new Unity.Injection.InjectionMember[]
                        {
                            new Unity.Injection.InjectionConstructor(new object[]
                            {
                                mantePrincipal,
                                DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                            })
                        });
                        // Retrieval comes after the registration above so the object is built from
                        // this call's mantePrincipal. Swapping the two steps would keep the
                        // retrieval from seeing these arguments.
                        result = DependencyInjector.Instance.Retrieve<ManteExtFormulas>();
                    }
                    // Reached from both outcomes of the flag check; with the flag off, result is
                    // still null at this point.
                    break;
                // clientes is enum value 0, the first declared member. Because it is the default
                // value of the enum type, an unset ExtensionsMantes variable lands here and builds
                // ManteExtClientes rather than returning null.
                case ExtensionsMantes.clientes:
                    // The IManteExtGenericoDA is retrieved as part of building the argument array,
                    // before Register runs. It is stored as a fixed value in the registration, not
                    // left for the container to resolve while constructing ManteExtClientes.
                    DependencyInjector.Instance.Register<ManteExtClientes>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    // Holds the object the container built for ManteExtClientes; the method hands
                    // it back as IExtensionMante.
                    result = DependencyInjector.Instance.Retrieve<ManteExtClientes>();
                    break;
                // vales (value 59) is handled third here although it is declared after docpedint.
                // It maps to ManteExtVales, which is a different type from the one defvales maps
                // to.
                case ExtensionsMantes.vales:
                    // Values go in the order mantePrincipal, then data access, and Unity matches
                    // them against constructor parameters in that order.
                    DependencyInjector.Instance.Register<ManteExtVales>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtVales>();
                    break;
                // articulo (value 1) builds ManteExtArticulooffline. The type name does not follow
                // the member name, so this case is what ties the two together.
                case ExtensionsMantes.articulo:
                    DependencyInjector.Instance.Register<ManteExtArticulooffline>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtArticulooffline>();
                    break;
                // familias (value 2) maps to ManteExtFamilias with the usual pair of constructor
                // values.
                case ExtensionsMantes.familias:
                    DependencyInjector.Instance.Register<ManteExtFamilias>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtFamilias>();
                    break;
                // subfami (value 3) maps to ManteExtSubFamilias, a type separate from the one
                // built for familias.
                case ExtensionsMantes.subfami:
                    DependencyInjector.Instance.Register<ManteExtSubFamilias>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtSubFamilias>();
                    break;
                // marcas (value 4) maps to ManteExtMarcas. The registration is made again on every
                // call, even when the same value was requested before.
                case ExtensionsMantes.marcas:
                    DependencyInjector.Instance.Register<ManteExtMarcas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtMarcas>();
                    break;
                // carac (value 5) maps to ManteExtCaracteristicas and receives mantePrincipal plus
                // the generic data access.
                case ExtensionsMantes.carac:
                    DependencyInjector.Instance.Register<ManteExtCaracteristicas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCaracteristicas>();
                    break;
                // multicam (value 6) maps to ManteExtCamposAdicionales. The enum member name and
                // the type name differ, so renaming either one requires updating this case.
                case ExtensionsMantes.multicam:
                    DependencyInjector.Instance.Register<ManteExtCamposAdicionales>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCamposAdicionales>();
                    break;
                // tarifas1 (value 7) maps to ManteExtTarifas. The trailing digit belongs to the
                // member name only and has no matching number in the type.
                case ExtensionsMantes.tarifas1:
                    DependencyInjector.Instance.Register<ManteExtTarifas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTarifas>();
                    break;
                // colores (value 8) maps to ManteExtColores. Grouped colours go to a separate type
                // under grupcolo.
                case ExtensionsMantes.colores:
                    DependencyInjector.Instance.Register<ManteExtColores>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtColores>();
                    break;
                // tallas (value 9) maps to ManteExtTallas. gruptall builds a separate group type.
                case ExtensionsMantes.tallas:
                    DependencyInjector.Instance.Register<ManteExtTallas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTallas>();
                    break;
                // gruptall (value 10) maps to ManteExtGrupoTallas with the same two constructor
                // values as tallas.
                case ExtensionsMantes.gruptall:
                    DependencyInjector.Instance.Register<ManteExtGrupoTallas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtGrupoTallas>();
                    break;
                // grupcolo (value 11) maps to ManteExtGrupoColores, kept apart from
                // ManteExtColores.
                case ExtensionsMantes.grupcolo:
                    DependencyInjector.Instance.Register<ManteExtGrupoColores>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtGrupoColores>();
                    break;
                // tcps (value 12) maps to ManteExtTcps with the usual mantePrincipal and
                // data-access values.
                case ExtensionsMantes.tcps:
                    DependencyInjector.Instance.Register<ManteExtTcps>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTcps>();
                    break;
                // clasifica (value 13) maps to ManteExtClasificacionesTPV.
                case ExtensionsMantes.clasifica:
                    DependencyInjector.Instance.Register<ManteExtClasificacionesTPV>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtClasificacionesTPV>();
                    break;
                // proveed (value 14) maps to ManteExtProveedores. If the container cannot build
                // it, the exception from Retrieve propagates and no result is returned.
                case ExtensionsMantes.proveed:
                    DependencyInjector.Instance.Register<ManteExtProveedores>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtProveedores>();
                    break;
                // cuentas (value 15) maps to ManteExtCuentas. This is a different type from the
                // one bancos builds.
                case ExtensionsMantes.cuentas:
                    DependencyInjector.Instance.Register<ManteExtCuentas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCuentas>();
                    break;
                // fpag (value 16) maps to ManteExtFPag. f_cobros, value 27, maps to a separate
                // type.
                case ExtensionsMantes.fpag:
                    DependencyInjector.Instance.Register<ManteExtFPag>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtFPag>();
                    break;
                // lineas (value 17) maps to ManteExtLinDesc. The member name and type name share
                // nothing, so this case is the only link shown.
                case ExtensionsMantes.lineas:
                    DependencyInjector.Instance.Register<ManteExtLinDesc>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtLinDesc>();
                    break;
                // rutas (value 18) maps to ManteExtRutas with the standard two-value constructor.
                case ExtensionsMantes.rutas:
                    DependencyInjector.Instance.Register<ManteExtRutas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtRutas>();
                    break;
                // vendedor (value 19) maps to ManteExtVendedores.
                case ExtensionsMantes.vendedor:
                    DependencyInjector.Instance.Register<ManteExtVendedores>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtVendedores>();
                    break;
                // concep (value 20) maps to ManteExtConCuo. mandconcep, value 24, builds a
                // different type.
                case ExtensionsMantes.concep:
                    DependencyInjector.Instance.Register<ManteExtConCuo>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtConCuo>();
                    break;
                // agencia (value 21) maps to ManteExtAgencias.
                case ExtensionsMantes.agencia:
                    DependencyInjector.Instance.Register<ManteExtAgencias>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtAgencias>();
                    break;
                // tipo_fac (value 22) maps to ManteExtTiposFacturacion.
                case ExtensionsMantes.tipo_fac:
                    DependencyInjector.Instance.Register<ManteExtTiposFacturacion>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTiposFacturacion>();
                    break;
                // canales (value 23) maps to ManteExtCanales with mantePrincipal and the generic
                // data access.
                case ExtensionsMantes.canales:
                    DependencyInjector.Instance.Register<ManteExtCanales>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCanales>();
                    break;
                // mandconcep (value 24) maps to ManteExtConMan, not to the type built for concep.
                case ExtensionsMantes.mandconcep:
                    DependencyInjector.Instance.Register<ManteExtConMan>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtConMan>();
                    break;
                // monmante (value 25) maps to ManteExtDivisa.
                case ExtensionsMantes.monmante:
                    DependencyInjector.Instance.Register<ManteExtDivisa>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtDivisa>();
                    break;
                // tipo_iva (value 26) maps to ManteExtTiposIva.
                case ExtensionsMantes.tipo_iva:
                    DependencyInjector.Instance.Register<ManteExtTiposIva>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTiposIva>();
                    break;
                // f_cobros (value 27) maps to ManteExtFormasCobro.
                case ExtensionsMantes.f_cobros:
                    DependencyInjector.Instance.Register<ManteExtFormasCobro>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtFormasCobro>();
                    break;
                // cajas (value 28) maps to ManteExtCajas.
                case ExtensionsMantes.cajas:
                    DependencyInjector.Instance.Register<ManteExtCajas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCajas>();
                    break;
                // empleado (value 29) maps to ManteExtEmpleados. operarios and usuarios each build
                // their own types further down.
                case ExtensionsMantes.empleado:
                    DependencyInjector.Instance.Register<ManteExtEmpleados>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtEmpleados>();
                    break;
                // bancos (value 30) maps to ManteExtCuentasBancarias. entidad, value 33, maps to a
                // different type.
                case ExtensionsMantes.bancos:
                    DependencyInjector.Instance.Register<ManteExtCuentasBancarias>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCuentasBancarias>();
                    break;
                // almacen (value 31) maps to ManteExtAlmacenoffline, one of the types whose name
                // ends in offline.
                case ExtensionsMantes.almacen:
                    DependencyInjector.Instance.Register<ManteExtAlmacenoffline>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtAlmacenoffline>();
                    break;
                // letras (value 32) maps to ManteExtSerieoffline. The member name does not match
                // the type name.
                case ExtensionsMantes.letras:
                    DependencyInjector.Instance.Register<ManteExtSerieoffline>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtSerieoffline>();
                    break;
                // entidad (value 33) maps to ManteExtEntidadesBancarias, separate from the bancos
                // type.
                case ExtensionsMantes.entidad:
                    DependencyInjector.Instance.Register<ManteExtEntidadesBancarias>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtEntidadesBancarias>();
                    break;
                // idioma (value 34) maps to ManteExtIdiomas.
                case ExtensionsMantes.idioma:
                    DependencyInjector.Instance.Register<ManteExtIdiomas>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtIdiomas>();
                    break;
                // obra (value 35) maps to ManteExtObras.
                case ExtensionsMantes.obra:
                    DependencyInjector.Instance.Register<ManteExtObras>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtObras>();
                    break;
                // tipo_ret (value 36) maps to ManteExtTiposRetencion.
                case ExtensionsMantes.tipo_ret:
                    DependencyInjector.Instance.Register<ManteExtTiposRetencion>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTiposRetencion>();
                    break;
                // defvales (value 37) maps to ManteExtDefinicionVales; the vales member builds
                // ManteExtVales instead.
                case ExtensionsMantes.defvales:
                    DependencyInjector.Instance.Register<ManteExtDefinicionVales>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtDefinicionVales>();
                    break;
                // nivel1 to nivel4 (values 38 to 41) each map to their own ManteExtNivel type.
                // Adding a fifth level would need both a new enum member and a new case here.
                case ExtensionsMantes.nivel1:
                    DependencyInjector.Instance.Register<ManteExtNivel1>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtNivel1>();
                    break;
                // nivel2 (value 39) builds ManteExtNivel2 with the same arguments as nivel1.
                case ExtensionsMantes.nivel2:
                    DependencyInjector.Instance.Register<ManteExtNivel2>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtNivel2>();
                    break;
                // nivel3 (value 40) builds ManteExtNivel3.
                case ExtensionsMantes.nivel3:
                    DependencyInjector.Instance.Register<ManteExtNivel3>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtNivel3>();
                    break;
                // nivel4 (value 41) builds ManteExtNivel4, the last of the numbered levels.
                case ExtensionsMantes.nivel4:
                    DependencyInjector.Instance.Register<ManteExtNivel4>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtNivel4>();
                    break;
                // plans (value 42) maps to ManteExtPlanContable.
                case ExtensionsMantes.plans:
                    DependencyInjector.Instance.Register<ManteExtPlanContable>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtPlanContable>();
                    break;
                // secundar (value 43) maps to ManteExtNivelAnalitico, a type outside the nivel1 to
                // nivel4 series.
                case ExtensionsMantes.secundar:
                    DependencyInjector.Instance.Register<ManteExtNivelAnalitico>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtNivelAnalitico>();
                    break;
                // suplidos (value 44) maps to ManteExtConceptosSuplidos.
                case ExtensionsMantes.suplidos:
                    DependencyInjector.Instance.Register<ManteExtConceptosSuplidos>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtConceptosSuplidos>();
                    break;
                // concegasto (value 45) maps to ManteExtConceptosGastosIngresos.
                case ExtensionsMantes.concegasto:
                    DependencyInjector.Instance.Register<ManteExtConceptosGastosIngresos>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtConceptosGastosIngresos>();
                    break;
                // conirpf (value 46) maps to ManteExtConceptosLibros.
                case ExtensionsMantes.conirpf:
                    DependencyInjector.Instance.Register<ManteExtConceptosLibros>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtConceptosLibros>();
                    break;
                // gruposemp (value 47) is one of three cases whose registration carries only
                // mantePrincipal, so no IManteExtGenericoDA is retrieved.
                case ExtensionsMantes.gruposemp:
                    // With a single value, Unity looks for a ManteExtGruposEmpoffline constructor
                    // that accepts just the IMante. Adding a data-access value here would require
                    // a matching two-parameter constructor.
                    DependencyInjector.Instance.Register<ManteExtGruposEmpoffline>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtGruposEmpoffline>();
                    break;
                // transitodua (value 48) builds ExtensionDocTransitoDUA. This type belongs to the
                // ExtensionDoc family rather than the ManteExt family but is registered the same
                // way.
                case ExtensionsMantes.transitodua:
                    DependencyInjector.Instance.Register<ExtensionDocTransitoDUA>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ExtensionDocTransitoDUA>();
                    break;
                // partescostes (value 49) builds ExtensionDocPartesCoste with mantePrincipal and
                // data access.
                case ExtensionsMantes.partescostes:
                    DependencyInjector.Instance.Register<ExtensionDocPartesCoste>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ExtensionDocPartesCoste>();
                    break;
                // produc (value 50) builds ExtensionDocAlbProduccion. transform, value 77, builds
                // a related ExtensionDoc type.
                case ExtensionsMantes.produc:
                    DependencyInjector.Instance.Register<ExtensionDocAlbProduccion>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ExtensionDocAlbProduccion>();
                    break;
                // prev_pag (value 51) registers ManteExtPrevisionesPago with mantePrincipal alone,
                // like gruposemp.
                case ExtensionsMantes.prev_pag:
                    DependencyInjector.Instance.Register<ManteExtPrevisionesPago>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtPrevisionesPago>();
                    break;
                // prev_cob (value 52) likewise passes only mantePrincipal, to
                // ManteExtPrevisionesCobro.
                case ExtensionsMantes.prev_cob:
                    DependencyInjector.Instance.Register<ManteExtPrevisionesCobro>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtPrevisionesCobro>();
                    break;
                // secciones (value 53) returns to the two-value pattern with ManteExtSecciones.
                case ExtensionsMantes.secciones:
                    DependencyInjector.Instance.Register<ManteExtSecciones>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtSecciones>();
                    break;
                // tipo_cost (value 54) maps to ManteExtTiposCoste.
                case ExtensionsMantes.tipo_cost:
                    DependencyInjector.Instance.Register<ManteExtTiposCoste>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTiposCoste>();
                    break;
                // tipo_opera (value 55) maps to ManteExtTiposOperacion. operacion, the next value,
                // builds a different type.
                case ExtensionsMantes.tipo_opera:
                    DependencyInjector.Instance.Register<ManteExtTiposOperacion>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTiposOperacion>();
                    break;
                // operacion (value 56) maps to ManteExtOperaciones.
                case ExtensionsMantes.operacion:
                    DependencyInjector.Instance.Register<ManteExtOperaciones>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtOperaciones>();
                    break;
                // actividad (value 57) maps to ManteExtActividades.
                case ExtensionsMantes.actividad:
                    DependencyInjector.Instance.Register<ManteExtActividades>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtActividades>();
                    break;
                // docpedint (value 58) maps to ManteExtSolicitudMaterial. The member name and the
                // type name differ.
                case ExtensionsMantes.docpedint:
                    DependencyInjector.Instance.Register<ManteExtSolicitudMaterial>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtSolicitudMaterial>();
                    break;
                // g_contri (value 61) maps to ManteExtGrupoContribuyentes. It follows m_form in
                // the enum.
                case ExtensionsMantes.g_contri:
                    DependencyInjector.Instance.Register<ManteExtGrupoContribuyentes>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtGrupoContribuyentes>();
                    break;
                // modrefec (value 62) maps to ManteExtReferenciasCatastrales.
                case ExtensionsMantes.modrefec:
                    DependencyInjector.Instance.Register<ManteExtReferenciasCatastrales>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtReferenciasCatastrales>();
                    break;
                // cia_cred (value 63) maps to ManteExtCompaniasCredito. ticredit builds the
                // related types extension.
                case ExtensionsMantes.cia_cred:
                    DependencyInjector.Instance.Register<ManteExtCompaniasCredito>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCompaniasCredito>();
                    break;
                // ticredit (value 64) maps to ManteExtTiposCredito.
                case ExtensionsMantes.ticredit:
                    DependencyInjector.Instance.Register<ManteExtTiposCredito>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTiposCredito>();
                    break;
                // plefact (value 65) maps to ManteExtPlantillasFacturaElectronica. plaventa builds
                // a different plantillas type.
                case ExtensionsMantes.plefact:
                    DependencyInjector.Instance.Register<ManteExtPlantillasFacturaElectronica>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtPlantillasFacturaElectronica>();
                    break;
                // operarios (value 66) maps to ManteExtOperarios.
                case ExtensionsMantes.operarios:
                    DependencyInjector.Instance.Register<ManteExtOperarios>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtOperarios>();
                    break;
                // usuarios (value 67) maps to ManteExtUsuarios.
                case ExtensionsMantes.usuarios:
                    DependencyInjector.Instance.Register<ManteExtUsuarios>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtUsuarios>();
                    break;
                // multconf (value 68) maps to ManteExtConfComunicaciones.
                case ExtensionsMantes.multconf:
                    DependencyInjector.Instance.Register<ManteExtConfComunicaciones>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtConfComunicaciones>();
                    break;
                // tipo_reg (value 69) maps to ManteExtTiposRegularizacion.
                case ExtensionsMantes.tipo_reg:
                    DependencyInjector.Instance.Register<ManteExtTiposRegularizacion>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtTiposRegularizacion>();
                    break;
                // recep_pa (value 71) is handled before rem_banc (value 70), the reverse of their
                // declaration order, which does not change matching. It builds
                // ManteExtPagareCobro.
                case ExtensionsMantes.recep_pa:
                    DependencyInjector.Instance.Register<ManteExtPagareCobro>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtPagareCobro>();
                    break;
                // rem_banc (value 70) maps to ManteExtRemesaCobro.
                case ExtensionsMantes.rem_banc:
                    DependencyInjector.Instance.Register<ManteExtRemesaCobro>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtRemesaCobro>();
                    break;
                // empresa (value 72) maps to ManteExtEmpresa_Offline, which spells its suffix
                // differently from the other offline types.
                case ExtensionsMantes.empresa:
                    DependencyInjector.Instance.Register<ManteExtEmpresa_Offline>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtEmpresa_Offline>();
                    break;
                // gtos_com (value 73) maps to ManteExtGastoAdicional.
                case ExtensionsMantes.gtos_com:
                    DependencyInjector.Instance.Register<ManteExtGastoAdicional>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtGastoAdicional>();
                    break;
                // inventar (value 74) maps to ManteExtCuentaSituacion. The member name and the
                // type name differ.
                case ExtensionsMantes.inventar:
                    DependencyInjector.Instance.Register<ManteExtCuentaSituacion>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtCuentaSituacion>();
                    break;
                // agenda (value 75) maps to ManteExtFuturoCliente.
                case ExtensionsMantes.agenda:
                    DependencyInjector.Instance.Register<ManteExtFuturoCliente>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtFuturoCliente>();
                    break;
                // transform (value 77) builds ExtensionDocAlbTransformacion. factorptos, value 76,
                // sits between agenda and transform and has no case.
                case ExtensionsMantes.transform:
                    DependencyInjector.Instance.Register<ExtensionDocAlbTransformacion>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ExtensionDocAlbTransformacion>();
                    break;
                // plaventa (value 78), the last member, maps to ManteExtPlantillasDocumentos and
                // is the final case before the shared return.
                case ExtensionsMantes.plaventa:
                    DependencyInjector.Instance.Register<ManteExtPlantillasDocumentos>(new Unity.Injection.InjectionMember[]
                    {
                        new Unity.Injection.InjectionConstructor(new object[]
                        {
                            mantePrincipal,
                            DependencyInjector.Instance.Retrieve<IManteExtGenericoDA>()
                        })
                    });
                    result = DependencyInjector.Instance.Retrieve<ManteExtPlantillasDocumentos>();
                    break;
            }
            // This is the only exit. It returns whatever the matched case stored, or the initial
            // null.
            return result;
        }

        /// <summary>
        /// Members have no explicit values, so they are numbered from 0 in declaration order: 79
        /// members, 0 to 78. Inserting or reordering members shifts every later number, which
        /// matters to any code that converts these values to or from integers. Appending at the end
        /// keeps existing numbers.
        /// </summary>
        public enum ExtensionsMantes
        {
            /// <summary>
            /// Value 0, which is also default(ExtensionsMantes).
            /// </summary>
            clientes,
            articulo,
            familias,
            subfami,
            marcas,
            carac,
            multicam,
            tarifas1,
            colores,
            tallas,
            gruptall,
            grupcolo,
            tcps,
            clasifica,
            proveed,
            cuentas,
            fpag,
            lineas,
            rutas,
            vendedor,
            concep,
            agencia,
            tipo_fac,
            canales,
            mandconcep,
            monmante,
            tipo_iva,
            f_cobros,
            cajas,
            empleado,
            bancos,
            almacen,
            letras,
            entidad,
            idioma,
            obra,
            tipo_ret,
            defvales,
            nivel1,
            nivel2,
            nivel3,
            nivel4,
            plans,
            secundar,
            suplidos,
            concegasto,
            conirpf,
            /// <summary>
            /// gruposemp is 47; its case passes only mantePrincipal to the constructor.
            /// </summary>
            gruposemp,
            transitodua,
            partescostes,
            produc,
            /// <summary>
            /// prev_pag (51) and prev_cob (52) also pass only mantePrincipal.
            /// </summary>
            prev_pag,
            prev_cob,
            secciones,
            tipo_cost,
            tipo_opera,
            operacion,
            actividad,
            docpedint,
            /// <summary>
            /// vales is 59. Its case sits near the top of the switch, but its number comes from
            /// this position.
            /// </summary>
            vales,
            /// <summary>
            /// m_form is 60. It is the only member whose extension depends on the wo_lotesconfig
            /// global flag.
            /// </summary>
            m_form,
            g_contri,
            modrefec,
            cia_cred,
            ticredit,
            plefact,
            operarios,
            usuarios,
            multconf,
            tipo_reg,
            rem_banc,
            recep_pa,
            empresa,
            gtos_com,
            inventar,
            agenda,
            /// <summary>
            /// factorptos is 76 and has no case in GetExtensionMante, so requesting it returns
            /// null.
            /// </summary>
            factorptos,
            transform,
            /// <summary>
            /// plaventa is 78, the highest value. New members added after it leave all existing
            /// numbers unchanged.
            /// </summary>
            plaventa
        }
    }
}
