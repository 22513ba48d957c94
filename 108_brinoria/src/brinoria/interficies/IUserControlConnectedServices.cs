/*
 * Control holding an IS50ParameterProvider; IS50ConnectedService.Execute receives this control as
 * its sender.
 */
namespace brinoria.interficies
{
    public interface IUserControlConnectedServices
    {
        IS50ParameterProvider        ParameterProvider { get; set; }
        void                         _Refresh();
    }
}
