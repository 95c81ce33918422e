/*
 * Renders a command container as an HTML portlet and turns the browser's posts back into container
 * calls. render writes a title bar with a command selector, help and preference links and control
 * buttons. Below it go an optional header row with the toolbar, focal area and command buttons,
 * then a scrolling div for the active command's content. The hidden input and scripts written by
 * render post values such as "Kill/name" or "Toolbar/item", which translateMessage parses by
 * prefix. computeSize and render share the static rendering limits, which render loads on first
 * use.
 */
using System;
using System.Text;

namespace com.quavanex.PPRNBJdialog.portal.html
{
	public partial class LCACommandContainer_html : com.quavanex.catjdialog.catjdghtml.CATHTMLWidgetRenderer
	{

		/// <summary>
		/// Lower bound for the title bar height, applied with Math.Max in both render and
		/// computeSize so that layout and sizing agree.
		/// </summary>
		private static int MinTitleBarHeight;
		/// <summary>
		/// The value -1 marks the rendering properties as not yet loaded, and render calls
		/// loadRenderingProperties while it is still -1. Once loaded, it caps command labels in
		/// computeCommandLabel and the width of the drop-down text field.
		/// </summary>
		private static int MaxNameLength = -1;
		/// <summary>
		/// Its sign selects how computeCommandLabel shortens a label: positive keeps that many
		/// leading characters, zero or negative keeps that many trailing characters.
		/// </summary>
		private static int TruncationPolicy;

		/// <summary>
		/// Writes one outer table with up to three rows: the title bar, an optional header, and the
		/// full-height content cell. When there is no active command, it writes only the work area
		/// script and an empty table and returns early, so the rendering properties are not loaded
		/// on that path.
		/// </summary>
		public override void render (com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer, 
									 com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, 
									 com.quavanex.catjdialog.CATDialog iDialog, 
									 com.quavanex.catjdialog.CATRect iPosition)
		{
			LCACommandContainer container = (LCACommandContainer) iDialog;

			// Theme folder prefix for the portlet icons, for example theme + "/PortletKill.gif".
			string theme = "Theme_" + com.quavanex.catjdialog.theme.CATTheme.getThemeName(container);
			com.quavanex.catjdialog.theme.CATTheme catHTMLTheme = com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(container);

			string containerName = iRenderer.getName(container);

			// On recupere les modifications de la selection
			container.addCallback(com.quavanex.catjdialog.CATPrivate._refreshSelection, iRenderer, "onInternalChange", null);

			// On recupere la commande active
			com.quavanex.catjdialog.CATDialog command = container.getActiveCommand();
			if (command == null)
			{
				// Cas d'un conteneur vide
				LCAWorkArea_html.renderWorkAreaScript(false, iRenderer, iDocumentWriter, container);

				iDocumentWriter.writeln("<table width='100%' height='100%' border=0 cellspacing=0 cellpadding=0>");
				iDocumentWriter.write  ("<tr>");
				iDocumentWriter.write  (  "<td align=middle valign=middle>");
				iDocumentWriter.write  (    "&nbsp;");
				iDocumentWriter.write  (  "</td>");
				iDocumentWriter.write  ("</tr>");
				iDocumentWriter.write  ("</table>");
				return;
			}

			// The properties are loaded only once because the fields are static and shared by
			// every container rendered afterward.
			if (MaxNameLength == -1)
				loadRenderingProperties(container.getSession());

			// la commande peut etre fermee ?
			bool isClosable = container.isClosable(command.getName());

			// Recuperation du contenu a afficher en pleine page
			com.quavanex.catjdialog.CATDialog content = command;
			if (command is com.quavanex.catjdialog.CATIContainerDialog)
				content = ((com.quavanex.catjdialog.CATIContainerDialog)command).getContent();

			// Recuperation de la barre de boutons 
			com.quavanex.catjdialog.CATDialog cmdButtons = null;
			if (command is com.quavanex.catjdialog.CATICmdButtons)
			{
				cmdButtons = ((com.quavanex.catjdialog.CATICmdButtons) command).getCmdButtons();
				if (cmdButtons != null && cmdButtons.getParent() is com.quavanex.catjdialog.CATDialogBox &&
										  ((com.quavanex.catjdialog.CATDialogBox)cmdButtons.getParent()).getStyle() == 3)
					// style sans boutons
					cmdButtons = null;
			}

			// Recuperation de la barre d'outils associee
			com.quavanex.catjdialog.CATMenuModel toolbarModel = null;
			com.quavanex.catjdialog.CATFrame contentFrame = null;
			if (command is com.quavanex.catjdialog.CATIToolbarHolder)
				toolbarModel = ((com.quavanex.catjdialog.CATIToolbarHolder)command).getToolbar();
			if (command is com.quavanex.catjdialog.CATIFocalContentHolder)
				contentFrame = ((com.quavanex.catjdialog.CATIFocalContentHolder)command).getFocalArea();

			// Every browser type except 5 takes the isIE layout, where the title cells sit in a
			// nested table inside a single outer cell. The other layout puts them directly in the
			// outer row and later rows span them with colspan.
			bool isIE = iRenderer.getBrowser().getType() != 5;
				// Les marges ne sont pas gerees correctement par Netscape
			
			// Barre de titre
			com.quavanex.catjdialog.theme.CATSkin portletTitleBarBG = catHTMLTheme.getSkin("Portal.TitleBar.Background");
			com.quavanex.catjdialog.CATRect titleMargins = portletTitleBarBG.getMargins();
			// Example: a skin preferred height of 18 and a MinTitleBarHeight of 22 give a title
			// bar 22 high.
			int titleHeight = Math.Max(portletTitleBarBG.getPreferredSize().h, MinTitleBarHeight);

			// Counts the cells written into the title row, from 2 up to 4 when both margins are
			// positive. The non-IE layout uses it as the colspan of the header and content rows.
			int tdCounter = 0;

			iDocumentWriter.write  ("<table");
			iDocumentWriter.write    (" cellspacing=0 cellpadding=0 width='100%' height='100%'>");
			iDocumentWriter.writeln  ("<tr>");

			if (isIE)
			{
				iDocumentWriter.writeln("<td width='100%'>");
				iDocumentWriter.addIndent();
				iDocumentWriter.write  ("<table");
				iDocumentWriter.write    (" cellspacing=0 cellpadding=0 width='100%'>");
				iDocumentWriter.writeln  ("<tr>");
			}

			// Marge gauche
			if (titleMargins.x > 0)
			{
				iDocumentWriter.write  ("<td");
				iDocumentWriter.write    (" class=PortletTitleBar");
				iDocumentWriter.write    (" width=");
				iDocumentWriter.write    (Convert.ToString(titleMargins.x));
				iDocumentWriter.write    (" height=");
				iDocumentWriter.write    (Convert.ToString(titleHeight));
				iDocumentWriter.writeln  (">&nbsp;</td>");
				tdCounter++;
			}

			// Le titre de la commande
			iDocumentWriter.write  ("<td nowrap width='100%'");
			iDocumentWriter.write    (" class=PortletTitleBar");
			iDocumentWriter.write    (" align=left");
			iDocumentWriter.write    (" height=");
			iDocumentWriter.write    (Convert.ToString(titleHeight));
			iDocumentWriter.write    (">");
			renderPortletSelector(iRenderer, iDocumentWriter, container);
			iDocumentWriter.writeln  ("</td>");
			tdCounter++;

			// Les boutons de controle de la frame
				// Tag a utiliser pour influer sur l'instance
			string inputNameAction = containerName + "&Action";
			// Every button, link and toolbar script below posts its value through this single
			// hidden input, so translateMessage receives them all as "Action" messages.
			iDocumentWriter.addHiddenInput(inputNameAction, null);
			// L'aide de la commande
			iDocumentWriter.write  ("<td nowrap");
			iDocumentWriter.write    (" class=PortletTitleBar");
			iDocumentWriter.write    (" align=right");
			iDocumentWriter.write    (" height=");
			iDocumentWriter.write    (Convert.ToString(titleHeight));
			iDocumentWriter.write  (">");
			// Tracks whether anything was written in the control cell, so the cell can be padded
			// to keep a minimum height.
			bool noButton = true;
			com.quavanex.catjdialog.CATCommandDescriptionServer cmdDesc = null;
			string messageCatalogPath = com.quavanex.catjdialog.CATPrivate.getMessageCatalog(command);
			// Help and preference links need both a message catalog for the command and the
			// command description server; if either is missing, no link is written.
			if (messageCatalogPath != null)
				cmdDesc = (com.quavanex.catjdialog.CATCommandDescriptionServer)
					com.quavanex.catjsystem.CATServerManager.getServer(iDialog.getSession().getEnv(),
											"CATJdgCmdDesc");

			if (cmdDesc != null)
			{
				// Le server de description de commande
				String helpURL = cmdDesc.getHelpURL(iDialog.getSession(),messageCatalogPath);

				if (helpURL != null)
				{
					noButton = false;
					string helpLabel = cmdDesc.getHelpLabel(iDialog.getSession());
					iDocumentWriter.write("<A class=Link");
					iDocumentWriter.write(" name='HELP@");	
					iDocumentWriter.write(containerName);
					iDocumentWriter.write("'");
					iDocumentWriter.write(" target=HELP href='");
					// The help page opens in a separate window target named HELP, not in the
					// portal frame.
					iDocumentWriter.write(helpURL);
					iDocumentWriter.write("'>");
					iDocumentWriter.write(helpLabel);
					iDocumentWriter.write("</A>");
				}

				// On regarde si l'on peut mettre un bouton preference (ouvrira une nouvelle frame)
				string optionCatalog = cmdDesc.getOption(command.getSession(),messageCatalogPath);

				if (optionCatalog != null)
				{
					noButton = false;
					string optionLabel  = cmdDesc.getOptionLabel(iDialog.getSession());
					// The non-breaking space separates the two links only when both are present.
					if (helpURL != null) iDocumentWriter.writeln("&nbsp;");
					iDocumentWriter.write("<A class=Link");
					iDocumentWriter.write(" href=#");
					iDocumentWriter.write(" name='PREFS@");	
					iDocumentWriter.write(containerName);
					iDocumentWriter.write("'");
					// The click posts "Option/" followed by the option catalog through the hidden
					// action input and returns the script's result to cancel the "#" navigation.
					iDocumentWriter.write(" onClick=\"return submitHidden('");
					iDocumentWriter.write(inputNameAction);
					iDocumentWriter.write("','Option/");
					iDocumentWriter.write(optionCatalog);
					iDocumentWriter.write("','");
					iDocumentWriter.write(iDocumentWriter.getFormName());
					iDocumentWriter.write("');\"");
					iDocumentWriter.write(">");
					iDocumentWriter.write(optionLabel);
					iDocumentWriter.write("</A>");
				}
			}

			// On regarde si le conteneur supporte le défilement
			com.quavanex.catjsystem.CATMessageCatalog messagesCatalog = command.getSession().getMessageCatalog();
			// Previous and Next buttons appear only for containers that implement the scrollable
			// interface and report themselves scrollable. Each posts its direction plus the active
			// command name.
			if (container is LCACmdContainerScrollableIF && 
				((LCACmdContainerScrollableIF)container).isScrollable())
			{
				noButton = false;

				string buttonIcon = iRenderer.getIconURI(theme + "/PortletPrevious.gif");
				string buttonJS = "return submitHidden('" + inputNameAction + "','Previous/"+command.getName()+"','" + iDocumentWriter.getFormName() + "');";
				string buttonTooltip = messagesCatalog.get("CATCmdContainerTooltips","Previous");

				com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, buttonIcon, null,
						"PREV@" + containerName, buttonJS, true, buttonTooltip, true); 

				buttonIcon = iRenderer.getIconURI(theme + "/PortletNext.gif");
				buttonJS = "return submitHidden('" + inputNameAction + "','Next/"+command.getName()+"','" + iDocumentWriter.getFormName() + "');";
				buttonTooltip = messagesCatalog.get("CATCmdContainerTooltips","Next");

				com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, buttonIcon, null,
						"NEXT@" + containerName, buttonJS, true, buttonTooltip, true); 
			}

			noButton = false;
			// The work area script is written inside the control cell here, with true instead of
			// the false used by the empty container path.
			LCAWorkArea_html.renderWorkAreaScript(true, iRenderer, iDocumentWriter, container);

			// Bouton de fermeture de la commande
			if (isClosable)
			{
				noButton = false;

				string buttonIcon = iRenderer.getIconURI(theme + "/PortletKill.gif");
				string buttonJS = "return submitHidden('" + inputNameAction + "','Kill/"+command.getName()+"','" + iDocumentWriter.getFormName() + "');";
				string buttonTooltip = messagesCatalog.get("CATCmdContainerTooltips","Close");

				com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, buttonIcon, null,
						"CLOSE@" + containerName, buttonJS, true, buttonTooltip, true); 
			}

			// Bouton de fermeture de toutes les commandes
			if (container.isMultiClosable())
			{
				noButton = false;

				string buttonIcon = iRenderer.getIconURI(theme + "/PortletKillAll.gif");
				string buttonJS = "return submitHidden('" + inputNameAction + "','KillAll"+command.getName()+"','" + iDocumentWriter.getFormName() + "');";
				string buttonTooltip = messagesCatalog.get("CATCmdContainerTooltips","CloseAll");

				com.quavanex.catjdialog.catjdghtml.CATButton_html.renderClickImage(iRenderer, iDocumentWriter, buttonIcon, null,
						"CLOSE@" + containerName, buttonJS, true, buttonTooltip, true); 
			}

			// Comme pas de bouton on met un espace pour avoir une hauteur minimum
			if (noButton)
				iDocumentWriter.write("&nbsp;");

			iDocumentWriter.writeln("</td>");
			tdCounter++;

			// Marge droite
			if (titleMargins.w > 0)
			{
				iDocumentWriter.write  ("<td");
				iDocumentWriter.write    (" class=PortletTitleBar");
				iDocumentWriter.write    (" width=");
				iDocumentWriter.write    (Convert.ToString(titleMargins.w));
				iDocumentWriter.write    (" height=");
				iDocumentWriter.write    (Convert.ToString(titleHeight));
				iDocumentWriter.writeln  (">&nbsp;</td>");
				tdCounter++;
			}

			// Closes the nested title table opened for the isIE layout, so the outer row ends up
			// with one cell.
			if (isIE)
			{
				iDocumentWriter.writeln("</tr></table>");
				iDocumentWriter.removeIndent();
				iDocumentWriter.writeln("</td>");
			}

			iDocumentWriter.writeln  ("</tr>");

			// Header
			if (toolbarModel != null || cmdButtons != null || 
				(contentFrame != null && contentFrame.hasChildren()))
			{
				iDocumentWriter.write  ("<tr>");

				// Without isIE, the header cell spans every title cell counted in tdCounter. With
				// isIE, the outer row has a single cell, so no span is needed.
				if (!isIE)
					iDocumentWriter.writeln("<td colspan=" + tdCounter + ">" +
											"<table cellspacing=0 cellpadding=0 width='100%'>" +
											"<tr>");
				else
					iDocumentWriter.writeln("<td>" +
											"<table cellspacing=0 cellpadding=0 width='100%'>" +
											"<tr>");

				iDocumentWriter.addIndent();

				// La barre d'outils : le 1er enfant
				if (toolbarModel != null)
				{
					// Taille de la toolbar
					com.quavanex.catjsystem.CATSetting catJdialogPrefs = new com.quavanex.catjsystem.CATSetting(iDialog.getSession().getEnv(), false);
					// The display policy comes from the session's preference settings and is
					// passed to both the size computation and the rendering, so the measured size
					// matches what is drawn.
					int toolbarDisplayPolicy = com.quavanex.catjdialog.CATJDialogPrefs.getToolbarDisplayPolicy(catJdialogPrefs);
					com.quavanex.catjdialog.CATSize toolbarSize = com.quavanex.catjdialog.catjdghtml.CATToolbar_html.getToolbarSize(iDialog, toolbarModel, toolbarDisplayPolicy, false, "Toolbar");

					if (!isIE)
						iDocumentWriter.write  ("<td align=left width='100%' style='padding: ");
					else
						iDocumentWriter.write  ("<td align=left width='" + (toolbarSize.w + 10) + "' style='padding: ");
					int innerSpacing = catHTMLTheme.getInteger("InnerSpacing");
					iDocumentWriter.write    (Convert.ToString(innerSpacing));
					iDocumentWriter.write    ("'>");
					com.quavanex.catjdialog.CATRect toolbarPosition = new com.quavanex.catjdialog.CATRect(0, 0, toolbarSize.w, toolbarSize.h);
					com.quavanex.catjdialog.catjdghtml.CATToolbar_html.renderToolbar(iRenderer, iDocumentWriter, iDialog, toolbarModel,  toolbarPosition, toolbarDisplayPolicy, false, true,
						new ToolbarScriptRenderer(inputNameAction, iDocumentWriter.getFormName()), "Toolbar");	
					iDocumentWriter.writeln("</td>");
				}

				// Le conteneur : le second enfant
				if (contentFrame != null && contentFrame.hasChildren())
				{
					iDocumentWriter.write("<td align=left height='100%'>");
					iDocumentWriter.addIndent();
					iRenderer.render(iDocumentWriter, contentFrame, iPosition);
					iDocumentWriter.removeIndent();
					iDocumentWriter.writeln  ("</td>");
				}
				else
				{
					// An empty filler cell keeps the command buttons pushed to the right when
					// there is no focal area.
					iDocumentWriter.write("<td align=left height='100%'>&nbsp;</td>");
				}

				// Les boutons de la commande

				if (cmdButtons != null)
				{
					com.quavanex.catjdialog.CATSize cmdButtonsSize = iRenderer.getSize(cmdButtons);
					// The button cell is 10 wider than the measured bar, and the bar is rendered
					// at the origin with its own measured size.
					iDocumentWriter.write("<td align=right width='" + (cmdButtonsSize.w + 10) + "' height='100%'>");
					com.quavanex.catjdialog.CATRect cmdButtonsPosition = new com.quavanex.catjdialog.CATRect(0, 0, cmdButtonsSize.w, cmdButtonsSize.h);
					iRenderer.render(iDocumentWriter, cmdButtons, cmdButtonsPosition);
					iDocumentWriter.writeln  ("</td>");
				}

				// Fin de table
				iDocumentWriter.writeln("</tr></table></td>");
				iDocumentWriter.removeIndent();
				iDocumentWriter.writeln  ("</tr>");
			}

			// Pleine page pour le contenu

			iDocumentWriter.write  ("<tr>");
			iDocumentWriter.write    ("<td valign=top width='100%' height='100%'");
			if (!isIE)
			{
				iDocumentWriter.write(" colspan=" + tdCounter);
			}
			iDocumentWriter.write    (">");

			iDocumentWriter.addIndent();
			// The div id "DIV@" plus the container name is what the non-IE onLoad handler passes
			// to Jdg_initResizableDiv.
			iDocumentWriter.write    ("<div id='DIV@");
			iDocumentWriter.write    (containerName);
			iDocumentWriter.write    ("' style='overflow:auto;");
			// Without isIE, the div is relatively positioned and resized by script on load and on
			// window resize. With isIE, it is absolutely positioned and fills the cell.
			if (!isIE)
			{
				iDocumentWriter.write    (" width:100%; height:100%; position:relative;");
				iDocumentWriter.addBodyEventHandler ("onLoad", "Jdg_initResizableDiv('DIV@" + containerName + "')", true);
				iDocumentWriter.addBodyEventHandler ("onLoad", "Jdg_resizeDivs()");
				iDocumentWriter.addBodyEventHandler ("onResize", "Jdg_resizeDivs()");

			}
			else
			{
				iDocumentWriter.write    (" width:100%; height:100%; position:absolute;");
			}
			iDocumentWriter.write    ("'>");
			// Removes the title bar height from the height handed to the content, mirroring what
			// computeSize adds.
			iPosition.h -= titleHeight;

			iRenderer.render(iDocumentWriter,content,iPosition);
			iDocumentWriter.writeln  ( "</div>");
			iDocumentWriter.removeIndent();
			iDocumentWriter.writeln  ("</td></tr></table>");
		}

		/// <summary>
		/// Decodes posted values. A null or "Tag" suffix is a selection change, and iMessage is the
		/// command name to activate. An "Action" suffix is dispatched by prefix. Any other suffix
		/// is ignored.
		/// </summary>
		public override void translateMessage (com.quavanex.catjdialog.CATNotificationList iNotifications,
											   com.quavanex.catjdialog.CATDialog iDialog,
											   String iMessage,
											   String iMessageEx)
		{
			LCACommandContainer container = (LCACommandContainer) iDialog;

			if (iMessageEx != null && !String.Equals(iMessageEx, "Tag"))
			{
				// Actions sur la commande elle-meme
				if (String.Equals(iMessageEx, "Action"))
				{
					if (iMessage.StartsWith("Kill/"))
					{
						// "Kill/" is 5 characters, so the rest is the name of the command to
						// close.
						string actionCommandName = iMessage.Substring(5);
						container._internalCloseCommand(iNotifications,actionCommandName);
					}
					else if (iMessage.StartsWith("KillAll"))
					{
						container._internalCloseAll(iNotifications);
					}
					else if (iMessage.StartsWith("Toolbar/"))
					{
						com.quavanex.catjdialog.CATDialog command = container.getActiveCommand();
						// Toolbar posts are ignored when the active command is missing or holds no
						// toolbar. Otherwise the 8-character "Toolbar/" prefix is stripped to get
						// the toolbar item.
						if (command != null && command is com.quavanex.catjdialog.CATIToolbarHolder)
						{
							string toolbarName = iMessage.Substring(8);
							((com.quavanex.catjdialog.CATIToolbarHolder)command)._internalActivateToolbar(iNotifications, toolbarName);
						}
					}
					else if (iMessage.StartsWith("Next/")) 
					{
						// The cast assumes the scrollable interface, which matches render writing
						// Next and Previous buttons only for such containers.
						string actionCommandName = iMessage.Substring(5); 
						((LCACmdContainerScrollableIF) container)._internalNextCommand(iNotifications, actionCommandName);
					}
					else if (iMessage.StartsWith("Previous/"))
					{
						// "Previous/" is 9 characters long, so the command name starts at offset
						// 9.
						string actionCommandName = iMessage.Substring(9); 
						((LCACmdContainerScrollableIF) container)._internalPreviousCommand(iNotifications, actionCommandName);
					}

					// Every Action message ends here, including one with an unknown prefix, which
					// changes nothing.
					return;
				}
			}
			else
			{
				// Changement de la selection
				container._internalSetActiveCommand(iNotifications,iMessage);
			}
		}

		public override com.quavanex.catjdialog.CATSize computeSize (com.quavanex.catjdialog.CATDialog iDialog)
		{
			// Height is the content size plus the title bar plus the command button bar when
			// present. Width is the content width unchanged. Example: content 400x300, title bar
			// 22 and button bar 30 give 400x352.
			LCACommandContainer container = (LCACommandContainer) iDialog;

			com.quavanex.catjdialog.theme.CATTheme catHTMLTheme = com.quavanex.catjdialog.catjdghtml.CATHTMLTheme.getTheme(iDialog);

			com.quavanex.catjdialog.CATDialog command = container.getActiveCommand();
			com.quavanex.catjdialog.CATDialog content = command;
			if (command is com.quavanex.catjdialog.CATIContainerDialog)
				content = ((com.quavanex.catjdialog.CATIContainerDialog) command).getContent();
			com.quavanex.catjdialog.CATDialog cmdContainer = null;
			if (command is com.quavanex.catjdialog.CATICmdButtons)
				cmdContainer = ((com.quavanex.catjdialog.CATICmdButtons) command).getCmdButtons();

			com.quavanex.catjdialog.CATSize resultSize = getSize(content);
			com.quavanex.catjdialog.theme.CATSkin portletTitleBarBG = catHTMLTheme.getSkin("Portal.TitleBar.Background");
			int titleHeight = Math.Max(portletTitleBarBG.getPreferredSize().h, MinTitleBarHeight);
			resultSize.h += titleHeight;

			// Ajout de la taille de la zone de boutons si besoin
			if (cmdContainer != null)
				resultSize.h += getSize(cmdContainer).h;

			return resultSize;
		}

		//
		// Determine le style de renduu du Portlet titre/selector
		// 
		private static bool renderPortletDivDropDown (com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer,com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
		{
			// Precondition: the container has an active command, which render guarantees before
			// the selector is drawn. The div drop-down is used for scrollable containers and for
			// any command whose name ends with "HomePage".
			String activeCommandName = container.getActiveCommand().getName();
			return ((container is LCACmdContainerScrollableIF) || activeCommandName.EndsWith("HomePage"));
		}

		// 
		// Raccourci un nom
		// 
		private static string computeCommandLabel (String iLabel)
		{

			// Labels no longer than MaxNameLength are returned unchanged. Longer ones keep
			// MaxNameLength - 1 characters around the "...", so the result is longer than
			// MaxNameLength.
			if (iLabel.Length <= MaxNameLength)
				return iLabel;

			// On se laisse de toute maniere de la place pour mettre ...
			int keptLength = MaxNameLength - 1;

			string resultLabel = null;

			// A positive TruncationPolicy keeps that many leading characters and fills the rest of
			// keptLength from the end. With MaxNameLength 20, policy 5 and a 30-character label,
			// keptLength is 19 and tailLength is 14: the first 5 characters, "...", then the last 14.
			if (TruncationPolicy > 0)
			{
				// Equilibrage : On commence a prendre au debut sur TruncationPolicy caracteres
				// On termine sur le reste a la fin
				int tailLength = keptLength - TruncationPolicy;

				resultLabel = iLabel.Substring(0,TruncationPolicy) + "..." +
							  iLabel.Substring(iLabel.Length - tailLength);
			}
			else
			{
				// On prend tout a la fin, sauf quelques caracteres en arriere
				int truncAbs = -1 * TruncationPolicy;

				resultLabel = iLabel.Substring(0,keptLength - truncAbs) + "..." + 
							  iLabel.Substring(iLabel.Length - truncAbs);
			}

			return resultLabel;

		}

		// 
		// Rendu du portlet titre/selector
		// 
		private static void renderPortletSelector (com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer,com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
		{

			// On determine la valeur du flag de rendu
			//
			bool divDropDown = renderPortletDivDropDown(iRenderer, iDocumentWriter, container);

			// Both styles fall back to plain text when there is at most one accessible command.
			if (divDropDown == true) 
				renderPortletSelector_DIVDROPDOWN(iRenderer,iDocumentWriter,container);
			else
				renderPortletSelector_NATIVECOMBO(iRenderer,iDocumentWriter,container);

		}


		//
		// Rendu en COMBO natif
		//
		private static void renderPortletSelector_NATIVECOMBO (com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer,com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter,	LCACommandContainer container)
		{

			// Writes a native select named after the container, whose option values are command
			// names. On change it posts the form, which reaches translateMessage as a selection.
			string containerName = iRenderer.getName(container);
			string activeCommandName = container.getActiveCommand().getName();

			java.util.Enumeration e = container.getAccessibleCommands();
			java.util.Vector keys = new java.util.Vector();
			// Index of the active command in the accessible list. It stays 0 if the active command
			// is not in that list, so the first option is shown as selected.
			int selected = 0;
			while (e.hasMoreElements())
			{
				string commandName = ((com.quavanex.catjdialog.CATDialog)e.nextElement()).getName();
				if (String.Equals(commandName, activeCommandName))
					selected = keys.size();
				keys.addElement(commandName);
			}

			// S'il n'y a qu'une seule commande, on l'affiche en texte simple
			if (keys.size() <= 1)
			{
				iDocumentWriter.write(computeCommandLabel(container.getCommandTitle(activeCommandName)));
				return;
			}

			iDocumentWriter.write("<select name="+containerName);
			iDocumentWriter.write(" class=PortletTitleBar");
			iDocumentWriter.write(" onChange=\"sendData('"+iDocumentWriter.getFormName()+"');\"");
			iDocumentWriter.writeln(">");

			for (int i = 0; i < keys.size(); i++)
			{
				string cName = (string) keys.elementAt(i);
				iDocumentWriter.write("<option");
				if (i == selected)
					iDocumentWriter.write(" selected");
				iDocumentWriter.write(" value='");
				iDocumentWriter.write(cName);
				iDocumentWriter.write("'>");
				iDocumentWriter.writeln(computeCommandLabel(container.getCommandTitle(cName)));
			}

			iDocumentWriter.writeln("</select>");
		}

		//
		// Rendu en COMBO avec DIV 
		//
		private static void renderPortletSelector_DIVDROPDOWN ( com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer iRenderer,com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter iDocumentWriter, LCACommandContainer container)
			{
				// Builds a read-only text field with a drop-down image, and registers a script on
				// load that turns them into a combo. The posted selection travels through the
				// hidden input named with the "&Tag" suffix.
				string containerName = iRenderer.getName(container);
				string theme = "Theme_" + com.quavanex.catjdialog.theme.CATTheme.getThemeName(container);
				string activeCommandName = container.getActiveCommand().getName();

				java.util.Enumeration e = container.getAccessibleCommands();
				java.util.Vector keys = new java.util.Vector();
				int selected = 0;
				while (e.hasMoreElements())
				{
					string commandName = ((com.quavanex.catjdialog.CATDialog)e.nextElement()).getName();
					if (String.Equals(commandName, activeCommandName))
						selected = keys.size();

					keys.addElement(commandName);
				}

				// S'il n'y a qu'une seule commande, on l'affiche en texte simple
				if (keys.size() <= 1)
				{
					iDocumentWriter.write(computeCommandLabel(container.getCommandTitle(activeCommandName)));
					return;
				}

				// Holds the active command name, and translateMessage treats its "Tag" suffix as a
				// selection change.
				iDocumentWriter.addHiddenInput(containerName+"&Tag",activeCommandName);

				int maxLength = 0;
				// calcul de la longueur max de la valeur du combobox. 
				// on calcule la valeur max des titres des commandes tronques
				for (int i = 0; i < keys.size(); i++)
				{
					string commandName = (string) keys.elementAt(i);
					int commandLabelSize = container.getCommandTitle(commandName).Length;
					if (commandLabelSize > maxLength) 
						maxLength = commandLabelSize;
				}
				// The field width is the longest command title, capped at MaxNameLength, plus 2.
				// Example: titles of 12 and 35 characters with MaxNameLength 20 give a size of 22.
				maxLength = Math.Min(LCACommandContainer_html.MaxNameLength, maxLength);


				maxLength += 2; // 2 car de rab
				iDocumentWriter.write("<table BORDER=0 CELLPADDING=0 CELLSPACING=0><tr><td>");
				// le titre de la commande
				iDocumentWriter.write("<input");
				iDocumentWriter.write(" type=text");
				iDocumentWriter.write(" size=" + maxLength);
				iDocumentWriter.write(" name="+containerName);
				iDocumentWriter.write(" class=PortletTitleBar");
				iDocumentWriter.write(" READONLY");
				iDocumentWriter.write(" UNSELECTABLE=on");

				if (keys.size() > 1)
				{
					iDocumentWriter.write(" onMouseDown='touchCombo(event);'");
					iDocumentWriter.write(" style='cursor: hand;'");
				}

				// The truncated title is HTML-encoded because it is placed inside quoted value and
				// alt attributes.
				string value = com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.encodeAsHTMLValue(computeCommandLabel(container.getCommandTitle(activeCommandName)));
				
				iDocumentWriter.write(" value='");
				iDocumentWriter.write(value);
				iDocumentWriter.write("'");
				iDocumentWriter.write(" alt='");
				iDocumentWriter.write(value);
				iDocumentWriter.write("'");
				iDocumentWriter.write(">");
				
				iDocumentWriter.write("</td><td>");


				string preFocus = null;
				string postFocus = null;
				string click = null;

				preFocus = iRenderer.getIconURI(theme + "/PortletSelectorPreFocus.gif");
				postFocus = iRenderer.getIconURI(theme + "/PortletSelectorDropDown.gif");
				click = "touchCombo(event, '"+iDocumentWriter.getFormName()+"', '"+containerName+"');";
	
				iDocumentWriter.write("<img");
				iDocumentWriter.write(" border=0 hspace=0 vspace=0");
				iDocumentWriter.write(" UNSELECTABLE=on");
				iDocumentWriter.write(" src='");
				iDocumentWriter.write(preFocus);
				iDocumentWriter.write("'");
				if (click != null )
				{
					iDocumentWriter.write(" style='cursor:hand;'");
					iDocumentWriter.write(" onMouseDown=\"");
					iDocumentWriter.write(click);
					iDocumentWriter.write("\" ");
				}

				// Hovering swaps the image to the drop-down icon and moving away restores the
				// pre-focus icon.
				if (postFocus != null)
				{
					iDocumentWriter.write(" onMouseOver=\"this.src='"+postFocus+"';\"");
					iDocumentWriter.write(" onMouseOut=\"this.src='"+preFocus+"';\"");
				}

				iDocumentWriter.write(">");

				
				
				iDocumentWriter.write("</td></tr></table>");
				
					// initCombo comes from these included scripts and runs on load, after the
					// field and image exist in the page.
					iDocumentWriter.includeScript("PopupWindow.js");
					iDocumentWriter.includeScript("ComboBox.js");

					System.Text.StringBuilder combo = new System.Text.StringBuilder("initCombo(");
					combo.Append("'");
					combo.Append(iDocumentWriter.getFormName());
					combo.Append("', ");
					combo.Append("'");
					combo.Append(containerName);
					combo.Append("', ");
					combo.Append("false");
					combo.Append(", ");
					combo.Append("true");
					combo.Append(", ");
					combo.Append("[");
					// The array alternates command name and truncated label, for example ['A',
					// 'Alpha', 'B', 'Beta']. Each value is encoded as a JavaScript string because
					// it sits between single quotes.
					for (int i=0; i < keys.size(); i++) 
					{
						string key = (string) keys.elementAt(i);

						if (i > 0)
							combo.Append(", ");

						combo.Append("'");
						combo.Append(com.quavanex.catjsystem.CATUtilities.encodeToJsString(key));
						combo.Append("'");
						combo.Append(", ");
						combo.Append("'");
						combo.Append(com.quavanex.catjsystem.CATUtilities.encodeToJsString(computeCommandLabel(container.getCommandTitle(key))));
						combo.Append("'");
					}
					combo.Append("], ");
					// The selected index points at the active command's name and label pair in the
					// array.
					combo.Append(selected);
					combo.Append(", ");
					combo.Append("true");
					combo.Append(", ");
					combo.Append("'TBCombo'");
					combo.Append(");");

					iDocumentWriter.addBodyEventHandler("onLoad", combo.ToString());
			}

		/// <summary>
		/// Supplies the click script for each toolbar item, capturing the hidden input and form
		/// names when render creates it.
		/// </summary>
		private class ToolbarScriptRenderer : com.quavanex.catjdialog.catjdghtml.CATHTMLUtilities.ScriptRenderer
		{
			private String _inputName;
			private String _formName;

			public ToolbarScriptRenderer(String iInputName,
			                             String iFormName)
			{
				_inputName = iInputName;
				_formName = iFormName;
			}

        	/// <summary>
        	/// Example: item "Zoom" gives a script that posts "Toolbar/Zoom", and translateMessage
        	/// strips the first 8 characters to recover "Zoom".
        	/// </summary>
        	public virtual System.String getScript(System.String iMenuItem)
	        {
				return "return submitHidden('" + _inputName + "','Toolbar/" +
				        iMenuItem + "','" + _formName + "');";
	        }
		}
	}
}
