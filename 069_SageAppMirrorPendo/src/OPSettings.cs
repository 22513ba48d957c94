using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;

namespace Sage.AppMirror.Pendo
{
  /// <summary>
  /// An object to set App Mirror advanced settings which can only be configured programmatically.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(IOPSettings))]
  [Guid("C45E40D2-F57A-452A-A2E1-C88522F71F3F")]
  public sealed class OPSettings : IOPSettings
  {
    private const string STRING_EMPTY = "";
    /// <summary>
    /// Both "pp" and "preprod" select pre-production.
    /// </summary>
    private const string PREPROD_SETTINGS = "preprod";
    private const string PROD_SETTINGS = "prod";
    private const string QA_SETTINGS = "qa";
    private const string PP_SETTINGS = "pp";

    /// <summary>
    /// Gets or sets the application mode value.
    /// </summary>
    public string Mode { get; set; } = STRING_EMPTY;

    /// <summary>
    /// Creates an OPSettings object.
    /// </summary>
    /// <param name="isDebug"></param>
    /// <param name="isStaged"></param>
    /// <param name="mode"></param>
    public OPSettings(bool isDebug = false, bool isStaged = false, string mode = STRING_EMPTY) 
    {
      this.IsDebug = isDebug;
      this.IsStaged = isStaged;
      this.Mode = mode;
    }

    /// <summary>
    /// Gets or sets the debugging mode indicator.
    /// </summary>
    public bool IsDebug { get; set; }

    /// <summary>
    /// Gets or sets the application mode indicator.
    /// </summary>
    public bool IsStaged { get; set; }

    /// <summary>
    /// Gets a value indicating whether mode is Pre-Production (PP).
    /// </summary>
    public bool IsModePP => Sage.AppMirror.Pendo.Extensions.EqualsInvariant(this.Mode, PP_SETTINGS) || 
                            Sage.AppMirror.Pendo.Extensions.EqualsInvariant(this.Mode, PREPROD_SETTINGS);

    /// <summary>
    /// Gets a value indicating whether mode is QA.
    /// </summary>
    public bool IsModeQA => Sage.AppMirror.Pendo.Extensions.EqualsInvariant(this.Mode, QA_SETTINGS);

    /// <summary>
    /// Gets a value indicating whether mode is Production (PROD).
    /// </summary>
    public bool IsModePROD => String.IsNullOrEmpty(this.Mode) || Sage.AppMirror.Pendo.Extensions.EqualsInvariant(this.Mode, PROD_SETTINGS);
  }
}
