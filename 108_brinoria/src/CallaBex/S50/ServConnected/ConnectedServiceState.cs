/*
 * Lists the states a connected service can be in; ComingSoon is the default, value 0.
 */
namespace CallaBex.S50.ServConnected;

public enum ConnectedServiceState
{
	ComingSoon,
	AvailableAfterUpgrade,
	NotEntitled,
	NotConnected,
	Connected,
	ExpiredEntitlement
}
