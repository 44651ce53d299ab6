/*
 * Method attribute holding a major, minor and build version and two flags, with IsReboot
 * defaulting to false and IsDBServerWorking to true.
 */
using System;

namespace Configuration
{
	[AttributeUsage(AttributeTargets.Method,
		AllowMultiple = false, Inherited = false)]
	public class UpdaterInfAttribute : Attribute
	{
		private int[] _ver;
		public Boolean IsReboot { get; set; }
		public Boolean IsDBServerWorking { get; set; }

		public UpdaterInfAttribute(int mager, int minor, int build)
		{
			this._ver = new int[3];
			this._ver[0] = mager;
			this._ver[1] = minor;
			this._ver[2] = build;
			this.IsReboot = false;
			this.IsDBServerWorking = true;
		}

		public int[] getVersion()
		{
			// Returns the stored array itself, so a caller that changes it changes this
			// attribute's version.
			return this._ver;
		}

	}
}
