/*
 * Handles a named command string sent from a dialog, together with a context object.
 */
using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.dialog{

[com.ms.vjsharp.cor.JavaInterface]
 public interface IWebCommandsHandler{

void handle(CATDialog iDialog, Object iContext, String iCommand);
}
}
