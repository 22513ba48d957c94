/*
 * Two update modes, with Manual as 0 and Automatic as 1.
 */
namespace CallaBex.AutoUpdateClient.Enums.Configuration
{
    public enum UpdateModes
    {
        Manual = 0,    

        Automatic=1,
    }
}
