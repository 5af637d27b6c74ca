// Small replacement for CrossPlatformInputManager of Unity's Standard Assets (outside code): virtual axes
// registered by name, shared by the controls that name them, each holding the last value given.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {

	/// <summary>
	/// Virtual input axes shared by name.
	/// </summary>
	public static class CrossPlatformInputManager {
		static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

		public static bool AxisExists(string name) {
			return axes.ContainsKey(name);
		}

		public static void RegisterVirtualAxis(VirtualAxis axis) {
			axes.Add(axis.name, axis);
		}

		public static VirtualAxis VirtualAxisReference(string name) {
			return axes[name];
		}

		/// <summary>
		/// A named axis holding the last value given.
		/// </summary>
		public class VirtualAxis {
			internal readonly string name;
			float value;

			public VirtualAxis(string name) {
				this.name = name;
			}

			public void Update(float value) {
				this.value = value;
			}

			public float GetValue { get { return value; } }
		}
	}
}
