/*
 * Translates between internal values and their displayed, language-dependent names in both
 * directions. Each constructor fills the lookups from a different source: a name-array object
 * consulted at translation time, an array of named-value objects, two ready tables, or two
 * parallel string arrays. translate and internal2external use the name-array object when there is
 * one and otherwise the forward table; external2internal uses the reverse table. A value that no
 * lookup resolves is returned unchanged.
 */
using System;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBJdialog.utils {

	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/catjdialog/CATITranslator;")]
	public class PPRCATTranslator : CATITranslator {
		private PPRNLSStringArrayIF _nlsStringArray;
		private java.util.Hashtable _internal2External;
		private java.util.Hashtable _external2Internal;

		/// <summary>
		/// Leaves the forward table null, because forward translation goes through the array object
		/// instead. The reverse table is built only when iSupportExt2Int is true, and it keeps the
		/// first internal name for each displayed name.
		/// </summary>
		public PPRCATTranslator(CATSession iSession, PPRNLSStringArrayIF list, bool iSupportExt2Int) {
			_nlsStringArray = list;

			if(list != null) {
				if(iSupportExt2Int) {
					_external2Internal = new java.util.Hashtable();
					//internal values must be unique
					//external values could be duplicate => create a dictionary only with non duplicate external values
					String lInt, lExt;
					int lSize = list.getNameCount();
					for(int i = 0; i < lSize; i++) {
						lInt = list.getInternalName(i);
						lExt = list.getNLSName(iSession, i);
						// Entries with a null internal or displayed name are skipped.
						if(lInt != null && lExt != null && !_external2Internal.containsKey(lExt)) _external2Internal.put(lExt, lInt);
					}
				}
			}
		}

		public PPRCATTranslator(CATSession iSession, PPRNLSStringIF[] list, bool iSupportExt2Int) {
			this._internal2External = new java.util.Hashtable();
			this._external2Internal = (iSupportExt2Int ? new java.util.Hashtable() : null);
			if(list != null) {
				//internal values must be unique
				//external values could be duplicate => create a dictionary only with non duplicate external values
				String lInt, lExt;
				for(int i = 0; i < list.Length; i++)
					if(list[i] != null) {
						lInt = list[i].getInternalName();
						lExt = list[i].getNLSName(iSession);
						if(lInt != null && lExt != null) {
							if(!_internal2External.containsKey(lInt)) _internal2External.put(lInt, lExt);
							if(iSupportExt2Int && !_external2Internal.containsKey(lExt)) _external2Internal.put(lExt, lInt);
						}
					}
			}
		}

		/// <summary>
		/// Both tables are used as given, so later changes the caller makes to them show up in
		/// translation; either table may be null.
		/// </summary>
		public PPRCATTranslator(java.util.Hashtable iInternal2External, java.util.Hashtable iExternal2Internal) {
			this._internal2External = iInternal2External;
			this._external2Internal = iExternal2Internal;
		}

		public PPRCATTranslator(String[] iInternalValues, String[] iExternalValues, bool iSupportExt2Int) {
			this._internal2External = new java.util.Hashtable();
			this._external2Internal = (iSupportExt2Int ? new java.util.Hashtable() : null);
			// With a null array or arrays of different lengths, both tables stay empty and every
			// value translates to itself.
			if(iInternalValues != null && iExternalValues != null && iInternalValues.Length == iExternalValues.Length) {
				// For example, internal {"A","B"} with displayed {"Yes","Yes"} maps A and B to Yes
				// going forward, but maps Yes only to A in reverse.
				for(int i = 0; i < iInternalValues.Length; i++) {
					//One internal value can have multiple external value
					if(!_internal2External.containsKey(iInternalValues[i])) _internal2External.put(iInternalValues[i], iExternalValues[i]);
					//One external value can NOT have multiple internal value
					if(iSupportExt2Int && !_external2Internal.containsKey(iExternalValues[i])) _external2Internal.put(iExternalValues[i], iInternalValues[i]);
				}
			}
		}

		public virtual String translate(CATDialog iDialog, String iInternalValue) {
			String lTransValue = null;
			if(iInternalValue != null) {
				if(_nlsStringArray != null) {
					// A null dialog or session means no lookup is made, so the internal value
					// itself is returned.
					CATSession lSession = (iDialog != null) ? iDialog.getSession() : null;
					if(lSession != null) lTransValue = _nlsStringArray.getNLSName(lSession, iInternalValue);
				}
				else if(_internal2External != null) lTransValue = (String)_internal2External.get(iInternalValue);
				// A null input stays null, and an unknown value is shown as it is.
				if(lTransValue == null) lTransValue = iInternalValue;
			}
			return lTransValue;
		}

		public virtual String internal2external(CATDialog iDialog, String iInternalValue) {
			return translate(iDialog, iInternalValue);
		}

		public virtual String external2internal(CATDialog iDialog, String iExternalValue) {
			// This direction works even when only the forward map exists, by returning the input
			// unchanged; a null input gives null.
			String lInternalValue = (String)((_external2Internal != null && iExternalValue != null) ? _external2Internal.get(iExternalValue) : null);
			if(lInternalValue == null) lInternalValue = iExternalValue;
			return lInternalValue;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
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
