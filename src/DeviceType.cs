/*
 * The two devices; Jobs.Tank sets iPad before its second tank spawns.
 */
using UnityEngine;

public enum DeviceType
{
	iPhone, iPad
}
