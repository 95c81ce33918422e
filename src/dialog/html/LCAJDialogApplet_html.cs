/*
 * Renders an applet widget as HTML. It first fills the applet's parameter table (session id, base
 * URL, path, frame URL, form name, menu name, splash image, translated strings, URL params) and
 * builds the archive list, placing jar URLs for one operating system in front. That OS comes from
 * the server's os.name, or from the browser user agent when useClientOS is "true". The page gets a
 * layout table with two spacer images that a generated setMinimumAppletSize(w, h) function can
 * stretch, plus a script that writes an OBJECT tag for IE-compatible browsers and an EMBED tag.
 * With two system properties set, the parameters and cookies are also saved to a properties file.
 */
using System;
using System.Text;
using java.io;
using java.util;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.theme;

namespace com.quavanex.PPRNBJdialog.dialog.html
{

public class LCAJDialogApplet_html : CATHTMLWidgetRenderer,CATIWidgetMenuSupport {
	// Name of the parameter sent to the applet.
	public const String PARAM_JSESSIONID = "JSESSIONID";
	public const String PARAM_IMAGE = "image";
	public const String PARAM_ESCAPE_DOUBLE_QUOTE = "escapeDoubleQuote";
	public const String PARAM_MAYSCRIPT = "MAYSCRIPT";	
	public const String PARAM_FRAME_HTML = "FrameHTML";
	public const String PARAM_FORM_NAME = "FORM_NAME";
	public const String PARAM_HTML_NAME = "HTML_NAME";
	public const String PARAM_JDIALOG_PATH = "JDIALOG_PATH";
	public const String PARAM_BASE_URL = "BASEURL";
	public const String PARAM_URL_PARAMS = "URL_PARAMS";	
	
	// Name of the argument recognized only by the LCAJDialogApplet_html renderer		
	public const String ARG_USE_CLIENT_OS = "useClientOS";
	public const String ARG_USE_EXTERNAL_SCRIPT = "useExternalScript";	
		
	/// <summary>
	/// OS codes assigned in the constructor; getClientOS returns one of them and
	/// getClientOSDirectory maps it to a directory name.
	/// </summary>
	private readonly int OS_UNKNOWN;
	private readonly int OS_WINDOWS;
	private readonly int OS_SOLARIS;
	private readonly int OS_AIX;
	private readonly int OS_HPUX;
	private readonly int OS_IRIX;

    public LCAJDialogApplet_html() {
        OS_UNKNOWN = 0;
        OS_WINDOWS = 1;
        OS_SOLARIS = 2;
        OS_AIX = 3;
        OS_HPUX = 4;
        OS_IRIX = 5;
    }

    public override void render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition) {
        LCAJDialogApplet      lApplet = (LCAJDialogApplet) iDialog;
                  
		// A hidden applet produces no markup at all, not even the layout table or script.
		if (!lApplet.getVisibility()) 
			return;
			
		// get the applet class
		String lClassName = lApplet.getAppletClass();
			
		// get the code base
		String lCodeBase = lApplet.getCodeBase();
		if (lCodeBase != null) {
		 	// A relative code base becomes absolute by prefixing the session base URI; a null code
		 	// base stays null and is concatenated as an empty value in the tags.
		 	lCodeBase = CATServletManager.getURI(iDialog.getSession(), "") + lCodeBase;
		}				

		// get archive into a string
		String lArchive      = lApplet.getArchives();
		String lMultiOSArchive = lApplet.getMultiOSArchives();

		// The multi-OS jar directory follows the server OS unless the applet's useClientOS
		// parameter equals "true" in any letter case.
		bool lUseServerOS = true;
		
		// retrieve the argument useClientOS in order to retrieve the client OS type
		if (String.Equals("true", (String)lApplet.getParams().get(ARG_USE_CLIENT_OS), StringComparison.OrdinalIgnoreCase)) 
		{
			lUseServerOS = false;
		}
		
		// Multi-OS jars come first, each ending with a comma, e.g. "a.jar,b.jar" on a Windows
		// server gives
		// "<base>file/multios/intel_a/jar/a.jar,<base>file/multios/intel_a/jar/b.jar," followed by
		// the plain archive list.
		lArchive = getMultiOSArchivesFullPath(lMultiOSArchive, iDialog,iRenderer,lUseServerOS)+lArchive;
		                                    
		// Add the JSESSION ID
		if (lApplet.getUseSession()) {
			// The default value is built from the session id and is replaced by the first cookie
			// in the session's "CATCookies" property whose name matches JSESSIONID, ignoring case.
			String lJSESSIONID = "0000"+lApplet.getSession().getID()+":-1";
			CATCookie[] lCookies = (CATCookie[])lApplet.getSession().getProperty("CATCookies");
			if (lCookies != null)
				for(int i=0; i<lCookies.Length; i++)
					if (String.Equals(lCookies[i].getName(), PARAM_JSESSIONID, StringComparison.OrdinalIgnoreCase)) {
						lJSESSIONID = lCookies[i].getValue();
						break;
					}
			lApplet.addParam(PARAM_JSESSIONID, lJSESSIONID);
		}		
		
		// Always add the BasePath 
		lApplet.addParam(PARAM_BASE_URL, CATServletManager.getURI(iDialog.getSession(),""));
		lApplet.declareURLParam(PARAM_BASE_URL);
		
		// Always add PARAM_JDIALOG_PATH 
		lApplet.addParam(PARAM_JDIALOG_PATH, lApplet.getPath());
		
		// Add the parameter FrameHTML
		CATHTMLFrame lFrame = iRenderer.getFrame ();
		String lFrameHTML = lFrame.getFullURL ();
		// The frame URL and the form name are passed only when present.
		if (lFrameHTML != null)
			lApplet.addParam(PARAM_FRAME_HTML, lFrameHTML);

		// Add the parameter PARAM_FORM_NAME 
		String lFormName = iWriter.getFormName();
		if (lFormName != null)
			lApplet.addParam(PARAM_FORM_NAME, lFormName);
		
		// If the applet has menu support :
		//  -> add the PARAM_HTML_NAME parameter
		//  -> include the Menu.js Javascript file
		if (lApplet.getWebCmdsHandler() != null)
		{
			// Menu.js and the HTML name are added only when the applet has a web commands handler.
			iWriter.includeScript("Menu.js");
			String lName = CATHTMLSessionManager.getHTMLName(lApplet);
			lApplet.addParam(PARAM_HTML_NAME, lName);
		}	
		
		// If the a splash image is specified, add the 
		// full path URL as a parameter to the applet		
		if (lApplet.getSplashImage() != null) {
			String lSplashImage = CATServletManager.getURI(iDialog.getSession(),"")+
			                      lApplet.getSplashImage();
		    lApplet.addParam(PARAM_IMAGE, lSplashImage);
		}      

		// Add Applet parameters
		Hashtable lParams = lApplet.getParams();

		// Process the NLS file
		if (lApplet.getNLSFile() != null) {
			CATMessageCatalog lCatalog = lApplet.getSession().getMessageCatalog();
			Vector lNLSElements = lApplet.getNLSElements();
			// Each NLS key is looked up in the applet's NLS file through the session catalog. A
			// key with no value adds nothing. Found values always get single quotes escaped,
			// because the values end up inside the single-quoted JavaScript strings below; double
			// quotes are escaped only when escapeDoubleQuote is "true".
			for(int i=0; i<lNLSElements.size(); i++) {
				String lKey = (String)lNLSElements.elementAt(i);
				String lValue = lCatalog.get(lApplet.getNLSFile(),lKey);
				if (lValue != null) {
					lValue = escapeSingleQuote(lValue);
					if (String.Equals("true", (String)lParams.get(PARAM_ESCAPE_DOUBLE_QUOTE), StringComparison.OrdinalIgnoreCase))
						lValue = escapeDoubleQuote(lValue);
					lParams.put(lKey, lValue);
				}
			}
		}
		
		String lURLParams = lApplet.getURLParams();
		lParams.put(PARAM_URL_PARAMS, lURLParams);
		
	    // Test not null to prevent wrong parse in extracting code base			 	    
		String lWidth = lApplet.getWidth();
		// Width and height fall back to "100%" and are written into both the OBJECT and the EMBED
		// markup.
		if (lWidth == null)
			lWidth = "100%";	

		String lHeight = lApplet.getHeight();
		if (lHeight == null)	
			lHeight = "100%";
		   
		// Both spacers start at zero size; setMinimumAppletSize(w, h) later sets the "wide" image
		// width and the "high" image height in pixels, which keeps the table cells from shrinking
		// below that.
		int maxWidth = 0;
		int maxHeight = 0;
		String blankIcon = iRenderer.getIconURI("blank.gif");
		
		String wideName = iRenderer.getName(lApplet) + "wide";
		String highName = iRenderer.getName(lApplet) + "high";

		StringBuilder buff = new StringBuilder();
		buff.Append(  "<script type=\"text/javascript\">\n" );
		buff.Append(  "function setMinimumAppletSize(w, h){\n" );
		buff.Append(  "var wideimg = document.getElementById('" + wideName + "');\n" );
		buff.Append(  "var highimg = document.getElementById('" + highName + "');\n" );
		buff.Append(  "if(wideimg) wideimg.style.width = w + 'px';\n" );
		buff.Append(  "if(highimg) highimg.style.height = h + 'px';\n" );
		buff.Append(  "}\n" );
		buff.Append(  "</script>\n" );
		iWriter.writeScript("setMinimumAppletSize", buff.ToString());		
		
		// Layout: the first row spans both columns and holds the width spacer; the second row
		// holds the height spacer cell and then the full-width cell that receives the applet.
		iWriter.writeln("<table style='width:100%; height:100%'><tbody>");
		iWriter.writeln("<tr style='margin:0px; padding:0px; '> <td colspan='2' style='margin:0px; padding:0px;' >");
		iWriter.writeln("<img id='" + wideName + "' " +
						 "src='" + blankIcon + "' " +
						 "style='width:"+maxWidth+"px; height:0px; border:0px' /></td></tr>");
		
		iWriter.writeln("<tr style='margin:0px; padding:0px; height:100%' >");
		iWriter.writeln("<td style='margin:0px; padding:0px; '>");
		iWriter.writeln("<img id='" + highName + "' " +
						 "src='" + blankIcon + "' " +
						 "style='width:0px; height:"+maxHeight+"px; border:0px' /></td>");
		iWriter.writeln("<td style='width:100%; margin:0px; padding:0px;' >");    
		
		iWriter.writeln("<SCRIPT>");
		
		// js becomes a single JavaScript string expression made of quoted HTML fragments joined
		// with +, later passed to document.write or writehtml.
		StringBuilder js = new StringBuilder();

		// -- Internet Explorer Plugin
		String lIEip = "http://java.sun.com/products/plugin/autodl/jinstall-1_4_1-windows-i586.cab#Version=1,4,1,0";
		
		StringBuilder objectCode   = new StringBuilder();
		
		// Without a "CATJDialogProxy.URL" session property the OBJECT tag gets a height attribute;
		// with it the height is left off the tag but is still sent as a PARAM.
		if(iDialog.getSession().getProperty("CATJDialogProxy.URL") == null)
		{
			objectCode.Append(  "'<OBJECT classid=\"clsid:8AD9C840-044E-11D1-B3E9-00805F499D93\"' + \n");
			objectCode.Append(  "'        width=\"" + lWidth + "\"' + \n");
			objectCode.Append(  "'        height=\"" + lHeight + "\"' + \n");
			objectCode.Append(  "'        align=\"TOP\"' + \n");
			objectCode.Append(  "'        codebase=\"" + lIEip + "\">' + \n");
		}
		else
		{
			objectCode.Append(  "'<OBJECT classid=\"clsid:8AD9C840-044E-11D1-B3E9-00805F499D93\"' + \n");
			objectCode.Append(  "'        width=\"" + lWidth + "\"' + \n");
			objectCode.Append(  "'        align=\"TOP\"' + \n");
			objectCode.Append(  "'        codebase=\"" + lIEip + "\">' + \n");		
		}
		
		objectCode.Append(  "'        <PARAM name=\"codebase\" value=\"" + lCodeBase + "\"/>' + \n" );			
		
		objectCode.Append(  "'        <PARAM name=\"archive\" value=\"" + lArchive + "\"/>' + \n" );
		objectCode.Append(  "'        <PARAM name=\"code\" value=\"" + lClassName + "\"/>' + \n" );
		objectCode.Append(  "'        <PARAM name=\"width\" value=\"" + lWidth + "\"/>' + \n" );
		objectCode.Append(  "'        <PARAM name=\"height\" value=\"" + lHeight + "\"/>' + \n" );
		objectCode.Append(  "'        <PARAM NAME=\"" + PARAM_MAYSCRIPT + "\" VALUE=\"true\"/>' + \n" );

		//  -> Tomcat copy each parameter lowercase to servlet.cookie, weblogic doesn't
		if (lApplet.getUseSession()) {
  			// document.cookie is read in the browser when the script runs, not on the server.
  			objectCode.Append(  "'        <PARAM name=\"Cookie\" value=\"' + document.cookie + '\"/>' + \n" );
  		}
		
		Enumeration lParamsKeys = lParams.keys();
		while (lParamsKeys!=null && lParamsKeys.hasMoreElements()) {
			String lParamKey = (String)lParamsKeys.nextElement();
			// Values are HTML-encoded and keys are written as they are; a null value concatenates
			// as empty.
			String lParamValue = encodeParamValue((String)lParams.get(lParamKey));
			objectCode.Append(  "'        <PARAM name=\"" + lParamKey + "\" value=\"" + lParamValue + "\"/>' +\n" );
		}
		// Every PARAM line ends with "+", so this empty literal completes the expression; without
		// it the script ends on a dangling operator.
		objectCode.Append(  "''"); // Don't remove :-)
		
		String lNetscapeip = "http://java.sun.com/j2se/1.5.0/download.html";
		String lNetscapeMIME = "application/x-java-applet;version=1.4.1";
		
		StringBuilder embedCode = new StringBuilder();
		embedCode.Append(  "'<COMMENT>' + \n" );
		embedCode.Append(  "'<EMBED type=\"" + lNetscapeMIME + "\"' + \n" );
		embedCode.Append(  "'       code=\"" + lClassName + "\"' + \n" );
		embedCode.Append(  "'       codebase=\"" + lCodeBase + "\"' + \n" );
		embedCode.Append(  "'       archive=\"" + lArchive + "\"' + \n" );
		embedCode.Append(  "'       width=\"" + lWidth + "\"' + \n" );
		embedCode.Append(  "'       height=\"" + lHeight + "\"' + \n" );
		embedCode.Append(  "'       pluginspage=\"" + lNetscapeip + "\"' + \n" );
		embedCode.Append(  "'       " + PARAM_MAYSCRIPT + "=\"true\"' + \n" );
		//  -> Tomcat copy each parameter lowercase to servlet.cookie, weblogic doesn't
		if (lApplet.getUseSession()) 
			embedCode.Append(  "'       Cookie=\"' + document.cookie + '\"' + \n" );
		lParamsKeys = lParams.keys();		
		while (lParamsKeys!=null  && lParamsKeys.hasMoreElements()) {
			String lParamKey = (String)lParamsKeys.nextElement(); 
			String lParamValue = encodeParamValue((String)lParams.get(lParamKey));
			embedCode.Append(  "'       " + lParamKey + "=\"" + lParamValue + "\"' + \n" );
		}

		embedCode.Append(  "'>' + \n" );
		embedCode.Append(  "'<NOEMBED>' + \n" );
		embedCode.Append(  "'</NOEMBED>' + \n" );
		embedCode.Append(  "'</EMBED>' + \n" );
		embedCode.Append(  "'</COMMENT>' \n" );
		// The written expression is (isIECompat ? objectStart : '') + embed + (isIECompat ?
		// '</OBJECT>' : ''), so when the flag is true the EMBED fragment sits inside the OBJECT
		// tag.
		js.Append(  "(isIECompat ? (\n" + objectCode + ") : '' ) + \n" );
		js.Append(  embedCode.ToString() );
		js.Append(  "+ (isIECompat ? '</OBJECT>' : '') \n" );
		
		// An ARG_USE_EXTERNAL_SCRIPT parameter equal to "true" sends the markup through writehtml
		// instead of document.write.
		if (String.Equals("true", (String)lParams.get(ARG_USE_EXTERNAL_SCRIPT), StringComparison.OrdinalIgnoreCase))
			iWriter.writeln("writehtml(" + js.ToString() + ");");
		else
			iWriter.writeln("document.write(" + js.ToString() + ");");
		iWriter.writeln("</SCRIPT>");
		iWriter.writeln("</td></tr></tbody></table>");
		
		// Write the template file for debugging Applet
		if (java.lang.System.getProperty("LCAJDialogAppletDIR")!=null &&
		   String.Equals(java.lang.System.getProperty("DebugLCAJDialogApplet", "false"), "true", StringComparison.OrdinalIgnoreCase)) 
		{
      	    // The debug file needs LCAJDialogAppletDIR set and DebugLCAJDialogApplet equal to
      	    // "true"; its last line lists every session cookie as "name=value; ".
      	    String lCookie = "Cookie=";
      	    if (lApplet.getUseSession()) {
                CATCookie[] lCookies = (CATCookie[])lApplet.getSession().getProperty("CATCookies");
                if (lCookies != null) 
                       for(int i=0; i<lCookies.Length; i++)
                              lCookie +=lCookies[i].getName()+"="+lCookies[i].getValue()+"; ";
  		    }
  		    
            	
			String lDirName = java.lang.System.getProperty("LCAJDialogAppletDIR");
			// Adds a separator when missing, e.g. directory "/tmp/applets" and applet name
			// "Viewer" give "/tmp/applets/Viewer.properties".
			if (!lDirName.EndsWith("/") && !lDirName.EndsWith("\\"))
			 	lDirName += "/";
			lDirName += lApplet.getName() + ".properties";

			try {
		        PrintWriter lWriter = new PrintWriter(new FileOutputStream(lDirName));
		        
				// Raw values are written here, not HTML-encoded, one "key=value" per line.
				lParamsKeys = lParams.keys();
				while (lParamsKeys!=null  && lParamsKeys.hasMoreElements()) {
					String lParamKey = (String)lParamsKeys.nextElement(); 
					String lParamValue = (String)lParams.get(lParamKey);
		        	lWriter.println(lParamKey + "=" + lParamValue) ;
				}
                          	
		        lWriter.println(lCookie);
		        lWriter.close();
		    } catch (FileNotFoundException e) {
		        java.lang.System.err.println("Property File not found: " + lDirName);				
		        e.printStackTrace(java.lang.System.err);
		    }
		}    
    }

	/// <summary>
	/// Null passes through so that the PARAM concatenation writes an empty value.
	/// </summary>
	private String encodeParamValue(String input) {
		if (input == null) return null;
		return CATHTMLUtilities.encodeAsHTML(input, false);
	}

	/// <summary>
	/// Turns each ' into \' so the text can sit inside the single-quoted JavaScript literals; null
	/// gives "".
	/// </summary>
	private String escapeSingleQuote(String input) {	
		if (input == null) return "";
		StringBuilder output = new StringBuilder();

		for(int i = 0; i < input.Length ; i++){
                      if(input[i] == '\'')    
                            output.Append( "\\'");
                      else
                            output.Append( input[i]);
                }
                return output.ToString();
	}	
	/// <summary>
	/// Turns each " into \"; null gives "".
	/// </summary>
	private String escapeDoubleQuote(String input) {	
		if (input == null) return "";
		StringBuilder output = new StringBuilder();

		for(int i = 0; i < input.Length ; i++){
                      if(input[i] == '\"')    
                            output.Append( "\\\"");
                      else
                            output.Append( input[i]);
                }
                return output.ToString();
	}	

	/// <summary>
	/// Checks lowercase substrings in a fixed order and the first match wins, e.g. an agent
	/// containing both "windows" and "sun" maps to Windows. The short "hp" test matches any agent
	/// that contains those two letters. An agent with no match is logged to standard error and
	/// yields OS_UNKNOWN.
	/// </summary>
	private int getClientOS(String userAgent) {
		int clientOS = 0;
		
		String userAgentLC = userAgent.ToLower();
		
		if (userAgentLC.IndexOf("windows") != -1) 
			clientOS = OS_WINDOWS;
		else if (userAgentLC.IndexOf("sun") != -1) 
			clientOS = OS_SOLARIS;
		else if (userAgentLC.IndexOf("aix") != -1) 
			clientOS = OS_AIX;
		else if (userAgentLC.IndexOf("hp") != -1) 
			clientOS = OS_HPUX;
		else if (userAgentLC.IndexOf("irix") != -1) 
			clientOS = OS_IRIX;
		else {
			clientOS = OS_UNKNOWN;
			Console.Error.WriteLine("LCAJDialogApplet_html - Unknown client OS : " + userAgent);
		}	
		
		return clientOS;	
	}	

	/// <summary>
	/// An unknown code returns "", which makes the jar path "file/multios//jar/".
	/// </summary>
	private String getClientOSDirectory(int OS) {
		if (OS == OS_WINDOWS)
			return "intel_a";
		else if (OS == OS_SOLARIS)
			return "solaris_a";
		else if (OS == OS_AIX)
			return "aix_a";
		else if (OS == OS_HPUX)
			return "hpux_b";
		else if (OS == OS_IRIX)
			return "irix_a";
		else
			return "";
	}

	/// <summary>
	/// Matches the upper-cased os.name against known names; a missing or unmatched name returns "".
	/// </summary>
	private String getServerOSDirectory () {
		String strOS = java.lang.System.getProperty ("os.name");
		String strOSDir = "";

		if (strOS == null)
			strOS = "";
		else
			strOS = strOS.ToUpper ();

		if (strOS.IndexOf ("SOLARIS") != -1 || strOS.IndexOf ("SUNOS") != -1)
			strOSDir = "solaris_a";
		else if (strOS.IndexOf ("AIX") != -1)
			strOSDir = "aix_a";
		else if (strOS.IndexOf ("HP-UX") != -1)
			strOSDir = "hpux_b";
		else if (strOS.IndexOf ("IRIX") != -1)
			strOSDir = "irix_a";
		else if (strOS.IndexOf ("WINDOWS") != -1)
			strOSDir = "intel_a";
		
		return strOSDir;
	}	

	/// <summary>
	/// A null list returns "", leaving the archive list unchanged; otherwise each comma-separated
	/// token gets the OS path and a trailing comma, so the plain archives can follow directly.
	/// </summary>
	private String getMultiOSArchivesFullPath(String iMultiOSArchives, CATDialog iDialog, CATHTMLRenderer iRenderer, bool useServerOS) {
			
		if (iMultiOSArchives == null) return "";
		
		String lPathOS ;
		if (useServerOS) {
			lPathOS = CATServletManager.getURI(iDialog.getSession(),"")+"file/multios/" + getServerOSDirectory() + "/jar/";
		} else {
			int lClientOS = getClientOS (iRenderer.getBrowser().getUserAgent());
			
			lPathOS = CATServletManager.getURI(iDialog.getSession(),"")+"file/multios/" + getClientOSDirectory (lClientOS) + "/jar/";
		}

		StringTokenizer lArchiveList = new StringTokenizer(iMultiOSArchives,",");
		String lArchiveFullPath = "";
		while (lArchiveList.hasMoreTokens()) {
			lArchiveFullPath += lPathOS + lArchiveList.nextToken() + ",";
		}
		
		return lArchiveFullPath;
	}
    
    public override void translateMessage(CATNotificationList iNotifications, CATDialog iDialog, String iMessage, String iMessageEx) {
        // Nothing to do
    }
    
    /// <summary>
    /// Always reports 0x0, since the applet is sized in the browser through the 100% defaults and
    /// setMinimumAppletSize.
    /// </summary>
    public override CATSize computeSize(CATDialog iDialog) {
        // Nothing to do: Client-Side sizing
        return new CATSize(0,0);
    }
    
    /// <summary>
    /// No menu context is supplied for any item.
    /// </summary>
    public virtual object getMenuContext(CATDialog iDialog,String iItemID) {
        return null;
    }
}
//End of class
} // End namespace
