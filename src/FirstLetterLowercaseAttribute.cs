using System;

/// <summary>
/// The model's properties are read and written under their names with the first letter in lower
/// case, for example FreeRuby under "freeRuby". A KeyName on a property wins over it.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public class FirstLetterLowercaseAttribute : Attribute
{
}
