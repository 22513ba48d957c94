namespace Sage.O365Management.Classes.OData
{
    using System.Collections.Generic;
    using Microsoft.OData.Client;
    
    /// <summary>
    /// There are no comments for Namespace Microsoft.Graph in the schema.
    /// </summary>
    /// <KeyProperties>
    /// PlannerGroup
    ///     Id (Edm.String)
    ///
    /// Team
    ///     Id (Edm.String)
    ///
    /// Contract
    ///     Id (Edm.String)
    ///
    /// SubscribedSku
    ///     Id (Edm.String)
    ///
    /// Organization
    ///     Id (Edm.String)
    ///
    /// GroupSettingTemplate
    ///     Id (Edm.String)
    ///
    /// EducationRoot
    ///     Id (Edm.String)
    ///
    /// EducationClass
    ///     Id (Edm.String)
    ///
    /// EducationOrganization
    ///     Id (Edm.String)
    ///
    /// EducationSchool
    ///     Id (Edm.String)
    ///
    /// EducationUser
    ///     Id (Edm.String)
    ///
    /// ItemAnalytics
    ///     Id (Edm.String)
    ///
    /// ColumnDefinition
    ///     Id (Edm.String)
    ///
    /// ContentType
    ///     Id (Edm.String)
    ///
    /// List
    ///     Id (Edm.String)
    ///
    /// ListItem
    ///     Id (Edm.String)
    ///
    /// DriveItem
    ///     Id (Edm.String)
    ///
    /// Workbook
    ///     Id (Edm.String)
    ///
    /// Permission
    ///     Id (Edm.String)
    ///
    /// Subscription
    ///     Id (Edm.String)
    ///
    /// ThumbnailSet
    ///     Id (Edm.String)
    ///
    /// BaseItemVersion
    ///     Id (Edm.String)
    ///
    /// DriveItemVersion
    ///     Id (Edm.String)
    ///
    /// WorkbookApplication
    ///     Id (Edm.String)
    ///
    /// WorkbookNamedItem
    ///     Id (Edm.String)
    ///
    /// WorkbookTable
    ///     Id (Edm.String)
    ///
    /// WorkbookWorksheet
    ///     Id (Edm.String)
    /// </KeyProperties>
    public static partial class ExtensionMethods
    {
        #region PlannerGroup
        /// <summary>
        /// Get an entity of type Microsoft.Graph.PlannerGroup as Microsoft.Graph.PlannerGroup specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static PlannerGroupSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<PlannerGroup> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Each dictionary entry becomes part of the key segment. With more than one entry,
            // OData writes each as name=value, separated by commas, and the literals are formatted
            // through the source context.
            return new PlannerGroupSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.PlannerGroup as Microsoft.Graph.PlannerGroup specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static PlannerGroupSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<PlannerGroup> source, string id)
        {
            // The key is stored under the name "id". The dictionary overload passes caller names
            // through unchanged, so both overloads yield the same path only when callers use this
            // same spelling.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // GetKeyPath only composes a path string; this call sends no request. Under the
            // default parenthesis syntax a lone key is written without its name, so an id of abc
            // becomes ('abc') after the set's path.
            return new PlannerGroupSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.PlannerGroup as Microsoft.Graph.PlannerGroup
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static PlannerGroupSingle CastToPlannerGroup(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only a query typed exactly as Entity can call this. Generic class invariance rules
            // out queries typed to any other base.
            Microsoft.OData.Client.DataServiceQuerySingle<PlannerGroup> query = source.CastTo<PlannerGroup>();
            // The new PlannerGroup query is built on the source context from the cast path. The
            // source query is not changed.
            return new PlannerGroupSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region Team
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Team as Microsoft.Graph.Team specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static TeamSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Team> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names are written as given, so they must match the names the service expects for
            // Team.
            return new TeamSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Team as Microsoft.Graph.Team specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static TeamSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Team> source, string id)
        {
            // This wraps the single id in a one-entry dictionary so it follows the same formatting
            // path as the dictionary overload.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The resulting path targets one Team by key; nothing is fetched until the returned
            // query is used.
            return new TeamSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Team as Microsoft.Graph.Team
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static TeamSingle CastToTeam(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This cast is reachable only from an Entity-typed query, and it adds a Team type
            // segment.
            Microsoft.OData.Client.DataServiceQuerySingle<Team> query = source.CastTo<Team>();
            return new TeamSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region Contract
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Contract as Microsoft.Graph.Contract specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ContractSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Contract> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The dictionary is not checked here; unknown or missing key names go straight into
            // the path.
            return new ContractSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Contract as Microsoft.Graph.Contract specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static ContractSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Contract> source, string id)
        {
            // The id becomes the value of the single key entry named "id".
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // This builds the same path as the dictionary overload would for the same id.
            return new ContractSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Contract as Microsoft.Graph.Contract
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ContractSingle CastToContract(this Microsoft.OData.Client.DataServiceQuerySingle<DirectoryObject> source)
        {
            // DataServiceQuerySingle is a class, so its type argument is invariant. A query typed
            // to DirectoryObject cannot bind to the Entity overload below, and this overload is
            // what lets such a query cast to Contract.
            Microsoft.OData.Client.DataServiceQuerySingle<Contract> query = source.CastTo<Contract>();
            // GetPath(null) asks for the path built so far with no further segment appended. The
            // new Contract query is built on the source's own context, so it goes out through that
            // context.
            return new ContractSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Contract as Microsoft.Graph.Contract
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ContractSingle CastToContract(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only a query typed exactly as Entity binds here; a DirectoryObject query takes the
            // overload above. Both must keep building the same path, because callers reach one or
            // the other by static type alone.
            Microsoft.OData.Client.DataServiceQuerySingle<Contract> query = source.CastTo<Contract>();
            // CastTo does not check the record's type on the client; it only adds a segment naming
            // the derived type. A mismatch shows up only when the request runs.
            return new ContractSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region SubscribedSku
        /// <summary>
        /// Get an entity of type Microsoft.Graph.SubscribedSku as Microsoft.Graph.SubscribedSku specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static SubscribedSkuSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<SubscribedSku> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Caller-supplied key names and values are formatted into the path through the source
            // context.
            return new SubscribedSkuSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.SubscribedSku as Microsoft.Graph.SubscribedSku specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static SubscribedSkuSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<SubscribedSku> source, string id)
        {
            // A one-entry dictionary is enough because Id is the only key property listed for
            // SubscribedSku.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned SubscribedSku query shares the source context.
            return new SubscribedSkuSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.SubscribedSku as Microsoft.Graph.SubscribedSku
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static SubscribedSkuSingle CastToSubscribedSku(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This is reachable only from a query typed as Entity; it appends a SubscribedSku type
            // segment.
            Microsoft.OData.Client.DataServiceQuerySingle<SubscribedSku> query = source.CastTo<SubscribedSku>();
            return new SubscribedSkuSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region Organization
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Organization as Microsoft.Graph.Organization specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static OrganizationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Organization> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // The path is formed from the set's path plus a key segment built from every
            // dictionary entry.
            return new OrganizationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Organization as Microsoft.Graph.Organization specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static OrganizationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Organization> source, string id)
        {
            // The id is stored under the lowercase name "id", the same spelling used by every
            // string overload here.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned Organization query is bound to the source context.
            return new OrganizationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Organization as Microsoft.Graph.Organization
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static OrganizationSingle CastToOrganization(this Microsoft.OData.Client.DataServiceQuerySingle<DirectoryObject> source)
        {
            // Like the Contract cast, this overload exists for queries statically typed to
            // DirectoryObject. Generic class invariance keeps them from using the Entity version.
            Microsoft.OData.Client.DataServiceQuerySingle<Organization> query = source.CastTo<Organization>();
            // The returned query starts from the cast path, so any key or navigation added to it
            // later comes after the type segment.
            return new OrganizationSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Organization as Microsoft.Graph.Organization
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static OrganizationSingle CastToOrganization(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This is the Entity-typed twin of the DirectoryObject cast above. Keep the two in
            // step, since which one runs depends only on the caller's static type.
            Microsoft.OData.Client.DataServiceQuerySingle<Organization> query = source.CastTo<Organization>();
            // The cast is resolved by the service when the request runs; nothing here confirms the
            // record is an Organization.
            return new OrganizationSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region GroupSettingTemplate
        /// <summary>
        /// Get an entity of type Microsoft.Graph.GroupSettingTemplate as Microsoft.Graph.GroupSettingTemplate specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static GroupSettingTemplateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<GroupSettingTemplate> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every dictionary entry is written into the key segment as given.
            return new GroupSettingTemplateSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.GroupSettingTemplate as Microsoft.Graph.GroupSettingTemplate specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static GroupSettingTemplateSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<GroupSettingTemplate> source, string id)
        {
            // This wraps the id as the sole key entry for GroupSettingTemplate.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // This produces the same path as the dictionary overload for an equal key.
            return new GroupSettingTemplateSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.GroupSettingTemplate as Microsoft.Graph.GroupSettingTemplate
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static GroupSettingTemplateSingle CastToGroupSettingTemplate(this Microsoft.OData.Client.DataServiceQuerySingle<DirectoryObject> source)
        {
            // This is the DirectoryObject entry point for the GroupSettingTemplate cast. Without
            // it, a DirectoryObject-typed query could not reach the cast at all, because
            // DataServiceQuerySingle does not convert between type arguments.
            Microsoft.OData.Client.DataServiceQuerySingle<GroupSettingTemplate> query = source.CastTo<GroupSettingTemplate>();
            // The path ends in the derived type's segment, and the source query itself is left as
            // it was.
            return new GroupSettingTemplateSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.GroupSettingTemplate as Microsoft.Graph.GroupSettingTemplate
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static GroupSettingTemplateSingle CastToGroupSettingTemplate(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This overload matches only a query typed as Entity; the DirectoryObject overload
            // above covers the other case.
            Microsoft.OData.Client.DataServiceQuerySingle<GroupSettingTemplate> query = source.CastTo<GroupSettingTemplate>();
            return new GroupSettingTemplateSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region EducationRoot
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationRoot as Microsoft.Graph.EducationRoot specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static EducationRootSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationRoot> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names and values come straight from the caller and go into the path unchanged.
            return new EducationRootSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationRoot as Microsoft.Graph.EducationRoot specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static EducationRootSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationRoot> source, string id)
        {
            // Id is the one key property of EducationRoot, so a single entry is enough.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned EducationRoot query is built on the source context.
            return new EducationRootSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.EducationRoot as Microsoft.Graph.EducationRoot
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static EducationRootSingle CastToEducationRoot(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to EducationRoot.
            Microsoft.OData.Client.DataServiceQuerySingle<EducationRoot> query = source.CastTo<EducationRoot>();
            return new EducationRootSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region EducationClass
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationClass as Microsoft.Graph.EducationClass specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static EducationClassSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationClass> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Each entry in the dictionary becomes part of the EducationClass key segment.
            return new EducationClassSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationClass as Microsoft.Graph.EducationClass specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static EducationClassSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationClass> source, string id)
        {
            // The id is placed under "id" as the sole key entry.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned query addresses one EducationClass on the source context.
            return new EducationClassSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.EducationClass as Microsoft.Graph.EducationClass
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static EducationClassSingle CastToEducationClass(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to EducationClass.
            Microsoft.OData.Client.DataServiceQuerySingle<EducationClass> query = source.CastTo<EducationClass>();
            return new EducationClassSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region EducationOrganization
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationOrganization as Microsoft.Graph.EducationOrganization specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static EducationOrganizationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationOrganization> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Caller key names pass through unchanged into the EducationOrganization key segment.
            return new EducationOrganizationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationOrganization as Microsoft.Graph.EducationOrganization specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static EducationOrganizationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationOrganization> source, string id)
        {
            // A single entry named "id" forms the whole key.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned EducationOrganization query shares the source context.
            return new EducationOrganizationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.EducationOrganization as Microsoft.Graph.EducationOrganization
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static EducationOrganizationSingle CastToEducationOrganization(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // A query cast here can be cast further with CastToEducationSchool, which accepts an
            // EducationOrganization source.
            Microsoft.OData.Client.DataServiceQuerySingle<EducationOrganization> query = source.CastTo<EducationOrganization>();
            return new EducationOrganizationSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region EducationSchool
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationSchool as Microsoft.Graph.EducationSchool specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static EducationSchoolSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationSchool> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Each entry in the dictionary goes into the EducationSchool key segment.
            return new EducationSchoolSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationSchool as Microsoft.Graph.EducationSchool specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static EducationSchoolSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationSchool> source, string id)
        {
            // The id becomes the only key entry, named "id".
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // This builds the same path as the dictionary overload for the same id.
            return new EducationSchoolSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.EducationSchool as Microsoft.Graph.EducationSchool
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static EducationSchoolSingle CastToEducationSchool(this Microsoft.OData.Client.DataServiceQuerySingle<EducationOrganization> source)
        {
            // EducationSchool is cast from EducationOrganization here, not from DirectoryObject.
            // Only queries typed to EducationOrganization or to Entity can reach an
            // EducationSchool cast.
            Microsoft.OData.Client.DataServiceQuerySingle<EducationSchool> query = source.CastTo<EducationSchool>();
            // The context is taken from the source so that the school query is built and sent
            // through the same client state.
            return new EducationSchoolSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.EducationSchool as Microsoft.Graph.EducationSchool
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static EducationSchoolSingle CastToEducationSchool(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This is the Entity-typed counterpart of the EducationOrganization cast above. Both
            // must yield the same path for the same source.
            Microsoft.OData.Client.DataServiceQuerySingle<EducationSchool> query = source.CastTo<EducationSchool>();
            return new EducationSchoolSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region EducationUser
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationUser as Microsoft.Graph.EducationUser specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static EducationUserSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationUser> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Caller key names and values are written into the EducationUser path unchanged.
            return new EducationUserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.EducationUser as Microsoft.Graph.EducationUser specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static EducationUserSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<EducationUser> source, string id)
        {
            // The id is stored as the sole key entry under "id".
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned EducationUser query is built on the source context.
            return new EducationUserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.EducationUser as Microsoft.Graph.EducationUser
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static EducationUserSingle CastToEducationUser(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to EducationUser.
            Microsoft.OData.Client.DataServiceQuerySingle<EducationUser> query = source.CastTo<EducationUser>();
            return new EducationUserSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region ItemAnalytics
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ItemAnalytics as Microsoft.Graph.ItemAnalytics specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ItemAnalyticsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ItemAnalytics> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every dictionary entry is written into the ItemAnalytics key segment.
            return new ItemAnalyticsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ItemAnalytics as Microsoft.Graph.ItemAnalytics specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static ItemAnalyticsSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ItemAnalytics> source, string id)
        {
            // A one-entry dictionary holds the whole key, which is Id.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned ItemAnalytics query is bound to the source context.
            return new ItemAnalyticsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.ItemAnalytics as Microsoft.Graph.ItemAnalytics
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ItemAnalyticsSingle CastToItemAnalytics(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to ItemAnalytics.
            Microsoft.OData.Client.DataServiceQuerySingle<ItemAnalytics> query = source.CastTo<ItemAnalytics>();
            return new ItemAnalyticsSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region ColumnDefinition
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ColumnDefinition as Microsoft.Graph.ColumnDefinition specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ColumnDefinitionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ColumnDefinition> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names pass through unchanged into the ColumnDefinition key segment.
            return new ColumnDefinitionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ColumnDefinition as Microsoft.Graph.ColumnDefinition specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static ColumnDefinitionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ColumnDefinition> source, string id)
        {
            // The id is the only key entry, named "id".
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // This produces the same path as the dictionary overload for the same id.
            return new ColumnDefinitionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.ColumnDefinition as Microsoft.Graph.ColumnDefinition
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ColumnDefinitionSingle CastToColumnDefinition(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to ColumnDefinition.
            Microsoft.OData.Client.DataServiceQuerySingle<ColumnDefinition> query = source.CastTo<ColumnDefinition>();
            return new ColumnDefinitionSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region ContentType
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ContentType as Microsoft.Graph.ContentType specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ContentTypeSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ContentType> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Each entry in the dictionary goes into the ContentType key segment as given.
            return new ContentTypeSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ContentType as Microsoft.Graph.ContentType specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static ContentTypeSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ContentType> source, string id)
        {
            // The id is wrapped as the sole key entry.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // The returned ContentType query shares the source context.
            return new ContentTypeSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.ContentType as Microsoft.Graph.ContentType
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ContentTypeSingle CastToContentType(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to ContentType.
            Microsoft.OData.Client.DataServiceQuerySingle<ContentType> query = source.CastTo<ContentType>();
            return new ContentTypeSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region List
        /// <summary>
        /// Get an entity of type Microsoft.Graph.List as Microsoft.Graph.List specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ListSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<List> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every dictionary entry is formatted into the List key segment.
            return new ListSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.List as Microsoft.Graph.List specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static ListSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<List> source, string id)
        {
            // A single "id" entry forms the whole key for List.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new ListSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.List as Microsoft.Graph.List
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ListSingle CastToList(this Microsoft.OData.Client.DataServiceQuerySingle<BaseItem> source)
        {
            // List, ListItem and DriveItem each have a BaseItem overload as well as an Entity one.
            // A query typed to BaseItem could not call the Entity overload, because generic
            // classes are not covariant.
            Microsoft.OData.Client.DataServiceQuerySingle<List> query = source.CastTo<List>();
            // The path gets a type segment for List; whether the record really is a List is
            // decided by the service, not here.
            return new ListSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.List as Microsoft.Graph.List
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ListSingle CastToList(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only a query typed as Entity binds here, and both List overloads must keep producing
            // the same path.
            Microsoft.OData.Client.DataServiceQuerySingle<List> query = source.CastTo<List>();
            return new ListSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region ListItem
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ListItem as Microsoft.Graph.ListItem specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ListItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ListItem> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Caller key names are written into the ListItem key segment unchanged.
            return new ListItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ListItem as Microsoft.Graph.ListItem specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static ListItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ListItem> source, string id)
        {
            // The id is stored under "id" as the only key entry.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new ListItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.ListItem as Microsoft.Graph.ListItem
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ListItemSingle CastToListItem(this Microsoft.OData.Client.DataServiceQuerySingle<BaseItem> source)
        {
            // This is the BaseItem entry point for the ListItem cast, and it follows the same
            // pattern as the List cast above.
            Microsoft.OData.Client.DataServiceQuerySingle<ListItem> query = source.CastTo<ListItem>();
            // The returned ListItem query shares the source context and starts from the cast path.
            return new ListItemSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.ListItem as Microsoft.Graph.ListItem
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ListItemSingle CastToListItem(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This is the Entity-typed counterpart of the BaseItem cast; the two overloads differ
            // only in their source type.
            Microsoft.OData.Client.DataServiceQuerySingle<ListItem> query = source.CastTo<ListItem>();
            return new ListItemSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region DriveItem
        /// <summary>
        /// Get an entity of type Microsoft.Graph.DriveItem as Microsoft.Graph.DriveItem specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DriveItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DriveItem> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every dictionary entry is formatted into the DriveItem key segment.
            return new DriveItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.DriveItem as Microsoft.Graph.DriveItem specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static DriveItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DriveItem> source, string id)
        {
            // A one-entry dictionary covers DriveItem's single Id key.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new DriveItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.DriveItem as Microsoft.Graph.DriveItem
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static DriveItemSingle CastToDriveItem(this Microsoft.OData.Client.DataServiceQuerySingle<BaseItem> source)
        {
            // This is the BaseItem entry point for the DriveItem cast. Without it, a
            // BaseItem-typed query would have no DriveItem cast available.
            Microsoft.OData.Client.DataServiceQuerySingle<DriveItem> query = source.CastTo<DriveItem>();
            // Nothing is checked on the client; if the record is not a DriveItem, that surfaces
            // only when the request is executed.
            return new DriveItemSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.DriveItem as Microsoft.Graph.DriveItem
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static DriveItemSingle CastToDriveItem(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This overload matches only a query typed as Entity; BaseItem-typed queries take the
            // overload above.
            Microsoft.OData.Client.DataServiceQuerySingle<DriveItem> query = source.CastTo<DriveItem>();
            return new DriveItemSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region Workbook
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Workbook as Microsoft.Graph.Workbook specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static WorkbookSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Workbook> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names and values go into the Workbook path as supplied.
            return new WorkbookSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Workbook as Microsoft.Graph.Workbook specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static WorkbookSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Workbook> source, string id)
        {
            // The id becomes the sole key entry, named "id".
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new WorkbookSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Workbook as Microsoft.Graph.Workbook
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static WorkbookSingle CastToWorkbook(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to Workbook.
            Microsoft.OData.Client.DataServiceQuerySingle<Workbook> query = source.CastTo<Workbook>();
            return new WorkbookSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region Permission
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Permission as Microsoft.Graph.Permission specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static PermissionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Permission> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Each dictionary entry becomes part of the Permission key segment.
            return new PermissionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Permission as Microsoft.Graph.Permission specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static PermissionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Permission> source, string id)
        {
            // The id is wrapped as the only key entry.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new PermissionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Permission as Microsoft.Graph.Permission
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static PermissionSingle CastToPermission(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to Permission.
            Microsoft.OData.Client.DataServiceQuerySingle<Permission> query = source.CastTo<Permission>();
            return new PermissionSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region Subscription
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Subscription as Microsoft.Graph.Subscription specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static SubscriptionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Subscription> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Caller key names pass through unchanged into the Subscription key segment.
            return new SubscriptionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.Subscription as Microsoft.Graph.Subscription specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static SubscriptionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<Subscription> source, string id)
        {
            // A single "id" entry forms the whole Subscription key.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new SubscriptionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.Subscription as Microsoft.Graph.Subscription
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static SubscriptionSingle CastToSubscription(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to Subscription.
            Microsoft.OData.Client.DataServiceQuerySingle<Subscription> query = source.CastTo<Subscription>();
            return new SubscriptionSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region ThumbnailSet
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ThumbnailSet as Microsoft.Graph.ThumbnailSet specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static ThumbnailSetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ThumbnailSet> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every dictionary entry is written into the ThumbnailSet key segment.
            return new ThumbnailSetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.ThumbnailSet as Microsoft.Graph.ThumbnailSet specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static ThumbnailSetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<ThumbnailSet> source, string id)
        {
            // The id is stored as the sole key entry under "id".
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new ThumbnailSetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.ThumbnailSet as Microsoft.Graph.ThumbnailSet
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static ThumbnailSetSingle CastToThumbnailSet(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to ThumbnailSet.
            Microsoft.OData.Client.DataServiceQuerySingle<ThumbnailSet> query = source.CastTo<ThumbnailSet>();
            return new ThumbnailSetSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region BaseItemVersion
        /// <summary>
        /// Get an entity of type Microsoft.Graph.BaseItemVersion as Microsoft.Graph.BaseItemVersion specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static BaseItemVersionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<BaseItemVersion> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names and values go into the BaseItemVersion path unchanged.
            return new BaseItemVersionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.BaseItemVersion as Microsoft.Graph.BaseItemVersion specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static BaseItemVersionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<BaseItemVersion> source, string id)
        {
            // A one-entry dictionary holds BaseItemVersion's single Id key.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new BaseItemVersionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.BaseItemVersion as Microsoft.Graph.BaseItemVersion
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static BaseItemVersionSingle CastToBaseItemVersion(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // A query cast here can be narrowed further with CastToDriveItemVersion, which accepts
            // a BaseItemVersion source.
            Microsoft.OData.Client.DataServiceQuerySingle<BaseItemVersion> query = source.CastTo<BaseItemVersion>();
            return new BaseItemVersionSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region DriveItemVersion
        /// <summary>
        /// Get an entity of type Microsoft.Graph.DriveItemVersion as Microsoft.Graph.DriveItemVersion specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static DriveItemVersionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DriveItemVersion> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Each entry in the dictionary goes into the DriveItemVersion key segment.
            return new DriveItemVersionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.DriveItemVersion as Microsoft.Graph.DriveItemVersion specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static DriveItemVersionSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<DriveItemVersion> source, string id)
        {
            // The id becomes the only key entry, named "id".
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new DriveItemVersionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.DriveItemVersion as Microsoft.Graph.DriveItemVersion
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static DriveItemVersionSingle CastToDriveItemVersion(this Microsoft.OData.Client.DataServiceQuerySingle<BaseItemVersion> source)
        {
            // DriveItemVersion is cast from BaseItemVersion, which mirrors how DriveItem is cast
            // from BaseItem. It is the only version type here with a second source type.
            Microsoft.OData.Client.DataServiceQuerySingle<DriveItemVersion> query = source.CastTo<DriveItemVersion>();
            // GetPath(null) returns the current path with no further segment added after the type
            // cast.
            return new DriveItemVersionSingle(source.Context, query.GetPath(null));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.DriveItemVersion as Microsoft.Graph.DriveItemVersion
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static DriveItemVersionSingle CastToDriveItemVersion(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // This is the Entity-typed twin of the BaseItemVersion cast above. Keep both building
            // the same path.
            Microsoft.OData.Client.DataServiceQuerySingle<DriveItemVersion> query = source.CastTo<DriveItemVersion>();
            return new DriveItemVersionSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region WorkbookApplication
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookApplication as Microsoft.Graph.WorkbookApplication specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static WorkbookApplicationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookApplication> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every dictionary entry is formatted into the WorkbookApplication key segment.
            return new WorkbookApplicationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookApplication as Microsoft.Graph.WorkbookApplication specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static WorkbookApplicationSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookApplication> source, string id)
        {
            // The id is wrapped as the sole key entry.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new WorkbookApplicationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.WorkbookApplication as Microsoft.Graph.WorkbookApplication
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static WorkbookApplicationSingle CastToWorkbookApplication(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to WorkbookApplication.
            Microsoft.OData.Client.DataServiceQuerySingle<WorkbookApplication> query = source.CastTo<WorkbookApplication>();
            return new WorkbookApplicationSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region WorkbookNamedItem
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookNamedItem as Microsoft.Graph.WorkbookNamedItem specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static WorkbookNamedItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookNamedItem> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Caller key names are written into the WorkbookNamedItem key segment unchanged.
            return new WorkbookNamedItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookNamedItem as Microsoft.Graph.WorkbookNamedItem specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static WorkbookNamedItemSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookNamedItem> source, string id)
        {
            // A single "id" entry forms the whole key.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new WorkbookNamedItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.WorkbookNamedItem as Microsoft.Graph.WorkbookNamedItem
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static WorkbookNamedItemSingle CastToWorkbookNamedItem(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to WorkbookNamedItem.
            Microsoft.OData.Client.DataServiceQuerySingle<WorkbookNamedItem> query = source.CastTo<WorkbookNamedItem>();
            return new WorkbookNamedItemSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region WorkbookTable
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookTable as Microsoft.Graph.WorkbookTable specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static WorkbookTableSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookTable> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Every dictionary entry goes into the WorkbookTable key segment as given.
            return new WorkbookTableSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookTable as Microsoft.Graph.WorkbookTable specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static WorkbookTableSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookTable> source, string id)
        {
            // The id is stored under "id" as the only key entry.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            return new WorkbookTableSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Cast the entity to Microsoft.Graph.WorkbookTable as Microsoft.Graph.WorkbookTable
        /// </summary>
        /// <param name="source">Source singlton</param>
        public static WorkbookTableSingle CastToWorkbookTable(this Microsoft.OData.Client.DataServiceQuerySingle<Entity> source)
        {
            // Only an Entity-typed query reaches this cast to WorkbookTable.
            Microsoft.OData.Client.DataServiceQuerySingle<WorkbookTable> query = source.CastTo<WorkbookTable>();
            return new WorkbookTableSingle(source.Context, query.GetPath(null));
        }
        #endregion 
        #region WorkbookWorksheet
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookWorksheet as Microsoft.Graph.WorkbookWorksheet specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="keys">Dictionary with the names and values of keys</param>
        public static WorkbookWorksheetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookWorksheet> source, System.Collections.Generic.Dictionary<string, object> keys)
        {
            // Key names and values pass into the WorkbookWorksheet path unchanged.
            return new WorkbookWorksheetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        
        /// <summary>
        /// Get an entity of type Microsoft.Graph.WorkbookWorksheet as Microsoft.Graph.WorkbookWorksheet specified by key from an entity set
        /// </summary>
        /// <param name="source">Source entity set</param>
        /// <param name="id">The value of the Id</param>
        public static WorkbookWorksheetSingle ByKey(this Microsoft.OData.Client.DataServiceQuery<WorkbookWorksheet> source, string id)
        {
            // A one-entry dictionary covers WorkbookWorksheet's single Id key.
            System.Collections.Generic.Dictionary<string, object> keys = new Dictionary<string, object> {
                { "id", id }};
            // This builds the same path as the dictionary overload for the same id, on the source
            // context.
            return new WorkbookWorksheetSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        #endregion 
    }
}
