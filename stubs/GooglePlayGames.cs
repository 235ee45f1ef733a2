// Stand-in for the Google Play Games native layer: a capture-capabilities response is a block in
// unmanaged memory, a status and then a capabilities pointer, that the dispose call frees.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.Cwrapper {
	public static class CommonErrorStatus {
		public enum ResponseStatus {
			VALID = 1,
			ERROR_INTERNAL = -2
		}
	}

	public static class VideoManager {
		public static CommonErrorStatus.ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus (HandleRef self) {
			return (CommonErrorStatus.ResponseStatus) Marshal.ReadInt32 (self.Handle);
		}

		public static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities (HandleRef self) {
			return Marshal.ReadIntPtr (self.Handle, IntPtr.Size);
		}

		public static void VideoManager_GetCaptureCapabilitiesResponse_Dispose (HandleRef self) {
			Marshal.FreeHGlobal (self.Handle);
		}
	}
}

namespace GooglePlayGames.Native.PInvoke {
	public abstract class BaseReferenceHolder : IDisposable {
		IntPtr selfPointer;

		protected BaseReferenceHolder (IntPtr pointer) {
			selfPointer = pointer;
		}

		public HandleRef SelfPtr () {
			return new HandleRef (this, selfPointer);
		}

		protected abstract void CallDispose (HandleRef selfPointer);

		public void Dispose () {
			if (selfPointer != IntPtr.Zero) {
				CallDispose (SelfPtr ());
				selfPointer = IntPtr.Zero;
			}
		}
	}

	public class NativeVideoCapabilities : BaseReferenceHolder {
		NativeVideoCapabilities (IntPtr pointer) : base (pointer) {
		}

		// The capabilities belong to the response block's owner here; there is nothing to free.
		protected override void CallDispose (HandleRef selfPointer) {
		}

		public static NativeVideoCapabilities FromPointer (IntPtr pointer) {
			return pointer == IntPtr.Zero ? null : new NativeVideoCapabilities (pointer);
		}
	}
}
