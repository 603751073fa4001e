// Replacement of the uFrame framework: the markers the designer put on generated classes (they
// only mark them).
using System;

namespace uFrame.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelAttribute : Attribute
    {
        public ViewModelAttribute()
        {
        }

        public ViewModelAttribute(Type viewType)
        {
            ViewType = viewType;
        }

        public Type ViewType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class uFrameControllerAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class uFrameIgnoreOptionAttribute : Attribute
    {
        public uFrameIgnoreOptionAttribute(bool ignore)
        {
            Ignore = ignore;
        }

        public bool Ignore { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class GeneratePropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class GenerateCollectionAttribute : Attribute
    {
    }
}
