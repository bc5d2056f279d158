using UnityEngine;

// ENUMS
public enum TutorialType
{
    IntroDrag,
    IntroChooseThumbtack,
    IntroAimWeapon,
    IntroBuyWeapon,
    IntroGarbage,
    IntroUpgrade,
    IntroRevive,
    IntroEgg,
    /// <summary>
    /// None sits in the middle at 8, so the entries after it cannot be treated as a range ending at
    /// None.
    /// </summary>
    None,
    IntroPlates,
    IntroGuns,
    IntroGrenade,
    IntroSilverBlade,
    IntroDart,
    IntroRedDagger,
    IntroExactoKnife,
    IntroEraser,
    IntroPostIt,
    IntroResetBoss,
    IntroTortureWheel
}

public enum TouchType 
{
   OnBegan, // when finger first touches screen, 
   OnMoved, // when finger is touching the screen and moving
   OnStationary, // when finger is touching the screen but not moving 
   OnEnded, // when finger is lifted up from touching
}

// Used to view test record when doing tests
public struct TestRecord {
    GameObject go;
    GameObject next;
}
