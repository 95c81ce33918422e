using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBJdialog.component
{
	/**
	 * A private Widget for displaying object in browser. 
	**/
	public class PPRObjectContainer : CATDialog
	{
		/** @private **/
	        public PortalUID[] _objects;

		/**
		 * Builds an empty PPRObjectContainer.
		 * @param iParent the CATDialog father of the Widget, cannot be null.
		 * @param iName the name of this Widget.
		 * @see com.quavanex.catjdialog.CATDialog#CATDialog(CATDialog, String)
		 * @exception CATIllegalNullDialogException if the parent dialog is null.
		 * @exception CATIllegalEmptyStringException if the name is null or empty.
		**/
		public PPRObjectContainer(CATDialog iParent,string iName)
			: base(iParent,iName)
		{
		}

	    public virtual void setObjectList(PortalUID[] iObjects)
	    {
	        // The array is kept by reference, not copied.
	        _objects=iObjects;
	        // on demande de mettre a jour l'affichage
	          sendNotification(CATPrivate._refreshContent);
	    }

	    public virtual PortalUID[] getObjectList() 
	    {
	        return _objects;
	    }

		/** @private */
		public override string getExtensionClass(string iClass,string iExtension)
		{
			string LlClassName = null;

			LlClassName = iClass.Substring(iClass.LastIndexOf('.')+1) +  "_" + iExtension;
			return 	"com.quavanex.PPRNBJdialog.component."+iExtension + "." + LlClassName;
		}
	}
}
