/*
 * Enum of location kinds bound to camel-case service names; members take implicit values 0 to 9 in
 * the order listed, so inserting a member shifts every later number.
 */
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData {
    [OriginalName("locationType")]
    public enum LocationType
    {
        /// <summary>
        /// The service name "default" maps to the member Default, which is also value 0 and thus
        /// the default of the type.
        /// </summary>
        [OriginalName("default")]
        Default,
        [OriginalName("conferenceRoom")]
        ConferenceRoom,
        [OriginalName("homeAddress")]
        HomeAddress,
        [OriginalName("businessAddress")]
        BusinessAddress,
        [OriginalName("geoCoordinates")]
        GeoCoordinates,
        [OriginalName("streetAddress")]
        StreetAddress,
        [OriginalName("hotel")]
        Hotel,
        [OriginalName("restaurant")]
        Restaurant,
        [OriginalName("localBusiness")]
        LocalBusiness,
        /// <summary>
        /// PostalAddress is the last member, with implicit value 9.
        /// </summary>
        [OriginalName("postalAddress")]
        PostalAddress,
    }
}
