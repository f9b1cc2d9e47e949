/*
 * A PostSharp method-boundary aspect that logs the entry, exit and exceptions of the methods it is
 * woven into. Entry and exit lines go to Info for public methods declared on Diagnosis and to
 * Trace for other methods. Constructors and property accessors (names starting with get_ or set_)
 * are skipped at both levels. Exceptions are logged at Error with no filtering. Each hook takes
 * its logger from the runtime type of the instance, or from Diagnosis when there is none.
 */
using System;
using System.Reflection;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using PostSharp.Aspects;

namespace Evlelix.DiagnosisPlatform.Aspects
{
    /// <summary>
    /// PostSharp requires aspect classes to be serializable so they can be stored in the woven
    /// assembly.
    /// </summary>
    [Serializable]
    internal sealed class DiagnosisApiTracingAspect : OnMethodBoundaryAspect
    {
        private static readonly string _prefixEnterMessage = ">>>> Entering ";
        private static readonly string _prefixExceptionMessage = "!!!! Exception in ";
        private static readonly string _prefixExitMessage = "<<<< Exiting ";

        public override void OnEntry(MethodExecutionArgs args)
        {
            // args.Instance is null for static methods, so those log under the Diagnosis logger.
            var logger = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Diagnosis));

            var parameterInformation = args.Arguments.Count > 0
                ? " with arguments: " + args.Arguments.LazyDump()
                : string.Empty;

            var callContext = string.Format("{0}.{1}", args.Method.DeclaringType, args.Method.Name);

            var messageEnter = _prefixEnterMessage + callContext + parameterInformation;

            // A public Diagnosis method with Info disabled, and any method of another type, falls
            // through to the Trace check below.
            if (logger.IsInfoEnabled && args.Method.DeclaringType.IsEquivalentTo(typeof(Diagnosis)) 
                && args.Method.IsPublic && args.Method.MemberType != MemberTypes.Constructor && !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
            {
                logger.Info(messageEnter);
            }
            else
            {
                if (logger.IsTraceEnabled && args.Method.MemberType != MemberTypes.Constructor && !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
                {
                    logger.Trace(messageEnter);
                }
            }
        }

        public override void OnException(MethodExecutionArgs args)
        {
            var logger = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Diagnosis));

            // Constructors and accessors are not excluded here, so their failures are logged too.
            logger.Error(string.Format("{0}{1}.{2}", _prefixExceptionMessage, args.Method.DeclaringType, args.Method.Name), args.Exception);
        }

        public override void OnExit(MethodExecutionArgs args)
        {
            var logger = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Diagnosis));

            // A null result, which includes every void method, adds no return text; a method
            // returning 5 logs the exit prefix, Type.Method, then " with return value: " and the
            // dump of 5.
            var returnInformation = args.ReturnValue == null
                ? string.Empty
                : " with return value: " + (args.ReturnValue).LazyDump();

            var callContext = string.Format("{0}.{1}", args.Method.DeclaringType, args.Method.Name);

            var messageExit = _prefixExitMessage + callContext + returnInformation;

            if (logger.IsInfoEnabled && args.Method.DeclaringType.IsEquivalentTo(typeof(Diagnosis))
                && args.Method.IsPublic && args.Method.MemberType != MemberTypes.Constructor && !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
            {
                logger.Info(messageExit);
            }
            else
            {
                if (logger.IsTraceEnabled && args.Method.MemberType != MemberTypes.Constructor && !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
                {
                    logger.Trace(messageExit);
                }
            }
        }
    }
}
