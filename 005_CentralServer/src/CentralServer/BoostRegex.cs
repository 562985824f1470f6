/*
 * Declares the public class BoostRegex, which has no members.
 */
using NativeLists;
using VMS.Shared;

namespace CentralServer;

public class BoostRegex
{
}
