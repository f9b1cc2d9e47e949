using System;

namespace Evlelix.DiagnosisPlatform.Aspects
{
	/// <summary>
	/// Marks a class or property whose calls are measured.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
	internal sealed class MethodMetricAttribute : Attribute
	{
	}
}
