/*
 * Carries out go-home and restart by loading HomeScreen or reloading the active scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIMenuHandler : MonoBehaviour
{
	public static UIMenuHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void HomeButtonDone()
	{
		SceneManager.LoadScene("HomeScreen");
	}

	public void ResetButtonDone()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
