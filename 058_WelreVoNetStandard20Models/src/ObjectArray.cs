/*
 * Wraps an array of untyped objects, used as the payload of the ERP update report message.
 */
namespace WelreVo.NetStandard20.Models
{
    public class ObjectArray
    {
        public object[] Objects { get; set; }
    }
}
