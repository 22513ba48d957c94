using System;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this singleton.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("androidManagedAppRegistrationSingle")]
    public class AndroidManagedAppRegistrationSingle : Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AndroidManagedAppRegistration>
    {
        /// <summary>
        /// Initialize a new AndroidManagedAppRegistrationSingle object.
        /// </summary>
        public AndroidManagedAppRegistrationSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new AndroidManagedAppRegistrationSingle object.
        /// </summary>
        public AndroidManagedAppRegistrationSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new AndroidManagedAppRegistrationSingle object.
        /// </summary>
        public AndroidManagedAppRegistrationSingle(Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.AndroidManagedAppRegistration> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("appliedPolicies")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy> AppliedPolicies
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._AppliedPolicies == null))
                {
                    this._AppliedPolicies = this.Context.CreateQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy>(this.GetPath("appliedPolicies"));
                }
                return this._AppliedPolicies;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy> _AppliedPolicies;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("intendedPolicies")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy> IntendedPolicies
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._IntendedPolicies == null))
                {
                    this._IntendedPolicies = this.Context.CreateQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy>(this.GetPath("intendedPolicies"));
                }
                return this._IntendedPolicies;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppPolicy> _IntendedPolicies;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("operations")]
        public Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppOperation> Operations
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Operations == null))
                {
                    this._Operations = this.Context.CreateQuery<Sage.O365Management.Classes.OData.ManagedAppOperation>(this.GetPath("operations"));
                }
                return this._Operations;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<Sage.O365Management.Classes.OData.ManagedAppOperation> _Operations;
    }
}
