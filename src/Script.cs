/*
 * A MonoBehaviour subclass with no members of its own.
 */
using UnityEngine;

public class Script : MonoBehaviour
{
}
