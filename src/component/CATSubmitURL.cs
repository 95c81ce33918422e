/*
 * Holds a URL to submit and sends the refresh-state notification whenever it is set;
 * getExtensionClass sends rendering to a class in a subpackage named after the extension.
 */
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.component
{
public class CATSubmitURL : CATDialog {

    public string _url=null;
    public CATSubmitURL() {
        _url=null;
    }

    public CATSubmitURL(CATDialog iParent, string iName) : base(iParent, iName) {
        _url=null;
        java.lang.System.@out.println("instanciate CATSubmitURL "+iName);
    }

    public virtual void setURL(string url) {
      _url  = url;
       // The URL is stored before the notification, so listeners read the new value.
       sendNotification(CATPrivate._refreshState);
    }
    public virtual string getURL() {
      return _url;
    }


  public override string getExtensionClass(string iClass, string iExtension) {
      return "com.quavanex.PPRNBJdialog.component." + iExtension + '.' + iClass.Substring(iClass.LastIndexOf('.') + 1) + "_" + iExtension;
   }
}
}
