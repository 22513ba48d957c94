using System;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    /// <Summary>
    /// There are no comments for WorkbookChart in the schema.
    /// </Summary>
    [Microsoft.OData.Client.OriginalNameAttribute("workbookChartSingle")]
    public   class WorkbookChartSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChart>
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public WorkbookChartSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public WorkbookChartSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public WorkbookChartSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChart> query)
            : base(query) {}

        /// <summary>
        /// Get Axes from Chart
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartAxesSingle _Axes;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("axes")]
        public WorkbookChartAxesSingle Axes
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._Axes == null)
                {
                    this._Axes = new WorkbookChartAxesSingle(this.Context, this.GetPath("axes"));
                }
                return this._Axes;
            }
        }

        /// <summary>
        /// Get DataLabels from Chart
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartDataLabelsSingle _DataLabels;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("dataLabels")]
        public WorkbookChartDataLabelsSingle DataLabels
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._DataLabels == null)
                {
                    this._DataLabels = new WorkbookChartDataLabelsSingle(this.Context, this.GetPath("dataLabels"));
                }
                return this._DataLabels;
            }
        }

        /// <summary>
        /// Get Format from Chart
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartAreaFormatSingle _Format;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("format")]
        public WorkbookChartAreaFormatSingle Format
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._Format == null)
                {
                    this._Format = new WorkbookChartAreaFormatSingle(this.Context, this.GetPath("format"));
                }
                return this._Format;
            }
        }

        /// <summary>
        /// Get Legend from Chart
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartLegendSingle _Legend;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("legend")]
        public WorkbookChartLegendSingle Legend
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._Legend == null)
                {
                    this._Legend = new WorkbookChartLegendSingle(this.Context, this.GetPath("legend"));
                }
                return this._Legend;
            }
        }

        /// <summary>
        /// Get Series from Chart
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Microsoft.OData.Client.DataServiceQuery<WorkbookChartSeries> _Series;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("series")]
        public Microsoft.OData.Client.DataServiceQuery<WorkbookChartSeries> Series
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._Series == null)
                {
                    this._Series = this.Context.CreateQuery<WorkbookChartSeries>(this.GetPath("series"));
                }
                return this._Series;
            }
        }

        /// <summary>
        /// Get Title from Chart
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartTitleSingle _Title;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("title")]
        public WorkbookChartTitleSingle Title
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._Title == null)
                {
                    this._Title = new WorkbookChartTitleSingle(this.Context, this.GetPath("title"));
                }
                return this._Title;
            }
        }

        /// <summary>
        /// Get Worksheet from Chart
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookWorksheetSingle _Worksheet;
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("worksheet")]
        public WorkbookWorksheetSingle Worksheet
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if (this._Worksheet == null)
                {
                    this._Worksheet = new WorkbookWorksheetSingle(this.Context, this.GetPath("worksheet"));
                }
                return this._Worksheet;
            }
        }
    }
}
