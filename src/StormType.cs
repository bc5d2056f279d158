/*
 * Kinds of storm weather; rain is the first member, so it is the default value.
 */
using UnityEngine;

public enum StormType
{
    rain, snow, lightning
}
