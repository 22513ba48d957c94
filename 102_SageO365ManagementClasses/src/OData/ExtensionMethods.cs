using System.Collections.Generic;
using System.Linq;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    public static partial class ExtensionMethods 
    {
        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static EntitySingle ByKey(this DataServiceQuery<Entity> source, Dictionary<string, object> keys)
        {
            // Serializer.GetKeyString turns the dictionary into the key segment using the same
            // context, and GetKeyPath appends it to this set's path. Nothing is sent here; the
            // returned wrapper only holds the path until it is executed.
            return new EntitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static EntitySingle ByKey(this DataServiceQuery<Entity> source, string id)
        {
            // The key name is the lowercase "id", so the service sees the same key segment as when
            // a caller passes a dictionary holding just that one entry. A different spelling would
            // produce a key the schema does not define.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The "id" wrapper builds its path exactly as the dictionary overload does. The two
            // overloads must stay in step, or a lookup by id and a lookup by a one-entry
            // dictionary could address different records.
            return new EntitySingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DirectoryAuditSingle ByKey(this DataServiceQuery<DirectoryAudit> source, Dictionary<string, object> keys)
        {
            // Every key name in the dictionary must be a key property of DirectoryAudit. The
            // serializer writes whatever it is given, and a wrong name fails only when the service
            // answers.
            return new DirectoryAuditSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DirectoryAuditSingle ByKey(this DataServiceQuery<DirectoryAudit> source, string id)
        {
            // The one-entry dictionary mirrors the shape the dictionary overload expects. With
            // "id" as the only key, the segment addresses exactly one audit record.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This uses the same path building as the dictionary overload, so both forms reach the
            // same record.
            return new DirectoryAuditSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type DirectoryAudit for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static DirectoryAuditSingle CastToDirectoryAudit(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<DirectoryAudit> query = source.CastTo<DirectoryAudit>();
            // GetPath(null) takes the path of the cast query as it stands, with no extra segment.
            // The wrapper reuses source.Context, so entities it loads are tracked by the same
            // context as the query it came from.
            return new DirectoryAuditSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static SignInSingle ByKey(this DataServiceQuery<SignIn> source, Dictionary<string, object> keys)
        {
            // Key names must match SignIn's key properties. The path is only built here and is not
            // yet sent.
            return new SignInSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static SignInSingle ByKey(this DataServiceQuery<SignIn> source, string id)
        {
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This is the single "id" key for a SignIn, serialized through the shared context.
            return new SignInSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type SignIn for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static SignInSingle CastToSignIn(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<SignIn> query = source.CastTo<SignIn>();
            // The cast only narrows the path to SignIn. If the record at that path is not a
            // SignIn, the error appears when the query runs, not here.
            return new SignInSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static RestrictedSignInSingle ByKey(this DataServiceQuery<RestrictedSignIn> source, Dictionary<string, object> keys)
        {
            // Keys are serialized against the context of the source set before they are appended.
            return new RestrictedSignInSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static RestrictedSignInSingle ByKey(this DataServiceQuery<RestrictedSignIn> source, string id)
        {
            // The lowercase "id" must match the key property of RestrictedSignIn.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The resulting path addresses one RestrictedSignIn by id. Nothing is fetched yet.
            return new RestrictedSignInSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an SignIn instance to type RestrictedSignIn for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static RestrictedSignInSingle CastToRestrictedSignIn(this DataServiceQuerySingle<SignIn> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<RestrictedSignIn> query = source.CastTo<RestrictedSignIn>();
            // This casts a SignIn path further down to RestrictedSignIn. It keeps the original
            // context so tracking stays in one place.
            return new RestrictedSignInSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Casts an Entity instance to type RestrictedSignIn for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static RestrictedSignInSingle CastToRestrictedSignIn(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<RestrictedSignIn> query = source.CastTo<RestrictedSignIn>();
            // This goes from a plain Entity path straight to RestrictedSignIn. It yields the same
            // kind of wrapper as the SignIn overload.
            return new RestrictedSignInSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static AuditLogRootSingle ByKey(this DataServiceQuery<AuditLogRoot> source, Dictionary<string, object> keys)
        {
            // AuditLogRoot is addressed by the key dictionary the same way as the other types.
            return new AuditLogRootSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static AuditLogRootSingle ByKey(this DataServiceQuery<AuditLogRoot> source, string id)
        {
            // This is the single-key form for AuditLogRoot.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This shares its path building with the dictionary overload.
            return new AuditLogRootSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type AuditLogRoot for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static AuditLogRootSingle CastToAuditLogRoot(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<AuditLogRoot> query = source.CastTo<AuditLogRoot>();
            // The cast segment narrows an Entity path to AuditLogRoot. A mismatch shows up only
            // when the query executes.
            return new AuditLogRootSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static InvitationSingle ByKey(this DataServiceQuery<Invitation> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of Invitation.
            return new InvitationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static InvitationSingle ByKey(this DataServiceQuery<Invitation> source, string id)
        {
            // The "id" entry is the whole key for an Invitation here.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path is built, not sent.
            return new InvitationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type Invitation for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static InvitationSingle CastToInvitation(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Invitation> query = source.CastTo<Invitation>();
            // Narrows an Entity path to Invitation on the same context.
            return new InvitationSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DirectoryObjectSingle ByKey(this DataServiceQuery<DirectoryObject> source, Dictionary<string, object> keys)
        {
            // DirectoryObject is keyed by the dictionary entries, serialized by the context.
            return new DirectoryObjectSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DirectoryObjectSingle ByKey(this DataServiceQuery<DirectoryObject> source, string id)
        {
            // This is the one-entry key for a DirectoryObject.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This matches the dictionary overload's path.
            return new DirectoryObjectSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type DirectoryObject for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static DirectoryObjectSingle CastToDirectoryObject(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<DirectoryObject> query = source.CastTo<DirectoryObject>();
            // Narrows an Entity path to DirectoryObject. User can then be reached from here
            // through the DirectoryObject overload of CastToUser.
            return new DirectoryObjectSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static UserSingle ByKey(this DataServiceQuery<User> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of User.
            return new UserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static UserSingle ByKey(this DataServiceQuery<User> source, string id)
        {
            // The lowercase "id" is the User key used by this overload.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path addresses one User. No request is made here.
            return new UserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an DirectoryObject instance to type User for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static UserSingle CastToUser(this DataServiceQuerySingle<DirectoryObject> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<User> query = source.CastTo<User>();
            // Casting from DirectoryObject appends the User type segment to a directory path. It
            // keeps the same context.
            return new UserSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Casts an Entity instance to type User for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static UserSingle CastToUser(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<User> query = source.CastTo<User>();
            // Casting from a plain Entity gives the same wrapper type as the DirectoryObject
            // overload, so callers holding either base can reach a User.
            return new UserSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static LicenseDetailsSingle ByKey(this DataServiceQuery<LicenseDetails> source, Dictionary<string, object> keys)
        {
            // LicenseDetails is keyed by the dictionary entries.
            return new LicenseDetailsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static LicenseDetailsSingle ByKey(this DataServiceQuery<LicenseDetails> source, string id)
        {
            // This is the single "id" key for LicenseDetails.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This shares its path building with the dictionary overload.
            return new LicenseDetailsSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type LicenseDetails for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static LicenseDetailsSingle CastToLicenseDetails(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<LicenseDetails> query = source.CastTo<LicenseDetails>();
            // Narrows an Entity path to LicenseDetails.
            return new LicenseDetailsSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static OutlookUserSingle ByKey(this DataServiceQuery<OutlookUser> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of OutlookUser.
            return new OutlookUserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static OutlookUserSingle ByKey(this DataServiceQuery<OutlookUser> source, string id)
        {
            // The one-entry "id" key for an OutlookUser.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path is built only; execution happens later through the wrapper.
            return new OutlookUserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type OutlookUser for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static OutlookUserSingle CastToOutlookUser(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<OutlookUser> query = source.CastTo<OutlookUser>();
            // Narrows an Entity path to OutlookUser.
            return new OutlookUserSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static OutlookItemSingle ByKey(this DataServiceQuery<OutlookItem> source, Dictionary<string, object> keys)
        {
            // OutlookItem is addressed by the key dictionary.
            return new OutlookItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static OutlookItemSingle ByKey(this DataServiceQuery<OutlookItem> source, string id)
        {
            // The "id" key for an OutlookItem.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This matches the dictionary overload.
            return new OutlookItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type OutlookItem for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static OutlookItemSingle CastToOutlookItem(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<OutlookItem> query = source.CastTo<OutlookItem>();
            // Narrows an Entity path to OutlookItem. Message, Event and Contact each have a cast
            // from OutlookItem as well.
            return new OutlookItemSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static MessageSingle ByKey(this DataServiceQuery<Message> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of Message.
            return new MessageSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static MessageSingle ByKey(this DataServiceQuery<Message> source, string id)
        {
            // The single "id" key for a Message.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path addresses one Message. Nothing is sent here.
            return new MessageSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an OutlookItem instance to type Message for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static MessageSingle CastToMessage(this DataServiceQuerySingle<OutlookItem> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Message> query = source.CastTo<Message>();
            // This casts an OutlookItem path to Message on the same context.
            return new MessageSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Casts an Entity instance to type Message for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static MessageSingle CastToMessage(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Message> query = source.CastTo<Message>();
            // This goes from a plain Entity path to Message and yields the same wrapper as the
            // OutlookItem overload.
            return new MessageSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static MailFolderSingle ByKey(this DataServiceQuery<MailFolder> source, Dictionary<string, object> keys)
        {
            // MailFolder is keyed by the dictionary entries.
            return new MailFolderSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static MailFolderSingle ByKey(this DataServiceQuery<MailFolder> source, string id)
        {
            // The one-entry key for a MailFolder.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This shares its path building with the dictionary overload.
            return new MailFolderSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type MailFolder for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static MailFolderSingle CastToMailFolder(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<MailFolder> query = source.CastTo<MailFolder>();
            // Narrows an Entity path to MailFolder.
            return new MailFolderSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static CalendarSingle ByKey(this DataServiceQuery<Calendar> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of Calendar.
            return new CalendarSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static CalendarSingle ByKey(this DataServiceQuery<Calendar> source, string id)
        {
            // The "id" key for a Calendar.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path is built, not yet executed.
            return new CalendarSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type Calendar for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static CalendarSingle CastToCalendar(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Calendar> query = source.CastTo<Calendar>();
            // Narrows an Entity path to Calendar.
            return new CalendarSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static CalendarGroupSingle ByKey(this DataServiceQuery<CalendarGroup> source, Dictionary<string, object> keys)
        {
            // CalendarGroup is keyed by the dictionary entries.
            return new CalendarGroupSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static CalendarGroupSingle ByKey(this DataServiceQuery<CalendarGroup> source, string id)
        {
            // The single "id" key for a CalendarGroup.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This matches the dictionary overload.
            return new CalendarGroupSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type CalendarGroup for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static CalendarGroupSingle CastToCalendarGroup(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<CalendarGroup> query = source.CastTo<CalendarGroup>();
            // Narrows an Entity path to CalendarGroup.
            return new CalendarGroupSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static EventSingle ByKey(this DataServiceQuery<Event> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of Event.
            return new EventSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static EventSingle ByKey(this DataServiceQuery<Event> source, string id)
        {
            // The "id" key for an Event.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path addresses one Event.
            return new EventSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an OutlookItem instance to type Event for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static EventSingle CastToEvent(this DataServiceQuerySingle<OutlookItem> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Event> query = source.CastTo<Event>();
            // This casts an OutlookItem path to Event, keeping the source context.
            return new EventSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Casts an Entity instance to type Event for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static EventSingle CastToEvent(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Event> query = source.CastTo<Event>();
            // This goes from a plain Entity path to Event and yields the same wrapper type.
            return new EventSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static PersonSingle ByKey(this DataServiceQuery<Person> source, Dictionary<string, object> keys)
        {
            // Person is keyed by the dictionary entries.
            return new PersonSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static PersonSingle ByKey(this DataServiceQuery<Person> source, string id)
        {
            // The one-entry key for a Person.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This shares its path building with the dictionary overload.
            return new PersonSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type Person for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static PersonSingle CastToPerson(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Person> query = source.CastTo<Person>();
            // Narrows an Entity path to Person.
            return new PersonSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ContactSingle ByKey(this DataServiceQuery<Contact> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of Contact.
            return new ContactSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ContactSingle ByKey(this DataServiceQuery<Contact> source, string id)
        {
            // The "id" key for a Contact.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path is built only.
            return new ContactSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an OutlookItem instance to type Contact for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static ContactSingle CastToContact(this DataServiceQuerySingle<OutlookItem> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Contact> query = source.CastTo<Contact>();
            // This casts an OutlookItem path to Contact on the same context.
            return new ContactSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Casts an Entity instance to type Contact for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static ContactSingle CastToContact(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Contact> query = source.CastTo<Contact>();
            // This goes from a plain Entity path to Contact.
            return new ContactSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ContactFolderSingle ByKey(this DataServiceQuery<ContactFolder> source, Dictionary<string, object> keys)
        {
            // ContactFolder is keyed by the dictionary entries.
            return new ContactFolderSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ContactFolderSingle ByKey(this DataServiceQuery<ContactFolder> source, string id)
        {
            // The single "id" key for a ContactFolder.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This matches the dictionary overload.
            return new ContactFolderSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type ContactFolder for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static ContactFolderSingle CastToContactFolder(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<ContactFolder> query = source.CastTo<ContactFolder>();
            // Narrows an Entity path to ContactFolder.
            return new ContactFolderSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static InferenceClassificationSingle ByKey(this DataServiceQuery<InferenceClassification> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of InferenceClassification.
            return new InferenceClassificationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static InferenceClassificationSingle ByKey(this DataServiceQuery<InferenceClassification> source, string id)
        {
            // The "id" key for an InferenceClassification.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path addresses one record; nothing is fetched yet.
            return new InferenceClassificationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type InferenceClassification for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static InferenceClassificationSingle CastToInferenceClassification(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<InferenceClassification> query = source.CastTo<InferenceClassification>();
            // Narrows an Entity path to InferenceClassification.
            return new InferenceClassificationSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ProfilePhotoSingle ByKey(this DataServiceQuery<ProfilePhoto> source, Dictionary<string, object> keys)
        {
            // ProfilePhoto is keyed by the dictionary entries.
            return new ProfilePhotoSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ProfilePhotoSingle ByKey(this DataServiceQuery<ProfilePhoto> source, string id)
        {
            // The one-entry key for a ProfilePhoto.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This shares its path building with the dictionary overload.
            return new ProfilePhotoSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type ProfilePhoto for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static ProfilePhotoSingle CastToProfilePhoto(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<ProfilePhoto> query = source.CastTo<ProfilePhoto>();
            // Narrows an Entity path to ProfilePhoto.
            return new ProfilePhotoSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static BaseItemSingle ByKey(this DataServiceQuery<BaseItem> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of BaseItem.
            return new BaseItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static BaseItemSingle ByKey(this DataServiceQuery<BaseItem> source, string id)
        {
            // The "id" key for a BaseItem.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path is built, not sent.
            return new BaseItemSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type BaseItem for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static BaseItemSingle CastToBaseItem(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<BaseItem> query = source.CastTo<BaseItem>();
            // Narrows an Entity path to BaseItem. Drive can then be reached through the BaseItem
            // overload of CastToDrive.
            return new BaseItemSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DriveSingle ByKey(this DataServiceQuery<Drive> source, Dictionary<string, object> keys)
        {
            // Drive is keyed by the dictionary entries.
            return new DriveSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DriveSingle ByKey(this DataServiceQuery<Drive> source, string id)
        {
            // The single "id" key for a Drive.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This matches the dictionary overload.
            return new DriveSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an BaseItem instance to type Drive for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static DriveSingle CastToDrive(this DataServiceQuerySingle<BaseItem> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Drive> query = source.CastTo<Drive>();
            // This casts a BaseItem path to Drive on the same context.
            return new DriveSingle(source.Context, query.GetPath(null));
        }
        /// <summary>
        /// Casts an Entity instance to type Drive for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static DriveSingle CastToDrive(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Drive> query = source.CastTo<Drive>();
            // This goes from a plain Entity path to Drive and yields the same wrapper as the
            // BaseItem overload.
            return new DriveSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ExtensionSingle ByKey(this DataServiceQuery<Extension> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of Extension.
            return new ExtensionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ExtensionSingle ByKey(this DataServiceQuery<Extension> source, string id)
        {
            // The "id" key for an Extension.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path addresses one Extension.
            return new ExtensionSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type Extension for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static ExtensionSingle CastToExtension(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<Extension> query = source.CastTo<Extension>();
            // Narrows an Entity path to Extension.
            return new ExtensionSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ManagedDeviceSingle ByKey(this DataServiceQuery<ManagedDevice> source, Dictionary<string, object> keys)
        {
            // ManagedDevice is keyed by the dictionary entries.
            return new ManagedDeviceSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ManagedDeviceSingle ByKey(this DataServiceQuery<ManagedDevice> source, string id)
        {
            // The one-entry key for a ManagedDevice.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This shares its path building with the dictionary overload.
            return new ManagedDeviceSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type ManagedDevice for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static ManagedDeviceSingle CastToManagedDevice(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<ManagedDevice> query = source.CastTo<ManagedDevice>();
            // Narrows an Entity path to ManagedDevice.
            return new ManagedDeviceSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ManagedAppRegistrationSingle ByKey(this DataServiceQuery<ManagedAppRegistration> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of ManagedAppRegistration.
            return new ManagedAppRegistrationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static ManagedAppRegistrationSingle ByKey(this DataServiceQuery<ManagedAppRegistration> source, string id)
        {
            // The "id" key for a ManagedAppRegistration.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path is built only.
            return new ManagedAppRegistrationSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type ManagedAppRegistration for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static ManagedAppRegistrationSingle CastToManagedAppRegistration(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<ManagedAppRegistration> query = source.CastTo<ManagedAppRegistration>();
            // Narrows an Entity path to ManagedAppRegistration.
            return new ManagedAppRegistrationSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DeviceManagementTroubleshootingEventSingle ByKey(this DataServiceQuery<DeviceManagementTroubleshootingEvent> source, Dictionary<string, object> keys)
        {
            // DeviceManagementTroubleshootingEvent is keyed by the dictionary entries.
            return new DeviceManagementTroubleshootingEventSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static DeviceManagementTroubleshootingEventSingle ByKey(this DataServiceQuery<DeviceManagementTroubleshootingEvent> source, string id)
        {
            // The single "id" key for this event type.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // This matches the dictionary overload.
            return new DeviceManagementTroubleshootingEventSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type DeviceManagementTroubleshootingEvent for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static DeviceManagementTroubleshootingEventSingle CastToDeviceManagementTroubleshootingEvent(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<DeviceManagementTroubleshootingEvent> query = source.CastTo<DeviceManagementTroubleshootingEvent>();
            // Narrows an Entity path to DeviceManagementTroubleshootingEvent.
            return new DeviceManagementTroubleshootingEventSingle(source.Context, query.GetPath(null));
        }

        /// <summary>
        /// Specify the key values to retrieve a single entity from this partial entity set.
        /// </summary>
        /// <param name="keys">Dictionary mapping key property names to values.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static PlannerUserSingle ByKey(this DataServiceQuery<PlannerUser> source, Dictionary<string, object> keys)
        {
            // Key names must be key properties of PlannerUser.
            return new PlannerUserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// There are no comments for property in the schema.
        /// </summary>
        /// <param name="id">There are no comments for Id in the schema.</param>
        /// <returns>Wrapper to query for entity by key.</returns>
        public static PlannerUserSingle ByKey(this DataServiceQuery<PlannerUser> source, string id)
        {
            // The "id" key for a PlannerUser.
            Dictionary<string, object> keys = new Dictionary<string, object>()
            {
                { "id", id },
            };
            // The path addresses one PlannerUser. Nothing is sent here.
            return new PlannerUserSingle(source.Context, source.GetKeyPath(Serializer.GetKeyString(source.Context, keys)));
        }
        /// <summary>
        /// Casts an Entity instance to type PlannerUser for event binding
        /// </summary>
        /// <returns>Wrapper to query for entity.</returns>
        public static PlannerUserSingle CastToPlannerUser(this DataServiceQuerySingle<Entity> source)
        {
            // Cast to the right entity type and get the path
            DataServiceQuerySingle<PlannerUser> query = source.CastTo<PlannerUser>();
            // Narrows an Entity path to PlannerUser on the same context.
            return new PlannerUserSingle(source.Context, query.GetPath(null));
        }
    }
}
