/*
 * Declares shared game data with no behaviour: weighted image choices, weapon and store
 * categories, sale kinds, sound identifiers, Tapjoy banner sizes and Tapjoy virtual good records.
 * Each struct is a plain bundle of public fields, so a default instance has null strings and zero
 * numbers.
 */
using UnityEngine;
using System.Collections;

public struct RandomImage
{
    public string imageName;
    /// <summary>
    /// Weight paired with imageName; its scale is not fixed by this struct.
    /// </summary>
    public float percentage;
}

public enum WeaponCategory
{
    Office,
    Knife,
    Gun,
    Misc,
    Food
}

public enum OnSaleType
{
    None,
    Weapon,
    StoreItem
}

/// <summary>
/// Values follow declaration order, so inserting a member shifts the number of every member after
/// it, which breaks any value that was saved or used as an index.
/// </summary>
public enum Sound
{
    soundBaseballBat,
    soundBeep1,
    soundBowlingStrike,
    soundButtonClick1,
    soundCrow1,
    soundCrow2,
    soundCrow3,
    soundDizzy,
    soundDrop1,
    soundExplosion1,
    soundExplosion2,
    soundExplosion3,
    soundExplosion4,
    soundExplosion5,
    soundGlassBreak1,
    soundGlassBreak2,
    soundGlassBreak3,
    soundGlassBreak4,
    soundGumEating,
    soundGunReload1,
    soundGunReload2,
    soundGunReload3,
    soundGunFire1,
    soundGunFire2,
    soundGunFire3,
    soundFail,
    soundFart1,
    soundImpact1,
    soundImpact2,
    soundImpact3,
    soundImpact4,
    soundImpact5,
    soundImpact6,
    soundImpact7,
    soundImpact8,
    soundImpact9,
    soundImpact10,
    soundImpact11,
    soundImpact12,
    soundImpact13,
    soundImpact14,
    soundImpact15,
    soundImpact16,
    soundImpact17,
    soundImpact18,
    soundImpact19,
    soundImpact20,
    soundImpact21,
    soundKnifeCreation1,
    soundKnifeCreation2,
    soundKnifeDrop,
    soundKnifeDrop2,
    soundLandmineBeep,
    soundLightning1,
    soundMaceCreation,
    soundMetalHit1,
    soundMetalHit2,
    soundMetalHit3,
    soundMissleFlying1,
    soundMissleFlying2,
    soundPaintballGun,
    soundPaper,
    soundPhoneRing,
    soundPopFly,
    soundPuke,
    soundPunch1,
    soundPunch2,
    soundPunch3,
    soundRevive1,
    soundSlap1,
    soundSlash1,
    soundSlash2,
    soundSlash3,
    soundSlash4,
    soundStoneBreak1,
    soundStoneBreak2,
    soundSwing1,
    soundSwing2,
    soundSwing3,
    soundSwing4,
    soundSwing5,
    soundSwing6,
    soundSwing7,
    soundSwing8,
    soundSwing9,
    soundPanel,
    SoundPurchase,
    soundDieAww1,
    soundWind1
}

public enum TapjoyBannerAdSize
{
    /// <summary>
    /// Each name carries a banner width and height in the form width X height.
    /// </summary>
    TJC_AD_BANNERSIZE_320X50,
    TJC_AD_BANNERSIZE_640X100,
    TJC_AD_BANNERSIZE_768X90,
}

/// <summary>
/// One type and value string pair; TapjoyVirtualGood.attributes holds these.
/// </summary>
public struct TapjoyVirtualGoodAttribute{
    public string type;
    public string value;
}

public struct TapjoyVirtualGood{
    public string name;
    public string type;
    public string storeItemID;
    public string	description;
    public int price;
    public string dataURL;
    public string imageURL;
    public int owned;
    public string thumbURL;
    public string productID;
    /// <summary>
    /// Untyped list, so entries must be cast when read; it stays null until assigned, because
    /// struct fields start at their defaults.
    /// </summary>
    public System.Collections.ArrayList attributes;
}
