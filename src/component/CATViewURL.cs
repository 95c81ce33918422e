using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
	/**
	 * Le Widget utilisé pour visualiser une URL.
	 * <P>
	 * Si l'URL est celle d'un fichier HTML,
	 * elle est chargée en interne et affichée dans le HTMLRenderer
	 * <P>
	 * Utilisation :<BR>
	 * <code>
	 * CATViewURL LlUrl;
	 * LlUrl.setURL("path");
	 * </code>
	 * @see CATSubmitURL
	 * @short Widget destiné à afficher une URL
	**/
	public class CATViewURL : CATDialog
	{
		/** @private **/
		public string _url;

		/**
		 * Construit un Widget CATViewURL non valide.
		**/
		public CATViewURL()
		{ _url = null; }

		/**
		 * Construit un Widget CATViewURL.
		 * @param iParent le CATDialog père du Widget, impérativement non nul.
		 * @param iName le nom de ce Widget.
		 * @see com.quavanex.catjdialog.CATDialog#CATDialog(CATDialog, String)
		 * @exception CATIllegalNullDialogException si le père est nul.
		 * @exception CATIllegalEmptyStringException si le nom est null ou vide.
		**/
		public CATViewURL(CATDialog iParent, string iName)
			: base(iParent, iName)
		{
			_url = null;
		}

		/**
		 * Permet de changer le nom de l'URL.
		 * @param url Le nouveau nom de l'URL.
		 * @see #getURL
		**/
		public virtual void setURL(string url)
		{
			// Only the stored URL changes here; the refresh-state notification afterwards asks the
			// renderer to redraw with the new value.
			_url=url;
			// on demande de mettre a jour l'affichage
			sendNotification(CATPrivate._refreshState);
		}

		/**
		 * Retourne le nom de l'URL.
		 * @see #setURL
		**/
		public virtual string getURL()
		{
			return _url;
		}

		/** @private */
		public override string getExtensionClass(
			string iClass, string iExtension)
		{
			// Maps a class name and extension to the renderer class in this package, e.g.
			// "a.b.CATViewURL" with "html" gives
			// "com.quavanex.PPRNBJdialog.component.html.CATViewURL_html".
			return	"com.quavanex.PPRNBJdialog.component."+iExtension+"."+
				iClass.Substring(iClass.LastIndexOf('.')+1)+"_"+iExtension;
		}
	}
}
