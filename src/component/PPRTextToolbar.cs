using java.util;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.resources;

namespace com.quavanex.PPRNBJdialog.component
{
  /// <summary>
  /// The toolbar builds one button per item of the menu model inside _frame, and each click sends
  /// the command notification carrying that item's ID.
  /// </summary>
  public class PPRTextToolbar : CATDialog, PPRActivateIF
  {
    /** @private **/
    private static CATIMonitor _trace = 
			CATTrace.getMonitor(PPRNBTraceNamesConstants.TRACE_LCA_WIDGET);
    public CATFrame _frame;
    private CATMenuModel _model;
    private CATToolbarCommandNotification _command;

    /**
     * Construit un Widget PPRTextToolbar valide.
     * @see #PPRTextToolbar(CATDialog, String)
     * @see com.quavanex.catjdialog.CATDialog#activate
     **/
    public PPRTextToolbar()
    {
      _model = null;
      // The notification is created here so getCommandNotification never returns null, even before
      // activate runs.
      _command = new CATToolbarCommandNotification("PPR Text Toolbar Command");
    }

    /**
     * Construit un Widget PPRTextToolbar valide.
     * @param iParent le CATDialog père du Widget, impérativement non nul.
     * @param iName le nom de ce Widget.
     * @exception CATIllegalNullDialogException si le père est nul.
     * @exception CATIllegalEmptyStringException si le nom est null ou vide.
     * @see #PPRTextToolbar()
     **/
    public PPRTextToolbar (CATDialog iParent, string iName)
      : base (iParent, iName)
    {
      _model = null;
      _command =
      new CATToolbarCommandNotification("PPR Text Toolbar Command");
      setMessageCatalog("PPRTextToolbar");
      // Instanciate is called after setMessageCatalog, so the messages are available while the
      // instance is built.
      instanciate("PPRTextToolbar",iName,this);
    }

    /**
     * Retourne la Notification de la commande sélectionnée
     * (CATToolbarCommandNotification).
     * @return La notification de la commande choisie.
     * @see CATToolbarCommandNotification
     **/
    public virtual CATToolbarCommandNotification getCommandNotification ()
    {
      return _command;
    }

    /**
     * Retourne le modèle du Menu.
     * @return Le modèle du Menu courant.
     * @see CATMenuModel
     * @see #setModel
     **/
    public virtual CATMenuModel getModel()
    {
      return _model;
    }

    /**
     * Permet de changer le modèle du Menu.
     * @param iModel Le modèle de menu choisi.
     * @see CATMenuModel
     * @see #getModel
     **/
    public virtual void setModel (CATMenuModel iModel)
    {
      _model = iModel;
    }




    // permet de supprimer tous les dialogues d'un conteneur
    /** @private **/
    public virtual void clearFrame()
    {
      // _frame must be set before this call, or it fails on null.
      Enumeration LlChildren = _frame.getChildren();

      if (LlChildren != null)
      {
        CATDialog LlDialog;
        while (LlChildren.hasMoreElements())
        {
          LlDialog = (CATDialog)LlChildren.nextElement();
          // Only destruction is requested here; the frame is not emptied right away.
          LlDialog.requestDestruction();	// on supprime le dialogue
        }
      }
    }

    /** @private **/
    public virtual void activate()
    {
      // The old buttons are removed first, so activating again never duplicates them; a null model
      // leaves the toolbar empty.
      clearFrame();

      if (_model == null)
        return;

      // on recupere la liste des items associés
      Enumeration LlItems = _model.getItems(null,this);
      if (LlItems == null)
        return;

      // on boucle et on créé les boutons
      int LlKey = 0;
      while (LlItems.hasMoreElements())
      {
         string LlItem = (string) LlItems.nextElement();
         addMenuItem(LlItem,null,LlKey++);
      }
    }

    /** @private **/
    public virtual void activateAgain()
    {
    }


    // permet de donner le focus
    /** @private **/
    public virtual CATButton getFirstButton()
    {
      CATButton LlResult=null;
      Enumeration LlChildren=_frame.getChildren();
      if (LlChildren!=null && LlChildren.hasMoreElements())
         LlResult=(CATButton)LlChildren.nextElement();

      return LlResult;
    }


    /** @private callback private sur les items **/
    public virtual void onButtonActivated (CATDialog iDialog,CATNotification iNotification, object iData)
    {
      if (_trace.isTracing(1))
        _trace.traceText("PPRTextToolbar.onButtonActivated(" + iData + ")");
      // The item ID passed to addCallback comes back as iData and is stored in the notification
      // before it is sent.
      _command.set((string)iData);
      sendNotification(_command);
    }


    // ajoute un menu avec les denière valeurs définies par le dernier appel de setModel
    private void addMenuItem(string iCommandID, object iContext, int numItem)
    {
      // on recupere le libelle du menu
      string LlText = _model.getItemLabel(iCommandID,iContext);

      CATButton button = new CATButton(_frame, "Bt" + numItem);	
      _frame.setConstraints(button, new GC(numItem, 0, 1, 1, 6, 0));
      button.setTitle(LlText);
      button.addCallback(button.getButtonActivatedNotification(), this, "onButtonActivated", iCommandID);

      // The first button becomes the default of the parent frame, but only if that frame has none
      // yet.
      if (numItem == 0) {
        CATDialog parent = getParent();
        if (parent is CATFrame && ((CATFrame)parent).getDefaultButton() == null)
         ((CATFrame)parent).setDefaultButton(button);
      }
    }
  }
}
