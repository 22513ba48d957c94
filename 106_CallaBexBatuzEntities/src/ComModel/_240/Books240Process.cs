#region Comments
/*
 * 240 Books Process
 * 
 * The 240 Books Process. This class validate a 240 XML file to check if it is in accordance with 
 * a business model. 
 */

#endregion Comments

using System;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.Batuz.Entities.ComModel._240
{
    ///<summary>
    /// Validates a 240 XML file to check if it is in accordance with 
    /// a business model.
    ///</summary>
    [ExcludeFromCodeCoverage]
    public static class Books240Process
    {
        #region Variables

        /// <summary>
        /// Dispatches a 240 entity object, passed in as a plain object, by its exact runtime type
        /// across twelve invoice types and twelve annulation types. For the matched type it picks
        /// the XSD file name, the automapper, the book section and header fields, the Dispose call
        /// or the operation code. Every public method runs the same chain of independent exact-type
        /// checks, so at most one branch fires, and any other type, including a subclass, falls
        /// through to the method's default result. All five methods share this static field: each
        /// clears it on entry and some fill it again, so MsgError only describes the most recent
        /// call on this class. XMLValidate and MappedObjectCom must stay in step, because each
        /// mapper's version folder matches the version suffix of the schema file chosen for the
        /// same type.
        /// </summary>
        private static string _msgError;
        /// <summary>
        /// Read-only view of the shared field. Any following call to a method here clears the field
        /// first, so read it right after the call it is meant to describe.
        /// </summary>
        public static string MsgError { get { return _msgError; } }

        #endregion Variables

        #region Methods

        /// <summary>
        /// Validates a 240 xml file with a XSD schema.
        /// </summary>
        /// <param name="oBatuz">Entity Batuz 240</param>
        /// <param name="xmlFile">Path of the file to validate</param>
        /// <returns>True if the document apply with the XSD schema defined.</returns>
        public static bool XMLValidate(Object oBatuz, string xmlFile)
        {
            // Stays false when the runtime type matches none of the 24 branches, so an unknown
            // object is reported as not valid rather than throwing. A null oBatuz does throw, from
            // GetType, because this method has no catch.
            bool Success = false;
            // Cleared before dispatch. It is overwritten again at the end from Tools.Xml.MsgError
            // on every path that does not throw.
            _msgError = null;
            // Common location of all the schema files. Each branch passes it unchanged together
            // with its own file name, so moving the schemas only means changing this one value.
            string path = "https://www.batuz.eus/fitxategiak/batuz/LROE/esquemas/";
            // The comparison is by exact runtime type, not by an is test, so an instance of a
            // class derived from one of these entity types matches no branch. The checks are
            // separate ifs rather than else-ifs, so every check runs even after a match; because
            // the 24 types are distinct, only one branch can assign Success.
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_ConSGCom))
            {
                // The V1_0_2 suffix of this schema name matches the V1_0_2 mapper namespace used
                // for the same type in MappedObjectCom. When a schema version changes, both places
                // need the same new version.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_1_1_FacturasEmitidas_ConSG_AltaPeticion_V1_0_2.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom))
            {
                // This schema is at V1_0_1, one step behind the ConSG schema above, and the mapper
                // for the same type in MappedObjectCom is likewise in the V1_0_1 namespace.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_1_2_FacturasEmitidas_SinSG_AltaModifPeticion_V1_0_1.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasRecibidasCom))
            {
                // This schema name has a single section number, 2, with no sub-number, unlike the
                // 1_1 and 1_2 schemas above. TypeBook gives this type section 2 as well.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_2_FacturasRecibidas_AltaModifPeticion_V1_0_1.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.BienesCom))
            {
                // The Bienes schema is section 3 at V1_0_1, and TypeBook maps the same type to
                // section 3.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_3_Bienes_AltaModifPeticion_V1_0_1.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
            {
                // Section 4.1 is the other invoice-side schema at V1_0_2. Sections 4.2, 5.1 and
                // all of group 6 are at V1_0_0, and the mapper namespaces below follow the same
                // split.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_4_1_DeterminadasOpIntracomunitarias_TransfPericialesOtros_AltaModifPeticion_V1_0_2.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_4_2_DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AltaModifPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_CobrosCom))
            {
                // Sections 5.1 and 5.2 differ in version: Cobros is at V1_0_0 and Pagos at V1_0_1,
                // for both the invoice and the annulation schemas.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_5_1_CriterioCaja_Cobros_AltaModifPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_PagosCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_5_2_CriterioCaja_Pagos_AltaModifPeticion_V1_0_1.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
            {
                // Group 6 has four types, 6_1 to 6_4, and all of them are at V1_0_0 on the invoice
                // side.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_1_OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AltaModifPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_OperacionesSegurosCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_2_OtraInfoTrascTributaria_OperacionesSeguros_AltaModifPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_AgenciasViajesCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_3_OtraInfoTrascTributaria_AgenciasViajes_AltaModifPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom))
            {
                // This is the last invoice branch and the only one in its group with a non-empty
                // fourth argument, a urn string for this schema. The other eleven invoice branches
                // pass an empty string.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_4_OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AltaModifPeticion_V1_0_0.xsd", "urn:lroe-pj-subvenciones-entidades-publicas:alta-modif-peticion");
            }

            // The annulation group repeats the invoice order, one type per section. Each type is
            // checked against its own AnulacionPeticion schema rather than the AltaPeticion or
            // AltaModifPeticion schema of its invoice counterpart.
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_ConSG_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_1_1_FacturasEmitidas_ConSG_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_SinSG_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_1_2_FacturasEmitidas_SinSG_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasRecibidas_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_2_FacturasRecibidas_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.Bienes_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_3_Bienes_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_4_1_DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_4_2_DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Cobros_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_5_1_CriterioCaja_Cobros_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Pagos_AnulCom))
            {
                // CriterioCaja_Pagos is the only annulation type whose schema is at V1_0_1 instead
                // of V1_0_0. Its annulation mapper in MappedObjectCom uses the V1_0_1 namespace to
                // match.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_5_2_CriterioCaja_Pagos_AnulacionPeticion_V1_0_1.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_1_OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_OperacionesSeguros_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_2_OtraInfoTrascTributaria_OperacionesSeguros_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_AgenciasViajes_AnulCom))
            {
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_3_OtraInfoTrascTributaria_AgenciasViajes_AnulacionPeticion_V1_0_0.xsd", "");
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom))
            {
                // As in the invoice branch for the same section, the 6.4 annulation schema is the
                // only one in its group given a urn as fourth argument. That urn differs from the
                // invoice one only in its last segment.
                Success = Tools.Xml.ValidateXml(xmlFile, path, "LROE_PJ_240_6_4_OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulacionPeticion_V1_0_0.xsd", "urn:lroe-pj-subvenciones-entidades-publicas:anulacion-peticion");
            }

            // Copied after the chain whether or not a branch ran. With an unmatched type, MsgError
            // therefore takes whatever Tools.Xml.MsgError holds at that moment, which this call
            // did not set.
            _msgError = Tools.Xml.MsgError;
            // True only when a branch matched and Tools.Xml.ValidateXml returned true for that
            // branch's schema.
            return Success;
        }

        /// <summary>
        /// Does the automap of an object created from the models of the assembly callabex.batuz.entities to an object created from the models of the assembly callabex.batuz.XSDGenerated
        /// </summary>
        /// <param name="oBatuz">Entity Batuz 240</param>
        /// <param name="BatuzXSDGenerated">Object XSDGenerated Batuz 240</param>
        /// <returns>True if the mapping is done. If it is false, check the value in the global variable _msgError</returns>
        public static bool MappedObjectCom(Object oBatuz, ref Object BatuzXSDGenerated)
        {
            // Starts false and can only become true near the end of the try block. Any exception
            // leaves it false.
            bool Success = false;
            // Holds the MsgError of the mapper that ran. It is read only when the mapped result is
            // null, so a message the mapper left beside a non-null result is dropped.
            string msgError = null;
            // Cleared on entry. The check near the end of the try block needs it to still be null
            // in order to compute Success.
            _msgError = null;
            // The try also covers the GetType calls, so a null oBatuz ends in the catch with a
            // 2003 message instead of escaping to the caller.
            try
            {
                // Uses the same exact-type dispatch as XMLValidate. Each branch casts oBatuz to
                // its interface, hands it to the static mapper for the matching schema version and
                // stores the result in the caller's reference.
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_ConSGCom))
                {
                    // The V1_0_2 namespace here matches the V1_0_2 schema used for this type in
                    // XMLValidate. If the object does not implement the interface named in the
                    // cast, the cast throws and the catch below records the exception text.
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_2.FacturasEmitidas_ConSGAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom)oBatuz);
                    // Read right after the mapping call, from the same mapper class, so the
                    // message belongs to this mapping and not to another type's mapper.
                    msgError = Mapping._240.Invoice.V1_0_2.FacturasEmitidas_ConSGAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_1.FacturasEmitidas_SinSGAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom)oBatuz);
                    msgError = Mapping._240.Invoice.V1_0_1.FacturasEmitidas_SinSGAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasRecibidasCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_1.FacturasRecibidasAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasRecibidasCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_1.FacturasRecibidasAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.BienesCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_1.BienesAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IBienesCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_1.BienesAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_2.DeterminadasOpIntracomunitarias_TransfPericialesOtrosAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_2.DeterminadasOpIntracomunitarias_TransfPericialesOtrosAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_CobrosCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_0.CriterioCaja_CobrosAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_0.CriterioCaja_CobrosAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_PagosCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_1.CriterioCaja_PagosAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_1.CriterioCaja_PagosAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_OperacionesSegurosCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_OperacionesSegurosAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_OperacionesSegurosAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_AgenciasViajesCom))
                {
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_AgenciasViajesAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_AgenciasViajesAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom))
                {
                    // This is the last invoice mapper. Unlike the 6.4 branch in XMLValidate,
                    // nothing extra is passed here, because each mapper takes only the cast
                    // object.
                    BatuzXSDGenerated = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Invoice.V1_0_0.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasAutomapper.MsgError;
                }

                // Annulation branches call mappers in the Annulation namespaces. All of them are
                // V1_0_0 except CriterioCaja_Pagos, which mirrors the schema choice in
                // XMLValidate.
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_ConSG_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.FacturasEmitidas_ConSG_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_ConSG_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.FacturasEmitidas_ConSG_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_SinSG_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.FacturasEmitidas_SinSG_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.FacturasEmitidas_SinSG_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasRecibidas_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.FacturasRecibidas_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasRecibidas_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.FacturasRecibidas_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.Bienes_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.Bienes_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IBienes_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.Bienes_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Cobros_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.CriterioCaja_Cobros_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.CriterioCaja_Cobros_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Pagos_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_1.CriterioCaja_Pagos_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_1.CriterioCaja_Pagos_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_OperacionesSeguros_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_OperacionesSeguros_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_OperacionesSeguros_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_AgenciasViajes_AnulCom))
                {
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_AgenciasViajes_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_AgenciasViajes_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_AgenciasViajes_AnulAutomapper.MsgError;
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom))
                {
                    // This is the last annulation branch. After it, at most one of the 24 branches
                    // has replaced BatuzXSDGenerated.
                    BatuzXSDGenerated = CallaBex.Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulAutomapper.EntitiesAutoMapping((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom)oBatuz);
                    msgError = Batuz.Entities.Mapping._240.Annulation.V1_0_0.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulAutomapper.MsgError;
                }

                // Success is decided once, after the whole chain, and only while no message has
                // been set earlier in this call.
                if (_msgError == null)
                {
                    // The test looks only at the reference. A matched mapper that returns null
                    // gives false, while an unmatched type leaves the caller's incoming value in
                    // place, so a non-null value passed in by the caller also yields true.
                    Success = BatuzXSDGenerated != null;
                    // On failure the mapper's own message is kept; when the mapper gave none, the
                    // bare code string is used. Either way MsgError is non-null after this line
                    // sets Success to false.
                    if (!Success) _msgError = msgError == null ? "2003 |" : msgError;
                }
            }
            catch (Exception e)
            {
                // Any exception from GetType, a cast or a mapper call lands here. Success stays
                // false, and MsgError gets the same code prefix followed by the exception text.
                // BatuzXSDGenerated is not reset, so it keeps the value it held when the exception
                // was thrown.
                _msgError = "2003 | Exception: " + e.Message;
            }
            // False either when an exception was caught or when the reference is null after the
            // chain.
            return Success;
        }

        /// <summary>
        /// Converts a 240 object in an object of the type of the 240.
        /// </summary>
        /// <param name="value">Object 240 </param>
        /// <param name="apartadoLibro">Apartado del libro al que pertenece el tipo de objeto</param>
        /// <returns>An object of the tipe of 240</returns>
        /// The function check the name of the object and do a conversion.
        public static object TypeBook(object value, ref string apartadoLibro, ref string nifLibro, ref string nrsLibro, ref string ejecicioLibro)
        {
            // Stays null when the type matches none of the 24 branches. The four ref strings are
            // then left exactly as the caller passed them, so the null return is the only sign of
            // a miss.
            object bookType = null;
            // Cleared here and not set again in this method, so after TypeBook MsgError is null.
            _msgError = null;
            // Exact-type dispatch again, outside any try. A null value throws from GetType, and a
            // matched object with a null Cabecera or ObligadoTributario throws when its fields are
            // read.
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_ConSGCom))
            {
                // The cast is a reference conversion, so bookType refers to the same object as
                // value, only seen through the interface; callers get no new object.
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom)value;
                // The section string depends only on the book the type belongs to, so an invoice
                // type and its annulation counterpart get the same value. For example,
                // FacturasEmitidas_SinSGCom and FacturasEmitidas_SinSG_AnulCom both give 1.2.
                apartadoLibro = "1.1";
                // NIF and the name come from Cabecera.ObligadoTributario and Ejercicio from
                // Cabecera, re-cast for each read. The assignments happen in order, so if a later
                // read throws, the earlier ref values have already been changed.
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                // Ejercicio is turned into text with ToString, so the caller receives its default
                // string form, whatever type it has.
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom)value;
                apartadoLibro = "1.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasRecibidasCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasRecibidasCom)value;
                // Sections 2 and 3 are whole numbers without a sub-part, unlike the dotted values
                // used for books 1, 4, 5 and 6.
                apartadoLibro = "2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasRecibidasCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasRecibidasCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasRecibidasCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.BienesCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IBienesCom)value;
                apartadoLibro = "3";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IBienesCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IBienesCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IBienesCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value;
                // Dotted section strings follow the numbering in the schema file names chosen in
                // XMLValidate for the same type: 4_1 there becomes 4.1 here, and 6_4 becomes 6.4.
                apartadoLibro = "4.1";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value;
                apartadoLibro = "4.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_CobrosCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom)value;
                apartadoLibro = "5.1";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_PagosCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom)value;
                apartadoLibro = "5.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value;
                apartadoLibro = "6.1";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_OperacionesSegurosCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom)value;
                apartadoLibro = "6.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_AgenciasViajesCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom)value;
                apartadoLibro = "6.3";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom)value;
                apartadoLibro = "6.4";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom)value).Cabecera.Ejercicio.ToString();
            }

            // Annulation branches fill the same four outputs from the same Cabecera fields, so the
            // ref values alone cannot tell an invoice from an annulation. Only the runtime type of
            // the returned object shows which it is.
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_ConSG_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_ConSG_AnulCom)value;
                apartadoLibro = "1.1";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_ConSG_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_ConSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_ConSG_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_SinSG_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom)value;
                apartadoLibro = "1.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasRecibidas_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasRecibidas_AnulCom)value;
                apartadoLibro = "2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasRecibidas_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasRecibidas_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasRecibidas_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.Bienes_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IBienes_AnulCom)value;
                apartadoLibro = "3";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IBienes_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IBienes_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IBienes_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value;
                apartadoLibro = "4.1";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value;
                apartadoLibro = "4.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Cobros_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom)value;
                apartadoLibro = "5.1";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Pagos_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom)value;
                apartadoLibro = "5.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value;
                apartadoLibro = "6.1";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_OperacionesSeguros_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)value;
                apartadoLibro = "6.2";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_AgenciasViajes_AnulCom))
            {
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_AgenciasViajes_AnulCom)value;
                apartadoLibro = "6.3";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_AgenciasViajes_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_AgenciasViajes_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_AgenciasViajes_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            if (value.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom))
            {
                // This is the last branch; if none matched, bookType is still null at this point.
                bookType = (Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom)value;
                apartadoLibro = "6.4";
                nifLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom)value).Cabecera.ObligadoTributario.NIF;
                nrsLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom)value).Cabecera.ObligadoTributario.ApellidosNombreRazonSocial;
                ejecicioLibro = ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom)value).Cabecera.Ejercicio.ToString();
            }
            // Returned as object, so callers must cast again to use the interface members.
            return bookType;
        }

        /// <summary>
        /// Does a dispose of the created object.
        /// </summary>
        /// <param name="oBatuz">Object Batuz 240</param>
        public static bool DisposeBatuzObject(ref Object oBatuz)
        {
            // Becomes true once the whole chain has run without throwing, whether or not a branch
            // matched. It is false only when an exception is caught.
            bool Success = false;
            // Cleared and not set again, even when the catch runs, so a false result comes with a
            // null MsgError.
            _msgError = null;
            // The catch below takes every exception, including the one from GetType on a null
            // oBatuz and anything a Dispose implementation throws.
            try
            {
                // Each matched type is disposed through its own interface. An object whose type
                // matches none of the 24 branches is left untouched, yet the method still reports
                // success.
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_ConSGCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasRecibidasCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IFacturasRecibidasCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.BienesCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IBienesCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_CobrosCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_PagosCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_OperacionesSegurosCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_OperacionesSegurosCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_AgenciasViajesCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_AgenciasViajesCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Invoice.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom)oBatuz).Dispose();
                }

                // Annulation types follow, in the same order as in the other methods.
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_ConSG_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_ConSG_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_SinSG_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasEmitidas_SinSG_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasRecibidas_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IFacturasRecibidas_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.Bienes_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IBienes_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IDeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Cobros_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Cobros_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Pagos_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.ICriterioCaja_Pagos_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_OperacionesSeguros_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_AgenciasViajes_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_AgenciasViajes_AnulCom)oBatuz).Dispose();
                }
                if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom))
                {
                    ((Batuz.Interfaces240.Entities.ComModel.Annulation.IOtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom)oBatuz).Dispose();
                }
                // oBatuz is taken by ref but never reassigned, so after this returns the caller's
                // variable still points at the disposed object.
                Success = true;
            }
            catch { Success = false; }
            // The catch has no exception variable, so the exception detail is discarded and only
            // this false result reports the failure.
            return Success;
        }

        /// <summary>
        /// Get the number of the Operacion and msg error model
        /// </summary>
        /// <param name="oBatuz">Object Batuz 240</param>
        /// <returns>Num de la operacion</returns>
        public static string SeNumtMsgErrorModel(ref Object oBatuz)
        {
            // Empty text is the result for an unmatched type; no exception or message marks that
            // case.
            string SeNumOperacion = "";
            // Cleared and not filled again, so after this call MsgError is null.
            _msgError = null;
            // oBatuz is passed by ref but only read. A null value throws from GetType, since there
            // is no catch.
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_ConSGCom))
            {
                // Invoice types get the codes 2101 to 2112, one per type, in the order of the
                // branches below.
                SeNumOperacion = "2101";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasEmitidas_SinSGCom))
            {
                SeNumOperacion = "2102";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.FacturasRecibidasCom))
            {
                SeNumOperacion = "2103";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.BienesCom))
            {
                SeNumOperacion = "2104";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))
            {
                SeNumOperacion = "2105";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))
            {
                SeNumOperacion = "2106";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_CobrosCom))
            {
                SeNumOperacion = "2107";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.CriterioCaja_PagosCom))
            {
                SeNumOperacion = "2108";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalicoCom))
            {
                SeNumOperacion = "2109";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_OperacionesSegurosCom))
            {
                SeNumOperacion = "2110";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_AgenciasViajesCom))
            {
                SeNumOperacion = "2111";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Invoice.OtraInfoTrascTributaria_SubvencionesEntidadesPublicasCom))
            {
                SeNumOperacion = "2112";
            }

            // Annulation types get 2201 to 2212, so an invoice type and its annulation counterpart
            // share the last two digits. For example, the two TransfPericialesOtros types get 2105
            // and 2205.
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_ConSG_AnulCom))
            {
                SeNumOperacion = "2201";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasEmitidas_SinSG_AnulCom))
            {
                SeNumOperacion = "2202";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.FacturasRecibidas_AnulCom))
            {
                SeNumOperacion = "2203";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.Bienes_AnulCom))
            {
                SeNumOperacion = "2204";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom))
            {
                SeNumOperacion = "2205";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.DeterminadasOpIntracomunitarias_VentasBienesEnConsigna_AnulCom))
            {
                SeNumOperacion = "2206";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Cobros_AnulCom))
            {
                SeNumOperacion = "2207";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.CriterioCaja_Pagos_AnulCom))
            {
                SeNumOperacion = "2208";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_ImportesSuperiores6000PercibidosMetalico_AnulCom))
            {
                SeNumOperacion = "2209";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_OperacionesSeguros_AnulCom))
            {
                SeNumOperacion = "2210";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_AgenciasViajes_AnulCom))
            {
                SeNumOperacion = "2211";
            }
            if (oBatuz.GetType() == typeof(CallaBex.Batuz.Entities.ComModel._240.Annulation.OtraInfoTrascTributaria_SubvencionesEntidadesPublicas_AnulCom))
            {
                // This is the highest code; in both groups the last two digits run from 01 to 12
                // in the same type order.
                SeNumOperacion = "2212";
            }
            // Returned as text; a type that matched no branch yields the empty default set at the
            // top.
            return SeNumOperacion;
        }

        #endregion Methods


    }
}
