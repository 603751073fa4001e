// Replacement of the uFrame framework: the inspector grouping attributes of generated views (they
// only label fields).
using System;

namespace uFrame.MVVM.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFGroup : Attribute
    {
        public UFGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class UFToggleGroup : Attribute
    {
        public UFToggleGroup(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
