/*
 * Shop menu controller subclass that adds only an empty constructor to its base.
 */
using UnityEngine;
using uFrame.Kernel;

public class ShopMenuController : ShopMenuControllerBase {

    
    
    public ShopMenuController()
    {
    }
}
