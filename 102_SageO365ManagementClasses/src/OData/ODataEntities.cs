using System;
using Microsoft.OData.Client;
namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartAxisTitle in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartAxisTitle")]
    public class WorkbookChartAxisTitle : Entity
    {
        /// <summary>
        /// Create a new workbookChartAxisTitle object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="visible">Initial value of visible.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartAxisTitle CreateWorkbookChartAxisTitle(string ID, bool visible)
        {
            return new WorkbookChartAxisTitle
                {
                    Id = ID,
                    Visible = visible,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Text;
        /// <summary>
        /// There are no comments for Property text in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("text")]
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                this._Text = value;
                this.OnPropertyChanged("text");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private bool _Visible;
        /// <summary>
        /// There are no comments for Property visible in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("visible")]
        public bool Visible
        {
            get
            {
                return this._Visible;
            }
            set
            {
                this._Visible = value;
                this.OnPropertyChanged("visible");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartAxisTitleFormat _Format;
        /// <summary>
        /// There are no comments for Property format in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("format")]
        public WorkbookChartAxisTitleFormat Format
        {
            get
            {
                return this._Format;
            }
            set
            {
                this._Format = value;
                this.OnPropertyChanged("format");
            }
        }

    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartLineFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartLineFormatSingle")]
    public class WorkbookChartLineFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartLineFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartLineFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartLineFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartLineFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartLineFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartLineFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartLineFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartLineFormat> query)
            : base(query) {}
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartLineFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartLineFormat")]
    public class WorkbookChartLineFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartLineFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartLineFormat CreateWorkbookChartLineFormat(string ID)
        {
            return new WorkbookChartLineFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Color;
        /// <summary>
        /// There are no comments for Property color in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("color")]
        public string Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                this._Color = value;
                this.OnPropertyChanged("color");
            }
        }

        #region Actions
        /// <summary>
        /// There are no comments for microsoft.graph.clear in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalName("clear")]
        public Microsoft.OData.Client.DataServiceActionQuery Clear()
        {
            Microsoft.OData.Client.EntityDescriptor entityDescriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if (entityDescriptor == null) {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, entityDescriptor.EditLink.OriginalString.Trim(new char[] { '/' }) + "/microsoft.graph.clear");
        }
        #endregion
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartAxisTitleFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartAxisTitleFormatSingle")]
    public class WorkbookChartAxisTitleFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartAxisTitleFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartAxisTitleFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartAxisTitleFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartAxisTitleFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartAxisTitleFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartAxisTitleFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartAxisTitleFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartAxisTitleFormat> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFontSingle _Font;
        /// <summary>
        /// There are no comments for font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFontSingle Font
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Font == null))
                {
                    this._Font = new WorkbookChartFontSingle(this.Context, GetPath("font"));
                }
                return this._Font;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartAxisTitleFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartAxisTitleFormat")]
    public class WorkbookChartAxisTitleFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartAxisTitleFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartAxisTitleFormat CreateWorkbookChartAxisTitleFormat(string ID)
        {
            return new WorkbookChartAxisTitleFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFont _Font;
        /// <summary>
        /// There are no comments for Property font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFont Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                this._Font = value;
                this.OnPropertyChanged("font");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartDataLabelFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartDataLabelFormatSingle")]
    public class WorkbookChartDataLabelFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartDataLabelFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartDataLabelFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartDataLabelFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartDataLabelFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartDataLabelFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartDataLabelFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartDataLabelFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartDataLabelFormat> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFillSingle _Fill;
        /// <summary>
        /// There are no comments for fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFillSingle Fill
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Fill == null))
                {
                    this._Fill = new WorkbookChartFillSingle(this.Context, GetPath("fill"));
                }
                return this._Fill;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFontSingle _Font;
        /// <summary>
        /// There are no comments for font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFontSingle Font
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Font == null))
                {
                    this._Font = new WorkbookChartFontSingle(this.Context, GetPath("font"));
                }
                return this._Font;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartDataLabelFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartDataLabelFormat")]
    public class WorkbookChartDataLabelFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartDataLabelFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartDataLabelFormat CreateWorkbookChartDataLabelFormat(string ID)
        {
            return new WorkbookChartDataLabelFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFill _Fill;
        /// <summary>
        /// There are no comments for Property fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFill Fill
        {
            get
            {
                return this._Fill;
            }
            set
            {
                this._Fill = value;
                this.OnPropertyChanged("fill");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFont _Font;
        /// <summary>
        /// There are no comments for Property font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFont Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                this._Font = value;
                this.OnPropertyChanged("font");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartGridlinesFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartGridlinesFormatSingle")]
    public class WorkbookChartGridlinesFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartGridlinesFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartGridlinesFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartGridlinesFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartGridlinesFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartGridlinesFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartGridlinesFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartGridlinesFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartGridlinesFormat> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartLineFormatSingle _Line;
        /// <summary>
        /// There are no comments for line in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("line")]
        public WorkbookChartLineFormatSingle Line
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Line == null))
                {
                    this._Line = new WorkbookChartLineFormatSingle(this.Context, GetPath("line"));
                }
                return this._Line;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartGridlinesFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartGridlinesFormat")]
    public class WorkbookChartGridlinesFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartGridlinesFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartGridlinesFormat CreateWorkbookChartGridlinesFormat(string ID)
        {
            return new WorkbookChartGridlinesFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartLineFormat _Line;
        /// <summary>
        /// There are no comments for Property line in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("line")]
        public WorkbookChartLineFormat Line
        {
            get
            {
                return this._Line;
            }
            set
            {
                this._Line = value;
                this.OnPropertyChanged("line");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartLegendFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartLegendFormatSingle")]
    public class WorkbookChartLegendFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartLegendFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartLegendFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartLegendFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartLegendFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartLegendFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartLegendFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartLegendFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartLegendFormat> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFillSingle _Fill;
        /// <summary>
        /// There are no comments for fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFillSingle Fill
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Fill == null))
                {
                    this._Fill = new WorkbookChartFillSingle(this.Context, GetPath("fill"));
                }
                return this._Fill;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFontSingle _Font;
        /// <summary>
        /// There are no comments for font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFontSingle Font
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Font == null))
                {
                    this._Font = new WorkbookChartFontSingle(this.Context, GetPath("font"));
                }
                return this._Font;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartLegendFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartLegendFormat")]
    public class WorkbookChartLegendFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartLegendFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartLegendFormat CreateWorkbookChartLegendFormat(string ID)
        {
            return new WorkbookChartLegendFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFill _Fill;
        /// <summary>
        /// There are no comments for Property fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFill Fill
        {
            get
            {
                return this._Fill;
            }
            set
            {
                this._Fill = value;
                this.OnPropertyChanged("fill");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFont _Font;
        /// <summary>
        /// There are no comments for Property font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFont Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                this._Font = value;
                this.OnPropertyChanged("font");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartPointSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartPointSingle")]
    public class WorkbookChartPointSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartPoint>
    {
        /// <summary>
        /// Initializes a new WorkbookChartPointSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartPointSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartPointSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartPointSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartPointSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartPointSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartPoint> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartPointFormatSingle _Format;
        /// <summary>
        /// There are no comments for format in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("format")]
        public WorkbookChartPointFormatSingle Format
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Format == null))
                {
                    this._Format = new WorkbookChartPointFormatSingle(this.Context, GetPath("format"));
                }
                return this._Format;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartPoint in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartPoint")]
    public class WorkbookChartPoint : Entity
    {
        /// <summary>
        /// Create a new workbookChartPoint object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartPoint CreateWorkbookChartPoint(string ID)
        {
            return new WorkbookChartPoint
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _Value;
        /// <summary>
        /// There are no comments for Property value in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("value")]
        public Json Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
                this.OnPropertyChanged("value");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartPointFormat _Format;
        /// <summary>
        /// There are no comments for Property format in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("format")]
        public WorkbookChartPointFormat Format
        {
            get
            {
                return this._Format;
            }
            set
            {
                this._Format = value;
                this.OnPropertyChanged("format");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartPointFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartPointFormatSingle")]
    public class WorkbookChartPointFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartPointFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartPointFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartPointFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartPointFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartPointFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartPointFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartPointFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartPointFormat> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFillSingle _Fill;
        /// <summary>
        /// There are no comments for fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFillSingle Fill
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Fill == null))
                {
                    this._Fill = new WorkbookChartFillSingle(this.Context, GetPath("fill"));
                }
                return this._Fill;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartPointFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartPointFormat")]
    public class WorkbookChartPointFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartPointFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartPointFormat CreateWorkbookChartPointFormat(string ID)
        {
            return new WorkbookChartPointFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFill _Fill;
        /// <summary>
        /// There are no comments for Property fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFill Fill
        {
            get
            {
                return this._Fill;
            }
            set
            {
                this._Fill = value;
                this.OnPropertyChanged("fill");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartSeriesFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartSeriesFormatSingle")]
    public class WorkbookChartSeriesFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartSeriesFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartSeriesFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartSeriesFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartSeriesFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartSeriesFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartSeriesFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartSeriesFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartSeriesFormat> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFillSingle _Fill;
        /// <summary>
        /// There are no comments for fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFillSingle Fill
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Fill == null))
                {
                    this._Fill = new WorkbookChartFillSingle(this.Context, GetPath("fill"));
                }
                return this._Fill;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartLineFormatSingle _Line;
        /// <summary>
        /// There are no comments for line in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("line")]
        public WorkbookChartLineFormatSingle Line
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Line == null))
                {
                    this._Line = new WorkbookChartLineFormatSingle(this.Context, GetPath("line"));
                }
                return this._Line;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartSeriesFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartSeriesFormat")]
    public class WorkbookChartSeriesFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartSeriesFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartSeriesFormat CreateWorkbookChartSeriesFormat(string ID)
        {
            return new WorkbookChartSeriesFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFill _Fill;
        /// <summary>
        /// There are no comments for Property fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFill Fill
        {
            get
            {
                return this._Fill;
            }
            set
            {
                this._Fill = value;
                this.OnPropertyChanged("fill");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartLineFormat _Line;
        /// <summary>
        /// There are no comments for Property line in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("line")]
        public WorkbookChartLineFormat Line
        {
            get
            {
                return this._Line;
            }
            set
            {
                this._Line = value;
                this.OnPropertyChanged("line");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartTitleFormatSingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookChartTitleFormatSingle")]
    public class WorkbookChartTitleFormatSingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartTitleFormat>
    {
        /// <summary>
        /// Initializes a new WorkbookChartTitleFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookChartTitleFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookChartTitleFormatSingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookChartTitleFormatSingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookChartTitleFormatSingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookChartTitleFormatSingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookChartTitleFormat> query)
            : base(query) {}
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFillSingle _Fill;
        /// <summary>
        /// There are no comments for fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFillSingle Fill
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Fill == null))
                {
                    this._Fill = new WorkbookChartFillSingle(this.Context, GetPath("fill"));
                }
                return this._Fill;
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFontSingle _Font;
        /// <summary>
        /// There are no comments for font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFontSingle Font
        {
            get
            {
                if (!this.IsComposable)
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Font == null))
                {
                    this._Font = new WorkbookChartFontSingle(this.Context, GetPath("font"));
                }
                return this._Font;
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookChartTitleFormat in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookChartTitleFormat")]
    public class WorkbookChartTitleFormat : Entity
    {
        /// <summary>
        /// Create a new workbookChartTitleFormat object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookChartTitleFormat CreateWorkbookChartTitleFormat(string ID)
        {
            return new WorkbookChartTitleFormat
                {
                    Id = ID,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFill _Fill;
        /// <summary>
        /// There are no comments for Property fill in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("fill")]
        public WorkbookChartFill Fill
        {
            get
            {
                return this._Fill;
            }
            set
            {
                this._Fill = value;
                this.OnPropertyChanged("fill");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookChartFont _Font;
        /// <summary>
        /// There are no comments for Property font in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("font")]
        public WorkbookChartFont Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                this._Font = value;
                this.OnPropertyChanged("font");
            }
        }
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookCommentReplySingle in the schema.
    /// </summary>
    [Microsoft.OData.Client.OriginalName("workbookCommentReplySingle")]
    public class WorkbookCommentReplySingle : Microsoft.OData.Client.DataServiceQuerySingle<WorkbookCommentReply>
    {
        /// <summary>
        /// Initializes a new WorkbookCommentReplySingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        public WorkbookCommentReplySingle(Microsoft.OData.Client.DataServiceContext context, string path)
            : base(context, path) {}
        /// <summary>
        /// Initializes a new WorkbookCommentReplySingle class.
        /// </summary>
        /// <param name="context">The DataServiceContext.</param>
        /// <param name="path">The path for the query.</param>
        /// <param name="isComposable">If false the resulting query will not be composable to
        /// $select, $filter, $expand or $orderby other segments.</param>
        public WorkbookCommentReplySingle(Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable)
            : base(context, path, isComposable) {}

        /// <summary>
        /// Initializes a new WorkbookCommentReplySingle class.
        /// </summary>
        /// <param name="query">The parent query.</param>
        public WorkbookCommentReplySingle(Microsoft.OData.Client.DataServiceQuerySingle<WorkbookCommentReply> query)
            : base(query) {}
    }
}

namespace Sage.O365Management.Classes.OData
{
    /// <summary>
    /// There are no comments for workbookCommentReply in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.Key("id")]
    [Microsoft.OData.Client.OriginalName("workbookCommentReply")]
    public class WorkbookCommentReply : Entity
    {
        /// <summary>
        /// Create a new workbookCommentReply object.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="contentType">Initial value of contentType.</param>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookCommentReply CreateWorkbookCommentReply(string ID, string contentType)
        {
            return new WorkbookCommentReply
                {
                    Id = ID,
                    ContentType = contentType,
                };
        }
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Content;
        /// <summary>
        /// There are no comments for Property content in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("content")]
        public string Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                this._Content = value;
                this.OnPropertyChanged("content");
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _ContentType;
        /// <summary>
        /// There are no comments for Property contentType in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalName("contentType")]
        public string ContentType
        {
            get
            {
                return this._ContentType;
            }
            set
            {
                this._ContentType = value;
                this.OnPropertyChanged("contentType");
            }
        }
    }
}
