/*
 * Stacks a view, named by command or given by class, for a document; allowsViews reports whether
 * views are supported.
 */
using System;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog.portal{

[com.ms.vjsharp.cor.JavaInterface]
 public interface LCAMultiStackIF{

 bool allowsViews();

 CATDialog stackView(String iCommand, String iDocument);

 CATDialog stackView(java.lang.Class iClass, String iDocument);
}
}
