using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.portal
{
/// <summary>
/// This class deals with a set of commands, only one being active at a time.
/// It extends the CATDocumentManager class and partly implements the CATCmdContainer interface.
/// </summary>

/// @deprecated Since 4.1 : Use the CATCmdContainer new API instead.
public abstract class LCACommandContainer : CATDocumentManager
{
#region[_currCommand]
	///<summary>
	/// Protected data member: name of the current command.
	///</summary>
	[JavaFlags(4)]
	public String _currCommand = null;
#endregion

#region[LCACommandContainer(CATDialog, String)]
	/// <summary>
	/// Standard constructor.
	/// </summary>
	/// iDialog: parent dialog object.
	/// iName: name of the container.
	/// @deprecated Since 4.1 SP7 : Protected attribute _currCommand and methods are now private.
	/// Use new API instead.
	public LCACommandContainer(CATDialog iDialog, String iName) : base(iDialog, iName)
	{
	}
#endregion
#region[getExtensionClass(String, String)]
	/// <summary>
	/// Stores the container's command class. It is automatically called
	/// from the CATDialog super class. If we did not rewrite this method,
	/// it would call the one from CATDocumentManager and the extensions
	/// on this class would not be found.
	/// iClass: name of the dialog object that calls this method.
	/// iExtension: name of the package that contains extension classes.
	/// @return name of the automatically called class stored in the iClass.
	/// @deprecated See CATDialog::getReplaceClass().
	/// </summary>
	[JavaFlags(4)]
	public override String getExtensionClass(String iClass, String iExtension)
	{
		// Keeps only the part after the last dot, so "a.b.Foo" with extension "ext" gives
		// "Foo_ext"; a name without a dot is used whole because LastIndexOf returns -1.
		String lClassName =  iClass.Substring(iClass.LastIndexOf('.')+1) + "_" + iExtension;
		
		// The lookup always resolves in this package's sub-package named after the extension,
		// whatever package iClass came from.
		return "com.quavanex.PPRNBJdialog.portal." + iExtension + "." + lClassName;
	}
#endregion
#region[setActiveCommand(String)]
	/// <summary>
	/// Forces a command to be the current command.<br>
	/// If the command was different than the current one before the call,
	/// a CATRefreshSelection notification is activated().
	/// iCommandName : name of the command to be set as the current command.
	/// @deprecated Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// Use setStackCommand() instead.
	/// </summary>
	public virtual void setActiveCommand(String iCommandName)
	{
		// The refresh is sent only when the active command really changed; passing a null list
		// means this call is never recorded for replay.
		if ( _internalSetActiveCommand(null, iCommandName) )
		sendNotification(CATPrivate._refreshSelection);
	}
#endregion
#region[getActiveStackCommand()]
	/// <summary>
	/// Returns the instance of the active command.
	/// <br> If the active command is the one on the top of a stack, it is always
	/// displayed on the top of other commands on the same stack.
	/// The second command of the same stack is displayed below the top one using
	/// a tabbed notebook on Windows.
	/// @return The active command.
	/// </summary>
	public virtual CATDialog getActiveStackCommand()
	{
		return base.getActiveCommand();
	}
#endregion
#region[getActiveCommand()]
	/// <summary>
	/// Returns the current command if one is set, otherwise the first accessible command.
	/// @return The active command or null if no accessible command exists.
	/// Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// @deprecated Use CATCmdContainer new API instead
	/// </summary>
	public override CATDialog getActiveCommand()
	{
		// A set current command wins even if getChild returns null for it, so a stale name yields
		// null rather than falling back to the first accessible command.
		if ( _currCommand != null ) return getChild(_currCommand);
		
		java.util.Enumeration lEnum = getAccessibleCommands();
		// Subclasses may return null or an empty enumeration; both mean no active command.
		if ( lEnum == null || !lEnum.hasMoreElements() ) return null;
		
		return (CATDialog)lEnum.nextElement();
	}
#endregion
#region[getAccessibleCommands()]
	/// <summary>
	/// Returns all the accessible commands.
	/// It does not return the commands that were closed after a change of data.
	/// @return Enumeration of CATDialog or null if no accessible command exists.
	/// Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// @deprecated Use CATCmdContainer new API instead
	/// </summary>
	public virtual java.util.Enumeration getAccessibleCommands()
	{
		return getChildren();
	}
#endregion
#region[isCommandAccessible(String)]
	/// <summary>
	/// Tests if the command is accessible.
	/// @return Whether the command is accessible.
	/// @deprecated Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// Use CATCmdContainer new API instead.
	/// </summary>
	public virtual bool isCommandAccessible(String iCommandName)
	{
		// A null enumeration means no accessible command.
		var lEnum = getAccessibleCommands();
		if ( lEnum == null ) return false;
		
		while (lEnum.hasMoreElements())
			if (((CATDialog)lEnum.nextElement()).getName().Equals(iCommandName)) return true;
		
		return false;
	}
#endregion
#region[getCommandTitle(String)]
	/// <summary>
	/// Returns the title of the specified command.
	/// iCommandName : name of a command inside this container.
	/// @return Command title, or the command name if no such command exists.
	/// @deprecated Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// Use CATCmdContainer new API instead.
	/// </summary>
	public virtual String getCommandTitle(String iCommandName)
	{
		var lDialog = getChild(iCommandName);
		// An unknown name is echoed back as its own title rather than null.
		if ( lDialog == null ) return iCommandName;
		
		if ( lDialog is CATITitleDialog )
		return ((CATITitleDialog)lDialog).getTitle();
		
		// Falls back to the resource title, with the command name as default text.
		return lDialog.getNLS("Title", iCommandName);
	}
#endregion
#region[isClosable()]
	///<summary>
	/// Tests if a command can be closed. Returns false by default.
	/// Subclass should redefine this method to return true.
	/// iCommandName : name of the command for which it should be tested if it can be closed.
	///</summary>
	/// @deprecated Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// Use CATCmdContainer new API instead.
	public virtual bool isClosable(String iCommandName)
	{
		return false;
	}
#endregion
#region[isChildDisplayed(CATDialog)]
	/// <summary>
	/// Returns true if the child is the current command, false otherwise.
	/// </summary>
	[JavaFlags(4)]
	public override bool isChildDisplayed(CATDialog iChild)
	{
		// Only the current command counts as displayed; with no current command no child is
		// displayed.
		return (_currCommand != null && _currCommand.Equals(iChild.getName()));
	}
#endregion
#region[displayChild(CATDialog)]
	/// <summary>
	/// Defines a child as current command, and activates it for display.
	/// iChild : child object. Must be != null.
	/// It activates a CATCmdContainer.DisplayChildExecRequest.
	/// </summary>
	[JavaFlags(4)]
	public override bool displayChild(CATDialog iChild)
	{
		// The current command is set before the base display so base code already sees it as
		// displayed.
		setActiveCommand(iChild.getName());
		return base.displayChild(iChild);
	}
#endregion
#region[isMultiClosable()]
	/// <summary>
	/// Returns true if the closeALL action must also remove other commands stacked.
	/// Default implementation : return false.
	/// </summary>
	/// @deprecated Use the member of CATCmdContainer new API instead
	public virtual bool isMultiClosable()
	{
		return false;
	}
#endregion

#region[_internalSetActiveCommand(CATNotificationList, String)]
	/// <summary>
	/// Internal implementation of the setActiveCommand() method.
	/// iNotifications: notification list that accumulates all the notifications coming from
	/// the call stack.<br>
	/// Be careful, this notification list is not null. It is the responsability
	/// of the user to notify the notifications contained in that list.<br>
	/// iCommandName: name of a command aggregated in this container.<br>
	/// </summary>
	public virtual bool _internalSetActiveCommand(CATNotificationList iNotifications, String iName)
	{
		// Null clears the current command; it reports a change only if one was set.
		if ( iName == null )
		{
			if ( _currCommand == null )
				return false;
		}
		else
		{
			// An unknown name or the same name as now is refused and reports no change.
			if ( getChild(iName) == null ) return false;
			if ( (_currCommand != null) && (iName.Equals(_currCommand)) ) return false;
		}
		
		_currCommand = iName;
		
		// Events are recorded only when a list is passed and record support exists, which keeps
		// replayed calls from being recorded again.
		if ((iNotifications != null) && (getRecordSupport() != null))
		getRecordSupport().addEvent(this, "SetActiveCommand", new Object[1]{iName});
		
		return true;
	}
#endregion
#region[_internalCloseCommand(CATNotificationList, String)]
	/// <summary>
	/// Internal implementation of the closeCommand() method.
	/// iNotifications: notification list that accumulates all the notifications coming from
	/// the call stack.<br>
	/// Be careful, this notification list is not null. It is the responsability
	/// of the user to notify the notifications contained in that list.<br>
	/// The commands that were closed are put in a list in order to process
	/// their notifications once all the others are processed.<br>
	/// iCommandName: name of a command aggregated in this container.<br>
	/// </summary>
	public virtual bool _internalCloseCommand(CATNotificationList iNotifications, String iName)
	{
		var lDialog = getChild(iName);
		if ( lDialog == null ) return false;
		
		// The close button is triggered before the command is removed, so its callbacks still find
		// the command in the container.
		_triggerCloseButton(lDialog);
		
		// Clears the current command first so it never names a removed child.
		if ( _currCommand != null && iName.Equals(_currCommand) ) _currCommand = null;
		_removeCommand(iName);
		
		if ((iNotifications != null) && (getRecordSupport() != null))
		getRecordSupport().addEvent(this, "CloseCommand", new Object[1]{iName});
		
		return true;
	}
#endregion
#region[_triggerCloseButton(CATDialog)]
	///<summary>
	/// Default implementation of logic which triggers a command closure.
	/// If the specified dialog is a CATDialogBox, it looks for close notification,
	/// If a valid CLOSE notification was found it is activated.
	/// If not, the CANCEL notification is activated if one was found.
	/// If the specified dialog is not a CATDialogBox it is considered that
	/// no close notification can be activated, so nothing will be activated by this method.
	/// iDialog: CAT dialog for which the close will be triggered..
	///</summary>
	/// @deprecated Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// Use CATCmdContainer new API instead.
	[JavaFlags(4)]
	public virtual bool _triggerCloseButton(CATDialog iDialog)
	{
		if ( iDialog == null ) return false;
		
		// If the command is a box, look for CLOSE or CANCEL button notification.
		if ( iDialog is CATDialogBox )
		{
			CATDialogBox lBox = (CATDialogBox)iDialog;
			CATNotification lNotification = lBox.getCLOSENotification();
			
			// CLOSE is the default button.
			if ( lBox.hasCallback(lNotification) )
			{
				lBox.sendNotification(lNotification);
				return true;
			}
			
			// If no CLOSE notification found, try with CANCEL.
			lNotification = lBox.getCANCELNotification();
			if ( lBox.hasCallback(lNotification) )
			{
				lBox.sendNotification(lNotification);
				return true;
			}
			// A box with neither CLOSE nor CANCEL callback is still reported as closed.
			return true; /* No close button found : assuming that anyway it is closable. */
		}
		
		// If we are not able to trigger the close button, return false.
		return false;
	}
#endregion
#region[_internalCloseAll(CATNotificationList)]
	/// <summary>
	/// Internal implementation of the closeAll() method.
	/// iNotifications: notification list that accumulates all the notifications coming from
	/// the call stack. <br>
	/// Be careful, this notification list is not null. It is the responsability
	/// of the user to notify the notifications contained in that list. <br>
	/// The commands that were closed are put in a list in order to process
	/// their notifications once all the others are processed.
	/// </summary>
	public virtual bool _internalCloseAll(CATNotificationList iNotifications)
	{
		// Cleared before removal so no current name outlives its command.
		_currCommand = null;
		_removeAllCommands();
		
		if ((iNotifications != null) && (getRecordSupport() != null))
		getRecordSupport().addEvent(this, "CloseAll", new Object[0]);
		
		return true;
	}
#endregion
#region[_internalDoUnstack(boolean)]
	/// <summary>
	/// Unstack the last transient commmand execution.
	/// Specialization of the corresponding method in CATDialog.<br>
	/// It resets to null the active command.
	/// @return The result of the base unstack.
	/// Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// Use protected method from CATCmdContainer instead.
	/// </summary>
	[JavaFlags(4)]
	public override bool _internalDoUnstack(bool iCheck)
	{
		// The base unstack runs first; the current command is cleared even when it fails.
		bool lRet = base._internalDoUnstack(iCheck);
		_currCommand = null;
		return lRet;
	}
#endregion
#region[MemberwiseClone()]
	/// <summary>
	/// Clone the object (specialization).
	/// Does not create persitent identifier
	/// </summary>
	/// @return a clone of the object
	/// @exception CloneNotSupportedException 
	[JavaFlags(4227077)]
	public override Object MemberwiseClone()
	{
		return base.MemberwiseClone();
	}
#endregion
}
}
