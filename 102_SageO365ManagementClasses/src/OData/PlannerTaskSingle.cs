using System;

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no media links for this singleton.
    /// </summary>
    [Microsoft.OData.Client.OriginalNameAttribute("plannerTaskSingle")]
    public class PlannerTaskSingle : Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.PlannerTask>
    {
        /// <summary>
        /// Initialize a new PlannerTaskSingle object.
        /// </summary>
        public PlannerTaskSingle(Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new PlannerTaskSingle object.
        /// </summary>
        public PlannerTaskSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new PlannerTaskSingle object.
        /// </summary>
        public PlannerTaskSingle(Microsoft.OData.Client.DataServiceQuerySingle<Sage.O365Management.Classes.OData.PlannerTask> query) : 
                base(query)
        {
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("details")]
        public Sage.O365Management.Classes.OData.PlannerTaskDetailsSingle Details
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Details == null))
                {
                    this._Details = new Sage.O365Management.Classes.OData.PlannerTaskDetailsSingle(this.Context, this.GetPath("details"));
                }
                return this._Details;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.PlannerTaskDetailsSingle _Details;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("assignedToTaskBoardFormat")]
        public Sage.O365Management.Classes.OData.PlannerAssignedToTaskBoardTaskFormatSingle AssignedToTaskBoardFormat
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._AssignedToTaskBoardFormat == null))
                {
                    this._AssignedToTaskBoardFormat = new Sage.O365Management.Classes.OData.PlannerAssignedToTaskBoardTaskFormatSingle(this.Context, this.GetPath("assignedToTaskBoardFormat"));
                }
                return this._AssignedToTaskBoardFormat;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.PlannerAssignedToTaskBoardTaskFormatSingle _AssignedToTaskBoardFormat;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("progressTaskBoardFormat")]
        public Sage.O365Management.Classes.OData.PlannerProgressTaskBoardTaskFormatSingle ProgressTaskBoardFormat
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._ProgressTaskBoardFormat == null))
                {
                    this._ProgressTaskBoardFormat = new Sage.O365Management.Classes.OData.PlannerProgressTaskBoardTaskFormatSingle(this.Context, this.GetPath("progressTaskBoardFormat"));
                }
                return this._ProgressTaskBoardFormat;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.PlannerProgressTaskBoardTaskFormatSingle _ProgressTaskBoardFormat;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("bucketTaskBoardFormat")]
        public Sage.O365Management.Classes.OData.PlannerBucketTaskBoardTaskFormatSingle BucketTaskBoardFormat
        {
            get
            {
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._BucketTaskBoardFormat == null))
                {
                    this._BucketTaskBoardFormat = new Sage.O365Management.Classes.OData.PlannerBucketTaskBoardTaskFormatSingle(this.Context, this.GetPath("bucketTaskBoardFormat"));
                }
                return this._BucketTaskBoardFormat;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Sage.O365Management.Classes.OData.PlannerBucketTaskBoardTaskFormatSingle _BucketTaskBoardFormat;
    }
}
