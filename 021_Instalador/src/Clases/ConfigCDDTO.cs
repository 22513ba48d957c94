/*
 * Plain holder of six settable string properties with no logic of its own; callers fill and read
 * the values as one group.
 */
namespace Instalador.Clases
{
    public class ConfigCDDTO
    {
        public string _Url { get; set; }
        public string _TenantId { get; set; }
        public string _ClientId { get; set; }
        public string _ClientSecret { get; set; }
        public string _ContainerName { get; set; }
        public string _InitialPath { get; set; }
    }
}
