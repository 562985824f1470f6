/*
 * Immutable column description: a name, and a caption taken from the displayName argument.
 */
using System;

namespace Garvanex.Infrastructure.Bindings
{
    public class SearchableColumnInfo
    {
        public String Name { get; }
        public String Caption { get; }

        public SearchableColumnInfo(String name, String displayName)
        {
            Name = name;
            Caption = displayName;
        }
    }
}
