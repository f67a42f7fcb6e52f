using UnityEngine;

/// <summary>
/// Each value joins the two sides' digits, so 16:10 is 1610 and 1024x600 is 1024600.
/// </summary>
public enum AspectRatio
{
    Aspect4by3 = 43,
    Aspect5by4 = 54,
    Aspect5by3 = 53,
    Aspect16by9 = 169,
    Aspect16by10 = 1610, 
    Aspect3by2 = 32,
    Aspect25by15 = 2515, 
    AspectCustom1024x600 = 1024600,
    AspectCustom800x480 = 800480, 

	/// <summary>
	/// Zero is used for any ratio not listed above.
	/// </summary>
	AspectOthers = 0
};

public enum Platform
{
    iPhone = 1,   /* Platform is iPhone */ 
    WebPlayer = 2,   /* Platform is web player */ 
    iPad = 3,   /* Platform is iPad */ 
    iPhoneRetina = 4,   /* Platform is retina iPhone */ 
    Standalone = 5,   /* Platform is desktop */ 
    Android = 6,   /* Platform is Android device */ 
    FlashPlayer = 7,   /* Platform is Flash Player */ 
    NaCl = 8,   /* Platform is Google NaCl */ 
    iPadRetina = 9,   /* Platform is retina iPad */ 
    iPhone5 = 10,  /* Platform is iPhone 5 */ 
    WP8 = 11,  /* Platform is Windows Phone 8 */ 
    Windows8 = 12,  /* Platform is Windows 8 device */ 
    iOS = 13   /* Platform is any iOS device */
}
