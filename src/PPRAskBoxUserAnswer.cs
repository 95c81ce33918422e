/*
 * Receives input values, then is told whether a dialog's user answered yes.
 */
using java.util;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBJdialog{
[com.ms.vjsharp.cor.JavaInterface]
 public interface PPRAskBoxUserAnswer{

void setInputs(Hashtable inputs);

void userAnswered(CATDialog iDialog, bool isYes);
}
}
