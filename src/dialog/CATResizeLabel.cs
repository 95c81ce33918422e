/*
 * A label that also holds a maximum width, a maximum height and a link flag, each with a getter
 * and setter. _internalNavigate queues the shared Navigate notification with the label as sender,
 * whatever the link flag says.
 */
using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.dialog
{
	public class CATResizeLabel : CATLabel
	{
		public CATResizeLabel(CATDialog iDialog, System.String iName) : 
			this(iDialog, iName, 0)
		{
		}
		
		public CATResizeLabel(CATDialog iDialog, System.String iName, int iLevel) : base(iDialog, iName, iLevel)
		{
            // Default limits of 130 by 110 stay until setMaxWidth or setMaxHeight changes them;
            // links start off.
            _maxWidth = 130;
            _maxHeight = 110;
			_hasLink = false;
		}
		
		public virtual int getMaxWidth()
		{
            return _maxWidth;
		}

        public virtual void setMaxWidth(int iMax)
		{
            _maxWidth = iMax;
		}
		
		public virtual int getMaxHeight()
		{
            return _maxHeight;
		}
		
        public virtual void setMaxHeight(int iMax)
		{
            _maxHeight = iMax;
		}
		
        /// <summary>
        /// Resolves the renderer class in a sub-namespace named after the extension, e.g. html
        /// gives com.quavanex.PPRNBJdialog.dialog.html.CATResizeLabel_html, whatever iClass says.
        /// </summary>
        public override string getExtensionClass(string iClass, string iExtension)
		{
            string extensionClass = "com.quavanex.PPRNBJdialog.dialog." + iExtension
											  + ".CATResizeLabel_" + iExtension;
            return (extensionClass);
        }
		
		public virtual bool hasLink()
		{
            return (_hasLink);
		}
		
		public virtual void setLink(bool link)
		{
			_hasLink = link;
		}
 
		public virtual CATNotification getNavigateNotification()
		{
			return(_navigate);
		}
 
		public virtual bool _internalNavigate(CATNotificationList iNotifications)
		{
			if (iNotifications != null)
				iNotifications.add(this, getNavigateNotification());
			
			return (true);
		}

		private int _maxWidth;
		private int _maxHeight;
		
		private bool _hasLink;
		
		/// <summary>
		/// A single static notification shared by every instance and returned by
		/// getNavigateNotification.
		/// </summary>
		public static CATNotification _navigate = new CATNotification("Navigate");
	}

}
