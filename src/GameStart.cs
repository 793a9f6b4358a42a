/*
 * Loads the Main scene from a coroutine that first yields a zero-second wait.
 */
using UnityEngine;
using System.Collections;

public class GameStart : MonoBehaviour
{
	void Start()
	{
		StartCoroutine("StartLoadAfterAFrame");
	}
	IEnumerator StartLoadAfterAFrame()
	{
		yield return new WaitForSeconds(0f);
		Application.LoadLevel("Main");
	}
}
