/*
 * Exports the inherited adapter to COM under a fixed GUID with an auto-dual interface.
 */
namespace Sage.XBRL.HB
{
	using System;
	using System.Runtime.InteropServices;
	
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("E74E0097-2BEE-4D91-8EDC-2C14201B0E7F")]
	[ComVisible(true)]
	public class CCXBRLAdapterHB2017 : CCXBRLAdapter
	{
	}
}
