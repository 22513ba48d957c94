/*
 * Settings for a file service client, which _Load and _Save persist; _Login's mail defaults to
 * empty.
 */
namespace brinoria.interficies
{
    public interface IFileConsumer
    {
        string _ClientId { get; set; }
        string _DefaultPath { get; set; }
        string _RefreshToken { get; set; }
        object[] _ServiceResourceId { get; set; }
        string _User { get; set; }
        bool _IsConfigured { get; set; }

        void _Load();
        bool _Login(string tcMail = "");
        bool _Logout();
        void _Save();
    }
}
