using System;
using System.Collections;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.PPRNBJdialog.dialog
{
	/// <summary>
	/// Holds the settings and parameters used to embed a client applet. Parameters are kept in
	/// _params; the names listed in _URLParams are the ones passed on the applet call.
	/// </summary>
	public class LCAJDialogApplet : CATDialog, CATIMenuProvider, CATIMenuFirer
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="iDialog">Dialog conteneur.</param>
		/// <param name="iName">Nom du dialog.</param>
        public LCAJDialogApplet(CATDialog iDialog, string iName)
			: base(iDialog, iName)
		{
            _splashImage = "file/resources/graphic/enovia_80.gif";
            _useSession = false;
            _mayScript = false;

            _NLSElements = new java.util.Vector();
			_params = new java.util.Hashtable();
			_URLParams = new java.util.Vector();
		}

		/// <summary>
		/// Positionnement des parametres qui doivent etre differents suivant les environnements d'execution
		/// </summary>
		/// <param name="iParams">String contenant la liste des parametres URL</param>
		public virtual void setURLParams(System.String iParams)
		{
			// Names may be separated by semicolons, commas or spaces; empty pieces are dropped. A
			// null argument throws.
			System.String[] parms = iParams.Split(new char[] { ';', ',', ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; parms != null && i < parms.Length; i ++) {
				System.String parm = parms[i];
				declareURLParam(parm);
			}
		}
		
		/// <summary>
		/// Every name is followed by ", ", so the list ends with a trailing separator; with no
		/// names it is the empty string.
		/// </summary>
		public virtual System.String getURLParams()
		{
            System.String urlparams = "";
            for (int i = 0; i < _URLParams.size(); i++)
            {
                urlparams = urlparams + _URLParams.elementAt(i) + ", ";
            }
			return urlparams;
		}
		
		/// <summary>
		/// Method addURLParams
		/// </summary>
		/// <param name="iParams">Hashtable contenant la liste des parametres</param>
		public virtual void  addURLParams(java.util.Hashtable iParams)
		{
			addParams(iParams);
			declareURLParams(iParams);
		}
		
		/// <summary>
		/// Methode permettant de passer en parametre un Hashtable de parametres
		/// </summary>
		/// <param name="iParams">Hashtable contenant la liste des parametres</param>
		public virtual void declareURLParams(java.util.Hashtable iParams)
		{
            java.util.Enumeration enumeration = iParams.keys();
			System.Object nextKey;
            while (enumeration.hasMoreElements())
            {
                nextKey = enumeration.nextElement();
                // Null keys are skipped; each key is recorded through its string form.
                if (nextKey != null)
                    declareURLParam(nextKey.ToString());
            }
		}

 		/// <summary>
		/// Method declareURLParam
		/// </summary>
		/// <param name="iParam">name of the parameter</param>
        public virtual void declareURLParam(System.String iParam)
		{
            // Duplicates are ignored, so the first declaration keeps its place in the order.
            if (!_URLParams.contains(iParam))
                _URLParams.add(iParam);
		}

		/// <summary>
		/// Method addParams
		/// </summary>
		/// <param name="iParams">Hashtable contenant la liste des parametres</param>
		public virtual void  addParams(java.util.Hashtable iParams)
		{
            java.util.Enumeration enumeration = iParams.keys();
			System.Object nextKey;
            while (enumeration.hasMoreElements())
            {
                nextKey = enumeration.nextElement();
                // Existing keys are overwritten by the incoming values.
                _params.put(nextKey, iParams.get(nextKey));
            }
        }

		/// <summary>
		/// Method addParam
		/// </summary>
		/// <param name="name">name of the parameter</param>
		/// <param name="value">value of the parameter</param>
        public virtual void addParam(System.String name, System.String value)
		{
			_params.put(name, value);
		}
		
		/// <summary>
		/// Methode qui retourne le table des parametres
		/// </summary>
        public virtual java.util.Hashtable getParams()
		{
			return _params;
		}

		/// <summary>
		/// Archives non signees
		/// </summary>
        public virtual System.String getArchives()
		{
            return _archives;
		}

		public virtual void setArchives(System.String iArchives)
		{
			_archives = iArchives;
		}

	 	/// <summary>
		/// Applet associee
		/// </summary>
        public virtual System.String getAppletClass()
		{
			return _appletClass;
		}
		
        public virtual void setAppletClass(System.String iAppletClass)
		{
			_appletClass = iAppletClass;
		}

		public virtual System.String getCodeBase()
		{
			return _codebase;
		}
		public virtual void setCodeBase(System.String iCodeBase)
		{
			_codebase = iCodeBase;
		}

		public virtual System.String getMinJRELevel()
		{
			return _minJRELevel;
		}
		public virtual void setMinJRELevel(System.String iMinJRELevel)
		{
			_minJRELevel = iMinJRELevel;
		}

		/// <summary>
		/// Image de demarrage du chargement de l'applet
		/// </summary>
        public virtual System.String getSplashImage()
		{
			return _splashImage;
		}
        public virtual void setSplashImage(System.String iSplashImage)
		{
			_splashImage = iSplashImage;
		}
		
		/// <summary>
		/// Fichier des traductions/messages (NLS)
		/// </summary>
        public virtual System.String getNLSFile()
		{
			return _NLSFile;
		}		
        public virtual void setNLSFile(System.String iNLSFile)
		{
			_NLSFile = iNLSFile;
		}		

  		public virtual System.String getWidth()
		{
			return _width;
		}		
        public virtual void setWidth(System.String iWidth)
		{
			_width = iWidth;
		}		

  		public virtual System.String getHeight()
		{
			return _height;
		}		
        public virtual void setHeight(System.String iHeight)
		{
			_height = iHeight;
		}		


		public virtual bool getUseSession()
		{
			return _useSession;
		}
        public virtual void setUseSession(bool iUseSession)
		{
			_useSession = iUseSession;
		}
		
		/// <summary>
		/// Table de keys returns NLS Elements
		/// </summary>
        public virtual java.util.Vector getNLSElements()
		{
			return _NLSElements;
		}

        public virtual System.String getMultiOSArchives()
		{
			return _multiOSArchives;
		}
		
        public virtual void setMultiOSArchives(System.String iMultiOSArchives)
		{
			_multiOSArchives = iMultiOSArchives;
		}
		
        public virtual System.String getWebCmdsHandler()
		{
            return _webCmdsHandler; 
        }
		
		public virtual bool getMayScript()
		{
			return _mayScript;
		}
		
		public virtual void SetMayScript(bool iMayScript)
		{
			_mayScript = iMayScript;
		}

		/// <summary>
		/// Analyse d'un node XML
		/// </summary>
		public override void initFromXML(CATXMLNode iNode)
		{
			// The base reads its own attributes first; then each Item child becomes a parameter,
			// or the list of NLS keys.
			base.initFromXML(iNode);
			// The view names the class of the web commands handler, which needs a public
			// constructor with no arguments.
			_webCmdsHandler = iNode.getAttr("WebCmdsHandler", null);
			if (_webCmdsHandler != null)
				_handlerObj = (IWebCommandsHandler)java.lang.Class.forName(_webCmdsHandler).getConstructor(new java.lang.Class[0]).newInstance(new object[0]);
            java.util.Enumeration enumeration = ((CATXmlDefaultNode)iNode).getChildren();
            while (enumeration.hasMoreElements())
			{
				CATXMLNode child = (CATXMLNode) enumeration.nextElement();
				// Tag and name are compared without regard to case.
				if ((((CATXmlDefaultNode) child).getTag()).ToUpper().Equals("Item".ToUpper()))
				{
					// Recuperer le Name du parametre
					System.String itemName = child.getAttr("Name", null);
					// A missing Value becomes the empty string, but an Item with no Name is
					// skipped.
					System.String itemValue = child.getAttr("Value", "");

                    if (itemName != null)
                    {
                        // An NLSEntries item adds no parameter; the Name of each of its children
                        // is added to _NLSElements.
                        if (itemName.ToUpper().Equals("NLSEntries".ToUpper()))
                        {
                            java.util.Enumeration enumeration2 = ((CATXmlDefaultNode)child).getChildren();
                            while (enumeration2.hasMoreElements())
                            {
                                CATXMLNode subChild = (CATXMLNode)enumeration2.nextElement();
                                System.String itemValue2 = subChild.getAttr("Name", null);
                                if (itemValue2 != null)
                                    _NLSElements.addElement(itemValue2);
                            }
                        }
                        else
                        {
                            // une URL est exprimee de maniere generique et doir etre transformee par le serveur pour l'affichage sur le client
                            if (child.getAttr("isURL", "false").ToUpper().Equals("true".ToUpper()))
                            {
                                // si l'URL est donc relative donner une URL absolut
                                if (itemValue.StartsWith("/"))
                                {
                                    // One leading slash is removed because the servlet URI is
                                    // prefixed just below. For example /x/y.jar becomes the
                                    // servlet URI followed by x/y.jar.
                                    itemValue = itemValue.Substring(1);
                                }
	
								itemValue = CATServletManager.getURI(getSession(), "")	+ itemValue;
								// on rercorde le parametre comme tel il sera passe a l'applet en mode URL et en mode servlet
								declareURLParam(itemName);
							}
							// Later Items with the same name replace earlier values.
							addParam(itemName, itemValue);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Redefinition d'une methode de type Factory pour que la classe appellee se comporte differement
		/// suivant le type d'execution de l'application serveur
		/// </summary>
		/// <param name="iClass">Nom de la class appelee</param>
		/// <param name="iExtension">Type du comportement recherché de suite au nom de classe</param>
		/// <returns>
		/// nom de la classe a executer
		/// </returns>
        public override string getExtensionClass(string iClass, string iExtension)
		{
            // Inserts the extension as a sub-package before the simple class name, e.g. a.b.C with
            // html gives a.b.html.C_html. With no dot in the name, the result is html.C_html.
            string extensionClass = iClass.Substring(0, iClass.LastIndexOf(".") + 1)
							+ iExtension + "."
														  + iClass.Substring(iClass.LastIndexOf(".") + 1) + "_" + iExtension;
            return extensionClass;
        }

		//////////////////////////////////////////////////////////////////////////
		// MENU
		//////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Method hasMenu
		/// </summary>
        public virtual bool hasMenu()
		{
			// This dialog never provides a menu.
			return false;
		}

		/// <summary>
		/// Method getMenu
		/// </summary>
        public virtual CATMenuModel getMenu(System.Object iContext)
		{
			return null;
		}

		/// <summary>
		/// Method getMenuNotification
		/// </summary>
        public virtual CATMenuNotification getMenuNotification()
		{
			return menuNofication;
		}

		/// <summary>
		/// Method _internalFireCommand
		/// </summary>
        public virtual void _internalFireCommand(System.Object iContext, System.String iCommand)
		{
			// Commands are dropped while no handler is set; initFromXML sets _handlerObj from the
			// view's WebCmdsHandler attribute.
			if (_handlerObj != null)
				_handlerObj.handle(this, iContext, iCommand);
		}

		public static CATMenuNotification menuNofication = new CATMenuNotification();

		// Nom des archives comme telles non signees
        private System.String _archives;
		// nom de la classe de l'applet
        private System.String _appletClass;
        private System.String _codebase;
        private System.String _splashImage;
        private System.String _NLSFile;
        private System.String _width;
        private System.String _height;
		private bool _useSession;
        private System.String _multiOSArchives;
        private System.String _webCmdsHandler;
		private IWebCommandsHandler _handlerObj = null;
		private bool _mayScript;
		private System.String _minJRELevel;

		// Liste des key dont il faudra aller chercher la valeur
		// dans le fichier de ressources pour passer les parametres sous
		// forme "key|value|key|value|..."
		private java.util.Vector _NLSElements;

		// La hashTable des parametres de l'applet
		private java.util.Hashtable _params;
		// liste des parametres qu'il faut passant a l'appel de l'applet
		private java.util.Vector _URLParams;


	}
}
