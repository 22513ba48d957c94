/*
 * Declares by hand the COM interfaces of the Windows Firewall manager API. A caller walks
 * INetFwMgr.LocalPolicy, then CurrentProfile, to reach an INetFwProfile. That profile exposes the
 * firewall on/off switch and the collections of open ports and authorized applications, and new
 * entries are added to those collections with Add. The ReservadoN methods are never called. They
 * only fill vtable slots so that each declared member lines up with its native position, and
 * removing or reordering them would send calls to the wrong native method.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace NetFwTypeLib {
	#region Enums
	
	/// <summary>
	/// Values are implicit, from 0 to 3, and are passed to COM as integers, so the member order
	/// must stay as declared.
	/// </summary>
	public enum NET_FW_SCOPE_
	{
		NET_FW_SCOPE_ALL,
		NET_FW_SCOPE_LOCAL_SUBNET,
		NET_FW_SCOPE_CUSTOM,
		NET_FW_SCOPE_MAX
	}
    
    /// <summary>
    /// TCP 6 and UDP 17 are the IP protocol numbers. ANY is 256, which lies outside the 0–255
    /// protocol number range.
    /// </summary>
    public enum NET_FW_IP_PROTOCOL_
	{
		NET_FW_IP_PROTOCOL_TCP = 6,
		NET_FW_IP_PROTOCOL_UDP = 17,
		NET_FW_IP_PROTOCOL_ANY = 256
	}

    /// <summary>
    /// Implicit values run from 0 to 3: V4 is 0, V6 is 1, ANY is 2 and MAX is 3.
    /// </summary>
    public enum NET_FW_IP_VERSION_
	{
		NET_FW_IP_VERSION_V4,
		NET_FW_IP_VERSION_V6,
		NET_FW_IP_VERSION_ANY,
		NET_FW_IP_VERSION_MAX
	}
    #endregion

	#region .NET Firewall Interfaces

    /// <summary>
    /// ComImport with Guid gives the interface IID, which the runtime uses through QueryInterface
    /// when a COM object is cast to this type. FDual means calls bind through the vtable in
    /// declaration order.
    /// </summary>
    [ComImport, Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface INetFwMgr
	{
		/// <summary>
		/// MarshalAs Interface returns the native pointer wrapped as a runtime-callable wrapper
		/// typed as INetFwPolicy.
		/// </summary>
		INetFwPolicy LocalPolicy
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1)]
			get;
		}
	}

    [ComImport, Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface INetFwPolicy
	{
		INetFwProfile CurrentProfile
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1)]
			get;
		}
	}

    /// <summary>
    /// Each property accessor takes one vtable slot, so a get/set pair uses two. The placeholders
    /// therefore count slots, not properties.
    /// </summary>
    [ComImport, Guid("174A0DDA-E9F9-449D-993B-21AB667CA456"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface INetFwProfile
	{
		// Posición de la tabla virtual no utilizada
		void Reservado1();

		/// <summary>
		/// Both accessors use DispId 2, and a set writes the firewall state of the current profile.
		/// </summary>
		bool FirewallEnabled
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param:In]
			set;
		}

		bool ExceptionsNotAllowed
		{
			[DispId(3)]
			get;
			[DispId(3)]
			[param:In]
			set;
		}

		// Posiciones de la tabla virtual no utilizadas
		void Reservado2();
		void Reservado3();
		void Reservado4();
		void Reservado5();
		void Reservado6();
		void Reservado7();

		/// <summary>
		/// The six placeholders before this member cover the accessor slots that lie between DispId
		/// 3 and DispId 8.
		/// </summary>
		INetFwOpenPorts GloballyOpenPorts
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(8)]
			get;
		}

		// Posición de la tabla virtual no utilizada
		void Reservado8();

		/// <summary>
		/// One placeholder before this property covers the single slot that sits between
		/// GloballyOpenPorts and AuthorizedApplications.
		/// </summary>
		INetFwAuthorizedApplications AuthorizedApplications
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(10)]
			get;
		}
	}




    /// <summary>
    /// GetEnumerator is inherited from IEnumerable here without a custom marshaler, unlike
    /// INetFwAuthorizedApplications.
    /// </summary>
    [ComImport, Guid("C0E9D7FA-E07E-430A-B19A-090CE82D92E2"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface INetFwOpenPorts : IEnumerable
    {
        // Posición de la tabla virtual no utilizada
        void Reservado1();

        /// <summary>
        /// The port object passed in should have Name, Protocol, Port and Scope set before it is
        /// added.
        /// </summary>
        [DispId(2)]
        void Add(
            [In, MarshalAs(UnmanagedType.Interface)] INetFwOpenPort Port);
    }

    [ComImport, Guid("E0483BA0-47FF-4D9C-A6D6-7741D0B195F7"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface INetFwOpenPort
	{
		/// <summary>
		/// Strings cross the COM boundary as BSTR in both directions.
		/// </summary>
		string Name
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			get;
			[DispId(1)]
			[param:In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		NET_FW_IP_VERSION_ IpVersion
		{
			[DispId(2)]
			get;
			[DispId(2)]
			[param:In]
			set;
		}

		NET_FW_IP_PROTOCOL_ Protocol
		{
			[DispId(3)]
			get;
			[DispId(3)]
			[param:In]
			set;
		}

		int Port
		{
			[DispId(4)]
			get;
			[DispId(4)]
			[param:In]
			set;
		}

		NET_FW_SCOPE_ Scope
		{
			[DispId(5)]
			get;
			[DispId(5)]
			[param:In]
			set;
		}
	}

    [ComImport, Guid("644EFD52-CCF9-486C-97A2-39F352570B30"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface INetFwAuthorizedApplications : IEnumerable
    {
        // Posición de la tabla virtual no utilizada
        void Reservado1();

        [DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] INetFwAuthorizedApplication app);

        // Posiciones de la tabla virtual no utilizadas
        void Reservado2();
        void Reservado3();

        /// <summary>
        /// DispId -4 returns a COM IEnumVARIANT. EnumeratorToEnumVariantMarshaler turns it into a
        /// .NET IEnumerator so foreach works, and new hides IEnumerable.GetEnumerator. Reservado2
        /// and Reservado3 keep this member in its slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050"),
    TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface INetFwAuthorizedApplication
    {
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Holds the path of the executable image that the authorization applies to.
        /// </summary>
        [DispId(2)]
        string ProcessImageFileName
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        NET_FW_IP_VERSION_ IpVersion
        {
            [DispId(3)]
            get;
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        NET_FW_SCOPE_ Scope
        {
            [DispId(4)]
            get;
            [DispId(4)]
            [param: In]
            set;
        }

        // Posiciones de la tabla virtual no utilizadas
        void Reservado1();
        void Reservado2();

        /// <summary>
        /// The two placeholders before Enabled stand for the accessor slots of DispId 5.
        /// </summary>
        [DispId(6)]
        bool Enabled
        {
            [DispId(6)]
            get;
            [DispId(6)]
            [param: In]
            set;
        }

    }


    #endregion
}
