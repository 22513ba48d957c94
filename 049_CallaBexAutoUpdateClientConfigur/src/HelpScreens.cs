namespace CallaBex.AutoUpdateClient.Configuration
{
    /// <summary>
    /// The screens whose index HelpManager.GetUrlVideoHelp takes.
    /// </summary>
    public enum SageHelpScreens
    {
        Configuration = 1,
    }

    /// <summary>
    /// The machine the wizard's video help is asked for; None is the index 0.
    /// </summary>
    public enum MachineType
    {
        None = 0,
    }
}
