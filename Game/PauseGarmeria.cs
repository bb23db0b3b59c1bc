/*
 * Toggles a pause flag on the P key and logs each change; SetLock freezes the flag so SetPause is
 * ignored.
 */
using UnityEngine;

[System.Serializable]
public class PauseGarmeria : MonoBehaviour
{
	bool isPaused = false;
	bool isLocked = false;
	
	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.P) == true)
		{
			SetPause(!isPaused);
			Debug.Log("Game is " + (!isPaused ? "Running" : "Paused"));
		}
	}
	
	public bool IsPaused()
	{
		return isPaused;
	}
	
	public void SetLock(bool state)
	{
		isLocked = state;
	}
	
	public void SetPause(bool state)
	{
		// Requests that match the current state, or that arrive while locked, return before
		// OnPause or OnResume runs.
		if(state == isPaused || isLocked == true) return;

		isPaused = state;

		if(isPaused) OnPause();
		else OnResume();
	}
	
	void OnPause()
	{
		Debug.Log("Paused");
	}
	
	void OnResume()
	{
		Debug.Log("Resumed");
	}
}
