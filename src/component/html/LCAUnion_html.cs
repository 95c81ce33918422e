/*
 * Shows one child of a union at a time: the child named by the current selection is rendered in
 * the union's own rectangle, and that child's size becomes the union's size.
 */
using System;
using com.quavanex.PPRNBJdialog.dialog;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;

namespace com.quavanex.PPRNBJdialog.component.html
{
	/// <summary>
	/// Applet HTML, type panel, de LCAUnion
	/// </summary>
	public class LCAUnion_html : CATHTMLWidgetRenderer
	{
		public override  void  render(CATHTMLRenderer iRenderer, CATHTMLDocumentWriter iWriter, CATDialog iDialog, CATRect iPosition)
		{
			if (!(iDialog is LCAUnion))
				return ;
			
			LCAUnion uc = (LCAUnion) iDialog;
			System.String sel = uc.getSelection();
			
			if (sel != null)
			{
				// A selection with no matching child renders nothing, the same as having no
				// selection.
				CATDialog child = uc.getChild(sel);
				if (child != null)
					iRenderer.render(iWriter, child, iPosition);
			}
		}
		
		public override  void  translateMessage(CATNotificationList iNotifications, CATDialog iDialog, System.String iMessage, System.String iMessageEx)
		{
		}
		
		public override  CATSize computeSize(CATDialog iDialog)
		{
			// A dialog that is not a union, a null selection or a missing child each give a size
			// of 0 by 0.
			if (!(iDialog is LCAUnion))
				return (new CATSize(0, 0));
			
			LCAUnion uc = (LCAUnion) iDialog;
			System.String sel = uc.getSelection();
			
			if (sel != null)
			{
				CATDialog child = uc.getChild(sel);
				if (child != null)
					return (getSize(child));
			}
			return (new CATSize(0, 0));
		}

        private static bool debug = false;
	}
}
