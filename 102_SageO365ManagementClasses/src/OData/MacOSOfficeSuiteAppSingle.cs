using System.CodeDom.Compiler;
using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("macOSOfficeSuiteAppSingle")]
    public class MacOSOfficeSuiteAppSingle : DataServiceQuerySingle<MacOSOfficeSuiteApp>
    {
        #region Constructors
            public MacOSOfficeSuiteAppSingle(DataServiceContext context, string path)
                : base(context, path) { }
    
            public MacOSOfficeSuiteAppSingle(DataServiceContext context, string path, bool isComposable)
                : base(context, path, isComposable) { }
    
            public MacOSOfficeSuiteAppSingle(DataServiceQuerySingle<MacOSOfficeSuiteApp> query)
                : base(query) { }
        #endregion

        #region Navigation Properties

        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceQuery<MobileAppCategory> _Categories;

        /// <summary>
        /// There are no comments for Property categories in the schema.
        /// </summary>
        [OriginalName("categories")]
        public DataServiceQuery<MobileAppCategory> Categories
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Categories == null))
                {
                    this._Categories = this.Context.CreateQuery<MobileAppCategory>(this.GetPath("categories"));
                }
                return this._Categories;
            }
        }

        /// <summary>
        /// There are no comments for Property assignments in the schema.
        /// </summary>
        [OriginalName("assignments")]
        public DataServiceQuery<MobileAppAssignment> Assignments
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Assignments == null))
                {
                    this._Assignments = this.Context.CreateQuery<MobileAppAssignment>(this.GetPath("assignments"));
                }
                return this._Assignments;
            }
        }
        #endregion
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private DataServiceQuery<MobileAppAssignment> _Assignments;

    }
}
