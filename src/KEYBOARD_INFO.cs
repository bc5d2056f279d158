/*
 * Groups the settings for an on-screen keyboard: its type, four input flags, a hide-input flag and
 * an integer insert value.
 */
using UnityEngine;
using System.Timers;

public struct KEYBOARD_INFO
{
    public TouchScreenKeyboardType type;
    public bool autoCorrect;
    public bool multiline;
    public bool secure;
    public bool alert;
	public bool hideInput;
    public int insert;
}
