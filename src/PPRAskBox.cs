/*
 * Shows a yes/no question and passes the user's choice to an answer handler loaded by class name.
 * On the first onDocumentChanged the document's parameters are parsed into _inputs. The Component
 * and MsgId keys pick the AskTitle and AskQuestion catalog entries, in which /pN markers are
 * replaced by parameter values. The Component, MsgId and UserAnswer keys are then removed, so the
 * handler gets only the other parameters. onOK and onCancel create the handler, give it the inputs
 * and the answer, then unstack the document; _dialogBox and _lblMsg must be set before any of
 * these calls.
 */
using java.util;
using com.quavanex.PPRNBbase.utils;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNBJdialog
{
public class PPRAskBox : CATUserDialog
{
   private static CATIMonitor _trace = CATTrace.getMonitor("PPRAskBox");
   public CATDialogBox _dialogBox;
   public CATLabel _lblMsg;

   // exemple de ParameterString :
   // Component=CATPRTContext/Src=Pros/MsgId=Delete/P0=Bloc/UserAnswer=CATPRTEditorDvUserAnswerFoo
   // Parametres non nommes
   private string _userAnswerClassName = null;
   /// <summary>
   /// Parsed parameters; null until the first document change, and that null is the signal to
   /// parse.
   /// </summary>
   private Hashtable _inputs = null;

   public PPRAskBox(CATDialog iParent, string iName)
      : base(iParent, iName, "PPRAskBox")
   {
   }


   public PPRAskBox()
   {
   }


   public virtual void onDocumentChanged(CATDialog iDialog, CATNotification iNotification, object iData)
   {
      // Only the first notification parses; later ones keep the title, message and inputs already
      // set.
      if (_trace.isTracing(CATIMonitor.traceFramework))
         _trace.traceText("PPRAskBox.onDocumentChanged ");

      // Arrive avec parametres et l'on installe le titre
      if (_inputs == null) {
            // Splits the document string using '/' and '=' as separators, as in the example string
            // above.
            _inputs = ParametersServices.extractParameters(CATDocumentManager.getDocument(iDialog), '/', '=');

            // Extraction du Title de la boite de dialogue
            string component   = (string)(_inputs.get("Component"));
            string msgId   = (string)(_inputs.get("MsgId"));
            if ((component!=null) && (msgId!=null)) {
               CATMessageCatalog catalog=iDialog.getSession().getMessageCatalog();
               string title=catalog.get(component, msgId + ".AskTitle");
               if (title!=null) setTitle(replaceParameters(title, _inputs));
               string msg=catalog.get(component, msgId + ".AskQuestion");
               if (msg!=null) setMessage(replaceParameters(msg, _inputs));
            }
            // Removed after use, so the handler receives only the remaining keys such as Src and
            // P0.
            _inputs.remove("Component");
            _inputs.remove("MsgId");

            string answerClassName   = (string)(_inputs.get("UserAnswer"));
            if (answerClassName!=null) {
               _userAnswerClassName= answerClassName;
            }
            _inputs.remove("UserAnswer");
      }
   }

   public virtual void onOK(CATDialog iDialog, CATNotification iNotification, object iData)
   {
      // The answer is delivered before the document is unstacked.
      userAnswer(true);
      CATDocumentManager.getDocumentManager(iDialog).unstack();
   }

   public virtual void onCancel(CATDialog iDialog, CATNotification iNotification, object iData)
   {
      userAnswer(false);
      CATDocumentManager.getDocumentManager(iDialog).unstack();
   }

   // Public Interface :
   public virtual void setTitle(string iTitle)
   {
      _dialogBox.setTitle(iTitle);
   }

   public override string getTitle()
   {
     return _dialogBox.getTitle();
   }

   public virtual void setMessage(string iMsg)
   {
      _lblMsg.setTitle(iMsg);
   }

   public virtual string getMessage()
   {
      return _lblMsg.getTitle();
   }

   public virtual void setUserAnswerClassName(string className) {
      _userAnswerClassName= className;
   }
   public virtual string setUserAnswerClassName() {
      return _userAnswerClassName;
   }


   private void userAnswer(bool isYes) {
      // If no handler can be created, the session assert has already fired and the answer is
      // dropped.
      PPRAskBoxUserAnswer answer= instanciateUserAnswer();
      if (answer!=null) {
            answer.setInputs(_inputs);
            answer.userAnswered(_dialogBox, isYes);
      }
   }

/// <summary>
/// Loads the class by name, checks that it is a PPRAskBoxUserAnswer, and calls its public
/// no-argument constructor. Each listed failure path asserts on the session with the class name and
/// returns null.
/// </summary>
private PPRAskBoxUserAnswer instanciateUserAnswer() {
      if (_userAnswerClassName==null) {
         _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", "UserAnswer not set");
         return null;
      }

      try {
         java.lang.Class cl = java.lang.Class.forName(_userAnswerClassName);
         // Checked before construction so that a class of the wrong kind is never instantiated.
         if (!java.lang.Class.FromType(typeof(PPRAskBoxUserAnswer)).isAssignableFrom(cl)) {
            _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", _userAnswerClassName + " Not Instance of PPRAskBoxUserAnswer");
            return null;
         }
         java.lang.reflect.Constructor c = cl.getConstructor(new java.lang.Class[0]);
         object o = c.newInstance(new object[0]);

         if (!(o is PPRAskBoxUserAnswer)) {
            _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", _userAnswerClassName + " Not Instance of PPRAskBoxUserAnswer");
            return null;
         }
         return  (PPRAskBoxUserAnswer)o;
      }
      catch (java.lang.ClassNotFoundException) {
         _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", "ClassNotFoundException " + _userAnswerClassName);
      }
      catch (java.lang.NoSuchMethodException) {
         _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", "NoSuchMethodException " + _userAnswerClassName + "()");
      }
      catch (java.lang.reflect.InvocationTargetException) {
         _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", "InvocationTargetException " + _userAnswerClassName + "()");
      }
      catch (java.lang.IllegalAccessException) {
         _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", "IllegalAccessException " + _userAnswerClassName + "()");
      }
      catch (java.lang.InstantiationException) {
         _dialogBox.getSession().Assert("PPRAskBox", "Unknown UserAnswer", "InstantiationException " + _userAnswerClassName + "()");
      }
      return null;
   }

   /// <summary>
   /// Replaces each /pN marker with the value of key PN, reading every digit that follows /p as N.
   /// For example, "Delete /p0 ?" with P0=Bloc gives "Delete Bloc ?". The marker uses a lowercase p
   /// and the key an uppercase P, and a /p with no digit after it reads index 0.
   /// </summary>
   private static string replaceParameters(string iMsg, Hashtable parameters)
   {
      if (iMsg==null) return null;
      if (parameters==null) return iMsg;
      int size= parameters.size();
      // A null or empty parameter table returns the message unchanged.
      if (size==0) return iMsg;

      java.lang.StringBuffer newString= new java.lang.StringBuffer(iMsg.Length);
      int begin_offset=0;

      while (true) {
         int param_index= iMsg.IndexOf("/p", begin_offset, System.StringComparison.Ordinal);

         if (param_index<0) {
            newString.append(iMsg.Substring(begin_offset));
            break;
         }

         int offset=param_index+2;
         int index=0;
         while (offset<iMsg.Length) {
            char c= iMsg[offset];
            if (! java.lang.Character.isDigit(c)) break;
            // Builds the decimal index: the digits "12" give 1 * 10 + 2 = 12.
            index= index*10 + (c-'0');
            offset++;
         }

         string value=(string)parameters.get("P"+index);
         newString.append(iMsg.Substring(begin_offset, param_index - begin_offset));
         newString.append(value);

         // Scanning resumes after the digits, so the marker itself never appears in the output.
         begin_offset=offset;
      }
      return newString.ToString();
   }
}
}
