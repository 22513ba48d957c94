/*
 * Supplies read-only settings for connected services: server configuration, product line, version,
 * edition, language, customer and visitor ids, a banner flag and the list of IS50ConnectedService
 * entries. Only _AdditionalParameters has a setter. IUserControlConnectedServices holds one of
 * these as ParameterProvider.
 */
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IS50ParameterProvider
    {
        int                               _ServerConfig { get; }
        string                            _ProductLine { get; }
        string                            _Version { get; }
        string                            _Edition { get; }
        string                            _Language { get; }
        string                            _CustomerID { get; }
        string                            _VisitorID { get; }

        bool                              _ShowBannerSection { get; }

        List<IS50ConnectedService>        _Services { get; }
        Dictionary<string, string>        _AdditionalParameters { get; set; }
    }
}
