#pragma warning disable 1591

namespace SOLDANEX.Droid
{
	/// <summary>Application data type. In this class, all resources will be defined for you to reference in the code</summary>
	public partial class Resource
	{
		public partial class Style
		{
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style() {}
		}
	}
}
#pragma warning restore 1591
