/*
 * Abstracts a management object as a read-write, string-keyed property bag.
 */
namespace Evlelix.DiagnosisPlatform.Interfaces
{
    internal interface IManagementObject
    {
        object this[string key] { get; set; }
    }
}
