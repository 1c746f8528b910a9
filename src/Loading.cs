/*
 * Scene loader: LoadLevel shows a backdrop, either a random screenshot or plain black when there
 * are none. It then runs a coroutine that loads the scene asynchronously and shows its progress on
 * a slider.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;	

public class Loading : MonoBehaviour
{

	public static Loading instance = null;

	public static Loading Instance {
		get {
			// Found in the scene on first use; every static call goes through this property.
			if (instance == null)
				instance = FindObjectOfType<Loading> ();
			return instance;
		}
	}


	public Image Back;
	public Slider progress;
	public Sprite[] Screenshots;

	public static void LoadLevel (string levelName)
	{		
		Instance.Back.gameObject.SetActive (true);
		if (Instance.Screenshots != null && Instance.Screenshots.Length > 0) {
			Instance.Back.color = Color.white;
			Instance.Back.sprite = Instance.Screenshots [Random.Range (0, Instance.Screenshots.Length)];
		} else
			Instance.Back.color = Color.black;

		Instance.StartCoroutine (Instance.cr_LoadScene (levelName));
	}

	IEnumerator cr_LoadScene (string sceneName)
	{
		AsyncOperation ao = SceneManager.LoadSceneAsync (sceneName);
		while (!ao.isDone) {
			progress.value = ao.progress;
			yield return null;
		}
		ao.allowSceneActivation = true;

	}

}
