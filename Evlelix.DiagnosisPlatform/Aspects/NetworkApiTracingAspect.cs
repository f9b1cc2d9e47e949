using System;
using System.Reflection;
using Common.Logging;
using Evlelix.DiagnosisPlatform.Shared.Helpers;
using PostSharp.Aspects;

namespace Evlelix.DiagnosisPlatform.Aspects
{
	/// <summary>
	/// Traces entry, exit and exceptions of the methods it is applied to, at trace level.
	/// </summary>
	[Serializable]
	internal sealed class NetworkApiTracingAspect : OnMethodBoundaryAspect
	{
		private static readonly string _prefixEnterMessage = ">>>> Entering ";
		private static readonly string _prefixExceptionMessage = "!!!! Exception in ";
		private static readonly string _prefixExitMessage = "<<<< Exiting ";

		private readonly MethodType _methodType;

		public NetworkApiTracingAspect(MethodType methodType)
		{
			_methodType = methodType;
		}

		public override void OnEntry(MethodExecutionArgs args)
		{
			ILog log = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Network));
			var arguments = args.Arguments.Count > 0 ? " with arguments: " + args.Arguments.LazyDump() : String.Empty;

			if (log.IsTraceEnabled && IsTraced(args.Method))
				log.Trace($"{_prefixEnterMessage}{_methodType} {args.Method.DeclaringType}.{args.Method.Name}{arguments}");
		}

		public override void OnException(MethodExecutionArgs args)
		{
			ILog log = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Network));
			log.Error($"{_prefixExceptionMessage}{args.Method.DeclaringType}.{args.Method.Name}", args.Exception);
		}

		public override void OnExit(MethodExecutionArgs args)
		{
			ILog log = LogManager.GetLogger(args.Instance?.GetType() ?? typeof(Network));
			var returnValue = args.ReturnValue != null ? " with return value: " + args.ReturnValue.LazyDump() : String.Empty;

			if (log.IsTraceEnabled && IsTraced(args.Method))
				log.Trace($"{_prefixExitMessage}{_methodType} {args.Method.DeclaringType}.{args.Method.Name}{returnValue}");
		}

		/// <summary>
		/// Constructors and property accessors are never logged.
		/// </summary>
		private static bool IsTraced(MethodBase method)
		{
			return method.MemberType != MemberTypes.Constructor && !method.Name.StartsWith("get_") && !method.Name.StartsWith("set_");
		}
	}
}
