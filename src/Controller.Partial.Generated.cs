public  partial  class HeroSkinIconController : HeroSkinIconControllerBase {
}
public  partial  class HeroSkinIconForSaleController : HeroSkinIconForSaleControllerBase {
}
public  partial  class SkinBoxController : SkinBoxControllerBase {
}
public  partial  class SkinRoomController : SkinRoomControllerBase {
}
public  partial  class SkinShopController : SkinShopControllerBase {
}
