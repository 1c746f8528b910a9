/*
 * One mission button: Init sets its label and logo, and a tap stores the mission number and loads
 * the Game scene. Open switches between clickable and showing the lock icon.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
	int level;
	public Button button;
	public Image img;
	public TextMeshProUGUI LevelText;
	public GameObject LockImage;

	public bool Open {
		set {
			button.interactable = value;
			LockImage.SetActive(!value);
		}
	}

	public void Init (int level, Sprite spriteLogo)
	{
		this.level = level;
		button.onClick.RemoveAllListeners ();
		button.onClick.AddListener (() => {
			PlayerData.Instance.missionLevel = level;
			EventsManager.OnTap ();
			Loading.LoadLevel ("Game");
		});
		img.sprite = spriteLogo;
		LevelText.text=string.Format("Mission {0}",level);
	}

}
