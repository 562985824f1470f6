/*
 * Base endpoint contract, carrying only a Removed event with the plain EventHandler signature.
 */
using System;

namespace VELMERIX.Application.Services.Audio
{
    public interface IEndpoint
    {
        event EventHandler Removed;
    }
}
