using System;

/// <summary>
/// Marks a view model class with the name it is known by and the name of its type.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ViewModelDataAttribute : Attribute
{
    public ViewModelDataAttribute(string name, string typeName)
    {
        Name = name;
        TypeName = typeName;
    }

    public string Name { get; private set; }

    public string TypeName { get; private set; }
}
