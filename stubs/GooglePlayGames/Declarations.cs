// Stand-in declarations for the Google Play Games plugin types that the plugin fragments in src/ name
// and nothing calls; each has just the members those fragments use.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames
{
	public interface TokenClient
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus
	{
	}

	public enum CommonStatusCodes
	{
	}

	public struct PlayGamesClientConfiguration
	{
	}

	public class PlayerStats
	{
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch
	{
	}

	public class Invitation
	{
	}
}

namespace GooglePlayGames.BasicApi.Nearby
{
	public struct EndpointDetails
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}

	/// <summary>Holds a pointer to a native object, which a subclass releases in CallDispose.</summary>
	public abstract class BaseReferenceHolder
	{
		readonly IntPtr selfPointer;

		public BaseReferenceHolder(IntPtr pointer)
		{
			selfPointer = pointer;
		}

		protected HandleRef SelfPtr()
		{
			return new HandleRef(this, selfPointer);
		}

		protected abstract void CallDispose(HandleRef selfPointer);
	}

	public class NativeVideoCapabilities : BaseReferenceHolder
	{
		NativeVideoCapabilities(IntPtr pointer) : base(pointer)
		{
		}

		protected override void CallDispose(HandleRef selfPointer)
		{
		}

		public static NativeVideoCapabilities FromPointer(IntPtr pointer)
		{
			return pointer.Equals(IntPtr.Zero) ? null : new NativeVideoCapabilities(pointer);
		}
	}
}

namespace GooglePlayGames.Native.Cwrapper
{
	public static class CommonErrorStatus
	{
		public enum ResponseStatus
		{
		}
	}

	/// <summary>Calls into the plugin's native library, which this project does not ship.</summary>
	public static class VideoManager
	{
		[DllImport("gpg")]
		public static extern void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self);

		[DllImport("gpg")]
		public static extern CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self);

		[DllImport("gpg")]
		public static extern IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self);
	}
}
