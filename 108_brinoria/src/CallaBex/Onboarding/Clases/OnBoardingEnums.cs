// Written from its callers (OnBoardingControllerSage50): the enumerations that controller names
// and no file of the tree holds.
namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Product types held in the global wn_TipoProd; 2 is the accounting-adviser product (the
    /// same value NewsRemember and the main form test against).
    /// </summary>
    public enum NetPyme_eTipoProd
    {
        AsesorContable = 2
    }

    /// <summary>
    /// The dashboard widget screens whose news keys are their names (see WidgetOnBoarding).
    /// </summary>
    public enum NoticiasDashboard
    {
        WIDGET_CONT,
        WIDGET_GEST
    }
}
