using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.quavanex.catjdialog;
using System.Collections;

namespace com.quavanex.PPRNBJdialog.portal
{
/// <summary>
/// This widget gives us an area where several command containers 
/// can be created.
/// It is necessary to create it as a child of a portal. Then, the 
/// command containers are created and placed as children of the
/// WorkArea. As each of these containers displays the active command 
/// it contains, we have the possibility to visualize several commands 
/// in the portal mode.
/// </summary>

/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public class LCAWorkArea : CATDialog
{
#region[AUTO_AREAS_VISIBILITY]
	/// <summary>
	/// Whether the visibility of the CmdContainer areas is automatically adapted
	/// to its content (true) or not.
	/// _true_: the area is displayed if it exists, does not if it does not.
	/// _false_: always displayed whether it does exist or not.
	///</summary>
	/// @deprecated This flag is now useless as containers/areas are no longer
	/// displayed when empty.
	private const bool AUTO_AREAS_VISIBILITY = true;
#endregion
	
	///<summary>
	/// A private constant that defines the _trace object monitor
	///</summary>
#region[_trace]
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace;
#endregion
	// member
#region[_persistentCmdContainer]
	///<summary>
	/// Contains all the persistent commands of the workArea. This command
	/// container can also contain transient commands for specific cases
	/// (example: the command history can have a starter port, which is a
	/// transient command)
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
	#endregion
	private LCAPersistentCmdContainer _persistentCmdContainer;
#region[_transientCmdContainer]
	///<summary>
	/// Contains only the transients commands of the workArea
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
	#endregion
	private LCACommandContainer _transientCmdContainer;
	
#region[LCAWorkArea(CATDialog, String)]
		/// <summary>
		/// Standard constructor.
		/// iParent : the parent dialog
		/// iName : the name of the dialog
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
		/// </summary>
public LCAWorkArea(CATDialog iParent, String iName) : base(iParent, iName)
{
	// The persistent container is created first and always named "CmdArea".
	_persistentCmdContainer = new LCAPersistentCmdContainer(this, this, "CmdArea");
	// Overridable factory; runs from the constructor, so an override sees subclass fields not yet
	// set.
	_transientCmdContainer = createTransientCmdContainer("StackArea"); 
	
	// Hooks the parent's page so activations and stacks anywhere on it open here.
	CATCallbackSource lSource = CATPrivate.getPageHookup(iParent);
	lSource.addCallback(new CATPrivate.CATActivateNotification(null, true, null, null), this, "onActivate", null);
	lSource.addCallback(new CATPrivate.CATStackFromClassNotification(null, null, null), this, "onStackFromClass", null);
	
	// Destroy removes these hooks again so the page holds no callbacks to a dead area.
	addCallback(getDestroyNotification(), this, "onDestroy", null);
}
#endregion
	
#region[getExtensionClass(String, String)]
		/// <summary>
		/// Stores the workArea's command class. It is is automatically called
		/// from the CATDialog super class. If we did not rewrite this method,
		/// it would call the one in CATDocumentManager and the extensions on this
		/// class would not be found.
		/// iClass: name of the dialog object that calls this method.
		/// iExtension: name of the package that contains extension classes.
		/// @return name of the automatically called class stored in the iClass.
		/// </summary>
		/// @deprecated See CATDialog::getReplaceClass().
	[JavaFlags(4)]
	public override String getExtensionClass(String iClass, String iExtension)
	{
		String lClassName =  iClass.Substring(iClass.LastIndexOf('.')+1) + "_" + iExtension;
		
		return "com.quavanex.PPRNBJdialog.portal." + iExtension + "." + lClassName;
	}
#endregion

#region[createTransientCmdContainer(String)]
		/// <summary>
		/// Constructs a transient command container.
		/// This method is protected to allow override.
		/// iName: name of the dialog object.
		/// @see CATCommandContainer
		/// </summary>
		[JavaFlags(4)]
		public virtual LCACommandContainer createTransientCmdContainer(String iName)
		{
			return new LCATransientStackContainer(this, this, iName);
		}
#endregion

#region[onDestroy(CATDialog, CATNotification, Object)]
		/// <summary>
		/// Callback on destroy
		/// </summary>
		public virtual void onDestroy(CATDialog iDialog, CATNotification iNotification, Object iData)
		{
			// Uses this area's page hookup, which must match the parent's used when adding, or the
			// callbacks stay.
			CATCallbackSource lSource = CATPrivate.getPageHookup(this);
			lSource.removeCallback(new CATPrivate.CATActivateNotification(null, true, null, null), this, "onActivate", null);
			lSource.removeCallback(new CATPrivate.CATStackFromClassNotification(null, null, null), this, "onStackFromClass", null);
		}
#endregion

#region[getPersistentArea()]
		/// <summary>
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
		/// </summary>
	public virtual CATDialog getPersistentArea()
	{
		return _persistentCmdContainer;
	}
#endregion
#region[getTransientArea()]
		/// <summary>
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
		/// </summary>
	public virtual CATDialog getTransientArea()
	{
		return _transientCmdContainer;
	}
#endregion
	
#region[onActivate(CATDialog, CATNotification, Object)]
		/// <summary>
		/// Callback to open a command.
		/// </summary>
	public virtual void onActivate(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATPrivate.CATActivateNotification lNotification = (CATPrivate.CATActivateNotification)iNotification;
		
		// Non-stack activations open as persistent commands, stack activations as transient ones.
		CATDialog lCommand = (!lNotification.isStack()) ? addPersistent(lNotification.getCommand(), lNotification.getDocument()) :
		addTransient(lNotification.getCommand(), lNotification.getDocument());
		
		lNotification.setCommandInstance(lCommand);        
		// Consumed so no other listener opens the same command a second time.
		lNotification.consume();
	}
#endregion
#region[onStackFromClass(CATDialog iDialog, CATNotification iNotification, Object iData)]
		/// <summary>
		/// Callback to stack a command.
		/// </summary>
	public virtual void onStackFromClass(CATDialog iDialog, CATNotification iNotification, Object iData)
	{
		CATPrivate.CATStackFromClassNotification lNotification = (CATPrivate.CATStackFromClassNotification)iNotification;
		
		CATDialog lCommand = addTransient(lNotification.getCommandClass(), lNotification.getDocument());
		
		lNotification.setCommandInstance(lCommand);        
		lNotification.consume();
	}
#endregion
#region[_internalSetAreaVisibility(CATDialog, boolean)]
	private bool _internalSetAreaVisibility( CATDialog iArea, bool iDisplay)
	{
		// Visibility is kept as a session property keyed by the area path plus "@VISIBILITY", as
		// "true" or "false".
		getSession().setProperty( iArea.getPath() + "@VISIBILITY", iDisplay ? "true" : "false" );
		
		return true;
	}
#endregion

#region[displayChild(CATDialog)]
	/// <summary>
	/// iChild: child command container to be displayed.
	/// Specialization that tells the system to make the area visible.
	/// @return Whether the child has been activated or not.
	/// @deprecated The name 'iChild' is replaced with 'iAreaCmdContainer' from V5R8.
	/// </summary>
	[JavaFlags(4)]
	public override bool displayChild(CATDialog iChild)
	{
		// Displaying a container only marks its area visible; it always reports success.
		return _internalSetAreaVisibility(iChild, true); 
	}
#endregion

#region[addPersistent(String, String)]
		/// <summary>
		/// Adds a persistent command. This command will be <tt>modal</tt>, ie a user will be locked
		/// into this command until the system execute a close on this command.
		/// param iCommand the name of the command.
		/// param iDocument the document instance to lock.
		/// </summary>
		/// @deprecated Since R2006: The framework is discntinued. Use more structurant elements of the infrastructures of CATIA Application Platform.
	public virtual CATDialog addPersistent(String iCommand, String iDocument)
	{
		// Commands added this way are closable.
		return addPersistent(iCommand, iDocument, true);
	}
#endregion
#region[addPersistent(String, String, boolean)]
		/// <summary>
		/// 
		/// param iCommand param iDocument param iClosable if the dialog can be closed.
		/// return iCommand the Dialog.
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
		/// </summary>
public virtual CATDialog addPersistent(String iCommand, String iDocument, bool iClosable)
{
	CATDialog lCommand = _persistentCmdContainer.activate(iCommand, iDocument);
	// Marks as unclosable only commands that were really created.
	if ( lCommand != null && !iClosable ) _persistentCmdContainer.setUnclosable(lCommand.getName());
	return lCommand;
}
#endregion
#region[addTransient(String, String)]
	/// <summary>
	/// Adds a transient command, stacked in a new view when the transient
	/// container allows views.
	/// param iCommand the name of the command.
	/// param iDocument the document instance.
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
public virtual CATDialog addTransient(String iCommand, String iDocument)
{
	// With views, each new transient command gets its own stack; otherwise it goes on the current
	// one.
	if (_transientCmdContainer is LCAMultiStackIF && ((LCAMultiStackIF)_transientCmdContainer).allowsViews())
	return ((LCAMultiStackIF)_transientCmdContainer).stackView(iCommand, iDocument);
	else
	return _transientCmdContainer.stack(iCommand, iDocument);
}
#endregion
#region[addTransient(Class, String)]
	/// <summary>
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
public virtual CATDialog addTransient(java.lang.Class iClass, String iDocument)
{
	if (_transientCmdContainer is LCAMultiStackIF && ((LCAMultiStackIF)_transientCmdContainer).allowsViews())
	return ((LCAMultiStackIF)_transientCmdContainer).stackView(iClass, iDocument);
	else
	return _transientCmdContainer.stack(iClass, iDocument);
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
#region[LCAPersistentCmdContainer]
	/// <summary>
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
[JavaFlags(33)]
[InnerAttribute]
public class LCAPersistentCmdContainer : LCACommandContainer
{
#region[_enclosingInstance]
		///<summary>
		/// The work area that owns this container.
		///</summary>
		private LCAWorkArea _enclosingInstance;
#endregion
#region[LCAPersistentCmdContainer(LCAWorkArea, CATDialog, String)]
		///<summary>
		/// Standard constructor.
		/// iParent: parent window.
		/// iName: name of the dialog object.
		/// </summary>
		public LCAPersistentCmdContainer( LCAWorkArea enclosingInstance, CATDialog iParent, String iName) : base(iParent, iName)
		{
			// The owner is required; containers call back into it for visibility and stacking.
			if (enclosingInstance == null) throw new NullReferenceException();
			this._enclosingInstance = enclosingInstance;
		}
#endregion
		// protected member
#region[_unclosable]
		///<summary>
		/// A vector that contains names of the uncloseable commands (ie persistent
		/// commands which cannot be closed).
		/// @deprecated This field is now useless.
		/// all persistent commands are now closed
		/// by the close all method.
		/// </summary>
		#endregion
		private java.util.Vector _unclosable;
		
#region[setUnclosable(String)]
		/// <summary>
		/// Sets a command as being uncloseable.
		/// The close all action on containers will not close these commands.
		/// iCommandName : name of the command.
		/// @deprecated There is currently no way to define a persistent command
		/// as being uncloseable. The centralisation of the close mechanism makes
		/// this action impossible to implement as for now.
		/// </summary>
		public virtual void setUnclosable(String iCommandName)
		{
			if ( _unclosable == null )
			_unclosable = new java.util.Vector();
			
			// Duplicates are not filtered; the same name may be listed twice.
			_unclosable.addElement(iCommandName);
		}
#endregion
#region[isClosable(String)]
		/// <summary>
		/// 
		///  @deprecated There is currently no way to define a persistent command
		/// as being uncloseable. The centralisation of the close mechanism makes
		/// this action impossible to implement as for now.
		/// </summary>
		public override bool isClosable(String iCommandName)
		{
			// With no list yet, every command is closable.
			if ( _unclosable == null ) return true; // no provided support, consider each one closable.
			
			return ( !_unclosable.contains(iCommandName) );
		}
#endregion
		
#region[_internalDoActivate(boolean iRecord, String iCommand, String iDocument)]
			/// <summary>
			/// Activation of a command.
			/// iRecord: Flag for the replay management.
			/// iCommand: name of the command
			/// iDocument: name of the document
			/// @return CATDialog object for the command when it has been activated
			/// and null if the command is not activated.
			/// Copy from the CATCommandContainer and make it public.
			/// </summary>
			///@deprecated This method definitively overrides the base method and must not be used.
		public override CATDialog _internalDoActivate(bool iRecord, String iCommand, String iDocument)
		{
			// A null descriptor means the command was not added; nothing is shown.
			CATDocumentManager.Command lCommandDesc = _addCommand(iCommand, iDocument);
			if(lCommandDesc == null) return null;
			
			// If a CmdContainer activation is made, display this area
			setActiveCommand(lCommandDesc._command.getName());
			// The persistent area is made visible once a command opens in it.
			_enclosingInstance._internalSetAreaVisibility(this, true);
			
			return lCommandDesc._command;
		}
#endregion
		
#region[_internalDoStack(boolean iCheck, String iCommand, String iDocument)]
			/// <summary>
			/// Stack a command.
			/// iCommand: the dialog to stack on top of this container.
			/// iDocument: the document when commands are done on a document file.
			/// @return The command instance if the command is stacked, null otherwise.
			/// This definition overrides a definition in CATCommandContainer. It
			/// introduces a change: the command is stacked on the transient
			/// command container of the work area.
			/// @see CATIGlobalDocument
			/// </summary>
			/// @deprecated Use the CATCmdContainer new API instead
		[JavaFlags(4)]
		public override CATDialog _internalDoStack(bool iCheck, String iCommand, String iDocument)
		{
			// Stacking on the persistent container is sent to the work area, so transient commands
			// land in the transient container.
			return _enclosingInstance.addTransient(iCommand, iDocument);
		}
#endregion
#region[_internalDoStack(boolean iCheck, boolean iInStacker, Class iClass, String iDocument, String iCommandName)]
			/// @deprecated Use the CATCmdContainer new API instead
		[JavaFlags(4)]
		public override CATDialog _internalDoStack(bool iCheck, bool iInStacker, java.lang.Class iClass, String iDocument, String iCommandName)
		{
			return _enclosingInstance.addTransient(iClass, iDocument);
		}
#endregion

#region[_internalDoUnstack(boolean iCheck)]
			/// <summary>
			/// Unstack the last transient commmand execution.
			/// Specialization of the corresponding method in CATDialog.
			/// It does not unstack because a portal does not support
			/// unstacks.
			/// </summary>
			/// @deprecated Since 4.1 SP7 : Use methods from CATCmdContainer instead.
		[JavaFlags(4)]
		public override bool _internalDoUnstack(bool iCheck)
		{
			// Unstacking is not supported here; reports that nothing was unstacked.
			return false;
		}
#endregion

#region[_internalDestroyCommand(String)]
			/// <summary>
			/// 
			/// @deprecated It has be notice that this method is not called
			/// anywhere. The announced design was to intercept the destroy of
			/// the commands inside the area and to be kept informed of this.
			/// No more review has been conducted to take it as a rule.
			/// The function it was formerly supposed to do have been spread
			/// at other places (namely the _internalAddCommand() and the
			/// _internalRemoveCommand() methods).
			/// </summary>
		public virtual void _internalDestroyCommand(String iName)
		{
		}
#endregion
}
#endregion

#region[LCATransientStackContainer]
	/// <summary>
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
[JavaFlags(33)]
[InnerAttribute]
public class LCATransientStackContainer : LCACommandContainer, LCACmdContainerScrollableIF, LCAMultiStackIF
{
#region[_enclosingInstance]
		///<summary>
		/// The work area that owns this container.
		///</summary>
		private LCAWorkArea _enclosingInstance;
#endregion
#region[LCATransientStackContainer(LCAWorkArea, CATDialog, String)]
		/// <summary>
		/// Standard constructor.
		/// iParent: parent window.
		/// iName: name of the dialog object.
		/// </summary>
		public LCATransientStackContainer( LCAWorkArea enclosingInstance, CATDialog iParent, String iName) : base(iParent, iName)
		{
			if (enclosingInstance == null) throw new NullReferenceException();
			this._enclosingInstance = enclosingInstance;
			// Starts with one stack, the current one, so _stacks is never empty after
			// construction.
			_stacks = new java.util.Vector();
			_stacks.addElement(_stack);
		}
#endregion
#region[_stacks]
		///<summary>
		/// Vector of command stacks managed by this command container.
		/// @deprecated Done not use. Subject to change without notice.
		/// </summary>
		#endregion
	[JavaFlags(4)]
	public java.util.Vector _stacks ;
		
	// Navigation constants for volatile properties.
#region[PREVIOUS_NEXT_NAVIGATION]
///<summary>
	/// Constant that allows to specify than an activateCommand should not change
	/// the stack holding the specified command.
	///</summary>
	[JavaFlags(28)]
	public  const String PREVIOUS_NEXT_NAVIGATION = "CATTransientCmdContainer.PreviousNextNavigation";
#endregion
		
		//---------------------------------------
		// Implements CATMultiStackIF
		//---------------------------------------
#region[getAccessibleCommands()]
	/// <summary>
	/// Returns the active command of each stack.
	/// @deprecated Since 4.1 SP7 : Protected attribute _currCommand and method are now private.
	/// Use CATCmdContainer instead
	/// </summary>
	public override java.util.Enumeration getAccessibleCommands()
	{
		// Walking the stacks switches _stack, since getActiveStackCommand reads it; the current
		// stack must be restored afterwards.
		java.util.Vector myStack = _stack;
		java.util.Vector allVectors = new java.util.Vector(_stacks.size());
		for (int i = 0; i < _stacks.size(); i++)
		{
			_stack = (java.util.Vector)_stacks.elementAt(i);
			// Yields one command per stack, its active one; empty stacks add nothing.
			CATDialog currentDlg = getActiveStackCommand();
			if ( currentDlg != null)
			allVectors.addElement(currentDlg);
		}
		_stack = myStack; // Restoration
		return allVectors.elements();
	}
#endregion
#region[hasAccessibleCommands()]
	/// @deprecated Since 4.1 SP7 : Restore functionality from Dialog::_internalIsClosed()
	public virtual bool hasAccessibleCommands()
	{
		// The finally restores the current stack even on the early return.
		java.util.Vector myStack = _stack;
		try
		{
			for (int i = 0; i < _stacks.size(); i++)
			{
				_stack = (java.util.Vector)_stacks.elementAt(i);
				CATDialog currentDlg = getActiveStackCommand();
				if ( currentDlg != null)
				return true;
			}
			return false;
		}
		finally
		{
			_stack = myStack; // Restoration
		}
	}
#endregion
		
#region[getActiveCommand()]
	/// <summary>
	/// @deprecated Since 4.1 SP7 : This method is confusing, users want to get a list of child windows
	/// that can be activated, not the active one ...
	/// Use CATCmdContainer.getCmdContainerCommands() instead
	/// </summary>
	public override CATDialog getActiveCommand()
	{
		// Drops empty stacks while more than one is left, so the last stack is kept even when
		// empty.
		while ( _stack.size() == 0 && _stacks.size() > 1 )
		{
			_currCommand = null ;
			
			// The stack now at the removed index becomes current; if it was the last one, the new
			// last stack does.
			int lStackIndex = _stacks.indexOf(_stack) ;
			_stacks.removeElementAt(lStackIndex) ;
			
			// Get the new stack to display. If no stack to display, get the
			// last one.
			if ( lStackIndex < _stacks.size() )
			_stack = (java.util.Vector)_stacks.elementAt(lStackIndex) ;
			else
			_stack = (java.util.Vector)_stacks.lastElement() ;
		}
		
		CATDialog theActiveCmd = getActiveStackCommand() ;
		// Keeps _currCommand in step with the shown stack.
		if ( theActiveCmd != null )
		setActiveCommand( theActiveCmd.getName() ) ;
		
		return theActiveCmd ;
	}
#endregion

#region[allowsViews()]
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public virtual bool allowsViews()
{
	return true;
}
#endregion

#region[stackView(String, String)]
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public virtual CATDialog stackView(String iCommand, String iDocument)
{
	// A fresh stack is opened only when the current one holds commands, so an empty stack is
	// reused instead of piling up empty ones.
	if (_stack.size() > 0) {
		_stack = new java.util.Vector();
		_stacks.addElement(_stack);
	}
	
	return stack(iCommand, iDocument);
}    
#endregion

#region[stackView(Class, String)]
		/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
public virtual CATDialog stackView(java.lang.Class iClass, String iDocument)
{
	// Same reuse rule as the name-based stackView.
	if (_stack.size() > 0) {
		_stack = new java.util.Vector();
		_stacks.addElement(_stack);
	}
	
	return stack(iClass, iDocument);
}    
#endregion

		//-------------------

#region[activate(String, String)]
	/// <summary>
	/// Start a command.
	/// queries the LCAWorkArea for persistent stackings to start the command on
	/// this container.
	/// iCommand : name of the command to be activated.
	/// iDocument : name of the document upon which to execute the command.
	/// @return The newly activated dialog.
	/// @deprecated R2006: Use the <tt>Process.start(command)</tt> direct or <tt>StarterManager</tt>
	/// </summary>
public override CATDialog activate(String iCommand, String iDocument)
{
	// Activation is redirected so persistent commands never open in the transient container.
	return _enclosingInstance.addPersistent(iCommand, iDocument);
}
#endregion
#region[stack(String, String)]
	/// <summary>
	/// Stack a command.
	/// It queries the LCAWorkArea for the transient stack container
	/// It defines the active command to this command.
	/// iCommand: the dialog to stack on top of this container.
	/// iDocument: the document when commands are done on a document file.
	/// @return  The command instance if the command is stacked, null otherwise.
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
	public override CATDialog stack(String iCommand, String iDocument)
	{
		CATDialog lStackedCommand;
		
		lStackedCommand = base.stack(iCommand, iDocument);
		// A failed stack leaves the active command and visibility untouched.
		if ( lStackedCommand != null )
		{
			// If a CmdContainer stacking is made, display the workArea
			setActiveCommand(lStackedCommand.getName());
			_enclosingInstance._internalSetAreaVisibility(this, true);
		}
		
		return lStackedCommand;
	}
#endregion
#region[stack(Class, String)]
	/// <summary>
	/// It queries the LCAWorkArea for the transient stack container
	/// It defines the active command to this command.
	/// @return  The command instance if the command is stacked, null otherwise.
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
public override CATDialog stack(java.lang.Class iClass, String iDocument)
{
	CATDialog lStackedCommand;
	
	lStackedCommand = base.stack(iClass, iDocument);
	// Same handling as the name-based stack.
	if ( lStackedCommand != null )
	{
		// If a CmdContainer stacking is made, display the workArea
		setActiveCommand(lStackedCommand.getName());
		_enclosingInstance._internalSetAreaVisibility(this, true);
	}
	
	return lStackedCommand;
}
#endregion
#region[stackReplace(String, String)]
	/// <summary>
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
public override CATDialog stackReplace(String iCommand, String iDocument)
{
	CATDialog lStackedCommand;
	
	lStackedCommand = base.stackReplace(iCommand, iDocument);
	// Same handling as stack: only a real result becomes active and shows the area.
	if ( lStackedCommand != null )
	{
		setActiveCommand(lStackedCommand.getName());
		_enclosingInstance._internalSetAreaVisibility(this, true);
	}
	
	return lStackedCommand;
}

#endregion

#region[unstack()]
	/// <summary>
	/// Unstacks the last transient commmand execution.
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
public override void unstack()
{
	// The area stays visible only while some stack still has an active command; the refresh runs
	// after the base unstack.
	base.unstack(); // CATCmdContainer
	_enclosingInstance._internalSetAreaVisibility(this, hasAccessibleCommands());  // Fix IR 224689
	sendNotification(com.quavanex.catjdialog.CATPrivate._refreshSelection); // Fix IR 224689
}
#endregion
#region[clearEmptyStacks()]
	/// <summary>
	/// It removes all the emtpy stacks (stack without any command).
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
	[JavaFlags(4)]
	public virtual void clearEmptyStacks()
	{
		// The index advances only when nothing is removed, so the stack moved into slot i is
		// checked too. The last stack left is kept, even empty, so _stacks never becomes empty, and
		// when the current stack is dropped the last one becomes current.
		for ( int i=0 ; i<_stacks.size() ; )
		{
			java.util.Vector lStack = (java.util.Vector)_stacks.elementAt(i);
			if ( lStack.size() == 0 && _stacks.size() > 1 )
			{
			_stacks.removeElementAt(i);
			if ( lStack == _stack ) _stack = (java.util.Vector)_stacks.lastElement();
			}
			else
			++i;
		}
	}
#endregion
#region[unstackAll()]
	/// <summary>
	/// @deprecated Since R421: Portal Framework is deprecated. Use PLMCommand framework with za.commands.SharedTree instead.
	/// </summary>
public virtual bool unstackAll()
{
	// Empties and drops every stack except the first, which is emptied but kept so _stacks never
	// becomes empty.
	while ( _stacks.size() > 1 ) 
	{
		_stack = (java.util.Vector)_stacks.lastElement() ;
		base._removeAllCommands();
		
		_stacks.removeElement(_stack) ;
	}
	
	_stack = (java.util.Vector)_stacks.firstElement() ;
	base._removeAllCommands() ;
	// The area is hidden once everything is removed.
	_enclosingInstance._internalSetAreaVisibility(this, false);// Fix IR 0323174: void/wrong values
	
	return true;
}
#endregion
#region[isClosable()]
	/// <summary>
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
public override bool isClosable(String iCommandName)
{
	return true;
}
#endregion
#region[isMultiClosable()]
	/// <summary>
	/// Define whether the close all function for commands stacked on top of maximized
	/// area should close both maximized and other on the same area.
	/// @return Whether the commands on the maximized area should also be closed.
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
public override bool isMultiClosable()
{
	// Empty stacks are dropped first so they do not count.
	clearEmptyStacks();
	
	// True for several stacks, or for one stack holding more than one command.
	return ( _stacks.size() > 1 || _stack.size() > 1 );
}
#endregion
#region[_internalCloseAll(CATNotificationList)]
		/// <summary>
		/// 
		/// @deprecated Use the CATCmdContainer new API instead
		/// </summary>
public override bool _internalCloseAll(com.quavanex.catjdialog.CATNotificationList iNotifications)
{
	// Stacks are emptied before the base clears the current command and records the event.
	unstackAll();
	return base._internalCloseAll( iNotifications);
}
#endregion
		//-------------------
#region[_internalSetActiveCommand(CATNotificationList iNotifications, String iName)]
		/// @deprecated Use the CATCmdContainer new API instead
public override bool _internalSetActiveCommand(com.quavanex.catjdialog.CATNotificationList iNotifications, String iName)
{
	// While a previous/next navigation mark is set in the session, activation changes are refused
	// and false is returned.
	if ( getSession().getVolatileProperty(PREVIOUS_NEXT_NAVIGATION) == null) {
		
		bool lChanged = base._internalSetActiveCommand( iNotifications, iName);
		
		if ( lChanged ){
			CATDialog lActiveCommand = getActiveStackCommand();
			// When the new current command is not on the shown stack, the stack whose active
			// command it is becomes current.
			if ( _currCommand != null
			&& ( lActiveCommand == null || !(lActiveCommand.getName().Equals(_currCommand)) ) 
			)
			{
				java.util.Vector myStack = _stack;
				for (int i = 0; i < _stacks.size(); i++)
				{
					_stack = (java.util.Vector)_stacks.elementAt(i);
					lActiveCommand = getActiveStackCommand();
					if ( lActiveCommand != null
					&& lActiveCommand.getName().Equals(_currCommand) )
					{
						break;
					}
					else
					{
						// _stack is reset after each miss, so if no stack matches the original one
						// stays current.
						_stack = myStack; // Restoration
					}
				}
			}
		}
		return lChanged;
	}
	else
	{
		return false;
	}
}

#endregion

#region[isScrollable()]
	/// <summary>
	/// Whether this container supports next and previous commands.
	/// @return True or false.
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
	public virtual bool isScrollable()
	{
		clearEmptyStacks();
		
		return _stacks.size() > 1;
	}
#endregion
#region[_internalNextCommand(CATNotificationList iNotifications, String iName)]
	/// <summary>
	/// Display the next command in the container.
	/// iNotifications: notification list that accumulates all the notifications coming from
	/// the call stack.<br>
	/// Be careful, this notification list is not null. It is the responsability
	/// of the user to notify the notifications contained in that list.<br>
	/// iName: recorded name of the operation
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
public virtual void _internalNextCommand(com.quavanex.catjdialog.CATNotificationList iNotifications, String iName)
		{
			int lStackIndex = _stacks.indexOf(_stack);
			lStackIndex++;
			// Wraps from the last stack to the first.
			if (lStackIndex >= _stacks.size())
				_stack = (java.util.Vector)_stacks.firstElement();
			else
				_stack = (java.util.Vector)_stacks.elementAt(lStackIndex);
			// Throws if the chosen stack has no active command.
			_currCommand = getActiveCommand().getName();

			// Record only if not null and not in replay
			if ((iNotifications != null) && (getRecordSupport() != null))
				getRecordSupport().addEvent(this, "NextCommand", new Object[1]{iName});

			// Keep a trace of the NextCommand operation
			getSession().setVolatileProperty(PREVIOUS_NEXT_NAVIGATION, iName);
		}
#endregion
#region[_internalPreviousCommand(CATNotificationList iNotifications, String iName)]
	/// <summary>
	/// Display the previous command in the container.
	/// iNotifications: notification list that accumulates all the notifications coming from
	/// the call stack.<br>
	/// Be careful, this notification list is not null. It is the responsability
	/// of the user to notify the notifications contained in that list.<br>
	/// iName: recorded name of the operation
	/// @deprecated Use the CATCmdContainer new API instead
	/// </summary>
public virtual void _internalPreviousCommand(com.quavanex.catjdialog.CATNotificationList iNotifications, String iName)
		{
			int lStackIndex = _stacks.indexOf(_stack);
			lStackIndex--;
			// Wraps from the first stack to the last.
			if (lStackIndex < 0) 
				_stack = (java.util.Vector)_stacks.lastElement();
			else
				_stack = (java.util.Vector)_stacks.elementAt(lStackIndex);
			// Throws if the chosen stack has no active command.
			_currCommand = getActiveCommand().getName();

			// Record only if not null and not in replay
			if ((iNotifications != null) && (getRecordSupport() != null))
				getRecordSupport().addEvent(this, "PreviousCommand", new Object[1]{iName});

			// Keep a trace of the PreviousCommand operation
			getSession().setVolatileProperty(PREVIOUS_NEXT_NAVIGATION, iName);
		}
#endregion
		//-------------------
#region[_internalCloseCommand(CATNotificationList iNotifications, String iName)]
		/// @deprecated Use the CATCmdContainer new API instead
public override bool _internalCloseCommand(com.quavanex.catjdialog.CATNotificationList iNotifications, String iName)
{
	bool lRet;
	lRet = base._internalCloseCommand( iNotifications, iName );
	// After the close, the area stays visible only while a command remains, then selection is
	// refreshed.
	_enclosingInstance._internalSetAreaVisibility(this, hasAccessibleCommands());  // Fix IR 0224244
	sendNotification(com.quavanex.catjdialog.CATPrivate._refreshSelection); // Fix IR 0224244
	return lRet;
}
#endregion
}
#endregion
}
}
