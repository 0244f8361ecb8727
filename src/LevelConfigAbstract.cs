/*
 * Base component of a level, holding the name that GameStat records.
 */
using UnityEngine;

public abstract class LevelConfigAbstract : MonoBehaviour
{
	public string Name;
}
