/*
 * A HashSet<T> under its own name, adding no members.
 */
using System.Collections.Generic;

namespace Agent.Common
{
    public class FapHashSet<T> : HashSet<T>
    {
    }
}
