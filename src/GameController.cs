using UnityEngine;

/// <summary>
/// The play scene's controller: the current boss, the utility tool, the device, the coins earned, and
/// the prefabs that the messages create.
/// </summary>
public class GameController : MonoBehaviour {
	public static GameController instance;
	
	public Boss currentBossRef;
	public GHUtility ghTool;
	public DeviceType deviceType;
	public float coins;
	
	public GameObject coinPrefab;
	/// <summary>
	/// Indexed by WeaponType.
	/// </summary>
	public GameObject[] weaponPrefabs = new GameObject[System.Enum.GetValues(typeof(WeaponType)).Length];
	
	void Awake()
	{
		instance = this;
	}
	
	/// <summary>
	/// Leaves a mark (kiss, blood, fruit) at position, stuck to parent, scaled by scale.
	/// </summary>
	public void CreateFruitRemains(GameObject prefab, Transform parent, Vector3 position, float scale)
	{
		GameObject remains = Instantiate(prefab, position, Quaternion.identity) as GameObject;
		remains.transform.localScale = remains.transform.localScale * scale;
		remains.transform.parent = parent;
	}
}
