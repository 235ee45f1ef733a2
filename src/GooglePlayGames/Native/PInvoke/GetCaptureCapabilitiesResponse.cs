/*
 * Wraps a native Google Play Games capture-capabilities response handle, forwarding each query to
 * the native video manager with the stored pointer.
 */
using System;
using System.Runtime.InteropServices;
using GooglePlayGames.Native.Cwrapper;

namespace GooglePlayGames.Native.PInvoke {

	internal class GetCaptureCapabilitiesResponse : BaseReferenceHolder {

		internal GetCaptureCapabilitiesResponse(IntPtr selfPointer) : base(selfPointer) {
		}

		/// <summary>
		/// Releases the native response when this holder is disposed.
		/// </summary>
		protected override void CallDispose(HandleRef selfPointer) {
			VideoManager.VideoManager_GetCaptureCapabilitiesResponse_Dispose(SelfPtr());
		}

		internal CommonErrorStatus.ResponseStatus GetStatus() {
			return VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetStatus(SelfPtr());
		}

		internal bool RequestSucceeded() {
			// Any status above zero counts as success.
			return GetStatus() > 0;
		}

		internal NativeVideoCapabilities GetData() {
			return NativeVideoCapabilities.FromPointer(VideoManager.VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(SelfPtr()));
		}

		internal static GetCaptureCapabilitiesResponse FromPointer(IntPtr pointer) {
			// A zero pointer yields null rather than a wrapper.
			if (pointer.Equals(IntPtr.Zero)) {
				return null;
			}
			return new GetCaptureCapabilitiesResponse(pointer);
		}
	}
}
