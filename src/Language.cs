/*
 * Lists the selectable languages; English is the first member, so it is the zero default.
 */
using UnityEngine;
using System.Timers;

public enum Language
{
	English, Chinese_Trad, Chinese_Simp, Japanese, Spanish, French, German, Swedish, Korean
}
