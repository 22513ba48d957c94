/*
 * Builds server-side spreadsheet function calls as OData action queries bound to one tracked
 * functions entity. Every method here follows the same path: it looks up this instance's
 * descriptor in the context's entity tracker and takes the descriptor's edit link. It strips
 * slashes from both ends of that link, appends a namespace-qualified action segment, and wraps
 * each argument as a named body parameter. Nothing is sent when a method returns; the request goes
 * out only when the caller executes the returned query, for example through GetValue or
 * GetValueAsync. The instance must already be tracked by its context, so it has to come from a
 * query result or an attach call first.
 */
using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    /// <Summary>
    /// There are no comments for WorkbookFunctions in the schema.
    /// </Summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    public   partial class WorkbookFunctions : Entity
    {
        // Operations

        /// <summary>
        /// Invoke action weekday
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("weekday")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Weekday(Json serialNumber, Json returnType)
        {
            // The descriptor is the context's record of this instance. Its edit link is the only
            // source of the address the action is bound to, so the lookup has to succeed before
            // any query can be built.
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            // A null descriptor means the context does not track this object, such as one built
            // with new and never attached. The generic exception stops the call before a query
            // with no target could be created.
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // Trim('/') removes slashes at both ends of the link, so the appended segment never
            // produces a doubled slash. For example, an edit link of "/workbook/functions/"
            // becomes "workbook/functions/microsoft.graph.weekday". The two arguments go into the
            // request body under the names serialNumber and returnType.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.weekday", 
                new  BodyOperationParameter("serialNumber", serialNumber), 
                new  BodyOperationParameter("returnType", returnType));
        }

        /// <summary>
        /// Invoke action weibull_Dist
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("weibull_Dist")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Weibull_Dist(Json x, Json alpha, Json beta, Json cumulative)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // Four body parameters are listed in signature order. The server matches them by the
            // strings x, alpha, beta and cumulative, so editing one of those strings changes the
            // request even though the C# parameter names stay the same.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.weibull_Dist", 
                new  BodyOperationParameter("x", x), 
                new  BodyOperationParameter("alpha", alpha), 
                new  BodyOperationParameter("beta", beta), 
                new  BodyOperationParameter("cumulative", cumulative));
        }

        /// <summary>
        /// Invoke action workDay
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("workDay")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> WorkDay(Json startDate, Json days, Json holidays)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // holidays is passed like every other argument, as a Json value. This code adds it to
            // the parameter list whatever its value, including null, and leaves any handling of a
            // missing holiday list to the serializer and server.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.workDay", 
                new  BodyOperationParameter("startDate", startDate), 
                new  BodyOperationParameter("days", days), 
                new  BodyOperationParameter("holidays", holidays));
        }

        /// <summary>
        /// Invoke action workDay_Intl
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("workDay_Intl")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> WorkDay_Intl(Json startDate, Json days, Json weekend, Json holidays)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // This differs from WorkDay only in its action segment and in the extra weekend
            // parameter placed between days and holidays. The segment text must match the server's
            // action name exactly, including case and the underscore.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.workDay_Intl", 
                new  BodyOperationParameter("startDate", startDate), 
                new  BodyOperationParameter("days", days), 
                new  BodyOperationParameter("weekend", weekend), 
                new  BodyOperationParameter("holidays", holidays));
        }

        /// <summary>
        /// Invoke action xirr
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("xirr")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Xirr(Json values, Json dates, Json guess)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // The returned query is typed to WorkbookFunctionResult, so executing it materializes
            // a single result object rather than a collection.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.xirr", 
                new  BodyOperationParameter("values", values), 
                new  BodyOperationParameter("dates", dates), 
                new  BodyOperationParameter("guess", guess));
        }

        /// <summary>
        /// Invoke action xnpv
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("xnpv")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Xnpv(Json rate, Json values, Json dates)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // This uses the same slash-trimmed edit link as the other methods, so every action on
            // one instance resolves against that entity. Calling it on a different tracked
            // instance yields a different base path.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.xnpv", 
                new  BodyOperationParameter("rate", rate), 
                new  BodyOperationParameter("values", values), 
                new  BodyOperationParameter("dates", dates));
        }

        /// <summary>
        /// Invoke action xor
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("xor")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Xor(Json values)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // Only one body parameter is sent. All operands travel inside that single Json value,
            // and their contents are neither inspected nor counted here.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.xor", 
                new  BodyOperationParameter("values", values));
        }

        /// <summary>
        /// Invoke action year
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("year")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Year(Json serialNumber)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // An edit link with no slashes at either end is left unchanged by Trim. For example,
            // "functions" gives "functions/microsoft.graph.year".
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.year", 
                new  BodyOperationParameter("serialNumber", serialNumber));
        }

        /// <summary>
        /// Invoke action yearFrac
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("yearFrac")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> YearFrac(Json startDate, Json endDate, Json basis)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // basis is forwarded as given. This method neither checks nor fills it, so any default
            // or allowed range is decided by the server.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.yearFrac", 
                new  BodyOperationParameter("startDate", startDate), 
                new  BodyOperationParameter("endDate", endDate), 
                new  BodyOperationParameter("basis", basis));
        }

        /// <summary>
        /// Invoke action yield
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("yield")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Yield(Json settlement, Json maturity, Json rate, Json pr, Json redemption, Json frequency, Json basis)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // This sends seven body parameters, the most of any method here. Each name string must
            // stay paired with its matching argument, because nothing checks that pairing and a
            // swap would silently send values under the wrong names.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.yield", 
                new  BodyOperationParameter("settlement", settlement), 
                new  BodyOperationParameter("maturity", maturity), 
                new  BodyOperationParameter("rate", rate), 
                new  BodyOperationParameter("pr", pr), 
                new  BodyOperationParameter("redemption", redemption), 
                new  BodyOperationParameter("frequency", frequency), 
                new  BodyOperationParameter("basis", basis));
        }

        /// <summary>
        /// Invoke action yieldDisc
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("yieldDisc")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> YieldDisc(Json settlement, Json maturity, Json pr, Json redemption, Json basis)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // Compared with Yield, rate and frequency are absent, so the server receives exactly
            // these five names.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.yieldDisc", 
                new  BodyOperationParameter("settlement", settlement), 
                new  BodyOperationParameter("maturity", maturity), 
                new  BodyOperationParameter("pr", pr), 
                new  BodyOperationParameter("redemption", redemption), 
                new  BodyOperationParameter("basis", basis));
        }

        /// <summary>
        /// Invoke action yieldMat
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("yieldMat")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> YieldMat(Json settlement, Json maturity, Json issue, Json rate, Json pr, Json basis)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // Here issue sits between maturity and rate, because each method's list mirrors its
            // own signature. The names, not the positions, tell the server which value is which.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.yieldMat", 
                new  BodyOperationParameter("settlement", settlement), 
                new  BodyOperationParameter("maturity", maturity), 
                new  BodyOperationParameter("issue", issue), 
                new  BodyOperationParameter("rate", rate), 
                new  BodyOperationParameter("pr", pr), 
                new  BodyOperationParameter("basis", basis));
        }

        /// <summary>
        /// Invoke action z_Test
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("z_Test")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult> Z_Test(Json array, Json x, Json sigma)
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = Context.EntityTracker.TryGetEntityDescriptor(this);
            if(entityDescriptor == null) { throw new System.Exception("cannot find entity"); }
            // The underscore is part of the action segment, so the path ends in
            // microsoft.graph.z_Test, exactly as the OriginalName attribute above records.
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookFunctionResult>(Context, entityDescriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.z_Test", 
                new  BodyOperationParameter("array", array), 
                new  BodyOperationParameter("x", x), 
                new  BodyOperationParameter("sigma", sigma));
        }



    }
}
