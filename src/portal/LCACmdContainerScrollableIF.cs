/*
 * Lets a command container step to the next or previous named command and report whether it
 * scrolls.
 */
using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.portal{

[com.ms.vjsharp.cor.JavaInterface]
 public interface LCACmdContainerScrollableIF{

 void _internalNextCommand(CATNotificationList iNotifications, String iName);

 void _internalPreviousCommand(CATNotificationList iNotifications, String iName);

 bool isScrollable();
}
}
