/*
 * Wraps a native handle to a video capture-capabilities response and reads its status and
 * capabilities through C bindings. When the base holder disposes, it calls the native Dispose for
 * this type. FromPointer returns null for a zero pointer rather than wrapping it.
 */
using System;
using System.Runtime.InteropServices;
using GooglePlayGames.Native.Cwrapper;
using C = GooglePlayGames.Native.Cwrapper.VideoManager;

namespace GooglePlayGames.Native.PInvoke
{
    internal class GetCaptureCapabilitiesResponse : BaseReferenceHolder
    {
        internal GetCaptureCapabilitiesResponse(IntPtr selfPointer) :
                base(selfPointer)
        {
        }

        protected override void CallDispose(HandleRef selfPointer)
        {
            C.VideoManager_GetCaptureCapabilitiesResponse_Dispose(SelfPtr());
        }

        internal CommonErrorStatus.ResponseStatus GetStatus()
        {
            return C.VideoManager_GetCaptureCapabilitiesResponse_GetStatus(
                    SelfPtr());
        }

        internal Boolean RequestSucceeded()
        {
            // Any status value above zero counts as success.
            return GetStatus() > 0;
        }

        internal NativeVideoCapabilities GetData()
        {
            // The native capabilities pointer is wrapped through
            // NativeVideoCapabilities.FromPointer.
            return
                NativeVideoCapabilities.FromPointer(C.
                    VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(
                        SelfPtr()));
        }

        internal static GetCaptureCapabilitiesResponse FromPointer(IntPtr pointer)
        {
            if (pointer.Equals(IntPtr.Zero))
            {
                return null;
            }
            return new GetCaptureCapabilitiesResponse(pointer);
        }
    }
}
