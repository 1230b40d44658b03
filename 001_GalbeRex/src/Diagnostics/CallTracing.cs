/*
 * Logs method calls in two ways. TraceCall turns a call's argument names and values into one
 * DebugUtil.LogCall line, either from a remoting call message or by reading the caller's own stack
 * frame. CallTracingAttribute, applied to a context-bound class, adds CallTracingProperty to the
 * new object's context. That property inserts CallTracingAspect into the object's message sink
 * chain, where each synchronous call is logged before it is passed on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Contexts;
using System.Runtime.Remoting.Messaging;

namespace GalbeRex.Diagnostics
{
    [ComVisible(false)]
    [DebuggerStepThrough]
    public static class TraceCall
    {
        /// <summary>
        /// Conditional on TRACE: calls are dropped at compile time in callers built without that
        /// symbol.
        /// </summary>
        [Conditional("TRACE")]
        public static void LogMethodCall(IMessage callMessage)
        {
            IMethodCallMessage msg = (IMethodCallMessage)callMessage;
            var paramList = new List<string>();
            for (int i = 0; i < msg.ArgCount; i++)
            {
                paramList.Add(string.Format("{0}={1}", msg.GetArgName(i), msg.GetArg(i)));
            }
            // TypeName is assembly-qualified; cutting at the first comma keeps only the type, so
            // GalbeRex.CDynamic, GalbeRex, ... becomes GalbeRex.CDynamic.
            DebugUtil.LogCall(msg.MethodName, string.Join(", ", paramList), msg.TypeName.Remove(msg.TypeName.IndexOf(',')));
        }

        // call TraceCall.LogMethodCall() at the start of each method
        [Conditional("TRACE")]
        public static void LogMethodCall(params object[] methodParamValues)
        {
            // Frame 1 is the method that called LogMethodCall and frame 2 is its caller; frame 0
            // would be this method.
            var callingMethod = new StackFrame(1).GetMethod();
            var parameters = callingMethod.GetParameters();
            
            var methodCaller = new StackFrame(2).GetMethod();
            string sCaller = "";
            if (methodCaller != null)
            {
                sCaller = methodCaller.DeclaringType.Name + "." + methodCaller.Name + "()";
            }

            // Values are matched to parameters by position, so callers must pass every argument in
            // declaration order; any count mismatch logs dots instead.
            if (parameters.Length == methodParamValues.Length)
            {
                var paramList = new List<string>();
                foreach (var param in parameters)
                {
                    paramList.Add(string.Format("{0}={1}", param.Name, methodParamValues[param.Position]));
                }
                DebugUtil.LogCall(callingMethod.Name, string.Join(", ", paramList), sCaller);
            }
            else
            {
                DebugUtil.LogCall(callingMethod.Name, ".......", sCaller);
            }
       }
    }

    [DebuggerStepThrough]
    class CallTracingAspect : IMessageSink
    {
        private readonly IMessageSink nextSink;

        public CallTracingAspect(IMessageSink nextSink)
        {
            this.nextSink = nextSink;
        }

        IMessageSink IMessageSink.NextSink
        {
            get { return nextSink; }
        }

        IMessageCtrl IMessageSink.AsyncProcessMessage(IMessage msg, IMessageSink replySink)
        {
            return nextSink.AsyncProcessMessage(msg, replySink);
        }

        IMessage IMessageSink.SyncProcessMessage(IMessage msg)
        {
            // Only synchronous calls are logged; AsyncProcessMessage forwards without logging.
            TraceCall.LogMethodCall(msg);
            return nextSink.SyncProcessMessage(msg);
        }
    }

   [ComVisible(false)]
   [DebuggerStepThrough]
   public class CallTracingProperty : IContextProperty, IContributeObjectSink
   {
      IMessageSink IContributeObjectSink.GetObjectSink(MarshalByRefObject o, IMessageSink next)
      {
         return new CallTracingAspect(next);
      }

      string IContextProperty.Name { get { return "CallTraceProp"; } }

      void IContextProperty.Freeze(Context newContext) { }

      /// <summary>
      /// Returning true accepts any new context, so this property never rejects activation.
      /// </summary>
      bool IContextProperty.IsNewContextOK(Context newCtx) { return true; }
   }

   [ComVisible(false)]
   [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
   public class CallTracingAttribute : ContextAttribute
   {
      public CallTracingAttribute() : base("CallTraceAttr") { }

      public override void GetPropertiesForNewContext(IConstructionCallMessage constr)
      {
         constr.ContextProperties.Add(new CallTracingProperty());
      }
   }
}
