using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
	/**
	 * Le Widget abstrait permettant d'écrire en HTML.
	 * <P>
	 * C'est une classe permettant de définir des "blocs graphiques" que l'on peut réutiliser partout
	 * où on a besoin.
	 *
	 * @see com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer#getExtensionPath
	 * @see com.quavanex.catjdialog.catjdghtml.CATHTMLRenderer#getIconURL
	 * @see com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter
	 *
	 * @example
	 * <code>
	 * import com.quavanex.catjdialog.catjdghtml.*;
	 * import com.quavanex.PPRNBJdialog.component.*;
	 * import java.io.*;
	 *
	 * public class SampleGlobal
	 * {
	 *   public void test()
	 *   {
	 *     ParameterDialog LlParameterDialog = new ParameterDialog(LlAssistant, "Global_Statistics");
	 *
	 *     StaticNamesCounter LlCounter = new StaticNamesCounter(LlparameterDialog, "Global_Statistics");
	 *     ...
	 *   } // test
	 * } // SampleGlobal
	 *
	 * class ParameterDialog extends CATDialog
	 * {
	 *   ParameterDialog(CATDialog iParent, String iName)
	 *   {
	 *     super(iParent, iName);
	 *     CATHTMLRenderer LlRenderer = new CATHTMLRenderer(this);
	 *
	 *     GlobalStatistics LlBox = new GlobalStatistics(this, iName, LlRenderer);
	 *   } // LSampleGlobalView
	 * } // ParameterDialog
	 *
	 * public class GlobalStatistics extends HTMLWriter
	 * {
	 *   public GlobalStatistics(CATDialog iParent,
	 *     String iName, CATHTMLRenderer iRenderer)
	 *   {
	 *     super(iParent, iName, iRenderer);
	 *   } // GlobalStatistics
	 *
	 * public void writeHTML(PrintWriter iWriter)
	 * {
	 *   if (!getVisibility()) return;
	 *
	 *   iWriter.println("</FORM>");
	 *   iWriter.println("<FORM  method=POST>");
	 *   iWriter.println("< TABLE CELLPADDING=0 CELLSPACING=0 BORDER=0 >");
	 *   iWriter.println("  <TR>");
	 *   iWriter.println("    <TD align=LEFT ALIGN='CENTER'> Fonctions :</TD>");
	 *   iWriter.println("    <INPUT TYPE='image' align='LEFT' name ='image'");
	 *   iWriter.print("    src='"+getRenderer().getIconURL("Moty_Malges.gif"));
	 *   iWriter.println("' BORDER=0 NATURALSIZEFLAG=0 WIDTH=14 HSPACE=0>");
	 *   iWriter.println("  </TR>");
	 *   iWriter.println("</TABLE>");
	 *   iWriter.println("</FORM>");
	 *   iWriter.println("<FORM action='gocca=Dialog/ReloadPCF.pcf' method=POST>");
	 * } // writeHTML
	 * }  // GlobalStatistics
	 * </code>
	 * @short Widget pour écrire en HTML.
	 *
	*/
	public abstract class HTMLWriter : CATDialog
	{
		/** @private static vars **/
		private static int instanceCount=0;

		/**
		 * Cette méthode écrit le code HTML correspondant au Widget dans l'écrivain spécifié en paramètre.
		 * <P>
		 * <B>Pour voir des exemples pratiques,
		 * vous pouvez aller voir par exemple 
		 * l'implémentation des classes
		 * <Tt>com.quavanex.PPRNBJdialog.component.CATLabel</Tt>, 
		 * <Tt>com.quavanex.PPRNBJdialog.component.CATButton</Tt>, 
		 * etc</B> dans la source de l'AAA.
		 *
		 * @param iWriter Le Writer où il faut écrire le code HTML
		 * @see com.quavanex.catjdialog.catjdghtml.CATHTMLDocumentWriter#attachWidgetWriter
		**/
		public abstract void writeHTML(java.io.Writer iWriter);

		/**
		 * Constructeur du Widget HTMLWriter.
		 * @param iDialog Le dialogue père.
		 * @param iName le nom du Widget.
		 * @exception CATIllegalNullDialogException si le père est nul
		 * @exception CATIllegalEmptyStringException si le nom est null ou vide.
		**/
		public HTMLWriter(CATDialog iDialog,string iName)
			: base(iDialog,iName)
		{
		}


		/**
		 * Permet  d'obtenir l'extension de codage du HTMLWriter.
		 * @see com.quavanex.catjdialog.CATDialog#getExtensionClass
		**/
		public override string getExtensionClass(string iClass,string iExtension)
		{
			string LlClassName = null;

			// LastIndexOf returns -1 for an unqualified name, so the +1 makes Substring keep the
			// whole name, e.g. "Foo" with "html" gives "Foo_html".
			LlClassName = iClass.Substring(iClass.LastIndexOf('.')+1) +"_" + iExtension;
			// The renderer is always looked up in this package's extension subpackage, whatever
			// package the widget class itself belongs to.
			return	"com.quavanex.PPRNBJdialog.component."+iExtension + "." + LlClassName;
		}


		/** @private **/
		public virtual void translateMessage(CATNotificationList iNotifications,HTMLWriter iDialog, string iMessage,string iMessageEx)
		{
		}
	}
}
