using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBJdialog.utils {

	public partial class PPRComboBoxUtils {
		private static CATIMonitor _trace = com.quavanex.catjsystem.CATTrace.getMonitor("PPRComboBoxUtils");

		/// <summary>
		/// These constants are the result codes returned by selectInComboBox and fillComboBox.
		/// </summary>
		public const int SELECTION_NOT_FOUND = -1;
		public const int SELECTION_CHANGED = 1;
		public const int SELECTION_NOT_CHANGED = 2;

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static int selectInComboBox(CATComboBox cb, String newSelection) {
			return selectInComboBox(cb, newSelection, true);
		}

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static int selectInComboBox(CATComboBox cb, String newSelection, bool changeSelection) {
			int lResult = SELECTION_NOT_CHANGED;
			if(_trace.isTracing(1)) _trace.traceText("PPRComboBoxUtils.selectInComboBox " + cb.getName() + " :" + newSelection);

			//Change selection only when required
			String lSelectedItem = cb.getSelection();
			// A null selection, a selection equal to the current one, or changeSelection set to
			// false leaves the box untouched and returns SELECTION_NOT_CHANGED.
			if(changeSelection && newSelection != null && !newSelection.Equals(lSelectedItem)) {
				//Select the correct value
				for(int i = 0; i < cb.getItemCount(); i++)
					if(cb.getItem(i).Equals(newSelection)) {
						cb.setSelection(i);
						lResult = SELECTION_CHANGED;
						break;
					}
				if(lResult != SELECTION_CHANGED) {
					if(cb.getEditable()) {
						//When combobox selection not found in the list
						//=> A combobox is editable
						//=> We can enter a new value.
						//When combobox is editable,
						//we consider it is not an error when we don't get the selection
						cb.setSelection(newSelection);
						lResult = SELECTION_CHANGED;
					}
					else {
						lResult = SELECTION_NOT_FOUND;
						if(_trace.isTracing(1)) _trace.traceText("PPRComboBoxUtils.selectInComboBox " + cb.getName() + " :" + newSelection + " not found !");
					}
				}
			}
			return lResult;
		}

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void fillComboBox(CATComboBox cb, String[] newList) {
			fillComboBox(cb, newList, null, false);
		}

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static int fillComboBox(CATComboBox cb, String[] newList, String newSelection, bool changeSelection) {
			int lResult = SELECTION_NOT_CHANGED;
			System.String[] lNewList;
			// A null list clears the box, because it is treated as an empty list.
			if(newList == null)
				lNewList = new String[0];
			else
				lNewList = newList;

			if(_trace.isTracing(1))
				_trace.traceText("PPRComboBoxUtils.fillComboBox " + cb.getName() + " #" + lNewList.Length + " newSelection:" + newSelection);
			// Items are replaced before the selection is chosen, so any index set afterwards
			// refers to the new list.
			cb.setItems(lNewList);

			if(newList != null && newList.Length > 0) {
				//Change combobox selection to display the correct value
				if(changeSelection && newSelection != null) {
					for(int i = 0; i < newList.Length; i++)
						if(newSelection.Equals(newList[i])) {
							cb.setSelection(i);
							lResult = SELECTION_CHANGED;
							break;
						}
					if(lResult != SELECTION_CHANGED) {
						//When combobox selection not found in the new list,
						if(cb.getEditable()) {
							//     When a combobox is editable,
							//     we consider it is not an error when we don't get the selection
							cb.setSelection(newSelection);
							lResult = SELECTION_CHANGED;
						}
						else {
							lResult = SELECTION_NOT_FOUND;
							if(_trace.isTracing(1))
								_trace.traceText("PPRComboBoxUtils.fillComboBox " + cb.getName() + " :" + newSelection + " not found !");
						}
					}
				}
			}
			else {
				//When combobox selection not found in the new list,
				if(changeSelection && newSelection != null && cb.getEditable()) {
					//     When a combobox is editable,
					//     we consider it is not an error when we don't get the selection
					cb.setSelection(newSelection);
					lResult = SELECTION_CHANGED;
				}
			}
			return lResult;
		}

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void fillComboBox(CATComboBox cb, PPRNLSStringIF[] newList) {
			fillComboBox(cb, newList, null, false);
		}

		[com.ms.vjsharp.cor.JavaFlags(25)]
		public static void fillComboBox(CATComboBox cb, PPRNLSStringArrayIF newList) {
			fillComboBox(cb, newList, null, false);
		}

		public PPRComboBoxUtils() {
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
