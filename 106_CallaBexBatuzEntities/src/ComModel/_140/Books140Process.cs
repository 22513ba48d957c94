/*
 * Dispatches on the exact runtime type of a book entity, covering twenty registration types and
 * twenty annulation types, to pick the schema, mapper, section code, disposal call or numeric code
 * that belongs to it. XMLValidate checks an XML file, and MappedObjectCom builds the generated
 * schema object from the entity. TypeBook reads header identity values and strips '|' from the
 * stored name, DisposeBatuzObject releases the entity, and SeNumtMsgErrorModel returns a code per
 * type. Every method clears the one static message field on entry, so MsgError only describes the
 * latest call. Each method has its own branch list, so a new type needs a branch in all five.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.Batuz.Entities.ComModel._140
{
    /// <summary>
    /// Apart from the shared message field the class holds no state. Every method takes the entity
    /// as plain object and compares GetType() with concrete classes using ==. An instance of a
    /// derived class therefore matches no branch and falls through to that method's default result.
    /// The coverage attribute affects only coverage tooling, not behaviour.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class Books140Process
    {
        /// <summary>
        /// Holds the last error text. All five public methods set it to null on entry, and only
        /// XMLValidate and MappedObjectCom ever assign anything else. After TypeBook,
        /// DisposeBatuzObject or SeNumtMsgErrorModel it is therefore always null, even when those
        /// methods fail or throw. Being static, one value is shared by every caller and every
        /// thread using this class.
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Read it straight after the call whose error you want, because the next call on this
        /// class clears or overwrites it. After XMLValidate it carries the validator's message.
        /// After MappedObjectCom it carries either the mapper's own text or a string starting with
        /// "2003 |".
        /// </summary>
        public static string MsgError { get { return _msgError; } }
        /// <summary>
        /// Valida un determinado XML
        /// </summary>
        /// <param name="xmlFile">Ruta del fichero XML</param>
        public static bool XMLValidate(object oBatuz, string xmlFile)
        {
            // Stays false when the object's type matches none of the branches. An unrecognised
            // entity type therefore reads as a failed validation rather than raising an exception.
            bool isOk = false;

            // Cleared first so that a message from an earlier call cannot leak into this one. It
            // is assigned again from the validator just before returning.
            _msgError = null;

            // Shared base location passed to Tools.Xml.ValidateXml by every branch, each with its
            // own schema file name, so relocating the schemas means editing only this value. The
            // file names encode the book section (140_2_1 is section 2.1), the request kind and a
            // version suffix.
            string BatuzXSD = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/";

            // The checks use exact type equality and are independent ifs rather than else-ifs, so
            // every condition is evaluated on each call. A null oBatuz makes this first GetType()
            // throw a NullReferenceException, which this method does not catch. In that case the
            // validator is never called and _msgError stays null.
            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaConSGCom))
            {
                // Section 1.1 is the only registration schema here whose name ends in AltaPeticion
                // rather than AltaModifPeticion. Its V1_0_2 suffix equals the V1_0_2 namespace of
                // the mapper that MappedObjectCom uses for this type. The mapper and the schema
                // name therefore have to change together.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_1_1_Ingresos_ConfacturaConSG_AltaPeticion_V1_0_2.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaSinSGCom))
            {
                // Section 1.2 validates against V1_0_3, the highest version suffix in this method.
                // MappedObjectCom maps the same type with the mapper from its V1_0_3 namespace.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_1_2_Ingresos_ConfacturaSinSG_AltaModifPeticion_V1_0_3.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_SinfacturaCom))
            {
                // Section 1.3 is validated with a V1_0_2 schema, and its mapper in MappedObjectCom
                // also comes from V1_0_2.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_1_3_Ingresos_Sinfactura_AltaModifPeticion_V1_0_2.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_ConfacturaCom))
            {
                // Section 2.1, V1_0_2. The expense types follow the same naming pattern as the
                // income types above, with the section segment changing from 1_x to 2_x.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_2_1_Gastos_Confactura_AltaModifPeticion_V1_0_2.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_SinfacturaCom))
            {
                // Section 2.2, also V1_0_2, which is the last registration schema at that version.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_2_2_Gastos_Sinfactura_AltaModifPeticion_V1_0_2.xsd", "");
            }

            // The class name BienesAltaCom has no underscore, unlike Bienes_MejoraCom and the
            // other section 3 types. Its annulation counterpart is Bienes_Alta_AnulCom. A typeof
            // that misspells either name does not compile; one that names a different existing
            // class compiles, but the branch then never runs for the intended entity.
            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.BienesAltaCom))
            {
                // Sections 3.1, 3.3 and 3.4 use V1_0_1 schemas, while 3.2 uses V1_0_0. Each choice
                // lines up with the mapper version picked for the same type in MappedObjectCom.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_1_Bienes_Alta_AltaModifPeticion_V1_0_1.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_MejoraCom))
            {
                // Section 3.2 is the one section 3 schema at V1_0_0.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_2_Bienes_Mejora_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_BajaCom))
            {
                // Section 3.3 at V1_0_1, the same as 3.1 and 3.4.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_3_Bienes_Baja_AltaModifPeticion_V1_0_1.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_RegularizacionCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_4_Bienes_Regularizacion_AltaModifPeticion_V1_0_1.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
            {
                // From section 4.1 to the end of the registration list, every schema name carries
                // the V1_0_0 suffix.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_4_1_DeterminadasOpIntracomunitarias_TransfPericialesOtros_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
            {
                // Section 4.2 shares its 140_4 prefix with 4.1; only the second digit and the
                // descriptive part of the name differ.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_4_2_DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_CobrosCom))
            {
                // Sections 5.1 and 5.2 differ only in the Cobros or Pagos part of the type and
                // file names. Swapping the two typeof checks would validate each file against the
                // other's schema.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_5_1_CriterioCajaCriterioCobrosYPagos_Cobros_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_PagosCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_5_2_CriterioCajaCriterioCobrosYPagos_Pagos_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.ProvisionesYSuplidosCom))
            {
                // Section 6 has no sub-number, so its file segment is 140_6 with no second digit.
                // TypeBook reports this section as "6", not "6.0".
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_6_ProvisionesYSuplidos_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_VariacionesExistenciasCom))
            {
                // Section 7.1 opens the group of four 7.x registration schemas, which all share
                // the OtraInfoTrascTributaria prefix.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_1_OtraInfoTrascTributaria_VariacionesExistencias_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_2_OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_TransmisionesInmueblesCom))
            {
                // Section 7.3 follows the same prefix and version as 7.1, 7.2 and 7.4.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_3_OtraInfoTrascTributaria_TransmisionesInmuebles_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_4_OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_AltaCom))
            {
                // Section 8.1. Together with 8.2 just below, it closes the registration list
                // before the annulation types start.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_8_1_Agrupaciones_Alta_AltaModifPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_BajaCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_8_2_Agrupaciones_Baja_AltaModifPeticion_V1_0_0.xsd", "");
            }

            // The annulation branches mirror the registration list in the same section order. Each
            // uses an AnulacionPeticion schema at V1_0_0 under the same section segment. An
            // Ingresos_ConfacturaConSG_AnulCom file is therefore checked against the 140_1_1
            // annulation schema, not the 140_1_1 registration one.
            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaConSG_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_1_1_Ingresos_ConfacturaConSG_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaSinSG_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_1_2_Ingresos_ConfacturaSinSG_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_Sinfactura_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_1_3_Ingresos_Sinfactura_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Confactura_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_2_1_Gastos_Confactura_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Sinfactura_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_2_2_Gastos_Sinfactura_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Alta_AnulCom))
            {
                // The annulation class for section 3.1 is Bienes_Alta_AnulCom, with an underscore,
                // although the registration class is BienesAltaCom.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_1_Bienes_Alta_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Mejora_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_2_Bienes_Mejora_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Baja_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_3_Bienes_Baja_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Regularizacion_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_3_4_Bienes_Regularizacion_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_4_1_DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_4_2_DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_5_1_CriterioCajaCriterioCobrosYPagos_Cobros_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_5_2_CriterioCajaCriterioCobrosYPagos_Pagos_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.ProvisionesYSuplidos_AnulCom))
            {
                // Section 6 annulation keeps the single-digit 140_6 segment, just like its
                // registration schema.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_6_ProvisionesYSuplidos_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_VariacionesExistencias_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_1_OtraInfoTrascTributaria_VariacionesExistencias_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_2_OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_3_OtraInfoTrascTributaria_TransmisionesInmuebles_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_7_4_OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Alta_AnulCom))
            {
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_8_1_Agrupaciones_Alta_AnulacionPeticion_V1_0_0.xsd", "");
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Baja_AnulCom))
            {
                // This is the last branch. If the type matched none of the forty checks, isOk is
                // still false at this point.
                isOk = Tools.Xml.ValidateXml(xmlFile, BatuzXSD, "LROE_PF_140_8_2_Agrupaciones_Baja_AnulacionPeticion_V1_0_0.xsd", "");
            }

            // This copy runs after the chain whatever happened. Even when no branch ran, MsgError
            // takes whatever Tools.Xml.MsgError currently holds.
            _msgError = Tools.Xml.MsgError;

            // True only when some branch matched and the validator returned true for that file and
            // schema.
            return isOk;
        }

        /// <summary>
        /// Se invoca el método de Mapeo que corresponda
        /// </summary>
        /// <param name="BatuzXSDGenerated">Referencia al objeto XSD</param>
        public static bool MappedObjectCom(object oBatuz, ref object BatuzXSDGenerated)
        {
            // The default result. It becomes true only in the check after the chain, never inside
            // a branch.
            bool isOk = false;

            // Receives the chosen mapper's static MsgError. It stays null when no branch runs, and
            // that leads to the bare "2003 |" message further down if the output is also null.
            string strMsgError = null;

            // Cleared so that the check after the chain starts from a known null value.
            _msgError = null;

            // The try wraps the whole dispatch. A failing cast, a mapper exception or a null
            // oBatuz therefore ends as a 2003 message instead of propagating to the caller.
            try
            {
                // Each branch does three things: it casts the entity to the Interfaces140
                // interface the mapper accepts, stores the mapper's result in the ref argument,
                // and then reads that mapper's static MsgError. The read has to come after the
                // mapping call, so that it sees the state this call left behind.
                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaConSGCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_2.Ingresos_ConfacturaConSGAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)oBatuz);

                    // The mapper namespace V1_0_2 matches the version suffix of the 140_1_1 schema
                    // chosen for this type in XMLValidate. Output from this mapper is thus checked
                    // against the schema of the same version.
                    strMsgError = Mapping._140.Invoice.V1_0_2.Ingresos_ConfacturaConSGAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaSinSGCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_3.Ingresos_ConfacturaSinSGAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)oBatuz);

                    // Section 1.2 is the only type mapped with a V1_0_3 mapper. This namespace and
                    // the V1_0_3 schema name in XMLValidate have to change together.
                    strMsgError = Mapping._140.Invoice.V1_0_3.Ingresos_ConfacturaSinSGAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_SinfacturaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_2.Ingresos_SinfacturaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)oBatuz);

                    // Section 1.3 uses the V1_0_2 mapper, matching its V1_0_2 schema.
                    strMsgError = Mapping._140.Invoice.V1_0_2.Ingresos_SinfacturaAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_ConfacturaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_2.Gastos_ConfacturaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)oBatuz);

                    // The expense mappers for sections 2.1 and 2.2 are both in V1_0_2.
                    strMsgError = Mapping._140.Invoice.V1_0_2.Gastos_ConfacturaAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_SinfacturaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_2.Gastos_SinfacturaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_2.Gastos_SinfacturaAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.BienesAltaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_1.BienesAltaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)oBatuz);

                    // Sections 3.1, 3.3 and 3.4 use V1_0_1 mappers. This class is
                    // BienesAltaAutomapper, without the underscore that the other section 3
                    // mappers have.
                    strMsgError = Mapping._140.Invoice.V1_0_1.BienesAltaAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_MejoraCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.Bienes_MejoraAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)oBatuz);

                    // Section 3.2 uses the V1_0_0 mapper, in line with its V1_0_0 schema.
                    strMsgError = Mapping._140.Invoice.V1_0_0.Bienes_MejoraAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_BajaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_1.Bienes_BajaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_1.Bienes_BajaAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_RegularizacionCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_1.Bienes_RegularizacionAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_1.Bienes_RegularizacionAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtrosAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)oBatuz);

                    // Every remaining registration mapper, from section 4.1 to 8.2, lives in
                    // V1_0_0.
                    strMsgError = Mapping._140.Invoice.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtrosAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_CobrosCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.CriterioCajaCriterioCobrosYPagos_CobrosAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.CriterioCajaCriterioCobrosYPagos_CobrosAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_PagosCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.CriterioCajaCriterioCobrosYPagos_PagosAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.CriterioCajaCriterioCobrosYPagos_PagosAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.ProvisionesYSuplidosCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.ProvisionesYSuplidosAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)oBatuz);

                    // Section 6 mapper, V1_0_0, cast through IProvisionesYSuplidosCom.
                    strMsgError = Mapping._140.Invoice.V1_0_0.ProvisionesYSuplidosAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_VariacionesExistenciasCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_VariacionesExistenciasAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_VariacionesExistenciasAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_TransmisionesInmueblesCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_TransmisionesInmueblesAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_TransmisionesInmueblesAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_AltaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.Agrupaciones_AltaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)oBatuz);

                    strMsgError = Mapping._140.Invoice.V1_0_0.Agrupaciones_AltaAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_BajaCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Invoice.V1_0_0.Agrupaciones_BajaAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)oBatuz);

                    // Last registration branch. The annulation branches follow, each using its own
                    // _AnulCom interface.
                    strMsgError = Mapping._140.Invoice.V1_0_0.Agrupaciones_BajaAutomapper.MsgError;
                }

                // Annulation mappers all come from the Annulation.V1_0_0 namespace and take the
                // Annulation interfaces, whose names end in _AnulCom. This mirrors the
                // AnulacionPeticion V1_0_0 schemas chosen in XMLValidate.
                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaConSG_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Ingresos_ConfacturaConSG_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Ingresos_ConfacturaConSG_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaSinSG_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Ingresos_ConfacturaSinSG_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Ingresos_ConfacturaSinSG_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_Sinfactura_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Ingresos_Sinfactura_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Ingresos_Sinfactura_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Confactura_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Gastos_Confactura_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Gastos_Confactura_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Sinfactura_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Gastos_Sinfactura_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Gastos_Sinfactura_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Alta_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Bienes_Alta_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)oBatuz);

                    // Section 3.1 annulation. The mapper name keeps the underscore,
                    // Bienes_Alta_AnulAutomapper, unlike the registration mapper.
                    strMsgError = Mapping._140.Annulation.V1_0_0.Bienes_Alta_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Mejora_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Bienes_Mejora_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Bienes_Mejora_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Baja_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Bienes_Baja_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Bienes_Baja_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Regularizacion_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Bienes_Regularizacion_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Bienes_Regularizacion_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.CriterioCajaCriterioCobrosYPagos_Cobros_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.CriterioCajaCriterioCobrosYPagos_Cobros_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.CriterioCajaCriterioCobrosYPagos_Pagos_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.CriterioCajaCriterioCobrosYPagos_Pagos_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.ProvisionesYSuplidos_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.ProvisionesYSuplidos_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)oBatuz);

                    // Section 6 annulation mapper, V1_0_0, like all the annulation mappers.
                    strMsgError = Mapping._140.Annulation.V1_0_0.ProvisionesYSuplidos_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_VariacionesExistencias_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_VariacionesExistencias_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_VariacionesExistencias_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Alta_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Agrupaciones_Alta_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)oBatuz);

                    strMsgError = Mapping._140.Annulation.V1_0_0.Agrupaciones_Alta_AnulAutomapper.MsgError;
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Baja_AnulCom))
                {
                    //Mapeamos
                    BatuzXSDGenerated = Mapping._140.Annulation.V1_0_0.Agrupaciones_Baja_AnulAutomapper.EntitiesAutoMapping((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)oBatuz);

                    // Last branch. For a type that matched nothing, BatuzXSDGenerated still holds
                    // whatever the caller passed in.
                    strMsgError = Mapping._140.Annulation.V1_0_0.Agrupaciones_Baja_AnulAutomapper.MsgError;
                }

                // _msgError was cleared at entry and nothing inside the try assigns it, so this
                // block runs whenever the chain finished without an exception. Success is judged
                // only by a non-null output, and the mapper's message is ignored when output
                // exists. For an unmatched type the result follows the caller's value: passing
                // null gives false, while passing an existing object gives true.
                if (_msgError == null)
                {
                    // OK
                    isOk = (BatuzXSDGenerated != null);

                    // Reached when the output is null, either because the mapper returned null or
                    // because no branch ran and the caller passed null.
                    if (!isOk)
                    {
                        // If the mapper returned null and left MsgError null, the message is "2003
                        // |". If the mapper's MsgError is some text, that text is used as it is,
                        // without the 2003 prefix.
                        _msgError = (strMsgError == null) ? "2003 |" : strMsgError;
                    }
                }
            }
            catch (Exception eMapped)
            {
                // Any exception ends up here, including the NullReferenceException from a null
                // oBatuz. The message becomes "2003 | Exception: " followed by the exception text,
                // and isOk stays false. BatuzXSDGenerated is not reset, so it keeps whatever it
                // held when the exception occurred.
                _msgError = "2003 | Exception: " + eMapped.Message;
            }

            // True only when no exception occurred and BatuzXSDGenerated is non-null afterwards.
            // MsgError is null exactly in that case.
            return isOk;
        }

        /// <summary>
        /// Busca la definición de un determinado objeto y le asigna nuevos atributos que no puede asignar en modo "ReadOnly"
        /// Devuelve el objeto tipo de Libro afectado
        /// </summary>
        public static object TypeBook(object value, ref string apartadoLibro, ref string nifLibro, ref string nrsLibro, ref string ejecicioLibro)
        {
            // Stays null for an unrecognised type. The ref strings are then left exactly as the
            // caller passed them, so their values mean something only when the return value is
            // non-null.
            object retVal = null;

            // Cleared although this method never records an error. After it returns or throws,
            // MsgError is null.
            _msgError = null;

            // Exact type match, as in the other methods. A null value throws here from GetType(),
            // and nothing in this method catches it.
            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaConSGCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)value;
                // Invoice and annulation types of the same book share a section code. Both
                // Ingresos_ConfacturaConSGCom and Ingresos_ConfacturaConSG_AnulCom give "1.1", so
                // this value alone does not tell a registration from an annulation.
                apartadoLibro = "1.1";
                // NIF is read through Cabecera.ObligadoTributario. A null Cabecera or
                // ObligadoTributario throws here, after apartadoLibro has already been overwritten
                // in the caller's variable.
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)value).Cabecera.ObligadoTributario.NIF;
                // The name is captured before the pipe replacement below, so nrsLibro keeps any
                // '|' characters. A stored name "A|B" comes back in nrsLibro as "A|B", while the
                // entity ends up holding "A B".
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                // Ejercicio is handed back as its ToString() text. The next statement then
                // rewrites the entity's name in place, turning every '|' into a space. If the name
                // is null, that statement throws a NullReferenceException after all four ref
                // values have already been set.
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            // Same steps as section 1.1. retVal is the very instance passed in, only viewed
            // through the interface, so the name change is visible through both references.
            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaSinSGCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)value;
                // Section 1.2, which gets code 1102 from SeNumtMsgErrorModel and the V1_0_3 schema
                // in XMLValidate.
                apartadoLibro = "1.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_SinfacturaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)value;
                // Section 1.3, code 1103 in SeNumtMsgErrorModel.
                apartadoLibro = "1.3";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_ConfacturaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)value;
                // Section 2.1. Sections start over from .1 with each new leading digit.
                apartadoLibro = "2.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_SinfacturaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)value;
                apartadoLibro = "2.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.BienesAltaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)value;
                // Section 3.1 for BienesAltaCom, whose class name has no underscore.
                apartadoLibro = "3.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_MejoraCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)value;
                apartadoLibro = "3.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_BajaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)value;
                apartadoLibro = "3.3";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_RegularizacionCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)value;
                // Section 3.4, the last section 3 entry and code 1109 in SeNumtMsgErrorModel.
                apartadoLibro = "3.4";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value;
                // Section 4.1, the first type whose mapper and schema are both V1_0_0 in the other
                // methods.
                apartadoLibro = "4.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value;
                apartadoLibro = "4.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_CobrosCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)value;
                apartadoLibro = "5.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_PagosCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)value;
                // Section 5.2, which differs from 5.1 only in the Pagos part of the type name.
                apartadoLibro = "5.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.ProvisionesYSuplidosCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)value;
                // Section 6 is reported as the single digit "6", with no ".0". Code that splits
                // this value on '.' gets one part here and two parts for every other section.
                apartadoLibro = "6";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_VariacionesExistenciasCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)value;
                // Section 7.1 opens the four 7.x types, which TypeBook handles in exactly the same
                // way.
                apartadoLibro = "7.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)value;
                apartadoLibro = "7.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_TransmisionesInmueblesCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)value;
                apartadoLibro = "7.3";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value;
                // Section 7.4, which is code 1118 in SeNumtMsgErrorModel.
                apartadoLibro = "7.4";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_AltaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)value;
                apartadoLibro = "8.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_BajaCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)value;
                // Section 8.2 is the last registration type; the annulation types follow.
                apartadoLibro = "8.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            // Annulation types go through the identical extract-then-normalise steps, including
            // the in-place '|' replacement, and report the same section codes as their
            // registration counterparts.
            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaConSG_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)value;
                // This is "1.1" again, the same value returned for Ingresos_ConfacturaConSGCom.
                // Only SeNumtMsgErrorModel separates the two, giving 1201 here against 1101.
                apartadoLibro = "1.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaSinSG_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)value;
                apartadoLibro = "1.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_Sinfactura_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)value;
                apartadoLibro = "1.3";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Confactura_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)value;
                apartadoLibro = "2.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Sinfactura_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)value;
                apartadoLibro = "2.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Alta_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)value;
                // Section 3.1 annulation, reached through Bienes_Alta_AnulCom rather than
                // BienesAltaCom.
                apartadoLibro = "3.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Mejora_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)value;
                apartadoLibro = "3.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Baja_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)value;
                apartadoLibro = "3.3";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Regularizacion_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)value;
                apartadoLibro = "3.4";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value;
                apartadoLibro = "4.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value;
                apartadoLibro = "4.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)value;
                apartadoLibro = "5.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)value;
                apartadoLibro = "5.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.ProvisionesYSuplidos_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)value;
                // Section 6 annulation also reports "6", with no sub-number.
                apartadoLibro = "6";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_VariacionesExistencias_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)value;
                apartadoLibro = "7.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)value;
                apartadoLibro = "7.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)value;
                apartadoLibro = "7.3";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value;
                apartadoLibro = "7.4";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Alta_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)value;
                apartadoLibro = "8.1";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            if (value.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Baja_AnulCom))
            {
                //Declaración
                retVal = (Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)value;
                // Section 8.2 annulation, the last type checked.
                apartadoLibro = "8.2";
                nifLibro = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)value).Cabecera.Ejercicio.ToString();
                ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial = ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial.Replace("|", " ");
            }

            // Returns the same instance that came in, or null when no branch matched. A non-null
            // result also means the ref strings were refreshed and the entity's stored name no
            // longer contains '|'.
            return retVal;
        }

        /// <summary>
        /// Liberamos el objeto
        /// </summary>
        public static bool DisposeBatuzObject(ref object oBatuz)
        {
            // Becomes true once the chain finishes without an exception, whether or not any branch
            // matched. An unrecognised type therefore reports success although nothing was
            // disposed.
            bool isOk = false;

            // Cleared and never set again, even on failure, so a false result comes with a null
            // MsgError.
            _msgError = null;

            // The try also covers a null argument: GetType() on null throws, and the empty catch
            // turns that into a false result.
            try
            {
                // Dispose is called through each type's Interfaces140 interface. The later
                // conditions still call GetType() on the disposed object; that works because the
                // reference itself is unchanged.
                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaConSGCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaConSGCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaSinSGCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IIngresos_ConfacturaSinSGCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_SinfacturaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IIngresos_SinfacturaCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_ConfacturaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IGastos_ConfacturaCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_SinfacturaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IGastos_SinfacturaCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.BienesAltaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IBienesAltaCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_MejoraCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IBienes_MejoraCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_BajaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IBienes_BajaCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_RegularizacionCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IBienes_RegularizacionCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_CobrosCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_CobrosCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_PagosCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.ICriterioCajaCriterioCobrosYPagos_PagosCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.ProvisionesYSuplidosCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IProvisionesYSuplidosCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_VariacionesExistenciasCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_VariacionesExistenciasCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_TransmisionesInmueblesCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_TransmisionesInmueblesCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_AltaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_AltaCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_BajaCom))
                {
                    ((Interfaces140.Entities.ComModel.Invoice.IAgrupaciones_BajaCom)oBatuz).Dispose();
                }

                // Annulation entities are released the same way, through their Annulation
                // interfaces.
                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaConSG_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaConSG_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaSinSG_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IIngresos_ConfacturaSinSG_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_Sinfactura_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IIngresos_Sinfactura_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Confactura_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IGastos_Confactura_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Sinfactura_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IGastos_Sinfactura_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Alta_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IBienes_Alta_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Mejora_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IBienes_Mejora_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Baja_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IBienes_Baja_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Regularizacion_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IBienes_Regularizacion_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.ProvisionesYSuplidos_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IProvisionesYSuplidos_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_VariacionesExistencias_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_VariacionesExistencias_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Alta_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Alta_AnulCom)oBatuz).Dispose();
                }

                if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Baja_AnulCom))
                {
                    ((Interfaces140.Entities.ComModel.Annulation.IAgrupaciones_Baja_AnulCom)oBatuz).Dispose();
                }

                // The ref parameter is never set to null, so the caller's variable still refers to
                // the disposed object after this returns.
                isOk = true;
            }
            catch
            {
            }

            // False only when an exception was thrown, whether from a null argument or from one of
            // the Dispose calls. The exception itself is discarded.
            return isOk;
        }

        /// <summary>
        /// Devuelve el número del código correspondiente para informar del apartado en el que se produce error
        /// </summary>
        /// <returns>1101 | 1220</returns>
        public static string SeNumtMsgErrorModel(ref object oBatuz)
        {
            // An empty string is the result for a type that matches no branch, and unknown types
            // raise no exception. A null argument throws from the first GetType(). The ref
            // modifier is never used to reassign the caller's variable.
            string numtMsgErrorModel = "";

            // Cleared although nothing in this method records an error.
            _msgError = null;

            // Registration codes run from 1101 to 1120 in section order. The last two digits count
            // the twenty sections from 1.1 to 8.2: section 1.1 gives 01, section 6 gives 14 and
            // section 8.2 gives 20.
            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaConSGCom))
            {
                numtMsgErrorModel = "1101";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_ConfacturaSinSGCom))
            {
                numtMsgErrorModel = "1102";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Ingresos_SinfacturaCom))
            {
                // Section 1.3 is the third entry, so it gets 1103.
                numtMsgErrorModel = "1103";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_ConfacturaCom))
            {
                numtMsgErrorModel = "1104";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Gastos_SinfacturaCom))
            {
                numtMsgErrorModel = "1105";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.BienesAltaCom))
            {
                numtMsgErrorModel = "1106";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_MejoraCom))
            {
                numtMsgErrorModel = "1107";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_BajaCom))
            {
                // Bienes_BajaCom is section 3.3, the eighth entry, hence 1108.
                numtMsgErrorModel = "1108";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Bienes_RegularizacionCom))
            {
                numtMsgErrorModel = "1109";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
            {
                numtMsgErrorModel = "1110";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
            {
                numtMsgErrorModel = "1111";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_CobrosCom))
            {
                numtMsgErrorModel = "1112";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.CriterioCajaCriterioCobrosYPagos_PagosCom))
            {
                numtMsgErrorModel = "1113";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.ProvisionesYSuplidosCom))
            {
                // Section 6 is the fourteenth entry, so it gets 1114.
                numtMsgErrorModel = "1114";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_VariacionesExistenciasCom))
            {
                numtMsgErrorModel = "1115";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ArrendamientosLocalesNegociosCom))
            {
                numtMsgErrorModel = "1116";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_TransmisionesInmueblesCom))
            {
                numtMsgErrorModel = "1117";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
            {
                numtMsgErrorModel = "1118";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_AltaCom))
            {
                numtMsgErrorModel = "1119";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Invoice.Agrupaciones_BajaCom))
            {
                // Section 8.2 is the twentieth and last entry and closes the 11xx range.
                numtMsgErrorModel = "1120";
            }

            // ANULACIONES
            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaConSG_AnulCom))
            {
                // Annulation codes reuse the same order with 12 as the leading digits. An
                // annulation code is therefore always exactly 100 above its registration
                // counterpart: 1101 becomes 1201.
                numtMsgErrorModel = "1201";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_ConfacturaSinSG_AnulCom))
            {
                numtMsgErrorModel = "1202";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Ingresos_Sinfactura_AnulCom))
            {
                numtMsgErrorModel = "1203";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Confactura_AnulCom))
            {
                numtMsgErrorModel = "1204";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Gastos_Sinfactura_AnulCom))
            {
                numtMsgErrorModel = "1205";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Alta_AnulCom))
            {
                numtMsgErrorModel = "1206";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Mejora_AnulCom))
            {
                numtMsgErrorModel = "1207";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Baja_AnulCom))
            {
                // Bienes_Baja_AnulCom gives 1208, which is 1108 plus 100.
                numtMsgErrorModel = "1208";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Bienes_Regularizacion_AnulCom))
            {
                numtMsgErrorModel = "1209";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
            {
                numtMsgErrorModel = "1210";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
            {
                numtMsgErrorModel = "1211";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom))
            {
                numtMsgErrorModel = "1212";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom))
            {
                numtMsgErrorModel = "1213";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.ProvisionesYSuplidos_AnulCom))
            {
                // Section 6 annulation, the fourteenth entry, gives 1214.
                numtMsgErrorModel = "1214";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_VariacionesExistencias_AnulCom))
            {
                numtMsgErrorModel = "1215";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ArrendamientosLocalesNegocios_AnulCom))
            {
                numtMsgErrorModel = "1216";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom))
            {
                numtMsgErrorModel = "1217";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
            {
                numtMsgErrorModel = "1218";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Alta_AnulCom))
            {
                numtMsgErrorModel = "1219";
            }

            if (oBatuz.GetType() == typeof(Entities.ComModel._140.Annulation.Agrupaciones_Baja_AnulCom))
            {
                // 1220 is the highest value this method returns.
                numtMsgErrorModel = "1220";
            }

            // The code comes back as a string, so callers compare or concatenate text and do no
            // numeric parsing.
            return numtMsgErrorModel;
        }
    }
}
