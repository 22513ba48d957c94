/*
 * Builds deferred OData action calls for Microsoft Graph entities: worksheet protection, users,
 * groups, messages, event messages, mail folders, calendars, events, conversation threads, posts
 * and drive items. Each extension method takes a query that addresses one entity and rejects it if
 * it cannot be extended. It then appends the namespace-qualified action name as a new URI segment
 * and wraps that URI, the source query's DataServiceContext and any arguments (each as a named
 * body parameter) in an action query. Nothing is sent here; the request goes out only when the
 * caller executes the returned object through that same context. The return type decides how the
 * reply is read: as a bare operation response, as one typed value, or as a sequence. Actions that
 * share a name are separate overloads, chosen by the compile-time type of the source query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.OData.Client;
using Microsoft.OData.Edm;
namespace Sage.O365Management.Classes.OData {
    public static partial class ExtensionMethods {
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("unprotect")]
        public static Microsoft.OData.Client.DataServiceActionQuery Unprotect(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.WorkbookWorksheetProtection> source) {
            // Every method here opens with this guard. A query flagged as not composable cannot
            // take one more path segment, so the method throws NotSupportedException before any
            // URI is built. A null source fails earlier, with NullReferenceException on this
            // property read, because an extension method still runs when its receiver is null.
            if ((source.IsComposable == false)) {
                // The message text is identical in every method of this class, so only the stack
                // trace shows which action was being built when it was thrown.
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // AppendRequestUri returns the source URI with the qualified name added as a further
            // segment. For example, a source at worksheets('Sheet1')/protection yields
            // worksheets('Sheet1')/protection/microsoft.graph.unprotect. No body parameters are
            // passed, so the action carries no arguments, and the untyped query reads back only
            // the operation response.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.unprotect"));
        }
        /// <summary>
        /// There are no comments for source,attendees,locationConstraint,timeConstraint,meetingDuration,maxCandidates,isOrganizerOptional,returnSuggestionReasons,minimumAttendeePercentage in the schema.
        /// </summary>
        [OriginalNameAttribute("findMeetingTimes")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MeetingTimeSuggestionsResult> FindMeetingTimes(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.User> source, System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.AttendeeBase> attendees, Sage.O365Management.Classes.OData.LocationConstraint locationConstraint, Sage.O365Management.Classes.OData.TimeConstraint timeConstraint, System.Nullable<System.TimeSpan> meetingDuration, System.Nullable<int> maxCandidates, System.Nullable<bool> isOrganizerOptional, System.Nullable<bool> returnSuggestionReasons, System.Nullable<double> minimumAttendeePercentage) {
            // The guard is the only check in this method. None of the eight arguments is validated
            // here, so an invalid or missing argument surfaces only when the built query is
            // executed.
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Each argument becomes one body parameter keyed by the exact string written here, so
            // the JSON member names are these camel-case literals, whatever the C# parameter names
            // are. A null collection, null constraint or null nullable value is still wrapped and
            // passed on. The response is read as one MeetingTimeSuggestionsResult, not as a
            // sequence.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MeetingTimeSuggestionsResult>(source.Context, source.AppendRequestUri("microsoft.graph.findMeetingTimes"), new Microsoft.OData.Client.BodyOperationParameter("attendees", attendees), new Microsoft.OData.Client.BodyOperationParameter("locationConstraint", locationConstraint), new Microsoft.OData.Client.BodyOperationParameter("timeConstraint", timeConstraint), new Microsoft.OData.Client.BodyOperationParameter("meetingDuration", meetingDuration), new Microsoft.OData.Client.BodyOperationParameter("maxCandidates", maxCandidates), new Microsoft.OData.Client.BodyOperationParameter("isOrganizerOptional", isOrganizerOptional), new Microsoft.OData.Client.BodyOperationParameter("returnSuggestionReasons", returnSuggestionReasons), new Microsoft.OData.Client.BodyOperationParameter("minimumAttendeePercentage", minimumAttendeePercentage));
        }
        /// <summary>
        /// There are no comments for source,Message,SaveToSentItems in the schema.
        /// </summary>
        [OriginalNameAttribute("sendMail")]
        public static Microsoft.OData.Client.DataServiceActionQuery SendMail(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.User> source, Sage.O365Management.Classes.OData.Message Message, System.Nullable<bool> SaveToSentItems) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys "Message" and "SaveToSentItems" are taken literally as the JSON member
            // names, so renaming the C# parameters is harmless but editing these strings changes
            // the request. Because the query is non-generic, execution returns only the operation
            // response and no entity is read back.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.sendMail"), new Microsoft.OData.Client.BodyOperationParameter("Message", Message), new Microsoft.OData.Client.BodyOperationParameter("SaveToSentItems", SaveToSentItems));
        }
        /// <summary>
        /// There are no comments for source,EmailAddresses,MailTipsOptions in the schema.
        /// </summary>
        [OriginalNameAttribute("getMailTips")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.MailTips> GetMailTips(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.User> source, System.Collections.Generic.ICollection<string> EmailAddresses, System.Nullable<Sage.O365Management.Classes.OData.MailTipsType> MailTipsOptions) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Because the result type is the generic DataServiceActionQuery of MailTips, execution
            // reads the response as a sequence of MailTips rather than a single value.
            // MailTipsOptions is a nullable enum; when it is null, it is still wrapped as a
            // parameter rather than dropped by this method.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.MailTips>(source.Context, source.AppendRequestUri("microsoft.graph.getMailTips"), new Microsoft.OData.Client.BodyOperationParameter("EmailAddresses", EmailAddresses), new Microsoft.OData.Client.BodyOperationParameter("MailTipsOptions", MailTipsOptions));
        }
        /// <summary>
        /// There are no comments for source,InputIds,TargetIdType,SourceIdType in the schema.
        /// </summary>
        [OriginalNameAttribute("translateExchangeIds")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.ConvertIdResult> TranslateExchangeIds(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.User> source, System.Collections.Generic.ICollection<string> InputIds, Sage.O365Management.Classes.OData.ExchangeIdFormat TargetIdType, Sage.O365Management.Classes.OData.ExchangeIdFormat SourceIdType) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // TargetIdType comes before SourceIdType in the signature, and both are
            // ExchangeIdFormat. A positional call written source-then-target therefore compiles
            // and sends each value under the other key; named arguments avoid that. The result is
            // read as a sequence of ConvertIdResult, and InputIds is passed as given, even when
            // empty.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.ConvertIdResult>(source.Context, source.AppendRequestUri("microsoft.graph.translateExchangeIds"), new Microsoft.OData.Client.BodyOperationParameter("InputIds", InputIds), new Microsoft.OData.Client.BodyOperationParameter("TargetIdType", TargetIdType), new Microsoft.OData.Client.BodyOperationParameter("SourceIdType", SourceIdType));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("subscribeByMail")]
        public static Microsoft.OData.Client.DataServiceActionQuery SubscribeByMail(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This group action takes no arguments, so the whole request is the URI, for example
            // groups('g1')/microsoft.graph.subscribeByMail. Executing the untyped query yields
            // only the operation response.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.subscribeByMail"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("unsubscribeByMail")]
        public static Microsoft.OData.Client.DataServiceActionQuery UnsubscribeByMail(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Built exactly like SubscribeByMail; only the final segment literal differs. Each
            // call returns an independent query, and the class holds no fields, so building one
            // never affects another.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.unsubscribeByMail"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("addFavorite")]
        public static Microsoft.OData.Client.DataServiceActionQuery AddFavorite(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The source parameter is DataServiceQuerySingle of Group, so only a query addressing
            // a single group can reach this method. A query over a group collection does not bind
            // to it at compile time.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.addFavorite"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("removeFavorite")]
        public static Microsoft.OData.Client.DataServiceActionQuery RemoveFavorite(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // As everywhere in this class, the returned query reuses source.Context. The context
            // that produced the source query therefore also executes this one, and that context's
            // settings, such as its base URI and request pipeline, apply to it.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.removeFavorite"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("resetUnseenCount")]
        public static Microsoft.OData.Client.DataServiceActionQuery ResetUnseenCount(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Group> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Building the query sends nothing. Calling this method several times just creates
            // several independent query objects, and no request is made until each one is
            // executed.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.resetUnseenCount"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("createReply")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> CreateReply(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The result type DataServiceActionQuerySingle of Message means execution reads the
            // response as one Message entity. The source's own path, including any key in it,
            // stays unchanged in front of the appended segment.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.createReply"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("createReply")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> CreateReply(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This EventMessage overload builds the identical segment and also types its result as
            // Message, not EventMessage. Reaching EventMessage members on the returned value
            // therefore needs a type test or cast.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.createReply"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("createReplyAll")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> CreateReplyAll(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Only the segment literal differs from CreateReply. That string is not checked
            // against the model here, so a misspelled action name still compiles and fails only
            // when the service is called.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.createReplyAll"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("createReplyAll")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> CreateReplyAll(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This overload is needed because DataServiceQuerySingle is a generic class, and C#
            // classes are not covariant. A query typed for EventMessage would not convert to the
            // Message-typed parameter of the overload above.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.createReplyAll"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("createForward")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> CreateForward(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Like the other create actions in this class, this method passes no body parameters,
            // so nothing beyond the URI is supplied by this call. The response is read as a single
            // Message.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.createForward"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("createForward")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> CreateForward(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the EventMessage variant of CreateForward. It has the same segment and the
            // same Message-typed single result, and differs only in which source type binds to it.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.createForward"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("send")]
        public static Microsoft.OData.Client.DataServiceActionQuery Send(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Send returns the untyped action query. Execution yields an operation response
            // carrying the status, and no entity is materialized from the reply.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.send"));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("send")]
        public static Microsoft.OData.Client.DataServiceActionQuery Send(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Both Send overloads share a name, so the compiler picks one from the source's static
            // type. A query typed as Message binds to the Message overload even if the entity it
            // addresses is an event message on the server.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.send"));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("copy")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> Copy(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // DestinationId goes out as-is under the key "DestinationId", with no check for null
            // or empty. The response is read as the single Message the action returns.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.copy"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("copy")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> Copy(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the EventMessage variant of Copy. It uses the same key and segment, and its
            // result is still typed as Message.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.copy"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("move")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> Move(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Move has the same shape as Copy above. The segment literal alone decides which
            // server action runs, so exchanging "move" and "copy" here would compile and silently
            // change behavior.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.move"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("move")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message> Move(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the EventMessage variant of Move. It has the same DestinationId body
            // parameter and the same Message-typed single result.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Message>(source.Context, source.AppendRequestUri("microsoft.graph.move"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("reply")]
        public static Microsoft.OData.Client.DataServiceActionQuery Reply(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Comment is the only body parameter. A null string is still wrapped, and this method
            // does not treat null and empty differently. The untyped query reads back no entity.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.reply"), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("reply")]
        public static Microsoft.OData.Client.DataServiceActionQuery Reply(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This EventMessage overload of Reply sends the same single "Comment" key, so the
            // request differs from the Message overload only in the path taken from the source.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.reply"), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("replyAll")]
        public static Microsoft.OData.Client.DataServiceActionQuery ReplyAll(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // ReplyAll differs from Reply only in the segment literal. It has the same single
            // Comment parameter and the same untyped result.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.replyAll"), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("replyAll")]
        public static Microsoft.OData.Client.DataServiceActionQuery ReplyAll(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the EventMessage variant of ReplyAll, with an identical body parameter and
            // segment.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.replyAll"), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,ToRecipients,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("forward")]
        public static Microsoft.OData.Client.DataServiceActionQuery Forward(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Message> source, System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.Recipient> ToRecipients, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Two body parameters go out, recipients first and then the comment. In JSON each
            // value travels under its own key, so their order does not change which value the
            // service receives. The ToRecipients collection is passed as given, including when it
            // is empty or null.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.forward"), new Microsoft.OData.Client.BodyOperationParameter("ToRecipients", ToRecipients), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,ToRecipients,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("forward")]
        public static Microsoft.OData.Client.DataServiceActionQuery Forward(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.EventMessage> source, System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.Recipient> ToRecipients, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This EventMessage overload of Forward has the same argument order and keys as the
            // Message overload, so calls written for one also compile for the other.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.forward"), new Microsoft.OData.Client.BodyOperationParameter("ToRecipients", ToRecipients), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("copy")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder> Copy(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MailFolder> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This method shares the "DestinationId" key and "microsoft.graph.copy" segment with
            // the message Copy overloads. Only the source type and the MailFolder result type
            // differ, so overload resolution, not the URI, picks this method.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder>(source.Context, source.AppendRequestUri("microsoft.graph.copy"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("copy")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder> Copy(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MailSearchFolder> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The source is a MailSearchFolder query, but the result is typed as MailFolder, the
            // same as the plain folder overload. A separate overload exists because
            // DataServiceQuerySingle of MailSearchFolder does not convert to
            // DataServiceQuerySingle of MailFolder.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder>(source.Context, source.AppendRequestUri("microsoft.graph.copy"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("move")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder> Move(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MailFolder> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the folder version of Move. It has the same shape as Copy above, and the
            // response is read as a single MailFolder.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder>(source.Context, source.AppendRequestUri("microsoft.graph.move"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,DestinationId in the schema.
        /// </summary>
        [OriginalNameAttribute("move")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder> Move(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.MailSearchFolder> source, string DestinationId) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This is the MailSearchFolder version of Move, with its result again typed as
            // MailFolder rather than MailSearchFolder.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.MailFolder>(source.Context, source.AppendRequestUri("microsoft.graph.move"), new Microsoft.OData.Client.BodyOperationParameter("DestinationId", DestinationId));
        }
        /// <summary>
        /// There are no comments for source,Schedules,EndTime,StartTime,AvailabilityViewInterval in the schema.
        /// </summary>
        [OriginalNameAttribute("getSchedule")]
        public static Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.ScheduleInformation> GetSchedule(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Calendar> source, System.Collections.Generic.ICollection<string> Schedules, Sage.O365Management.Classes.OData.DateTimeTimeZone EndTime, Sage.O365Management.Classes.OData.DateTimeTimeZone StartTime, System.Nullable<int> AvailabilityViewInterval) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // EndTime precedes StartTime in the signature, and both are DateTimeTimeZone. A
            // positional call written start-then-end therefore compiles and sends the two times
            // under swapped keys; named arguments keep them right. AvailabilityViewInterval is
            // wrapped even when null. The response is read as a sequence of ScheduleInformation.
            return new Microsoft.OData.Client.DataServiceActionQuery<Sage.O365Management.Classes.OData.ScheduleInformation>(source.Context, source.AppendRequestUri("microsoft.graph.getSchedule"), new Microsoft.OData.Client.BodyOperationParameter("Schedules", Schedules), new Microsoft.OData.Client.BodyOperationParameter("EndTime", EndTime), new Microsoft.OData.Client.BodyOperationParameter("StartTime", StartTime), new Microsoft.OData.Client.BodyOperationParameter("AvailabilityViewInterval", AvailabilityViewInterval));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("dismissReminder")]
        public static Microsoft.OData.Client.DataServiceActionQuery DismissReminder(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Event> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This event action takes no body parameters. For a source at events('e1'), the
            // request URI becomes events('e1')/microsoft.graph.dismissReminder.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.dismissReminder"));
        }
        /// <summary>
        /// There are no comments for source,NewReminderTime in the schema.
        /// </summary>
        [OriginalNameAttribute("snoozeReminder")]
        public static Microsoft.OData.Client.DataServiceActionQuery SnoozeReminder(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Event> source, Sage.O365Management.Classes.OData.DateTimeTimeZone NewReminderTime) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // NewReminderTime is the only body parameter. It is a DateTimeTimeZone object, so it
            // is written as a structured value under that key, not as a plain string.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.snoozeReminder"), new Microsoft.OData.Client.BodyOperationParameter("NewReminderTime", NewReminderTime));
        }
        /// <summary>
        /// There are no comments for source,SendResponse,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("accept")]
        public static Microsoft.OData.Client.DataServiceActionQuery Accept(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Event> source, System.Nullable<bool> SendResponse, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Accept, Decline and TentativelyAccept share one shape. For example, Accept(true,
            // "See you") yields two body parameters, SendResponse set to true and Comment set to
            // "See you". A null SendResponse is still wrapped.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.accept"), new Microsoft.OData.Client.BodyOperationParameter("SendResponse", SendResponse), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,SendResponse,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("decline")]
        public static Microsoft.OData.Client.DataServiceActionQuery Decline(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Event> source, System.Nullable<bool> SendResponse, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Decline is identical to Accept in its parameters and keys; only the segment literal
            // differs.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.decline"), new Microsoft.OData.Client.BodyOperationParameter("SendResponse", SendResponse), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,SendResponse,Comment in the schema.
        /// </summary>
        [OriginalNameAttribute("tentativelyAccept")]
        public static Microsoft.OData.Client.DataServiceActionQuery TentativelyAccept(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Event> source, System.Nullable<bool> SendResponse, string Comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The segment literal must match the action name exactly, including its internal
            // capital, because it is appended verbatim after the namespace prefix.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.tentativelyAccept"), new Microsoft.OData.Client.BodyOperationParameter("SendResponse", SendResponse), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment));
        }
        /// <summary>
        /// There are no comments for source,Post in the schema.
        /// </summary>
        [OriginalNameAttribute("reply")]
        public static Microsoft.OData.Client.DataServiceActionQuery Reply(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.ConversationThread> source, Sage.O365Management.Classes.OData.Post Post) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // A conversation-thread reply sends a whole Post entity under the key "Post", rather
            // than the comment string that the message replies send.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.reply"), new Microsoft.OData.Client.BodyOperationParameter("Post", Post));
        }
        /// <summary>
        /// There are no comments for source,Post in the schema.
        /// </summary>
        [OriginalNameAttribute("reply")]
        public static Microsoft.OData.Client.DataServiceActionQuery Reply(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Post> source, Sage.O365Management.Classes.OData.Post Post) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The Post-sourced Reply sends the same single "Post" body parameter. Only the source
            // path in front of the segment differs from the conversation-thread overload.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.reply"), new Microsoft.OData.Client.BodyOperationParameter("Post", Post));
        }
        /// <summary>
        /// There are no comments for source,Comment,ToRecipients in the schema.
        /// </summary>
        [OriginalNameAttribute("forward")]
        public static Microsoft.OData.Client.DataServiceActionQuery Forward(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.Post> source, string Comment, System.Collections.Generic.ICollection<Sage.O365Management.Classes.OData.Recipient> ToRecipients) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Here Comment comes before ToRecipients, the reverse of the message Forward
            // overloads. Because the first two positions hold a string and a collection, a
            // positional call copied from those overloads does not compile here rather than
            // sending mixed-up values.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.forward"), new Microsoft.OData.Client.BodyOperationParameter("Comment", Comment), new Microsoft.OData.Client.BodyOperationParameter("ToRecipients", ToRecipients));
        }
        /// <summary>
        /// There are no comments for source,checkInAs,comment in the schema.
        /// </summary>
        [OriginalNameAttribute("checkin")]
        public static Microsoft.OData.Client.DataServiceActionQuery Checkin(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, string checkInAs, string comment) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // The keys here are the lower-case literals "checkInAs" and "comment". Both strings
            // are passed unchecked, and a null value is still wrapped as a parameter.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.checkin"), new Microsoft.OData.Client.BodyOperationParameter("checkInAs", checkInAs), new Microsoft.OData.Client.BodyOperationParameter("comment", comment));
        }
        /// <summary>
        /// There are no comments for source in the schema.
        /// </summary>
        [OriginalNameAttribute("checkout")]
        public static Microsoft.OData.Client.DataServiceActionQuery Checkout(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Checkout takes no arguments. The request is just the drive item's path plus the
            // segment, and only the operation response comes back.
            return new Microsoft.OData.Client.DataServiceActionQuery(source.Context, source.AppendRequestUri("microsoft.graph.checkout"));
        }
        /// <summary>
        /// There are no comments for source,name,parentReference in the schema.
        /// </summary>
        [OriginalNameAttribute("copy")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.DriveItem> Copy(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, string name, Sage.O365Management.Classes.OData.ItemReference parentReference) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // This DriveItem copy sends a name and a parentReference, not the DestinationId used
            // by the mail overloads. Either value may be null and is still wrapped. The response
            // is read as a single DriveItem.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.DriveItem>(source.Context, source.AppendRequestUri("microsoft.graph.copy"), new Microsoft.OData.Client.BodyOperationParameter("name", name), new Microsoft.OData.Client.BodyOperationParameter("parentReference", parentReference));
        }
        /// <summary>
        /// There are no comments for source,type,scope in the schema.
        /// </summary>
        [OriginalNameAttribute("createLink")]
        public static Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Permission> CreateLink(this Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.DriveItem> source, string type, string scope) {
            if ((source.IsComposable == false)) {
                throw new System.NotSupportedException("The previous function is not composable.");
            }
            // Type and scope are plain strings, not enums, so any value compiles and is sent under
            // its key unchanged. The response is read as a single Permission.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<Sage.O365Management.Classes.OData.Permission>(source.Context, source.AppendRequestUri("microsoft.graph.createLink"), new Microsoft.OData.Client.BodyOperationParameter("type", type), new Microsoft.OData.Client.BodyOperationParameter("scope", scope));
        }
    }
}
