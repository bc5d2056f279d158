/*
 * Names the selectable offices; Joe is the first member, so it is the zero default.
 */
using UnityEngine;

public enum Office
{
    Joe,
    Dmitry,
    Sato,
    Rosenberg,
    Amber,
	AmberModern
}
