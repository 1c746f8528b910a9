/*
 * Collects the GameScreen children, initializes each, and wires every screen's ChangeScreenTo
 * event to call SetScreen on all screens, the sender included. All screens then receive
 * startFromScreen, and each decides in its SetScreen whether to show itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    private static MenuManager instance = null;
    public static MenuManager Instance
    {
        get
        {
            if(instance == null)
            {
                instance = (MenuManager)GameObject.FindObjectOfType(typeof(MenuManager));
            }
            return instance;
        }
    }
    public MenuScreen startFromScreen;
    GameScreen[] screens;
    public List<Sprite> TribeSprites;
    void Awake()
    {
        screens = GetComponentsInChildren<GameScreen>();
        for(int i = 0; i < screens.Length; i++)
        {
            screens[i].Init();
            var num = i;
            for (int j = 0; j < screens.Length; j++)
            {
                // Per-iteration copies keep each lambda's own index; capturing the for variable
                // itself would give every lambda its final value.
                var jj = j;
                screens[num].ChangeScreenTo += (MenuScreen s) => { screens[jj].SetScreen(s); };
            }
        }

        for (int i = 0; i < screens.Length; i++)
        {
            screens[i].SetScreen(startFromScreen);
        }
    }
}
