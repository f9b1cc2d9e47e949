/*
 * Logs entry, exit and exceptions for the methods it is woven into. The logger is named after the
 * runtime type of the instance, or Platform for static calls. Entry and exit go to Info only for
 * public, non-accessor methods declared on Platform. Other non-constructor, non-accessor methods
 * go to Trace when Trace is enabled. Exceptions are logged at Error.
 */
using System;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using PostSharp.Aspects;
using System.Reflection;
using PostSharp.Aspects.Advices;
using PostSharp.Extensibility;
using Common.Logging;
using PostSharp.Serialization;

namespace Evlelix.DiagnosisPlatform.Aspects
{
	/// <summary>
	/// Limits multicast targets to public, managed, instance members; Serializable because
	/// PostSharp serializes aspect instances at build time.
	/// </summary>
	[MulticastAttributeUsage(TargetMemberAttributes = MulticastAttributes.Instance
													 | MulticastAttributes.Managed
													 | MulticastAttributes.Public)]
	[Serializable]
	internal sealed class PlatformApiTracingAspect : OnMethodBoundaryAspect
	{
		private static readonly string _prefixEnterMessage = ">>>> Entering ";
		private static readonly string _prefixExceptionMessage = "!!!! Exception in ";
		private static readonly string _prefixExitMessage = "<<<< Exiting ";


		public override void OnEntry(MethodExecutionArgs args)
		{
			ILog log = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Platform));
			// Arguments are appended through LazyDump only when the method has any; a
			// parameterless call logs just the method name.
			var arguments = args.Arguments.Count > 0 ? " with arguments: " + args.Arguments.LazyDump() : String.Empty;

			var callingMethodName = $"{args.Method.DeclaringType}.{args.Method.Name}";
			var logMessage = $"{_prefixEnterMessage}{callingMethodName}{arguments}";

			// If Info is enabled but the method is not a public member of Platform, control falls
			// through to the Trace branch, so the message is still logged when Trace is on.
			if (log.IsInfoEnabled && args.Method.DeclaringType.IsEquivalentTo(typeof(Platform)) &&
			    args.Method.IsPublic && args.Method.MemberType != MemberTypes.Constructor &&
			    !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
				log.Info(logMessage);
			else if (log.IsTraceEnabled && args.Method.MemberType != MemberTypes.Constructor &&
			    !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
				log.Trace(logMessage);
		}

		public override void OnException(MethodExecutionArgs args)
		{
			ILog log = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Platform));
			log.Error($"{_prefixExceptionMessage}{args.Method.DeclaringType}.{args.Method.Name}", args.Exception);
		}

		public override void OnExit(MethodExecutionArgs args)
		{
			ILog log = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Platform));
			// Void methods and methods returning null both leave ReturnValue null, so neither gets
			// the return-value suffix.
			var returnValue = args.ReturnValue != null ? " with return value: " + args.ReturnValue.LazyDump() : String.Empty;

			var callingMethodName = $"{args.Method.DeclaringType}.{args.Method.Name}";
			var logMessage = $"{_prefixExitMessage}{callingMethodName}{returnValue}";

			if (log.IsInfoEnabled && args.Method.DeclaringType.IsEquivalentTo(typeof(Platform)) &&
			    args.Method.IsPublic && args.Method.MemberType != MemberTypes.Constructor &&
			    !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
				log.Info(logMessage);
			else if (log.IsTraceEnabled && args.Method.MemberType != MemberTypes.Constructor &&
			         !args.Method.Name.StartsWith("get_") && !args.Method.Name.StartsWith("set_"))
				log.Trace(logMessage);
		}
	}
}
