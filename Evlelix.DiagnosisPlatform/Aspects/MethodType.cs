namespace Evlelix.DiagnosisPlatform.Aspects
{
	/// <summary>
	/// The kind of method that a <see cref="NetworkApiTracingAspect"/> traces.
	/// </summary>
	public enum MethodType
	{
		Activity
	}
}
