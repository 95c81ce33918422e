using System;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBJdialog.utils {

	public partial class PPRComboBoxUtils {
		/// <summary>
		/// Fills the box with the internal names and shows their translated names through a
		/// PPRCATTranslator built from the same list; the selection is made as for a String list.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static int fillComboBox(CATComboBox cb, PPRNLSStringIF[] newList, String newSelection, bool changeSelection) {
			String[] lNames = null;
			if(newList != null) {
				lNames = new String[newList.Length];
				for(int i = 0; i < newList.Length; i++)
					lNames[i] = newList[i].getInternalName();
			}
			cb.setItemTranslator(new PPRCATTranslator(cb.getSession(), newList, false));
			return fillComboBox(cb, lNames, newSelection, changeSelection);
		}

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static int fillComboBox(CATComboBox cb, PPRNLSStringArrayIF newList, String newSelection, bool changeSelection) {
			String[] lNames = null;
			if(newList != null) {
				lNames = new String[newList.getNameCount()];
				for(int i = 0; i < lNames.Length; i++)
					lNames[i] = newList.getInternalName(i);
			}
			cb.setItemTranslator(new PPRCATTranslator(cb.getSession(), newList, false));
			return fillComboBox(cb, lNames, newSelection, changeSelection);
		}
	}
}
