using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.portal
{
/// <summary>
/// Sample of an architecture for a portal
/// </summary>

/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public class LCAPortal : CATDocumentManager, LCAMultiStackIF
{
#region[_title]
/// <summary>
/// Title of this Portal, or null when the title comes from the resources.
/// </summary>
private String _title;
#endregion

// PUBLIC
#region[LCAPortal(CATDialog, String)]

/// Standard constructor.<br>
/// iParent: the parent dialog<br>
/// iName: the name of the dialog
/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public LCAPortal(CATDialog iParent, String iName) : base(iParent, iName)
{
	// The work area is always named "WorkArea", the name getWorkArea looks up.
	constructWorkArea("WorkArea");
}

#endregion

#region[getExtensionClass(String, String)]

/// <summary>
/// This method stores the class name of the Portal.
/// It is is automatically called from the CATDialog super class.
/// If we did not rewrite this method, it would call the one in
/// CATDocumentManager and the extensions on this class would not be
/// found.
/// iClass: name of the dialog object that calls this method.
/// iExtension: name  of the package that contains extensions.
/// @return name of the class called automatically and stored in the
/// iClass.<br>
/// @deprecated [VTF : CATDialogExtension]
/// This has been replaced by CATDialog::getReplaceClass()
/// </summary>
[JavaFlags(4)]
public override String getExtensionClass(String iClass, String iExtension)
{
	// Same naming as the container: the simple class name plus "_" plus the extension, in this
	// package's extension sub-package.
	String lClassName =  iClass.Substring(iClass.LastIndexOf('.')+1) + "_" + iExtension;
	
	return "com.quavanex.PPRNBJdialog.portal." + iExtension + "." + lClassName;
}
#endregion

#region[constructWorkArea(String)]

/// <summary>
/// Creates a LCAWorkArea and places it as a child of the Portal.
/// iName: name of the dialog object.
/// @deprecated Since R421: Portal Framework is deprecated.
/// Use PLMCommand framework with za.commands.SharedTree instead.
/// </summary>
[JavaFlags(4)]
public virtual void constructWorkArea(String iName)
{
	// The new area attaches itself as a child by its constructor; nothing is kept here.
	new LCAWorkArea(this, iName);
}
#endregion
#region[getHeader()]
	
	/// <summary>
	///  Get Header
	/// </summary>
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public virtual CATDialog getHeader()
{
	return getChild("Header");
}
#endregion
#region[getWorkArea()]

/// <summary>
/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
/// </summary>
public virtual LCAWorkArea getWorkArea()
{
	// Throws an invalid cast if a child named "WorkArea" is not a LCAWorkArea, and callers below
	// dereference it without a null check.
	return (LCAWorkArea)getChild("WorkArea");
}
#endregion

#region[countStarterAreas()]

/// <summary>
/// Get the number of starter dialogs in the WorkArea
/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
///   @return
///   Number of starter areas including the MainStarter
/// </summary>
public virtual int countStarterAreas()
{
	// Starters must be numbered from "Starter0" without gaps; counting stops at the first missing
	// index, so 0,1,3 counts 2.
	int lCount = 0;
	while(true)
	{
		CATDialog lStarter = getChild("Starter"+lCount);
		if (lStarter == null)
		break;
		else
		lCount++;
	}
	return lCount;
}
#endregion
#region[getStarterArea(int)]

/// <summary>
/// Get a starter dialog in the WorkArea
/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
///   param iArea
///   Starter number , 0 is the MainStarter
///   @return
///   Starter dialog of the WorkArea
/// </summary>
public virtual CATDialog getStarterArea(int iArea)
{
	CATDialog lStarter = getChild("Starter"+iArea);
	return lStarter;
}
#endregion

#region[isChildDisplayed(CATDialog)]

/// <summary>
/// Returns whether the child is displayed. A child of the portal is always displayed.
/// </summary>
[JavaFlags(4)]
public override bool isChildDisplayed(CATDialog iChild)
{
	// Every portal child counts as displayed.
	return true;
}
#endregion
#region[displayChild(CATDialog)]
[JavaFlags(4)]
public override bool displayChild(CATDialog iChild)
{
	// Both branches return true; displaying a child never fails here.
	if ( getParent() == null ) return true;
	
	return true;
}
#endregion

#region[_internalDoActivate(boolean, String, String)]
	/// <summary>
	/// Start a Command on the WorkArea
	/// 
	/// param iRecord : Record Id
	/// param iCommand : Command to start
	/// param iDocument : Document on which to run
	/// param Result :  the newly started dialog.
	/// </summary>
	/// @deprecated Since R2006: Use the <tt>Process.start(command)</tt> direct or <tt>StarterManager</tt>
public override CATDialog _internalDoActivate(bool iRecord, String iCommand, String iDocument)
{
	// Activation goes to the persistent container of the work area.
	return getWorkArea().addPersistent(iCommand, iDocument);
}
#endregion
#region[_internalDoStack(boolean, String, String)]
	/// <summary>
	/// Internal implementation of the stack() method.
	/// iCheck: a value determining whether existency checks and notifications must be done or not.
	/// iCommand: the dialog to stack on top of this container.
	/// iDocument: the document when commands are done on a document file.
	/// @return The command instance if the command is stacked, null otherwise.
	/// </summary>
	[JavaFlags(4)]
	public override CATDialog _internalDoStack(bool iCheck, String iCommand, String iDocument)
	{
		// The check flag is ignored; stacking always goes to the work area's transient side.
		return getWorkArea().addTransient(iCommand, iDocument);
	}
#endregion
#region[_internalDoStack(boolean, boolean, Class, String, String)]
	[JavaFlags(4)]
	public override CATDialog _internalDoStack(bool iCheck, bool iInStacker, java.lang.Class iClass, String iDocument, String iCommandName)
	{
		// The check flag, stacker flag and command name are ignored; only class and document are
		// passed on.
		return getWorkArea().addTransient(iClass, iDocument);
	}
#endregion
#region[_internalDoUnstack(boolean)]
	/// <summary>
	/// Unstack the last transient commmand execution.
	/// Specialization of the corresponding method in CATDialog.
	/// It does not unstack because a portal does not support
	/// unstacks.
	/// </summary>
	[JavaFlags(4)]
	public override bool _internalDoUnstack(bool iCheck)
	{
		// Returning false reports that nothing was unstacked.
		return false;
	}
#endregion
#region[_internalRecordState(CATRecord, boolean)]
	/// <summary>
	/// Register the state of this record in a record object.
	/// iRecord : The record object.
	/// iRecursive : Flag for recursive recording of the activities of its children.
	/// Specialization of the corresponding method in CATDialog.
	/// The method is empty because a portal is never closeable.
	/// </summary>
	public override void _internalRecordState(CATRecord iRecord, bool iRecursive)
	{
	}
#endregion

#region[getTitle()]
	/// <summary>
	/// A portal is a special case. It does not provide a title in CATDialog_NL,
	/// but its name in CATSys_NL.
	/// @return The title of this Portal.
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
public virtual String getTitle()
{
	// A title set through setTitle overrides the resource title; setting null restores it.
	if ( _title == null )
	return getNLS("Title", getName());
	
	return _title;
}
#endregion
#region[setTitle(String)]
/// <summary>
/// Sets the title of this Portal.
/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
/// </summary>
public virtual void setTitle(String iTitle)
{
	_title = iTitle;
}
#endregion

// CATMultiStackIF
#region[allowsViews()]
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public virtual bool allowsViews()
{
	// Views need a transient area that implements the interface and allows them.
	return (getWorkArea().getTransientArea() is LCAMultiStackIF
	&& ((LCAMultiStackIF)getWorkArea().getTransientArea()).allowsViews());
}

#endregion

#region[stackView(String iCommand, String document)]

		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public virtual CATDialog stackView(String iCommand, String iDocument)
{
	CATDialog command = null;

	// Returns null without stacking when views are not allowed.
	if (allowsViews())
		command = ((LCAMultiStackIF)getWorkArea().getTransientArea()).stackView(iCommand, iDocument);
	
	return command;
}
#endregion

#region[stackView(Class iClass, String document)]

		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public virtual CATDialog stackView(java.lang.Class iClass, String iDocument)
{
	CATDialog command = null;

	// Same rule as the name-based stackView: null when views are not allowed.
	if (allowsViews())
		command = ((LCAMultiStackIF)getWorkArea().getTransientArea()).stackView(iClass, iDocument);
	
	return command;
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
