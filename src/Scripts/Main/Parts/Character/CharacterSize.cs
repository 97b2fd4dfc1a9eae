/*
 * Declares a plain C# class with no fields or methods.
 */
using UnityEngine;

public class CharacterSize
{

}
