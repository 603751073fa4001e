using System;

/// <summary>
/// The key under which a model's property is read and written, in place of the property's name.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = true)]
public class KeyNameAttribute : Attribute
{
    public KeyNameAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; private set; }
}
