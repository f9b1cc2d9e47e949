/*
 * Abstracts a searcher whose Get returns a non-generic collection of results.
 */
using System.Collections;

namespace Evlelix.DiagnosisPlatform.Interfaces
{
    internal interface IManagementObjectSearcher
    {
        ICollection Get();
    }
}
