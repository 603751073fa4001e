/*
 * Model with a sub-category id and a name settable only inside the class.
 */
using UnityEngine;

public class HeroSubCategory : BaseModel
{
    public string SubCategoryId { get; set; }
    public string Name { get; private set; }
}
