/*
 * Serves a combo box's drop-down request by looking up the combo widget named by the WidgetPath
 * parameter and pushing the typed text into it. It then fires the widget's drop-down-activated
 * notification so its listeners can refill the items, and returns those items as XML. request
 * wraps processRequest, buffering its output in a StringWriter, and writes the buffer as UTF-8
 * whether or not processing threw. Errors are traced and never rethrown, so a failure yields an
 * empty or partial response.
 */
using System;
using System.IO;

using com.quavanex.PPRNBregistry;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjdialog;
using com.quavanex.catjdialog.catjdghtml;
using com.quavanex.PPRNBJdialog.component;
using StringBuffer = java.lang.StringBuffer;

namespace com.quavanex.PPRNBJdialog.servlet
{
    public class CATComboServlet : CATServlet
    {
        public override void  request(String iPath, CATSession iSession, CATServletRequest iRequest)
        {
            _trace.traceText("request(" + iPath + ") - params: " + iRequest.getParameters());
            
            // The response is XML and marked not to be cached, so each drop-down opening fetches
            // fresh items.
            iRequest.setContentType("text/xml; charset=utf-8");
            iRequest.setCache(false);
            
            Console.Error.WriteLine("Inside CATComboServlet::request");
            // Output is buffered so that an exception still lets the code below send whatever was
            // written, possibly nothing.
            java.io.StringWriter writer = new java.io.StringWriter();
            try
            {
                processRequest(iPath, iSession, iRequest, writer);
            }
            catch (System.Exception rootException)
            {
                java.lang.Throwable exception = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(rootException);
                // Java exceptions go to the trace monitor with their details; other throwables are
                // only announced there, and their stack trace is printed separately.
                if (exception is java.lang.Exception)
                    _trace.traceException("Error in CATComboServlet:", exception);
                else
                {
                    _trace.traceText("Error in CATComboServlet:");
                    exception.printStackTrace();
                }
            }
            
            java.io.Writer output = new java.io.OutputStreamWriter(iRequest.getOutput(), "UTF8");
            output.write(writer.ToString());
            output.flush();
        }
        
        static CATIMonitor _trace = CATTrace.getMonitor("CATComboServlet");
        
        public virtual void  processRequest(String iPath, CATSession iSession, CATServletRequest iRequest, java.io.StringWriter iWriter)
        {
            CATHTMLSessionManager hsm = (CATHTMLSessionManager) CATSessionManager.getSessionManager(iSession);
            
            Console.Error.WriteLine("Inside CATComboServlet::processRequest");
            String widgetPath = iRequest.getParameter("WidgetPath");
            String text = iRequest.getParameter("text");
            
            // The widget is looked up by path in this session's HTML session manager and cast to
            // CATComboBoxExt.
            CATComboBoxExt widget = (CATComboBoxExt) hsm.getComponent(widgetPath);
            
            // Each begin event here is paired with the end event, which runs even when an
            // exception is thrown in between.
            CATPrivate.fireBeforeEventProcessing(iSession, null);
            try
            {
                bool hasListener = widget.hasCallback(widget.getDropDownActivatedNotification());
                // Items are rebuilt only when a listener is registered for the drop-down
                // notification and a text parameter was sent; otherwise the response body is
                // empty.
                if (hasListener && text != null)
                {
                    // maj du texte dans la couche swing
                    widget.setText(text);
                
                    // liste des éléments de la combo
                    widget.sendNotification(widget.getDropDownActivatedNotification());
                               
                    // XML pour mettre à jour les items de la combo
                    StringBuffer buffer = new StringBuffer("");
                    // Each item is written as an <item> encoded with encodeToJsString. With an
                    // item translator, each item is followed by a second <item> holding its label,
                    // so values and labels alternate. Items "a" and "b" translated to "A" and "B"
                    // give <root><item>a</item><item>A</item><item>b</item><item>B</item></root>.
                    buffer.append("<root>");
                    java.util.Enumeration enumeration = widget.getItems();
                    while (enumeration.hasMoreElements())
                    {
                        String item = ((String) enumeration.nextElement());
                        String encodedItem = CATUtilities.encodeToJsString(item);
                        buffer.append("<item>" + encodedItem + "</item>");
                        if (widget.getItemTranslator() != null)
                        {
                            String encodedLabel = CATUtilities.encodeToJsString(widget.getItemTranslator().translate(widget, item));
                            buffer.append("<item>" + encodedLabel + "</item>");
                        }
                    }
                    buffer.append("</root>");
                
                    iWriter.write(buffer.ToString());
                }
                else
                {
                    iWriter.write("");
                }
            }
            finally
            {
                CATPrivate.fireEndOfEventProcessing(iSession);
            }
        }

    }
}
