using System;

namespace com.quavanex.PPRNBJdialog.portal.html
{
	public partial class LCACommandContainer_html
	{
		/// <summary>
		/// Reads the title bar height, the longest command name shown and the truncation policy
		/// from the session's settings, with defaults for the unset ones.
		/// </summary>
		private static void loadRenderingProperties(com.quavanex.catjsystem.CATSession iSession)
		{
			com.quavanex.catjsystem.CATSetting lSetting = new com.quavanex.catjsystem.CATSetting(iSession.getEnv(), false);
			MinTitleBarHeight = lSetting.getInteger("MinTitleBarHeight", 20);
			TruncationPolicy = lSetting.getInteger("TruncationPolicy", 5);
			MaxNameLength = lSetting.getInteger("MaxNameLength", 20);
		}
	}
}
