using UnityEngine;

public enum ObjSets
{
    ObjSet1,
    ObjSet2
}

public enum ObjSet1
{
    obj1,
    obj2,
    obj3
}

public enum ObjSet2
{
    kill1,
    cash1,
    arrow1,
}

public struct ObjRecord
{
    /// <summary>
    /// 0 selects ObjSet1 and 1 selects ObjSet2, matching the order in ObjSets.
    /// </summary>
    public int setIndex; // Array 1 [obj1, obj2, obj3] or Array 2 [kill1, cash1, arrow1]
    /// <summary>
    /// Position within the enum chosen by setIndex, from 0 to 2.
    /// </summary>
    public int objIndex;
    public string description;
    public bool isCompleted;
}
