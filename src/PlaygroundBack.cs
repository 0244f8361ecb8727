/*
 * Component with empty Start and Update hooks that holds no state.
 */
using UnityEngine;

public class PlaygroundBack : MonoBehaviour
{
	public PlaygroundBack() {}

	void Start()
	{
	}

	void Update()
	{
	}
}
