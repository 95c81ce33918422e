using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBJdialog.component
{
	/**
	 * Widget utilisé pour construire un ensemble de sous-Widgets mutuellement exclusifs.
	 * <P>
	 * Utilisation :<BR>
	 * <code>
	 * LCAUnion LlSubType=new LCAUnion (idialog,iName); <BR>
	 * LCAGroup LlPolyline= new LCAGroupBox (LlSubType,"Polyline"); <BR>
	 * LCAGroup LlCylinder= new LCAGroupBox (LlSubType,"Cylinder"); <BR>
	 * LCAGroup LlOther= new LCAGroupBox (LlSubType,"Other"); <BR>
	 * <BR>
	 * LlSubType.setSelection ("Other"); <BR>
	 * </code>
	**/
	public class LCAUnion : CATDialog
	{
		/** @private **/
		private CATNotification _childSelected;

		/** @private **/
		public string _selected;

		/**
		 * Construit un Widget LCAUnion valide.
		 * @param iParent le CATDialog père du Widget, impérativement non nul.
		 * @param iName le nom de ce Widget.
		 * @exception CATIllegalNullDialogException si le père est nul.
		 * @exception CATIllegalEmptyStringException si le nom est null ou vide.
		**/
		public LCAUnion(CATDialog iDialog,string iName)
			: base (iDialog,iName)
		{
			// One notification instance is created per union and reused for every selection
			// change.
			_childSelected = new CATNotification("Child Selected");
		}


		/**
		 * Renvoie le nom du sous-Widget selectionné.
		 * @return the name of the selected dialog.
		 * @see #setSelection
		**/
		public virtual string getSelection()
		{
			return _selected;
		}


		/**
		 * Definit le sous-Widget selectionné.
		 * @param iName
		 * @see #getSelection
		**/
		public virtual void setSelection(string iName)
		{
			// The notification is sent only when the selection really changed; a null or unchanged
			// name sends nothing.
			if (_internalSetSelection(null,iName))
				sendNotification(_childSelected);
		}


		/** @private **/
		public override bool isChildDisplayed(CATDialog iChild)
		{
			string LlSelected=getSelection();
			if (LlSelected==null)
				return false;
			// A selected name with no matching child gives null, which never equals a real child,
			// so nothing is shown.
			CATDialog LlDisplayedChild=getChild(LlSelected);
			return (LlDisplayedChild==iChild);
		}


		// displayChild is only overloaded here for mask purpose.
		/** @private **/
		public override bool displayChild(CATDialog iChild)
		{
			// Showing a child goes through the selection, so the previous child is hidden first.
			setSelection(iChild.getName());
			return base.displayChild(iChild);
		}

		/**
		* Returns the notification that is sent when the current selection changes.
		* @returns the notification that is sent when the current selection changes
		* @see #setSelection
		**/
		public virtual CATNotification getSelectionNotification()
		{
			return _childSelected;
		}
		// used to initialize current selection
		/** @private **/
		public override void initFromXML(CATXMLNode iNode)
		{
			base.initFromXML(iNode);
			Enumeration	LlChildren=getChildren();
			while (LlChildren.hasMoreElements())
			{
				CATDialog	LlDialog=(CATDialog)LlChildren.nextElement();
				// With no prior selection, the first visible child becomes selected, and every
				// child after it is hidden. When _selected was already set, every child is hidden,
				// including the selected one.
				if (_selected==null)
				{
					if (LlDialog.getVisibility())
						_selected=LlDialog.getName();
				}
				else
					LlDialog.setVisibility(false);
			}
		}

		// called : search of the renderer of this widget.
		/** @private **/
		public override string getExtensionClass(string iClass, string iExtension)
		{
			string LlClassName = iClass.Substring(iClass.LastIndexOf('.')+1) + "_" + iExtension;

			return "com.quavanex.PPRNBJdialog.component." + iExtension + "."
				+ LlClassName;
		}


		// changer la selection
		/** @private **/
		public virtual bool _internalSetSelection(CATNotificationList iNotifications,string iName)
		{
		        if (iName == null)
		          return false;

			// Selecting the current name again is a no-op and returns false, so no notification is
			// raised.
			if ((_selected != null) && (string.CompareOrdinal(_selected, iName) == 0))
				return false;

			// The old child is hidden before the new one is shown, so at most one child is
			// visible. getChild must find both names, or the call fails on null.
			if (_selected != null)
				getChild(_selected).setVisibility(false);

			_selected=iName;
			getChild(_selected).setVisibility(true);
			// si nécessaire mettre à jour record

			if (iNotifications != null)
			{
				// With no notification list, the caller is responsible for notifying, as
				// setSelection does; the event is also recorded only in this branch.
				iNotifications.add(this,getSelectionNotification());

				if (getRecordSupport() != null)
					getRecordSupport().addEvent(this,"SetSelection", new object[] {iName});
			}
			return  true;
		}


		// called by the record support to store every record about the state change of
		// this.
		/** @private **/
		public override void _internalRecordState(CATRecord iRecord,bool iRecursive)
		{
			// The selection is recorded before the base class records the children.
			iRecord.recordWidgetCheck(this,"Selection",getSelection());
			base._internalRecordState(iRecord,iRecursive);
		}

		// retourne l'état courant (utilisé pour sauver et restaurer l'AAA)
		/** @private **/
		public override object saveState()
		{
			// The layout, a one-element array holding the selected name, must match what
			// restoreState expects.
			object[] LlState=new object[1];
			LlState[0]=_selected;
			return LlState;
		}

		// remise dans l'état
		/** @private **/
		public override void restoreState(object iState)
		{
			if (iState is object[])
			{
				object[] LlState = (object [])iState;
				// Any other shape is ignored and the selection is kept. Restoring sets only the
				// field and does not change the children's visibility.
				if (LlState.Length==1)
				_selected=(string)LlState[0];
			}
		}
	}
}
