/*
 * Pairs a settable IsActive flag with an IsActiveChanged event that listeners can subscribe to.
 */
using System;

namespace Ixrolia.Interfaces
{
    internal interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}
