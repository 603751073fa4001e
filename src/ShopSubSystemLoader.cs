/*
 * Loader subclass whose Load override only calls the base Load, which is empty.
 */
using UnityEngine;

public class ShopSubSystemLoader : ShopSubSystemLoaderBase {
    
    
    public ShopSubSystemLoader()
    {
    }
    
    public override void Load()
    {
        base.Load();
    }
}
